namespace TxReport.ReportRouteInStreetSequence
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_Detail : global::System.Data.DataSet
    {
        public Dataset_Detail()
        {
            this.DataSetName = "Dataset_Detail";
        }
    }
}
