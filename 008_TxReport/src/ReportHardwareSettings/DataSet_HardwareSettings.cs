namespace TxReport.ReportHardwareSettings
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_HardwareSettings : global::System.Data.DataSet
    {
        public DataSet_HardwareSettings()
        {
            this.DataSetName = "DataSet_HardwareSettings";
        }
    }
}
