namespace TxReport.ReportFreightExpense
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_FreightExpense : global::System.Data.DataSet
    {
        public Dataset_FreightExpense()
        {
            this.DataSetName = "Dataset_FreightExpense";
        }
    }
}
