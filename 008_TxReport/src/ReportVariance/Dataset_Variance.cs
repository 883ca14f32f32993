namespace TxReport.ReportVariance
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_Variance : global::System.Data.DataSet
    {
        public Dataset_Variance()
        {
            this.DataSetName = "Dataset_Variance";
        }
    }
}
