namespace TxReport.ReportBackloggedItems
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_BackloggedItems : global::System.Data.DataSet
    {
        public DataSet_BackloggedItems()
        {
            this.DataSetName = "DataSet_BackloggedItems";
        }
    }
}
