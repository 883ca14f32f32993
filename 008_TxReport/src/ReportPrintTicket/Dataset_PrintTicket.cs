namespace TxReport.ReportPrintTicket
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_PrintTicket : global::System.Data.DataSet
    {
        public Dataset_PrintTicket()
        {
            this.DataSetName = "Dataset_PrintTicket";
        }
    }
}
