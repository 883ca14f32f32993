/*
 * Loads one customer site row from table cm04p, keyed by customer and site number, into fields
 * that read-only properties expose, and builds formatted address strings from that same row. Each
 * constructor wires a SqlConnection, command and SqlDataAdapter to a connection string taken from
 * a Database object built from the User settings. The constructors that take numbers then call
 * RefreshAllSiteInfo, which clears every field, fills a fresh DataTable and copies the single
 * row's columns into the fields. Business code, tax jurisdiction, currency and the owning customer
 * are not built during the refresh; their properties create them on first read and cache them
 * until the next refresh. A Number of -1 marks that no single row is loaded.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	public class TxPSite : TxISite
	{
		#region Fields
		private TxPCustomer _customer;
		private int _number;
		private string _name;
		private int _addressNumber;
		private string _unitNumber;
		private string _streetPrefix;
		private string _roadName;
		private string _direction;
		private string _address2;
		private string _address3;
		private string _address4;
		private string _address5;
		private string _city;
		private string _state;
		private string _zipCode;
		private string _phone;
		private string _fax;
		private TxBusinessType _businessCode;
		private string _mailingName;
		private string _mailingAddress1;
		private string _mailingAddress2;
		private string _mailingCity;
		private string _mailingState;
		private string _mailingZipCode;
		private TxTaxJurisdiction _taxJurisdiction;
		private decimal _creditLimit;
		private TxCurrency _currency;
		private int _custNumber;
		private string _email;
		private bool _isGeneric;
		private int _genericCount;
		private decimal _estRev;

		/// <summary>
		/// The rows from the last refresh; null until RefreshAllSiteInfo runs, which is why the
		/// lazy properties test it for null before reading row 0.
		/// </summary>
		private System.Data.DataTable _cm04p;

		private SqlDataAdapter _sqlDA_cm04p;

		private System.Data.SqlClient.SqlConnection _sqlConn_MELTEREN_COMP;
		private System.Data.SqlClient.SqlCommand _sqlSelect_cm04p;


		/// <summary>
		/// Serves both as the source of the adapter's connection string and directly for the
		/// service-count queries against cm05p.
		/// </summary>
		private Database dbMELTEREN_COMP;

		#endregion
		#region Properties

		/// <summary>
		/// Built from _custNumber on first read and cached; ResetAllSiteInfo clears it so that
		/// refreshing to another customer builds a new one.
		/// </summary>
		public TxPCustomer Customer
		{
			get
			{
				if (_customer == null)
				{
					_customer = new TxPCustomer(_custNumber);
				}
				return _customer;
			}
		}
		public int Number
		{
			get { return _number; }
		}
		public string Name
		{
			get { return _name; }
		}
		public int AddressNumber
		{
			get { return _addressNumber; }
		}
		public string UnitNumber
		{
			get { return _unitNumber; }
		}
		public string StreetPrefix
		{
			get { return _streetPrefix; }
		}
		public string RoadName
		{
			get { return _roadName; }
		}
		public string Direction
		{
			get { return _direction; }
		}
		public string Address2
		{
			get { return _address2; }
		}
		public string Address3
		{
			get { return _address3; }
		}
		public string Address4
		{
			get { return _address4; }
		}
		public string Address5
		{
			get { return _address5; }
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
			get { return _zipCode; }
		}
		public string PhoneNumber
		{
			get { return _phone; }
		}
		public string FaxNumber
		{
			get { return _fax; }
		}
		/// <summary>
		/// Read lazily from row 0's cm04p_bucd column; with no table or no row it falls back to a
		/// default-constructed TxBusinessType, which is then cached as well.
		/// </summary>
		public TxBusinessType BusinessCode
		{
			get
			{
				if (_businessCode == null)
				{
					if (_cm04p != null && _cm04p.Rows.Count > 0)
					{
						_businessCode = new TxBusinessType(_cm04p.Rows[0]["cm04p_bucd"].ToString());
					}
					else
					{
						_businessCode = new TxBusinessType();
					}
				}
				return _businessCode;
			}
		}
		public string MailingName
		{
			get { return _mailingName; }
		}
		public string MailingAddress1
		{
			get { return _mailingAddress1; }
		}
		public string MailingAddress2
		{
			get { return _mailingAddress2; }
		}
		public string MailingCity
		{
			get { return _mailingCity; }
		}
		public string MailingState
		{
			get { return _mailingState; }
		}
		public string MailingZipCode
		{
			get { return _mailingZipCode; }
		}
		/// <summary>
		/// Goes through Customer, so the first read also triggers the lazy build of the customer
		/// object.
		/// </summary>
		public int BillToMaster
		{
			get { return this.Customer.BillToMaster; }
		}
		public TxTaxJurisdiction TaxJurisdiction
		{
			get
			{
				if (_taxJurisdiction == null)
				{
					if (_cm04p != null && _cm04p.Rows.Count > 0)
					{
						_taxJurisdiction = new TxTaxJurisdiction(_cm04p.Rows[0]["cm04p_txju"].ToString());
					}
					else
					{
						_taxJurisdiction = new TxTaxJurisdiction();
					}
				}
				return _taxJurisdiction;
			}
		}
		public decimal CreditLimit
		{
			get { return _creditLimit; }
		}
		/// <summary>
		/// A DBNull in cm04p_curr gives the default TxCurrency instead of reaching the int cast,
		/// which would throw on DBNull or on any column type other than int.
		/// </summary>
		public TxCurrency Currency
		{
			get
			{
				if (_currency == null)
				{
					if (_cm04p != null && _cm04p.Rows.Count > 0)
					{
						if (_cm04p.Rows[0]["cm04p_curr"] != DBNull.Value)
						{
							_currency = new TxCurrency((int)_cm04p.Rows[0]["cm04p_curr"]);
						}
						else
						{
							_currency = new TxCurrency();
						}
					}
					else
					{
						_currency = new TxCurrency();
					}
				}
				return _currency;
			}
		}
		public string Email
		{
			get { return _email; }
		}
		public bool IsGeneric
		{
			get { return _isGeneric; }
		}
		public int GenericCount
		{
			get { return _genericCount; }
		}
		public decimal EstimatedRevenue
		{
			get { return _estRev; }
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Leaves the site unloaded (Number -1, _cm04p null) with the adapter wired;
		/// RefreshAllSiteInfo has to run before GetBillingAddress or GetCityStateZip, which read
		/// _cm04p without a null check.
		/// </summary>
		public TxPSite()
		{
			_number = -1;

			//below is  for the DataAdapter
			_sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			_sqlDA_cm04p = new System.Data.SqlClient.SqlDataAdapter();
			_sqlSelect_cm04p = new System.Data.SqlClient.SqlCommand();


			//Sets up the Database class for use in the class
			dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

			// The adapter's connection takes only the connection string, not the Database object's
			// connection; SqlDataAdapter.Fill opens and closes a closed connection on its own.
			this._sqlConn_MELTEREN_COMP.ConnectionString = this.dbMELTEREN_COMP.GetConnection().ConnectionString;
			this._sqlSelect_cm04p.Connection = this._sqlConn_MELTEREN_COMP;
			this._sqlDA_cm04p.SelectCommand = _sqlSelect_cm04p;
		}

		/// <summary>
		/// Loads at once from the database named in User.strDataBase_COMP.
		/// </summary>
		public TxPSite(int custNum, int siteNum)
		{
			_number = siteNum;
			_custNumber = custNum;
			//below is for the DataAdapter
			_sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			_sqlDA_cm04p = new System.Data.SqlClient.SqlDataAdapter();
			_sqlSelect_cm04p = new System.Data.SqlClient.SqlCommand();


			//Sets up the Database class for use in the class
			dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

			this._sqlConn_MELTEREN_COMP.ConnectionString = this.dbMELTEREN_COMP.GetConnection().ConnectionString;
			this._sqlSelect_cm04p.Connection = this._sqlConn_MELTEREN_COMP;
			this._sqlDA_cm04p.SelectCommand = _sqlSelect_cm04p;

			RefreshAllSiteInfo(custNum, siteNum);
		}

		/// <summary>
		/// Same as the two-number constructor, but both the adapter and the scalar queries use the
		/// database given by databaseName.
		/// </summary>
		public TxPSite(int custNum, int siteNum, string databaseName)
		{
			_number = siteNum;
			_custNumber = custNum;
			//below is for the DataAdapter
			_sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			_sqlDA_cm04p = new System.Data.SqlClient.SqlDataAdapter();
			_sqlSelect_cm04p = new System.Data.SqlClient.SqlCommand();


			//Sets up the Database class for use in the class
			dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, databaseName, true);

			this._sqlConn_MELTEREN_COMP.ConnectionString = this.dbMELTEREN_COMP.GetConnection().ConnectionString;
			this._sqlSelect_cm04p.Connection = this._sqlConn_MELTEREN_COMP;
			this._sqlDA_cm04p.SelectCommand = _sqlSelect_cm04p;

			RefreshAllSiteInfo(custNum, siteNum);
		}

		#endregion
		#region public methods

		/// <summary>
		/// The reset runs first so that no field from a previous site survives; the numbers are
		/// then stored before the query so Customer and GetNumberOfServices use the new keys even
		/// when no row is found. For custNum 12 and siteNum 3 the filter reads CM04P_CUST = 12 AND
		/// CM04P_SITE = 3.
		/// </summary>
		public void RefreshAllSiteInfo(int custNum, int siteNum)
		{
			ResetAllSiteInfo();
			_number = siteNum;
			_custNumber = custNum;
			// A new table each time, because filling the old one would add rows to it and break
			// the single-row check below.
			_cm04p = new DataTable();
			//below is for the DataAdapter
			_sqlSelect_cm04p.CommandText = "SELECT * FROM cm04p WHERE CM04P_CUST = " + custNum + " AND CM04P_SITE = " + siteNum + " ";

			// A failed Fill is shown in a dialog and not rethrown, so the method goes on with an
			// empty table and ends with Number -1.
			try
			{
				_sqlDA_cm04p.Fill(_cm04p);
			}
			catch (Exception e)
			{
				TxMessageDialog.Show(e.Message);
			}

			//if the number of rows returned is 0 then it no site was found
			//otherwise it actualy found a CUSTOMER and populates its attributes
			//with what comes back from the select statement

			if (_cm04p.Rows.Count == 0)
			{
				_number = -1;
			}
			else if (_cm04p.Rows.Count > 1)
			{
				// More than one row is handled like none: a dialog, Number -1, and the blank
				// values left by the reset.
				TxMessageDialog.Show("Error:  Returned more than one site.  Something is wrong in the database.", "Database Error");
				_number = -1;
			}
			else
			{
				_name = _cm04p.Rows[0]["CM04P_name"].ToString();
				// These nullable numeric columns are checked for DBNull before the cast; when
				// null, the 0 set by the reset stays.
				if (_cm04p.Rows[0]["CM04P_anum"] != DBNull.Value)
				{
					_addressNumber = (int)_cm04p.Rows[0]["CM04P_anum"];
				}
				_unitNumber = _cm04p.Rows[0]["CM04P_unit"].ToString();
				_streetPrefix = _cm04p.Rows[0]["CM04P_spfx"].ToString();
				_roadName = _cm04p.Rows[0]["CM04P_road"].ToString();
				_direction = _cm04p.Rows[0]["CM04P_nesw"].ToString();
				_address2 = _cm04p.Rows[0]["CM04P_add2"].ToString();
				_address3 = _cm04p.Rows[0]["CM04P_add3"].ToString();
				_address4 = _cm04p.Rows[0]["CM04P_add4"].ToString();
				_address5 = _cm04p.Rows[0]["CM04P_add5"].ToString();
				_city = _cm04p.Rows[0]["CM04P_city"].ToString();
				_state = _cm04p.Rows[0]["CM04P_stat"].ToString();
				_zipCode = _cm04p.Rows[0]["CM04P_pzip"].ToString();
				_phone = _cm04p.Rows[0]["CM04P_phon"].ToString();
				_fax = _cm04p.Rows[0]["CM04P_fax"].ToString();
				_email = _cm04p.Rows[0]["CM04P_email"].ToString();
				_mailingName = _cm04p.Rows[0]["CM04P_mnam"].ToString();
				_mailingAddress1 = _cm04p.Rows[0]["CM04P_mad1"].ToString();
				_mailingAddress2 = _cm04p.Rows[0]["CM04P_mad2"].ToString();
				_mailingState = _cm04p.Rows[0]["CM04P_msta"].ToString();
				_mailingCity = _cm04p.Rows[0]["CM04P_mcit"].ToString();
				_mailingZipCode = _cm04p.Rows[0]["CM04P_mpzi"].ToString();
				if (_cm04p.Rows[0]["CM04P_cred"] != DBNull.Value)
				{
					_creditLimit = (decimal)_cm04p.Rows[0]["CM04P_cred"];
				}
				if (_cm04p.Rows[0]["CM04P_estrev"] != DBNull.Value)
				{
					_estRev = (decimal)_cm04p.Rows[0]["CM04P_estrev"];
				}
				_isGeneric = Convert.ToBoolean(_cm04p.Rows[0]["CM04P_isgen"]);
				_genericCount = Convert.ToInt32(_cm04p.Rows[0]["CM04P_gencount"]);
				// set some variables to null so they will be delt with individually
				_taxJurisdiction = null;
				_businessCode = null;
				_currency = null;
			}
		}

		/// <summary>
		/// Strings go to "" rather than null so the properties return empty text when no row is
		/// found; the lazy objects and the customer go to null so they are rebuilt. _number and
		/// _custNumber are left alone because the caller sets them.
		/// </summary>
		private void ResetAllSiteInfo()
		{
			//blank all of the attributes that could possibly be built
			//from another object

			_name = "";
			_addressNumber = 0;
			_unitNumber = "";
			_streetPrefix = "";
			_roadName = "";
			_direction = "";
			_address2 = "";
			_address3 = "";
			_address4 = "";
			_address5 = "";
			_city = "";
			_state = "";
			_zipCode = "";
			_phone = "";
			_fax = "";
			_email = "";
			_businessCode = null;
			_mailingName = "";
			_mailingAddress1 = "";
			_mailingAddress2 = "";
			_mailingState = "";
			_mailingCity = "";
			_mailingZipCode = "";
			_taxJurisdiction = null;
			_creditLimit = 0.00m;
			_currency = null;
			_customer = null;
			_isGeneric = false;
			_genericCount = 0;
			_estRev = 0.00m;

		}


		public string GetMailingAddress()
		{
			string strMailing = "";

			return strMailing;
		}

		public string GetBillingAddress()
		{
			return GetBillingAddress(true, true);

		}

		public string GetBillingAddress(bool getAdd345)
		{
			return GetBillingAddress(getAdd345, true);

		}

		public string GetBillingAddress(bool getAdd345, bool getCityStateZip)
		{

			// Anything other than exactly one row shows a dialog and returns a fixed message
			// instead of an address.
			if (_cm04p.Rows.Count == 1)
			{
				string strAddress = "";
				string strAdd2 = "";

				string strBilling = "";

				// The street line is built from the raw row, not the fields. Unit "4B", number
				// 120, empty prefix, road "Main St", direction "N" give " 4B-120  Main St N",
				// which the later steps turn into "4B-120 Main St N".
				strAddress = " " + _cm04p.Rows[0]["CM04P_unit"].ToString() + "-";
				// An empty unit leaves " -", which this removes so that no dash comes before the
				// number.
				strAddress = strAddress.Replace(" -", "");
				strAddress = strAddress + _cm04p.Rows[0]["CM04P_anum"].ToString() + " ";
				// An empty number leaves "4B- ", and this drops the dash.
				strAddress = strAddress.Replace("- ", " ");
				strAddress = strAddress + _cm04p.Rows[0]["CM04P_spfx"].ToString() + " ";
				strAddress = strAddress + _cm04p.Rows[0]["CM04P_road"].ToString() + " ";
				strAddress = strAddress + _cm04p.Rows[0]["CM04P_nesw"].ToString();

				// Repeated passes collapse the double spaces left where a part was empty.
				strAddress = strAddress.Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
				strAddress = strAddress.Trim();

				strAdd2 = _cm04p.Rows[0]["CM04P_add2"].ToString();

				if (getAdd345)
				{
					// add2 "Suite 5" with add3 to add5 empty builds "Suite 5, , ,  ", which the
					// two replace steps below cut back to "Suite 5".
					strAdd2 = strAdd2 + ", " + _cm04p.Rows[0]["CM04P_add3"].ToString();
					strAdd2 = strAdd2 + ", " + _cm04p.Rows[0]["CM04P_add4"].ToString();
					strAdd2 = strAdd2 + ", " + _cm04p.Rows[0]["CM04P_add5"].ToString() + " ";
				}

				strAdd2 = strAdd2.Replace(", , ", ", ").Replace(", , ", ", ");
				strAdd2 = strAdd2.Replace(",  ", "").Replace(" , ", "");
				strAdd2 = strAdd2.Trim();

				if (getCityStateZip)
				{
					// The street line is chosen when it is longer than five characters, otherwise
					// the add2 line; "4B-120 Main St N" wins, while a street line of "12" falls
					// back to strAdd2. The replace on the next line removes a ", " left after an
					// empty part.
					strBilling = (strAddress.Length > 5) ? " " + strAddress + ", " + this.GetCityStateZip() + " " : " " + strAdd2 + ", " + this.GetCityStateZip() + " ";
					strBilling = strBilling.Replace(" , ", "").Replace(",  ", "");
				}
				else
				{
					// Same choice of line as above, without the city, state and zip.
					strBilling = (strAddress.Length > 5) ? strAddress : strAdd2;
				}

				return strBilling;
			}
			else
			{
				TxMessageDialog.Show("Error:  Unable to get the address for a customer site that does not exist.", "No Customer Site");

				return "Unable to find customer site.";
			}
		}


		/// <summary>
		/// Reads row 0 directly, so a site must be loaded. City "Reno", state "NV", zip "89501"
		/// give "Reno, NV 89501"; with an empty city " , NV 89501" loses its " , " and becomes "NV
		/// 89501".
		/// </summary>
		public string GetCityStateZip()
		{
			string strAddress = "";

			strAddress = " " + _cm04p.Rows[0]["CM04P_city"].ToString();
			strAddress = strAddress + ", " + _cm04p.Rows[0]["CM04P_stat"].ToString();
			strAddress = strAddress + " " + _cm04p.Rows[0]["CM04P_pzip"].ToString();

			strAddress = strAddress.Replace(" , ", "").Replace(",  ", "");

			strAddress = strAddress.Trim();
			return strAddress;
		}

		public int GetCurrency()
		{
			int currency = 1;

			return currency;
		}

		/// <summary>
		/// Activity comes from the owning customer, not from any column of the site row.
		/// </summary>
		public bool IsSiteActive()
		{
			return Customer.IsCustomerActive();
		}

		/// <summary>
		/// Counts the cm05p rows for the stored customer and site numbers; COUNT(*) yields an int,
		/// which the cast relies on.
		/// </summary>
		public int GetNumberOfServices()
		{
			return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS ServiceCount FROM cm05p WHERE CM05P_CUST = " + _custNumber + " AND CM05P_SITE = " + _number);
		}

		public int getOnlyService()
		{
			// this method should be used with extreme caution and only when the number of services is known to be 1.
			string sql = "SELECT CM05P_serv AS ServiceCount FROM cm05p WHERE CM05P_CUST = " + _custNumber + " AND CM05P_SITE = " + _number;
			int iCount = (int)dbMELTEREN_COMP.ExecuteScalar(sql);

			return iCount;
		}

		public int GetNextSite()
		{
			int site = -1;

			return site;
		}

		public int GetNextActiveSite()
		{
			int site = -1;

			return site;
		}

		public int GetPreviousSite()
		{
			int site = -1;

			return site;
		}

		public int GetPreviousActiveSite()
		{
			int site = -1;

			return site;
		}

		public TxPService GetService(int serviceNum)
		{
			TxPService serviceToReturn = new TxPService();

			return serviceToReturn;
		}

		#endregion

	}
}
