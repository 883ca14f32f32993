namespace TxReport.ReportPartsNotUsed
{
    /// <summary>
    /// DataSet of the report's layout: the table PartsNotUsed, whose rows CustomizeReport copies
    /// from its query's columns.
    /// </summary>
    public class DataSet_PartsNotUsed : global::System.Data.DataSet
    {
        public DataSet_PartsNotUsed()
        {
            this.DataSetName = "DataSet_PartsNotUsed";
            global::System.Data.DataTable table = this.Tables.Add("PartsNotUsed");
            foreach (string column in new string[] { "RO", "PARTID", "PARTDESC", "PARTTYPE", "LASTDATEUSED", "NEVERUSED", "QOH", "AVGPRICE", "AVGCOST", "ACTIVE" })
                table.Columns.Add(column, typeof(object));
        }
    }
}
