namespace TxReport.ReportDisposalTicketLogW
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_DisposalTicketLogW : global::System.Data.DataSet
    {
        public DataSet_DisposalTicketLogW()
        {
            this.DataSetName = "DataSet_DisposalTicketLogW";
        }
    }
}
