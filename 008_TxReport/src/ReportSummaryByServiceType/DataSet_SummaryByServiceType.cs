namespace TxReport.ReportSummaryByServiceType
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_SummaryByServiceType : global::System.Data.DataSet
    {
        public DataSet_SummaryByServiceType()
        {
            this.DataSetName = "DataSet_SummaryByServiceType";
        }
    }
}
