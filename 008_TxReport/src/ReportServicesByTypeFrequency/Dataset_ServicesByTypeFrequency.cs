namespace TxReport.ReportServicesByTypeFrequency
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ServicesByTypeFrequency : global::System.Data.DataSet
    {
        public Dataset_ServicesByTypeFrequency()
        {
            this.DataSetName = "Dataset_ServicesByTypeFrequency";
        }
    }
}
