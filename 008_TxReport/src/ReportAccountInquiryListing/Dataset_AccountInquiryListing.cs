namespace TxReport.ReportAccountInquiryListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_AccountInquiryListing : global::System.Data.DataSet
    {
        public Dataset_AccountInquiryListing()
        {
            this.DataSetName = "Dataset_AccountInquiryListing";
        }
    }
}
