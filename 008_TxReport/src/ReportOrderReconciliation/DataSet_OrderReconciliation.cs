namespace TxReport.ReportOrderReconciliation
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_OrderReconciliation : global::System.Data.DataSet
    {
        public DataSet_OrderReconciliation()
        {
            this.DataSetName = "DataSet_OrderReconciliation";
        }
    }
}
