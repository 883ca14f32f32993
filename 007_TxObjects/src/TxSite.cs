/*
 * Loads one customer site's row from the site table into private fields and exposes them as
 * read-only properties, with address strings, activity checks and related counts built on top. The
 * numbered constructors wire a SqlConnection, SqlCommand and SqlDataAdapter from a Database built
 * on the static User credentials, then call RefreshAllSiteInfo, which first clears every field
 * through ResetAllSiteInfo and then copies the fetched columns. The fetched row is kept in _cm04,
 * and five properties (InvoiceAction, BusinessCode, TaxJurisdiction, SuspendReason, Currency)
 * build their objects lazily from it on first access. The address methods read _cm04 directly
 * rather than the copied fields, so they depend on a completed refresh. The remaining methods run
 * single scalar queries, through the instance's Database or, in the static ones, through a new
 * Database on the default company database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects {
    /// <summary>
    /// Holds at most one site row at a time; calling RefreshAllSiteInfo again replaces all loaded
    /// state with the new site's values.
    /// </summary>
    public class TxSite : TxISite {

        /// <summary>
        /// Built on demand from _custNumber by both Customer and BillToMaster, and set back to null
        /// by ResetAllSiteInfo so the next access builds the customer for the newly loaded number.
        /// </summary>
        private TxCustomer _customer;
        /// <summary>
        /// Set to -1 by the parameterless constructor and by RefreshAllSiteInfo whenever the query
        /// returns zero rows or more than one row, so -1 means no usable site is loaded.
        /// </summary>
        private int _number;//CM04_SITE
        private string _name;//CM04_NAME
        private int _addressNumber;//CM04_ANUM
        private string _unitNumber;//CM04_UNIT
        private string _streetPrefix;//CM04_SPFX
        private string _roadName;//CM04_ROAD
        private string _direction;//CM04_NESW
        private string _address2;//CM04_ADD2
        private string _address3;//CM04_ADD3
        private string _address4;//CM04_ADD4
        private string _address5;//CM04_ADD5
        private string _city;//CM04_CITY
        private string _state;//CM04_STAT
        private string _zipCode;//CM04_PZIP
        private string _phone;//CM04_PHON
        private string _fax;//CM04_FAX
        private string _contact;//CM04_CONT
        /// <summary>
        /// Stays null until BusinessCode is first read; the same lazy pattern applies to
        /// _taxJurisdiction, _suspendReason, _currency and _invoiceAction.
        /// </summary>
        private TxBusinessType _businessCode;//CM04_BUCD
        private string _note1;//CM04_NOT1
        private bool _note1PrintFlag;//CM04_PRT1
        private string _note2;//CM04_NOT2
        private bool _note2PrintFlag;//CM04_PRT2
        private string _mapCode;//CM04_MAP
        private int _mapColumn;//CM04_MCOL
        private string _mapRow;//CM04_MROW

        private string _mailingName;//CM04_MNAM
        private string _mailingAddress1;//CM04_MAD1
        private string _mailingAddress2;//CM04_MAD2
        private string _mailingCity;//CM04_MCIT
        private string _mailingState;//CM04_MSTA
        private string _mailingZipCode;//CM04_MPZI
        private string _mailingCarrierCode;//CM04_MCAR

        private TxTaxJurisdiction _taxJurisdiction;//CM04_TXJU
        private string _taxExemptLicence1;//CM04_TXE1
        private string _taxExemptLicence2;//CM04_TXE2

        /// <summary>
        /// DateTime.MinValue stands for no closing date, and IsSiteActive relies on that to treat
        /// the site as open.
        /// </summary>
        private DateTime _closedDate;//CM04_EDTE
        private decimal _creditLimit;//CM04_CRED
        private decimal _creditWarning;//CM04_WARN
        private string _contractNumber;//CM04_AGRE
        private decimal _longitude;//CM04_LONG
        private decimal _latitude;//CM04_LATT
        private TxStopServiceReason _suspendReason;//CM04_SUSREA
        /// <summary>
        /// DateTime.MinValue stands for no suspension, and IsSiteSuspended relies on that.
        /// </summary>
        private DateTime _suspendDate;//CM04_SUSDATE
        private string _creditCardType;//CM04_CCARDTYPE
        private string _creditCardNumber;//CM04_CCARDNUM
        private string _creditCardExpiry;//CM04_CCARDEXP
        private TxCurrency _currency;//CM04_CURR

        private DateTime _invoiceNoteExpires;//CM04_INVNOTEEXPIRES
        private string _invoiceNote;//CM04_INVNOTE
        private string _priceClass;  //CM04_PCLASS
        /// <summary>
        /// Set by the numbered constructors and by RefreshAllSiteInfo; the parameterless
        /// constructor leaves it at 0.
        /// </summary>
        private int _custNumber;
        /// <summary>
        /// Built from the joined contact row's last, first and middle names, not from a site
        /// column.
        /// </summary>
        private string _contactName;
        private string _contactPhone;
        private string _email;
        private bool _cod;
        /// <summary>
        /// Comes from the joined CP01 row and falls back to 0 when that column is null.
        /// </summary>
        private int _accounttype;//CP01_ACCTTYPE
        private DateTime _reinsDate;//CM04_REINSDATE
        private bool _leedSite;
        private TxInvoiceAction _invoiceAction;//CM04_INVACTION
        private string _zonePricing;
        /// <summary>
        /// Holds the result of the last fill; it is null until the first RefreshAllSiteInfo call,
        /// which the parameterless constructor never makes.
        /// </summary>
        private DataTable _cm04;
        private SqlDataAdapter _sqlDA_cm04;
        /// <summary>
        /// Gets its connection string copied from dbMELTEREN_COMP, so both reach the same server
        /// and database.
        /// </summary>
        private SqlConnection _sqlConn_MELTEREN_COMP;
        private SqlCommand _sqlSelect_cm04;
        /// <summary>
        /// Used by the instance query methods; the static methods create their own Database
        /// instead.
        /// </summary>
        private Database dbMELTEREN_COMP;
        /// <summary>
        /// Holds "0" when the column is null, so callers never see an empty default price class
        /// from a loaded row.
        /// </summary>
        private string _defaultPriceClass;
        /// <summary>
        /// Comes from the joined CP01 row and is 0 when that column is null.
        /// </summary>
        private int _iMapZoomLevel;

        /*
         * Properties
         */
        public TxCustomer Customer
        {
            // Creates the customer object only once per loaded site and reuses it on later reads.
            get
            {
                if(_customer == null) {
                    _customer = new TxCustomer(_custNumber);
                }
                return _customer;
            }
        }
        /// <summary>
        /// Returns -1 when no site is loaded; see the _number field.
        /// </summary>
        public int Number { get { return _number; } }
        public int AccountType { get { return _accounttype; } }
        public string Name { get { return _name; } }
        public string DefaultPriceClass { get { return _defaultPriceClass; } }
        public int AddressNumber { get { return _addressNumber; } }
        public bool COD { get { return _cod; } }
        public bool LEEDSite { get { return _leedSite; } }

        /// <summary>
        /// When a row is loaded, the object is built from the column's text; a null column arrives
        /// as an empty string because DBNull.ToString returns "". Without a row, the default
        /// constructor is used.
        /// </summary>
        public TxInvoiceAction InvoiceAction
        {
            get {
                if (_invoiceAction == null) {
                    if (_cm04 != null && _cm04.Rows.Count > 0) {
                        _invoiceAction = new TxInvoiceAction(_cm04.Rows[0]["cm04_invaction"].ToString());
                    } else {
                        _invoiceAction = new TxInvoiceAction();
                    }
                }
                return _invoiceAction;
            }
        }

        public string UnitNumber { get { return _unitNumber; } }
        public string StreetPrefix { get { return _streetPrefix; } }
        public string RoadName { get { return _roadName; } }
        public string Direction { get { return _direction; } }
        public string Address2 { get { return _address2; } }
        public string Address3 { get { return _address3; } }
        public string Address4 { get { return _address4; } }
        public string Address5 { get { return _address5; } }
        public string City { get { return _city; } }
        public string State { get { return _state; } }
        public string ZipCode { get { return _zipCode; } }
        public string PhoneNumber { get { return _phone; } }
        public string FaxNumber { get { return _fax; } }
        public string Contact { get { return _contact; } }

        /// <summary>
        /// Follows the same lazy pattern as InvoiceAction, using the business code column text.
        /// </summary>
        public TxBusinessType BusinessCode
        {
            get
            {
                if (_businessCode == null) {
                    if (_cm04 != null && _cm04.Rows.Count > 0) {
                        _businessCode = new TxBusinessType(_cm04.Rows[0]["cm04_bucd"].ToString());
                    } else {
                        _businessCode = new TxBusinessType();
                    }
                }
            return _businessCode;
            }
        }
        public string Note1 { get { return _note1; } }
        public bool Note1Print { get { return _note1PrintFlag; } }
        public string Note2 { get { return _note2; } }
        public bool Note2Print { get { return _note2PrintFlag; } }
        public string MapCode { get { return _mapCode; } }
        public int MapColumn { get { return _mapColumn; } }
        public string MapRow { get { return _mapRow; } }
        public string MailingName { get { return _mailingName; } }
        public string MailingAddress1 { get { return _mailingAddress1; } }
        public string MailingAddress2 { get { return _mailingAddress2; } }
        public string MailingCity { get { return _mailingCity; } }
        public string MailingState { get { return _mailingState; } }
        public string MailingZipCode { get { return _mailingZipCode; } }
        public string MailingCarrierCode { get { return _mailingCarrierCode; } }
        /// <summary>
        /// Shares the _customer cache with Customer, so reading either one first builds the
        /// customer object that both reuse.
        /// </summary>
        public int BillToMaster
        {
            get
            {
                if(_customer == null)
                    _customer = new TxCustomer(_custNumber);
                return _customer.BillToMaster;
            }
        }

        /// <summary>
        /// Follows the same lazy pattern as InvoiceAction, using the tax jurisdiction column text.
        /// </summary>
        public TxTaxJurisdiction TaxJurisdiction
        {
            get {
                if (_taxJurisdiction == null) {
                    if (_cm04 != null && _cm04.Rows.Count > 0) {
                        _taxJurisdiction = new TxTaxJurisdiction(_cm04.Rows[0]["cm04_txju"].ToString());
                    } else {
                        _taxJurisdiction = new TxTaxJurisdiction();
                    }
                }
                return _taxJurisdiction;
            }
        }
        public string TaxExemptionLicence1 { get { return _taxExemptLicence1; } }
        public string TaxExemptionLicence2 { get { return _taxExemptLicence2; } }
        /// <summary>
        /// Returns DateTime.MinValue when the row had no closing date.
        /// </summary>
        public DateTime ClosedDate { get { return _closedDate; } }
        public decimal CreditLimit { get { return _creditLimit; } }
        public decimal CreditWarning { get { return _creditWarning; } }
        public string ContractNumber { get { return _contractNumber; } }
        public decimal Longitude { get { return _longitude; } }
        public decimal Latitude { get { return _latitude; } }
        /// <summary>
        /// Returns 0 when the site has no CP01 row or that column is null.
        /// </summary>
        public int MapZoomLevel { get { return _iMapZoomLevel; } }

        /// <summary>
        /// Follows the same lazy pattern as InvoiceAction, using the suspend reason column text.
        /// </summary>
        public TxStopServiceReason SuspendReason
        {
            get {
                if (_suspendReason == null) {
                    if (_cm04 != null && _cm04.Rows.Count > 0) {
                        _suspendReason = new TxStopServiceReason(_cm04.Rows[0]["cm04_susrea"].ToString());
                    } else {
                        _suspendReason = new TxStopServiceReason();
                    }
                }
                return _suspendReason;
            }
        }

        public DateTime SuspendDate { get { return _suspendDate; } }
        /// <summary>
        /// Returns DateTime.MinValue when the row had no reinstate date.
        /// </summary>
        public DateTime ReinstateDate {get { return _reinsDate; }}
        public string CreditCardType { get { return _creditCardType; } }
        public string CreditCardNumber { get { return _creditCardNumber; } }
        public string CreditCardExpiry { get { return _creditCardExpiry; } }

        /// <summary>
        /// Unlike the other lazy properties, this one passes an int, so DBNull is checked first;
        /// unboxing DBNull to int would throw InvalidCastException.
        /// </summary>
        public TxCurrency Currency
        {
            get {
                if (_currency == null) {
                    if (_cm04 != null && _cm04.Rows.Count > 0) {
                        if (_cm04.Rows[0]["cm04_curr"] != System.DBNull.Value) {
                            _currency = new TxCurrency((int)_cm04.Rows[0]["cm04_curr"]);
                        } else {
                            _currency = new TxCurrency();
                        }
                    } else {
                        _currency = new TxCurrency();
                    }
                }
                return _currency;
            }
        }
        public DateTime InvoiceNoteExpires { get { return _invoiceNoteExpires; } }
        public string InvoiceNote { get { return _invoiceNote; } }
        public string PriceClass { get { return _priceClass; } }
        public string ContactName { get { return _contactName; } }
        public string ContactPhone { get { return _contactPhone; } }
        public string Email { get { return _email; } }

        public string ZonePricing { get { return _zonePricing; } }

        /*
         * Constructors
         */
        public TxSite() {
            // Builds the database plumbing but queries nothing; _cm04 stays null, so the address
            // methods can only be used after RefreshAllSiteInfo has been called.
            _number = -1;
            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm04 = new SqlDataAdapter();
            _sqlSelect_cm04 = new SqlCommand();
            // Reads connection details from the static User settings at construction time, so
            // later changes to those settings do not affect this instance.
            dbMELTEREN_COMP = new Database(User.strServer,
                                              User.strUserId,
                                              User.strPassWord,
                                              User.strDataBase_COMP,
                                              true);
            // Each step hands its object to the next one: the command uses the connection, and the
            // adapter uses the command. The command text is only filled in later by
            // RefreshAllSiteInfo.
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm04.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm04.SelectCommand = _sqlSelect_cm04;
        }

        /// <summary>
        /// Loads the site at once; if no single row matches, Number reads -1 afterwards.
        /// </summary>
        public TxSite(int custNum, int siteNum) {
            _number = siteNum;
            _custNumber = custNum;
            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm04 = new SqlDataAdapter();
            _sqlSelect_cm04 = new SqlCommand();
            dbMELTEREN_COMP = new Database(User.strServer,
                                              User.strUserId,
                                              User.strPassWord,
                                              User.strDataBase_COMP,
                                              true);
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm04.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm04.SelectCommand = _sqlSelect_cm04;
            RefreshAllSiteInfo(custNum, siteNum);
        }

        /// <summary>
        /// Same as the two-number constructor but targets databaseName; the static helpers such as
        /// getNextAvailableServiceNumber still use User.strDataBase_COMP regardless of this name.
        /// </summary>
        public TxSite(int custNum, int siteNum, string databaseName) {
            _number = siteNum;
            _custNumber = custNum;
            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_cm04 = new SqlDataAdapter();
            _sqlSelect_cm04 = new SqlCommand();
            dbMELTEREN_COMP = new Database(User.strServer,
                                              User.strUserId,
                                              User.strPassWord,
                                              databaseName,
                                              true);
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_cm04.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_cm04.SelectCommand = _sqlSelect_cm04;
            RefreshAllSiteInfo(custNum, siteNum);
        }
        /*
         * Public functions
         */
        public void RefreshAllSiteInfo(int custNum, int siteNum) {

            // Clearing first means a site that is not found leaves blank or default values instead
            // of the previous site's data.
            ResetAllSiteInfo();
            // These are set after the reset and before the query, so Number and the customer
            // number reflect the request even if the load later fails.
            _number = siteNum;
            _custNumber = custNum;
            // use ADO.NET to go get the site information
            _cm04 = new DataTable();
            // The derived table narrows the site table to one customer and site before the joins.
            // The left outer joins keep the site even when it has no contact row or CP01 row; in
            // that case the joined columns come back null.
            _sqlSelect_cm04.CommandText = "SELECT cm04.*, CC01_FNAME ,CC01_MNAME,CC01_LNAME,CC01_PHON, CP01_ACCTTYPE, CP01_MAPZOOMLEVEL " +
                "FROM (SELECT * FROM CM04 WHERE CM04_CUST = " + custNum + " AND CM04_SITE = " + siteNum + ")cm04 ";
            _sqlSelect_cm04.CommandText += "LEFT OUTER JOIN cc01 ON cm04.CM04_CONT = cc01.CC01_NUM LEFT OUTER JOIN CP01 ON CP01_CUST = CM04_CUST AND CP01_SITE = CM04_SITE ";
            // A fill failure is only shown in a dialog and not rethrown; the fresh table then has
            // no rows, so the count check below marks the site as -1.
            try {
                _sqlDA_cm04.Fill(_cm04);
            } catch (Exception ex) {
                TxMessageDialog.Show(ex.Message);
            }
            // More than one row can appear if the contact join or the CP01 join matches several
            // rows for the same site; that case is treated like a missing site.
            if (_cm04.Rows.Count == 0) {
                _number = -1;
                return;
            } else if (_cm04.Rows.Count > 1) {
                TxMessageDialog.Show("Error:  Returned more than one site.  Something is wrong in the database.", "Database Error");
                _number = -1;
                return;
            }
            // Text columns use ToString, so a null becomes "". Numeric, date and bool columns are
            // checked against DBNull before unboxing, because a direct cast of DBNull would throw;
            // when the check fails, the field keeps its reset value.
            _name = _cm04.Rows[0]["cm04_name"].ToString();

            if (_cm04.Rows[0]["cm04_anum"] != System.DBNull.Value) {
                _addressNumber = (int)_cm04.Rows[0]["cm04_anum"];
            }
            // Only this CP01 value and the zoom level below are given explicit defaults here,
            // because ResetAllSiteInfo does not touch them.
            if (_cm04.Rows[0]["cp01_accttype"] != System.DBNull.Value) {
                _accounttype = (int)_cm04.Rows[0]["cp01_accttype"];
            } else {
                _accounttype = 0;
            }
            _iMapZoomLevel = 0;
            if (_cm04.Rows[0]["CP01_MAPZOOMLEVEL"] != System.DBNull.Value)
            {
                _iMapZoomLevel = (int)_cm04.Rows[0]["CP01_MAPZOOMLEVEL"];
            }
            _unitNumber = _cm04.Rows[0]["cm04_unit"].ToString();
            _streetPrefix = _cm04.Rows[0]["cm04_spfx"].ToString();
            _roadName = _cm04.Rows[0]["cm04_road"].ToString();
            _direction = _cm04.Rows[0]["cm04_nesw"].ToString();
            _address2 = _cm04.Rows[0]["cm04_add2"].ToString();
            _address3 = _cm04.Rows[0]["cm04_add3"].ToString();
            _address4 = _cm04.Rows[0]["cm04_add4"].ToString();
            _address5 = _cm04.Rows[0]["cm04_add5"].ToString();
            _city = _cm04.Rows[0]["cm04_city"].ToString();
            _state = _cm04.Rows[0]["cm04_stat"].ToString();
            _zipCode = _cm04.Rows[0]["cm04_pzip"].ToString();
            _phone = _cm04.Rows[0]["cm04_phon"].ToString();
            _fax = _cm04.Rows[0]["cm04_fax"].ToString();
            // Produces "Last, First Middle", for example "Smith, Ann B". When the contact join
            // found nothing, all three parts are empty and the result is exactly comma, space,
            // space, which the next check turns into "".
            _contactName = _cm04.Rows[0]["cc01_LNAME"].ToString() +
                ", " +
                _cm04.Rows[0]["cc01_FNAME"].ToString() + " " +
                _cm04.Rows[0]["cc01_MNAME"].ToString();
            if (_contactName == ",  ") {
                _contactName = "";
            }
            _contactPhone = _cm04.Rows[0]["cc01_PHON"].ToString();
            // Holds the raw contact number as text, which is also the key the query joins the
            // contact table on.
            _contact = _cm04.Rows[0]["cm04_cont"].ToString();
            _email = _cm04.Rows[0]["cm04_email"].ToString();
            _note1 = _cm04.Rows[0]["cm04_not1"].ToString();
            if (_cm04.Rows[0]["cm04_prt1"] != System.DBNull.Value) {
                _note1PrintFlag = (bool)_cm04.Rows[0]["cm04_prt1"];
            }
            _note2 = _cm04.Rows[0]["cm04_not2"].ToString();
            if (_cm04.Rows[0]["cm04_prt2"] != System.DBNull.Value) {
                _note2PrintFlag = (bool)_cm04.Rows[0]["cm04_prt2"];
            }
            _mapCode = _cm04.Rows[0]["cm04_map"].ToString();
            if (_cm04.Rows[0]["cm04_mcol"] != System.DBNull.Value) {
                _mapColumn = (int)_cm04.Rows[0]["cm04_mcol"];
            }
            _mapRow = _cm04.Rows[0]["cm04_mrow"].ToString();
            _mailingName = _cm04.Rows[0]["cm04_mnam"].ToString();
            _mailingAddress1 = _cm04.Rows[0]["cm04_mad1"].ToString();
            _mailingAddress2 = _cm04.Rows[0]["cm04_mad2"].ToString();
            _mailingState = _cm04.Rows[0]["cm04_msta"].ToString();
            _mailingCity = _cm04.Rows[0]["cm04_mcit"].ToString();
            _mailingZipCode = _cm04.Rows[0]["cm04_mpzi"].ToString();
            _mailingCarrierCode = _cm04.Rows[0]["cm04_mcar"].ToString();
            // A null COD flag is treated as false, and so is the LEED flag below.
            if (_cm04.Rows[0]["CM04_COD"] != System.DBNull.Value) {
                _cod = (bool)_cm04.Rows[0]["CM04_COD"];
            } else {
                _cod = false;
            }
            if (_cm04.Rows[0]["CM04_LEED"] != System.DBNull.Value) {
                _leedSite = (bool)_cm04.Rows[0]["CM04_LEED"];
            } else {
                _leedSite = false;
            }
            _taxExemptLicence1 = _cm04.Rows[0]["cm04_txe1"].ToString();
            _taxExemptLicence2 = _cm04.Rows[0]["cm04_txe2"].ToString();
            if (_cm04.Rows[0]["cm04_edte"] != System.DBNull.Value) {
                _closedDate = (DateTime)_cm04.Rows[0]["cm04_edte"];
            }
            if (_cm04.Rows[0]["cm04_cred"] != System.DBNull.Value) {
                _creditLimit = (decimal)_cm04.Rows[0]["cm04_cred"];
            }
            if (_cm04.Rows[0]["cm04_warn"] != System.DBNull.Value) {
                _creditWarning = (decimal)_cm04.Rows[0]["cm04_warn"];
            }
            _contractNumber = _cm04.Rows[0]["cm04_agre"].ToString();
            if (_cm04.Rows[0]["cm04_long"] != System.DBNull.Value) {
                _longitude = (decimal)_cm04.Rows[0]["cm04_long"];
            }
            if (_cm04.Rows[0]["cm04_latt"] != System.DBNull.Value) {
                _latitude = (decimal)_cm04.Rows[0]["cm04_latt"];
            }
            if (_cm04.Rows[0]["cm04_susdate"] != System.DBNull.Value) {
                _suspendDate = (DateTime)_cm04.Rows[0]["cm04_susdate"];
            }
            if (_cm04.Rows[0]["cm04_reinsdate"] != System.DBNull.Value) {
                _reinsDate = (DateTime)_cm04.Rows[0]["cm04_reinsdate"];
            }
            _creditCardType = _cm04.Rows[0]["cm04_ccardtype"].ToString();
            _creditCardNumber = _cm04.Rows[0]["cm04_ccardnum"].ToString();
            _creditCardExpiry = _cm04.Rows[0]["cm04_ccardexp"].ToString();
            if (_cm04.Rows[0]["cm04_invnoteexpires"] != System.DBNull.Value) {
                _invoiceNoteExpires = (DateTime)_cm04.Rows[0]["cm04_invnoteexpires"];
            }
            _invoiceNote = _cm04.Rows[0]["cm04_invnote"].ToString();
            // A null default price class becomes the string "0", unlike _priceClass on the next
            // line, which becomes "".
            _defaultPriceClass = _cm04.Rows[0]["cm04_defpc"] == System.DBNull.Value ? "0" : _cm04.Rows[0]["cm04_defpc"].ToString();
            _priceClass = _cm04.Rows[0]["cm04_pclass"].ToString();
            _zonePricing = _cm04.Rows[0]["cm04_zone"].ToString();
            /*
             * Reset everything to null so that it will be fetched on first access
             */
            _invoiceAction = null;
            _taxJurisdiction = null;
            _businessCode = null;
            _suspendReason = null;
            _currency = null;

        }

        /// <summary>
        /// Strings are reset to "", numbers to 0 and dates to DateTime.MinValue. The lookup objects
        /// and _customer are set to null so their properties rebuild them for the next site.
        /// </summary>
        private void ResetAllSiteInfo()
        {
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
            _contact = "";
            _contactName = "";
            _contactPhone = "";
            _email = "";
            _businessCode = null;
            _note1 = "";
            _note1PrintFlag = false;
            _note2 = "";
            _note2PrintFlag = false;
            _mapCode = "";
            _mapColumn = 0;
            _mapRow = "";
            _mailingName = "";
            _mailingAddress1 = "";
            _mailingAddress2 = "";
            _mailingState = "";
            _mailingCity = "";
            _mailingZipCode = "";
            _mailingCarrierCode = "";
            _taxJurisdiction = null;
            _taxExemptLicence1 = "";
            _taxExemptLicence2 = "";
            _closedDate = DateTime.MinValue;
            _creditLimit = 0.00m;
            _creditWarning = 0.00m;
            _contractNumber = "";
            _longitude = 0.00m;
            _latitude = 0.00m;
            _suspendReason = null;
            _suspendDate = DateTime.MinValue;
            _reinsDate = DateTime.MinValue;
            _creditCardType = "";
            _creditCardNumber = "";
            _creditCardExpiry = "";
            _currency = null;
            _invoiceNoteExpires = DateTime.MinValue;
            _invoiceNote = "";
            _priceClass = "";
            _customer = null;
            _cod = false;
            _zonePricing = "";
        }

        public string GetMailingAddress() {
            return "";
        }

        /// <summary>
        /// Defaults to including the extra address lines and the city, state and ZIP.
        /// </summary>
        public string GetBillingAddress() {
            return GetBillingAddress(true, true);
        }
        public string GetBillingAddress(bool getAdd345) {
            return GetBillingAddress(getAdd345, true);
        }
        /// <summary>
        /// Reads _cm04 rather than the copied fields and requires exactly one row. With any other
        /// count it shows a dialog and returns an error text instead of an address.
        /// </summary>
        public string GetBillingAddress(bool getAdd345, bool getCityStateZip) {
            if (_cm04.Rows.Count == 1) {
                string add1 = "";
                string add2345 = "";
                string address = "";

                // Builds "unit-number". With an empty unit the leading " -" is removed, and with
                // an empty address number "- " becomes a space. Example: unit 5, number 120,
                // prefix empty, road "Main St", direction "N" gives " 5-120  Main St N", and the
                // steps below shrink it to "5-120 Main St N".
                add1 = " " + _cm04.Rows[0]["cm04_unit"].ToString() + "-";
                add1 = add1.Replace(" -", "");
                add1 = add1 + _cm04.Rows[0]["cm04_anum"].ToString() + " ";
                add1 = add1.Replace("- ", " ");
                add1 = add1 + _cm04.Rows[0]["cm04_spfx"].ToString() + " ";
                add1 = add1 + _cm04.Rows[0]["cm04_road"].ToString() + " ";
                add1 += _cm04.Rows[0]["cm04_nesw"].ToString();
                // Three passes collapse longer runs of spaces, because each Replace pass only
                // halves a run, for example four spaces become two and then one.
                add1 = add1.Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                add1 = add1.Trim();

                add2345 = _cm04.Rows[0]["cm04_add2"].ToString();
                if (getAdd345) {
                    add2345 = add2345 + ", " + _cm04.Rows[0]["cm04_add3"].ToString();
                    add2345 = add2345 + ", " + _cm04.Rows[0]["cm04_add4"].ToString();
                    add2345 = add2345 + ", " + _cm04.Rows[0]["cm04_add5"].ToString() + " ";
                }

                add2345 = add2345.Replace(", , ", ", ").Replace(", , ", ", ");
                add2345 = add2345.Replace(",  ", "").Replace(" , ","");
                add2345 = add2345.Trim();

                if (getCityStateZip) {
                    // The street line is used only when it is longer than 5 characters, otherwise
                    // the extra lines are used. For example "120 Main St N" (13 characters) is
                    // kept, while "12 A" falls back. The combined result keeps a leading and
                    // trailing space.
                    address = add1.Length > 5 ? " " + add1 + ", " + GetCityStateZip() + " " : " " + add2345 + ", " + GetCityStateZip() + " ";
                    // Removes the separators left when the chosen street part or city block is
                    // empty, so the result does not start with a stray comma.
                    address = address.Replace(" , ", "").Replace(",  ", "");
                } else {
                    // Without the city block, the same 5-character rule picks between the street
                    // line and the extra lines, and no padding spaces are added.
                    address = add1.Length > 5 ? add1 : add2345;
                }

                return address;
            } else {
                TxMessageDialog.Show("Error:  Unable to get the address for a customer site that does not exist.", "No Customer Site");
                return "Unable to find customer site.";
            }
        }

        /// <summary>
        /// Reads Rows[0] without checking the row count, so it needs a loaded row. With an empty
        /// city, " , ST 12345" loses its leading " , " and becomes "ST 12345".
        /// </summary>
        public string GetCityStateZip() {
            string csz = "";
            csz = " " + _cm04.Rows[0]["cm04_city"].ToString();
            csz = csz + ", " + _cm04.Rows[0]["cm04_stat"].ToString();
            csz = csz + " " + _cm04.Rows[0]["cm04_pzip"].ToString();
            csz = csz.Replace(" , ", "").Replace(",  ", "");
            csz = csz.Trim();
            return csz;
        }

        public int GetCurrency() {
            return 1;
        }

        /// <summary>
        /// A site with no closing date is always active. Otherwise it stays active up to and
        /// including the exact closing moment, and becomes inactive only when dt is strictly later.
        /// </summary>
        public bool IsSiteActive(DateTime dt) {
            if ((_closedDate > DateTime.MinValue) &&
                (dt > _closedDate)) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Same rule as the overload, checked against DateTime.Now including the time of day.
        /// </summary>
        public bool IsSiteActive() {
            if ((_closedDate > DateTime.MinValue) &&
              (DateTime.Now > _closedDate)) {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// The mirror of IsSiteActive: with no suspend date the site is never suspended, and
        /// otherwise it is suspended only when dt is strictly after the suspend date.
        /// </summary>
        public bool IsSiteSuspended(DateTime dt) {
            if ((_suspendDate > DateTime.MinValue) &&
                (dt > _suspendDate)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Same rule as the overload, checked against DateTime.Now.
        /// </summary>
        public bool IsSiteSuspended() {
            if ((_suspendDate > DateTime.MinValue) &&
                (DateTime.Now > _suspendDate)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Looks up the area by map code, column and row. Single quotes in the text values are
        /// doubled so they stay inside the SQL literals, and a null code or row is sent as "". Both
        /// no row (null) and a null column (DBNull) give "".
        /// </summary>
        public string GetMapAreaName() {
            object val = dbMELTEREN_COMP.ExecuteScalar("SELECT RM08_NAME FROM rm08 WHERE rm08_map='" + (this.MapCode ?? "").Replace("'", "''") + "' and rm08_mcol='" + this.MapColumn + "' and rm08_mrow='" + (this.MapRow ?? "").Replace("'", "''") + "'");
            if (val != DBNull.Value && val != null) {
                return val.ToString();
            } else {
                return "";
            }
        }

        public string GetMapName() {
            // Looks up by map code alone and returns "" when there is no match or the name is
            // null.
            object val = dbMELTEREN_COMP.ExecuteScalar("SELECT RM06_DESC FROM rm06 WHERE rm06_code='" + (this.MapCode ?? "").Replace("'", "''") + "'");
            if (val != DBNull.Value && val != null) {
                return val.ToString();
            } else {
                return "";
            }
        }
        /// <summary>
        /// Counts the site's services whose end date is null. The result is unboxed straight to
        /// int, which relies on COUNT(*) returning an int.
        /// </summary>
        public int GetNumberOfServices() {
            string sql = "SELECT COUNT(*) AS ServiceCount FROM cm05 WHERE CM05_CUST = " + _custNumber +
                " AND CM05_SITE = " + _number.ToString() + " AND CM05_EDTE is null";
            return (int)dbMELTEREN_COMP.ExecuteScalar(sql);
        }

        public static int getNextAvailableServiceNumber(int custNum, int siteNum) {
            // Reserves a single number by passing a count of 1.
            return getNextAvailableServiceNumber(custNum, siteNum, 1);
        }
        /// <summary>
        /// Returns the highest existing service number plus count, or count itself when the site
        /// has no services. For example, a highest number of 7 with count 3 gives 10, and no
        /// services with count 1 gives 1. Anything above 999 throws.
        /// </summary>
        public static int getNextAvailableServiceNumber(int custNum, int siteNum, int count) {
            string sql = "DECLARE @newServiceNumber INT \r\n" +
                            "                            DECLARE @totalServices INT\r\n" +
                            "                            SET @newServiceNumber = ISNULL((SELECT MAX(CM05_SERV) + " + count.ToString() + " FROM CM05 WHERE CM05_CUST = " + custNum.ToString() + " AND CM05_SITE = " + siteNum.ToString() + ")," + count.ToString() + ")" +
                            "\r\n                            SELECT @newServiceNumber";

            // Because this method is static, it opens its own Database on the default company
            // database and never uses an instance's database name.
            Database dbMELTEREN_COMP = new Database(User.strServer,
                                                      User.strUserId,
                                                      User.strPassWord,
                                                      User.strDataBase_COMP,
                                                      true);
            object val = dbMELTEREN_COMP.ExecuteScalar(sql);
            if (val == DBNull.Value) {
                throw new Exception("A problem occured in getting the next available service number");
            } else {
                if ((int)val > 999) {
                    throw new Exception("The Maximum Service Number of 999 has been reached");
                } else { 
                    return (int)val;
                }
            }
        }

        public DateTime GetLastPaymentDate_AR() {
            // Uses Customer.Number, so the customer object is built first if it has not been
            // already.
            return CommonUtility.GetLastPaymentDate_AR(this.Customer.Number, this.Number);
        }

        public DateTime GetLastPaymentDate_AP() {
            // With the descending sort, ExecuteScalar's first column of the first row is the
            // latest payment date; with no payments it returns null, which maps to
            // DateTime.MinValue.
            string sql = "SELECT MP11_DATE FROM mp11 WHERE MP11_CUST = " + this.Customer.Number +
                " AND MP11_SITE = " + this.Number + " ORDER BY MP11_DATE DESC";
            object val = dbMELTEREN_COMP.ExecuteScalar(sql);
            if (val == null || val == DBNull.Value) {
                return DateTime.MinValue;
            } else {
                return (DateTime)val;
            }
        }

        /// <summary>
        /// A multi-line variant of GetBillingAddress that also requires exactly one row. Each part
        /// is added only when its column is not DBNull, and a separator is added only when
        /// something already comes before it. The unit number is not included.
        /// </summary>
        public string GetScheduleCallInBillingAddress() {
            if (_cm04.Rows.Count == 1) {
                string add1 = "";
                string add2345 = "";
                string csz = "";
                string address = "";


                // An empty but non-null column is still appended, so it can leave an extra space;
                // for example number 120, empty prefix and road "Main St" gives "120  Main St".
                if (_cm04.Rows[0]["cm04_anum"] != DBNull.Value) {
                    add1 += _cm04.Rows[0]["cm04_anum"].ToString();
                }
                if (_cm04.Rows[0]["cm04_spfx"] != DBNull.Value) {
                    if (add1.Length > 0) {
                        add1 += " ";
                    }
                    add1 += _cm04.Rows[0]["cm04_spfx"].ToString();
                }
                if (_cm04.Rows[0]["cm04_road"] != DBNull.Value) {
                    if (add1.Length > 0) {
                        add1 += " ";
                    }
                    add1 += _cm04.Rows[0]["cm04_road"].ToString();
                }
                if (_cm04.Rows[0]["cm04_nesw"] != DBNull.Value) {
                    if (add1.Length > 0) {
                        add1 += " ";
                    }
                    add1 += _cm04.Rows[0]["cm04_nesw"].ToString();
                }

                if (_cm04.Rows[0]["cm04_add2"] != DBNull.Value) {
                    add2345 += _cm04.Rows[0]["cm04_add2"].ToString();
                }

                if (_cm04.Rows[0]["cm04_add3"] != DBNull.Value) {
                    if (add2345.Length > 0) {
                        add2345 += System.Environment.NewLine;
                    }
                    add2345 += _cm04.Rows[0]["cm04_add3"].ToString();
                }

                if (_cm04.Rows[0]["cm04_add4"] != DBNull.Value) {
                    if (add2345.Length > 0) {
                        add2345 += System.Environment.NewLine;
                    }
                    add2345 += _cm04.Rows[0]["cm04_add4"].ToString();
                }

                if (_cm04.Rows[0]["cm04_add5"] != DBNull.Value) {
                    if (add2345.Length > 0) {
                        add2345 += System.Environment.NewLine;
                    }
                    add2345 += _cm04.Rows[0]["cm04_add5"].ToString();
                }

                // City and state are joined with ", ", and the ZIP goes on its own line, for
                // example "Town, ST", a new line, then "12345".
                if (_cm04.Rows[0]["cm04_city"] != DBNull.Value) {
                    csz += _cm04.Rows[0]["cm04_city"].ToString();
                }
                if (_cm04.Rows[0]["cm04_stat"] != DBNull.Value) {
                    if (csz.Length > 0) {
                        csz += ", ";
                    }
                    csz += _cm04.Rows[0]["cm04_stat"].ToString();
                }
                if (_cm04.Rows[0]["cm04_pzip"] != DBNull.Value) {
                    if (csz.Length > 0) {
                        csz += System.Environment.NewLine;
                    }
                    csz += _cm04.Rows[0]["cm04_pzip"].ToString();
                }

                // Uses the same 5-character street rule. It falls back to the extra lines only if
                // they hold any text, and otherwise returns just the city block.
                if (add1.Length > 5) {
                    address = add1 + System.Environment.NewLine + csz;
                } else if (add2345.Length > 0) {
                    address = add2345 + System.Environment.NewLine + csz;
                } else {
                    address = csz;
                }

                return address;
            } else {
                TxMessageDialog.Show("Error:  Unable to get the address for a customer site that does not exist.", "No Customer Site");
                return "Unable to find customer site.";
            }
        }

        public static int numberInRouteQueue(int nCust, int nSite) {
            // Counts rm99 rows for the site whose matching service row has cm05_maxl above its
            // summed rm02_qty, with 0 used when there are no rm02 rows, and has no end date or one
            // after today. Rows with no matching service are left out, because the null comparison
            // is never true.
            string sSQL = "declare @today smalldatetime set @today = '"+System.DateTime.Now.ToShortDateString()+
                "' select count(*) as new from (select * from rm99 where rm99_cust = "+nCust.ToString()+" and rm99_site = "+nSite.ToString()+" )rm99 \r\n                left outer join cm05 on cm05_cust=rm99_cust and cm05_site=rm99_site and cm05_serv=rm99_serv " +
                "\r\n\t\t\t\tleft outer join (select rm02_cust,rm02_site,rm02_serv,sum(rm02_qty) AS Lifts from rm02 group by rm02_cust,rm02_site,rm02_serv) as rm02 on rm02_cust=cm05_cust and rm02_site=cm05_site and rm02_serv=cm05_serv"+
                "\r\n\t\t\t\twhere cm05_maxl > isnull(Lifts,0.00) AND (cm05_edte is null OR cm05_edte > @today) ";
                Database dbMELTEREN_COMP = new Database(User.strServer,
                                                          User.strUserId,
                                                          User.strPassWord,
                                                          User.strDataBase_COMP,
                                                          true);
            return (int)dbMELTEREN_COMP.ExecuteScalar(sSQL);
        }

        public int GetNextSite() {
            return -1;
        }

        public int GetNextActiveSite() {
            return -1;
        }

        public int GetPreviousSite() {
            return -1;
        }

        public int GetPreviousActiveSite() {
            return -1;
        }

        public TxService GetService(int serviceNum) {
            return new TxService();
        }

        public static int GetTotalActiveSites() {
            // Counts open sites across every customer, not just this site's customer.
            string sSQL = @"SELECT COUNT(*) FROM cm04 WHERE CM04_EDTE IS NULL";

            Database dbMELTEREN_COMP = new Database(User.strServer,
                                                      User.strUserId,
                                                      User.strPassWord,
                                                      User.strDataBase_COMP,
                                                      true);            
            object o = dbMELTEREN_COMP.ExecuteScalar(sSQL);
            return System.Convert.ToInt32(o);
        }

        public DateTime GetLatestClosedServices() {

            // MAX skips nulls and returns one row even when nothing matches, so a site with no
            // ended services gives DBNull and the method returns DateTime.MinValue.
            string sSQL = @"select max( cm05_edte ) as closedDate from cm05 where cm05_cust = " + this.Customer.Number.ToString() +
                          " and cm05_site = " + _number.ToString();
            object val = dbMELTEREN_COMP.ExecuteScalar(sSQL);
            if (val==DBNull.Value) {
                return DateTime.MinValue;
            } else {
                return (DateTime)val;
            }
        }

        public DateTime GetLatestStartServices() {

            // Same pattern as GetLatestClosedServices, using the services' start dates instead of
            // their end dates.
            string sSQL = @"select max( cm05_sdte ) as startDate from cm05 where cm05_cust = " + this.Customer.Number.ToString() +
                          " and cm05_site = " + _number.ToString();
            object val = dbMELTEREN_COMP.ExecuteScalar(sSQL);
            if (val == DBNull.Value) {
                return DateTime.MinValue;
            } else {
                return (DateTime)val;
            }
        }
    }
}
