namespace TxReport.ReportOnlinePaymentAccount
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OnlinePaymentAccount : global::System.Data.DataSet
    {
        public DataSet_OnlinePaymentAccount()
        {
            this.DataSetName = "DataSet_OnlinePaymentAccount";
        }
    }
}
