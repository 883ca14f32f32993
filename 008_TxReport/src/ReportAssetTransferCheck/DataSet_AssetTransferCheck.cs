namespace TxReport.ReportAssetTransferCheck
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AssetTransferCheck : global::System.Data.DataSet
    {
        public DataSet_AssetTransferCheck()
        {
            this.DataSetName = "DataSet_AssetTransferCheck";
        }
    }
}
