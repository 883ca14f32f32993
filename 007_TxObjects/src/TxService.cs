using System;
using System.Windows;
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;
using TxObjects;

namespace TxObjects
{
	/// <summary>
	/// TxService provides access to the service object which includes
	/// the details about end-user service. It is similar to a 
	/// .NET DataReader with added functionality. The TxService includes any
	/// methods related to the maintenance of servicing a customer. The constructor 
	/// allows you to create a empty service object when no data is loaded. This 
	/// constructor does not connect the service object to a specific service. 
	/// The other constructor takes parameters that include the
	/// customer, site and service identification, which automatically populates
	/// the properties of the object.
	/// </summary>
	public class TxService : TxIService
	{
		/// <summary>
		/// CM05_WEEK codes with a meaning of their own; 0 is an on-call service, charged per call.
		/// </summary>
		public enum VolumeScheduleWeek
		{
			PerCall = 0
		}

		#region Properties
		private TxCustomer _customer;
		private TxSite _site;
		private int _number;
		private int _siteNumber;
		private int _custNumber;
		private TxServiceType _type;
		private decimal _containerSize;
		private bool _containerCompacted;
		private decimal _containerQuantity;
		private DateTime _startDate;
		private int _weekCode;
		private string _note1;
		private bool _note1PrintFlag;
		private string _note2;
		private bool _note2PrintFlag;
		private DateTime _stopDate;
		private TxStopServiceReason _stopReason;
		private decimal _maxLiftsPerWeek;
		private TxBillingCycle _billingCycle;
		private bool _printWorkOrderFlag;
		private DateTime _startBillingDate;
		private string _averageCallTime;
		private bool _ownership;
		private TxUOM _unitOfMeasure;
		private DateTime _billedToDate;
		private string _driverNote;
		private DateTime _driverNoteStart;
		private DateTime _driverNoteExpires;
		private bool _poRequiredFlag;
		private int _demurrageDays;
		private decimal _demurrageRate;

		private System.Data.DataTable _cm05;
		private System.Data.SqlClient.SqlDataAdapter _sqlDA_cm05;
		private System.Data.SqlClient.SqlConnection _sqlConn_MELTEREN_COMP;
		private System.Data.SqlClient.SqlCommand _sqlSelect_cm05;
		private Database dbMELTEREN_COMP;

