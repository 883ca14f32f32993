namespace TxReport.ReportTaxableNontaxableRevenue
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_TaxabaleNontaxableRevenuexsd : global::System.Data.DataSet
    {
        public DataSet_TaxabaleNontaxableRevenuexsd()
        {
            this.DataSetName = "DataSet_TaxabaleNontaxableRevenuexsd";
        }
    }
}
