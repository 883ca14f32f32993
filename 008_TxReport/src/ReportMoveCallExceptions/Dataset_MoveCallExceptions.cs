namespace TxReport.ReportMoveCallExceptions
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_MoveCallExceptions : global::System.Data.DataSet
    {
        public Dataset_MoveCallExceptions()
        {
            this.DataSetName = "Dataset_MoveCallExceptions";
        }
    }
}
