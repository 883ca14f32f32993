/*
 * Loads one facility row from LM01 and answers rate, unit and weight-cap questions for it by
 * querying LM05, CM09, CM05 joined with LM03, and the RM03 and SM01 route tables. A constructor or
 * Set loads the row through _Select, _Fill and _RefreshPrivateMembers. Until a row loads,
 * _facility is empty and most lookups return zero or an empty string. Every other query runs
 * through _FillTable into the single scratch table _dt on the shared command, so each method reads
 * its rows before it issues another query. The material and rate navigation methods move a cursor
 * held in the _current_* fields. The BillingRate overloads try ever less specific CM09 rows, then
 * company and facility rates, and record the winning row's ID in CM09Id or LM05Id.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;

namespace TxObjects
{
    /// <summary>
    /// Holds the loaded LM01 values in read-only properties. Every property is set only by
    /// _ResetPrivateMembers, _RefreshPrivateMembers, the navigation methods or the BillingRate
    /// overloads, never by callers.
    /// </summary>
    public class TxFacility
    {
        private string _facility;
        private string _name;
        private string _street;
        private string _city;
        private string _state;
        private string _zip_code;
        /// <summary>
        /// Latitude and longitude stay 0.00 when the LM01 column is DBNull, because
        /// _RefreshPrivateMembers assigns them only for non-null values.
        /// </summary>
        private decimal _latitude;
        private decimal _longitude;
        private string _note;
        private bool _depositRequired;
        private bool _active;

        /// <summary>
        /// These four fields are the cursor shared by the material and rate navigation methods. Any
        /// material move resets cost, rate and effective date, so a rate must be fetched again
        /// after each material step.
        /// </summary>
        private string _current_material;
        private decimal _current_cost;
        private decimal _current_rate;
        /// <summary>
        /// Not exposed as a property. NextRate and PreviousRate use it as their starting point, and
        /// DateTime.MinValue here means "no rate selected", which stops both of them.
        /// </summary>
        private DateTime _current_effd;

        /// <summary>
        /// Passes the facility code through CommonUtility.CheckSingleQuotation so it can be placed
        /// inside the single-quoted literals of the LM05 and CM09 queries.
        /// </summary>
        public string FacilityForDB
        {
            get
            {
                return CommonUtility.CheckSingleQuotation(_facility);
            }
        }
        public string Facility
        {
            get { return _facility; }
        }
        public string Name
        {
            get { return _name; }
        }
        public string Street
        {
            get { return _street; }
        }
        public string City
        {
            get { return _city; }
        }
        public string State
        {
            get { return _state; }
        }
        public string ZipCode
        {
            get { return _zip_code; }
        }
        public decimal Latitude
        {
            get { return _latitude; }
        }
        public decimal Longitude
        {
            get { return _longitude; }
        }
        public string Note
        {
            get { return _note; }
        }
        public bool Active
        {
            get { return _active; }
        }
        public string CurrentMaterial
        {
            get { return _current_material; }
        }
        public decimal CurrentCost
        {
            get { return _current_cost; }
        }
        public decimal CurrentRate
        {
            get { return _current_rate; }
        }
        public bool DepositRequired
        {
            get { return _depositRequired; }
        }
        /// <summary>
        /// Holds the CM09_ID of the row that supplied the last BillingRate result from a CM09 tier.
        /// The company and facility tiers set it to 0.
        /// </summary>
        private int _CM09Id;
        public int CM09Id
        {
            get { return _CM09Id; }
        }
        /// <summary>
        /// Holds the LM05_ID of the row that supplied the last BillingRate result from the facility
        /// tier. Every other tier that finds a rate sets it to 0.
        /// </summary>
        private int _LM05Id;
        public int LM05Id
        {
            get { return _LM05Id; }
        }


        /// <summary>
        /// Holds only the LM01 result loaded by _Fill. Only row 0 is ever read into the fields.
        /// </summary>
        private DataTable _lm01 = new DataTable();
        /// <summary>
        /// Scratch result for every query other than the LM01 load. Each _FillTable call replaces
        /// its rows, so no result outlives the next query in the same object.
        /// </summary>
        private DataTable _dt = new DataTable();
        private SqlDataAdapter _sqlDA_facility = new SqlDataAdapter();
        private SqlConnection _sqlConn_MELTEREN_COMP = new SqlConnection();
        /// <summary>
        /// This one command serves both _Fill and _FillTable. Its CommandText is overwritten on
        /// every query, so queries cannot overlap.
        /// </summary>
        private SqlCommand _sqlSelect_facility = new SqlCommand();
        /// <summary>
        /// Read only by DisposalCost, where it is passed to TxUOM.GetConversionFactor. The
        /// parameterless constructor leaves it false.
        /// </summary>
        private bool _bShowConversionDialog;

        /// <summary>
        /// Creates an object with no facility loaded. Because _facility is "", facility-dependent
        /// lookups return defaults until Set is called.
        /// </summary>
        public TxFacility()
        {
			_Connection();
			_ResetPrivateMembers();
            _bShowConversionDialog = false;
        }

        /// <summary>
        /// Loads the LM01 row whose LM01_DSTE equals strFacility. Reset runs before refresh, so a
        /// missing row leaves every field at its default and shows "No current record!".
        /// </summary>
        public TxFacility(string strFacility, bool bShowConversionDialog)
        {
			_Connection();
			_Select("LM01_DSTE = '" + CommonUtility.CheckSingleQuotation(strFacility) + "'", "");
			_Fill();
			_ResetPrivateMembers();
			_RefreshPrivateMembers();
            // Assigned after the load, so it has no effect on the load itself. It only matters for
            // later DisposalCost calls.
            _bShowConversionDialog = bShowConversionDialog;
        }

		/// <summary>
		/// Builds a connection from the static User credentials through Database.GetConnection and
		/// attaches it to the shared command. SqlDataAdapter.Fill opens a closed connection and
		/// closes it again, so no query here opens it explicitly.
		/// </summary>
		private void _Connection()
		{
            _sqlConn_MELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true).GetConnection();
			_sqlSelect_facility.Connection = _sqlConn_MELTEREN_COMP;
		}

        /// <summary>
        /// A null input stays null. When null is concatenated into a query it becomes an empty
        /// string, so a null material yields the literal ''.
        /// </summary>
        private static string _ForDB(string str)
        {
            return str == null ? null : CommonUtility.CheckSingleQuotation(str);
        }

		/// <summary>
		/// The column aliases set here (DSTE, NAME, STRT, and so on) are the names
		/// _RefreshPrivateMembers reads. Renaming either side breaks the other. Both arguments must
		/// be non-null strings, because .Length is read on them.
		/// </summary>
		private void _Select(string strWHERE, string strORDER)
		{
			_sqlSelect_facility.CommandText = "SELECT";
			_sqlSelect_facility.CommandText += " LM01_DSTE AS 'DSTE',";
			_sqlSelect_facility.CommandText += " LM01_NAME AS 'NAME',";
			_sqlSelect_facility.CommandText += " LM01_STRT AS 'STRT',";
			_sqlSelect_facility.CommandText += " LM01_CITY AS 'CITY',";
			_sqlSelect_facility.CommandText += " LM01_STAT AS 'STAT',";
			_sqlSelect_facility.CommandText += " LM01_PZIP AS 'PZIP',";
			_sqlSelect_facility.CommandText += " LM01_LATT AS 'LATT',";
			_sqlSelect_facility.CommandText += " LM01_LONG AS 'LONG',";
			_sqlSelect_facility.CommandText += " LM01_NOTE AS 'NOTE',";
            _sqlSelect_facility.CommandText += " LM01_DPST AS 'DPST',";
			_sqlSelect_facility.CommandText += " LM01_ACTIVE AS 'ACTIVE'";
			_sqlSelect_facility.CommandText += " FROM LM01";
			// An empty strWHERE returns every LM01 row, and _RefreshPrivateMembers would then load
			// only the first of them.
			if (strWHERE.Length > 0)
			{
				_sqlSelect_facility.CommandText += " WHERE " + strWHERE;
			}
			if (strORDER.Length > 0)
			{
				_sqlSelect_facility.CommandText += " ORDER BY " + strORDER;
			}
		}

		/// <summary>
		/// Runs the command built by _Select into _lm01. A database error is shown in a dialog and
		/// swallowed, so the caller carries on with whatever rows _lm01 holds.
		/// </summary>
		private void _Fill()
		{
			// Clear removes the rows of the previous load, so a failed or empty query cannot leave
			// an older facility's row at index 0.
			_lm01.Clear();
			_sqlDA_facility.SelectCommand = _sqlSelect_facility;
			try
			{
				_sqlDA_facility.Fill(_lm01);
			}
			catch (Exception e)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message);
			}
		}

		/// <summary>
		/// Sets every field to its "nothing loaded" value. _facility set to "" is the guard that
		/// every facility-dependent method tests.
		/// </summary>
		private void _ResetPrivateMembers()
		{
			_facility = "";
			_name = "";
			_street = "";
			_city = "";
			_state = "";
			_zip_code = "";
			_latitude = 0.00M;
			_longitude = 0.00M;
			// The note defaults to a single space, not to "". Callers that compare Note with ""
			// will not see an unloaded object as empty.
			_note = " ";
			_active = false;

			_current_material = "";
			_current_cost = 0.00M;
			_current_rate = 0.00M;
			_current_effd = DateTime.MinValue;
            _depositRequired = false;
		}

		/// <summary>
		/// Copies row 0 of _lm01 into the fields. String columns go through ToString, so DBNull
		/// becomes "". The numeric and bool columns are copied only when they are not DBNull, so
		/// they keep the values from _ResetPrivateMembers, which must run first.
		/// </summary>
		private void _RefreshPrivateMembers()
		{
			if(_lm01.Rows.Count > 0)
			{
                _facility = _lm01.Rows[0]["DSTE"].ToString();
                _name = _lm01.Rows[0]["NAME"].ToString();
                _street = _lm01.Rows[0]["STRT"].ToString();
                _city = _lm01.Rows[0]["CITY"].ToString();
                _state = _lm01.Rows[0]["STAT"].ToString();
                _zip_code = _lm01.Rows[0]["PZIP"].ToString();
				if(_lm01.Rows[0]["LATT"] != System.DBNull.Value)
				{
					_latitude = (decimal)_lm01.Rows[0]["LATT"];
				}
				if(_lm01.Rows[0]["LONG"] != System.DBNull.Value)
				{
					_longitude = (decimal)_lm01.Rows[0]["LONG"];
				}
				_note = _lm01.Rows[0]["NOTE"].ToString();
				if(_lm01.Rows[0]["ACTIVE"] != System.DBNull.Value)
				{
					_active = (bool)_lm01.Rows[0]["ACTIVE"];
				}
                if (_lm01.Rows[0]["DPST"] != System.DBNull.Value)
                {
                    _depositRequired = (bool)_lm01.Rows[0]["DPST"];
                }

				// Loading a facility always drops any material or rate cursor, even one left from
				// a previously loaded facility.
				_current_material = "";
				_current_cost = 0.00M;
				_current_rate = 0.00M;
				_current_effd = DateTime.MinValue;
			}
			else
			{
				// No row means the fields keep the values from _ResetPrivateMembers. _facility
				// stays "", and the later lookups fall back to their defaults.
				MelveZo.MessageDialogs.TxMessageDialog.Show("No current record!");
            }
        }
        
        /// <summary>
        /// The general query runner for every method except the LM01 load. It puts the SQL into the
        /// shared command and fills _dt. Errors are shown in a dialog and swallowed, and _dt then
        /// holds whatever rows are left after Clear, typically none.
        /// </summary>
        private void _FillTable(string strSelect)
		{
			_sqlSelect_facility.CommandText = strSelect;
			// DataTable.Clear removes rows but keeps columns. Fill adds any new ones, so columns
			// from earlier queries remain, and a column absent from the latest query reads as
			// DBNull rather than throwing.
			_dt.Clear();
			_sqlDA_facility.SelectCommand = _sqlSelect_facility;
			try
			{
				_sqlDA_facility.Fill(_dt);
			}
			catch (Exception e)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message);
			}
		}

		/// <summary>
		/// Reloads the object for another facility code in the same order as the loading
		/// constructor. It reuses the existing connection and leaves _bShowConversionDialog
		/// unchanged.
		/// </summary>
		public void Set(string strFacility)
		{
			_Select("LM01_DSTE = '" + CommonUtility.CheckSingleQuotation(strFacility) + "'", "");
			_Fill();
			_ResetPrivateMembers();
			_RefreshPrivateMembers();
		}

		/// <summary>
		/// True when any LM05 row links this facility to the material, whatever its effective date.
		/// An unloaded facility always gives false without querying.
		/// </summary>
		public bool TakesMaterial(string strMatl)
		{
			bool bTakesMaterial = false;
			if(_facility != "")
			{
                string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "'";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					bTakesMaterial = true;
				}
			}
			return bTakesMaterial;
		}

		/// <summary>
		/// Selects the alphabetically lowest LM05_MATL for the facility. When the facility has no
		/// LM05 rows, _current_material becomes "", which also blocks NextMaterial and
		/// PreviousMaterial.
		/// </summary>
		public void FirstMaterial()
		{
			if(_facility != "")
			{
                string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' ORDER BY LM05_MATL"; 
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					_current_material = Convert.ToString(_dt.Rows[0]["LM05_MATL"]);
				}
				else
				{
					_current_material = "";
				}
				_current_cost = 0.00M;
				_current_rate = 0.00M;
				_current_effd = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Mirror of FirstMaterial. It sorts ascending and takes the last row, so it selects the
		/// highest LM05_MATL.
		/// </summary>
		public void LastMaterial()
		{
			if(_facility != "")
			{
                string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' ORDER BY LM05_MATL";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					_current_material = Convert.ToString(_dt.Rows[_dt.Rows.Count-1]["LM05_MATL"]);
				}
				else
				{
					_current_material = "";
				}
				_current_cost = 0.00M;
				_current_rate = 0.00M;
				_current_effd = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Steps to the smallest material strictly greater than the current one. A material that
		/// appears in several LM05 rows (one per effective date) is therefore skipped as a whole,
		/// not visited once per row.
		/// </summary>
		public void NextMaterial()
		{
			if(_facility != "" && _current_material != "")
			{
                // The comparison is a SQL string comparison, so the order follows the database
                // collation, not .NET string ordering.
                string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL > '" + _ForDB(_current_material) + "' ORDER BY LM05_MATL";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					_current_material = Convert.ToString(_dt.Rows[0]["LM05_MATL"]);
				}
				else
				{
					// Moving past the last material clears the cursor. The next step needs
					// FirstMaterial or LastMaterial, since Next and Previous require a non-empty
					// material.
					_current_material = "";
				}
				_current_cost = 0.00M;
				_current_rate = 0.00M;
				_current_effd = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Steps to the largest material strictly less than the current one. The query sorts
		/// ascending, so the last row is the nearest predecessor.
		/// </summary>
		public void PreviousMaterial()
		{
			if(_facility != "" && _current_material != "")
			{
				string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL < '" + _ForDB(_current_material) + "' ORDER BY LM05_MATL";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					_current_material = Convert.ToString(_dt.Rows[_dt.Rows.Count - 1]["LM05_MATL"]);
				}
				else
				{
					_current_material = "";
				}
				_current_cost = 0.00M;
				_current_rate = 0.00M;
				_current_effd = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Selects the earliest-dated LM05 row for the current material. Cost, rate and date are
		/// cleared first, so a lookup with no row, or with no material selected, leaves 0.00, 0.00
		/// and MinValue.
		/// </summary>
		public void FirstRate()
		{
			_current_cost = 0.00M;
			_current_rate = 0.00M;
			_current_effd = DateTime.MinValue;
			if(_facility != "" && _current_material != "")
			{
				string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(_current_material) + "' ORDER BY LM05_EFFD";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					if(_dt.Rows[0]["LM05_COST"] != System.DBNull.Value)
					{
						_current_cost = (decimal)_dt.Rows[0]["LM05_COST"];
					}
					if(_dt.Rows[0]["LM05_BILL"] != System.DBNull.Value)
					{
						_current_rate = (decimal)_dt.Rows[0]["LM05_BILL"];
					}
					if(_dt.Rows[0]["LM05_EFFD"] != System.DBNull.Value)
					{
						_current_effd = (DateTime)_dt.Rows[0]["LM05_EFFD"];
					}
				}
			}
		}

		/// <summary>
		/// Same as FirstRate, but it reads the last row of the ascending sort, which is the latest
		/// effective date.
		/// </summary>
		public void LastRate()
		{
			_current_cost = 0.00M;
			_current_rate = 0.00M;
			_current_effd = DateTime.MinValue;
			if(_facility != "" && _current_material != "")
			{
				string strSelect = "SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(_current_material) + "' ORDER BY LM05_EFFD";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"] != System.DBNull.Value)
					{
						_current_cost = (decimal)_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"];
					}
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_BILL"] != System.DBNull.Value)
					{
						_current_rate = (decimal)_dt.Rows[_dt.Rows.Count - 1]["LM05_BILL"];
					}
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_EFFD"] != System.DBNull.Value)
					{
						_current_effd = (DateTime)_dt.Rows[_dt.Rows.Count - 1]["LM05_EFFD"];
					}
				}
			}
		}

		/// <summary>
		/// Moves to the next later effective date of the current material. It needs a rate already
		/// chosen by FirstRate, LastRate or an earlier step, because a MinValue date blocks the
		/// query.
		/// </summary>
		public void NextRate()
		{
            // The date is saved before the fields are cleared. If no later row exists, the cursor
            // ends at MinValue, and any further NextRate or PreviousRate call does nothing until
            // FirstRate or LastRate is called.
            DateTime dtCurEffd = _current_effd;
			_current_cost = 0.00M;
			_current_rate = 0.00M;
			_current_effd = DateTime.MinValue;
			if(_facility != "" && _current_material != "" && dtCurEffd != DateTime.MinValue)
			{
                // The current date is sent as ToShortDateString text into a SMALLDATETIME
                // variable. Only the date part takes part in the comparison, and the string must
                // parse under the server's date settings.
                string strSelect = "DECLARE @curEffDate SMALLDATETIME SET @curEffDate = '" + dtCurEffd.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(_current_material) + "' AND LM05_EFFD > @curEffDate ORDER BY LM05_EFFD";

				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					if(_dt.Rows[0]["LM05_COST"] != System.DBNull.Value)
					{
						_current_cost = (decimal)_dt.Rows[0]["LM05_COST"];
					}
					if(_dt.Rows[0]["LM05_BILL"] != System.DBNull.Value)
					{
						_current_rate = (decimal)_dt.Rows[0]["LM05_BILL"];
					}
					if(_dt.Rows[0]["LM05_EFFD"] != System.DBNull.Value)
					{
						_current_effd = (DateTime)_dt.Rows[0]["LM05_EFFD"];
					}
				}
			}
		}

		/// <summary>
		/// Moves to the nearest earlier effective date. The query sorts ascending and the last row
		/// is taken, so among several earlier dates the closest one wins.
		/// </summary>
		public void PreviousRate()
		{
            DateTime dtCurEffd = _current_effd;
			_current_cost = 0.00M;
			_current_rate = 0.00M;
			_current_effd = DateTime.MinValue;
			if(_facility != "" && _current_material != "" && dtCurEffd != DateTime.MinValue)
			{
				string strSelect = "DECLARE @curEffDate SMALLDATETIME SET @curEffDate = '" + dtCurEffd.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(_current_material) + "' AND LM05_EFFD < @curEffDate ORDER BY LM05_EFFD";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0) 
				{
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"] != System.DBNull.Value)
					{
						_current_cost = (decimal)_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"];
					}
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_BILL"] != System.DBNull.Value)
					{
						_current_rate = (decimal)_dt.Rows[_dt.Rows.Count - 1]["LM05_BILL"];
					}
					if(_dt.Rows[_dt.Rows.Count - 1]["LM05_EFFD"] != System.DBNull.Value)
					{
						_current_effd = (DateTime)_dt.Rows[_dt.Rows.Count - 1]["LM05_EFFD"];
					}
				}
			}
		}

        /// <summary>
        /// Returns LM05_COST from the latest row effective on or before Date. For example, with
        /// rows effective at three earlier dates, the ascending sort puts the newest of them last,
        /// and that row's cost is returned. No row, a DBNull cost or an unloaded facility gives
        /// 0.00.
        /// </summary>
        public decimal DisposalRate(string strMatl, DateTime Date)
        {
            decimal dDisposalRate = 0.00M;
            if (_facility != "")
            {
                string strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD";
                _FillTable(strSelect);
                if (_dt.Rows.Count > 0)
                {
                    if (_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"] != System.DBNull.Value)
                    {
                        dDisposalRate = (decimal)_dt.Rows[_dt.Rows.Count - 1]["LM05_COST"];
                    }
                }
            }
            return dDisposalRate;
        }

        /// <summary>
        /// Returns the disposal cost for a material in the requested unit. It may replace strUOM
        /// with the unit actually used when it falls back to a unit of the same type.
        /// </summary>
        public decimal DisposalRate(string strMatl, ref string strUOM, DateTime Date, bool bGetSimilarUOMTypeRate = true)
        {
            decimal dDisposalRate = 0.00M;
            if (_facility != "")
            {
                // The inner TOP 1 picks the newest row on or before Date regardless of its unit.
                // The outer filter keeps it only if its LM05_CUOM equals strUOM. So if the newest
                // row has another unit, this returns nothing even when an older row matches.
                string strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' Select LM05_COST from ( SELECT top 1 LM05_COST, LM05_CUOM FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC ) TMPTBL WHERE TMPTBL.LM05_CUOM = '" + _ForDB(strUOM) + "'";
                _FillTable(strSelect);
                if (_dt.Rows.Count > 0)
                {
                    if (_dt.Rows[0]["LM05_COST"] != System.DBNull.Value)
                    {
                        dDisposalRate = (decimal)_dt.Rows[0]["LM05_COST"];
                    }
                }
                else if (bGetSimilarUOMTypeRate)
                {
                    // Fallback over all rows up to Date, newest first. Example: rows newest first
                    // (A, 50), (B, 40) and strUOM B. The first query drops row A. Here row A is
                    // tested first, and if TxUOM reports A and B as the same type, the result is
                    // 50 and strUOM becomes A.
                    strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT LM05_CUOM, LM05_COST FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC";
                    _FillTable(strSelect);
                    if (_dt.Rows.Count > 0)
                    {
                        // The first qualifying row wins because of the descending date order. Rows
                        // with a DBNull cost or unit are skipped instead of ending the search.
                        foreach (DataRow dr in _dt.Rows)
                        {
                            if (dr["LM05_COST"] != System.DBNull.Value && dr["LM05_CUOM"] != System.DBNull.Value && this.IsOfSameUOMType(dr["LM05_CUOM"].ToString(), strUOM))
                            {
                                dDisposalRate = (decimal)dr["LM05_COST"];
                                // Writing the unit back tells the caller that the returned cost is
                                // expressed in this unit, not the one it asked for.
                                strUOM = dr["LM05_CUOM"].ToString();

                                break;
                            }
                        }
                    }
                }
            }
            return dDisposalRate;
        }


        /// <summary>
        /// Checks for a rate without showing a dialog when none is found.
        /// </summary>
        public bool HasDisposalRate(string strMatl, string strUOM, DateTime Date)
        {
            return HasDisposalRate(strMatl, strUOM, Date, false);
        }

        /// <summary>
        /// Uses the same newest-row-then-unit query as DisposalRate. The result is true only when
        /// that newest row has the requested unit and a non-null cost. No date fallback and no
        /// same-type unit fallback apply here.
        /// </summary>
        public bool HasDisposalRate(string strMatl, string strUOM, DateTime Date,bool bShowMessage)
        {
            bool bHasDisposalRate = false;
            if (_facility != "")
            {
                string strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' Select LM05_COST from ( SELECT top 1 LM05_COST, LM05_CUOM FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC ) TMPTBL WHERE TMPTBL.LM05_CUOM = '" + _ForDB(strUOM) + "'";
                _FillTable(strSelect);
                if (_dt.Rows.Count > 0)
                {
                    if (_dt.Rows[0]["LM05_COST"] != System.DBNull.Value)
                    {
                        bHasDisposalRate = true;
                    }
                }
                else if (bShowMessage)
                {
                    // The warning appears only when no row matched. A matching row with a DBNull
                    // cost returns false silently.
                    MelveZo.MessageDialogs.TxMessageDialog.Show("The facility '" + _facility + "' does not have a default disposal rate for the given material type '" + strMatl + "' and UOM type '" + strUOM + "'.", "No Disposal Rate",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }
            }
            return bHasDisposalRate;
        }

        /// <summary>
        /// Two units count as the same type when the UOMType of the two TxUOM objects built from
        /// them is equal.
        /// </summary>
        private bool IsOfSameUOMType(string strUOM, string strUOM2)
        {
            TxUOM uom = new TxUOM(strUOM);
            TxUOM uom2 = new TxUOM(strUOM2);

            return ( uom.UOMType == uom2.UOMType );
        }

        /// <summary>
        /// Convenience overload that discards the label naming which tier supplied the rate.
        /// </summary>
        public decimal BillingRate(int iCust, int iSite, int iServ, string strMatl, string strUOM, DateTime Date)
        {
            string strTemp = "";
            return BillingRate(iCust, iSite, iServ, strMatl, strUOM, Date, ref strTemp);
        }


		/// <summary>
		/// Finds the billing rate in the requested unit through six tiers. The tiers are: CM09 with
		/// service and facility, service without facility, facility without service, and neither;
		/// then CM05 joined with LM03; then the LM05 facility row. The first tier that yields a
		/// value stops the search. It does not check whether a facility is loaded.
		/// </summary>
		public decimal BillingRate(int iCust, int iSite, int iServ, string strMatl, string strUOM,
            DateTime Date, ref string sRateFrom)
		{

			string strSelect = "";
			decimal dBillingRate = 0.00M;
            // Stays "No Rate" with a rate of 0.00 only when every tier finds nothing.
            sRateFrom = "No Rate";

            //first see if we can find the service/type/material/date/facility

	        strSelect = 
                "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                "SELECT TOP 1 * FROM CM09 " + 
                " WHERE CM09_CUST = " + iCust.ToString() +
                " AND CM09_SITE = " + iSite.ToString() + 
                " AND CM09_SERV = " + iServ.ToString() + 
                " AND CM09_DSTE = '" + FacilityForDB + "'" + 
                " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                " AND CM09_EFFD <= @date " + 
                " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

	        // Within a CM09 tier the newest row effective on or before Date wins, and ties on date
	        // go to the highest CM09_ID. A row with a DBNull CM09_RATE sends the search on to the
	        // next tier even if a formula is present.
	        _FillTable(strSelect);
	        //if no rows returned we need to keep looking
            if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
	        {
	            // "F" takes the stored CM09_RATE. Any other CM09_PRICETYPE value, including empty,
	            // computes the rate with TxFormula from the row's formula, material, unit and
	            // Date.
	            if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
	            {
                    dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
	                decimal dFactor = 0;
                    // When TxUOM reports a factor between the row's unit and strUOM, the rate is
                    // divided by it. When there is no factor, the rate is returned unchanged in
                    // the row's own unit.
                    if(TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
	                {
                        // Rounds to three decimals with Math.Round's default to-even rule. For
                        // example, 10.00 / 3 gives 3.333, and a raw 1.0025 would become 1.002.
                        dBillingRate = Math.Round(dBillingRate/dFactor,3);
	                }
	                sRateFrom = "SERVICE";
                    _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                    _LM05Id = 0;
	            }
	            else
	            {
                    // The formula result is converted and rounded exactly like a fixed rate.
                    dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
	                decimal dFactor = 0;
                    if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                    {
                        dBillingRate = Math.Round(dBillingRate / dFactor, 3);
	                }
	                sRateFrom = "SERVICE (V)";
                    _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                    _LM05Id = 0;
	            }
	            
	        }
	        else
	        {

                //if no rows returned we need to keep looking

                //Next see if we can find the service/type/material/date without a facility

		        strSelect =
                    "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                    "SELECT TOP 1 * FROM CM09 " +
                    " WHERE CM09_CUST = " + iCust.ToString() +
                    " AND CM09_SITE = " + iSite.ToString() + 
                    " AND CM09_SERV = " + iServ.ToString() + 
                    " AND CM09_DSTE IS NULL " +
                    " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                    " AND CM09_EFFD <= @date " +
                    " ORDER BY CM09_EFFD DESC,  CM09_DSTE DESC, CM09_ID DESC";

		        // The second tier matches only CM09 rows whose CM09_DSTE is NULL, so these rates
		        // apply to the service at any facility.
		        _FillTable(strSelect);
                //if no rows returned we need to keep looking
                if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
		        {
		            if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
		            {
                        dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
		                decimal dFactor = 0;
		                if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
		                {
		                    dBillingRate = Math.Round(dBillingRate/dFactor,3);
		                }
		                sRateFrom = "SERVICE";
                        _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                        _LM05Id = 0;
		            }

		            else
		            {
                        dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
		                decimal dFactor = 0;
                        if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                        {
                            dBillingRate = Math.Round(dBillingRate / dFactor, 3);
		                }
		                sRateFrom = "SERVICE (V)";
                        _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                        _LM05Id = 0;
		            }
		            
		        }
		        else
		        {

		            //if no rows returned we need to keep looking

                    //Next see if we can find the type/material/date/facility/remove service

			        strSelect =
                        "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                        "SELECT TOP 1 * FROM CM09  WHERE CM09_CUST = " + iCust.ToString() +
                        " AND CM09_SITE = " + iSite.ToString() +
                        " AND CM09_SERV IS NULL" +
                        " AND CM09_DSTE = '" + FacilityForDB + "'" +
                        " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                        " AND CM09_EFFD <= @date " +
                        " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

			        // The third tier drops the service and requires this facility. Its results are
			        // labelled SITE rather than SERVICE.
			        _FillTable(strSelect);
                    //if no rows returned we need to keep looking
                    if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
			        {
			            if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
			            {
                            dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
			                decimal dFactor = 0;
                            if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                            {
                                dBillingRate = Math.Round(dBillingRate / dFactor, 3);
			                }
			                sRateFrom = "SITE";
                            _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                            _LM05Id = 0;
			            }

			            else
			            {
                            dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
			                decimal dFactor = 0;
                            if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                            {
                                dBillingRate = Math.Round(dBillingRate / dFactor, 3);
			                }
			                sRateFrom = "SITE (V)";
                            _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                            _LM05Id = 0;
			            }
		                
		            }
		            else
		            {

                        //if no rows returned we need to keep looking

                        //Next see if we can find the type/material/date/remove service/remove facility

				        strSelect =
                            "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                            "SELECT TOP 1 * FROM CM09  WHERE CM09_CUST = " + iCust.ToString() +
                            " AND CM09_SITE = " + iSite.ToString() +
                            " AND CM09_SERV IS NULL " +                                   
                            " AND CM09_DSTE IS NULL " +
                            " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                            " AND CM09_EFFD <= @date " +
                            " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

				        // The fourth tier is the broadest CM09 match: service and facility both
				        // NULL, with only customer, site, material and date binding.
				        _FillTable(strSelect);
                        //if no rows returned we need to keep looking
                        if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
				        {
				            if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
				            {
                                dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
				                decimal dFactor = 0;
                                if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                                {
                                    dBillingRate = Math.Round(dBillingRate / dFactor, 3);
					            }
					            sRateFrom = "SITE";
                                _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                                _LM05Id = 0;
				            }

				            else
				            {
                                dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
				                decimal dFactor = 0;
                                if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                                {
                                    dBillingRate = Math.Round(dBillingRate / dFactor, 3);
					            }
					            sRateFrom = "SITE (V)";
                                _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                                _LM05Id = 0;
				            }
				            
				        }
				        else
				        {
                            // at this point no CM09 records were found.  Need to go look in the CM05 table for an LM03 rate.

				            strSelect =
                                "SELECT RATE, UOM " +
                                "FROM " +
                                "( " +
	                                "select LM03_PRICE as RATE, LM03_UOM as UOM " +
	                                "from cm05 " +
	                                "LEFT JOIN LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP " +
	                                "where " +
		                                "cm05_cust = " + iCust.ToString() + " and " +
		                                "cm05_site = " + iSite.ToString() + " and " +
		                                "cm05_serv = " + iServ.ToString() + " and " +
		                                "LM03_MATL = '" + _ForDB(strMatl) + "'" +
                                ")COMPANY ";

				            // The company tier takes LM03_PRICE through the customer's CM05 entry
				            // for this service. It does not filter by Date, and the first returned
				            // row is used.
				            _FillTable(strSelect);
                            //if no rows returned we need to keep looking
                            if (_dt.Rows.Count > 0 && _dt.Rows[0]["RATE"] != DBNull.Value)
				            {
                                dBillingRate = (decimal)_dt.Rows[0]["RATE"];
				                decimal dFactor = 0;
                                if (TxUOM.HasConversionFactor(_dt.Rows[0]["UOM"].ToString(), strUOM, false, out dFactor))
                                {
                                    dBillingRate = Math.Round(dBillingRate / dFactor, 3);
					            }
					            sRateFrom = "COMPANY";
                                _CM09Id = 0;
                                _LM05Id = 0;
				            }
				            else
				            {
                                //finally just go look at the Facilities stuff
                                strSelect =
                                    "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                                    "SELECT TOP 1 * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC";
					            // The last tier uses the facility's own LM05 row effective on or
					            // before Date. Its LM05_BILL price is converted from LM05_BUOM in
					            // the same way.
					            _FillTable(strSelect);
					            if(_dt.Rows.Count > 0)
					            {
					                // Mirrors the CM09 price-type rule: "F" reads LM05_BILL, and
					                // anything else evaluates LM05_FMLA through TxFormula.
					                if (_dt.Rows[0]["LM05_PRICETYPE"].ToString() == "F")
					                {
					                    dBillingRate = (decimal)_dt.Rows[0]["LM05_BILL"];
					                    decimal dFactor = 0;
					                    if (TxUOM.HasConversionFactor(_dt.Rows[0]["LM05_BUOM"].ToString(), strUOM, false, out dFactor))
					                    {
					                        dBillingRate = Math.Round(dBillingRate/dFactor,3);
					                    }
					                    sRateFrom = "FACILITY";
                                        _CM09Id = 0;
                                        // Only this tier records an LM05_ID, so a non-zero LM05Id
                                        // after a call means the facility row supplied the rate.
                                        _LM05Id = (int)_dt.Rows[0]["LM05_ID"];
					                }
					                else
					                {
					                    dBillingRate = new TxFormula(_dt.Rows[0]["LM05_FMLA"].ToString().Trim(), _dt.Rows[0]["LM05_MATL"].ToString(), _dt.Rows[0]["LM05_BUOM"].ToString(), Date).Rate();
					                    decimal dFactor = 0;
					                    if (TxUOM.HasConversionFactor(_dt.Rows[0]["LM05_BUOM"].ToString(), strUOM, false, out dFactor))
					                    {
					                        dBillingRate = Math.Round(dBillingRate/dFactor,3);
					                    }
					                    sRateFrom = "FACILITY (V)";
                                        _CM09Id = 0;
                                        _LM05Id = (int)_dt.Rows[0]["LM05_ID"];
					                }

					            }

                            }
				        }
		            }
		        }

	        }
		    // Every tier writes into _dt, so after the call _dt holds the last query that ran, not
		    // necessarily the row that supplied the rate.
		    return dBillingRate;
		}

        /// <summary>
        /// Returns LM05_MINQTY for the material, provided the newest LM05 row on or before Date has
        /// LM05_CUOM equal to strUOM. The value is then expressed in strUOMForMinQty.
        /// </summary>
        public decimal GetFacilityMinDispQty(string strMatl, string strUOM, string strUOMForMinQty, DateTime Date)
        {
            string strSelect = "";
            decimal dMinQty = 0.00M;
            if (_facility != "")
            {
                // The inner TOP 1 and outer unit filter work as in DisposalRate. A newest row in
                // another unit gives 0.00 even if older rows match.
                strSelect =
                    "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                    " SELECT LM05_MINQTY FROM ( SELECT TOP 1 LM05_MINQTY, LM05_CUOM FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC ) TMPTBL WHERE TMPTBL.LM05_CUOM = '" + _ForDB(strUOM) + "'";
                _FillTable(strSelect);

                if (_dt.Rows.Count > 0 && _dt.Rows[0]["LM05_MINQTY"] != DBNull.Value)
                {
                    dMinQty = (decimal)_dt.Rows[0]["LM05_MINQTY"];
                    // No conversion runs when the two unit codes are identical strings.
                    if (strUOM != strUOMForMinQty)
                    {
                        TxUOM uom = new TxUOM(strUOM);
                        decimal dConvFactor = uom.GetConversionFactor(strUOMForMinQty, true, false);
                        // A factor of -1 from GetConversionFactor is treated as "no conversion",
                        // and the minimum falls to 0.00. Otherwise it is multiplied, for example a
                        // minimum of 2 with a factor of 2000 gives 4000.
                        if (dConvFactor != -1)
                        {
                            dMinQty = dMinQty*dConvFactor;
                        }
                        else
                        {
                            dMinQty = 0.00M;
                        }
                    }

                }

            }

            return dMinQty;
        }

        /// <summary>
        /// Overload that starts the source as Unknown and discards both the lift count and the
        /// descriptive parameter. The cap type is still returned through the ref argument.
        /// </summary>
        public decimal GetCustomerWeightCap(int iCust, int iSite, int iServ, string strMatl, string strUOM, DateTime Date, int iRoute, decimal dSequence, ref WeightCapConstraintType wctWeightCapType)
        {
            decimal dWeightCap = 0.00M;
            WeightCapConstraintFrom wctWeightCapFrom = WeightCapConstraintFrom.Unknown;
            object oParam = null;
            return GetCustomerWeightCap(iCust, iSite, iServ, strMatl, strUOM, Date, iRoute, dSequence, ref wctWeightCapType, ref wctWeightCapFrom, out dWeightCap, ref oParam);
        }

        /// <summary>
        /// Overload that also returns the route quantity through dOutLifts, while discarding the
        /// source and the descriptive parameter.
        /// </summary>
        public decimal GetCustomerWeightCap(int iCust, int iSite, int iServ, string strMatl, string strUOM, DateTime Date, int iRoute, decimal dSequence, ref WeightCapConstraintType wctWeightCapType, out decimal dOutLifts)
        {
             WeightCapConstraintFrom wctWeightCapFrom = WeightCapConstraintFrom.Unknown;
             object oParam = null;
             return GetCustomerWeightCap(iCust, iSite, iServ, strMatl, strUOM, Date, iRoute, dSequence, ref wctWeightCapType, ref  wctWeightCapFrom, out dOutLifts, ref oParam);

        }

        /// <summary>
        /// Finds a per-unit weight cap and its kind, then multiplies it by the route quantity. The
        /// search goes from the customer's CM09 row, to the company CM05/LM03 cap, to the
        /// facility's LM05_MINQTY. The cap type starts as None and becomes Minimum or Maximum only
        /// when a tier supplies a positive cap.
        /// </summary>
        public decimal GetCustomerWeightCap(int iCust, int iSite, int iServ, string strMatl, string strUOM, DateTime Date, int iRoute, decimal dSequence, ref WeightCapConstraintType wctWeightCapType, ref WeightCapConstraintFrom wctWeightCapFrom, out decimal dOutLifts, ref Object oParam)
        {
            string strSelect;
            decimal dWeightCap = 0.00M;
            // Because this is set before any query, every early return below reports None.
            // wctWeightCapFrom stays as the caller passed it on those paths.
            wctWeightCapType = WeightCapConstraintType.None;


            // SQL Server sorts NULL lowest, so with DESC a row naming this service or facility
            // comes before a row leaving it NULL. Among rows equally specific, the newest
            // effective date wins.
            strSelect =
                "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                "SELECT TOP 1 * FROM CM09 " +
                " WHERE CM09_CUST = " + iCust.ToString() +
                " AND CM09_SITE = " + iSite.ToString() +
                " AND (CM09_SERV = " + iServ.ToString() + " OR CM09_SERV IS NULL) " +
                " AND (CM09_DSTE = '" + FacilityForDB + "' OR CM09_DSTE IS NULL) " +
                " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                " AND CM09_EFFD <= @date " +
                " ORDER BY CM09_SERV DESC, CM09_DSTE DESC, CM09_SITE DESC, CM09_EFFD DESC";

            _FillTable(strSelect);

            decimal dFactor = 1.00M;
            // A matching CM09 row without CM09_TYPE ends the search with 0.00 and zero lifts. The
            // other tiers are not tried and no route quantity is read.
            if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_TYPE"] == DBNull.Value)
            {
                dOutLifts = 0.00M;
                return 0.00M;
            }

            if (_dt.Rows.Count > 0)
            {
                wctWeightCapFrom = WeightCapConstraintFrom.CustomerService;
                // CM09_CAP is multiplied by the factor from the row's unit to strUOM, not divided
                // as in BillingRate. Without a factor, the cap stays in the row's unit.
                dWeightCap = (decimal)_dt.Rows[0]["CM09_CAP"];
                if (TxUOM.HasConversionFactor(_dt.Rows[0]["CM09_UOM"].ToString(), strUOM, false, out dFactor))
                {
                    dWeightCap *= dFactor;
                }
                // Type "0" maps to Minimum and "1" to Maximum, and only for a cap above zero. A
                // zero or negative cap, or any other code, leaves the type None but still
                // multiplies by the quantity.
                if (dWeightCap > 0.00M &&  _dt.Rows[0]["CM09_TYPE"].ToString() == "0")
                {
                    wctWeightCapType = WeightCapConstraintType.Minimum;
                }
                else if (dWeightCap > 0.00M && _dt.Rows[0]["CM09_TYPE"].ToString() == "1")
                {
                    wctWeightCapType = WeightCapConstraintType.Maximum;
                }
            }
            else
            {
                // Company-wide tier: the customer's CM05 entry for the service joined with LM03 on
                // type, size and compaction flag for the material. CD05 supplies a description for
                // the container type.
                strSelect = "select top 1 lm03_wtyp, lm03_cap, lm03_uom, cd05_desc as cm05_type, cm05_UOM, cm05_size, cm05_comp " +
                              "from ( " +
                                    "select * from cm05 " +
                                    "where cm05_cust=" + iCust.ToString() + "and cm05_site=" + iSite.ToString() + " and cm05_serv=" + iServ.ToString() + "\r\n " +
                                   ") tbl " +
                              "inner join lm03 on lm03_type = cm05_type and lm03_size = cm05_size and lm03_comp = cm05_comp " +
                              "left outer join cd05 on cd05_code = cm05_type\r\n " +
                              "where lm03_matl = '" + _ForDB(strMatl) + "'";
                _FillTable(strSelect);

                // A company row with a DBNull lm03_wtyp ends the search with zero, as in the CM09
                // tier.
                if (_dt.Rows.Count > 0 && _dt.Rows[0]["lm03_wtyp"] == DBNull.Value)
                {
                    dOutLifts = 0.00M;
                    return 0.00M;
                }

                if (_dt.Rows.Count > 0)
                {
                    wctWeightCapFrom = WeightCapConstraintFrom.CompanyWide;
                    // Builds a readable description of the container for the caller, in the form
                    // "<type> - <size> <unit>". " - Compacted" is appended when CM05_COMP is true.
                    oParam = _dt.Rows[0]["cm05_type"] + " - " + _dt.Rows[0]["cm05_size"] + " " + _dt.Rows[0]["cm05_UOM"] + ((bool)_dt.Rows[0]["CM05_COMP"] ? " - Compacted" : "");
                    dWeightCap = (decimal)_dt.Rows[0]["lm03_cap"];
                    if (TxUOM.HasConversionFactor(_dt.Rows[0]["lm03_UOM"].ToString(), strUOM, false, out dFactor))
                    {
                        dWeightCap *= dFactor;
                    }
                    if (dWeightCap > 0.00M && _dt.Rows[0]["lm03_wtyp"].ToString() == "0")
                    {
                        wctWeightCapType = WeightCapConstraintType.Minimum;
                    }
                    else if (dWeightCap > 0.00M && _dt.Rows[0]["lm03_wtyp"].ToString() == "1")
                    {
                        wctWeightCapType = WeightCapConstraintType.Maximum;
                    }
                }
                else
                {
                    // Last tier: the facility's newest LM05 row on or before Date. Its LM05_MINQTY
                    // serves as the cap.
                    strSelect =
                        "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                        "SELECT TOP 1 * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC";
                    _FillTable(strSelect);
                    if (_dt.Rows.Count > 0 && _dt.Rows[0]["LM05_MINQTY"] == DBNull.Value)
                    {
                        dOutLifts = 0.00M;
                        return 0.00M;
                    }
                    if (_dt.Rows.Count > 0)
                    {
                        // Unlike the earlier tiers, this one always reports Minimum, even for a
                        // zero value, and converts from LM05_BUOM.
                        wctWeightCapFrom = WeightCapConstraintFrom.CustomerService;
                        dWeightCap = (decimal)_dt.Rows[0]["LM05_MINQTY"];
                        if (TxUOM.HasConversionFactor(_dt.Rows[0]["LM05_BUOM"].ToString(), strUOM, false, out dFactor))
                        {
                            dWeightCap *= dFactor;
                        }
                        wctWeightCapType = WeightCapConstraintType.Minimum;
                    }
                }
            }

            
            //we now have the cap
            //now multiply by the quantity of the given route/seq

            decimal dQty = 0.00M;

            // The quantity comes from RM03 for the route, sequence and exact date. SM01 is read
            // only when RM03 has no row. The sequence is inserted with decimal.ToString.
            strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM RM03 WHERE RM03_DATE = @date AND RM03_ROUT = " + iRoute.ToString() + " AND RM03_SEQU = " + dSequence.ToString();
            _FillTable(strSelect);
            if (_dt.Rows.Count > 0)
            {
                dQty = (decimal)_dt.Rows[0]["RM03_QTY"];
            }
            else
            {
                strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM SM01 WHERE SM01_DATE = @date AND SM01_ROUT = " + iRoute.ToString() + " AND SM01_SEQU = " + dSequence.ToString();
                _FillTable(strSelect);
                if (_dt.Rows.Count > 0)
                {
                    dQty = (decimal)_dt.Rows[0]["SM01_QTY"];
                }
            }
            // Only a positive quantity scales the cap. For example, a cap of 2.5 with factor 1 and
            // RM03_QTY 4 returns 10 with 4 lifts. With no RM03 or SM01 row, 2.5 comes back with 0
            // lifts.
            if (dQty > 0)
            {
                dWeightCap = dWeightCap * dQty;
            }

            // The raw quantity is reported as lifts even when it is zero or negative and was not
            // used to scale the cap.
            dOutLifts = dQty;

            return dWeightCap;
        }

		/// <summary>
		/// Returns the disposal unit for a material at this facility. It tries three sources in
		/// turn and returns "" when the facility is not loaded or nothing is found.
		/// </summary>
		public string DisposalUOM(string strMatl, DateTime Date)
		{
			string strSelect = "";
			string strDisposalUOM = "";
			if(_facility != "")
			{
				//first try to find a disposal UOM for the given date or latest before
				strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					// The ascending sort puts the newest row effective on or before Date last, so
					// its LM05_CUOM is used.
					strDisposalUOM = Convert.ToString(_dt.Rows[_dt.Rows.Count-1]["LM05_CUOM"]);
				}
				else
				{
					//ok, just use the first UOM we have for given facility and matl
					strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' ORDER BY LM05_EFFD";
					// With no row on or before Date, every remaining row is effective later.
					// Taking the last row of the ascending sort picks the one with the latest
					// date.
					_FillTable(strSelect);
					if(_dt.Rows.Count > 0)
					{
						strDisposalUOM = Convert.ToString(_dt.Rows[_dt.Rows.Count-1]["LM05_CUOM"]);
					}
					else
					{
						//fine - use the Material's default UOM as a return value
						strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT LM04_UOM FROM LM04 WHERE LM04_CODE = '" + _ForDB(strMatl) + "'";
						// The final fallback reads LM04_UOM for the material code itself,
						// independent of facility and date. The declared date variable is not used
						// by this query.
						_FillTable(strSelect);
						if(_dt.Rows.Count > 0)
						{
							strDisposalUOM = Convert.ToString(_dt.Rows[_dt.Rows.Count-1]["LM04_UOM"]);
						}
					}
				}
			}
			return strDisposalUOM;
		}

		/// <summary>
		/// Cost = DisposalRate × quantity × the factor from strUOM to DisposalUOM. For example, a
		/// rate of 30, quantity 4 and factor 0.5 give 60. An unloaded facility gives 0.00 without
		/// querying.
		/// </summary>
		public decimal DisposalCost(string strMatl, DateTime Date, decimal dQuantity, string strUOM)
		{
			decimal dCost = 0.00M;
			if(_facility != "")
			{
				TxUOM uom = new TxUOM(strUOM);
				// DisposalRate and DisposalUOM each run their own queries on _dt before the
				// product is formed. Both use the same date-cutoff rule, so the rate and unit come
				// from the same kind of row.
				dCost = DisposalRate(strMatl, Date) * dQuantity * uom.GetConversionFactor(DisposalUOM(strMatl, Date), _bShowConversionDialog);
			}
			return dCost;
		}

		/// <summary>
		/// Returns LM05_BUOM from the newest facility row effective on or before Date. Unlike
		/// DisposalUOM, it has no fallback and gives "" when no such row exists.
		/// </summary>
		public string BillingUOM(string strMatl, DateTime Date)
		{
			string strSelect = "";
			string strBillingUOM = "";
			if(_facility != "")
			{
				//first see if we can find the material for the given facility/date
				strSelect = "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' SELECT * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD";
				_FillTable(strSelect);
				if(_dt.Rows.Count > 0)
				{
					strBillingUOM = Convert.ToString(_dt.Rows[_dt.Rows.Count-1]["LM05_BUOM"]);
				}
			}
			return strBillingUOM;
		}

		/// <summary>
		/// Returns LM03_PRICE for the material through the customer's CM05 entry for the service,
		/// ignoring facility and date. strBUOM receives LM03_UOM only on success.
		/// </summary>
		public decimal CompanyBillingRate(string strMatl, int cust, int site, int serv, ref string strBUOM)
		{
			decimal dBillingRate;

			// An inner join, so the customer must have a CM05 row whose type, size and compaction
			// flag match an LM03 row for this material. Only the first returned row is read.
			string strSelect = 
                    "  SELECT LM03.*\r\n " +
                    "FROM LM03\r\n " +
                    "INNER JOIN (SELECT * FROM CM05 WHERE CM05_CUST=" + cust.ToString() + " AND CM05_SITE=" + site.ToString() + " AND CM05_SERV=" + serv.ToString() + ")CM05 \r\n " +
                    "ON(CM05_TYPE=LM03_TYPE AND CM05_SIZE=LM03_SIZE AND CM05_COMP=LM03_COMP)\r\n " +
                    "WHERE LM03_MATL='" + _ForDB(strMatl) + "'";

			_FillTable(strSelect);

			if(_dt.Rows.Count > 0 && _dt.Rows[0]["LM03_PRICE"] != System.DBNull.Value)
			{
				dBillingRate = (decimal)_dt.Rows[0]["LM03_PRICE"];
				strBUOM = Convert.ToString(_dt.Rows[0]["LM03_UOM"]);
			}
			else
			{
                // A missing row or a DBNull price shows this dialog and returns 0, leaving strBUOM
                // as the caller passed it.
                MelveZo.MessageDialogs.TxMessageDialog.Show("Charge rate for service type and material not found.");
                return 0M;
			}

			return dBillingRate;
		}
		

		/// <summary>
		/// Same six-tier search as the converting BillingRate overload, but the rate is not
		/// converted. strBUOM reports the unit of the row that supplied it, so the caller gets the
		/// rate and its unit together.
		/// </summary>
		public decimal BillingRate(int iCust, int iSite, int iServ, string strMatl, DateTime Date, 
			ref string strBUOM, ref string strRateFrom)
		{
			string strSelect = "";
			decimal dBillingRate = 0.00M;
            strRateFrom = "No Rate";
			// Prefilled from the facility's LM05 billing unit. When no tier finds a rate, the
			// caller still gets this unit, or "" if there is none, alongside 0.00 and "No Rate".
			strBUOM = BillingUOM(strMatl, Date);
			
			//first see if we can find the service/type/material/date/facility

			strSelect =
                    "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                    "SELECT TOP 1 * FROM CM09 " +
                    " WHERE CM09_CUST = " + iCust.ToString() +
                    " AND CM09_SITE = " + iSite.ToString() +
                    " AND CM09_SERV = " + iServ.ToString() +
                    " AND CM09_DSTE = '" + FacilityForDB + "'" +
                    " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                    " AND CM09_EFFD <= @date " +
                    " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

			_FillTable(strSelect);
            //if no rows returned we need to keep looking
            if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
			{
			    if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
			    {
                    dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
			        // CM09_UOM replaces the prefilled unit, because the CM09 rate is expressed in
			        // the row's own unit.
			        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
			        strRateFrom = "SERVICE";
                    _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                    _LM05Id = 0;
			    }
			    else
			    {
                    dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
			        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
					strRateFrom = "SERVICE (V)";
                    _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                    _LM05Id = 0;
			    }
			    
			}

			else
			{
                //if no rows returned we need to keep looking

				//Next see if we can find the service/type/material/date without a facility

				strSelect =
                    "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                    "SELECT TOP 1 * FROM CM09 " +
                    " WHERE CM09_CUST = " + iCust.ToString() +
                    " AND CM09_SITE = " + iSite.ToString() +
                    " AND CM09_SERV = " + iServ.ToString() +                
                    " AND CM09_DSTE IS NULL" +
                    " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                    " AND CM09_EFFD <= @date " +
                    " ORDER BY CM09_EFFD DESC,  CM09_DSTE DESC, CM09_ID DESC";

				_FillTable(strSelect);
                //if no rows returned we need to keep looking
                if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
				{
				    if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
				    {
                        dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
				        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
				        strRateFrom = "SERVICE";
                        _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                        _LM05Id = 0;
				    }

				    else
				    {
                        dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
				        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
						strRateFrom = "SERVICE (V)";
                        _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                        _LM05Id = 0;
				    }
				    
				}

				else
				{
                    //if no rows returned we need to keep looking

					//Next see if we can find the type/material/date/facility/remove service

					strSelect =
                        "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                        "SELECT TOP 1 * FROM CM09  WHERE CM09_CUST = " + iCust.ToString() +
                        " AND CM09_SITE = " + iSite.ToString() +
                        " AND CM09_SERV IS NULL" +
                        " AND CM09_DSTE = '" + FacilityForDB + "'" +
                        " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                        " AND CM09_EFFD <= @date " +
                        " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

					_FillTable(strSelect);
                    //if no rows returned we need to keep looking
                    if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
					{
					    if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
					    {
                            dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
					        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
					        strRateFrom = "SITE";
                            _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                            _LM05Id = 0;
					    }

					    else
					    {
                            dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
					        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
							strRateFrom = "SITE (V)";
                            _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                            _LM05Id = 0;
					    }
					    
					}

					else
					{
						//if no rows returned we need to keep looking

						//Next see if we can find the type/material/date/remove service/remove facility

						strSelect =
                            "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                            "SELECT TOP 1 * FROM CM09  WHERE CM09_CUST = " + iCust.ToString() +
                            " AND CM09_SITE = " + iSite.ToString() +
                            " AND CM09_SERV IS NULL" +                                   
                            " AND CM09_DSTE IS NULL" +
                            " AND CM09_MATL = '" + _ForDB(strMatl) + "'" +
                            " AND CM09_EFFD <= @date " +
                            " ORDER BY CM09_EFFD DESC, CM09_DSTE DESC, CM09_ID DESC";

						_FillTable(strSelect);
                        //if no rows returned we need to keep looking
                        if (_dt.Rows.Count > 0 && _dt.Rows[0]["CM09_RATE"] != DBNull.Value)
						{
						    if (_dt.Rows[0]["CM09_PRICETYPE"].ToString() == "F")
						    {
                                dBillingRate = (decimal)_dt.Rows[0]["CM09_RATE"];
						        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
						        strRateFrom = "SITE";
                                _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                                _LM05Id = 0;
						    }

						    else
						    {
                                dBillingRate = new TxFormula(_dt.Rows[0]["CM09_FMLA"].ToString().Trim(), _dt.Rows[0]["CM09_MATL"].ToString(), _dt.Rows[0]["CM09_UOM"].ToString(), Date).Rate();
						        strBUOM = Convert.ToString(_dt.Rows[0]["CM09_UOM"]);
								strRateFrom = "SITE (V)";
                                _CM09Id = (int)_dt.Rows[0]["CM09_ID"];
                                _LM05Id = 0;
						    }
						    
						}
						else
						{
                            // at this point no CM09 records were found.  Need to go look in the CM05 table for an LM03 rate.

						    strSelect =
                                "SELECT RATE, UOM " +
                                "FROM " +
                                "( " +
	                                "select LM03_PRICE as RATE, LM03_UOM as UOM " +
	                                "from cm05 " +
	                                "LEFT JOIN LM03 on LM03_SIZE = CM05_SIZE and LM03_TYPE = CM05_TYPE and LM03_COMP = CM05_COMP " +
	                                "where " +
		                                "cm05_cust = " + iCust.ToString() + " and " +
		                                "cm05_site = " + iSite.ToString() + " and " +
		                                "cm05_serv = " + iServ.ToString() + " and " +
		                                "LM03_MATL = '" + _ForDB(strMatl) + "'" +
                                ")COMPANY ";

						    _FillTable(strSelect);
                            //if no rows returned we need to keep looking
                            if (_dt.Rows.Count > 0 && _dt.Rows[0]["RATE"] != DBNull.Value)
						    {
                                dBillingRate = (decimal)_dt.Rows[0]["RATE"];
						        // The company tier reports the LM03 unit through the UOM alias of
						        // the subquery.
						        strBUOM = Convert.ToString(_dt.Rows[0]["UOM"]);
						        strRateFrom = "COMPANY";
                                _CM09Id = 0;
                                _LM05Id = 0;
						    }
						    else
						    {
							    //finally just go look at the Facilities stuff
                                strSelect =
                                "DECLARE @date SMALLDATETIME SET @date = '" + Date.ToShortDateString() + "' " +
                                "SELECT TOP 1 * FROM LM05 WHERE LM05_DSTE = '" + FacilityForDB + "' AND LM05_MATL = '" + _ForDB(strMatl) + "' AND LM05_EFFD <= @date ORDER BY LM05_EFFD DESC";
							    _FillTable(strSelect);
							    if(_dt.Rows.Count > 0)
							    {
							        // Facility tier: both branches report LM05_BUOM, so the unit
							        // matches what LM05_BILL or the formula result is expressed
							        // in.
							        if (_dt.Rows[0]["LM05_PRICETYPE"].ToString() == "F")
							        {
							            strBUOM = Convert.ToString(_dt.Rows[0]["LM05_BUOM"]);
							            dBillingRate = (decimal)_dt.Rows[0]["LM05_BILL"];
							            strRateFrom = "FACILITY";
                                        _CM09Id = 0;
                                        _LM05Id = (int)_dt.Rows[0]["LM05_ID"];
							        }
							        else
							        {
							            dBillingRate = new TxFormula(_dt.Rows[0]["LM05_FMLA"].ToString().Trim(), _dt.Rows[0]["LM05_MATL"].ToString(), _dt.Rows[0]["LM05_BUOM"].ToString(), Date).Rate();
							            strBUOM = Convert.ToString(_dt.Rows[0]["LM05_BUOM"]);
							            strRateFrom = "FACILITY (V)";
                                        _CM09Id = 0;
                                        _LM05Id = (int)_dt.Rows[0]["LM05_ID"];
							        }

							    }
						    }
						}

					}

				}

			}

			// The rate is unrounded and in strBUOM's unit. The converting overload instead divides
			// by a conversion factor and rounds to three decimals.
			return dBillingRate;
		}

        public enum FacilityType
        {
            All = 0,
            HaulIT = 1,
            WeighIT = 2
        }

        /// <summary>
        /// Records which tier supplied the weight cap. GetCustomerWeightCap assigns CustomerService
        /// both for CM09 and for the LM05 fallback, and CompanyWide for the LM03 tier.
        /// </summary>
        public enum WeightCapConstraintFrom
        {
            Unknown = 0, 
            CustomerService = 1,
            CompanyWide = 2,
            BillingUOM = 3,
            CompanyBillingRate = 4,
            /// <summary>
            /// None is an alias of Unknown with value 0, so the two cannot be told apart at run
            /// time.
            /// </summary>
            None = Unknown
        }

        /// <summary>
        /// GetCustomerWeightCap assigns only Minimum, Maximum and None.
        /// </summary>
        public enum WeightCapConstraintType
        {
            Minimum = 0, 
            Maximum = 1,
            None = 2,
            BOTH = 3,
            MinimumLift = 4,
            MinimumMass = 5,
            /// <summary>
            /// The upper-case names are aliases of Minimum, Maximum and None with the same values.
            /// A switch cannot list both spellings of one value as separate cases.
            /// </summary>
            MINIMUM = Minimum,
            MAXIMUM = Maximum,
            NONE = None
        }
   
    }
}
