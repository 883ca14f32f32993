/*
 * Loads one customer row from a company database, joined with its CC01, CP01, CP02 and NA01 rows,
 * into a one-row DataTable, then copies the columns into private fields that read-only properties
 * expose. Each constructor wires a connection, select command and adapter before anything else,
 * because RefreshAllCustomerInfo and GetNextCustomer reuse that command by replacing its text. The
 * (number, company code) constructor points at a database named after the company code. Type, tax
 * jurisdiction, currency and invoice action are built lazily from the stored row on first read.
 * Other methods run separate scalar queries through the held Database object, and static helpers
 * open their own connection to pick free customer and site numbers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// Summary description for TxCustomer.
    /// </summary>
    public class TxCustomer : TxICustomer
    {
        // data about this customer
        private int _number;
        private string _name;
        /// <summary>
        /// Left null until the Type getter builds it from the loaded row; each refresh sets it back
        /// to null so the next read rebuilds it from the new row.
        /// </summary>
        private TxCustomerType _type;
        private string _address1;
        private string _address2;
        private string _address3;
        private string _address4;
        private string _state;
        private string _city;
        private string _zipCode;
        private string _phone;
        private string _fax;
        private string _contact;  // should be foreign key link to PC48 at a later date?
        private int _salesRepCode; // should be foreign key link to C350 at a later date?
        private string _contractNumber;
        private DateTime _contractStartDate;
        private DateTime _contractEndDate;
        private string _alphaSearch;
        private bool _payInterest;
        private bool _overdueletter;
        /// <summary>
        /// DateTime.MinValue means no closed date was stored, and IsCustomerActive treats that as
        /// never closed.
        /// </summary>
        private DateTime _closedDate;
        private decimal _creditLimit;
        private decimal _creditWarning;
        private string _deliveryPointCarrier;
        private TxTaxJurisdiction _taxJurisdiction;
        private string _suspendReason;
        /// <summary>
        /// DateTime.MinValue means no suspend date, and IsCustomerSuspended treats that as never
        /// suspended.
        /// </summary>
        private DateTime _suspendDate;
        private string _creditCardType;
        private string _creditCardNumber;
        private string _creditCardExpiry;
        private TxCurrency _currency;
        private DateTime _invoiceNoteExpires;
        private string _invoiceNote;
        private string _oldMelterenCustomerNumber;
        /// <summary>
        /// Kept as text; holds "0" after a reset and when cm03_defpc is null.
        /// </summary>
        private string _DefaultPriceClass;
        private string _poNumber;
        private bool _contractSigned;
        /// <summary>
        /// A reset sets this to 1, and a refresh overwrites it only when cm03_billto is not null,
        /// so a customer with no bill-to value reports 1.
        /// </summary>
        private int _billToMaster;
        private string _contactName;
        private string _contactPhone;
        private string _email;
        private bool _cod;
        private bool _intercompany;
        /// <summary>
        /// True when either CP01_CASHONLY or CM03_GENCASHACCT is true.
        /// </summary>
        private bool _cashOnly;
        private bool _genericCashCust;
        /// <summary>
        /// Zero when CP01_ACCTTYPE is null, zero or negative.
        /// </summary>
        private int _accountType;
        /// <summary>
        /// True when the NA01 join found this customer for the logged-in company code.
        /// </summary>
        private bool _isNACustomer;
        private TxInvoiceAction _invoiceAction;
        private string _ScaleNote;
        private bool _noSignatureOnTicket;
        private bool _globalSuspend;
        private DateTime _reinstateDate;
        private bool _addressVerified;
        /// <summary>
        /// Taken from CP02_PRIORITY; zero when that column is null.
        /// </summary>
        private int _schedPriority;

        // the raw data about this customer
        private DataTable _cm03;
        /// <summary>
        /// Each constructor wires the adapter, connection and select command together.
        /// RefreshAllCustomerInfo and GetNextCustomer both replace the command text, so the adapter
        /// fills with whichever text was set last.
        /// </summary>
        private SqlDataAdapter _sqlDA_cm03;
        private SqlConnection _sqlConn_MELTEREN_COMP;
        private SqlCommand _sqlSelect_cm03;

        // connection
        private Database dbMELTEREN_COMP;




        // customer key
        public int Number
        {
            // -1 from the empty constructor, and after a lookup that finds no row or more than
            // one.
            get
            {
                return _number;
            }
        }

        // customer name
        public string Name
        {
            // "undefined" from the empty constructor; an empty string after a lookup that found no
            // customer.
            get
            {
                return _name;
            }
        }

        // customer type code
        public TxCode Type
        {
            get
            {
                // Built on the first read and cached. A null cm03_custtype gives an empty code
                // string. When no row is loaded (empty constructor or failed lookup), an empty
                // TxCustomerType is cached instead.
                if (_type == null)
                {
                    if (_cm03 != null && _cm03.Rows.Count > 0)
                    {
                        _type = new TxCustomerType(_cm03.Rows[0]["cm03_custtype"].ToString());
                    }
                    else
                    {
                        _type = new TxCustomerType();
                    }
                }

                return _type;
            }
        }

        // address
        public string Address1
        {
            get
            {
                return _address1;
            }
        }

        public string Address2
        {
            get
            {
                return _address2;
            }
        }

        public string Address3
        {
            get
            {
                return _address3;
            }
        }

        public string Address4
        {
            get
            {
                return _address4;
            }
        }
        public string City
        {
            get
            {
                return _city;
            }
        }
        public string State
        {
            get
            {
                return _state;
            }
        }
        public string ZipCode
        {
            get
            {
                return _zipCode;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return _phone;
            }
        }

        public string FaxNumber
        {
            get
            {
                return _fax;
            }
        }

        public string Contact
        {
            get
            {
                return _contact;
            }
        }

        public int SalesRepCode
        {
            get
            {
                return _salesRepCode;
            }
        }

        public string ContractNumber
        {
            get
            {
                return _contractNumber;
            }
        }

        public DateTime ContractStartDate
        {
            get
            {
                return _contractStartDate;
            }
        }

        public DateTime ContractEndDate
        {
            get
            {
                return _contractEndDate;
            }
        }

        public string AlphaSearch
        {
            get
            {
                return _alphaSearch;
            }
        }

        public bool PayInterest
        {
            get
            {
                return _payInterest;
            }
        }

        public bool OverdueLetter
        {
            get
            {
                return _overdueletter;
            }
        }
        public bool GlobalSuspend
        {
            get
            {
                return _globalSuspend;
            }
        }
        public bool AddressVerified
        {
            get
            {
                return _addressVerified;
            }
        }

        public DateTime ClosedDate
        {
            get
            {
                return _closedDate;
            }
        }

        public decimal CreditLimit
        {
            get
            {
                return _creditLimit;
            }
        }

        public decimal CreditWarning
        {
            get
            {
                return _creditWarning;
            }
        }

        public string DeliveryPointCarrier
        {
            get
            {
                return _deliveryPointCarrier;
            }
        }

        public TxTaxJurisdiction TaxJurisdiction
        {
            get
            {
                // Built lazily from cm03_txju in the same way as Type, with an empty jurisdiction
                // when no row is loaded.
                if (_taxJurisdiction == null)
                {
                    if (_cm03 != null && _cm03.Rows.Count > 0)
                    {
                        _taxJurisdiction = new TxTaxJurisdiction(_cm03.Rows[0]["cm03_txju"].ToString());
                    }
                    else
                    {
                        _taxJurisdiction = new TxTaxJurisdiction();
                    }
                }

                return _taxJurisdiction;
            }
        }

        public string SuspendReason
        {
            get
            {
                return _suspendReason;
            }
        }

        public DateTime SuspendDate
        {
            get
            {
                return _suspendDate;
            }
        }

        public string CreditCardType
        {
            get
            {
                return _creditCardType;
            }
        }

        public string CreditCardNumber
        {
            get
            {
                return _creditCardNumber;
            }
        }

        public string CreditCardExpiry
        {
            get
            {
                return _creditCardExpiry;
            }
        }

        public TxCode Currency
        {
            get
            {
                if (_currency == null)
                {
                    if (_cm03 != null && _cm03.Rows.Count > 0)
                    {
                        // A null cm03_curr gives the same empty TxCurrency as a missing row.
                        // Otherwise the column is cast directly to int, so it must hold an int
                        // value.
                        if (_cm03.Rows[0]["cm03_curr"] != DBNull.Value)
                        {
                            _currency = new TxCurrency((int)_cm03.Rows[0]["cm03_curr"]);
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

        public DateTime InvoiceNoteExpires
        {
            get
            {
                return _invoiceNoteExpires;
            }
        }

        public string InvoiceNote
        {
            get
            {
                return _invoiceNote;
            }
        }
        public string ScaleNote
        {
            get
            {
                return _ScaleNote;
            }
        }

        public TxInvoiceAction InvoiceAction
        {
            get
            {
                // Built lazily from cm03_invaction, with an empty action when no row is loaded; a
                // refresh clears it so the next read uses the new row.
                if (_invoiceAction == null)
                {
                    if (_cm03 != null && _cm03.Rows.Count > 0)
                    {
                        _invoiceAction = new TxInvoiceAction(_cm03.Rows[0]["cm03_invaction"].ToString());
                    }
                    else
                    {
                        _invoiceAction = new TxInvoiceAction();
                    }
                }

                return _invoiceAction;
            }
        }

        public string OldMelterenCustomerNumber
        {
            get
            {
                return _oldMelterenCustomerNumber;
            }
        }

        public string DefaultPriceClass
        {
            get
            {
                return _DefaultPriceClass;
            }
        }
        public string PONumber
        {
            get
            {
                return _poNumber;
            }
        }

        public bool ContractSigned
        {
            get
            {
                return _contractSigned;
            }
        }

        public int BillToMaster
        {
            get
            {
                return _billToMaster;
            }
        }

        public string ContactName
        {
            get
            {
                return _contactName;
            }
        }

        public string ContactPhone
        {
            get
            {
                return _contactPhone;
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

        public bool isNACustomer
        {
            get
            {
                return _isNACustomer;
            }
        }

        public bool CashOnly
        {
            get
            {
                return _cashOnly;
            }
        }

        public bool GenericCashCustomer
        {
            get
            {
                return _genericCashCust;
            }
        }

        public bool Intercompany
        {
            get
            {
                return _intercompany;
            }
        }

        public int AccountType
        {
            get
            {
                return _accountType;
            }
        }

        public bool NoSignatureOnTicket
        {
            get
            {
                return _noSignatureOnTicket;
            }
        }
        public DateTime ReinstateDate
        {
            get
            {
                return _reinstateDate;
            }
        }
        public int SchedulePriority
        {
            get
            {
                return _schedPriority;
            }
        }


        /// <summary>
        /// empty constructor
        /// </summary>
        public TxCustomer()
        {
            // -1 marks an object that is not tied to any customer row.
            _number = -1;
            _name = "undefined";

            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm03 = new SqlDataAdapter();
            _sqlSelect_cm03 = new SqlCommand();

            // Only the connection is prepared here; no query runs, so the data table stays unset
            // until a refresh runs.
            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            // Only the connection string is copied from the Database object. The adapter fills
            // through its own SqlConnection, which SqlDataAdapter.Fill opens and closes around
            // each fill when it finds the connection closed.
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm03.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm03.SelectCommand = _sqlSelect_cm03;
        }

        public TxCustomer(int custNum)
        {
            _number = custNum;
            // Fields get their defaults first, so a lookup that finds no row leaves blanks and
            // zeros rather than nulls.
            ResetAllCustomerInfo();

            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm03 = new SqlDataAdapter();
            _sqlSelect_cm03 = new SqlCommand();

            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm03.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm03.SelectCommand = _sqlSelect_cm03;

            // This must run after the command is created above, because the refresh assigns that
            // command's text and parameters.
            RefreshAllCustomerInfo(_number);
        }

        /// <summary>
        /// Works like the single-argument constructor but reads the customer from the company
        /// database named after companyCode. The NA01 join inside the refresh still filters by the
        /// logged-in company code, not by this argument.
        /// </summary>
        public TxCustomer(int custNum, string companyCode)
        {
            _number = custNum;
            ResetAllCustomerInfo();

            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm03 = new SqlDataAdapter();
            _sqlSelect_cm03 = new SqlCommand();

            // The database name is built from the company code, so code "AB" connects to
            // MELTEREN_AB_COMP instead of the logged-in user's default company database.
            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", true);
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm03.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm03.SelectCommand = _sqlSelect_cm03;

            RefreshAllCustomerInfo(_number);
        }
        /// <summary>
        /// Refresh all the private members with data from the database.
        /// </summary>
        public void RefreshAllCustomerInfo(int custNum)
        {
            // Clearing first means that a miss or a duplicate leaves default values in place, not
            // the previous customer's data; _number is set afterwards because the reset does not
            // touch it.
            ResetAllCustomerInfo();
            _number = custNum;

            // A new table on each call, so rows from an earlier load never mix with this one.
            _cm03 = new DataTable();
            // The derived cm03 table narrows CM03 to this one customer before the joins. Every
            // join is a left outer join, so the customer row comes back even with no CC01, CP01,
            // CP02 or NA01 match; in that case those columns are DBNull.
            _sqlSelect_cm03.CommandText = "SELECT cm03.*, CC01_FNAME ,CC01_MNAME,CC01_LNAME, CC01_PHON, cp01.*, CP02.*, NA01_OCCUST "
                                        + "FROM (SELECT * FROM CM03 WHERE CM03_CUST = " + custNum + ")cm03 ";
            _sqlSelect_cm03.CommandText += "LEFT OUTER JOIN cc01 ON cm03.CM03_CONT = cc01.CC01_NUM ";
            // CP01 is matched only on its row with a null site, so site-level CP01 rows do not
            // repeat the customer. CP02 has no such filter, so several CP02 rows for one customer
            // return several rows and reach the more-than-one check below. DISTINCT in the NA01
            // subquery keeps repeated NA01 entries from multiplying the row.
            _sqlSelect_cm03.CommandText += "LEFT OUTER JOIN cp01 ON cm03.CM03_CUST = cp01.CP01_CUST AND cp01.CP01_SITE IS NULL "
                                         + "LEFT OUTER JOIN cp02 ON cm03.CM03_CUST = cp02.CP02_CUST "
                                         + "LEFT OUTER JOIN (SELECT DISTINCT NA01_OCCUST FROM MELTEREN_DATA.dbo.NA01"
                                         + " WHERE NA01_OCCOMP = @companyCode"
                                         + " )NA01 ON NA01_OCCUST = CM03_CUST ";
            // Parameters stay on the reused command between calls, so they are cleared before the
            // single parameter is added again.
            _sqlSelect_cm03.Parameters.Clear();
            // A null logged-in company code is sent as an empty string rather than as a SQL null.
            _sqlSelect_cm03.Parameters.AddWithValue("@companyCode", (object)User.strLoggedInCompanyCode ?? "");
            try
            {
                // A fill error is shown to the user and not rethrown; the row count is then
                // checked as for any other result.
                _sqlDA_cm03.Fill(_cm03);
            }
            catch (Exception error)
            {
                TxMessageDialog.Show(error.Message);
            }

            // No row: the number becomes -1 and every other field keeps its reset default.
            if (_cm03.Rows.Count == 0)
            {
                // did not find the customer, but maybe they moved it to another group?
                _number = -1;
                return;
            }
            else if (_cm03.Rows.Count > 1)
            {
                // Duplicates are reported in a dialog and then treated like a miss, with the
                // number set to -1 and the fields left at their defaults.
                TxMessageDialog.Show("Error:  Returned more than one customer.  Something is wrong in the database.", "Database Error");
                _number = -1;
                return;
            }


            // From here on the single row is read column by column. Text columns use ToString,
            // which turns DBNull into an empty string.
            _name = _cm03.Rows[0]["cm03_name"].ToString();
            // The lazy codes are set back to null so their getters rebuild from the new row.
            _type = null;

            _address1 = _cm03.Rows[0]["cm03_add1"].ToString();
            _address2 = _cm03.Rows[0]["cm03_add2"].ToString();
            _address3 = _cm03.Rows[0]["cm03_add3"].ToString();
            _address4 = _cm03.Rows[0]["cm03_add4"].ToString();
            _state = _cm03.Rows[0]["cm03_stat"].ToString();
            _city = _cm03.Rows[0]["cm03_city"].ToString();
            _zipCode = _cm03.Rows[0]["cm03_pzip"].ToString();
            _phone = _cm03.Rows[0]["cm03_phon"].ToString();
            _fax = _cm03.Rows[0]["cm03_fax"].ToString();
            // Formatted as "Last, First Middle". For example, LNAME "L", FNAME "F" and an empty
            // MNAME give "L, F ". With no CC01 match all three parts are empty, which gives
            // exactly ",  ", and that is cleared to blank.
            _contactName = _cm03.Rows[0]["CC01_LNAME"].ToString() + ", " + _cm03.Rows[0]["CC01_FNAME"].ToString() + " " + _cm03.Rows[0]["CC01_MNAME"].ToString();
            if (_contactName == ",  ")
            {
                _contactName = "";
            }
            // Empty when no CC01 row matched.
            _contactPhone = _cm03.Rows[0]["CC01_PHON"].ToString();
            // cm03_cont holds the key that the query joins to CC01_NUM.
            _contact = _cm03.Rows[0]["cm03_cont"].ToString();
            _email = _cm03.Rows[0]["cm03_email"].ToString();

            // Nullable int, date, decimal and bit columns are copied only when they are not null,
            // so a null keeps the reset default (0, DateTime.MinValue, 0.00 or false). The direct
            // casts need the column types to match exactly.
            if (_cm03.Rows[0]["cm03_srep"] != DBNull.Value)
            {
                _salesRepCode = (int)_cm03.Rows[0]["cm03_srep"];
            }

            _contractNumber = _cm03.Rows[0]["cm03_agre"].ToString();

            if (_cm03.Rows[0]["cm03_adte"] != DBNull.Value)
            {
                _contractStartDate = (DateTime)_cm03.Rows[0]["cm03_adte"];
            }

            if (_cm03.Rows[0]["cm03_xdte"] != DBNull.Value)
            {
                _contractEndDate = (DateTime)_cm03.Rows[0]["cm03_xdte"];
            }

            _alphaSearch = _cm03.Rows[0]["cm03_alph"].ToString();

            if (_cm03.Rows[0]["cm03_ichg"] != DBNull.Value)
            {
                _payInterest = (bool)_cm03.Rows[0]["cm03_ichg"];
            }
            if (_cm03.Rows[0]["cm03_ODUL"] != DBNull.Value)
            {
                _overdueletter = (bool)_cm03.Rows[0]["cm03_ODUL"];
            }
            if (_cm03.Rows[0]["cm03_cdte"] != DBNull.Value)
            {
                _closedDate = (DateTime)_cm03.Rows[0]["cm03_cdte"];
            }

            if (_cm03.Rows[0]["cm03_cred"] != DBNull.Value)
            {
                _creditLimit = (decimal)_cm03.Rows[0]["cm03_cred"];
            }

            if (_cm03.Rows[0]["cm03_warn"] != DBNull.Value)
            {
                _creditWarning = (decimal)_cm03.Rows[0]["cm03_warn"];
            }

            _deliveryPointCarrier = _cm03.Rows[0]["cm03_carr"].ToString();
            _taxJurisdiction = null;
            _suspendReason = _cm03.Rows[0]["cm03_susrea"].ToString();

            if (_cm03.Rows[0]["cm03_susdate"] != DBNull.Value)
            {
                _suspendDate = (DateTime)_cm03.Rows[0]["cm03_susdate"];
            }

            _creditCardType = _cm03.Rows[0]["cm03_ccardtype"].ToString();
            _creditCardNumber = _cm03.Rows[0]["cm03_ccardnum"].ToString();
            _creditCardExpiry = _cm03.Rows[0]["cm03_ccardexp"].ToString();

            if (_cm03.Rows[0]["cm03_invnoteexpires"] != DBNull.Value)
            {
                _invoiceNoteExpires = (DateTime)_cm03.Rows[0]["cm03_invnoteexpires"];
            }
            _invoiceAction = null;

            _invoiceNote = _cm03.Rows[0]["cm03_invnote"].ToString();
            _ScaleNote = _cm03.Rows[0]["cm03_scalenote"].ToString();


            _oldMelterenCustomerNumber = _cm03.Rows[0]["cm03_oldcust"].ToString();
            // A null default price class becomes "0", the same as the reset value.
            _DefaultPriceClass = _cm03.Rows[0]["cm03_defpc"] == DBNull.Value ? "0" : _cm03.Rows[0]["cm03_defpc"].ToString();
            _poNumber = _cm03.Rows[0]["cm03_ponum"].ToString();
            if (_cm03.Rows[0]["cm03_contractsigned"] != DBNull.Value)
            {
                _contractSigned = (bool)_cm03.Rows[0]["cm03_contractSigned"];
            }

            // When cm03_billto is null, the reset value of 1 stays.
            if (_cm03.Rows[0]["cm03_billto"] != DBNull.Value)
            {
                _billToMaster = (int)_cm03.Rows[0]["cm03_billto"];
            }


            // From here on, several flags set false explicitly in an else branch instead of
            // relying on the reset.
            if (_cm03.Rows[0]["CM03_COD"] != DBNull.Value)
            {
                _cod = (bool)_cm03.Rows[0]["CM03_COD"];
            }
            else
            {
                _cod = false;
            }
            
            if (_cm03.Rows[0]["CP01_INTERCO"] != DBNull.Value)
            {
                _intercompany = (bool)_cm03.Rows[0]["CP01_INTERCO"];
            }
            else
            {
                _intercompany = false;
            }
            
            // Only a positive account type is kept; null, 0 and negative values all become 0. The
            // DBNull test comes first because && stops before the cast when the value is null.
            if (_cm03.Rows[0]["CP01_ACCTTYPE"] != DBNull.Value && (int)_cm03.Rows[0]["CP01_ACCTTYPE"] > 0)
            {
                _accountType = (int)_cm03.Rows[0]["CP01_ACCTTYPE"];
            }
            else
            {
                _accountType = 0;
            }
            
            // Each flag is tested for DBNull before its cast, so a null flag counts as false. For
            // example, CP01_CASHONLY null with CM03_GENCASHACCT true gives true, and both null
            // gives false.
            if (_cm03.Rows[0]["CP01_CASHONLY"] != DBNull.Value || _cm03.Rows[0]["CM03_GENCASHACCT"] != DBNull.Value)
            {
                _cashOnly = (_cm03.Rows[0]["CP01_CASHONLY"] != DBNull.Value && (bool)_cm03.Rows[0]["CP01_CASHONLY"])
                    || (_cm03.Rows[0]["CM03_GENCASHACCT"] != DBNull.Value && (bool)_cm03.Rows[0]["CM03_GENCASHACCT"]);
            }
            else
            {
                _cashOnly = false;
            }
            // Only CM03_GENCASHACCT feeds this value; CP01_CASHONLY is not consulted here.
            if (_cm03.Rows[0]["CM03_GENCASHACCT"] != DBNull.Value)
            {
                // Generic Cash Customer same thing as cash only
                _genericCashCust = (bool)_cm03.Rows[0]["CM03_GENCASHACCT"] || (bool)_cm03.Rows[0]["CM03_GENCASHACCT"];
            }
            else
            {
                _genericCashCust = false;
            }

            _currency = null;

            // The NA01 subquery returns NA01_OCCUST only when this customer appears in NA01 for
            // the logged-in company, so a non-null value is the whole test.
            if (_cm03.Rows[0]["NA01_OCCUST"] != DBNull.Value)
            {
                _isNACustomer = true;
            }
            else
            {
                _isNACustomer = false;

            }
            if (_cm03.Rows[0]["CP01_NOSIGNATURE"] != DBNull.Value)
            {
                _noSignatureOnTicket = (bool)_cm03.Rows[0]["CP01_NOSIGNATURE"];
            }
            else
            {
                _noSignatureOnTicket = false;
            }
            if (_cm03.Rows[0]["CM03_GLOB"] != DBNull.Value)
            {
                _globalSuspend = (bool)_cm03.Rows[0]["CM03_GLOB"];
            }
            // Convert.ToDateTime accepts a DateTime or a parseable string, unlike the direct casts
            // above.
            if (_cm03.Rows[0]["CM03_REINSDATE"] != DBNull.Value)
            {
                _reinstateDate = Convert.ToDateTime(_cm03.Rows[0]["CM03_REINSDATE"]);
            }
            if (_cm03.Rows[0]["CM03_ADDVERI"] != DBNull.Value)
            {
                _addressVerified = (bool)_cm03.Rows[0]["CM03_ADDVERI"];
            }
            if (_cm03.Rows[0]["CP02_PRIORITY"] != DBNull.Value)
            {
                // Parsed from the text form, so any column type whose text is an integer works.
                // Text that is not an integer throws FormatException.
                _schedPriority = int.Parse(_cm03.Rows[0]["CP02_PRIORITY"].ToString());
            }
            else
            {
                _schedPriority = 0;
            }

        }

        /// <summary>
        /// Sets the defaults that a refresh leaves in place for null columns: empty strings, 0,
        /// false, DateTime.MinValue, "0" for price class and 1 for bill-to. It does not touch
        /// _number; callers set that themselves.
        /// </summary>
        private void ResetAllCustomerInfo()
        {
            _name = "";
            _type = null;
            _address1 = "";
            _address2 = "";
            _address3 = "";
            _address4 = "";
            _state = "";
            _city = "";
            _zipCode = "";
            _phone = "";
            _fax = "";
            _contact = "";
            _contactName = "";
            _contactPhone = "";
            _email = "";
            _salesRepCode = 0;
            _contractNumber = "";
            _contractStartDate = DateTime.MinValue;
            _contractEndDate = DateTime.MinValue;
            _alphaSearch = "";
            _payInterest = false;
            _overdueletter = false;
            _closedDate = DateTime.MinValue;
            _creditLimit = .00M;
            _creditWarning = .00M;
            _deliveryPointCarrier = "";
            _taxJurisdiction = null;
            _suspendReason = "";
            _suspendDate = DateTime.MinValue;
            _creditCardType = "";
            _creditCardNumber = "";
            _creditCardExpiry = "";
            _currency = null;
            _invoiceNoteExpires = DateTime.MinValue;
            _invoiceNote = "";
            _oldMelterenCustomerNumber = "";
            _DefaultPriceClass = "0";
            _poNumber = "";
            _contractSigned = false;
            _billToMaster = 1;
            _cod = false;
            _intercompany = false;
            _cashOnly = false;
            _isNACustomer = false;
            _invoiceAction = null;
            _ScaleNote = "";
            _globalSuspend = false;
            _reinstateDate = DateTime.MinValue;
            _addressVerified = false;
            _schedPriority = 0;
        }


        /// <summary>
        /// Gives the full form, which includes the third and fourth address lines.
        /// </summary>
        public string GetAddress()
        {
            return GetAddress(true);
        }


        /// <summary>
        /// Return the address of this customer in a string format.
        /// </summary>
        public string GetAddress(bool getFullAddress)
        {
            // Reads straight from the loaded row rather than from the fields, so DBNull columns
            // are left out entirely. _cm03 is only created by a refresh, so a refresh must have
            // run first.
            if (_cm03.Rows.Count == 1)
            {
                string strAddress = "";

                if (_cm03.Rows[0]["cm03_add1"] != DBNull.Value)
                {
                    strAddress = strAddress + _cm03.Rows[0]["cm03_add1"].ToString();
                }

                if (_cm03.Rows[0]["cm03_add2"] != DBNull.Value)
                {
                    // A comma goes in only once something precedes it, so leading nulls never
                    // produce a leading comma. A column holding an empty string is not DBNull, so
                    // it still adds a separator.
                    if (strAddress.Length > 0)
                    {
                        strAddress = strAddress + ", ";
                    }
                    strAddress = strAddress + _cm03.Rows[0]["cm03_add2"].ToString();
                }

                if (getFullAddress)
                {
                    if (_cm03.Rows[0]["cm03_add3"] != DBNull.Value)
                    {
                        if (strAddress.Length > 0)
                        {
                            strAddress = strAddress + ", ";
                        }
                        strAddress = strAddress + _cm03.Rows[0]["cm03_add3"].ToString();
                    }

                    if (_cm03.Rows[0]["cm03_add4"] != DBNull.Value)
                    {
                        if (strAddress.Length > 0)
                        {
                            strAddress = strAddress + ", ";
                        }
                        strAddress = strAddress + _cm03.Rows[0]["cm03_add4"].ToString();
                    }
                }

                if (_cm03.Rows[0]["cm03_city"] != DBNull.Value)
                {
                    if (strAddress.Length > 0)
                    {
                        strAddress = strAddress + ", ";
                    }
                    strAddress = strAddress + _cm03.Rows[0]["cm03_city"].ToString();
                }

                if (_cm03.Rows[0]["cm03_stat"] != DBNull.Value)
                {
                    if (strAddress.Length > 0)
                    {
                        strAddress = strAddress + ", ";
                    }
                    strAddress = strAddress + _cm03.Rows[0]["cm03_stat"].ToString();
                }

                // The zip follows the state after a space, not a comma. For example, add1 "1
                // Main", city "Town", state "ST" and zip "12345", with the others null, give "1
                // Main, Town, ST 12345".
                if (_cm03.Rows[0]["cm03_pzip"] != DBNull.Value)
                {
                    if (strAddress.Length > 0)
                    {
                        strAddress = strAddress + " ";
                    }
                    strAddress = strAddress + _cm03.Rows[0]["cm03_pzip"].ToString();
                }

                return strAddress;
            }
            else
            {
                // With zero rows (or more than one), this shows a dialog and returns a message
                // string instead of an empty address.
                TxMessageDialog.Show("Unable to return the address of a customer that does not exist.", "No Customer");
                return "Unable to find customer.";
            }
        }

        /// <summary>
        /// Get the currency associated with the customer.
        /// </summary>
        /// <returns>C600 currency number</returns>
        public int GetCurrency()
        {
            return 1;
        }

        /// <summary>
        /// Determine whether the customer is still active on a certain date.
        /// </summary>
        public bool IsCustomerActive(DateTime dt)
        {
            // DateTime.MinValue means no closed date, so the customer counts as active. Otherwise
            // the test is strictly later, so a dt equal to the closed date still returns true.
            if (this._closedDate > DateTime.MinValue)
            {
                if (dt > this._closedDate)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Determine whether the customer is currently active.
        /// </summary>
        public bool IsCustomerActive()
        {
            if (this._closedDate > DateTime.MinValue)
            {
                // Compares against the local clock including the time of day, so a closed date
                // stored at midnight makes the customer inactive for the rest of that day.
                DateTime now = DateTime.Now;
                if (now > this._closedDate)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Determine whether the customer is suspended on a certain date.
        /// </summary>
        public bool IsCustomerSuspended(DateTime dt)
        {
            // Mirrors IsCustomerActive: with no suspend date this returns false, and the customer
            // counts as suspended only strictly after the date. _reinstateDate and _globalSuspend
            // are not consulted.
            if (this._suspendDate > DateTime.MinValue)
            {
                if (dt > this._suspendDate)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Determine whether the customer is currently suspended.
        /// </summary>
        public bool IsCustomerSuspended()
        {
            if (this._suspendDate > DateTime.MinValue)
            {
                // Uses the local time of day, as IsCustomerActive does.
                DateTime now = DateTime.Now;
                if (now > this._suspendDate)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Determine how many sites a customer has.
        /// </summary>
        public int GetNumberOfSites()
        {
            // Runs through dbMELTEREN_COMP rather than the adapter. After a failed lookup _number
            // is -1, so it counts CM04 rows stored under -1.
            return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS SiteCount FROM cm04 WHERE CM04_CUST = " + this._number);
        }

        /// <summary>
        /// Determine how many active sites a customer has.
        /// </summary>
        public int GetNumberOfActiveSites()
        {
            // A site counts as active when its end date is null or in the future and its suspend
            // date is null or in the future, both compared with the server's getdate().
            return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS SiteCount FROM cm04 WHERE CM04_CUST = " + this._number + " and (cm04_edte is null or cm04_edte > getdate())                                                and (cm04_susdate is null or cm04_susdate > getdate())");
        }

        /// <summary>
        /// determine the number of services
        /// </summary>
        public int GetNumberOfServices()
        {
            // Counts every CM05 row for this customer, with no date test.
            return (int)dbMELTEREN_COMP.ExecuteScalar("SELECT COUNT(*) AS ServiceCount FROM cm05 WHERE CM05_CUST = " + this._number);
        }

        /// <summary>
        /// get the latest closed date
        /// </summary>
        public DateTime GetLatestClosedDataForSitesAndServices()
        {
            // UNION merges the site and service end dates, and MAX ignores nulls. With no rows, or
            // with only null end dates, the scalar is DBNull, which maps to DateTime.MinValue.
            string strSql = @"

			select max( closedDate ) as closedDate from ( 
			select cm04_edte as closedDate from cm04 where cm04_cust = " + this._number + @"
			union
			select cm05_edte as closedDate from cm05 where cm05_cust = " + this._number + @"
			) as closedDates ";

            object dt = dbMELTEREN_COMP.ExecuteScalar(strSql);
            if (dt == DBNull.Value)
            {
                return DateTime.MinValue;
            }
            else
            {
                return (DateTime)dt;
            }
        }

        /// <summary>
        /// get the latest start date of the services
        /// </summary>
        public DateTime GetLatestStartDateForServices()
        {
            // Same DBNull handling as above: a customer with no service start dates returns
            // DateTime.MinValue.
            string strSql = @"select max( cm05_sdte ) as startDate from cm05 where cm05_cust = " + this._number;

            object dt = dbMELTEREN_COMP.ExecuteScalar(strSql);
            if (dt == DBNull.Value)
            {
                return DateTime.MinValue;
            }
            else
            {
                return (DateTime)dt;
            }
        }

        /// <summary>
        /// the number of containers is queue was retrieved to display on the main screen.
        /// there could be a difference if the screen was left open for a while and wo were entered using the WO screen.
        /// </summary>
        public static int numberInRouteQueue(int nCust)
        {
            // Counts rm99 rows for the customer whose matching CM05 service still has lifts left,
            // meaning cm05_maxl is above the RM02 quantity summed per customer, site and service,
            // with null treated as 0. The service must also have no end date or an end date after
            // today. The WHERE tests cm05 columns, so an rm99 row with no matching service drops
            // out despite the left join.
            string SQL = @"declare @today smalldatetime set @today = '" + DateTime.Now.ToShortDateString() + @"' select count(*) as new from (select * from rm99 where rm99_cust = " + nCust + @")rm99 
                left outer join cm05 on cm05_cust=rm99_cust and cm05_site=rm99_site and cm05_serv=rm99_serv 
                left outer join (select rm02_cust,rm02_site,rm02_serv,sum(rm02_qty) AS Lifts from rm02 group by rm02_cust,rm02_site,rm02_serv) as rm02 on rm02_cust=cm05_cust and rm02_site=cm05_site and rm02_serv=cm05_serv
				where cm05_maxl > isnull(Lifts,0.00) AND (cm05_edte is null OR cm05_edte > @today) ";

            // The method is static, so it opens its own Database on the logged-in user's default
            // company, not on any instance's database.
            Database melterenDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            return (int)melterenDB.ExecuteScalar(SQL);
        }

        /// <summary>
        /// Get the next valid customer number in the customer file, or -1 at the end of the file.
        /// </summary>
        public int GetNextCustomer()
        {
            int nextCustNum = -1;

            // Loads the whole customer file into a separate table, and sorts the view by number.
            _sqlSelect_cm03.CommandText = "SELECT * FROM CM03";
            DataTable allCustomers = new DataTable();
            // Fills a separate table, so _cm03 and the loaded fields are unchanged. The command
            // text now differs, and the next refresh sets its own text before filling.
            _sqlDA_cm03.Fill(allCustomers);
            allCustomers.DefaultView.Sort = "cm03_cust";

            // Find returns the current number's index in sort order, or -1 when the number is
            // absent, so adding 1 gives the next row. For example, with numbers 10, 20, 30:
            // current 20 gives index 2 and result 30; current 30 gives 3, equal to Count, so -1; a
            // missing number such as 15 gives index 0 and result 10.
            int rowIndex = allCustomers.DefaultView.Find(_number) + 1;

            if (rowIndex >= allCustomers.DefaultView.Count)
            {
                nextCustNum = -1;
            }
            else
            {
                nextCustNum = (int)allCustomers.DefaultView[rowIndex]["cm03_cust"];
            }

            return nextCustNum;
        }


        /// <summary>
        /// Get the next valid customer number that is still active; always -1.
        /// </summary>
        /// <returns>customer number</returns>
        public int GetNextActiveCustomer()
        {
            int nextCustNum = -1;

            return nextCustNum;
        }


        /// <summary>
        /// Get the previous valid customer number in the customer file; always -1.
        /// </summary>
        public int GetPreviousCustomer()
        {
            int previousCustNum = -1;

            return previousCustNum;
        }


        /// <summary>
        /// Get the previous valid customer number that is still active; always -1.
        /// </summary>
        public int GetPreviousActiveCustomer()
        {
            int previousCustNum = -1;

            return previousCustNum;
        }

        /// <summary>
        /// Create an empty TxSite object.
        /// </summary>
        public TxSite GetSite(int siteNum)
        {
            return new TxSite();
        }

        /// <summary>
        /// Gets the next available next number if not operating in .Auto customer number mode
        /// </summary>
        /// <returns>Next available customer number</returns>
        public static int getAvailableCustNumber()
        {
            // Numbers all customers in order from 1 in a table variable. Rows whose position
            // equals their customer number form the unbroken run from 1, and the largest of those
            // plus 1 is the first gap. For example, customers 1, 2, 3 and 5 match on 1 to 3,
            // giving 4. Without customer 1 no row matches and ISNULL gives 0; with 999999 or more
            // customers the search is skipped and 0 is returned.
            string SQL = @"DECLARE @avlblNumber INT 
                            DECLARE @totalCustomers INT
                            SET @avlblNumber = 0
                            SET @totalCustomers = (SELECT COUNT(*) FROM CM03)
                            
                            IF (@totalCustomers < 999999)
                            BEGIN 
                                DECLARE @tmpTable TABLE(ID int IDENTITY, CUSTOMER int)
                                INSERT INTO @tmpTable(CUSTOMER) SELECT CM03_CUST FROM CM03 ORDER BY CM03_CUST
                                SET @avlblNumber = ISNULL((SELECT MAX(CUSTOMER) + 1 FROM @tmpTable WHERE ID = CUSTOMER),0)
                            END

                            SELECT @avlblNumber";
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            object custNum = db.ExecuteScalar(SQL);
            // DBNull maps to 0, the same value the query gives when it finds no number.
            if (custNum == DBNull.Value)
            {
                return 0;
            }

            return (int)custNum;
        }

        public static int getNextAvailableSiteNumber(int custNum)
        {
            // First tries one above the customer's highest site, or 1 when the customer has no
            // sites. Only when that passes 999999 does it count the sites and, with fewer than
            // 999999, search for the first gap as getAvailableCustNumber does. For example, sites
            // 1, 2 and 4 give 5 directly; sites 1, 2, 4 and 999999 give 1000000, so the gap search
            // runs and returns 3.
            string SQL = @"DECLARE @newSiteNumber INT 
                            DECLARE @totalSites INT
                            SET @newSiteNumber = ISNULL((SELECT MAX(CM04_SITE) + 1 FROM CM04 WHERE CM04_CUST = " + custNum + "),1)" +
                        @"  IF (@newSiteNumber > 999999)
                            BEGIN
                                SET @totalSites = (SELECT COUNT(*) FROM CM04 WHERE CM04_CUST = " + custNum + ")\r\n" +
                        @"  END

                            IF (@newSiteNumber > 999999 AND @totalSites < 999999)
                            BEGIN 
                                DECLARE @tmpTable TABLE(ID int IDENTITY, SITE int)
                                INSERT INTO @tmpTable(SITE) SELECT CM04_SITE FROM CM04 WHERE CM04_CUST = " + custNum + @" ORDER BY CM04_SITE
                                SET @newSiteNumber = (SELECT MAX(SITE) + 1 FROM @tmpTable WHERE ID = SITE)" +

                        @"  END
                        
                            SELECT @newSiteNumber";

            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            object newSiteNumber = db.ExecuteScalar(SQL);
            // DBNull comes back when the gap search runs but the customer has no site 1, because
            // MAX over no matching rows is null.
            if (newSiteNumber == DBNull.Value)
            {
                throw new Exception("A problem occured in getting the next available site number");
            }
            else if ((int)newSiteNumber > 999999)
            {
                throw new Exception("The Maximum Site Number of 999999 has been reached");
            }
            else
            {
                return (int)newSiteNumber;
            }
        }


        /// <summary>
        /// Find out when the customer last paid.
        /// </summary>
        public DateTime GetLastPaymentDate_AR()
        {
            return CommonUtility.GetLastPaymentDate_AR(this._number);
        }

        public DateTime GetLastPaymentDate_AP()
        {
            // Only customer-level payments count: site null, -1 or 0. Newest first, so the
            // scalar's first row is the latest date. No payment row is reported as
            // DateTime.MinValue.
            object objLastPayment = dbMELTEREN_COMP.ExecuteScalar("SELECT MP11_DATE FROM mp11 WHERE " + "MP11_CUST = " + _number + " AND ( MP11_SITE IS NULL OR MP11_SITE = -1 OR MP11_SITE = 0 ) " + "ORDER BY MP11_DATE DESC");

            // Both null and DBNull are treated as no payment and reported as DateTime.MinValue.
            if (objLastPayment == null || objLastPayment == DBNull.Value)
            {
                return DateTime.MinValue;
            }
            return (DateTime)objLastPayment;
        }

        /// <summary>
        /// Get the average number of days a customer takes to pay us.
        /// 0 or negatives mean we don't know.
        /// </summary>
        public int GetAvgDaysToPay(int _site)
        {
            // Passes this customer's number along with the site argument unchanged.
            return CommonUtility.GetAverageDaysToPay(_number, _site);
        }
    }
}
