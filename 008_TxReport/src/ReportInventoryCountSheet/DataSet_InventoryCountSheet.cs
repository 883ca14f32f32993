namespace TxReport.ReportInventoryCountSheet
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_InventoryCountSheet : global::System.Data.DataSet
    {
        public DataSet_InventoryCountSheet()
        {
            this.DataSetName = "DataSet_InventoryCountSheet";
        }
    }
}
