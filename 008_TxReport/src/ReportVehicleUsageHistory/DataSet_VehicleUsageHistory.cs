namespace TxReport.ReportVehicleUsageHistory
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_VehicleUsageHistory : global::System.Data.DataSet
    {
        public DataSet_VehicleUsageHistory()
        {
            this.DataSetName = "DataSet_VehicleUsageHistory";
        }
    }
}
