using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	/// <summary>
	/// Wraps one row of the USER table. Loaded rows are cached in the static _USER table, so all
	/// instances share the last user fetched.
	/// </summary>
	public class TxUser
	{
		#region User Private Fields
		/// <summary>
		/// Holds the user code.
		/// </summary>
		private string _code;
		
		/// <summary>
		/// Holds the user's first name.
		/// </summary>
		private string _firstName;
		
		/// <summary>
		/// Holds the user's last name.
		/// </summary>
		private string _lastName;
		
		/// <summary>
		/// Holds the user's password.
		/// </summary>
		private string _password;


		/// <summary>
		/// Determines whether the user should get mail (notify me menu item in main menu).
		/// </summary>
		private bool _mailUser;
		
		/// <summary>
		/// Holds the user's email address.  Used if MailUser is true.
		/// </summary>
		private string _email;
		
		
		/// <summary>
		/// Determines whether the user is allowed to log on or not.
		/// </summary>
		private bool _disabled;
		
		/// <summary>
		/// Determines whether the user is able to see prices.
		/// </summary>
		private bool _pricing;
		
		/// <summary>
		/// Holds the maximum percentage of credits a user is allowed to issue.
		/// </summary>
		private decimal _maxCredit; 
		
		/// <summary>
		/// Toggles the auto mail notify.
		/// </summary>
		private bool _autoMailNotify;
		
		/// <summary>
		/// Toggles the ability to enter notes from the main menu.
		/// </summary>
		private bool _enterNotesFromGlobalInquiry;
		
		/// <summary>
		/// Toggles the ability to email the invoice to everyone.
		/// </summary>
		private bool _emailSystemWide;

		/// <summary>
		/// Toggles the ability to void a ticket.
		/// </summary>
		private bool _voidTicket;

        /// <summary>
        /// Toggles the ability to delete notes.
        /// </summary>
        private bool _bDeleteNotes;

        /// <summary>
        /// Toggles the ability to purge notes.
        /// </summary>
        private bool _bPurgeNotes;

        private bool _bStartBillingDate;

        #endregion User Private Fields
        #region User Public Properties
        /// <summary>
		/// Gets the user code.  Read only.
		/// </summary>
		public string Code
		{
			get	{	return _code; }
		}
		
		/// <summary>
		/// Gets the user's first name.  Read only.
		/// </summary>
		public string FirstName
		{
			get	{	return _firstName; }
		}
		
		/// <summary>
		/// Gets the user's last name.  Read only.
		/// </summary>
		public string LastName
		{
			get	{	return _lastName; }
		}
		
		/// <summary>
		/// Gets the user's password.  Read only.
		/// </summary>
		public string Password
		{
			get	{	return _password; }
		}
		
		/// <summary>
		/// Determines whether the user should get mail. Read only.
		/// </summary>
		public bool MailUser
		{
			get	{	return _mailUser; }
		}
		
		/// <summary>
		/// Gets the user's email address.  Used if MailUser is true.  Read only.
		/// </summary>
		public string Email
		{
			get	{	return _email; }
		}
		
		/// <summary>
		/// Gets the flag that determines whether the user is allowed to log on or not.  Read only.
		/// </summary>
		public bool Disabled
		{
			get	{	return _disabled; }
		}
		
		/// <summary>
		/// Gets the flag that determines whether the user is able to see prices.  Read only.
		/// </summary>
		public bool Pricing
		{
			get	{	return _pricing; }
		}
		
		/// <summary>
		/// Gets the maximum percentage of credits a user is allowed to issue.  Read only.
		/// </summary>
		public decimal MaxCredit
		{
			get	{	return _maxCredit; }
		}
		
		/// <summary>
		/// Gets the flag that toggles the auto mail notify.  Read only.
		/// </summary>
		public bool AutoMailNotify
		{
			get	{	return _autoMailNotify; }
		}	

		/// <summary>
		/// Gets the flag that that toggles the ability to enter notes from the main menu.  Read only.
		/// </summary>
		public bool EnterNotesFromGlobalInquiry
		{
			get	{	return _enterNotesFromGlobalInquiry; }
		}
		
		/// <summary>
		/// Gets the flag that toggles the ability to email the invoice to everyone.  Read only.
		/// </summary>
		public bool EmailSystemWide
		{
			get	{	return _emailSystemWide; }
		}

		/// <summary>
		/// Gets the flag that toggles the ability to void a ticket.  Read only.
		/// </summary>
		public bool VoidTicket
		{
			get	{	return _voidTicket; }
		}

        /// <summary>
        /// Gets the flag that toggles the ability to purge notes.  Read only.
        /// </summary>
        public bool PurgeNotes
        {
            get { return _bPurgeNotes; }
        }

        /// <summary>
        /// Gets the flag that toggles the ability to delete notes.  Read only.
        /// </summary>
        public bool DeleteNotes
        {
            get { return _bDeleteNotes; }
        }

        /// <summary>
        /// Gets the flag that toggles the ability to set the start billing date.  Read only.
        /// </summary>
        public bool StartBillingDate
        {
            get { return _bStartBillingDate; }
        }
        #endregion User Public Properties

		public static DataTable _USER;
		private SqlDataAdapter _sqlDA_USER;
		private SqlConnection _sqlConn_MELTEREN_DATA;
		private SqlCommand _sqlSelect_USER;
		private Database dbMELTEREN_DATA;
		
		// SETUP LOCK OBJECTS
        private static readonly object userTableLock = new Object();

		public TxUser()
		{
			// USER TABLE LOCK
            lock (userTableLock)
			{
				// Takes the code of the logged-on user from the session-wide User settings.
				_code = User.strUserId;

				// The cached table is reused only when it already holds exactly this user's row.
				// Any other case, including a null or empty table, resets the fields and queries
				// again.
				if (_USER == null || _USER.Rows.Count < 1 || (_USER.Rows.Count > 0 && _USER.Rows[0]["USER_CODE"].ToString() != _code))
				{
					// The reset has to run before the refresh, because PopulateVars leaves email
					// and max credit unchanged when their columns are NULL.
					ResetAllUserInfo();
					RefreshAllUserInfo(_code);
				}
				else
				{
					PopulateVars();
				}
			}
		}
		
		public TxUser(string userCode)
		{
			// USER TABLE LOCK
			lock (userTableLock)
			{
				_code = userCode;

				// This is the same cache test as the parameterless constructor, keyed on the code
				// passed in.
				if (_USER == null || _USER.Rows.Count < 1 || (_USER.Rows.Count > 0 && _USER.Rows[0]["USER_CODE"].ToString() != _code))
				{
					ResetAllUserInfo();
					RefreshAllUserInfo(_code);
				}
				else
				{
					PopulateVars();
				}
			}
		}

		/// <summary>
		/// Builds a user from the values given, with no database access. autoUpdateSiteInfo is
		/// never stored, and delete, purge and start-billing rights keep their default of false.
		/// </summary>
		public TxUser(string code, string firstName, string lastName, string password, 
						bool autoUpdateSiteInfo, bool autoMailNotify, bool enterNotesFromGlobalInquiry,
						bool mailUser, string email, bool disabled, 
						decimal maxCredit, bool pricing)
		{
			_code	= code;
			
			_firstName	= firstName;
			_lastName	= lastName;
			_password	= password;
			
			_autoMailNotify = autoMailNotify;
			_enterNotesFromGlobalInquiry	= enterNotesFromGlobalInquiry;
			
			_mailUser		= mailUser;
			_email			= email;
			_disabled		= disabled;
			_maxCredit		= maxCredit;
			_pricing		= pricing;
			
			_emailSystemWide = false;
			_voidTicket = false;
		}
		
		
		/// <summary>
		/// Replaces the shared _USER table with a fresh query for one user code. A failed fill is
		/// reported to the user and leaves the table empty, so PopulateVars then marks the code
		/// "-1".
		/// </summary>
		private void RefreshAllUserInfo(string userCode)
		{
			_sqlConn_MELTEREN_DATA = new SqlConnection();
			_sqlDA_USER = new SqlDataAdapter();
			_sqlSelect_USER = new SqlCommand();
			_USER = new DataTable();
			
			//Create connection for this query
			dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
			
			_sqlConn_MELTEREN_DATA.ConnectionString = dbMELTEREN_DATA.GetConnection().ConnectionString;
			
			_sqlSelect_USER.Connection = _sqlConn_MELTEREN_DATA;
			_sqlDA_USER.SelectCommand = _sqlSelect_USER;
			
			_sqlSelect_USER.CommandText = "SELECT * FROM [USER] ";
			_sqlSelect_USER.CommandText += "WHERE USER_CODE = @userCode ";
			// A null code is sent as an empty string, so the query still runs and simply matches
			// no row.
			_sqlSelect_USER.Parameters.AddWithValue("@userCode", userCode ?? "");

			try
			{
				_sqlDA_USER.Fill(_USER);
			}
			catch (Exception e)
			{
				TxMessageDialog.Show(e.Message);
			}
			
      		
      		PopulateVars();
		}
		
		private void ResetAllUserInfo()
		{
			_firstName	= "";
			_lastName	= "";
			_password	= "";
			_mailUser	= true;
			_email		= "";
			_disabled	= false;
			_pricing	= true;
			_maxCredit	= 0;
			_autoMailNotify	= true;
			_enterNotesFromGlobalInquiry = true;
			_emailSystemWide = false;
			_voidTicket = false;

            _bDeleteNotes = false;
            _bPurgeNotes = false;
		}
		
		/// <summary>
		/// Copies the first cached row into the fields. The code is set to "-1" when there is no
		/// row or when there are duplicate rows, so callers can tell that no user was loaded.
		/// </summary>
		private void PopulateVars()
		{
			if (_USER.Rows.Count == 0)
			{
				_code		= "-1";
				return;
			}

			if (_USER.Rows.Count > 1)
			{
				TxMessageDialog.Show("Error:  Returned more than one user.  Something is wrong in the database.", "Database Error");
				_code		= "-1";
				return;
			}

			_firstName				= _USER.Rows[0]["USER_FNAME"].ToString();
			_lastName				= _USER.Rows[0]["USER_LNAME"].ToString();
			_password				= _USER.Rows[0]["USER_PASS"].ToString();
			// These direct casts throw if the column holds NULL. Only email and max credit are
			// checked for DBNull first.
			_mailUser				= (bool)_USER.Rows[0]["USER_MAILUSER"];
			
			if (_USER.Rows[0]["USER_EMAIL"] != System.DBNull.Value)
			{
				_email					= _USER.Rows[0]["USER_EMAIL"].ToString();
			}
			
			_disabled				= (bool)_USER.Rows[0]["USER_DISABLED"];
			_pricing				= (bool)_USER.Rows[0]["USER_PRICING"];

			if (_USER.Rows[0]["USER_MAXCREDIT"] != System.DBNull.Value)
			{
				_maxCredit				= (decimal)_USER.Rows[0]["USER_MAXCREDIT"];
			}

			_autoMailNotify				= (bool)_USER.Rows[0]["USER_902"];
			_enterNotesFromGlobalInquiry	= (bool)_USER.Rows[0]["USER_905"];
			
			_emailSystemWide		= (bool)_USER.Rows[0]["USER_EMSW"];
			_voidTicket				= (bool)_USER.Rows[0]["USER_VOID"];

            // The note and billing-date columns are read inside their own try block, so a database
            // without them still loads. If one read fails, the fields after it keep their earlier
            // values.
            try
            {
                _bDeleteNotes = (bool)_USER.Rows[0]["USER_DELETENOTE"];
                _bPurgeNotes = (bool)_USER.Rows[0]["USER_PURGENOTE"];
                _bStartBillingDate = (bool)_USER.Rows[0]["USER_SBILLDTE"];
            }
            catch
            { }
		}

		
		/// <summary>
		/// Gives "Last, First", or an empty string when both names are empty.
		/// </summary>
		public string FullName() 
		{
			if((_lastName + ", " + _firstName) == ", ")
				return ("");
			return (_lastName + ", " + _firstName);
		}
		
		/// <summary>
		/// Gives exactly the same result as FullName.
		/// </summary>
		public string FullNameWithComma()
		{
			if((_lastName + ", " + _firstName) == ", ")
				return ("");
			return (_lastName + ", " + _firstName);
		}

		public void SendMailMessage(TxMailMessage mailMessage)
		{
			mailMessage.SendToUser(this);
		}

		/// <summary>
		/// Returns TRUE if the user exists in the USER table, FALSE if it does not exist
		/// </summary>
		/// <returns>TRUE or FALSE</returns>
		public bool Exists()
		{
			// More than one matching row still counts as existing, after a warning is shown.
			bool result = true;

			Database dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
			// Single quotes are doubled so the code can sit inside the SQL string literal.
			DataView dv = dbMELTEREN_DATA.GetDataView("SELECT * FROM [USER] WHERE USER_CODE = '" + (_code ?? "").Replace("'", "''") + "'", "USER");

			int count = dv.Count;

			if (count == 0)
			{
				result = false;
			}
			else if (count > 1)
			{
				TxMessageDialog.Show("User code '" + _code + "' was found multiple times in the USER table.", "Error: USER Table");
			}

			return result;
		}
	}
}
