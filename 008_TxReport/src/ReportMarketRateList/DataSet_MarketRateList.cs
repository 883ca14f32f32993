namespace TxReport.ReportMarketRateList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_MarketRateList : global::System.Data.DataSet
    {
        public DataSet_MarketRateList()
        {
            this.DataSetName = "DataSet_MarketRateList";
        }
    }
}
