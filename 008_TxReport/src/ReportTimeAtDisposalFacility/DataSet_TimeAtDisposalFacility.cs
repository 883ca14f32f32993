namespace TxReport.ReportTimeAtDisposalFacility
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_TimeAtDisposalFacility : global::System.Data.DataSet
    {
        public DataSet_TimeAtDisposalFacility()
        {
            this.DataSetName = "DataSet_TimeAtDisposalFacility";
        }
    }
}
