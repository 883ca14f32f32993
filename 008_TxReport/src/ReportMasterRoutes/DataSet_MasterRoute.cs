namespace TxReport.ReportMasterRoutes
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_MasterRoute : global::System.Data.DataSet
    {
        public DataSet_MasterRoute()
        {
            this.DataSetName = "DataSet_MasterRoute";
        }
    }
}
