/*
 * Reads the accounting-period rows of PETT into three slots and writes changes back to that table.
 * The last slot is the closed row that sorts last by start and end date. The current and next
 * slots are the first and second open rows in the same order. CloseCurrentPeriod and
 * OpenPreviousPeriod act on the IDs captured by _LoadPeriods or set through the ID setters.
 * InsertNextPeriod uses the next-period dates, which the caller may set. The fields are not
 * reloaded after any write, so a new object is needed to see the changed table.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using MelveZo;
using MelveZo.MessageDialogs;


namespace TxObjects
{
	/// <summary>
	/// Accounting periods (PETT table): the last closed period,
	/// the current open period and the next open period.
	/// </summary>
	public class TxPETT
	{
		/// <summary>
		/// These defaults remain when no matching row exists or a column is null, so callers can
		/// test for DateTime.MinValue or an empty string.
		/// </summary>
		private System.DateTime _lastPeriodEndDate			= System.DateTime.MinValue;
		private System.DateTime _lastPeriodStartDate		= System.DateTime.MinValue;
		private System.DateTime _lastPeriodCloseDate		= System.DateTime.MinValue;
		private string			_lastPeriodSetupUser		= "";
		private string			_lastPeriodCloseUser		= "";

		private System.DateTime _currentPeriodEndDate		= System.DateTime.MinValue;
		private System.DateTime _currentPeriodStartDate		= System.DateTime.MinValue;
		private System.DateTime _currentPeriodCloseDate		= System.DateTime.MinValue;
		private string			_currentPeriodSetupUser		= "";
		private string			_currentPeriodCloseUser		= "";

		private System.DateTime _nextPeriodEndDate			= System.DateTime.MinValue;
		private System.DateTime _nextPeriodStartDate		= System.DateTime.MinValue;
		private System.DateTime _nextPeriodCloseDate		= System.DateTime.MinValue;
		private string			_nextPeriodSetupUser		= "";
		private string			_nextPeriodCloseUser		= "";

		/// <summary>
		/// Built as a field initializer, so even TxPETT(false) creates the database object.
		/// </summary>
		private MelveZo.Database _m_dbComp  = new Database(
			User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

		/// <summary>
		/// The IDs start at 0, which is also the value the lookup methods return when no single
		/// period matches.
		/// </summary>
		private int _lastPeriodID;
		private int _currentPeriodID;
		private int _nextPeriodID;

		#region Public Properties
		public int LastPeriodID
		{
			get {return _lastPeriodID;}
			set {_lastPeriodID = value;}
		}
		public System.DateTime LastPeriodEndDate
		{
			get {return _lastPeriodEndDate;}
		}
		public System.DateTime LastPeriodStartDate
		{
			get {return _lastPeriodStartDate;}
		}
		public System.DateTime LastPeriodCloseDate
		{
			get {return _lastPeriodCloseDate;}
		}
		public string LastPeriodSetupUser
		{
			get {return _lastPeriodSetupUser;}
		}
		public string LastPeriodCloseUser
		{
			get {return _lastPeriodCloseUser;}
		}

		public int CurrentPeriodID
		{
			get {return _currentPeriodID;}
			set {_currentPeriodID = value;}
		}
		public System.DateTime CurrentPeriodEndDate
		{
			get {return _currentPeriodEndDate;}
		}
		public System.DateTime CurrentPeriodStartDate
		{
			get {return _currentPeriodStartDate;}
		}
		public System.DateTime CurrentPeriodCloseDate
		{
			get {return _currentPeriodCloseDate;}
		}
		public string CurrentPeriodSetupUser
		{
			get {return _currentPeriodSetupUser;}
		}
		public string CurrentPeriodCloseUser
		{
			get {return _currentPeriodCloseUser;}
		}

		public int NextPeriodID
		{
			get {return _nextPeriodID;}
			set {_nextPeriodID = value;}
		}

		/// <summary>
		/// Writable so that a caller can set the dates InsertNextPeriod sends; a load overwrites
		/// them only when a second open row exists.
		/// </summary>
		public System.DateTime NextPeriodEndDate
		{
			get {return _nextPeriodEndDate;}
			set {_nextPeriodEndDate = value;}
		}
		public System.DateTime NextPeriodStartDate
		{
			get {return _nextPeriodStartDate;}
			set {_nextPeriodStartDate = value;}
		}
		public System.DateTime NextPeriodCloseDate
		{
			get {return _nextPeriodCloseDate;}
		}
		public string NextPeriodSetupUser
		{
			get {return _nextPeriodSetupUser;}
		}
		public string NextPeriodCloseUser
		{
			get {return _nextPeriodCloseUser;}
		}
		#endregion

		#region ctors
		public TxPETT()
		{
			_LoadPeriods();

		}

		/// <summary>
		/// With false no query runs, so the IDs stay 0 and the dates stay MinValue until the
		/// setters are used.
		/// </summary>
		public TxPETT(bool bLoadPeriods)
		{
			if(bLoadPeriods)
			{
				_LoadPeriods();
			}
		}

		#endregion

		#region Private Methods

		private void _LoadPeriods()
		{
			System.Data.DataSet ds;

			string strCommand;

			// Sorting by start and then end date puts the most recent closed period in the last
			// row, which is the row read below.
			strCommand = "SELECT * FROM PETT WHERE pett_closedate is not null order by pett_sdate, pett_edate";
			ds = _m_dbComp.GetDataSet(strCommand, "PETT");
			if(ds.Tables[0].Rows.Count > 0)
			{
				// The cast to int needs PETT_ID to be non-null.
				_lastPeriodID = (int)ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_ID"];

				if(ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_EDATE"] != System.DBNull.Value)
				{
					_lastPeriodEndDate = (System.DateTime) ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_EDATE"];
				}
				if(ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_SDATE"] != System.DBNull.Value)
				{
					_lastPeriodStartDate = (System.DateTime) ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_SDATE"];
				}
				if(ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_CLOSEDATE"] != System.DBNull.Value)
				{
					_lastPeriodCloseDate = (System.DateTime) ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_CLOSEDATE"];
				}
				if(ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_SETUPUSERNAME"] != System.DBNull.Value)
				{
					_lastPeriodSetupUser = ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_SETUPUSERNAME"].ToString();
				}
				if(ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_CLOSEUSERNAME"] != System.DBNull.Value)
				{
					_lastPeriodCloseUser = ds.Tables[0].Rows[ds.Tables[0].Rows.Count-1]["PETT_CLOSEUSERNAME"].ToString();
				}
			}

			// ds is reused for this second query, so the checks from here on see only open rows.
			// With three open rows, row 0 becomes current, row 1 becomes next, and row 2 is
			// ignored.
			strCommand = "SELECT * FROM PETT WHERE pett_closedate is null order by pett_sdate, pett_edate";
			ds = _m_dbComp.GetDataSet(strCommand, "PETT");
			if(ds.Tables[0].Rows.Count > 0)
			{
				// Only the ID and the dates are read for open periods, so their setup and close
				// user fields stay empty strings.
				_currentPeriodID = (int)ds.Tables[0].Rows[0]["PETT_ID"];
				if(ds.Tables[0].Rows[0]["PETT_SDATE"] != System.DBNull.Value)
				{
					_currentPeriodStartDate = (System.DateTime) ds.Tables[0].Rows[0]["PETT_SDATE"];
				}
				if(ds.Tables[0].Rows[0]["PETT_EDATE"] != System.DBNull.Value)
				{
					_currentPeriodEndDate = (System.DateTime) ds.Tables[0].Rows[0]["PETT_EDATE"];
				}

			}
			// This needs at least two open rows; with one open row the next-period fields keep
			// their defaults or their setter values.
			if(ds.Tables[0].Rows.Count > 1)
			{
				_nextPeriodID = (int)ds.Tables[0].Rows[1]["PETT_ID"];
				if(ds.Tables[0].Rows[1]["PETT_SDATE"] != System.DBNull.Value)
				{
					_nextPeriodStartDate = (System.DateTime) ds.Tables[0].Rows[1]["PETT_SDATE"];
				}
				if(ds.Tables[0].Rows[1]["PETT_EDATE"] != System.DBNull.Value)
				{
					_nextPeriodEndDate = (System.DateTime) ds.Tables[0].Rows[1]["PETT_EDATE"];
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Closes the row whose ID is _currentPeriodID. If that ID is still 0, the update targets
		/// pett_id 0.
		/// </summary>
		public void CloseCurrentPeriod()
		{
			string strCommand;

			strCommand = "declare @today smalldatetime ";
			// The date is sent as a yyyyMMdd string, which the server reads as smalldatetime
			// whatever its language.
			strCommand += "set @today = '" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			strCommand += "update pett set ";
			strCommand += "pett_closeusername='" + CommonUtility.CheckSingleQuotation(User.strUserId) + "', ";
			strCommand += "pett_closedate=@today ";
			strCommand += "where pett_id=" + _currentPeriodID;

			_m_dbComp.ExcuteSqlNonQuery(strCommand);
		}

		public void OpenPreviousPeriod()
		{
			string strCommand;

			// Clears the close user and close date of _lastPeriodID. A fresh load then lists that
			// row among the open ones, first in order if it has the earliest start.
			strCommand = "update pett set pett_closeusername=null, pett_closedate=null ";
			strCommand += "where pett_id=" + _lastPeriodID;

			_m_dbComp.ExcuteSqlNonQuery(strCommand);
		}

		/// <summary>
		/// Both next-period dates must lie within the range of smalldatetime, which starts in 1900,
		/// before this is called. The MinValue defaults fall outside that range.
		/// </summary>
		public void InsertNextPeriod()
		{
			string strCommand;

			strCommand = "declare @startDate smalldatetime ";
			strCommand += "set @startDate = '" + _nextPeriodStartDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			strCommand += "declare @endDate smalldatetime ";
			strCommand += "set @endDate = '" + _nextPeriodEndDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			strCommand += "insert into pett (pett_sdate, pett_edate, pett_setupusername) ";
			strCommand += "values (@startDate, @endDate, '" + CommonUtility.CheckSingleQuotation(User.strUserId) + "')";

			_m_dbComp.ExcuteSqlNonQuery(strCommand);
		}

		/// <summary>
		/// BETWEEN includes both ends, so a date equal to pett_sdate or pett_edate matches.
		/// </summary>
		public int GetOpenPeriodId(DateTime date)
		{
			DataSet ds;

			string strCommand;

			strCommand = "DECLARE @date SMALLDATETIME ";
			strCommand += "SET @date = '" + date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			strCommand += "SELECT * FROM PETT ";
			strCommand += "WHERE pett_closedate is null and @date BETWEEN pett_sdate AND pett_edate";

			ds = _m_dbComp.GetDataSet(strCommand, "PETT");

			// This is reached only when exactly one open period contains the date. Zero matches or
			// overlapping open periods both return 0.
			if(ds.Tables["PETT"].Rows.Count == 1)
			{
				return (int)ds.Tables["PETT"].Rows[0]["PETT_ID"];
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// bClosed is cleared first, so a return of 0 always comes with bClosed false.
		/// </summary>
		public int GetPeriodId(DateTime date, ref bool bClosed)
		{
			bClosed = false;

			DataSet ds;

			string strCommand;

			strCommand = "DECLARE @date SMALLDATETIME ";
			strCommand += "SET @date = '" + date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
			strCommand += "SELECT * FROM PETT ";
			strCommand += "WHERE @date BETWEEN pett_sdate AND pett_edate";

			ds = _m_dbComp.GetDataSet(strCommand, "PETT");

			// Closed periods are included here, so a date in a closed period returns its ID and
			// sets bClosed to true.
			if(ds.Tables["PETT"].Rows.Count == 1)
			{
				if(ds.Tables["PETT"].Rows[0]["PETT_CLOSEDATE"] != System.DBNull.Value)
				{
					bClosed = true;
				}
				return (int)ds.Tables["PETT"].Rows[0]["PETT_ID"];
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Unlike the overload above, this scans the open rows in memory and returns the first one
		/// containing the date, even if others overlap. The casts need PETT_SDATE and PETT_EDATE to
		/// be non-null in every open row.
		/// </summary>
		public int GetOpenPeriodId(DateTime date, bool bShowMessage)
		{
			DataSet ds;
			int i = 0;

			string strCommand;

			strCommand = "SELECT * FROM PETT ";
			strCommand += "WHERE pett_closedate is null order by pett_sdate, pett_edate";

			ds = _m_dbComp.GetDataSet(strCommand, "PETT");

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				if(date >= (DateTime)dr["PETT_SDATE"] && date <= (DateTime)dr["PETT_EDATE"])
				{
					// i counts the open rows checked before the match. A date inside the second
					// open row gives i = 1, so a warning is shown when bShowMessage is true, but
					// that row's ID is still returned.
					if(i>0)
					{
						if(bShowMessage)
						{
							TxMessageDialog.Show("The date is not in the current accounting period!", 
								"Date Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						}
					}
					return (int)dr["PETT_ID"];
				}
				i++;
			}
			// 0 means that no open period contains the date.
			return 0;
		}
		#endregion
	}
}
