/*
 * Holds search results in a DataSet with a single table named "Table", whose columns are fixed at
 * construction. The search code fills this table through its data adapter, and the grid reads it
 * through a DataView. Column names must match what the search SQL selects and the grid's
 * MappingName values.
 */
using System;
using System.Data;

namespace JalreRa.SearchDialog
{
	/// <summary>
	/// Results of the customer/site/service/prospect search: one table, "Table", with the columns
	/// that the search SQL (MakeSQL, MakeSQLAddress, MakeSQLProspect) selects and the grid shows.
	/// </summary>
	public class DataSet_Search : DataSet
	{
		private TableDataTable _table;

		public DataSet_Search()
		{
			DataSetName = "DataSet_Search";
			// The table is created once here, so Table always returns the same instance and
			// clearing it keeps the DataView attached.
			_table = new TableDataTable();
			Tables.Add(_table);
		}

		public TableDataTable Table
		{
			get { return _table; }
		}

		public class TableDataTable : DataTable
		{
			public TableDataTable()
				: base("Table")
			{
				// Some names contain slashes; grid mappings use them verbatim, so renaming one
				// here unbinds its column.
				Columns.Add("SuspendReason", typeof(string));
				Columns.Add("Type", typeof(string));
				Columns.Add("Customer", typeof(int));
				Columns.Add("Customer_Display", typeof(string));
				Columns.Add("Site", typeof(int));
				Columns.Add("Site_Display", typeof(string));
				Columns.Add("Leed", typeof(bool));
				Columns.Add("Service", typeof(int));
				Columns.Add("Name/Description", typeof(string));
				Columns.Add("Address/Note", typeof(string));
				Columns.Add("City/Note", typeof(string));
				Columns.Add("Closed", typeof(DateTime));
				Columns.Add("Suspend", typeof(DateTime));
				Columns.Add("Billto", typeof(string));
				Columns.Add("Number", typeof(string));
				Columns.Add("Road", typeof(string));
				Columns.Add("ServiceCategory", typeof(string));
				Columns.Add("CustType", typeof(string));
				Columns.Add("BusinessType", typeof(string));
				Columns.Add("Sched_Priority", typeof(int));
			}

			/// <summary>
			/// IntelligentSearch reads this after each fill to set numResults.
			/// </summary>
			public int Count
			{
				get { return Rows.Count; }
			}
		}
	}
}
