namespace TxReport.ReportSiteMap
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_SiteMap : global::System.Data.DataSet
    {
        public Dataset_SiteMap()
        {
            this.DataSetName = "Dataset_SiteMap";
        }
    }
}
