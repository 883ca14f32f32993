namespace TxReport.ReportActivityTrending
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ActivityTrending : global::System.Data.DataSet
    {
        public Dataset_ActivityTrending()
        {
            this.DataSetName = "Dataset_ActivityTrending";
        }
    }
}
