namespace TxReport.ReportPartsNotUsed
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_PartsNotUsed : global::System.Data.DataSet
    {
        public DataSet_PartsNotUsed()
        {
            this.DataSetName = "DataSet_PartsNotUsed";
        }
    }
}
