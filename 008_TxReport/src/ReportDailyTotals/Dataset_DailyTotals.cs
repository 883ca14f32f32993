namespace TxReport.ReportDailyTotals
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_DailyTotals : global::System.Data.DataSet
    {
        public Dataset_DailyTotals()
        {
            this.DataSetName = "Dataset_DailyTotals";
        }
    }
}
