namespace TxReport.ReportContract
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_Contract : global::System.Data.DataSet
    {
        public Dataset_Contract()
        {
            this.DataSetName = "Dataset_Contract";
        }
    }
}
