namespace TxReport.ReportCreditCardTransaction
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CreditCardTransaction : global::System.Data.DataSet
    {
        public Dataset_CreditCardTransaction()
        {
            this.DataSetName = "Dataset_CreditCardTransaction";
        }
    }
}
