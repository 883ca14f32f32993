namespace TxReport.ReportRouteAudit
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_RouteAudit : global::System.Data.DataSet
    {
        public Dataset_RouteAudit()
        {
            this.DataSetName = "Dataset_RouteAudit";
        }
    }
}
