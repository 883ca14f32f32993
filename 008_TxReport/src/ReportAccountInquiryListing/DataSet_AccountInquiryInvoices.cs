namespace TxReport.ReportAccountInquiryListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AccountInquiryInvoices : global::System.Data.DataSet
    {
        public DataSet_AccountInquiryInvoices()
        {
            this.DataSetName = "DataSet_AccountInquiryInvoices";
        }
    }
}
