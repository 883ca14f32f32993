namespace TxReport.ReportDVIR
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_DVIRS : global::System.Data.DataSet
    {
        public DataSet_DVIRS()
        {
            this.DataSetName = "DataSet_DVIRS";
        }
    }
}
