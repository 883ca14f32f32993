namespace TxReport.ReportAccountInquiryListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AccountInquirySummary : global::System.Data.DataSet
    {
        public DataSet_AccountInquirySummary()
        {
            this.DataSetName = "DataSet_AccountInquirySummary";
        }
    }
}
