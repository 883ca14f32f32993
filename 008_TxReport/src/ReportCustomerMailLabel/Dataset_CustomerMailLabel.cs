namespace TxReport.ReportCustomerMailLabel
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustomerMailLabel : global::System.Data.DataSet
    {
        public Dataset_CustomerMailLabel()
        {
            this.DataSetName = "Dataset_CustomerMailLabel";
        }
    }
}
