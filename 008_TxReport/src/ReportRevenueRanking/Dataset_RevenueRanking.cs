namespace TxReport.ReportRevenueRanking
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_RevenueRanking : global::System.Data.DataSet
    {
        public Dataset_RevenueRanking()
        {
            this.DataSetName = "Dataset_RevenueRanking";
        }
    }
}