		/// <summary>
		/// A reference to the customer object for the service being examined.
		/// </summary>
		public TxCustomer Customer
		{
			get 
			{
				// The customer always comes from the site, so asking for the customer also builds
				// the site.
				if (_customer == null)
				{
					if (_site == null)
					{
						_site = new TxSite(_custNumber, _siteNumber);
					}
					_customer = _site.Customer;
				}
				return _customer; 
			}
		}
		/// <summary>
		/// A reference to the site object for the service being examined.
		/// </summary>
		public TxSite Site
		{
			get 
			{ 
				if (_site == null)
				{
					_site = new TxSite(_custNumber, _siteNumber); 
				}
				return _site; 
			}
		}
		/// <summary>
		/// The service number.
		/// </summary>
		public int Number
		{
			get { return _number; }
		}
		/// <summary>
		/// The service type object for this service.
		/// </summary>
		public TxServiceType Type
		{
			get { return _type; }
		}
		/// <summary>
		/// The size of the container in yards for this service.
		/// </summary>
		public decimal ContainerSize
		{
			get { return _containerSize; }
		}
		/// <summary>
		/// The flag denoting if the container for this service has been compacted.
		/// </summary>
		public bool ContainerCompacted
		{
			get { return _containerCompacted; }
		}
		/// <summary>
		/// How many containers are being serviced.
		/// </summary>
		public decimal ContainerQuantity
		{
			get { return _containerQuantity; }
		}
        /// <summary>
        /// The date this service was setup.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
        }
		/// <summary>
		/// The week code.
		/// </summary>
		public int WeekCode
		{
			get { return _weekCode; }
			set { _weekCode = value; }
		}
		/// <summary>
		/// Note number 1.
		/// </summary>
		public string Note1
		{
			get { return _note1; }
		}
		/// <summary>
		/// Flag to print the Note 1 on the work order.
		/// </summary>
		public bool Note1PrintFlag
		{
			get { return _note1PrintFlag; }
		}
		/// <summary>
		/// Note number 2.
		/// </summary>
		public string Note2
		{
			get { return _note2; }
		}
		/// <summary>
		/// Flag to print the Note 2 on the work order.
		/// </summary>
		public bool Note2PrintFlag
		{
			get { return _note2PrintFlag; }
		}
		/// <summary>
		/// The date the service was closed.
		/// </summary>
		public System.DateTime StopDate
		{
			get { return _stopDate; }
		}
		/// <summary>
		/// The reason that the service was closed.
		/// </summary>
		public TxStopServiceReason StopReason
		{
			get 
			{ 
				// This is built once from the first loaded row. With no row it is an empty reason,
				// and it stays cached until a refresh clears it.
				if (_stopReason == null)
				{
					if (_cm05 != null && _cm05.Rows.Count > 0)
					{
						_stopReason = new TxStopServiceReason(_cm05.Rows[0]["cm05_ecod"].ToString());
					}
					else
					{
						_stopReason = new TxStopServiceReason();
					}
				}
				return _stopReason; 
			}
		}
		/// <summary>
		/// The maximum number of lifts that this service can be serviced per week.
		/// </summary>
		public decimal MaxLiftsPerWeek
		{
			get { return _maxLiftsPerWeek; }
		}
		/// <summary>
		/// The billing cycle used to define how often this service is billed.
		/// </summary>
		public TxBillingCycle BillingCycle
		{
			get 
			{ 
				// This is built lazily from the loaded row's cycle code, or as an empty cycle when
				// nothing is loaded.
				if (_billingCycle == null)
				{
					if (_cm05 != null && _cm05.Rows.Count > 0)
					{
						_billingCycle = new TxBillingCycle(_cm05.Rows[0]["cm05_cycl"].ToString());
					}
					else
					{
						_billingCycle = new TxBillingCycle();
					}
				}
				return _billingCycle; 
			}
		}
		/// <summary>
		/// Flag that determines if a work order is to be printed.
		/// </summary>
		public bool PrintWorkOrderFlag
		{
			get {  return _printWorkOrderFlag; }
		}
		/// <summary>
		/// Flag that determines if a PO# is required for invoicing.
		/// </summary>
		public bool PORequiredFlag
		{
			get { return _poRequiredFlag; }
		}
		/// <summary>
		/// The date to start billing for this service.
		/// </summary>
		public System.DateTime StartBillingDate
		{
			get {  return _startBillingDate; }
		}
		/// <summary>
		/// The average call time in minutes for this service.
		/// </summary>
		public string AverageCallTime
		{
			get {  return _averageCallTime; }
		}
		/// <summary>
		/// Flag that determines who owns the container for this service.
		/// </summary>
		public bool Ownership
		{
			get {  return _ownership; }
		}
		/// <summary>
		/// Unit of measure.
		/// </summary>
		public TxUOM UnitOfMeasure
		{
			get
			{ 
				// This is built lazily from the loaded row's unit code, or as an empty unit when
				// nothing is loaded.
				if (_unitOfMeasure == null)
				{
					if (_cm05 != null && _cm05.Rows.Count > 0)
					{
						_unitOfMeasure = new TxUOM(_cm05.Rows[0]["cm05_uom"].ToString());
					}
					else
					{
						_unitOfMeasure = new TxUOM();
					}
				}
				return _unitOfMeasure; 
			}
		}
		/// <summary>
		/// The date that the service has been invoiced to / billed to.
		/// </summary>
		public System.DateTime BilledToDate
		{
			get {  return _billedToDate; }
		}
		/// <summary>
		/// Number of containers assigned to this service.
		/// </summary>
		public decimal NumberOfContainersAssigned
		{
			// Each read runs a new count query, so the value is never cached.
			get { return _getNumberOfContainersAssigned(); }
		}
		/// <summary>
		/// A note to the driver.
		/// </summary>
		public string DriverNote
		{
			get { return _driverNote; }
		}
		/// <summary>
		/// The first user to be routed with the driver note.
		/// </summary>
		public System.DateTime DriverNoteStart
		{
			get { return _driverNoteStart; }
		}
		/// <summary>
		/// User specified date that the note expires.
		/// </summary>
		public System.DateTime DriverNoteExpires
		{
			get { return _driverNoteExpires; }
		}
		/// <summary>
		/// Number of days allowed before demurrage is charged.
		/// </summary>
		public int DemurrageDays
		{
			get { return _demurrageDays; }
		}
		/// <summary>
		/// The demurrage rate.
		/// </summary>
		public decimal DemurrageRate
		{
			get { return _demurrageRate; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a default service object.
		/// </summary>
		public TxService()
		{
			// -1 marks an object that is not tied to any service row.
			_number = -1;

			_sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			_sqlDA_cm05 = new System.Data.SqlClient.SqlDataAdapter();
			_sqlSelect_cm05 = new System.Data.SqlClient.SqlCommand();
			dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

			// 
			// _cm05SelectCommand
			// 
			this._sqlSelect_cm05.Connection = this._sqlConn_MELTEREN_COMP;

			// Only the connection string is copied. The adapter opens its own connection when it
			// fills.
			this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

			// 
			// _cm05DataAdapter
			// 
			this._sqlDA_cm05.SelectCommand = this._sqlSelect_cm05;
		}
		/// <summary>
		/// A constructor that accepts a customer, site and service identifier to set the properties of this object.
		/// </summary>
		/// <param name="custNum">The customer number.</param>
		/// <param name="siteNum">The site number.</param>
		/// <param name="serviceNum">The service number.</param>
		public TxService(int custNum, int siteNum, int serviceNum)
		{
			_number = serviceNum;
			_siteNumber = siteNum;
			_custNumber = custNum;


			_sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			_sqlDA_cm05 = new System.Data.SqlClient.SqlDataAdapter();
			_sqlSelect_cm05 = new System.Data.SqlClient.SqlCommand();
			dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

			// 
			// _cm05SelectCommand
			// 
			this._sqlSelect_cm05.Connection = this._sqlConn_MELTEREN_COMP;

			this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

			// 
			// _cm05DataAdapter
			// 
			this._sqlDA_cm05.SelectCommand = this._sqlSelect_cm05;

			// Loading happens only after the adapter and command are wired, because
			// RefreshAllServiceInfo sets the command text and fills through them.
			RefreshAllServiceInfo(custNum, siteNum, serviceNum);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Gets the number of lifts that are being serviced each week.
		/// </summary>
        /// <param name="lExcludeRoute">The route number to exclude.</param>
		/// <returns></returns>
        private decimal _CalculateLiftsPerWeek(long lExcludeRoute)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strCommand;
            // 0 means no route is excluded.
            if (lExcludeRoute == 0)
            {
                strCommand = "SELECT sum(rm02_qty) as Sum" +
                    " FROM RM02 WHERE rm02_cust = " + _custNumber.ToString()
                    + " AND rm02_site = " + _siteNumber.ToString()
                    + " AND rm02_serv = " + _number.ToString();
            }
            else
            {
                strCommand = "SELECT sum(rm02_qty) as Sum" +
                    " FROM RM02 WHERE rm02_cust = " + _custNumber.ToString()
                    + " AND rm02_site = " + _siteNumber.ToString()
                    + " AND rm02_serv = " + _number.ToString()
                    + " AND rm02_numb != " + lExcludeRoute.ToString();
            }
            DataView dv = db.GetDataView(strCommand, "rm02");
            decimal dLifts = 0;
            // SUM over no rows gives NULL, which reads as an empty string here, so the result
            // stays 0.
            if (dv.Count != 0 && dv[0].Row["Sum"].ToString().Length > 0)
            {
                dLifts = Decimal.Parse(dv[0].Row["Sum"].ToString());
            }
			return dLifts;
		}
		/// <summary>
		/// Resets the service with default values.
		/// </summary>
		private void ResetAllServiceInfo()
		{
			_type = new TxServiceType();
			_containerSize = 0.00M;
			_containerCompacted = false;
			_containerQuantity = 0.00M;
			_startDate = DateTime.MinValue;
			_weekCode = 0;
			_note1 = "";
			_note1PrintFlag = false;
			_note2 = "";
			_note2PrintFlag = false;
			_stopDate = DateTime.MinValue;
			_stopReason = null;
			_maxLiftsPerWeek = 0.00M;
			_billingCycle = null;
			_printWorkOrderFlag = false;
			_startBillingDate = DateTime.MinValue;
			_averageCallTime = "";
			_ownership = false;
			_unitOfMeasure = null;
			_billedToDate = DateTime.MinValue;
			_customer = null;
			_site = null;
			_poRequiredFlag = false;
			_driverNote = "";
			_driverNoteStart = DateTime.MinValue;
			_driverNoteExpires = DateTime.MinValue;
			_demurrageDays = 0;
			_demurrageRate = 0.00M;
		}
		/// <summary>
		/// Gets the number of containers assigned that are currently active.
		/// </summary>
		/// <returns></returns>
		private decimal _getNumberOfContainersAssigned()
		{
			decimal result = 0;
			string sql = String.Format("SELECT COUNT( * ) FROM ci02 " 
				+ "WHERE CI02_UDATE IS NULL AND CI02_CUST = {0} " 
				+ " AND CI02_SITE = {1} AND CI02_SERV = {2}", _custNumber, Site.Number, Number);
			Database containerData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			try
			{
				// COUNT returns an int, which is unboxed and then widened. A failed query shows a
				// message and leaves the result at 0.
				result = System.Convert.ToDecimal((int)(containerData.GetDataView(sql, "ci02")[0][0]));
			}
			catch
			{
				MessageDialogs.TxMessageDialog.Show("The database object sql command did not complete successfully.", "Database Error");
			}

			return result;
		}
		/// <summary>
		/// Doubles the single quotes of a value that is placed inside a quoted SQL literal.
		/// </summary>
		/// <param name="value">The value to escape.</param>
		/// <returns>The escaped value, or an empty string for null.</returns>
		private static string EscapeSql(string value)
		{
			// Null becomes an empty string, so the literal stays valid SQL.
			return value == null ? "" : value.Replace("'", "''");
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads all of the properties of the service from the database.
		/// </summary>
		/// <param name="custNum">The customer number.</param>
		/// <param name="siteNum">The site number.</param>
		/// <param name="serviceNum">The service number.</param>
		public void RefreshAllServiceInfo(int custNum, int siteNum, int serviceNum)
		{
			// Every cached value is cleared first, so a failed or empty load leaves defaults
			// rather than the previous service's values.
			ResetAllServiceInfo();
			_cm05 = new DataTable();
			// The command text is built before the key check, and the numbers are stored even when
			// invalid, so RefreshServiceFromDatabase reloads with the same keys.
			_sqlSelect_cm05.CommandText = "SELECT * FROM CM05 WHERE CM05_CUST = " + custNum
				+ " AND CM05_SITE = " + siteNum
				+ " AND CM05_SERV = " + serviceNum + " ";
			_custNumber = custNum;
			_siteNumber = siteNum;
			_number = serviceNum;
			// Any key of zero or less skips the query and marks the object as not loaded with -1.
			if (custNum <= 0 || siteNum <= 0 || serviceNum <= 0)
			{
				_number = -1;
				return;
			}
			try
			{
				// A fill error only shows a message. The empty table then falls through to the
				// not-found path below.
				_sqlDA_cm05.Fill(_cm05);
			}
			catch (Exception ex)
			{
				MessageDialogs.TxMessageDialog.Show(ex.Message);
			}
			if (_cm05.Rows.Count == 0)
			{
				_number = -1;
				return;
			}
			// Duplicate rows are treated as not found, and none of their fields are loaded.
			if (_cm05.Rows.Count > 1)
			{
				MessageDialogs.TxMessageDialog.Show("Error:  Returned more than one service.  Something is wrong in the database.", "Database Error");
				_number = -1;
				return;
			}

			DataRow row = _cm05.Rows[0];
			_type = new TxServiceType(row["cm05_type"].ToString());
			// Each nullable column keeps the default set by ResetAllServiceInfo when it is DBNull.
			if (row["cm05_size"] != DBNull.Value)
			{
				_containerSize = (decimal)row["cm05_size"];
			}
			if (row["cm05_comp"] != DBNull.Value)
			{
				_containerCompacted = (bool)row["cm05_comp"];
			}
			if (row["cm05_qty"] != DBNull.Value)
			{
				_containerQuantity = (decimal)row["cm05_qty"];
			}
			if (row["cm05_sdte"] != DBNull.Value)
			{
				_startDate = (DateTime)row["cm05_sdte"];
			}
			if (row["cm05_week"] != DBNull.Value)
			{
				_weekCode = (int)row["cm05_week"];
			}
			_note1 = row["cm05_not1"].ToString();
			if (row["cm05_prt1"] != DBNull.Value)
			{
				_note1PrintFlag = (bool)row["cm05_prt1"];
			}
			_note2 = row["cm05_not2"].ToString();
			if (row["cm05_prt2"] != DBNull.Value)
			{
				_note2PrintFlag = (bool)row["cm05_prt2"];
			}
			if (row["cm05_edte"] != DBNull.Value)
			{
				_stopDate = (DateTime)row["cm05_edte"];
			}
			// This is reset so the lazy StopReason getter rebuilds the reason from the newly
			// loaded row.
			_stopReason = null;
			if (row["cm05_maxl"] != DBNull.Value)
			{
				_maxLiftsPerWeek = (decimal)row["cm05_maxl"];
			}
			if (row["cm05_demdays"] != DBNull.Value)
			{
				_demurrageDays = (int)row["cm05_demdays"];
			}
			if (row["cm05_demrate"] != DBNull.Value)
			{
				_demurrageRate = (decimal)row["cm05_demrate"];
			}
			// This is reset so the BillingCycle getter reads the new row's cycle code.
			_billingCycle = null;
			if (row["cm05_w_o"] != DBNull.Value)
			{
				_printWorkOrderFlag = (bool)row["cm05_w_o"];
			}
			if (row["cm05_poreq"] != DBNull.Value)
			{
				_poRequiredFlag = (bool)row["cm05_poreq"];
			}
			if (row["cm05_bdte"] != DBNull.Value)
			{
				_startBillingDate = (DateTime)row["cm05_bdte"];
			}
			_averageCallTime = row["cm05_avgt"].ToString();
			if (row["cm05_cown"] != DBNull.Value)
			{
				_ownership = (bool)row["cm05_cown"];
			}
			// This is reset so the UnitOfMeasure getter reads the new row's code.
			_unitOfMeasure = null;
			if (row["cm05_billtodt"] != DBNull.Value)
			{
				_billedToDate = (DateTime)row["cm05_billtodt"];
			}
			if (row["cm05_drivernote"] != DBNull.Value)
			{
				_driverNote = (string)row["cm05_drivernote"];
			}
			if (row["cm05_drivernotestart"] != DBNull.Value)
			{
				_driverNoteStart = (DateTime)row["cm05_drivernotestart"];
			}
			if (row["cm05_drivernoteexpires"] != DBNull.Value)
			{
				_driverNoteExpires = (DateTime)row["cm05_drivernoteexpires"];
			}
		}
		/// <summary>
		/// Gets the next service for the customer.
		/// </summary>
		/// <returns>The next service that the customer has.</returns>
		public int GetNextService()
		{
			int serviceNumber = -1;

			return serviceNumber;
		}
		/// <summary>
		/// Gets the next service for the customer that is active.
		/// </summary>
		/// <returns>The next service that the customer has that is active.</returns>
		public int GetNextActiveService()
		{
			int serviceNumber = -1;

			return serviceNumber;
		}
		/// <summary>
		/// Gets the before service for the customer.
		/// </summary>
		/// <returns></returns>
		public int GetPreviousService()
		{
			int serviceNumber = -1;

			return serviceNumber;
		}
		/// <summary>
		/// Gets the before service for the customer that is active.
		/// </summary>
		/// <returns></returns>
		public int GetPreviousActiveService()
		{
			int serviceNumber = -1;

			return serviceNumber;
		}
		/// <summary>
		/// Gets the date of the next service.
		/// </summary>
		public System.DateTime GetNextServiceDate()
		{
            System.DateTime date = DateTime.Now;

			return date;
		}
		/// <summary>
		/// Gets the total lifts per week for this service.
		/// </summary>
		/// <returns>The number of lifts per week.</returns>
        public decimal CalculateLiftsPerWeek()
        {
            return _CalculateLiftsPerWeek(0);
		}
		/// <summary>
		/// Gets the total lifts per week for this service.
		/// </summary>
        /// <param name="lExcludeRoute">The route number to exclude.</param>
		/// <returns>The number of lifts per week.</returns>
        public decimal CalculateLiftsPerWeek(long lExcludeRoute)
        {
            return _CalculateLiftsPerWeek(lExcludeRoute);
		}
        /// <summary>
        /// Gets a value indicating whether more lifts can be serviced.
        /// </summary>
        /// <param name="dAddLifts">The additional lifts that will be added.</param>
        /// <returns>True if the lifts can be added.  False is the maximum lifts for the service will be exceeded.</returns>
        public bool CanAddLifts(decimal dAddLifts)
        {
            // Reaching exactly the maximum is allowed. With a maximum of 0, any positive addition
            // is refused.
            if (_CalculateLiftsPerWeek(0) + dAddLifts > MaxLiftsPerWeek)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Gets a value indicating whether more lifts can be serviced.
        /// </summary>
        /// <param name="dAddLifts">The additional lifts that will be added.</param>
        /// <param name="lExcludeRoute">The route number to exclude.</param>
        /// <returns>True if the lifts can be added.  False is the maximum lifts for the service will be exceeded.</returns>
        public bool CanAddLifts(decimal dAddLifts, long lExcludeRoute)
        {
            // Lifts on the excluded route are left out, so a route's own quantity can be replaced
            // without counting it twice.
            if (_CalculateLiftsPerWeek(lExcludeRoute) + dAddLifts > MaxLiftsPerWeek)
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// Gets a value indicating whether the service is active on the specified date.
		/// </summary>
		/// <param name="dt">The date to examine.</param>
		/// <returns>True if the service is active.</returns>
		public bool IsServiceActive(DateTime dt)
		{
			// A MinValue stop date means the service never stops. The comparison includes the time
			// of day, so with a midnight stop date any later moment on that day is already
			// inactive.
			if (StopDate > DateTime.MinValue && dt > StopDate)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Gets a value indicating whether the service is active on the specified date.
		/// </summary>
		/// <returns>True if the service is active.</returns>
		public bool IsServiceActive()
		{
			// Uses the current time, so a stop date at midnight makes the service inactive from
			// the start of that day.
			if (StopDate > DateTime.MinValue && DateTime.Now > StopDate)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Determines if this service is to be serviced on need only.
		/// </summary>
		/// <returns>True if the service is to be serviced on call </returns>
		public bool IsServiceOnCall()
		{
			// Week code 0 is the on-call code, the same value GetNextScheduledService reports as
			// on call.
			if (WeekCode == 0)
			{
				return true;
			}
			return false;
		}
        /// <summary>
        /// Determines if the type of this service is in the group of the specified route.
        /// </summary>
        /// <param name="lRoute">The route number to examine.</param>
        /// <returns>True if the service type is in the route's group.</returns>
        public bool IsTypeValid(long lRoute)
        {
            TxRoute route = new TxRoute((int)lRoute);
            return route.InGroup(Type.Code);
        }
        /// <summary>
        /// Determines if this service is setup for a particular charge or is to be routed
        /// to a specific activity code.
        /// </summary>
        /// <param name="strActv">The activity code to check.</param>
        /// <returns>True if the activity code is setup.</returns>
        public bool IsActivitySetup(string strActv)
        {
            // check CM12 or CM19
            if (IsActivitySetupCM12(strActv) || IsActivitySetupCM19(strActv))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Determines if this service is setup for a particular charge or is to be routed
        /// to a specific activity code.
        /// </summary>
        /// <param name="strActv">The activity code to check.</param>
        /// <returns>True if the activity code is setup.</returns>
        public bool IsActivitySetupCM19(string strActv)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strCommand = "SELECT * FROM CM19 WHERE cm19_cust = " + _custNumber.ToString()
                    + " AND cm19_site = " + _siteNumber.ToString()
                    + " AND cm19_serv = " + Number.ToString()
                    + " AND cm19_actv='" + EscapeSql(strActv) + "'";
            DataView dv = db.GetDataView(strCommand, "cm19");
            if (dv.Count != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Determines if this service is setup for a particular charge or is to be routed
        /// to a specific activity code.
        /// </summary>
        /// <param name="strActv">The activity code to check.</param>
        /// <returns>True if the activity code is setup.</returns>
        public bool IsActivitySetupCM19(string strActv, DateTime dtDate)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strCommand = "DECLARE @date SMALLDATETIME SET @date = '" + dtDate.ToShortDateString() + "' SELECT * FROM CM19 WHERE cm19_cust = " + _custNumber.ToString()
                    + " AND cm19_site = " + _siteNumber.ToString()
                    + " AND cm19_serv = " + Number.ToString()
                    + " AND cm19_actv='" + EscapeSql(strActv) + "'"
                    + " AND CM19_EFFD <= @date";
            DataView dv = db.GetDataView(strCommand, "cm19");
            if (dv.Count != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Determines if this service is setup for a particular charge or is to be routed
        /// to a specific activity code.
        /// </summary>
        /// <param name="strActv">The activity code to check.</param>
        /// <returns>True if the activity code is setup.</returns>
        public bool IsActivitySetupCM12(string strActv)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strCommand = "SELECT * FROM cm12 WHERE cm12_cust = " + _custNumber.ToString()
                    + " AND cm12_site = " + _siteNumber.ToString()
                    + " AND cm12_serv = " + Number.ToString()
                    + " AND cm12_actv='" + EscapeSql(strActv) + "'";
            DataView dv = db.GetDataView(strCommand, "cm12");
            if (dv.Count != 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gets the routing queue id based on the service and activity code.
        /// </summary>
        /// <param name="actv">The activity code.</param>
        /// <returns>The routing queue id if the service exists.</returns>
        public int getIDforServiceInRoutingQueue(string actv)
        {
            int id = -1;
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strCommand = "SELECT rm99_id FROM rm99 WHERE rm99_cust = " + _custNumber.ToString()
                    + " AND rm99_site = " + _siteNumber.ToString()
                    + " AND rm99_serv = " + Number.ToString()
                    + " AND rm99_actv='" + EscapeSql(actv) + "'";
            DataView dv = db.GetDataView(strCommand, "rm99");
            // Only the first matching queue row's id is returned. -1 means no row matched.
            if (dv.Count != 0)
            {
                id = Convert.ToInt32(dv[0][0]);
            }
            return id;
        }
		/// <summary>
		/// Determines if the service exists.
		/// </summary>
		/// <param name="custNum">The customer number.</param>
		/// <param name="siteNum">The site number.</param>
		/// <param name="servNum">The service number.</param>
		/// <returns>True if the service exists.</returns>
		public static bool ServiceExists(int custNum, int siteNum, int servNum)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			string strComm = String.Format("SELECT * FROM cm05 WHERE ( CM05_CUST = {0} ) AND ( CM05_SITE = {1} ) AND ( CM05_SERV = {2} ) ", custNum, siteNum, servNum);
			DataView dv = db.GetDataView(strComm, "cm05");
			// More than one row shows a message and returns false, the same answer as no row.
			if (dv.Count == 0)
			{
				return false;
			}
			else if (dv.Count == 1)
			{
				return true;
			}
			else
			{
				MessageDialogs.TxMessageDialog.Show("Something is wrong in the database in 'CM05'. Query returned " + dv.Count + " records.", "Error In Database");
				return false;
			}
		}
		/// <summary>
		/// Determines the next service date base on the service setup in
		/// the TxService object.
		/// </summary>
		/// <param name="routeNumber">The route day the service
		/// falls on.</param>
		/// <returns>The next service date.</returns>
		public System.DateTime GetNextScheduledService(int routeNumber)
		{
			// -1 marks a service that was never loaded, or whose keys were invalid or missing. See
			// RefreshAllServiceInfo.
			if (this.Number == -1)
			{
				MessageDialogs.TxMessageDialog.Show("The service you have created does not exist."
					, "Invalid Service");
				return DateTime.MinValue;
			}
			// A start date more than one day ahead returns the start date itself after the
			// message. Callers cannot tell this apart from a real schedule date except by
			// comparing it with StartDate.
			if (this.StartDate > DateTime.Today.AddDays(1))
			{
				MessageDialogs.TxMessageDialog.Show("The service you have selected has not started yet."
					, "Service Not Started");
				return this.StartDate;
			}
			// A stop date of today still counts as running. Only a stop date before today is
			// reported as stopped, and that case also returns the start date.
			if (this.StopDate != DateTime.MinValue && this.StopDate < DateTime.Today)
			{
				MessageDialogs.TxMessageDialog.Show("The service you have selected has been stopped."
					, "Service Stopped");
				return this.StartDate;
			}
			DateTime firstDate = this.StartDate;
			// DayOfWeek runs from Sunday = 0 to Saturday = 6, so Sunday is moved to 7 below. That
			// gives Monday = 1 through Sunday = 7, the same numbering as the thousands digit of a
			// route number.
			int dayOfWeek = firstDate.DayOfWeek.GetHashCode();
			if (dayOfWeek == 0)
			{
				dayOfWeek = 7;
			}
			// The thousands digit of the route number is the route's weekday. For example, route
			// 3005 / 1000 = 3, which is Wednesday.
			if (dayOfWeek != (routeNumber / 1000))
			{
				// This moves the first date onto the route's weekday within the same
				// Monday-to-Sunday week, and it can land before StartDate. For example, a Friday
				// start (5) on route 3005 gives AddDays(3 - 5), so the first date is the Wednesday
				// two days earlier.
				firstDate = this.StartDate.AddDays((routeNumber / 1000) - dayOfWeek);
			}
			DateTime nextDate = firstDate;
			// This steps forward only while the candidate is in the past. A first date of today or
			// later is returned as it is, with no week code logic applied.
			while (nextDate.Date < DateTime.Today)
			{
                if (this.WeekCode == 0)
                {
                    MessageDialogs.TxMessageDialog.Show("The service you have selected has been set to be an 'On Call' service."
                		, "On Call Service");
                	return this.StartDate;
                }
                else if (WeekCode >= 1 && WeekCode <= 90)
                {
                    // Codes 1 to 90 step by whole weeks. For example, code 2 adds 14 days per pass
                    // until the date reaches today.
                    nextDate = nextDate.AddDays(WeekCode * 7);
                }
                else if (WeekCode >= 91 && WeekCode <= 94)
                {
                    // first, second, third, or fourth day of the month
                    int weekOfMonth = WeekCode - 90;
                    DayOfWeek startDayOfWeek = this._startDate.DayOfWeek;

                    // Our target starts this month...
                    DateTime monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

                    // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                    while (monthToInspect.DayOfWeek != startDayOfWeek)
                    {
                        monthToInspect = monthToInspect.AddDays(1);
                    }

                    // Determine the appropriate week of the month
                    nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));

                    // If our next date is in the past, we need to adjust the target month by +1
                    if (nextDate.Date < DateTime.Today)
                    {
                        // Our target starts next month...
                        monthToInspect = monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);

                        // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                        while (monthToInspect.DayOfWeek != startDayOfWeek)
                        {
                            monthToInspect = monthToInspect.AddDays(1);
                        }

                        // Determine the appropriate week of the month
                        nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));
                    }
                }
                else if (WeekCode == 95)
                { 
                    // first and third day of the month
                    int weekOfMonth = 1;
                    int weekOfMonth2 = 3;
                    DayOfWeek startDayOfWeek = this._startDate.DayOfWeek;

                    // Our target starts this month...
                    DateTime monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

                    // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                    while (monthToInspect.DayOfWeek != startDayOfWeek)
                    {
                        monthToInspect = monthToInspect.AddDays(1);
                    }

                    // Determine the appropriate week of the month
                    nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));

                    // Code 95 targets the first and third occurrence of the start weekday. The
                    // third occurrence decides the month: if it has passed, the first occurrence
                    // of next month is used.
                    DateTime nextDate2 = monthToInspect.AddDays(7 * (weekOfMonth2 - 1));
                    // If our next date is in the past, we need to adjust the target month by +1
                    if (nextDate2.Date < DateTime.Today)
                    {
                        // Our target starts next month...
                        monthToInspect = monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);

                        // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                        while (monthToInspect.DayOfWeek != startDayOfWeek)
                        {
                            monthToInspect = monthToInspect.AddDays(1);
                        }

                        // Determine the appropriate week of the month
                        nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));
                    }
                    else if (nextDate.Date < DateTime.Today)
                    {
                        nextDate = nextDate2;
                    }
                }
                else if (WeekCode == 96)
                { 
                    // second and fourth day of the month
                    int weekOfMonth = 2;
                    int weekOfMonth2 = 4;
                    DayOfWeek startDayOfWeek = this._startDate.DayOfWeek;

                    // Our target starts this month...
                    DateTime monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

                    // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                    while (monthToInspect.DayOfWeek != startDayOfWeek)
                    {
                        monthToInspect = monthToInspect.AddDays(1);
                    }

                    // Determine the appropriate week of the month
                    nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));

                    // Code 96 follows the same rule as code 95, with the second and fourth
                    // occurrences.
                    DateTime nextDate2 = monthToInspect.AddDays(7 * (weekOfMonth2 - 1));
                    // If our next date is in the past, we need to adjust the target month by +1
                    if (nextDate2.Date < DateTime.Today)
                    {
                        // Our target starts next month...
                        monthToInspect = monthToInspect = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);

                        // Adjust the month to inspect so that the first day of the month is the target day of the week (i.e. Tuesday)
                        while (monthToInspect.DayOfWeek != startDayOfWeek)
                        {
                            monthToInspect = monthToInspect.AddDays(1);
                        }

                        // Determine the appropriate week of the month
                        nextDate = monthToInspect.AddDays(7 * (weekOfMonth - 1));
                    }
                    else if (nextDate.Date < DateTime.Today)
                    {
                        nextDate = nextDate2;
                    }
                }
                else if (WeekCode == 97)
                {
                    // 364 days is exactly 52 weeks, so the weekday stays the same from year to
                    // year.
                    nextDate = nextDate.AddDays(364); // Weekly on the 52 anniversary
                }
                else if (WeekCode == 98)
                {
                    // 728 days is exactly 104 weeks, which also keeps the weekday.
                    nextDate = nextDate.AddDays(728); // Weekly on the 104 anniversary
                }
                else
                {
                    // Any other code has no week restriction in IsDateInServiceSchedule, so every
                    // route day matches.
                    nextDate = nextDate.AddDays(7);
                }
            }
			return nextDate.Date;
		}
		/// <summary>
		/// Determines if a date is in a service schedule.
		/// </summary>
		/// <param name="date">The date to check for in the service schedule.</param>
		/// <returns>True if the date is a service day.</returns>
		public bool IsDateInServiceSchedule(DateTime date)
		{
			// Reading Customer and Site here may build them from the database on first use.
			return IsDateInServiceSchedule(date, this.StartDate, this.Customer.ClosedDate, 
				this.Customer.SuspendDate, this.Site.ClosedDate, this.Site.SuspendDate,
				this.StopDate, this.WeekCode, this.Customer.ReinstateDate, this.Site.ReinstateDate);
		}
		/// <summary>
		/// Determines if a date is in a service schedule by examining all of the parameters
		/// of a scheduled service.
		/// </summary>
		/// <param name="dateToCheck">The date to test.</param>
		/// <param name="serviceStartDate">The date that the service was started.</param>
        /// <param name="custClosedDate">The date that the customer was closed (if it applies).</param>
        /// <param name="custSuspendDate">The date the customer was suspended (if it applies).</param>
        /// <param name="siteClosedDate">The date the site was closed (if it applies).</param>
        /// <param name="siteSuspendDate">The date the site was suspended (if it applies).</param>
        /// <param name="serviceStopDate">The date the service was stopped (if it applies).</param>
        /// <param name="weekCode">The week code that determines the schedule of service routing.</param>
        /// <param name="custReinsDate">The date the customer was reinstated (if it applies).</param>
        /// <param name="siteReinsDate">The date the site was reinstated (if it applies).</param>
		/// <returns>True if the date is in the schedule.</returns>
		public static bool IsDateInServiceSchedule(DateTime dateToCheck, DateTime serviceStartDate, 
            DateTime custClosedDate, DateTime custSuspendDate, 
            DateTime siteClosedDate, DateTime siteSuspendDate, 
            DateTime serviceStopDate, int weekCode, DateTime custReinsDate, DateTime siteReinsDate)
		{
			bool result = true;

            bool bSiteSuspended = false;
            bool bCustSuspended = false;

            #region bSuspendedStatusChecks
            // A customer counts as suspended only strictly after the suspend date and, when a
            // reinstate date is set, strictly before it. The suspend day and the reinstate day
            // both stay in the schedule. DateTime.MinValue means the date is not set.
            if (custSuspendDate != DateTime.MinValue && dateToCheck > custSuspendDate)
            {
                if (custReinsDate != DateTime.MinValue)
                {
                    if (dateToCheck < custReinsDate)
                    {
                        bCustSuspended = true;
                    }
                }
                else
                {
                    bCustSuspended = true;
                }
            }
            // Sites follow the same suspension rule as customers, using the site's own suspend and
            // reinstate dates.
            if (siteSuspendDate != DateTime.MinValue && dateToCheck > siteSuspendDate)
            {
                if (siteReinsDate != DateTime.MinValue)
                {
                    if (dateToCheck < siteReinsDate)
                    {
                        bSiteSuspended = true;
                    }
                }
                else
                {
                    bSiteSuspended = true;
                }
            }
            #endregion

			// Closed and stop dates are compared strictly, so the closing day itself is still a
			// service day. A MinValue start date lets any date pass the start check.
			if ((serviceStartDate != DateTime.MinValue && serviceStartDate > dateToCheck)
				|| (custClosedDate != DateTime.MinValue && custClosedDate < dateToCheck)
                || (bCustSuspended != false)
				|| (siteClosedDate != DateTime.MinValue && siteClosedDate < dateToCheck)
                || (bSiteSuspended != false)
				|| (serviceStopDate != DateTime.MinValue && serviceStopDate < dateToCheck))
			{
				result = false;
			}
			else if (weekCode > 0 && weekCode < 91)
			{
				// Whole weeks are counted from the Julian day number, and the two dates must sit
				// at the same position in the cycle. For example, with code 3, week 1000 (1000 % 3
				// = 1) and week 1006 (1006 % 3 = 1) match, but week 1005 (1005 % 3 = 0) does not.
				int weeksPassedStart = CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7;
				int weeksPassedCheck = CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7;
				// Code 1 thru 90 means every x weeks
				// just a simple mod will tell if the week the date is on is  
				// off for the route day
				if ((weeksPassedStart % weekCode) != (weeksPassedCheck % weekCode))
				{
					result = false;
				}
				
			}
            else if (weekCode <= 94 && weekCode >= 91)
			{
				// Code 91 - 94 means a specific week of the month
				int weekOfMonth = (dateToCheck.Day - 1) / 7;
				// Code 91 expects week index 0 and code 94 expects week index 3.
				int weekCodeMonthWeek = weekCode - 91;
				if (weekOfMonth != weekCodeMonthWeek)
				{
					result = false;
				}
			}
			else if (weekCode == 95)
			{ 
				// first and third week of the month
				int weekOfMonth = (dateToCheck.Day - 1) / 7;
				// Code 95 accepts days 1-7 and 15-21.
				if (weekOfMonth == 0 || weekOfMonth == 2)
				{
					// result is ok
				}
				else
				{
					result = false;
				}
			}
			else if (weekCode == 96)
			{ 
				// second and fourth week of the month
				int weekOfMonth = (dateToCheck.Day - 1) / 7;
				// Code 96 accepts days 8-14 and 22-28.
				if (weekOfMonth == 1 || weekOfMonth == 3)
				{
					// result is ok
				}
				else
				{
					result = false;
				}
			}
			else if (weekCode == 97)
			{
				// Weekly on the 52 anniversary
				int result1 = (CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7) % 52;
                int result2 = (CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7) % 52;
				if (result1 != result2)
				{
					result = false;
				}
			}
			else if (weekCode == 98)
			{
				// Weekly on the 104 anniversary
                int result1 = (CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7) % 104;
				int result2 = (CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7) % 104;
				if (result1 != result2)
				{
					result = false;
				}
			}

			return result;
		}
		/// <summary>
		/// Determines if a date is in a service schedule.
		/// </summary>
		/// <param name="date">The date to check for in the service schedule.</param>
		/// <returns>The weekc code as a description if the date is a service day.</returns>
		public string IsDateInScheduledService(DateTime date)
		{
			// Reading Customer and Site here may also build them on first use.
			return IsDateInScheduledService(date, this.StartDate, this.Customer.ClosedDate, 
				this.Customer.SuspendDate, this.Site.ClosedDate, this.Site.SuspendDate,
				this.StopDate, this.WeekCode);
		}
		/// <summary>
		/// Determines if a date is in a service schedule by examining all of the parameters
		/// of a scheduled service.
		/// </summary>
		/// <param name="serviceStartDate">The date that the service was started.</param>
		/// <param name="weekCode">The week code that determines the schedule of service routing.</param>
		/// <returns>True if the date is in the schedule.</returns>
		public static string IsDateInScheduledService(DateTime dateToCheck, DateTime serviceStartDate, 
			DateTime custClosedDate, DateTime custSuspendDate, DateTime siteClosedDate, DateTime siteSuspendDate,
			DateTime serviceStopDate, int weekCode)
		{
			// Unlike the boolean version, this one ignores reinstate dates, so any date after a
			// suspend date reads as suspended. The checks run in this order, and the first one
			// that fails gives the returned text.
			string result = "YES";

			// "YES" is returned only when every check passes.
			if (serviceStartDate != DateTime.MinValue && serviceStartDate > dateToCheck)
			{
				result = "BEFORE SERVICE START";
			}
			else if (custClosedDate != DateTime.MinValue && custClosedDate < dateToCheck)
			{
				result = "CUSTOMER CLOSED";
			}
			else if (custSuspendDate != DateTime.MinValue && custSuspendDate < dateToCheck)
			{
				result = "CUSTOMER SUSPENDED";
			}
			else if (siteClosedDate != DateTime.MinValue && siteClosedDate < dateToCheck)
			{
				result = "SITE CLOSED";
			}
			else if (siteSuspendDate != DateTime.MinValue && siteSuspendDate < dateToCheck)
			{
				result = "SITE SUSPENDED";
			}
			else if (serviceStopDate != DateTime.MinValue && serviceStopDate < dateToCheck)
			{
				result = "SERVICE STOPPED";
			}
			else if (weekCode > 0 && weekCode < 91)
			{
				int weeksPassedStart = CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7;
				int weeksPassedCheck = CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7;
				// Code 1 thru 90 means every x weeks
				// just a simple mod will tell if the week the date is on is  
				// off for the route day
				if ((weeksPassedStart % weekCode) != (weeksPassedCheck % weekCode))
				{
					result = "OFF WEEK";
				}
				
			}
			else if (weekCode >= 91 && weekCode < 95)
			{
				// Code 91 - 94 means a specific week of the month
				int weekOfMonth = (dateToCheck.Day -1) / 7;
				int weekCodeMonthWeek = weekCode - 91;
				if (weekOfMonth != weekCodeMonthWeek)
				{
					result = "OFF WEEK";
				}
			}
			else if (weekCode == 95)
			{ 
				// first and third week of the month
				int weekOfMonth = (dateToCheck.Day - 1) / 7;
				if (weekOfMonth == 0 || weekOfMonth == 2)
				{
					// result is ok
				}
				else
				{
					result = "OFF WEEK";
				}
			}
			else if (weekCode == 96)
			{ 
				// second and fourth week of the month
				int weekOfMonth = (dateToCheck.Day - 1) / 7;
				if (weekOfMonth == 1 || weekOfMonth == 3)
				{
					// result is ok
				}
				else
				{
					result = "OFF WEEK";
				}
			}
			else if (weekCode == 97)
			{
				// Weekly on the 52 anniversary
				int result1 = (CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7) % 52;
				int result2 = (CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7) % 52;
				if (result1 != result2)
				{
					result = "OFF WEEK";
				}
			}
			else if (weekCode == 98)
			{
				// Weekly on the 104 anniversary
				int result1 = (CommonUtility.ConvertGregorianToJulian(serviceStartDate) / 7) % 104;
				int result2 = (CommonUtility.ConvertGregorianToJulian(dateToCheck) / 7) % 104;
				if (result1 != result2)
				{
					result = "OFF WEEK";
				}
			}

			return result;
		}
		/// <summary>
		/// Updates a service in the db.
		/// </summary>
		/// <param name="number">The service number</param>
		/// <returns>True if the service updated successfully.</returns>
		public Boolean UpdateServiceQuantity(decimal number)
		{
			// Put the user in the database
			bool result = true;
			string sql = String.Format("UPDATE cm05 SET "
				+ "CM05_QTY = {0} WHERE CM05_CUST = {1} AND CM05_SITE = {2} "
				+ "AND CM05_SERV = {3}", number, this._custNumber, this._siteNumber, this._number);

			try 
			{
				Database data = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
				data.ExcuteSqlNonQuery(sql);
				User.SetLoadTestScript("RouteComplete", sql);
			}
			catch
			{
				MessageDialogs.TxMessageDialog.Show("Update quantity SQL command failed.", "Database Error");
				result = false;
			}

			return result;
		}
		/// <summary>
		/// Refreshes all of the properties of the service from the database.
		/// </summary>
		public void RefreshServiceFromDatabase()
		{
			ResetAllServiceInfo();
			// This reloads using the stored keys, so a service that failed to load stays at -1
			// only if its keys were invalid. Valid keys are queried again.
			RefreshAllServiceInfo(_custNumber, _siteNumber, _number);
		}
		/// <summary>
		/// Closes a service.
		/// </summary>
		/// <param name="customerNumber">The customer number.</param>
		/// <param name="siteNumber">The site number.</param>
		/// <param name="serviceNumber">The service number.</param>
		/// <param name="closedDate">The date to close the service on.</param>
		/// <param name="stopReason">The reason to close the service.</param>
		public static void StopService(int customerNumber, int siteNumber, 
			int serviceNumber, DateTime closedDate, String stopReason)
		{
			StopService(customerNumber, siteNumber, serviceNumber, closedDate, stopReason, "");
		}
		/// <summary>
		/// Closes a service.
		/// </summary>
		/// <param name="customerNumber">The customer number.</param>
		/// <param name="siteNumber">The site number.</param>
		/// <param name="serviceNumber">The service number.</param>
		/// <param name="closedDate">The date to close the service on.</param>
		/// <param name="stopReason">The reason to close the service.</param>
		/// <param name="changeReason">The reason to saved in the audit log.</param>
		public static void StopService(int customerNumber, int siteNumber, 
			int serviceNumber, DateTime closedDate, String stopReason, string changeReason)
		{
			StopService(customerNumber, siteNumber, serviceNumber, 
                closedDate, stopReason, changeReason, false, false);
		}
		/// <summary>
		/// Closes a service.
		/// </summary>
		/// <param name="customerNumber">The customer number.</param>
		/// <param name="siteNumber">The site number.</param>
		/// <param name="serviceNumber">The service number.</param>
		/// <param name="closedDate">The date to close the service on.</param>
		/// <param name="stopReason">The reason to close the service.</param>
		/// <param name="changeReason">The reason to saved in the audit log.</param>
		/// <param name="closeSites">Indicates if the site should be closed if the service is 
		/// the last active service.</param>
		/// <param name="closeCustomers">Indicates if the customer should be closed if the site is 
		/// the last active service.</param>
		public static void StopService(int customerNumber, int siteNumber, 
			int serviceNumber, DateTime closedDate, String stopReason, string changeReason,
            bool closeSites, bool closeCustomers)
		{
			Database dbMelteren = new Database(User.strServer, User.strUserId, 
				User.strPassWord, User.strDataBase_COMP, true);
			TxStopServiceReason ssReason = new TxStopServiceReason(stopReason);
			bool bAuditLog = true;
			// stopReason must not be null, because Length is read here. An empty reason turns off
			// every audit log entry for the service, the site and the customer.
			if (stopReason.Length == 0)
			{
				bAuditLog = false;
			}

			bool bChangeReasonFlag = false;
			String sChangeReason;
			String strOldValue;
			String strNewValue;
			const string closeDateDeclaration = " DECLARE @closeDate SMALLDATETIME SET @closeDate = '";

			string strCommand = closeDateDeclaration + closedDate.ToShortDateString() + "'";
			// The service is ended by setting its end date and reason code. The end date is what
			// the active counts below test.
			strCommand += " UPDATE cm05 SET CM05_EDTE = @closeDate, CM05_ECOD = '" + 
				EscapeSql(stopReason) + "' WHERE CM05_CUST = " + 
				customerNumber + " AND CM05_SITE = " + siteNumber + 
				" AND CM05_SERV = " + serviceNumber;
			dbMelteren.ExcuteSqlNonQuery(strCommand);
			if (bAuditLog)
			{
				// An entry is written only if this field is set to be logged. The flag returned by
				// reference decides whether the caller's change reason goes into the entry.
				if (TxLog.CheckIfCustomerFieldIsLogged(316, ref bChangeReasonFlag))
				{
					sChangeReason = bChangeReasonFlag ? changeReason : "";
					strOldValue = "";
					// The old value is always logged as empty, whatever end date the row held
					// before.
					strNewValue = closedDate.ToShortDateString();
					TxLog.WriteEventLog(TxLog.LogTypes.Service
						, "The 'Service Stop Date' has been changed from '" + strOldValue + "'" 
						+ " to '" + strNewValue + "'."
						, customerNumber, siteNumber, serviceNumber, 
						316, sChangeReason, strOldValue, strNewValue);
				}
				if (TxLog.CheckIfCustomerFieldIsLogged(317, ref bChangeReasonFlag))
				{
					sChangeReason = bChangeReasonFlag ? changeReason : "";
					strOldValue = "";
					strNewValue = ssReason.Description;
					TxLog.WriteEventLog(TxLog.LogTypes.Service
						, "The 'Service Stop Reason' has been changed from '" + strOldValue + "'" 
						+ " to '" + strNewValue + "'."
						, customerNumber, siteNumber, serviceNumber, 
						317, sChangeReason, strOldValue, ssReason.Code + ": " + ssReason.Description);
				}
			}
			// This counts services at the same site that still have no end date. The service just
			// stopped now has one, so it is no longer counted.
			object numberOfActiveServices = 
				dbMelteren.ExecuteScalar("SELECT COUNT(*) FROM cm05 "
				+ " WHERE CM05_CUST = " + customerNumber 
				+ " AND CM05_SITE = " + siteNumber 
				+ " AND CM05_EDTE IS NULL");
			if (Convert.ToInt32(numberOfActiveServices) == 0)
			{
				// A true closeSites skips the prompt and closes the site. Otherwise the user is
				// asked, and only Yes closes it.
				if (closeSites || MessageDialogs.TxMessageDialog.Show(
					"There are no longer any active services for Customer # "
					+ customerNumber + ", Site #" + siteNumber 
					+ ".  Would you like to close this site?"
					, "Close Site", MessageBoxButtons.YesNo
					, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					strCommand = closeDateDeclaration + closedDate.ToShortDateString() + "'";
					strCommand += " UPDATE cm04 SET CM04_EDTE = @closeDate" 
						+ " WHERE CM04_CUST = " + customerNumber 
						+ " AND CM04_SITE = " + siteNumber;
					dbMelteren.ExcuteSqlNonQuery(strCommand);
					if (bAuditLog)
					{
						if (TxLog.CheckIfCustomerFieldIsLogged(227, ref bChangeReasonFlag))
						{
							sChangeReason = bChangeReasonFlag ? changeReason : "";
							strOldValue = "";
							strNewValue = "Site stopped as a result of inactive services from the stop reason '[" + ssReason.Code + "] " + ssReason.Description + ".";
							// -1 stands in for the service number because this entry is about the
							// site.
							TxLog.WriteEventLog(TxLog.LogTypes.Site, strNewValue, customerNumber, siteNumber, -1, 
								227, sChangeReason, strOldValue, closedDate.ToShortDateString());
						}
					}
					// The variable is reused here, and now holds the customer's count of sites
					// with no end date.
					numberOfActiveServices = 
						dbMelteren.ExecuteScalar("SELECT COUNT(*) FROM cm04 "
						+ " WHERE CM04_CUST = " + customerNumber 
						+ " AND CM04_EDTE IS NULL");
					if (Convert.ToInt32(numberOfActiveServices) == 0)
					{
						// A true closeCustomers skips the prompt. The customer is considered only
						// when the site was closed just above.
						if (closeCustomers || MessageDialogs.TxMessageDialog.Show(
							"There are no longer any active sites for Customer #" 
							+ customerNumber + ".  Would you like to close this customer?"
							, "Close Customer", MessageBoxButtons.YesNo
							, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							strCommand = closeDateDeclaration + closedDate.ToShortDateString() + "'";
							strCommand += " UPDATE cm03 SET CM03_CDTE = @closeDate" 
								+ " WHERE CM03_CUST = " + customerNumber;
							dbMelteren.ExcuteSqlNonQuery(strCommand);
							if (bAuditLog)
							{
								if (TxLog.CheckIfCustomerFieldIsLogged(115, ref bChangeReasonFlag))
								{
									sChangeReason = bChangeReasonFlag ? changeReason : "";
									strOldValue = "";
									strNewValue = "Customer closed as a result of inactive sites from the stop reason '[" + ssReason.Code + "] " + ssReason.Description + ".";
									// -1 stands in for both the site and the service numbers in a
									// customer-level entry.
									TxLog.WriteEventLog(TxLog.LogTypes.Customer, strNewValue, customerNumber, -1, -1,
										115, sChangeReason, strOldValue, closedDate.ToShortDateString());
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Gets a string of abbreviations of the weekdays that the service is scheduled (Mon, Tues, etc.)
		/// </summary>
		/// <returns>A formatted string of weekadays that the service is scheduled.  i.e. 'Mon Tues'</returns>
		public string GetScheduledDaysOfTheWeek()
		{
			string returnValue = "";
			Database data = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			DataView dv = data.GetDataView(String.Format("SELECT RM02_NUMB FROM rm02 WHERE RM02_CUST = {0} AND RM02_SITE = {1} AND RM02_SERV = {2} ORDER BY RM02_NUMB", _custNumber.ToString(), _siteNumber, Number), "rm02");
			foreach (DataRowView drv in dv)
			{
				// The thousands digit of the route number gives the weekday, 1 = Mon through 7 =
				// Sun. IndexOf skips days already added when a service sits on several routes for
				// the same day.
				int routeNumber = (int)drv["RM02_NUMB"] / 1000;

                if (routeNumber == 1 && returnValue.IndexOf("Mon") < 0)
                {
                    returnValue += "Mon";
                }
                else if (routeNumber == 2 && returnValue.IndexOf("Tues") < 0)
                {
                    returnValue += " Tues";
                }
                else if (routeNumber == 3 && returnValue.IndexOf("Wed") < 0)
                {
                    returnValue += " Wed";
                }
                else if (routeNumber == 4 && returnValue.IndexOf("Thurs") < 0)
                {
                    returnValue += " Thurs";
                }
                else if (routeNumber == 5 && returnValue.IndexOf("Fri") < 0)
                {
                    returnValue += " Fri";
                }
                else if (routeNumber == 6 && returnValue.IndexOf("Sat") < 0)
                {
                    returnValue += " Sat";
                }
                else if (routeNumber == 7 && returnValue.IndexOf("Sun") < 0)
                {
                    returnValue += " Sun";
                }
			}
			// Every day except Mon is added with a leading space, and Trim removes it when Mon is
			// absent.
			return returnValue.Trim();
		}
		/// <summary>
		/// Gets a string of concatenated route numbers (1001, 2002, etc.)
		/// </summary>
		/// <returns>A string of concatenated route numbers.</returns>
		public string GetRouteNumbers()
		{
			string returnValue = "";
			Database data = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			DataView dv = data.GetDataView(String.Format("SELECT distinct RM02_NUMB FROM rm02 WHERE RM02_CUST = {0} AND RM02_SITE = {1} AND RM02_SERV = {2} ORDER BY RM02_NUMB", _custNumber.ToString(), _siteNumber, Number), "rm02");
			foreach (DataRowView drv in dv)
			{
                int routeNumber = (int)drv["RM02_NUMB"];

				if( returnValue.IndexOf("routNumb") < 0 )
				{
					returnValue = returnValue + routeNumber.ToString() + " ";
				}
			}
			return returnValue.Trim();
		}
		/// <summary>
		/// Gets the week code description.
		/// </summary>
		/// <returns>A description of the week code.</returns>
		public string GetWeekCodeDescription()
		{
			Database data = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
			return data.ExecuteScalar("SELECT WEEKCODE_DESC FROM WEEKCODE WHERE WEEKCODE_CODE = " + _weekCode.ToString()).ToString();
		}
		/// <summary>
		/// Gets all of the assigned container unit numbers in a formatted string.
		/// </summary>
		/// <returns></returns>
		public string GetAssignedContainerList()
		{
			string returnList = "";
			string sql = String.Format("SELECT CI02_UNIT FROM ci02 " 
				+ "WHERE CI02_UDATE IS NULL AND CI02_CUST = {0} " 
				+ " AND CI02_SITE = {1} AND CI02_SERV = {2}", _custNumber, Site.Number, Number);
			Database containerData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			try
			{
				DataView dv = containerData.GetDataView(sql, "ci02");
				foreach (DataRowView drv in dv)
				{
					// Each unit is added as " unit,". The two trims below turn " A1, B2," into
					// "A1, B2".
					returnList = returnList + " " + drv["CI02_UNIT"].ToString() + ",";
				}
			}
			catch
			{
				MessageDialogs.TxMessageDialog.Show("The database object sql command did not complete successfully.", "Database Error");
			}
			// Empty input, or a failed query, gives an empty string.
			string returnListWithOutPostTrailingComma = returnList.TrimEnd(new char[] { ',' });
			return returnListWithOutPostTrailingComma.TrimStart(new char[] { ' ' });
		}
		/// <summary>
		/// Calculates the number of containers in the routing queue for this service
		/// </summary>
		/// <param name="nCust">the service customer number</param>
		/// <param name="nSite">the service site number</param>
		/// <param name="nServ">the service number</param>
		/// <returns>number of entries in the queue for this service</returns>
		public static int numberInRouteQueue(int nCust, int nSite, int nServ)
		{
			// This counts queue rows only for services below their weekly lift maximum whose end
			// date is unset or after today. A service with no route rows counts as 0 lifts.
			string strCmd = "declare @today smalldatetime set @today = '" + System.DateTime.Now.ToShortDateString() + "' select count(*) as new from (select * from rm99 where rm99_cust = " + nCust.ToString() + " and rm99_site = " + nSite.ToString()
			+ " and rm99_serv = " + nServ.ToString() + ")rm99 \r\n                left outer join cm05 on cm05_cust=rm99_cust and cm05_site=rm99_site and cm05_serv=rm99_serv \r\n\t\t\t\tleft outer join (select rm02_cust,rm02_site,rm02_serv,sum(rm02_qty) AS Lifts from rm02 group by rm02_cust,rm02_site,rm02_serv) as rm02 on rm02_cust=cm05_cust and rm02_site=cm05_site and rm02_serv=cm05_serv\r\n                where cm05_maxl > isnull(Lifts,0.00) AND (cm05_edte is null OR cm05_edte > @today)";
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord,
				User.strDataBase_COMP, true);
			return (int)db.ExecuteScalar(strCmd);
		}
		/// <summary>
		/// Gets the service start date of the service.
		/// </summary>
		/// <returns>If Sure the start date, otherwise todays date.</returns>
		public System.DateTime GetServiceStartDate()
		{
            // An unloaded service reports today instead of MinValue.
            if (this._number == -1)
            {
                return DateTime.Today;
            }
            return this._startDate;
		}
		#endregion
	}
}
