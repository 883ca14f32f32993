namespace TxReport.ReportBillingParameters
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_BillingCompletion : global::System.Data.DataSet
    {
        public Dataset_BillingCompletion()
        {
            this.DataSetName = "Dataset_BillingCompletion";
        }
    }
}
