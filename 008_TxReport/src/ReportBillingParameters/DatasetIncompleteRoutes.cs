namespace TxReport.ReportBillingParameters
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DatasetIncompleteRoutes : global::System.Data.DataSet
    {
        public DatasetIncompleteRoutes()
        {
            this.DataSetName = "DatasetIncompleteRoutes";
        }
    }
}
