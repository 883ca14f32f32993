namespace TxReport.ReportPriceClasses
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PriceClasses : global::System.Data.DataSet
    {
        public Dataset_PriceClasses()
        {
            this.DataSetName = "Dataset_PriceClasses";
        }
    }
}
