namespace TxReport.ReportPartPriceComparison
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_PartPriceComparison : global::System.Data.DataSet
    {
        public DataSet_PartPriceComparison()
        {
            this.DataSetName = "DataSet_PartPriceComparison";
        }
    }
}
