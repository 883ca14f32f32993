namespace TxReport.ReportCustomerActivityAudit
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_CustomerActivityAudit : global::System.Data.DataSet
    {
        public DataSet_CustomerActivityAudit()
        {
            this.DataSetName = "DataSet_CustomerActivityAudit";
        }
    }
}
