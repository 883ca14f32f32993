namespace TxReport.ReportAnnouncements
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_Announcements : global::System.Data.DataSet
    {
        public DataSet_Announcements()
        {
            this.DataSetName = "DataSet_Announcements";
        }
    }
}
