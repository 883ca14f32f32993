namespace TxReport.ReportMileageByJurisdiction
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_MileageByJurisdiction : global::System.Data.DataSet
    {
        public Dataset_MileageByJurisdiction()
        {
            this.DataSetName = "Dataset_MileageByJurisdiction";
        }
    }
}
