namespace TxReport.ReportCodeListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CodeListing : global::System.Data.DataSet
    {
        public Dataset_CodeListing()
        {
            this.DataSetName = "Dataset_CodeListing";
        }
    }
}
