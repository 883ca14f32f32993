/*
 * Loads area records from the RM08 table and exposes the first matching row through read-only
 * properties. Every query uses one reused SqlCommand. _Select rebuilds its text and clears its
 * parameters, the caller then adds parameters, and _Fill runs the command into the shared _rm08
 * table. _ResetPrivateMembers and then _RefreshPrivateMembers copy the row into the fields. Set
 * picks a record by area name or by map cell, and Contains uses the current area name to test
 * whether a cell belongs to that area.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;

namespace TxObjects
{
    #region Public Classes

    /// <summary>
    /// Holds one area; its fields change only through Set, while Contains refills _rm08 without
    /// touching them.
    /// </summary>
    public class TxArea
    {
        private string _map;
        public string Map
        {
            get { return _map; }
        }

        private int _column;
        public int Column
        {
            get { return _column; }
        }
        /// <summary>
        /// Row letter of the area's map cell; a space when nothing is loaded or the stored row is
        /// null.
        /// </summary>
        private char _row;
        public char Row
        {
            get { return _row; }
        }
        private string _area_name;
        public string AreaName
        {
            get { return _area_name; }
        }
        private bool _active;
        public bool Active
        {
            get { return _active; }
        }

        // Internal variables
        private DataTable _rm08 = new DataTable();

        /// <summary>
        /// Adapter and command are shared by every query, so only one result set exists at a time.
        /// </summary>
        private SqlDataAdapter _sqlDA_area = new SqlDataAdapter();

        // Database connection
        private SqlConnection _sqlConn_MELTEREN_COMP = new SqlConnection();

        // SQL command
        private SqlCommand _sqlSelect_area = new SqlCommand();


        #region Constructors
        /// <summary>
        /// Opens no record; the properties hold defaults until Set is called.
        /// </summary>
        public TxArea()
        {
            this._ResetPrivateMembers();
            this._Connection();
        }
        /// <summary>
        /// _Connection must run first because Set executes the command that _Connection wires to
        /// the database.
        /// </summary>
        public TxArea(string strArea)
        {
            this._Connection();
            this.Set(strArea);
        }
        public TxArea(string strMap, int nCol, char cRow)
        {
            this._Connection();
            this.Set(strMap, nCol, cRow);
        }
        #endregion Constructors

        /// <summary>
        /// Builds the connection from the server, user, password and database values in User and
        /// attaches it to the single select command.
        /// </summary>
        private void _Connection()
        {
            _sqlConn_MELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord,
                User.strDataBase_COMP, true).GetConnection();
            _sqlSelect_area.Connection = _sqlConn_MELTEREN_COMP;
        }

        /// <summary>
        /// Parameters are cleared here, so callers add theirs only after this call. Empty strings
        /// omit a clause: _Select("", "RM08_NAME") gives SELECT * FROM RM08 ORDER BY RM08_NAME.
        /// </summary>
        private void _Select(string strWHERE, string strORDER)
        {
            _sqlSelect_area.Parameters.Clear();
            _sqlSelect_area.CommandText = "SELECT *";
            _sqlSelect_area.CommandText += " FROM RM08";
            if (strWHERE.Length > 0)
                _sqlSelect_area.CommandText += " WHERE " + strWHERE;
            if (strORDER.Length > 0)
                _sqlSelect_area.CommandText += " ORDER BY " + strORDER;
        }

        private void _Fill()
        {
            // Fill appends to an existing table, so clearing first keeps earlier rows out.
            _rm08.Clear();
            _sqlDA_area.SelectCommand = _sqlSelect_area;
            try
            {
                _sqlDA_area.Fill(_rm08);
            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog rather than thrown, so the caller continues with
                // whatever _rm08 now holds.
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Needed before each refresh because the refresh skips null column, row and active values,
        /// which would otherwise keep values from the previous Set.
        /// </summary>
        private void _ResetPrivateMembers()
        {
            this._map = "";
            this._column = 0;
            this._row = Convert.ToChar(" ");
            this._area_name = "";
            this._active = false;
        }

        private void _RefreshPrivateMembers()
        {
            // Only the first row is used. For name lookups ordered by map, column and row, an area
            // covering (A,1,'B') and (A,2,'A') loads A/1/B.
            if (_rm08.Rows.Count > 0)
            {
                this._map = _rm08.Rows[0]["RM08_MAP"].ToString();
                if (_rm08.Rows[0]["RM08_MCOL"] != System.DBNull.Value)
                    this._column = (int)_rm08.Rows[0]["RM08_MCOL"];
                if (_rm08.Rows[0]["RM08_MROW"] != System.DBNull.Value)
                    this._row = Convert.ToChar(_rm08.Rows[0]["RM08_MROW"]);
                this._area_name = _rm08.Rows[0]["RM08_NAME"].ToString();
                if (_rm08.Rows[0]["RM08_ACTIVE"] != System.DBNull.Value)
                    this._active = (bool)_rm08.Rows[0]["RM08_ACTIVE"];
            }
            else
            {
                TxMessageDialog.Show("No current record!");
            }
        }

        #region Public Functions
        /// <summary>
        /// A null name is sent as DBNull.Value, since ADO.NET treats a parameter whose Value is
        /// null as not supplied.
        /// </summary>
        public void Set(string strArea)
        {
            _Select("RM08_NAME = @AreaName", "RM08_NAME,RM08_MAP,RM08_MCOL,RM08_MROW");
            _sqlSelect_area.Parameters.AddWithValue("@AreaName", (object)strArea ?? DBNull.Value);
            _Fill();
            _ResetPrivateMembers();
            _RefreshPrivateMembers();
        }

        public void Set(string strMap, int nCol, char cRow)
        {
            _Select("RM08_MAP = @Map AND RM08_MCOL = @Col AND RM08_MROW = @Row", "RM08_MAP,RM08_MCOL,RM08_MROW");
            _sqlSelect_area.Parameters.AddWithValue("@Map", (object)strMap ?? DBNull.Value);
            _sqlSelect_area.Parameters.AddWithValue("@Col", nCol);
            _sqlSelect_area.Parameters.AddWithValue("@Row", cRow.ToString());
            _Fill();
            _ResetPrivateMembers();
            _RefreshPrivateMembers();
        }

        /// <summary>
        /// Reloads every row with the current area name and compares each to the given cell,
        /// skipping rows whose column or row is null. Map comparison is exact, case-sensitive
        /// string equality.
        /// </summary>
        public bool Contains(string strMap, int nCol, char cRow)
        {
            bool bResult = false;
            _Select("RM08_NAME = @AreaName", "RM08_NAME,RM08_MAP,RM08_MCOL,RM08_MROW");
            _sqlSelect_area.Parameters.AddWithValue("@AreaName", (object)_area_name ?? DBNull.Value);
            _Fill();
            for (int g = 0; g < _rm08.Rows.Count; g++)
            {
                if(_rm08.Rows[g]["RM08_MCOL"] != System.DBNull.Value && 
                   _rm08.Rows[g]["RM08_MROW"] != System.DBNull.Value
                   && nCol == (int)_rm08.Rows[g]["RM08_MCOL"] 
                   && cRow == Convert.ToChar(_rm08.Rows[g]["RM08_MROW"]) 
                   && strMap == _rm08.Rows[g]["RM08_MAP"].ToString())
                {
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }

        #endregion Public Functions

    }

    #endregion
}
