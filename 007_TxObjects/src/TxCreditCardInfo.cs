/*
 * Keeps one stored payment method per customer or sub-account site, either a card or a bank
 * account, and moves it between database rows and an in-memory object. Static Load methods read a
 * row from CC02, or from CC02_TMP when a ticketing setup keeps cards there, decode the stored
 * values and fill the fields; static Create methods build unsaved instances. Property setters
 * raise a shared change flag, and the Save methods validate, look for a matching stored row, then
 * either insert or update in one SQL batch. Each batch also clears the active flag on the
 * customer's other rows and updates the payer type on CM03 or CM04. The "previous" fields hold the
 * key values of the stored row so an update still finds it after the number, token or type has
 * been edited.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MelveZo;
using TxObjects.CreditCardProcessing;
using TxObjects.Cryptography;
using TxObjects.CreditCardProcessing.GlobalPayment;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// Instances come only from the static Load and Create methods, because both constructors are
    /// private. A loaded object starts with no pending changes; a created one starts as new and
    /// changed. A caller edits properties and then calls SaveCreditCardInfo for card records or
    /// SaveDebitCardInfo for bank records, and each successful save resets the new, changed and
    /// previous-key state.
    /// </summary>
    public class TxCreditCardInfo
    {
        // Global Payment
        readonly bool _globalPayment = new TxCompany(true, true).GatewayId == (int)TxGateWay.GlobalPayment ? true : false;
        /// <summary>
        /// Created on first use in ValidateCreditCard and then reused by later validations of the
        /// same instance.
        /// </summary>
        private TxGlobalPayment _globalPaymentService = null;

        // Global variables
        private TxCompany txComp;

        // Local variables
        private int _id;
        /// <summary>
        /// Customer id used in every query and insert; it has no setter, so it is fixed by the Load
        /// or Create method that made the object.
        /// </summary>
        private int _customer;
        /// <summary>
        /// Sub-account id. The value 0 means the customer-level record and turns every query into a
        /// "SITE IS NULL" test; any positive value is matched with equality.
        /// </summary>
        private int _site;
        private string _cardType;
        private string _cardNumber;
        private string _expirationMonth;
        private string _expirationYear;
        private string _cvv2Data;
        private string _token;
        private string _chargeType;
        //PPACH FIELDS
        private string _bankName;
        private string _bankRouting;
        private string _bankAccountName;
        /// <summary>
        /// The bank account type is not checked against these letters anywhere in this class; it is
        /// written through FormatStringForSQL as given.
        /// </summary>
        private string _bankAccountType; // 'C' or 'S' only
        private bool _active;
        /// <summary>
        /// Active state as it was when the object was built or loaded. It never changes afterwards.
        /// When a save turns a previously active record inactive, this value is what triggers
        /// clearing the customer's CCARDTYPE.
        /// </summary>
        private bool _activeInit;
        /// <summary>
        /// The card constructor sets this to "C" and the bank constructor sets it to "D"; nothing
        /// else assigns it.
        /// </summary>
        private string _type; //'C' - Credit card,'D' - Debit Card

        private string _firstName;
        private string _lastName;
        private string _address;
        private string _city;
        private string _stateProvince;
        private string _zipPostalCode;
        private string _country;
        private string _phoneNumber;
        private string _email;
        private string _driverLicense;
        private string _driverProvince;
        private string _dateOfBirth;

        /// <summary>
        /// Set by any property setter whose new value differs from the stored one. It is cleared
        /// only by a successful save, and HasChanges reports it.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// True when the next save should insert a row instead of updating one. The duplicate
        /// lookup in SaveCreditCardInfo and the row count in SaveDebitCardInfo overwrite it, except
        /// when the web save passes newCard = true.
        /// </summary>
        private bool _new;

        /// <summary>
        /// Type, number and token that identify the stored row. Update statements put these in
        /// their WHERE clause, so a record whose card number or token was edited is still found by
        /// its old values; every successful save copies the current values over them.
        /// </summary>
        private string _previousCardNumber;
        private string _previousToken;
        private string _previousCardType;
        /// <summary>
        /// When true, new credit card records are inserted into CC02_TMP instead of CC02. Set by
        /// the credit card Create methods, and by the customer/site loader, when the program runs
        /// as Weigh_iT with a Ticketing site type.
        /// </summary>
        private bool _tempCardTransferEnvironment;
        /// <summary>
        /// Marks that the record lives in CC02_TMP, so updates in SaveCreditCardInfo target that
        /// table. Set by the by-id loader, by a successful temporary insert, and by the duplicate
        /// lookup's tmpCard column.
        /// </summary>
        private bool _tempCardCreated;
        /// <summary>
        /// When true and the duplicate lookup finds a match, the active flag is replaced by the
        /// stored one, so saving during a ticket payment does not change which card is active.
        /// SaveCreditCardInfo() resets it to false, and SaveCreditCardInfo(bool) sets it.
        /// </summary>
        private bool _bTicketPayment;
        /// <summary>
        /// Set only by SaveCreditCardInfoWS. When true, SaveCreditCardInfo skips the duplicate
        /// lookup and keeps _new as true, so the record is always inserted.
        /// </summary>
        private bool _bNewCard;
        /// <summary>
        /// Set to true by SaveCreditCardInfoWS and never reset. Like _bTicketPayment, it makes a
        /// duplicate match adopt the stored active flag.
        /// </summary>
        private bool _fromWeb;

        // Properties
        public int ID { get { return _id; } }

        public int Customer { get { return _customer; } }

        public int Site { get { return _site; } }

        /// <summary>
        /// Setters that trim, as this one does, compare the trimmed value, so assigning "VI " over
        /// "VI" does not mark the object changed. Passing null throws at Trim.
        /// </summary>
        public string CardType
        {
            get { return _cardType; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _cardType) { _changed = true; }
                _cardType = value2;
            }
        }

        /// <summary>
        /// Unlike the trimmed setters, this stores the value exactly as given, and null is
        /// accepted. Save encodes it before writing, and the duplicate lookup encodes it before
        /// comparing.
        /// </summary>
        public string CardNumber
        {
            get { return _cardNumber; }
            set
            {
                if (value != _cardNumber) { _changed = true; }
                _cardNumber = value;
            }
        }

        public string ExpirationMonth
        {
            get { return _expirationMonth; }
            set
            {
                if (value != _expirationMonth) { _changed = true; }
                _expirationMonth = value;
            }
        }

        /// <summary>
        /// Stored as given. Saves keep only the last two characters when the value is longer than
        /// two; for example "2027" is written as "27". ValidateCreditCard parses this value with
        /// int.Parse when it pre-authorizes the card.
        /// </summary>
        public string ExpirationYear
        {
            get { return _expirationYear; }
            set
            {
                if (value != _expirationYear) { _changed = true; }
                _expirationYear = value;
            }
        }

        public string CVV2Data
        {
            get { return _cvv2Data; }
            set
            {
                if (value != _cvv2Data) { _changed = true; }
                _cvv2Data = value;
            }
        }

        /// <summary>
        /// A non-empty token is encoded and written to the TOKEN column, while an empty one is
        /// written as NULL. With Global Payment, a non-blank token is the key used to find an
        /// existing row.
        /// </summary>
        public string Token
        {
            get { return _token; }
            set
            {
                if (value != _token) { _changed = true; }
                _token = value;
            }
        }

        public string ChargeType
        {
            get { return _chargeType; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _chargeType) { _changed = true; }
                _chargeType = value2;
            }
        }

        /// <summary>
        /// Read-only: "C" for records built by the card constructor and "D" for records built by
        /// the bank constructor.
        /// </summary>
        public string Type
        {
            get { return _type; }
        }

        public string BankName
        {
            get { return _bankName; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _bankName) { _changed = true; }
                _bankName = value2;
            }
        }

        public string BankRoutingNumber
        {
            get { return _bankRouting; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _bankRouting) { _changed = true; }
                _bankRouting = value2;
            }
        }

        public string BankAccountName
        {
            get { return _bankAccountName; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _bankAccountName) { _changed = true; }
                _bankAccountName = value2;
            }
        }

        public string BankAccountType
        {
            get { return _bankAccountType; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _bankAccountType) { _changed = true; }
                _bankAccountType = value2;
            }
        }

        /// <summary>
        /// The save methods use this flag to decide whether to deactivate the customer's other rows
        /// and set the CCARDTYPE. A credit card save also writes the row as inactive for a generic
        /// cash customer, whatever this value is.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                if (value != _active) { _changed = true; }
                _active = value;
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _firstName) { _changed = true; }
                _firstName = value2;
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _lastName) { _changed = true; }
                _lastName = value2;
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _address) { _changed = true; }
                _address = value2;
            }
        }

        public string City
        {
            get { return _city; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _city) { _changed = true; }
                _city = value2;
            }
        }

        public string StateProvince
        {
            get { return _stateProvince; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _stateProvince) { _changed = true; }
                _stateProvince = value2;
            }
        }

        public string ZipPostalCode
        {
            get { return _zipPostalCode; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _zipPostalCode) { _changed = true; }
                _zipPostalCode = value2;
            }
        }

        public string Country
        {
            get { return _country; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _country) { _changed = true; }
                _country = value2;
            }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _phoneNumber) { _changed = true; }
                _phoneNumber = value2;
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _email) { _changed = true; }
                _email = value2;
            }
        }

        public string DriverLicense
        {
            get { return _driverLicense; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _driverLicense) { _changed = true; }
                _driverLicense = value2;
            }
        }

        public string DriverProvince
        {
            get { return _driverProvince; }
            set
            {
                string value2 = value.Trim();
                if (value2 != _driverProvince) { _changed = true; }
                _driverProvince = value2;
            }
        }

        /// <summary>
        /// Not trimmed, unlike the other holder fields. Loaders fill it with the current culture's
        /// short date string. ValidateDebitCard parses it with DateTime.Parse, and
        /// SaveDebitCardInfo writes the text as given.
        /// </summary>
        public string DateOfBirth
        {
            get { return _dateOfBirth; }
            set
            {
                string value2 = value;
                if (value2 != _dateOfBirth) { _changed = true; }
                _dateOfBirth = value2;
            }
        }

        /// <summary>
        /// Reports whether the record sits in CC02_TMP. It is set by loading by id with tempCC, by
        /// inserting in a transfer environment, or by the duplicate lookup matching a temporary
        /// row.
        /// </summary>
        public bool TempCardRecord
        {
            get { return _tempCardCreated; }
        }

        /// <summary>
        /// Card constructor: stores the given card values and blanks the holder and bank fields.
        /// The object starts active, unchanged and not new, so a loader can fill the remaining
        /// fields without setting the change flag; the Create methods then flip _new and _changed
        /// themselves.
        /// </summary>
        private TxCreditCardInfo(int customer, int site, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType, string token)
        {
            // Only used in this constructor, to choose the default state or province below.
            txComp = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            _customer = customer;
            _site = site;
            _cardType = cardType;
            _cardNumber = cardNumber;
            _token = token;
            _expirationMonth = expirationMonth;
            _expirationYear = expirationYear;
            _cvv2Data = cvv2Data;
            _chargeType = chargeType;
            _bankName = "";
            _bankRouting = "";
            _bankAccountName = "";
            _bankAccountType = "";
            _active = true;
            // Records the starting active state so a later save can tell whether an active record
            // was switched off.
            _activeInit = _active;
            _firstName = "";
            _lastName = "";
            _address = "";
            _city = "";
            // With Global Payment the default is empty. Otherwise it is "AB" for a company whose
            // country is Canada and "AL" for any other company. Loaders overwrite this with the
            // stored value.
            _stateProvince = _globalPayment ? "" : txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "AB" : "AL";
            _zipPostalCode = "";
            _country = "";
            _phoneNumber = "";
            _email = "";
            _driverLicense = "";
            _driverProvince = "";
            _dateOfBirth = "";
            _changed = false;
            _new = false;
            _type = "C";
        }

        /// <summary>
        /// Bank constructor: the card type is not passed in but looked up from CCCODES, and the
        /// charge type comes from oneTime. Expiration and CVV2 are blank, and _type is "D".
        /// </summary>
        private TxCreditCardInfo(int customer, int site, string cardNumber, string bankName,
            string bankRouting, string bankAccountName, string bankAccountType, bool oneTime
            , string token)
        {
            txComp = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            _customer = customer;
            _site = site;
            // This query uses the DATA database, while every CC02 query in this class uses the
            // COMP database.
            MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, true);
            string strSelect = "SELECT * FROM CCCODES WHERE CCCODES_TYPE = 'P'";
            DataView dv = db.GetDataView(strSelect, "CCCODES");
            // Takes the code from the first CCCODES row whose type is 'P'. If no such row exists,
            // the card type is empty, and FormatStringForSQL later writes it as SQL null.
            _cardType = dv.Count > 0 ? dv[0]["CCCODES_CODE"].ToString() : "";
            _cardNumber = cardNumber;
            _token = token;
            _bankName = bankName;
            _bankRouting = bankRouting;
            _bankAccountName = bankAccountName;
            _bankAccountType = bankAccountType;
            // One-time maps to "S" and anything else to "V". The loaders reverse this by treating
            // only a stored "S" as one-time.
            _chargeType = oneTime ? "S" : "V";
            _expirationMonth = "";
            _expirationYear = "";
            _cvv2Data = "";
            _active = true;
            _activeInit = _active;
            _firstName = "";
            _lastName = "";
            _address = "";
            _city = "";
            _stateProvince = _globalPayment ? "" : txComp.CountryEnum == TxCompany.CompanyCountry.Canada ? "AB" : "AL";
            _zipPostalCode = "";
            _country = "";
            _phoneNumber = "";
            _email = "";
            _driverLicense = "";
            _driverProvince = "";
            _dateOfBirth = "";
            _changed = false;
            _new = false;
            _type = "D";
        }

        /// <summary>
        /// Loads credit card information for a given customer.
        /// </summary>
        /// <param name="customer">The ID of the customer.</param>
        /// <returns>A TxCreditCard object if info is on file, else returns null.</returns>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer)
        {
            // Delegates with site 0, which means the customer-level record (CC02_SITE IS NULL).
            return LoadCreditCardInfo(customer, 0);
        }

        /// <summary>
        /// Loads credit card information for a given customer and sub-customer account (site)
        /// </summary>
        /// <param name="customer">The ID of the customer.</param>
        /// <param name="site">The sub-account ID.</param>
        /// <returns>A TxCreditCard object if info is on file, else returns null.</returns>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer, int site)
        {
            // Returns null when no active row exists, and also when several active rows exist; in
            // that second case a dialog is shown as well.
            TxCreditCardInfo ccinfo = null;
            TxCompany company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            // True only for Weigh_iT running with a Ticketing site type. In that setup, cards may
            // exist only in CC02_TMP until they are transferred.
            bool bEditingCardFromTransferEnv = (User.iHaulIt == (int)User.SoftwareType.Weigh_iT && new TxCompany(User.strLoggedInCompanyCode).WeighItSiteType == (int)TxCompany.WeightItSiteType.Ticketing);
            string strWhereSite;
            // A positive site is matched by equality. Zero or a negative site becomes "IS NULL"
            // and is normalized to 0 before it is passed to the constructor.
            if (site > 0) { strWhereSite = "= " + site; }
            else { strWhereSite = "IS NULL"; site = 0; }

            // Column prefix for reading the row. It switches to CC02_TMP when the fallback below
            // supplies the row, so every column name is built as prefix + suffix.
            string cc02Table = "CC02";
     
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            // Only active rows are read, because the customer or site is expected to have a single
            // active card. The default branch of the switch reports any breach of that rule.
            string strSQL = " SELECT * FROM cc02 WHERE CC02_CUST = " + customer + " AND CC02_SITE " + strWhereSite + " AND CC02_ACTIVE = 1 ";
            DataView dvCCInfo = db.GetDataView(strSQL, "cc02");

            // The fallback runs only in the ticketing setup and only when CC02 has no active row.
            // It ignores the site, so it returns the customer's active temporary card whatever the
            // site argument was.
            if (bEditingCardFromTransferEnv && dvCCInfo.Count == 0)
            {
                strSQL = " SELECT * FROM cc02_tmp WHERE CC02_TMP_CUST = " + customer + " AND CC02_TMP_ACTIVE = 1 ";
                //Site should not be added because we don't track card sites in the TMP table at this time.
                dvCCInfo = db.GetDataView(strSQL, "cc02");
                // The table name changes only when the temporary query actually returned rows;
                // otherwise the prefix stays CC02 and the zero-row case leads to a null result.
                if (dvCCInfo.Count > 0)
                    cc02Table = "CC02_TMP";
            }

            switch (dvCCInfo.Count)
            {
                case 0:
                    // No call information yet or to be added
                    break;
                case 1:
                    DataRowView dataRowView = dvCCInfo[0];
                    // An empty account type marks a card row, which uses the card constructor; any
                    // other value marks a bank row, which uses the bank constructor.
                    if (dataRowView[cc02Table + "_ACCTYPE"].ToString() == "")
                    {
                        ccinfo = new TxCreditCardInfo(customer, site,
                            dataRowView[cc02Table + "_TYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_NUMBER"].ToString()),
                            dataRowView[cc02Table + "_EXPMO"].ToString().Trim(),
                            dataRowView[cc02Table + "_EXPYE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_CVV2"].ToString().Trim()),
                            dataRowView[cc02Table + "_CHRGTYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString().Trim())
                        );
                    }
                    else
                    {
                        string strChargeType = dataRowView[cc02Table + "_CHRGTYPE"].ToString().Trim();
                        // Only a stored charge type of "S" counts as one-time. The bank
                        // constructor turns that back into "S", and anything else into "V".
                        bool bOneTime = strChargeType == "S" ? true : false;

                        ccinfo = new TxCreditCardInfo(customer, site,
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_NUMBER"].ToString()),
                            dataRowView[cc02Table + "_BANKN"].ToString(), CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_ROUTNUM"].ToString()),
                            dataRowView[cc02Table + "_ACCNAME"].ToString(), dataRowView[cc02Table + "_ACCTYPE"].ToString(), bOneTime,
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString()));
                    }

                    // The ID column is cast straight to int, so it must be non-null.
                    ccinfo._id = (int)dataRowView[cc02Table + "_ID"];
                    // Replaces the token the constructor set. A blank stored token is kept as its
                    // raw text, for example "" or spaces, and only a non-blank token is decoded.
                    ccinfo._token = string.IsNullOrWhiteSpace(dataRowView[cc02Table + "_TOKEN"].ToString()) ? dataRowView[cc02Table + "_TOKEN"].ToString() : CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString());
                    // Seeds the previous-key fields with the loaded values so that a later
                    // update's WHERE clause matches this row even after the properties are edited.
                    ccinfo._previousToken = ccinfo._token;
                    ccinfo._previousCardNumber = ccinfo._cardNumber;
                    ccinfo._previousCardType = ccinfo._cardType;
                    ccinfo._firstName = dataRowView[cc02Table + "_HFNAME"].ToString().Trim();
                    ccinfo._lastName = dataRowView[cc02Table + "_HLNAME"].ToString().Trim();
                    ccinfo._address = dataRowView[cc02Table + "_HADD"].ToString().Trim();
                    ccinfo._city = dataRowView[cc02Table + "_HCITY"].ToString().Trim();
                    ccinfo._stateProvince = dataRowView[cc02Table + "_HSTAT"].ToString().Trim();
                    ccinfo._zipPostalCode = dataRowView[cc02Table + "_HZIP"].ToString().Trim();
                    ccinfo._country = dataRowView[cc02Table + "_HCOUN"].ToString().Trim();
                    ccinfo._phoneNumber = dataRowView[cc02Table + "_HPHON"].ToString().Trim();
                    ccinfo._email = dataRowView[cc02Table + "_HEMAIL"].ToString().Trim();
                    ccinfo._driverProvince = dataRowView[cc02Table + "_LICSTAT"].ToString();
                    // Makes later inserts from this object go to CC02_TMP in the ticketing setup.
                    ccinfo._tempCardTransferEnvironment = bEditingCardFromTransferEnv;

                    // When the company does not store CVV2, the value the constructor decoded is
                    // left in place; when it does, a blank stored value becomes "".
                    if (company.StoreCVV2)
                    {
                        ccinfo._cvv2Data = (dataRowView[cc02Table + "_CVV2"].ToString().Trim().Length > 0 ? CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_CVV2"].ToString().Trim()) : "");
                    }
                    // A blank stored license gives "" without calling DecodeCardNumber.
                    if (dataRowView[cc02Table + "_LICNUM"].ToString().Trim().Length > 0)
                    {
                        ccinfo._driverLicense = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_LICNUM"].ToString().Trim());
                    }
                    else
                    {
                        ccinfo._driverLicense = "";
                    }

                    // DBNull gives an empty string; otherwise the stored date becomes the current
                    // culture's short date text, which ValidateDebitCard later parses back.
                    if (dataRowView[cc02Table + "_DOB"] != System.DBNull.Value)
                    {
                        ccinfo._dateOfBirth = ((System.DateTime)dataRowView[cc02Table + "_DOB"]).ToShortDateString();
                    }
                    else
                    {
                        ccinfo._dateOfBirth = "";
                    }
                    break;
                // More than one active row: a modal dialog is shown and ccinfo stays null, so
                // callers cannot tell this case from "not found" by the return value alone.
                default:
                    TxMessageDialog.Show("Found multiple active cards on this account.", "Database Error",
                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
            }

            return ccinfo;
        }

        /// <summary>
        /// Loads one row by its ID from CC02, or from CC02_TMP when tempCC is true. Unlike the
        /// customer loaders, it does not filter on the active flag.
        /// </summary>
        public static TxCreditCardInfo LoadCreditCardInfo(int cc02id, bool genericCashCust, bool tempCC)
        {
            TxCreditCardInfo ccinfo = null;
            TxCompany company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            string cc02Table = "CC02";
            if (tempCC) { cc02Table = "CC02_TMP"; }
            // A single row is expected because the lookup is by ID; zero rows return null.
            string strSQL = "SELECT * FROM " + cc02Table + " WHERE " + cc02Table + "_ID = " + cc02id;
            DataView dv = db.GetDataView(strSQL, "cc02");

            switch (dv.Count)
            {
                case 0:
                    // No call information yet or to be added
                    break;
                case 1:
                    DataRowView dataRowView = dv[0];

                    // The customer comes from the row, since the caller only supplied the ID.
                    int lCustomerId = (int)dataRowView[cc02Table + "_CUST"];

                    if (dataRowView[cc02Table + "_ACCTYPE"].ToString() == "")
                    {
                        // The record is built with site 0 whatever the row's site column holds, so
                        // later saves from this object match rows whose site is NULL.
                        ccinfo = new TxCreditCardInfo(lCustomerId, 0,
                            dataRowView[cc02Table + "_TYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_NUMBER"].ToString()),
                            dataRowView[cc02Table + "_EXPMO"].ToString().Trim(),
                            dataRowView[cc02Table + "_EXPYE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_CVV2"].ToString().Trim()),
                            dataRowView[cc02Table + "_CHRGTYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString().Trim())
                        );
                    }
                    else
                    {
                        string strChargeType = dataRowView[cc02Table + "_CHRGTYPE"].ToString().Trim();
                        bool bOneTime = strChargeType == "S" ? true : false;

                        ccinfo = new TxCreditCardInfo(lCustomerId, 0,
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_NUMBER"].ToString()),
                            dataRowView[cc02Table + "_BANKN"].ToString(), CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_ROUTNUM"].ToString()),
                            dataRowView[cc02Table + "_ACCNAME"].ToString(), dataRowView[cc02Table + "_ACCTYPE"].ToString(), bOneTime,
                            CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString()));
                    }

                    ccinfo._id = (int)dataRowView[cc02Table + "_ID"];
                    ccinfo._token = string.IsNullOrWhiteSpace(dataRowView[cc02Table + "_TOKEN"].ToString()) ? dataRowView[cc02Table + "_TOKEN"].ToString() : CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_TOKEN"].ToString());
                    ccinfo._previousToken = ccinfo._token;
                    ccinfo._previousCardNumber = ccinfo._cardNumber;
                    ccinfo._previousCardType = ccinfo._cardType;
                    ccinfo._firstName = dataRowView[cc02Table + "_HFNAME"].ToString().Trim();
                    ccinfo._lastName = dataRowView[cc02Table + "_HLNAME"].ToString().Trim();
                    ccinfo._address = dataRowView[cc02Table + "_HADD"].ToString().Trim();
                    ccinfo._city = dataRowView[cc02Table + "_HCITY"].ToString().Trim();
                    ccinfo._stateProvince = dataRowView[cc02Table + "_HSTAT"].ToString().Trim();
                    ccinfo._zipPostalCode = dataRowView[cc02Table + "_HZIP"].ToString().Trim();
                    ccinfo._country = dataRowView[cc02Table + "_HCOUN"].ToString().Trim();
                    ccinfo._phoneNumber = dataRowView[cc02Table + "_HPHON"].ToString().Trim();
                    ccinfo._email = dataRowView[cc02Table + "_HEMAIL"].ToString().Trim();
                    ccinfo._driverProvince = dataRowView[cc02Table + "_LICSTAT"].ToString();
                    // Ties later updates from this object to the table the row was read from.
                    ccinfo._tempCardCreated = tempCC;

                    if (company.StoreCVV2)
                    {
                        // Unlike the customer/site loader, this decodes the untrimmed column
                        // value.
                        ccinfo._cvv2Data = (dataRowView[cc02Table + "_CVV2"].ToString().Trim().Length > 0 ? TxObjects.Cryptography.CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_CVV2"].ToString()) : "");
                    }
                    if (dataRowView[cc02Table + "_LICNUM"].ToString().Trim().Length > 0)
                    {
                        ccinfo._driverLicense = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dataRowView[cc02Table + "_LICNUM"].ToString().Trim());
                    }
                    else
                    {
                        ccinfo._driverLicense = "";
                    }

                    if (dataRowView[cc02Table + "_DOB"] != System.DBNull.Value)
                    {
                        ccinfo._dateOfBirth = ((System.DateTime)dataRowView[cc02Table + "_DOB"]).ToShortDateString();
                    }
                    else
                    {
                        ccinfo._dateOfBirth = "";
                    }
                    break;
                default:
                    TxMessageDialog.Show("Found multiple active cards on this account.", "Database Error",
                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
            }

            return ccinfo;
        }

        /// <summary>
        /// Delegates with site 0, so only the customer-level record can match.
        /// </summary>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer, string cardType, string cardNumber)
        {
            return LoadCreditCardInfo(customer, 0, cardType, cardNumber);
        }

        /// <summary>
        /// Delegates with site 0; the token is matched in encoded form.
        /// </summary>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer, string token)
        {
            return LoadCreditCardInfo(customer, 0, token);
        }

        /// <summary>
        /// Finds a customer's row by card type and card number, whether it is active or not, and
        /// copies the stored active flag into the object. The duplicate-row dialog is reached only
        /// when several rows share the same type and encoded number.
        /// </summary>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer, int site, string cardType, string cardNumber)
        {
            TxCreditCardInfo ccinfo = null;
            TxCompany company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);

            string strWhereSite;
            // Same site rule as the other loaders: a positive site uses equality, and anything
            // else uses IS NULL and becomes 0.
            if (site > 0) { strWhereSite = "= " + site; } else { strWhereSite = "IS NULL"; site = 0; }
            // The number is trimmed and encoded before the comparison, so a row matches only when
            // encoding this input reproduces the stored text.
            string encCardNum = CreditCard.EncodeCardNumber(cardNumber.Trim());
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            // The card type has single quotes doubled and null turned into "", so a null type
            // matches only rows whose type is an empty string.
            string strSQL = " SELECT * FROM cc02 WHERE CC02_CUST = " + customer + " AND CC02_SITE "+ strWhereSite + " AND CC02_TYPE = '" + (cardType ?? "").Replace("'", "''") + "' AND CC02_NUMBER = '" + encCardNum + "'";
            DataView dv = db.GetDataView(strSQL, "cc02");

            switch (dv.Count)
            {
                case 0:
                    // No call information yet or to be added
                    break;
                case 1:
                    DataRowView dataRowView = dv[0];

                    if (dataRowView["CC02_ACCTYPE"].ToString() == "")
                    {
                        // The CVV2 column goes to the constructor still encoded; it is replaced
                        // with the decoded value below only when the company stores CVV2.
                        ccinfo = new TxCreditCardInfo(customer, site,
                            dataRowView["CC02_TYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView["CC02_NUMBER"].ToString()),
                            dataRowView["CC02_EXPMO"].ToString().Trim(),
                            dataRowView["CC02_EXPYE"].ToString().Trim(),
                            dataRowView["CC02_CVV2"].ToString().Trim(),
                            dataRowView["CC02_CHRGTYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString())
                        );
                    }
                    else
                    {
                        string strChargeType = dataRowView["CC02_CHRGTYPE"].ToString().Trim();
                        bool bOneTime = strChargeType == "S" ? true : false;

                        ccinfo = new TxCreditCardInfo(customer, site,
                            CreditCard.DecodeCardNumber(dataRowView["CC02_NUMBER"].ToString()),
                            dataRowView["CC02_BANKN"].ToString(), CreditCard.DecodeCardNumber(dataRowView["CC02_ROUTNUM"].ToString()),
                            dataRowView["CC02_ACCNAME"].ToString(), dataRowView["CC02_ACCTYPE"].ToString(), bOneTime,
                            CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString()));
                    }

                    ccinfo._id = (int)dataRowView["CC02_ID"];
                    ccinfo._token = string.IsNullOrWhiteSpace(dataRowView["CC02_TOKEN"].ToString()) ? dataRowView["CC02_TOKEN"].ToString() : CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString());
                    ccinfo._previousToken = ccinfo._token;
                    // The previous number and type are the caller's arguments as passed,
                    // untrimmed, rather than the decoded row values.
                    ccinfo._previousCardNumber = cardNumber;
                    ccinfo._previousCardType = cardType;
                    // Cast straight to bool, so the ACTIVE column must be non-null. Both fields
                    // get the value so a save can detect a change from active to inactive.
                    ccinfo._active = (bool)dataRowView["CC02_ACTIVE"];
                    ccinfo._activeInit = ccinfo._active;
                    ccinfo._firstName = dataRowView["CC02_HFNAME"].ToString().Trim();
                    ccinfo._lastName = dataRowView["CC02_HLNAME"].ToString().Trim();
                    ccinfo._address = dataRowView["CC02_HADD"].ToString().Trim();
                    ccinfo._city = dataRowView["CC02_HCITY"].ToString().Trim();
                    ccinfo._stateProvince = dataRowView["CC02_HSTAT"].ToString().Trim();
                    ccinfo._zipPostalCode = dataRowView["CC02_HZIP"].ToString().Trim();
                    ccinfo._country = dataRowView["CC02_HCOUN"].ToString().Trim();
                    ccinfo._phoneNumber = dataRowView["CC02_HPHON"].ToString().Trim();
                    ccinfo._email = dataRowView["CC02_HEMAIL"].ToString().Trim();
                    ccinfo._driverProvince = dataRowView["CC02_LICSTAT"].ToString().Trim();

                    if (company.StoreCVV2)
                    {
                        ccinfo._cvv2Data = (dataRowView["CC02_CVV2"].ToString().Trim().Length > 0 ? CreditCard.DecodeCardNumber(dataRowView["CC02_CVV2"].ToString()) : "");
                    }
                    if (dataRowView["CC02_LICNUM"].ToString().Trim().Length > 0)
                    {
                        ccinfo._driverLicense = CreditCard.DecodeCardNumber(dataRowView["CC02_LICNUM"].ToString().Trim());
                    }
                    else
                    {
                        ccinfo._driverLicense = "";
                    }

                    if (dataRowView["CC02_DOB"] != System.DBNull.Value)
                    {
                        ccinfo._dateOfBirth = ((System.DateTime)dataRowView["CC02_DOB"]).ToShortDateString();
                    }
                    else
                    {
                        ccinfo._dateOfBirth = "";
                    }
                    break;
                default:
                    TxMessageDialog.Show("Found multiple active credit cards on this account.", "Database Error",
                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
            }

            return ccinfo;
        }
        /// <summary>
        /// Finds a customer's row by encoded token. Like the card-number lookup, it reads rows
        /// whether active or not and takes the stored active flag.
        /// </summary>
        public static TxCreditCardInfo LoadCreditCardInfo(int customer, int site, string token)
        {
            TxCreditCardInfo ccinfo = null;
            TxCompany company = new TxCompany(MelveZo.User.strLoggedInCompanyCode);

            string strWhereSite;
            if (site > 0) { strWhereSite = "= " + site; } else { strWhereSite = "IS NULL"; site = 0; }   
            // The token is encoded with the same method used for card numbers before it is
            // compared with CC02_TOKEN.
            string encCardNum = CreditCard.EncodeCardNumber(token.Trim());
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            string strSQL = " SELECT * FROM cc02 WHERE CC02_CUST = " + customer + " AND CC02_SITE " + strWhereSite + " AND CC02_TOKEN = '" + encCardNum + "'";
            DataView dv = db.GetDataView(strSQL, "cc02");


            switch (dv.Count)
            {
                case 0:
                    // No call information yet or to be added
                    break;
                case 1:
                    DataRowView dataRowView = dv[0];

                    // Decoded once and shared by the constructor and the previous-number key.
                    string decCardNumber = CreditCard.DecodeCardNumber(dataRowView["CC02_NUMBER"].ToString());

                    if (dataRowView["CC02_ACCTYPE"].ToString() == "")
                    {
                        ccinfo = new TxCreditCardInfo(customer, site,
                            dataRowView["CC02_TYPE"].ToString().Trim(),
                            decCardNumber,
                            dataRowView["CC02_EXPMO"].ToString().Trim(),
                            dataRowView["CC02_EXPYE"].ToString().Trim(),
                            dataRowView["CC02_CVV2"].ToString().Trim(),
                            dataRowView["CC02_CHRGTYPE"].ToString().Trim(),
                            CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString())
                        );
                    }
                    else
                    {
                        string strChargeType = dataRowView["CC02_CHRGTYPE"].ToString().Trim();
                        bool bOneTime = strChargeType == "S" ? true : false;

                        ccinfo = new TxCreditCardInfo(customer, site,
                            decCardNumber,
                            dataRowView["CC02_BANKN"].ToString(), CreditCard.DecodeCardNumber(dataRowView["CC02_ROUTNUM"].ToString()),
                            dataRowView["CC02_ACCNAME"].ToString(), dataRowView["CC02_ACCTYPE"].ToString(), bOneTime,
                            CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString()));
                    }

                    ccinfo._id = (int)dataRowView["CC02_ID"];
                    // A blank stored token is kept trimmed and raw; a non-blank one is decoded.
                    ccinfo._token = string.IsNullOrWhiteSpace(dataRowView["CC02_TOKEN"].ToString()) ? dataRowView["CC02_TOKEN"].ToString().Trim() : CreditCard.DecodeCardNumber(dataRowView["CC02_TOKEN"].ToString());
                    ccinfo._previousToken = ccinfo._token;
                    ccinfo._previousCardNumber = decCardNumber;
                    // The previous type comes from the row, because this lookup received no type.
                    ccinfo._previousCardType = dataRowView["CC02_TYPE"].ToString().Trim();
                    ccinfo._active = (bool)dataRowView["CC02_ACTIVE"];
                    ccinfo._activeInit = ccinfo._active;
                    ccinfo._firstName = dataRowView["CC02_HFNAME"].ToString().Trim();
                    ccinfo._lastName = dataRowView["CC02_HLNAME"].ToString().Trim();
                    ccinfo._address = dataRowView["CC02_HADD"].ToString().Trim();
                    ccinfo._city = dataRowView["CC02_HCITY"].ToString().Trim();
                    ccinfo._stateProvince = dataRowView["CC02_HSTAT"].ToString().Trim();
                    ccinfo._zipPostalCode = dataRowView["CC02_HZIP"].ToString().Trim();
                    ccinfo._country = dataRowView["CC02_HCOUN"].ToString().Trim();
                    ccinfo._phoneNumber = dataRowView["CC02_HPHON"].ToString().Trim();
                    ccinfo._email = dataRowView["CC02_HEMAIL"].ToString().Trim();
                    ccinfo._driverProvince = dataRowView["CC02_LICSTAT"].ToString().Trim();

                    if (company.StoreCVV2)
                    {
                        ccinfo._cvv2Data = (dataRowView["CC02_CVV2"].ToString().Trim().Length > 0 ? CreditCard.DecodeCardNumber(dataRowView["CC02_CVV2"].ToString()) : "");
                    }
                    if (dataRowView["CC02_LICNUM"].ToString().Trim().Length > 0)
                    {
                        ccinfo._driverLicense = CreditCard.DecodeCardNumber(dataRowView["CC02_LICNUM"].ToString().Trim());
                    }
                    else
                    {
                        ccinfo._driverLicense = "";
                    }

                    if (dataRowView["CC02_DOB"] != System.DBNull.Value)
                    {
                        ccinfo._dateOfBirth = ((System.DateTime)dataRowView["CC02_DOB"]).ToShortDateString();
                    }
                    else
                    {
                        ccinfo._dateOfBirth = "";
                    }
                    break;
                default:
                    TxMessageDialog.Show("Found multiple active credit cards on this account.", "Database Error",
                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
            }

            return ccinfo;
        }

        public static TxCreditCardInfo CreateNewCreditCardInfo(int customer, string cardType,
            string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType)
        {
            return CreateNewCreditCardInfo(customer, 0, cardType, cardNumber, expirationMonth, expirationYear, cvv2Data, chargeType);
        }

        /// <summary>
        /// Builds an unsaved card record. A site of 0 or less means the customer-level record.
        /// </summary>
        public static TxCreditCardInfo CreateNewCreditCardInfo(int customer, int site, string cardType,
            string cardNumber, string expirationMonth, string expirationYear, string cvv2Data, string chargeType)
        {
            if (site <= 0) { site = 0; }
            TxCreditCardInfo ccinfo = new TxCreditCardInfo(customer, site, cardType, cardNumber, expirationMonth, expirationYear, cvv2Data, chargeType, "");
            // In the Weigh_iT ticketing setup the first save inserts into CC02_TMP instead of
            // CC02.
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT && new TxCompany(User.strLoggedInCompanyCode).WeighItSiteType == (int)TxCompany.WeightItSiteType.Ticketing)
            {
                ccinfo._tempCardTransferEnvironment = true;
            }
            // New and changed together mean SaveCreditCardInfo inserts unless its duplicate lookup
            // finds a matching stored row.
            ccinfo._new = true;
            ccinfo._changed = true;
            // The previous keys equal the current values at creation, so if the duplicate lookup
            // turns the save into an update, the WHERE clause matches the stored row.
            ccinfo._previousCardNumber = cardNumber;
            ccinfo._previousCardType = cardType;

            return ccinfo;
        }

        public static TxCreditCardInfo CreateNewCreditCardInfoToken(int customer, string cardType,
            string cardNumber, string expirationMonth, string expirationYear, string chargeType, string token)
        {
            return CreateNewCreditCardInfoToken(customer, 0, cardType, cardNumber, expirationMonth, expirationYear, chargeType, token);
        }

        /// <summary>
        /// Same as CreateNewCreditCardInfo except that a gateway token is stored and CVV2 is left
        /// empty.
        /// </summary>
        public static TxCreditCardInfo CreateNewCreditCardInfoToken(int customer, int site, string cardType,
            string cardNumber, string expirationMonth, string expirationYear, string chargeType, string token)
        {
            if (site <= 0) { site = 0; }
            TxCreditCardInfo ccinfo = new TxCreditCardInfo(customer, site, cardType, cardNumber, expirationMonth, expirationYear, "", chargeType, token);
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT && new TxCompany(User.strLoggedInCompanyCode).WeighItSiteType == (int)TxCompany.WeightItSiteType.Ticketing)
            {
                ccinfo._tempCardTransferEnvironment = true;
            }
            ccinfo._new = true;
            ccinfo._changed = true;
            // Seeds the token key too, so an update after a duplicate match can locate the row by
            // token when Global Payment is on.
            ccinfo._previousToken = token;
            ccinfo._previousCardNumber = cardNumber;
            ccinfo._previousCardType = cardType;

            return ccinfo;
        }

        public static TxCreditCardInfo CreateNewDebitCardInfo(int customer, string cardNumber, string bankName,
           string bankRouting, string bankAccountName, string bankAccountType, bool oneTime)
        {
            return CreateNewDebitCardInfo(customer, 0, cardNumber, bankName, bankRouting, bankAccountName, bankAccountType, oneTime);
        }

        /// <summary>
        /// Builds an unsaved bank record. Unlike the card Create methods, it never sets the
        /// transfer environment flag, and SaveDebitCardInfo always writes to CC02.
        /// </summary>
        public static TxCreditCardInfo CreateNewDebitCardInfo(int customer, int site, string cardNumber, string bankName,
           string bankRouting, string bankAccountName, string bankAccountType, bool oneTime)
        {
            if (site <= 0) { site = 0; }
            TxCreditCardInfo ccinfo = new TxCreditCardInfo(customer, site, cardNumber, bankName, bankRouting, bankAccountName, bankAccountType, oneTime, "");
            ccinfo._new = true;
            ccinfo._changed = true;
            ccinfo._previousCardNumber = cardNumber;
            // Uses the type the bank constructor looked up from CCCODES, because the caller does
            // not pass one.
            ccinfo._previousCardType = ccinfo._cardType;
            return ccinfo;
        }

        public static TxCreditCardInfo CreateNewDebitCardInfoToken(int customer, int site, string cardNumber,
          string bankAccountType, bool oneTime, string token)
        {
            if (site <= 0) { site = 0; }
            // Creates a tokenized bank record with bank name, routing number and account name left
            // empty; an empty routing number is later written as SQL null.
            TxCreditCardInfo ccinfo = new TxCreditCardInfo(customer, site, cardNumber, "", "", "", bankAccountType, oneTime, token);
            ccinfo._new = true;
            ccinfo._changed = true;
            ccinfo._previousToken = token;
            ccinfo._previousCardNumber = cardNumber;
            ccinfo._previousCardType = ccinfo._cardType;
            return ccinfo;
        }

        /// <summary>
        /// Save credit card information to database.
        /// </summary>
        /// <returns>True on success and false on fail.</returns>
        public bool SaveCreditCardInfo()
        {
            bool result = false;
            string errorMsg = "";

            // Cleared before each UI save so that a flag left over from an earlier ticket-entry
            // save does not make a duplicate match adopt the stored active state.
            _bTicketPayment = false;
            result = SaveCreditCardInfo(ref errorMsg);

            if (!result)
            {
                // Shows the message produced by validation or by the database step. If validation
                // fails without setting a message, the dialog text is empty.
                TxMessageDialog.Show(errorMsg, "Authorization Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return result;
        }

        /// <summary>
        /// Save credit card information to database for the web.
        /// </summary>
        /// <param name="sErrorMsg">String that will be sent back to the caller with the error message if any.</param>
        /// <returns>True on success and false on fail.</returns>
        public bool SaveCreditCardInfoWS(ref string sErrorMsg, bool newCard = false)
        {
            // With newCard = true, the duplicate lookup is skipped and the save inserts. With
            // false, _new starts as false and the lookup decides between insert and update.
            _bNewCard = newCard;
            _new = _bNewCard;
            // Stays set on this instance, so every later save from the same object also adopts the
            // stored active flag on a duplicate match.
            _fromWeb = true;
            return SaveCreditCardInfo(ref sErrorMsg);
        }

        public bool SaveCreditCardInfo(bool fromTicketEntry)
        {
            bool result = false;
            string errorMsg = "";
            // When true, a save that matches an existing row keeps that row's active state instead
            // of this object's.
            _bTicketPayment = fromTicketEntry;
            result = SaveCreditCardInfo(ref errorMsg);

            if (!result)
            {
                TxMessageDialog.Show(errorMsg, "Authorization Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return result;
        }

        /// <summary>
        /// Validates only when the record is active, then decides between insert and update and
        /// sends one SQL batch. It returns true only when the batch ran and an ID was read back;
        /// otherwise sErrorMsg carries the reason. An inactive record skips validation, so inactive
        /// rows can be saved even when their holder data would fail the checks.
        /// </summary>
        public bool SaveCreditCardInfo(ref string sErrorMsg)
        {
            bool result = false;

            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            // Left true when the record is inactive. When active, it holds the result of address,
            // phone, email and authorization checks; those checks also normalize the zip and phone
            // fields in place.
            bool validCc = true;
            if (_active)
            {
                validCc = ValidateCreditCard(ref sErrorMsg);
            }

            // Loaded for GenericCashCustomer. Any row written for a generic cash customer gets an
            // ACTIVE value of 0.
            TxCustomer customer = new TxCustomer(_customer);
            if (validCc)
            {
                // The lookup runs unless the web save asked for a forced insert. It checks both
                // CC02 and CC02_TMP for a row with the same customer, site, type and either the
                // same token or the same number.
                if (true != _bNewCard)
                {
                    string strSQL = " SELECT CC02_ID, cast(0 as bit) as tmpCard, CC02_ACTIVE FROM CC02 ";
                    strSQL += " WHERE CC02_CUST = " + _customer;
                    strSQL += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL";
                    strSQL += " AND CC02_TYPE = " + (FormatStringForSQL(_cardType)) + " ";
                    // The token is used only when Global Payment is on and a token exists; every
                    // other case falls back to the encoded card number.
                    if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                    {
                        strSQL += " AND CC02_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' ";
                    }
                    else
                    {
                        strSQL += " AND CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "' ";
                    }
                    strSQL += " UNION ALL ";
                    // Temporary rows always report ACTIVE as 0 in this lookup, so a ticket or web
                    // save that matches a temporary row turns this record inactive.
                    strSQL += " SELECT CC02_TMP_ID, cast(1 as bit) as tmpCard, CAST(0 AS BIT) AS CC02_ACTIVE FROM CC02_TMP ";
                    strSQL += " WHERE CC02_TMP_CUST = " + _customer;
                    strSQL += (_site > 0) ? " AND CC02_TMP_SITE = " + _site : " AND CC02_TMP_SITE IS NULL";
                    strSQL += " AND CC02_TMP_TYPE = " + (FormatStringForSQL(_cardType)) + " ";
                    if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                    {
                        strSQL += " AND CC02_TMP_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' ";
                    }
                    else
                    {
                        strSQL += " AND CC02_TMP_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "' ";
                    }
                    System.Data.DataView dvDupe = db.GetDataView(strSQL, "test");
                    // A match turns this save into an update of that row. Only the first returned
                    // row is used, and the CC02 part of the UNION ALL comes before the CC02_TMP
                    // part.
                    if (dvDupe.Count > 0)
                    {
                        _new = false;
                        // The current values become the key because the lookup just matched the
                        // row on them.
                        _previousToken = _token;
                        _previousCardNumber = _cardNumber;
                        _previousCardType = _cardType;
                        // Routes the update to CC02_TMP when the match came from the temporary
                        // table.
                        _tempCardCreated = System.Convert.ToBoolean(dvDupe[0]["tmpCard"]);

                        if (_bTicketPayment || _fromWeb)
                        {
                            _active = System.Convert.ToBoolean(dvDupe[0]["cc02_active"]);
                        }
                    }
                    else
                    {
                        // No matching row exists, so the save inserts even if the object was
                        // loaded from the database.
                        _new = true;
                    }
                }
                #region New
                if (_new)
                {
                    string strInsert = "";

                    // Deactivating the customer's or site's other CC02 rows comes first in the
                    // batch, so the row inserted afterwards is the only active one. This statement
                    // targets CC02 even when the insert goes to CC02_TMP.
                    if (_active)
                    {
                        // Update other cards so that there is only one active card set.
                        strInsert += "UPDATE CC02 SET CC02_ACTIVE ='0' WHERE CC02_CUST = " + _customer;
                        strInsert += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL ";
                    }

                    // Temporary inserts fill the same columns as the CC02 insert below, with the
                    // CC02_TMP_ prefix, and mark the record as temporary for later updates.
                    if (_tempCardTransferEnvironment)
                    {
                        _tempCardCreated = true;
                        // Enter information into temporary cc02 table because we are in a transfer environment.
                        strInsert += "INSERT INTO cc02_tmp ( CC02_TMP_CUST, CC02_TMP_SITE, CC02_TMP_TYPE, CC02_TMP_NUMBER, CC02_TMP_EXPMO, CC02_TMP_EXPYE, ";
                        strInsert += "CC02_TMP_CVV2, CC02_TMP_CHRGTYPE, CC02_TMP_HFNAME, CC02_TMP_HLNAME, CC02_TMP_HADD, CC02_TMP_HCITY, CC02_TMP_HSTAT, CC02_TMP_HZIP,";
                        strInsert += "CC02_TMP_HCOUN, CC02_TMP_HPHON, CC02_TMP_HEMAIL, CC02_TMP_ACTIVE, CC02_TMP_TOKEN ) VALUES ( ";
                        strInsert += _customer + ", ";
                        strInsert += (_site > 0) ? (_site + ", ") : "NULL, ";
                        strInsert += (FormatStringForSQL(_cardType)) + ", ";
                        strInsert += "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "', ";
                        strInsert += (FormatStringForSQL(_expirationMonth)) + ", ";
                        // Keeps the last two characters of a longer year, so "2027" becomes "27";
                        // a value of two characters or fewer is written as is.
                        strInsert += (FormatStringForSQL(_expirationYear.Length <= 2 ? _expirationYear : _expirationYear.Substring(2))) + ", ";
                        // CVV2 is written encoded only when the company stores CVV2 and a value
                        // exists; otherwise it is written as an empty string, not NULL.
                        strInsert += (new TxCompany(MelveZo.User.strLoggedInCompanyCode).StoreCVV2 && !string.IsNullOrEmpty(_cvv2Data) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cvv2Data) + "', " : "'', ");
                        strInsert += (FormatStringForSQL(_chargeType)) + ", ";
                        strInsert += (FormatStringForSQL(_firstName)) + ", ";
                        strInsert += (FormatStringForSQL(_lastName)) + ", ";
                        // The address is cut to its first 40 characters, so an address of 45
                        // characters is written with only characters 0 to 39.
                        strInsert += (FormatStringForSQL(_address.Length <= 40 ? _address : _address.Substring(0, 40))) + ", ";
                        strInsert += (FormatStringForSQL(_city)) + ", ";
                        strInsert += (FormatStringForSQL(_stateProvince)) + ", ";
                        strInsert += (FormatStringForSQL(_zipPostalCode)) + ", ";
                        strInsert += (FormatStringForSQL(_country)) + ", ";
                        strInsert += (FormatStringForSQL(_phoneNumber)) + ", ";
                        strInsert += (FormatStringForSQL(_email)) + ", ";
                        // The row is active only when the record is active and the customer is not
                        // a generic cash customer.
                        strInsert += (FormatBoolForSQL(customer.GenericCashCustomer == false && _active)) + ", ";
                        // The token is encoded when present; an empty or null token becomes SQL
                        // NULL.
                        strInsert += (!string.IsNullOrEmpty(_token) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' " : "NULL ");
                        strInsert += ") ";
                    }
                    else
                    {
                        // Column order must match the value order built below; the two lists are
                        // kept aligned entry by entry.
                        strInsert += "INSERT INTO cc02 ( CC02_CUST, CC02_SITE, CC02_TYPE, CC02_NUMBER, CC02_EXPMO, CC02_EXPYE, ";
                        strInsert += "CC02_CVV2, CC02_CHRGTYPE, CC02_HFNAME, CC02_HLNAME, CC02_HADD, CC02_HCITY, CC02_HSTAT, CC02_HZIP,";
                        strInsert += "CC02_HCOUN, CC02_HPHON, CC02_HEMAIL, CC02_ACTIVE, CC02_TOKEN ) VALUES ( ";
                        strInsert += _customer + ", ";
                        strInsert += (_site > 0) ? (_site + ", ") : "NULL, ";
                        strInsert += (FormatStringForSQL(_cardType)) + ", ";
                        strInsert += "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "', ";
                        strInsert += (FormatStringForSQL(_expirationMonth)) + ", ";
                        strInsert += (FormatStringForSQL(_expirationYear.Length <= 2 ? _expirationYear : _expirationYear.Substring(2))) + ", ";
                        strInsert += (new TxCompany(MelveZo.User.strLoggedInCompanyCode).StoreCVV2 && !string.IsNullOrEmpty(_cvv2Data) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cvv2Data) + "', " : "'', ");
                        strInsert += (FormatStringForSQL(_chargeType)) + ", ";
                        strInsert += (FormatStringForSQL(_firstName)) + ", ";
                        strInsert += (FormatStringForSQL(_lastName)) + ", ";
                        strInsert += (FormatStringForSQL(_address.Length <= 40 ? _address : _address.Substring(0, 40) )) + ", ";
                        strInsert += (FormatStringForSQL(_city)) + ", ";
                        strInsert += (FormatStringForSQL(_stateProvince)) + ", ";
                        strInsert += (FormatStringForSQL(_zipPostalCode)) + ", ";
                        strInsert += (FormatStringForSQL(_country)) + ", ";
                        strInsert += (FormatStringForSQL(_phoneNumber)) + ", ";
                        strInsert += (FormatStringForSQL(_email)) + ", ";
                        strInsert += (FormatBoolForSQL(customer.GenericCashCustomer == false && _active)) + ", ";
                        strInsert += (!string.IsNullOrEmpty(_token) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' " : "NULL ");
                        strInsert += ") ";

                    }

                    // SCOPE_IDENTITY is read right after the INSERT so that @newId holds the ID of
                    // the row this batch just created, before the customer UPDATE runs.
                    strInsert += " declare @newId int";
                    strInsert += " set @newId = SCOPE_IDENTITY() ";

                    // Marks the customer, or the site in CM04, with CCARDTYPE 'C' only when the
                    // new record is active.
                    if (_active)
                    {
                        if (_site <= 0)
                        {
                            strInsert += " UPDATE cm03 SET CM03_CCARDTYPE = 'C' WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strInsert += " UPDATE cm04 SET CM04_CCARDTYPE = 'C' WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }

                    // The batch ends by selecting the new ID, so ExecuteScalar returns it and the
                    // cast to int stores it in _id.
                    strInsert += " select @newId ";
                    try
                    {
                        // After the insert succeeds, the previous keys now match the new row, and
                        // the object counts as saved and no longer new.
                        _id = (int)db.ExecuteScalar(strInsert);
                        _previousToken = _token;
                        _previousCardNumber = _cardNumber;
                        _previousCardType = _cardType;
                        _new = false;
                        _changed = false;
                        result = true;
                    }
                    catch (System.Data.SqlClient.SqlException)
                    {
                        // Only SQL exceptions are caught here; any other exception from the batch
                        // or from the int cast reaches the caller.
                        sErrorMsg = "An error occurred while trying to save the credit card information to the database.";
                    }
                }
                #endregion
                #region Existing
                else
                {
                    // The update batch can hold up to three statements: deactivating the other
                    // rows, setting or clearing the customer's CCARDTYPE, and updating this row.
                    string strUpdate = "";

                    // The active branch deactivates every row for the customer or site, this one
                    // included; the final UPDATE below sets this row's ACTIVE back.
                    if (_active)
                    {
                        // Update other cards so that there is only one active card set.
                        strUpdate += "UPDATE CC02 SET CC02_ACTIVE = '0' WHERE CC02_CUST = " + _customer;
                        strUpdate += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL ";
                        // Set customer as a credit card payer if the card is to be active.
                        if (_site <= 0)
                        {
                            strUpdate += " UPDATE cm03 SET CM03_CCARDTYPE = 'C' WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strUpdate += " UPDATE cm04 SET CM04_CCARDTYPE = 'C' WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }
                    else if (_activeInit)
                    {
                        // Unset customer as a credit card payer if the card isn't to be active and it was active previously.
                        if (_site <= 0)
                        {
                            // Runs only when the record was active when loaded and is now
                            // inactive, so the customer stops being marked as a card payer. A
                            // record that was never active leaves CCARDTYPE alone.
                            strUpdate += "UPDATE cm03 SET CM03_CCARDTYPE = NULL WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strUpdate += "UPDATE cm04 SET CM04_CCARDTYPE = NULL WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }

                    // The temporary flag chooses which table's row is updated. The deactivation
                    // statement above still targets CC02 only.
                    string CCTbl = "CC02";
                    if (_tempCardCreated)
                    {
                        CCTbl = "CC02_TMP";
                    }

                    // Every column is rewritten with the current values, and the row is found
                    // through the previous keys appended below.
                    strUpdate += "UPDATE " + CCTbl + " SET ";
                    strUpdate += CCTbl + "_TYPE = " + FormatStringForSQL(_cardType) + ", ";
                    strUpdate += CCTbl + "_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "', ";
                    strUpdate += CCTbl + "_EXPMO = " + (FormatStringForSQL(_expirationMonth)) + ", ";
                    // Keeps a two-character year as is and takes the characters after the second
                    // one from any other value, so "2027" becomes "27".
                    strUpdate += CCTbl + "_EXPYE = " + FormatStringForSQL(_expirationYear.Length == 2 ? _expirationYear : _expirationYear.Substring(2)) + ", ";
                    strUpdate += CCTbl + "_CVV2 = " + (new TxCompany(MelveZo.User.strLoggedInCompanyCode).StoreCVV2 && !string.IsNullOrEmpty(_cvv2Data) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cvv2Data) + "', " : "'', ");
                    strUpdate += CCTbl + "_CHRGTYPE = " + FormatStringForSQL(_chargeType) + ", ";
                    strUpdate += CCTbl + "_HFNAME = " + FormatStringForSQL(_firstName) + ", ";
                    strUpdate += CCTbl + "_HLNAME = " + FormatStringForSQL(_lastName) + ", ";
                    strUpdate += CCTbl + "_HADD = " + FormatStringForSQL(_address.Length <= 40 ? _address : _address.Substring(0, 40)) + ", ";
                    strUpdate += CCTbl + "_HCITY = " + (FormatStringForSQL(_city)) + ", ";
                    strUpdate += CCTbl + "_HSTAT = " + FormatStringForSQL(_stateProvince) + ", ";
                    strUpdate += CCTbl + "_HZIP = " + (FormatStringForSQL(_zipPostalCode)) + ", ";
                    strUpdate += CCTbl + "_HCOUN = " + (FormatStringForSQL(_country)) + ", ";
                    strUpdate += CCTbl + "_HPHON = " + (FormatStringForSQL(_phoneNumber)) + ", ";
                    strUpdate += CCTbl + "_HEMAIL = " + (FormatStringForSQL(_email)) + ", ";
                    // The same generic cash rule as on insert decides the stored ACTIVE value.
                    strUpdate += CCTbl + "_ACTIVE = " + (FormatBoolForSQL(customer.GenericCashCustomer == false && _active)) + ", ";
                    strUpdate += CCTbl + "_TOKEN = " + (!string.IsNullOrEmpty(_token) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' " : "NULL ");
                    // The row is matched by customer, site, previous type, and either the previous
                    // token (with Global Payment and a non-blank previous token) or the previous
                    // encoded number.
                    strUpdate += " WHERE " + CCTbl + "_CUST = " + _customer;
                    strUpdate += (_site > 0) ? " AND " + CCTbl + "_SITE = " + _site : " AND " + CCTbl + "_SITE IS NULL";

                    if (_globalPayment && !string.IsNullOrWhiteSpace(_previousToken))
                    {
                        strUpdate += " AND " + CCTbl + "_TYPE = " + FormatStringForSQL(_previousCardType);
                        strUpdate += " AND " + CCTbl + "_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_previousToken) + "'; ";
                    }
                    else
                    {
                        strUpdate += " AND " + CCTbl + "_TYPE = " + FormatStringForSQL(_previousCardType);
                        strUpdate += " AND " + CCTbl + "_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_previousCardNumber) + "'; ";
                    }
                   
                    try
                    {
                        // The update runs first; the ID is then read back with a separate query
                        // built from the new values.
                        db.ExcuteSqlNonQuery(strUpdate);

                        // Searches CC02 and then CC02_TMP for a row with the new token or number
                        // and the ACTIVE value just written, and takes the first match.
                        string cardId = "select top 1 * from ( select CC02_ID from CC02 where CC02_CUST= " + _customer;
                        cardId += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL";
                        cardId += " and CC02_ACTIVE = " + FormatBoolForSQL(customer.GenericCashCustomer == false && _active);
                        if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                        {
                            cardId += " and CC02_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' ";
                        }
                        else
                        {
                            cardId += " and CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "' ";
                        }
                        cardId += " union all select CC02_TMP_ID from CC02_TMP where CC02_TMP_CUST= " + _customer;
                        cardId += (_site > 0) ? " AND CC02_TMP_SITE = " + _site : " AND CC02_TMP_SITE IS NULL";
                        cardId += " and CC02_TMP_ACTIVE = " + FormatBoolForSQL(customer.GenericCashCustomer == false && _active);
                        if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                        {
                            cardId += " and CC02_TMP_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' )X ";
                        }
                        else
                        {
                            cardId += " and CC02_TMP_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "' )X ";
                        }
                        // After the ID is read, the previous keys become the current values so
                        // that the next save's WHERE clause matches the updated row.
                        _id = (int)db.ExecuteScalar(cardId);
                        _previousToken = _token;
                        _previousCardNumber = _cardNumber;
                        _previousCardType = _cardType;
                        _changed = false;
                        _new = false;
                        result = true;
                    }
                    catch
                    {
                        // Any exception, including a failed cast of the ID query's result, ends up
                        // here and only sets the message.
                        sErrorMsg = "An error occurred while trying to save the credit card information to the database.";
                    }
                }
                #endregion
            }
            return result;
        }

        public bool SaveDebitCardInfo()
        {
            bool result = false;
            string errorMsg = "";
            // Same dialog pattern as the card save, using the error text from the bank save.
            result = SaveDebitCardInfo(ref errorMsg);

            if (!result)
            {
                TxMessageDialog.Show(errorMsg, "Authorization Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return result;
        }

        /// <summary>
        /// Saves bank records to CC02 only. Unlike the card save, it runs validation whatever the
        /// active flag says, and the duplicate check always runs.
        /// </summary>
        public bool SaveDebitCardInfo(ref string sErrorMsg)
        {
            bool result = false;

            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            // With Global Payment, no validation runs at all. Otherwise the date of birth, zip
            // code, phone and email are checked, and the zip and phone are normalized.
            if (_globalPayment || ValidateDebitCard(ref sErrorMsg))
            {
                // Counts rows in CC02 only, matched on the same keys as the card lookup; CC02_TMP
                // is not checked for bank records.
                string strTest = "declare @Total int";
                strTest += " Select @Total=count(*) from CC02 ";
                strTest += " WHERE CC02_CUST = " + _customer;
                strTest += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL";
                strTest += " AND CC02_TYPE = " + (FormatStringForSQL(_cardType)) + "";
                if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                {
                    strTest += " AND CC02_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "'";
                }
                else
                {
                    strTest += " AND CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "'";
                }
                strTest += " select @Total ";
                // Any count above zero makes this an update keyed on the current values; zero
                // makes it an insert.
                int cardCount = (int)db.ExecuteScalar(strTest);

                if (cardCount > 0)
                {
                    _new = false;
                    _previousToken = _token;
                    _previousCardNumber = _cardNumber;
                    _previousCardType = _cardType;
                }
                else
                {
                    _new = true;
                }

                #region New
                if (_new)
                {
                    string strInsert = "";

                    // As with cards, the other rows are deactivated before the insert so the new
                    // row is the only active one.
                    if (_active)
                    {
                        // Update other cards so that there is only one active card set.
                        strInsert += "UPDATE CC02 SET CC02_ACTIVE ='0' WHERE CC02_CUST = " + _customer;
                        strInsert += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL ";
                    }

                    strInsert += "INSERT INTO cc02 ( CC02_CUST, CC02_SITE, CC02_TYPE, CC02_NUMBER, CC02_BANKN, CC02_ROUTNUM, ";
                    strInsert += "CC02_ACCNAME, CC02_ACCTYPE, CC02_CHRGTYPE, CC02_HFNAME, CC02_HLNAME, CC02_HADD, CC02_HCITY, CC02_HSTAT, CC02_HZIP,";
                    strInsert += "CC02_HCOUN, CC02_HPHON, CC02_HEMAIL, CC02_ACTIVE, CC02_TOKEN, ";
                    // The license column is listed only when a license exists, and the value list
                    // below adds its value under the same test, so the columns and values stay
                    // paired.
                    strInsert += (_driverLicense.Trim().Length != 0 ? "CC02_LICNUM, " : "");
                    strInsert += " CC02_LICSTAT, CC02_DOB ) VALUES ( ";
                    strInsert += _customer + ", ";
                    strInsert += (_site > 0) ? (_site + ", ") : "NULL, ";
                    strInsert += (FormatStringForSQL(_cardType)) + ", ";
                    strInsert += "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "', ";
                    strInsert += FormatStringForSQL(_bankName) + ", ";
                    // An empty routing number becomes SQL null; otherwise it is stored encoded
                    // like the card number.
                    strInsert += (string.IsNullOrEmpty(_bankRouting) ? "null" : "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_bankRouting) + "'") + ", ";
                    strInsert += (FormatStringForSQL(_bankAccountName)) + ", ";
                    strInsert += (FormatStringForSQL(_bankAccountType)) + ", ";
                    strInsert += (FormatStringForSQL(_chargeType)) + ", ";
                    strInsert += (FormatStringForSQL(_firstName)) + ", ";
                    strInsert += (FormatStringForSQL(_lastName)) + ", ";
                    strInsert += (FormatStringForSQL(_address.Length <= 40 ? _address : _address.Substring(0, 40))) + ", ";
                    strInsert += (FormatStringForSQL(_city)) + ", ";
                    strInsert += (FormatStringForSQL(_stateProvince)) + ", ";
                    strInsert += (FormatStringForSQL(_zipPostalCode)) + ", ";
                    strInsert += (FormatStringForSQL(_country)) + ", ";
                    strInsert += (FormatStringForSQL(_phoneNumber)) + ", ";
                    strInsert += (FormatStringForSQL(_email)) + ", ";
                    // Unlike the card save, the active flag is written as is, with no generic cash
                    // customer rule.
                    strInsert += (FormatBoolForSQL(_active)) + " ,";
                    strInsert += !string.IsNullOrEmpty(_token) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "', " : "NULL, ";
                    // Present only when a license exists, matching the optional column above; the
                    // license is encoded before it is stored.
                    strInsert += (_driverLicense.Trim().Length != 0 ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_driverLicense) + "', " : "");
                    strInsert += (FormatStringForSQL(_driverProvince)) + ", ";
                    // The date of birth is written as the stored text, and an empty value becomes
                    // SQL null through FormatStringForSQL.
                    strInsert += (FormatStringForSQL(_dateOfBirth)) + ") ";

                    strInsert += " declare @newId int";
                    strInsert += " set @newId = SCOPE_IDENTITY() ";

                    if (_active)
                    {
                        if (_site <= 0)
                        {
                            // Marks the customer, or the site, with CCARDTYPE 'P' when the new
                            // bank record is active.
                            strInsert += " UPDATE cm03 SET CM03_CCARDTYPE = 'P'  WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strInsert += " UPDATE cm04 SET CM04_CCARDTYPE = 'P'  WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }

                    strInsert += " select @newId ";
                    try
                    {
                        // The same ID read-back and state reset as the card insert.
                        _id = (int)db.ExecuteScalar(strInsert);
                        _previousToken = _token;
                        _previousCardNumber = _cardNumber;
                        _previousCardType = _cardType;
                        _new = false;
                        _changed = false;
                        result = true;
                    }
                    catch (System.Data.SqlClient.SqlException)
                    {
                        sErrorMsg = "An error occurred while trying to save the PP(ACH) information to the database.";
                    }
                }
                #endregion
                #region Existing
                else
                {
                    // Same statement layout as the card update, except that the CCARDTYPE value is
                    // 'P' and only CC02 is updated.
                    string strUpdate = "";

                    if (_active)
                    {
                        // Update other cards so that there is only one active card set.
                        strUpdate += "UPDATE CC02 SET CC02_ACTIVE = '0' WHERE CC02_CUST = " + _customer;
                        strUpdate += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL ";
                        // Set customer as a credit card payer if the card is to be active.

                        if (_site <= 0)
                        {
                            strUpdate += " UPDATE cm03 SET CM03_CCARDTYPE = 'P' WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strUpdate += " UPDATE cm04 SET CM04_CCARDTYPE = 'P' WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }
                    else if (_activeInit)
                    {
                        // Unset customer as a credit card payer if the card isn't to be active and it was active previously.
                        if (_site <= 0)
                        {
                            strUpdate += "UPDATE cm03 SET CM03_CCARDTYPE = NULL WHERE CM03_CUST = " + _customer + "";
                        }
                        else
                        {
                            strUpdate += "UPDATE cm04 SET CM04_CCARDTYPE = NULL WHERE CM04_CUST = " + _customer + " AND CM04_SITE = " + _site + "";
                        }
                    }

                    // Rewrites every bank and holder column from the current values; the row is
                    // found through the previous keys.
                    strUpdate += "UPDATE cc02 SET ";
                    strUpdate += "CC02_TYPE = " + (FormatStringForSQL(_cardType)) + ", ";
                    strUpdate += "CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "', ";
                    strUpdate += "CC02_BANKN = " + (FormatStringForSQL(_bankName)) + ", ";
                    strUpdate += "CC02_ROUTNUM = " + (string.IsNullOrEmpty(_bankRouting) ? "null" : "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_bankRouting) + "'") + ", ";
                    strUpdate += "CC02_ACCNAME = " + (FormatStringForSQL(_bankAccountName)) + ", ";
                    strUpdate += "CC02_ACCTYPE = " + (FormatStringForSQL(_bankAccountType)) + ", ";
                    strUpdate += "CC02_CHRGTYPE = " + (FormatStringForSQL(_chargeType)) + ", ";
                    strUpdate += "CC02_HFNAME = " + (FormatStringForSQL(_firstName)) + ", ";
                    strUpdate += "CC02_HLNAME = " + (FormatStringForSQL(_lastName)) + ", ";
                    strUpdate += "CC02_HADD = " + (FormatStringForSQL(_address.Length <= 40 ? _address : _address.Substring(0, 40))) + ", ";
                    strUpdate += "CC02_HCITY = " + (FormatStringForSQL(_city)) + ", ";
                    strUpdate += "CC02_HSTAT = " + (FormatStringForSQL(_stateProvince)) + ", ";
                    strUpdate += "CC02_HZIP = " + (FormatStringForSQL(_zipPostalCode)) + ", ";
                    strUpdate += "CC02_HCOUN = " + (FormatStringForSQL(_country)) + ", ";
                    strUpdate += "CC02_HPHON = " + (FormatStringForSQL(_phoneNumber)) + ", ";
                    strUpdate += "CC02_HEMAIL = " + (FormatStringForSQL(_email)) + ", ";
                    strUpdate += "CC02_ACTIVE = " + (FormatBoolForSQL(_active)) + ", ";
                    strUpdate += "CC02_TOKEN = " + (!string.IsNullOrEmpty(_token) ? "N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "', " : "NULL, ");
                    // The license column is always set: to the encoded license when one exists,
                    // otherwise to an empty N'' string rather than NULL.
                    strUpdate += "CC02_LICNUM = N'";
                    if (_driverLicense.Length != 0)
                    {
                        strUpdate += TxObjects.Cryptography.CreditCard.EncodeCardNumber(_driverLicense);
                    }
                    strUpdate += "', ";
                    strUpdate += "CC02_LICSTAT = " + (FormatStringForSQL(_driverProvince)) + ", ";
                    strUpdate += "CC02_DOB = " + (FormatStringForSQL(_dateOfBirth));
                    strUpdate += " WHERE CC02_CUST = " + _customer;
                    strUpdate += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL";
                    // The previous type and the previous token or number locate the row, so edits
                    // to these values in the object are written over the old row.
                    strUpdate += " AND CC02_TYPE = " + FormatStringForSQL(_previousCardType);

                    if (_globalPayment && !string.IsNullOrWhiteSpace(_previousToken))
                    {
                        strUpdate += " AND CC02_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_previousToken) + "'; ";
                    }
                    else
                    {
                        strUpdate += " AND CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_previousCardNumber) + "'; ";
                    }

                    try
                    {
                        // The update runs first, and the ID is then looked up in CC02 by the new
                        // token or number and the active flag just written.
                        db.ExcuteSqlNonQuery(strUpdate);

                        string cardId = "select top 1 CC02_ID from CC02 where CC02_CUST= " + _customer;
                        cardId += (_site > 0) ? " AND CC02_SITE = " + _site : " AND CC02_SITE IS NULL";
                        cardId += " and CC02_ACTIVE = " + FormatBoolForSQL(_active);
                        if (_globalPayment && !string.IsNullOrWhiteSpace(_token))
                        {
                            cardId += " and CC02_TOKEN = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_token) + "' ";
                        }
                        else
                        {
                            cardId += " and CC02_NUMBER = N'" + TxObjects.Cryptography.CreditCard.EncodeCardNumber(_cardNumber) + "' ";
                        }

                        // The first matching ID is stored; the keys, change flag and new flag are
                        // then reset.
                        _id = (int)db.ExecuteScalar(cardId);
                        _previousToken = _token;
                        _previousCardNumber = _cardNumber;
                        _previousCardType = _cardType;
                        _changed = false;
                        _new = false;
                        result = true;
                    }
                    catch
                    {
                        sErrorMsg = "An error occurred while trying to save the PP(ACH) information to the database.";
                    }
                }
                #endregion
            }

            return result;
        }

        /// <summary>
        /// Reports whether any setter changed a value since the object was built or last saved. The
        /// in-place zip and phone changes made by validation do not count.
        /// </summary>
        public bool HasChanges()
        {
            return _changed;
        }

        /// <summary>
        /// Builds "Last, First" and removes the comma when one part is missing.
        /// </summary>
        public string GetHolderFullName(bool withComma)
        {
            string str;

            if (withComma)
            {
                // With the padding, empty parts leave fragments that the replacements below
                // remove. For example, last "Smith" with an empty first name gives " Smith,  ",
                // which becomes "Smith"; an empty last name with first "Ann" gives " , Ann ",
                // which becomes "Ann"; both present give "Smith, Ann".
                str = " " + _lastName + ", " + _firstName + " ";
                // Both names empty give " ,  ", which is turned into "" at once.
                if (str == " ,  ")
                {
                    str = "";
                }

                return str.Replace(" , ", "").Replace(",  ", "").Trim();
            }
            else
            {
                // No cleanup is done here beyond the both-empty check, so an empty first name
                // leaves "Smith," and an empty last name leaves ", Ann".
                str = _lastName + ", " + _firstName;
                if (str == ", ")
                {
                    str = "";
                }

                return str.Trim();
            }
        }

        /// <summary>
        /// Runs the same checks as ValidateCreditCard(ref string) and shows a dialog with the
        /// reason when they fail.
        /// </summary>
        public bool ValidateCreditCard()
        {
            string errorMsg = "";
            bool result = ValidateCreditCard(ref errorMsg);
            if (!result)
            {
                TxMessageDialog.Show(errorMsg, "Authorization Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return result;
        }

        /// <summary>
        /// Checks zip, phone and email in that order and stops at the first failure, then
        /// authorizes the card or checks the token. On success the zip and phone fields are
        /// rewritten in their normalized form.
        /// </summary>
        public bool ValidateCreditCard(ref string errorMsg)
        {
            // Validate credit card information.
            Regex regZip;
            // An empty zip is allowed. A non-empty one is checked against the US format when the
            // country is blank or "USA" (case-insensitive), and against a letter-digit-letter
            // digit-letter-digit format otherwise.
            if (!string.IsNullOrEmpty(_zipPostalCode))
            {
                if (string.IsNullOrWhiteSpace(_country) || _country.Equals("USA", StringComparison.OrdinalIgnoreCase))
                {
                    // Five digits, with an optional hyphen and four more digits, and nothing else;
                    // "12345" and "12345-6789" pass, while "1234" and "12345 6789" fail.
                    regZip = new Regex(@"^\d{5}([-]\d{4})?$");
                    if (!regZip.IsMatch(_zipPostalCode))
                    {
                        errorMsg = "Invalid Zip Code.";
                        return false;
                    }
                    // Removes the hyphen before saving, so "12345-6789" is stored as "123456789".
                    _zipPostalCode = _zipPostalCode.Replace("-", "");
                }
                else
                {
                    regZip = new Regex(@"^[a-zA-Z]{1}[0-9]{1}[a-zA-Z]{1}(\s?|[-]?)[0-9]{1}[a-zA-Z]{1}[0-9]{1}$");
                    if (!regZip.IsMatch(_zipPostalCode))
                    {
                        errorMsg = "Invalid Postal Code.";
                        return false;
                    }
                    // Normalizes to a single space in the middle: "T2P1J9" has length 6 and
                    // becomes "T2P 1J9", "T2P-1J9" becomes "T2P 1J9", and "T2P 1J9" stays as it
                    // is.
                    _zipPostalCode = _zipPostalCode.Length == 6 ? _zipPostalCode.Insert(3, " ") : _zipPostalCode.Replace("-", " ");
                }
            }

            Regex regPhone;
            if (!string.IsNullOrEmpty(_phoneNumber))
            {
                // Accepts ten digits grouped 3-3-4, with optional parentheses around the first
                // group and optional spaces or hyphens between groups; "(403) 555-1234",
                // "403-555-1234" and "4035551234" all pass.
                regPhone = new Regex(@"^([(](?=[0-9]{3}[)]{1}))?[0-9]{3}(([)]?\s?)|([-]?))[0-9]{3}([-]?|\s?)[0-9]{4}$");
                if (!regPhone.IsMatch(_phoneNumber))
                {
                    errorMsg = "Invalid Phone Number.";
                    return false;
                }

                // Keeps only the digits, so "(403) 555-1234" is stored as "4035551234".
                regPhone = new Regex(@"[^\d]");
                _phoneNumber = regPhone.Replace(_phoneNumber, "");
            }

            // An empty email is allowed; a non-empty one must pass CommonUtility.IsValidEmail.
            if (!string.IsNullOrEmpty(_email) && !CommonUtility.IsValidEmail(_email))
            {
                errorMsg = "Invalid Email.";
                return false;
            }

            // Authorize card
            bool result = false;
            // Without Global Payment, the card is pre-authorized through TxCharge when the user is
            // online and accepted without a check when offline.
            if (false == _globalPayment)
            {
                TxCharge charge = new TxCharge();
                if (!User.OnLineStatus)
                {
                    result = true;
                }
                else
                {
                    // The expiration month and year are converted with int.Parse, so they must
                    // hold digits; non-numeric text throws a FormatException, which this method
                    // does not catch.
                    result = charge.PreAuthorize(_cardNumber, _cardType, int.Parse(_expirationMonth), int.Parse(_expirationYear));
                }
                if (!result)
                {
                    errorMsg = "The card information entered is invalid.";
                }
            }
            else
            {
                // With Global Payment, a blank token fails even when the user is offline, because
                // there is nothing to check later.
                if (string.IsNullOrWhiteSpace(_token))
                {
                    result = false;
                    errorMsg = "The card information entered is invalid.";
                }
                else if (false == User.OnLineStatus)
                {
                    result = true;
                }
                else
                {
                    // The service is created on first use and then reused by later validations of
                    // this object.
                    if (null == _globalPaymentService)
                    {
                        _globalPaymentService = new TxGlobalPayment();
                    }
                    try
                    {
                        // Waits on the async check through Result, so this call blocks the caller
                        // until the gateway answers.
                        result = _globalPaymentService.IsTokenValidAsync(_token).Result;
                        if (!result)
                        {
                            errorMsg = "Invalid Token.";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the check, including one wrapped by Result, becomes a
                        // failed validation, and the exception is written to the error log under
                        // "Global Payment".
                        errorMsg = "Unable to validate token.";
                        result = false;
                        MelveZo.ErrorLogging.ErrorLogger log = new MelveZo.ErrorLogging.ErrorLogger(ex);
                        log.Write("Global Payment");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs ValidateDebitCard(ref string) and shows a dialog with the reason when it fails.
        /// </summary>
        public bool ValidateDebitCard()
        {
            string errorMsg = "";
            bool result = ValidateDebitCard(ref errorMsg);
            if (!result)
            {
                TxMessageDialog.Show(errorMsg, "Authorization Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            return result;
        }

        /// <summary>
        /// Checks the date of birth first, then zip, phone and email with the same rules and
        /// in-place normalization as ValidateCreditCard, but performs no authorization step.
        /// </summary>
        public bool ValidateDebitCard(ref string errorMsg)
        {
            // Validate credit card (debit) information.
            if (_dateOfBirth.Length != 0)
            {
                // MinValue serves as the failure marker: parsing errors and out-of-range years
                // both leave it, and the check below turns it into the error.
                DateTime dt = DateTime.MinValue;
                try
                {
                    dt = DateTime.Parse(_dateOfBirth);
                    // Only years from 1900 to the current year are accepted, so "1899-12-31" and
                    // any date in a later year both fail. The text is parsed with the current
                    // culture's date rules.
                    if (dt.Year < 1900 || dt.Year > DateTime.Today.Year)
                    {
                        dt = DateTime.MinValue;
                    }
                }
                catch { }
                // Reached when parsing threw or the year was out of range; an empty date of birth
                // never gets here, because it is allowed.
                if (dt.Equals(DateTime.MinValue))
                {
                    errorMsg = "The Date of Birth entered is invalid.";
                    return false;
                }
            }

            Regex regZip;
            // Same zip rules as the card validation: US format for a blank or "USA" country, the
            // letter-digit format otherwise, and the same normalization.
            if (!string.IsNullOrEmpty(_zipPostalCode))
            {
                if (string.IsNullOrWhiteSpace(_country) || _country.Equals("USA", StringComparison.OrdinalIgnoreCase))
                {
                    regZip = new Regex(@"^\d{5}([-]\d{4})?$");
                    if (!regZip.IsMatch(_zipPostalCode))
                    {
                        errorMsg = "Invalid Zip Code.";
                        return false;
                    }
                    _zipPostalCode = _zipPostalCode.Replace("-", "");
                }
                else
                {
                    regZip = new Regex(@"^[a-zA-Z]{1}[0-9]{1}[a-zA-Z]{1}(\s?|[-]?)[0-9]{1}[a-zA-Z]{1}[0-9]{1}$");
                    if (!regZip.IsMatch(_zipPostalCode))
                    {
                        errorMsg = "Invalid Postal Code.";
                        return false;
                    }
                    _zipPostalCode = _zipPostalCode.Length == 6 ? _zipPostalCode.Insert(3, " ") : _zipPostalCode.Replace("-", " ");
                }
            }

            Regex regPhone;
            if (!string.IsNullOrEmpty(_phoneNumber))
            {
                regPhone = new Regex(@"^([(](?=[0-9]{3}[)]{1}))?[0-9]{3}(([)]?\s?)|([-]?))[0-9]{3}([-]?|\s?)[0-9]{4}$");
                if (!regPhone.IsMatch(_phoneNumber))
                {
                    errorMsg = "Invalid Phone Number.";
                    return false;
                }

                regPhone = new Regex(@"[^\d]");
                _phoneNumber = regPhone.Replace(_phoneNumber, "");
            }

            if (!string.IsNullOrEmpty(_email) && !CommonUtility.IsValidEmail(_email))
            {
                errorMsg = "Invalid Email.";
                return false;
            }

            // All checks passed; the zip and phone fields may now hold their normalized forms.
            return true;
        }

        // Helper Procedures
        public static string FormatStringForSQL(string str)
        {
            // Null, empty or whitespace-only input gives the unquoted word null. Other text is
            // trimmed, its single quotes are doubled and it is wrapped in quotes, so "O'Neil "
            // becomes 'O''Neil'.
            string returnStr = "null";
            if (str != null && str.Trim().Length > 0)
            {
                returnStr = "'" + str.Trim().Replace("'", "''") + "'";
            }

            return returnStr;
        }

        /// <summary>
        /// Zero gives the unquoted word null and any other value gives its digits, so 0 cannot be
        /// written as a literal zero through this helper.
        /// </summary>
        public static string FormatIntForSQL(int integer)
        {
            string returnInt = "null";
            if (integer != 0)
            {
                returnInt = integer.ToString();
            }

            return returnInt;
        }

        /// <summary>
        /// DateTime.MinValue gives null; any other date is quoted as the current culture's short
        /// date string.
        /// </summary>
        public static string FormatDateForSQL(DateTime date)
        {
            string returnDate = "null";
            if (date != DateTime.MinValue)
            {
                returnDate = "'" + date.ToShortDateString() + "'";
            }

            return returnDate;
        }

        /// <summary>
        /// Gives "1" for true and "0" for false, used for the ACTIVE bit columns.
        /// </summary>
        public static string FormatBoolForSQL(bool boolean)
        {
            string returnBool = "0";
            if (boolean)
            {
                returnBool = "1";
            }

            return returnBool;
        }
    }
}
