namespace TxReport.ReportTransactionReceipt
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_TransactionReceipt : global::System.Data.DataSet
    {
        public Dataset_TransactionReceipt()
        {
            this.DataSetName = "Dataset_TransactionReceipt";
        }
    }
}
