namespace TxReport.ReportCollectionRanking
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CollectionRanking : global::System.Data.DataSet
    {
        public Dataset_CollectionRanking()
        {
            this.DataSetName = "Dataset_CollectionRanking";
        }
    }
}
