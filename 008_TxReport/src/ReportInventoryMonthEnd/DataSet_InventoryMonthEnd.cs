namespace TxReport.ReportInventoryMonthEnd
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_InventoryMonthEnd : global::System.Data.DataSet
    {
        public DataSet_InventoryMonthEnd()
        {
            this.DataSetName = "DataSet_InventoryMonthEnd";
        }
    }
}
