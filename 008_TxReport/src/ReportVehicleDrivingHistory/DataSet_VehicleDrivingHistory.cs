namespace TxReport.ReportVehicleDrivingHistory
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_VehicleDrivingHistory : global::System.Data.DataSet
    {
        public DataSet_VehicleDrivingHistory()
        {
            this.DataSetName = "DataSet_VehicleDrivingHistory";
        }
    }
}
