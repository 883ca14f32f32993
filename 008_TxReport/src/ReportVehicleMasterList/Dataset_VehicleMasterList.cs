namespace TxReport.ReportVehicleMasterList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_VehicleMasterList : global::System.Data.DataSet
    {
        public Dataset_VehicleMasterList()
        {
            this.DataSetName = "Dataset_VehicleMasterList";
        }
    }
}
