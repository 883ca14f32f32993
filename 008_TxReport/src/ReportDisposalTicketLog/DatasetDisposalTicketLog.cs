namespace TxReport.ReportDisposalTicketLog
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DatasetDisposalTicketLog : global::System.Data.DataSet
    {
        public DatasetDisposalTicketLog()
        {
            this.DataSetName = "DatasetDisposalTicketLog";
        }
    }
}
