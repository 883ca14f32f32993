namespace TxReport.ReportLEEDValidation
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_LEEDValidation : global::System.Data.DataSet
    {
        public Dataset_LEEDValidation()
        {
            this.DataSetName = "Dataset_LEEDValidation";
        }
    }
}
