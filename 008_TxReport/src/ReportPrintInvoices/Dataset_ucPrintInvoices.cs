namespace TxReport.ReportPrintInvoices
{
    /// <summary>
    /// DataSet of the Report Center's invoice print options: one table, sy05, the invoice print
    /// formats. The options control fills it with "SELECT * FROM sy05", which brings the columns.
    /// </summary>
    public class Dataset_ucPrintInvoices : global::System.Data.DataSet
    {
        public Dataset_ucPrintInvoices()
        {
            this.DataSetName = "Dataset_ucPrintInvoices";
            this.Tables.Add("sy05");
        }

        public global::System.Data.DataTable sy05
        {
            get
            {
                return this.Tables["sy05"];
            }
        }
    }
}
