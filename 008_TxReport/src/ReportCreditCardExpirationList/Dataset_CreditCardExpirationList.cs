namespace TxReport.ReportCreditCardExpirationList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CreditCardExpirationList : global::System.Data.DataSet
    {
        public Dataset_CreditCardExpirationList()
        {
            this.DataSetName = "Dataset_CreditCardExpirationList";
        }
    }
}
