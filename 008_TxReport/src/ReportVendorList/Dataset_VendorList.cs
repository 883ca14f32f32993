namespace TxReport.ReportVendorList
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_VendorList : global::System.Data.DataSet
    {
        public Dataset_VendorList()
        {
            this.DataSetName = "Dataset_VendorList";
        }
    }
}
