namespace TxReport.ReportFuelConsumption
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_FuelConsumption : global::System.Data.DataSet
    {
        public Dataset_FuelConsumption()
        {
            this.DataSetName = "Dataset_FuelConsumption";
        }
    }
}
