namespace TxReport.ReportVehicleCost
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_VehicleCost : global::System.Data.DataSet
    {
        public DataSet_VehicleCost()
        {
            this.DataSetName = "DataSet_VehicleCost";
        }
    }
}
