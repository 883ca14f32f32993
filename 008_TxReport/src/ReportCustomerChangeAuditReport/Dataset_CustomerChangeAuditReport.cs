namespace TxReport.ReportCustomerChangeAuditReport
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustomerChangeAuditReport : global::System.Data.DataSet
    {
        public Dataset_CustomerChangeAuditReport()
        {
            this.DataSetName = "Dataset_CustomerChangeAuditReport";
        }
    }
}
