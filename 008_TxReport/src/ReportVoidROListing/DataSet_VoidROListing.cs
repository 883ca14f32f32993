namespace TxReport.ReportVoidROListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_VoidROListing : global::System.Data.DataSet
    {
        public DataSet_VoidROListing()
        {
            this.DataSetName = "DataSet_VoidROListing";
        }
    }
}
