/*
 * Defines call status codes; ACTIVE, COLLECTED and COMPLETE reuse the values of Scheduled,
 * Finished and Completed.
 */
using MelveZo;

namespace TxObjects
{
    public class TxCallInfo
    {
        public TxCallInfo()
        {
        }

        public enum EnumCallStatus
        {
            NotYetScheduled = 1, Unassigned = 2, Scheduled = 3, Finished = 4, Completed = 5, Billed = 6,
            ACTIVE = Scheduled, COLLECTED = Finished, COMPLETE = Completed
        }
    }
}
