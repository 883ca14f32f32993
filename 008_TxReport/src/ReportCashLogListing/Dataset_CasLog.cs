namespace TxReport.ReportCashLogListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CasLog : global::System.Data.DataSet
    {
        public Dataset_CasLog()
        {
            this.DataSetName = "Dataset_CasLog";
        }
    }
}
