namespace TxReport.ReportPrintDemurrageCharges
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_PrintDemurrageCharges : global::System.Data.DataSet
    {
        public DataSet_PrintDemurrageCharges()
        {
            this.DataSetName = "DataSet_PrintDemurrageCharges";
        }
    }
}
