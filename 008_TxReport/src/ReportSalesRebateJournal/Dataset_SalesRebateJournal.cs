namespace TxReport.ReportSalesRebateJournal
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_SalesRebateJournal : global::System.Data.DataSet
    {
        public Dataset_SalesRebateJournal()
        {
            this.DataSetName = "Dataset_SalesRebateJournal";
        }
    }
}
