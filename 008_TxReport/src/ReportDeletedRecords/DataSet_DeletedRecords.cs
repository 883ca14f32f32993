namespace TxReport.ReportDeletedRecords
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_DeletedRecords : global::System.Data.DataSet
    {
        public DataSet_DeletedRecords()
        {
            this.DataSetName = "DataSet_DeletedRecords";
        }
    }
}
