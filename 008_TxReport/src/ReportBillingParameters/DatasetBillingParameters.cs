namespace TxReport.ReportBillingParameters
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DatasetBillingParameters : global::System.Data.DataSet
    {
        public DatasetBillingParameters()
        {
            this.DataSetName = "DatasetBillingParameters";
        }
    }
}
