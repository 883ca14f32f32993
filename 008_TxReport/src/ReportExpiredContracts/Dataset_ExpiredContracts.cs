namespace TxReport.ReportExpiredContracts
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_ExpiredContracts : global::System.Data.DataSet
    {
        public Dataset_ExpiredContracts()
        {
            this.DataSetName = "Dataset_ExpiredContracts";
        }
    }
}
