namespace JalreRa.ReportCenter.CustomerServiceAnalysis
{
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Data set of the customer service analysis options: the service types (cd05) the grid
    /// shows, each with the tick the user sets.
    /// </summary>
    public class DataSet_ucCustServiceAnalysis : DataSet
    {
        private readonly cd05DataTable _cd05 = new cd05DataTable();

        public DataSet_ucCustServiceAnalysis()
        {
            DataSetName = "DataSet_ucCustServiceAnalysis";
            Tables.Add(_cd05);
        }

        public cd05DataTable cd05
        {
            get { return _cd05; }
        }

        /// <summary>The service types; enumerating it gives its rows.</summary>
        public class cd05DataTable : DataTable, IEnumerable
        {
            public cd05DataTable() : base("cd05")
            {
                Columns.Add("CD05_SELECTED", typeof(bool));
                Columns.Add("CD05_CODE", typeof(string));
                Columns.Add("CD05_DESC", typeof(string));
                Columns.Add("CD05_ACTIVE", typeof(bool));
                Columns.Add("CD05_UOM", typeof(string));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }
        }
    }
}
