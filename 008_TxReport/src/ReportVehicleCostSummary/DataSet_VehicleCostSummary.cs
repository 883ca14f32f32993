namespace TxReport.ReportVehicleCostSummary
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_VehicleCostSummary : global::System.Data.DataSet
    {
        public DataSet_VehicleCostSummary()
        {
            this.DataSetName = "DataSet_VehicleCostSummary";
        }
    }
}
