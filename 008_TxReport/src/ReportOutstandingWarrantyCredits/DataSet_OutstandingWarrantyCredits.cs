namespace TxReport.ReportOutstandingWarrantyCredits
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OutstandingWarrantyCredits : global::System.Data.DataSet
    {
        public DataSet_OutstandingWarrantyCredits()
        {
            this.DataSetName = "DataSet_OutstandingWarrantyCredits";
        }
    }
}
