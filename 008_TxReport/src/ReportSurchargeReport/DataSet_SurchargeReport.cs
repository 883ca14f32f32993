namespace TxReport.ReportSurchargeReport
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_SurchargeReport : global::System.Data.DataSet
    {
        public DataSet_SurchargeReport()
        {
            this.DataSetName = "DataSet_SurchargeReport";
        }
    }
}
