namespace TxReport.ReportNAInvoiceTransfer
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_NAInvoiceTransfer : global::System.Data.DataSet
    {
        public DataSet_NAInvoiceTransfer()
        {
            this.DataSetName = "DataSet_NAInvoiceTransfer";
        }
    }
}
