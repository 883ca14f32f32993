/*
 * Looks up one row of a code table and exposes its code, description and active flag as read-only
 * values. The columns are named from the table, for example CD35_CODE, CD35_DESC and CD35_ACTIVE.
 * Each lookup constructor gets rows into the shared table field. The two plain lookups first try
 * the global data view cache. Otherwise they call _Select to build the query, then _Fill to run
 * it. The values are copied only when exactly one row comes back.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	/// <summary>
	///  This class creates an object for a MELTEREN code.
	/// </summary>
	public class TxCode
	{
		protected Database _db_MELTEREN_COMP;
		protected Database _db_MELTEREN_DATA;

		protected string _code;
		protected string _desc;
		protected bool _active;

		public string Code { get { return _code; } }
		public string Description { get { return _desc; } }
		public bool Active { get { return _active; } }

		/// <summary>
		/// Rows from either the global data view or the database query; the constructors read the
		/// single expected row from here.
		/// </summary>
		protected DataTable table = new DataTable();
		protected SqlDataAdapter _sqlDA_code = new SqlDataAdapter();
		protected SqlConnection _sqlConn_MELTEREN_COMP = new SqlConnection();
		protected SqlCommand _sqlSelect_code = new SqlCommand();

		/// <summary>
		/// An empty, inactive code that loads nothing.
		/// </summary>
		public TxCode()
		{
			_code = "";
			_desc = "";
			_active = false;
		}

		/// <summary>
		/// If not exactly one row is found, the lookup constructors leave _code and _desc null and
		/// _active false, since those fields get no initial value.
		/// </summary>
		public TxCode(string strTable, string strCode)
		{
			if (TxGlobalDataView.InGlobalDataView(strTable))
			{
				// Single quotes are doubled for the filter expression, so O'Neil becomes O''Neil;
				// a null code is treated as an empty string.
				table = TxGlobalDataView.GetDataView(strTable, strTable + "_CODE = '" + (strCode ?? "").Replace("'", "''") + "'", "").Table;
			}
			else
			{
				_Select(strTable, strTable + "_CODE = @code");
				// The code goes in as a parameter, which must be added after _Select has set the
				// command text.
				_sqlSelect_code.Parameters.AddWithValue("@code", strCode ?? "");
				_Fill();
			}
			if (table.Rows.Count == 1)
			{
				_code = Convert.ToString(table.Rows[0][strTable + "_CODE"]);
				_active = Convert.ToBoolean(table.Rows[0][strTable + "_ACTIVE"]);
				_desc = Convert.ToString(table.Rows[0][strTable + "_DESC"]);
			}
		}

        public TxCode(string strTable, int nCode)
        {
            if (TxGlobalDataView.InGlobalDataView(strTable))
            {
                // The number is placed in the filter as is, so CD35 with 7 gives "CD35_CODE = 7".
                table = TxGlobalDataView.GetDataView(strTable, strTable + "_CODE = " + nCode, "").Table;
            }
            else
            {
                _Select(strTable, strTable + "_CODE = " + nCode);
                _Fill();
            }
            if (table.Rows.Count == 1)
            {
                _code = Convert.ToString(table.Rows[0][strTable + "_CODE"]);
                _active = Convert.ToBoolean(table.Rows[0][strTable + "_ACTIVE"]);
                _desc = Convert.ToString(table.Rows[0][strTable + "_DESC"]);
            }
        }

        /// <summary>
        /// Skips the global data view. Active is set to true for any single match, without reading
        /// the _ACTIVE column.
        /// </summary>
        public TxCode(string strTable, string strCode, bool use_MELTEREN_DATA_Database)
		{
			_Select(strTable, strTable + "_CODE = @code");
			_sqlSelect_code.Parameters.AddWithValue("@code", strCode ?? "");
			if (use_MELTEREN_DATA_Database)
			{
				_db_MELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
				// Replaces the COMP connection string that _Select just set, so the query runs
				// against the DATA database.
				_sqlConn_MELTEREN_COMP.ConnectionString = _db_MELTEREN_DATA.GetConnection().ConnectionString;
			}
			_Fill();
			if (table.Rows.Count == 1)
			{
				_code = Convert.ToString(table.Rows[0][strTable + "_CODE"]);
				_desc = Convert.ToString(table.Rows[0][strTable + "_DESC"]);
				_active = true;
			}
		}

		private void _Select(string strTable, string strWHERE)
		{
			_db_MELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			_sqlConn_MELTEREN_COMP.ConnectionString = _db_MELTEREN_COMP.GetConnection().ConnectionString;
			_sqlSelect_code.Connection = _sqlConn_MELTEREN_COMP;
			_sqlSelect_code.CommandText = "SELECT *";
			_sqlSelect_code.CommandText += " FROM " + strTable;
			if (strWHERE.Length > 0)
			{
				_sqlSelect_code.CommandText += " WHERE " + strWHERE;
			}
		}

		private void _Fill()
		{
			// Clearing first keeps rows from an earlier fill from piling up in the table.
			table.Clear();
			_sqlDA_code.SelectCommand = this._sqlSelect_code;
			try
			{
				_sqlDA_code.Fill(table);
			}
			catch (Exception err)
			{
				// A failed query only shows the message, so the table stays empty and the caller's
				// fields keep their defaults.
				TxMessageDialog.Show(err.Message);
			}
		}
	} // TxCode

} // namespace TxObjects
