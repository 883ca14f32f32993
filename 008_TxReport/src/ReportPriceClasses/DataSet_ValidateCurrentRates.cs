namespace TxReport.ReportPriceClasses
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_ValidateCurrentRates : global::System.Data.DataSet
    {
        public DataSet_ValidateCurrentRates()
        {
            this.DataSetName = "DataSet_ValidateCurrentRates";
        }
    }
}
