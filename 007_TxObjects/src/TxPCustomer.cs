using System;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Data;
using System.Data.SqlClient;

namespace TxObjects
{
	/// <summary>
	/// A customer record loaded from the customer table (cm03p),
	/// together with the customer level entry of cp01.
	/// </summary>
	public class TxPCustomer : TxICustomer
	{
		private int _number;
		private string _name;
		private string _address1;
		private string _address2;
		private string _address3;
		private string _address4;
		private string _state;
		private string _city;
		private string _zipCode;
		private string _phone;
		private string _fax;
		private string _email;
		private decimal _creditLimit;
		private TxTaxJurisdiction _taxJurisdiction;
		private TxCurrency _currency;
		private int _billToMaster;
		private bool _cod;
		private decimal _estrev;
		private int _salesRepCode;
		private TxCustomerType _type;
		private int _custLink;

		private DataTable _cm03p;

		private SqlDataAdapter _sqlDA_cm03p;

		private SqlConnection _sqlConn_MELTEREN_COMP;

		private SqlCommand _sqlSelect_cm03p;

		private MelveZo.Database dbMELTEREN_COMP;

		/// <summary>
		/// The customer number for this customer
		/// </summary>
		public int Number
		{
			get
			{
				return _number;
			}
		}

		/// <summary>
		/// The customer name
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// The customer type
		/// </summary>
		public TxCode Type
		{
			get
			{
				// Built lazily from the loaded row on first use; a missing or empty table gives a
				// default type.
				if (_type == null)
				{
					if (_cm03p != null && _cm03p.Rows.Count > 0)
					{
						_type = new TxCustomerType(_cm03p.Rows[0]["CM03P_custtype"].ToString());
					}
					else
					{
						_type = new TxCustomerType();
					}
				}
				return _type;
			}
		}

		/// <summary>
		/// The customer address line 1
		/// </summary>
		public string Address1
		{
			get
			{
				return _address1;
			}
		}

		/// <summary>
		/// The customer address line 2
		/// </summary>
		public string Address2
		{
			get
			{
				return _address2;
			}
		}

		/// <summary>
		/// The customer address line 3
		/// </summary>
		public string Address3
		{
			get
			{
				return _address3;
			}
		}

		/// <summary>
		/// The customer address line 4
		/// </summary>
		public string Address4
		{
			get
			{
				return _address4;
			}
		}

		/// <summary>
		/// The customer city
		/// </summary>
		public string City
		{
			get
			{
				return _city;
			}
		}

		/// <summary>
		/// The customer state
		/// </summary>
		public string State
		{
			get
			{
				return _state;
			}
		}

		/// <summary>
		/// The customer zip code
		/// </summary>
		public string ZipCode
		{
			get
			{
				return _zipCode;
			}
		}

		/// <summary>
		/// The customer phone number
		/// </summary>
		public string PhoneNumber
		{
			get
			{
				return _phone;
			}
		}

		/// <summary>
		/// The customer fax number
		/// </summary>
		public string FaxNumber
		{
			get
			{
				return _fax;
			}
		}

		/// <summary>
		/// The sales rep code
		/// </summary>
		public int SalesRepCode
		{
			get
			{
				return _salesRepCode;
			}
		}

		/// <summary>
		/// The customer credit limit
		/// </summary>
		public decimal CreditLimit
		{
			get
			{
				return _creditLimit;
			}
		}

