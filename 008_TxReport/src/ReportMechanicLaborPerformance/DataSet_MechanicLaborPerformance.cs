namespace TxReport.ReportMechanicLaborPerformance
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_MechanicLaborPerformance : global::System.Data.DataSet
    {
        public DataSet_MechanicLaborPerformance()
        {
            this.DataSetName = "DataSet_MechanicLaborPerformance";
        }
    }
}
