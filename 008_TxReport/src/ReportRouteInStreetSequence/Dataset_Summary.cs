namespace TxReport.ReportRouteInStreetSequence
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_Summary : global::System.Data.DataSet
    {
        public Dataset_Summary()
        {
            this.DataSetName = "Dataset_Summary";
        }
    }
}
