namespace TxReport.ReportRevRebBillCycleBusCode
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_RevRebBillCycleBusCode : global::System.Data.DataSet
    {
        public Dataset_RevRebBillCycleBusCode()
        {
            this.DataSetName = "Dataset_RevRebBillCycleBusCode";
        }
    }
}
