namespace TxReport.ReportServiceCallListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ServiceCallListing : global::System.Data.DataSet
    {
        public Dataset_ServiceCallListing()
        {
            this.DataSetName = "Dataset_ServiceCallListing";
        }
    }
}
