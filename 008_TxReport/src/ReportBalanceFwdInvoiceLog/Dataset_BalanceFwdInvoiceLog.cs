namespace TxReport.ReportBalanceFwdInvoiceLog
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_BalanceFwdInvoiceLog : global::System.Data.DataSet
    {
        public Dataset_BalanceFwdInvoiceLog()
        {
            this.DataSetName = "Dataset_BalanceFwdInvoiceLog";
        }
    }
}
