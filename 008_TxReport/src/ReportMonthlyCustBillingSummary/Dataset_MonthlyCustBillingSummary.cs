namespace TxReport.ReportMonthlyCustBillingSummary
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_MonthlyCustBillingSummary : global::System.Data.DataSet
    {
        public Dataset_MonthlyCustBillingSummary()
        {
            this.DataSetName = "Dataset_MonthlyCustBillingSummary";
        }
    }
}
