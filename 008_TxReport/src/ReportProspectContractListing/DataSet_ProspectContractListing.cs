namespace TxReport.ReportProspectContractListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_ProspectContractListing : global::System.Data.DataSet
    {
        public DataSet_ProspectContractListing()
        {
            this.DataSetName = "DataSet_ProspectContractListing";
        }
    }
}
