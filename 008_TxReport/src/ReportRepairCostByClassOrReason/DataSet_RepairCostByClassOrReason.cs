namespace TxReport.ReportRepairCostByClassOrReason
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_RepairCostByClassOrReason : global::System.Data.DataSet
    {
        public DataSet_RepairCostByClassOrReason()
        {
            this.DataSetName = "DataSet_RepairCostByClassOrReason";
        }
    }
}
