namespace TxReport.ReportPriceIncrease
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PriceIncrease : global::System.Data.DataSet
    {
        public Dataset_PriceIncrease()
        {
            this.DataSetName = "Dataset_PriceIncrease";
        }
    }
}
