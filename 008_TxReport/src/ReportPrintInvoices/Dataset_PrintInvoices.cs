namespace TxReport.ReportPrintInvoices
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PrintInvoices : global::System.Data.DataSet
    {
        public Dataset_PrintInvoices()
        {
            this.DataSetName = "Dataset_PrintInvoices";
        }
    }
}
