namespace TxReport.ReportCustomerMasterList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustomerMasterList : global::System.Data.DataSet
    {
        public Dataset_CustomerMasterList()
        {
            this.DataSetName = "Dataset_CustomerMasterList";
        }
    }
}
