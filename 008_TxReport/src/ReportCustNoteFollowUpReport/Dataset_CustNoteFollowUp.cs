namespace TxReport.ReportCustNoteFollowUpReport
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class Dataset_CustNoteFollowUp : global::System.Data.DataSet
    {
        public Dataset_CustNoteFollowUp()
        {
            this.DataSetName = "Dataset_CustNoteFollowUp";
        }
    }
}
