namespace TxReport.ReportInventoryListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_InventoryListing : global::System.Data.DataSet
    {
        public DataSet_InventoryListing()
        {
            this.DataSetName = "DataSet_InventoryListing";
        }
    }
}
