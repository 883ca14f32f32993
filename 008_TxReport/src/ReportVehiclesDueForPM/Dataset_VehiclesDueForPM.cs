namespace TxReport.ReportVehiclesDueForPM
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_VehiclesDueForPM : global::System.Data.DataSet
    {
        public Dataset_VehiclesDueForPM()
        {
            this.DataSetName = "Dataset_VehiclesDueForPM";
        }
    }
}
