namespace TxReport.ReportInspectionListDetail
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_InspectionListDetail : global::System.Data.DataSet
    {
        public DataSet_InspectionListDetail()
        {
            this.DataSetName = "DataSet_InspectionListDetail";
        }
    }
}
