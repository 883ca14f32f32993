namespace TxReport.ReportAssetMaintenanceHistory
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_AssetMaintenanceHistory : global::System.Data.DataSet
    {
        public DataSet_AssetMaintenanceHistory()
        {
            this.DataSetName = "DataSet_AssetMaintenanceHistory";
        }
    }
}
