namespace TxReport.ReportNACrossReference
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_NACrossReference : global::System.Data.DataSet
    {
        public DataSet_NACrossReference()
        {
            this.DataSetName = "DataSet_NACrossReference";
        }
    }
}
