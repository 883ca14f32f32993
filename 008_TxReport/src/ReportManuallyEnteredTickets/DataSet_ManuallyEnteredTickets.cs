namespace TxReport.ReportManuallyEnteredTickets
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_ManuallyEnteredTickets : global::System.Data.DataSet
    {
        public DataSet_ManuallyEnteredTickets()
        {
            this.DataSetName = "DataSet_ManuallyEnteredTickets";
        }
    }
}
