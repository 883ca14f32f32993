namespace TxReport.ReportOverpaidInvoices
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OverpaidInvoices : global::System.Data.DataSet
    {
        public DataSet_OverpaidInvoices()
        {
            this.DataSetName = "DataSet_OverpaidInvoices";
        }
    }
}
