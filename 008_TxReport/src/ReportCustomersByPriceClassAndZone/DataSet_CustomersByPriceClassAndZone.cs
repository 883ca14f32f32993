namespace TxReport.ReportCustomersByPriceClassAndZone
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_CustomersByPriceClassAndZone : global::System.Data.DataSet
    {
        public DataSet_CustomersByPriceClassAndZone()
        {
            this.DataSetName = "DataSet_CustomersByPriceClassAndZone";
        }
    }
}