		/// <summary>
		/// The customer tax jurisdiction
		/// </summary>
		public TxTaxJurisdiction TaxJurisdiction
		{
			get
			{
				if (_taxJurisdiction == null)
				{
					if (_cm03p != null && _cm03p.Rows.Count > 0)
					{
						_taxJurisdiction = new TxTaxJurisdiction(_cm03p.Rows[0]["cm03p_txju"].ToString());
					}
					else
					{
						_taxJurisdiction = new TxTaxJurisdiction();
					}
				}
				return _taxJurisdiction;
			}
		}
		public TxCode Currency
		{
			get
			{
				if (_currency == null)
				{
					if (_cm03p != null && _cm03p.Rows.Count > 0)
					{
						// The cast needs the column to be an int; a null currency gives the
						// default currency.
						if(_cm03p.Rows[0]["cm03p_curr"] != System.DBNull.Value)
						{
							_currency = new TxCurrency((int)_cm03p.Rows[0]["cm03p_curr"]);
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

		public int BillToMaster
		{
			get
			{
				return _billToMaster;
			}
		}

		public string Email
		{
			get
			{
				return _email;
			}
		}

		public bool COD
		{
			get
			{
				return _cod;
			}
		}

		public decimal EstimatedRevenue
		{
			get
			{
				return _estrev;
			}
		}

		public int CustomerLink
		{
			get
			{
				return _custLink;
			}
		}
		/// <summary>
		/// Creates an empty customer with number -1 and no loaded table; GetAddress needs
		/// _cm03p and fails on this object until RefreshAllCustomerInfo is
		/// called.
		/// </summary>
		public TxPCustomer()
		{
			_number = -1;
			_name = "undefined";

			_sqlConn_MELTEREN_COMP = new SqlConnection();
			_sqlDA_cm03p = new SqlDataAdapter();

			_sqlSelect_cm03p = new SqlCommand();

			dbMELTEREN_COMP = new Database(
				User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			_sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

			_sqlSelect_cm03p.Connection = _sqlConn_MELTEREN_COMP;

			_sqlDA_cm03p.SelectCommand = _sqlSelect_cm03p;

		}

		public TxPCustomer(int custNum)
		{
			_number = custNum;
			// Resets first so every field has a default even if the load below finds no row.
			ResetAllCustomerInfo();

			_sqlConn_MELTEREN_COMP = new SqlConnection();
			_sqlDA_cm03p = new SqlDataAdapter();

			_sqlSelect_cm03p = new SqlCommand();

			dbMELTEREN_COMP = new Database(
				User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			_sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

			_sqlSelect_cm03p.Connection = _sqlConn_MELTEREN_COMP;

			_sqlDA_cm03p.SelectCommand = _sqlSelect_cm03p;

			// refresh the info for this customer from the database
			RefreshAllCustomerInfo(_number);
		}

		/// <summary>
		/// * RefreshAllCustomerInfo - a function used upon creation of this
		/// object and that updates all private variables for the
		/// current customer object with the most up to date values.
		/// Sets defaults if a value is deemed undefined.
		/// </summary>
		public void RefreshAllCustomerInfo(int custNum)
		{
			ResetAllCustomerInfo();
			_number = custNum;

			_cm03p = new DataTable();
			
			// The left join picks only the customer-level cp01 row (no site), so one customer
			// should give one row; more rows are reported as a database error.
			_sqlSelect_cm03p.CommandText = "SELECT cm03p.*, cp01.* FROM (SELECT * FROM cm03p WHERE CM03P_CUST = "+custNum+") cm03p ";
			_sqlSelect_cm03p.CommandText += "LEFT OUTER JOIN cp01 ON cm03p.CM03P_CUST = cp01.CP01_CUST AND cp01.CP01_SITE IS NULL ";

			try
			{
				// A failed fill is shown and swallowed; the empty table then marks the customer as
				// not found with number -1.
				_sqlDA_cm03p.Fill(_cm03p);
			}
			catch(Exception x)
			{
				TxMessageDialog.Show(x.Message);
			}

			if (_cm03p.Rows.Count == 0)
			{
				_number = -1;
			}
			else if (_cm03p.Rows.Count > 1)
			{
				TxMessageDialog.Show("Error:  Returned more than one customer.  Something is wrong in the database.", "Database Error");
				_number = -1;
			}
			else
			{
				_name = _cm03p.Rows[0]["CM03P_name"].ToString();
				_type = null;
				_address1 = _cm03p.Rows[0]["CM03P_add1"].ToString();
				_address2 = _cm03p.Rows[0]["CM03P_add2"].ToString();
				_address3 = _cm03p.Rows[0]["CM03P_add3"].ToString();
				_address4 = _cm03p.Rows[0]["CM03P_add4"].ToString();
				_state = _cm03p.Rows[0]["CM03P_stat"].ToString();
				_city = _cm03p.Rows[0]["CM03P_city"].ToString();
				_zipCode = _cm03p.Rows[0]["CM03P_pzip"].ToString();
				_phone = _cm03p.Rows[0]["CM03P_phon"].ToString();
				_fax = _cm03p.Rows[0]["CM03P_fax"].ToString();
				_email = _cm03p.Rows[0]["CM03P_email"].ToString();
				// Nullable columns left null keep the defaults set by ResetAllCustomerInfo, e.g.
				// bill-to master 1 and link 0.
				if (_cm03p.Rows[0]["CM03P_srep"] != System.DBNull.Value)
				{
					_salesRepCode = (int)_cm03p.Rows[0]["CM03P_srep"];
				}
				if (_cm03p.Rows[0]["CM03P_cred"] != System.DBNull.Value)
				{
					_creditLimit = (decimal)_cm03p.Rows[0]["CM03P_cred"];
				}
				_taxJurisdiction = null;
				if (_cm03p.Rows[0]["CM03P_billto"] != System.DBNull.Value)
				{
					_billToMaster = (int)_cm03p.Rows[0]["CM03P_billto"];
				}
				if (_cm03p.Rows[0]["CM03P_COD"] != System.DBNull.Value)
				{
					_cod = (bool)_cm03p.Rows[0]["CM03P_COD"];
				}
				else
				{
					_cod = false;
				}
				if (_cm03p.Rows[0]["CM03P_estrev"] != System.DBNull.Value)
				{
					_estrev = (decimal)_cm03p.Rows[0]["CM03P_estrev"];
				}
				if (_cm03p.Rows[0]["CM03P_custlink"] != System.DBNull.Value)
				{
					_custLink = (int)_cm03p.Rows[0]["CM03P_custlink"];
				}
				_currency = null;
			}
		}
		/// <summary>
		/// * ResetAllCustomerInfo - a function
		/// that resets all of the private variables to sensible
		/// default values.
		/// </summary>
		private void ResetAllCustomerInfo()
		{
			_name			= "";
			_type			= null;
			_address1	= "";
			_address2	= "";
			_address3	= "";
			_address4	= "";
			_state		= "";
			_city			= "";
			_zipCode		= "";
			_phone		= "";
			_fax			= "";
			_email		= "";
			_salesRepCode			= 0;
			_creditLimit			= 0.00M;
			_taxJurisdiction	= null;
			_currency				= null;
			_billToMaster			= 1;
			_cod					= false;
			_estrev					= 0.00M;
			_custLink				= 0;
		}

		/// <summary>
		/// * GetAddress - lets a user get the address associated with this Customer's ID returned to them as a string.
		/// </summary>
		public string GetAddress()
		{
			// default
			return GetAddress(true);
		}

		/// <summary>
		/// * GetAddress - a function for returning the address of the 
		/// selected customer as a string.
		/// </summary>
		/// <param name="getFullAddress">If this is true, the full address will be returned
		/// otherwise the partial address will be returned</param>
		public string GetAddress(bool getFullAddress)
		{
			// Needs exactly one loaded row; otherwise it shows a message and returns a fixed text
			// instead of an address.
			if (_cm03p.Rows.Count == 1)
			{
				System.String customerAddress;

				customerAddress = "";
				if(_cm03p.Rows[0]["CM03P_add1"] != System.DBNull.Value)
				{
					customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_add1"].ToString();
				}
				if(_cm03p.Rows[0]["CM03P_add2"] != System.DBNull.Value)
				{
					if(customerAddress.Length > 0)
					{
						customerAddress = customerAddress + ", ";
					}
					customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_add2"].ToString();
				}
				if(getFullAddress)
				{
					if(_cm03p.Rows[0]["CM03P_add3"] != System.DBNull.Value)
					{
						if(customerAddress.Length > 0)
						{
							customerAddress = customerAddress + ", ";
						}
						customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_add3"].ToString();
					}
					if(_cm03p.Rows[0]["CM03P_add4"] != System.DBNull.Value)
					{
						if(customerAddress.Length > 0)
						{
							customerAddress = customerAddress + ", ";
						}
						customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_add4"].ToString();
					}
				}
				// Null parts are skipped, parts are joined by ", " and the zip by a space, e.g. "1
				// Main St, Springfield, IL 62701".
				if(_cm03p.Rows[0]["CM03P_city"] != System.DBNull.Value)
				{
					if(customerAddress.Length > 0)
					{
						customerAddress = customerAddress + ", ";
					}
					customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_city"].ToString();
				}
				if(_cm03p.Rows[0]["CM03P_stat"] != System.DBNull.Value)
				{
					if(customerAddress.Length > 0)
					{
						customerAddress = customerAddress + ", ";
					}
					customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_stat"].ToString();
				}
				if(_cm03p.Rows[0]["CM03P_pzip"] != System.DBNull.Value)
				{
					if(customerAddress.Length > 0)
					{
						customerAddress = customerAddress + " ";
					}
					customerAddress = customerAddress + _cm03p.Rows[0]["CM03P_pzip"].ToString();
				}

				return customerAddress;
			}
			else
			{
				TxMessageDialog.Show("Unable to return the address of a customer that does not exist.", "No Customer");
				return "Unable to find customer.";
			}
		}

		/// <summary>
        /// * GetCurrency - a function that returns the Currency code for the selected
        /// customer.  Always returns currency code 1.
		/// </summary>
        public int GetCurrency()
        {
        	int returnVal = 1;

			return returnVal;

		}

		/// <summary>
		/// This returns a boolean value which is true if the Customer
		/// is an active customer.
		/// An Active Customer is a customer who has a Zero Customer Link number.
		/// </summary>
		public bool IsCustomerActive()
		{
			// A customer whose link column is null also counts as active, because a null link
			// leaves the default 0.
			return _custLink == 0;
		}

        /// <summary>
        /// * GetNumberOfSites - a function that returns the total
        /// number of sites associated with the selected customer.
        /// </summary>
        public int GetNumberOfSites()
        {
            // The int cast relies on COUNT(*) always returning a single non-null int, so zero
            // sites gives 0.
            return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS SiteCount FROM cm04p WHERE CM04P_CUST = " + _number.ToString());
        }

		/// <summary>
		/// returns a count of how many services exist underneath a customer.
		/// </summary>
		public int GetNumberOfServices()
		{
			return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS ServiceCount FROM cm05p WHERE CM05P_CUST = " + _number.ToString());
		}


        /// <summary>
        /// Returns the site number of a Customer (only used if site count = 1)
        /// </summary>
        public int GetOnlySiteNumber()
        {
            string strCMD = "select CM04P_site as SITE_NUMBER FROM cm04p WHERE CM04P_CUST = "+ _number.ToString();
            // With no site row ExecuteScalar gives null and the cast throws; with several rows the
            // first returned is used.
            return (int) dbMELTEREN_COMP.ExecuteScalar(strCMD);
        }

		/// <summary>
		/// * GetNextCustomer - this function returns the customer
		/// number of the next customer from the current object.
		/// If there is no next customer, then -1 is returned.
		/// </summary>
		public int GetNextCustomer()
		{
			int returnVal = -1;

			DataTable allCustomers = new DataTable();
			_sqlSelect_cm03p.CommandText = "SELECT * FROM cm03p";
			// Fills into a separate table, so the current customer's loaded row is left as it is.
			_sqlDA_cm03p.Fill(allCustomers);

			allCustomers.DefaultView.Sort = "CM03P_cust";
			// Find returns -1 when the number is absent, which makes this 0 and returns the first
			// row; the index is into the sorted view and is read from that view.
			int foundRowIndex = allCustomers.DefaultView.Find(_number) + 1;
			if (foundRowIndex >= allCustomers.DefaultView.Count)
			{
				returnVal = -1;
			}
			else
			{
				returnVal = (Int32)allCustomers.DefaultView[foundRowIndex]["CM03P_cust"];
			}

			return returnVal;
		}

		/// <summary>
		/// * GetNextActiveCustomer - always returns -1.
		/// </summary>
		public int GetNextActiveCustomer()
		{
			return -1;
		}

		/// <summary>
		/// * GetPreviousCustomer - always returns -1.
		/// </summary>
		public int GetPreviousCustomer()
		{
			return -1;
		}

		/// <summary>
		/// * GetPreviousActiveCustomer - always returns -1.
		/// </summary>
		public int GetPreviousActiveCustomer()
		{
			return -1;
		}

		public TxPSite GetSite(int siteNum)
		{
			return new TxPSite();
		}
	}
}
