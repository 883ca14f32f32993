namespace TxReport.ReportCustomerRouting
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustomerRouting : global::System.Data.DataSet
    {
        public Dataset_CustomerRouting()
        {
            this.DataSetName = "Dataset_CustomerRouting";
        }
    }
}
