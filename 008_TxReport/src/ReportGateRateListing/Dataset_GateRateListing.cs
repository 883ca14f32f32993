namespace TxReport.ReportGateRateListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_GateRateListing : global::System.Data.DataSet
    {
        public Dataset_GateRateListing()
        {
            this.DataSetName = "Dataset_GateRateListing";
        }
    }
}
