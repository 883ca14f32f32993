namespace TxReport.ReportBinOnlineOrder
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_BinOnlineOrder : global::System.Data.DataSet
    {
        public DataSet_BinOnlineOrder()
        {
            this.DataSetName = "DataSet_BinOnlineOrder";
        }
    }
}
