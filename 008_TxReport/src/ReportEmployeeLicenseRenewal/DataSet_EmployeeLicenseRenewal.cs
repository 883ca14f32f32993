namespace TxReport.ReportEmployeeLicenseRenewal
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_EmployeeLicenseRenewal : global::System.Data.DataSet
    {
        public DataSet_EmployeeLicenseRenewal()
        {
            this.DataSetName = "DataSet_EmployeeLicenseRenewal";
        }
    }
}
