namespace TxReport.ReportProspectNoteFollowUpListing
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DSProspectNoteFollowUpListing : global::System.Data.DataSet
    {
        public DSProspectNoteFollowUpListing()
        {
            this.DataSetName = "DSProspectNoteFollowUpListing";
        }
    }
}
