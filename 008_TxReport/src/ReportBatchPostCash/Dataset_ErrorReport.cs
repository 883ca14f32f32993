namespace TxReport.ReportBatchPostCash
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ErrorReport : global::System.Data.DataSet
    {
        public Dataset_ErrorReport()
        {
            this.DataSetName = "Dataset_ErrorReport";
        }
    }
}
