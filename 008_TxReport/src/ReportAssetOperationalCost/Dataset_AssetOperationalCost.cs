namespace TxReport.ReportAssetOperationalCost
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_AssetOperationalCost : global::System.Data.DataSet
    {
        public Dataset_AssetOperationalCost()
        {
            this.DataSetName = "Dataset_AssetOperationalCost";
        }
    }
}
