namespace TxReport.ReportContainerUtilization
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ContainerUtilization : global::System.Data.DataSet
    {
        public Dataset_ContainerUtilization()
        {
            this.DataSetName = "Dataset_ContainerUtilization";
        }
    }
}
