namespace TxReport.ReportCustomersByStreet
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustomersByStreet : global::System.Data.DataSet
    {
        public Dataset_CustomersByStreet()
        {
            this.DataSetName = "Dataset_CustomersByStreet";
        }
    }
}
