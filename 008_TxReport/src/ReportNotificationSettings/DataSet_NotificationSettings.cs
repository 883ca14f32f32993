namespace TxReport.ReportNotificationSettings
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_NotificationSettings : global::System.Data.DataSet
    {
        public DataSet_NotificationSettings()
        {
            this.DataSetName = "DataSet_NotificationSettings";
        }
    }
}
