namespace TxReport.ReportBillingParameters
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_BillingInquiry : global::System.Data.DataSet
    {
        public Dataset_BillingInquiry()
        {
            this.DataSetName = "Dataset_BillingInquiry";
        }
    }
}
