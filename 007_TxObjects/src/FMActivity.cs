/*
 * Pairs an activity code with its lift count as a mutable value type.
 */
namespace TxObjects
{
    public struct FMActivity
    {
        public string code;
        public int lifts;
    }
}
