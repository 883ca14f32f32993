namespace TxReport.ReportCustomerProfitability
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_Profitability : global::System.Data.DataSet
    {
        public Dataset_Profitability()
        {
            this.DataSetName = "Dataset_Profitability";
        }
    }
}
