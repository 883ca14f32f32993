namespace TxReport.ReportPrintUnbilledInvoices
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PrintUnbilledInvoices : global::System.Data.DataSet
    {
        public Dataset_PrintUnbilledInvoices()
        {
            this.DataSetName = "Dataset_PrintUnbilledInvoices";
        }
    }
}
