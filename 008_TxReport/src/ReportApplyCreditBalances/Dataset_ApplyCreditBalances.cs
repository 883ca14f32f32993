namespace TxReport.ReportApplyCreditBalances
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ApplyCreditBalances : global::System.Data.DataSet
    {
        public Dataset_ApplyCreditBalances()
        {
            this.DataSetName = "Dataset_ApplyCreditBalances";
        }
    }
}
