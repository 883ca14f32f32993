namespace TxReport.ReportAssetTransferStatus
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AssetTransferStatus : global::System.Data.DataSet
    {
        public DataSet_AssetTransferStatus()
        {
            this.DataSetName = "DataSet_AssetTransferStatus";
        }
    }
}
