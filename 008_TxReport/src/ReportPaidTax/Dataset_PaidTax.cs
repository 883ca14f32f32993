namespace TxReport.ReportPaidTax
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PaidTax : global::System.Data.DataSet
    {
        public Dataset_PaidTax()
        {
            this.DataSetName = "Dataset_PaidTax";
        }
    }
}
