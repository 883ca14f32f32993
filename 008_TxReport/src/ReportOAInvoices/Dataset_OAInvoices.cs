namespace TxReport.ReportOAInvoices
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_OAInvoices : global::System.Data.DataSet
    {
        public Dataset_OAInvoices()
        {
            this.DataSetName = "Dataset_OAInvoices";
        }
    }
}
