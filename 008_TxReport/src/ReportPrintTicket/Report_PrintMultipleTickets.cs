using System;

namespace TxReport.ReportPrintTicket
{
    /// <summary>
    /// The batch print of several disposal tickets: Report_PrintTicket's multiple-tickets
    /// constructor under the name the disposal-ticket web service uses.
    /// </summary>
    public class Report_PrintMultipleTickets : Report_PrintTicket
    {
        public Report_PrintMultipleTickets(Int32[] idList, bool fromReprint, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
            : base(idList, fromReprint, b2up, dAccountBalance, bPrintAccountBalance)
        {
        }
    }
}
