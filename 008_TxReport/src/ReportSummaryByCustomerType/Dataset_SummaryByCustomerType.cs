namespace TxReport.ReportSummaryByCustomerType
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_SummaryByCustomerType : global::System.Data.DataSet
    {
        public Dataset_SummaryByCustomerType()
        {
            this.DataSetName = "Dataset_SummaryByCustomerType";
        }
    }
}
