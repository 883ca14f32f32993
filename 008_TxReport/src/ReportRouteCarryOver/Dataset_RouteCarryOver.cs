namespace TxReport.ReportRouteCarryOver
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_RouteCarryOver : global::System.Data.DataSet
    {
        public Dataset_RouteCarryOver()
        {
            this.DataSetName = "Dataset_RouteCarryOver";
        }
    }
}
