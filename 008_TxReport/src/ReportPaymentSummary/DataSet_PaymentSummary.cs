namespace TxReport.ReportPaymentSummary
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_PaymentSummary : global::System.Data.DataSet
    {
        public DataSet_PaymentSummary()
        {
            this.DataSetName = "DataSet_PaymentSummary";
        }
    }
}
