namespace TxReport.ReportCheckReconciliationLog
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CheckReconciliationLog : global::System.Data.DataSet
    {
        public Dataset_CheckReconciliationLog()
        {
            this.DataSetName = "Dataset_CheckReconciliationLog";
        }
    }
}
