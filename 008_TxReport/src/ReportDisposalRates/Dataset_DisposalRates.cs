namespace TxReport.ReportDisposalRates
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_DisposalRates : global::System.Data.DataSet
    {
        public Dataset_DisposalRates()
        {
            this.DataSetName = "Dataset_DisposalRates";
        }
    }
}
