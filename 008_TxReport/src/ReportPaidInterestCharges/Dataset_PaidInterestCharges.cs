namespace TxReport.ReportPaidInterestCharges
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PaidInterestCharges : global::System.Data.DataSet
    {
        public Dataset_PaidInterestCharges()
        {
            this.DataSetName = "Dataset_PaidInterestCharges";
        }
    }
}
