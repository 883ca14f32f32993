namespace TxReport.ReportContainerMasterList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_ContainerMasterList : global::System.Data.DataSet
    {
        public DataSet_ContainerMasterList()
        {
            this.DataSetName = "DataSet_ContainerMasterList";
        }
    }
}
