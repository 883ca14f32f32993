namespace TxReport.ReportPriceIncreaseNotification
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_PriceIncreaseNotification : global::System.Data.DataSet
    {
        public DataSet_PriceIncreaseNotification()
        {
            this.DataSetName = "DataSet_PriceIncreaseNotification";
        }
    }
}
