namespace TxReport.ReportAdjustmentLogListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_AdjustmentLog : global::System.Data.DataSet
    {
        public Dataset_AdjustmentLog()
        {
            this.DataSetName = "Dataset_AdjustmentLog";
        }
    }
}
