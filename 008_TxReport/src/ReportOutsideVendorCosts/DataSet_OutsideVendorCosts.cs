namespace TxReport.ReportOutsideVendorCosts
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OutsideVendorCosts : global::System.Data.DataSet
    {
        public DataSet_OutsideVendorCosts()
        {
            this.DataSetName = "DataSet_OutsideVendorCosts";
        }
    }
}
