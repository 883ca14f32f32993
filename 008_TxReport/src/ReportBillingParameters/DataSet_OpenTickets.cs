namespace TxReport.ReportBillingParameters
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OpenTickets : global::System.Data.DataSet
    {
        public DataSet_OpenTickets()
        {
            this.DataSetName = "DataSet_OpenTickets";
        }
    }
}
