namespace TxReport.ReportServiceMasterListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ServiceMasterListing : global::System.Data.DataSet
    {
        public Dataset_ServiceMasterListing()
        {
            this.DataSetName = "Dataset_ServiceMasterListing";
        }
    }
}
