namespace TxReport.ReportAssetCostTrending
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AssetCostTrending1 : global::System.Data.DataSet
    {
        public DataSet_AssetCostTrending1()
        {
            this.DataSetName = "DataSet_AssetCostTrending1";
        }
    }
}
