namespace TxReport.ReportFlash
{
    /// <summary>
    /// DataSet of the report's layout. CustomizeReport fills the report from its own query, so
    /// the set starts empty.
    /// </summary>
    public class DataSet_Flash : global::System.Data.DataSet
    {
        public DataSet_Flash()
        {
            this.DataSetName = "DataSet_Flash";
        }
    }
}
