namespace TxReport.ReportCompanyinfo
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CompanyInfo : global::System.Data.DataSet
    {
        public Dataset_CompanyInfo()
        {
            this.DataSetName = "Dataset_CompanyInfo";
        }
    }
}
