namespace TxReport.ReportProduction
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Schema12 : global::System.Data.DataSet
    {
        public Schema12()
        {
            this.DataSetName = "Schema12";
        }
    }
}
