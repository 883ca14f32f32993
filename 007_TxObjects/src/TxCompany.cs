/*
 * Loads a single company's settings from the SY03 table, left-joined to MERCHANT for the gateway
 * id, and exposes each column as a property. Constructors and the Code setter decide whether a
 * query is needed by comparing the requested code with the first row of a static table shared by
 * all instances. _refresh runs the query and replaces that table, and PopulateVars then copies its
 * row into the fields, substituting defaults for many null columns. GetAddress, GetCountry and
 * HasTransferEditAccess interpret what was loaded, and a static helper predicts the next customer
 * number from the CM03 identity.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Globalization;
using TxObjects.Cryptography;
using TxObjects.Routing.Optimization;
using System.Data.Common;
using System.Data.SqlClient;
using RouteOptimizer;
using RouteOptimizer.Authentication;
using EvvaLio;
using CalbeVio;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// Company settings read from one SY03 row, joined to MERCHANT for the gateway id. The fetched
    /// table is held in a static field shared by every instance, and each instance also keeps the
    /// table it loaded, which GetAddress reads.
    /// </summary>
    public class TxCompany
    {
        /// <summary>
        /// The numbers match the byte read from SY03_SITETYPE into _siteType, and
        /// HasTransferEditAccess compares the two through int casts. A null column gives 0, which
        /// matches none of these members.
        /// </summary>
        public enum WeightItSiteType : int
        { 
            BillingMultipleTicketing = 1,
            BillingAndTicketing = 2,
            BillingOneTicketing = 3,
            Ticketing = 4
        };

        /// <summary>
        /// These values match the integers that GetCountry maps to names. CountryEnum casts
        /// _country without checking, so N_UNDEFINED (-1) on an unloaded instance, or any stored
        /// number other than 0 or 1, comes back as an unnamed enum value rather than as an error.
        /// </summary>
        public enum CompanyCountry : int
        {
            Canada = 0,
            USA = 1
        }

        /// <summary>
        /// Marks string fields that were never loaded. PopulateVars also sets _code to it when the
        /// query finds no row, and GetCountry returns it for an unknown country id.
        /// </summary>
        private const string UNDEFINED = "undefined";
        /// <summary>
        /// Marks int fields before loading. PopulateVars replaces it with 0 when the matching
        /// column is null, so -1 remains only on an instance that never populated from a single
        /// row.
        /// </summary>
        private const int N_UNDEFINED = -1;
        /// <summary>
        /// Last table fetched by any instance, shared by the whole process. Constructors reuse it
        /// when its first row's SY03_CODE equals the requested code, and every successful _refresh
        /// replaces it. Loading one company therefore discards the table that an instance of a
        /// different company would otherwise have reused.
        /// </summary>
        private static DataTable sy03;
        /// <summary>
        /// This instance's reference to the table it populated from, taken in PopulateVars.
        /// _refresh assigns a new table to sy03 rather than changing the old one, so GetAddress
        /// keeps reading this company's row after another instance loads a different company.
        /// </summary>
        private DataTable _sy03;

        //------------------------------------------------------- VARS

        private string _code = UNDEFINED;
        private string _name = UNDEFINED;
        private string _address1 = UNDEFINED;
        private string _address2 = UNDEFINED;
        private string _city = UNDEFINED;
        private string _state = UNDEFINED;
        private string _zipCode = UNDEFINED;
        private int _country = N_UNDEFINED;
        private string _phone = UNDEFINED;
        private string _fax = UNDEFINED;
        private string _email = UNDEFINED;
        private string _webSite = UNDEFINED;
        private string _companyDB = UNDEFINED;
        private bool _bUseDefaultCity;
        private bool _manualInvSurchargeAdj;
        private bool _bWOShowMsg;
        private bool _validCalls;
        private bool _bWOMap;
        private bool _bUseGoogleMap;
        private string _standardDistanceUnit;
        private string _standardFuelUnit;
        private string _standardWeightUnit;
        private string _defaultTaxJurisdiction;
        private string _standardOilUnit;
        private string _standardCountUnit;
        private string _standardVolumeUnit;
        private string _sTrackingUOM;
        private int _nPrintInvoiceOrder;
        private bool _bPrintBillingParam;
        private bool _bPrintCompanyName;
        private bool _bLEED;
        private bool _bVegas;
        private bool _bReprintReason;
        private bool _bPrintStateNameCapital;
        private bool _bChargeInterest;
        private string _strDefaultInterestCode;
        private decimal _defaultInterestRate;
        private bool _bAttachDisposalImageToInvoiceDefault;
        private bool _bOverdueLetter;
        private string _currencyCode;
        private bool _bAttachOverdueLetter;
        private string _AttachFolderOverdueLetter;
        private int _invSeq1 = N_UNDEFINED;
        private int _invSeq2 = N_UNDEFINED;
        private string _externalReference = "";
        private bool _bUseDefaultAreaCode;
        private bool _bEnforceCreditLimit;
        private bool _bShowParsedAddress;
        private bool _bQuickSearchAutoFill;
        private bool _bAutoUpdateSiteInfo;
        private bool _bAutoUpdateHomepage;
        private int _iBillTo;
        private bool _bEnforceGLAccount;
        private bool _bDeferTaxes;
        private bool _bDemurrageOnNonWorkingDays;
        private bool _bGLbyInvoiceFacility;
        private bool _bCreditMemo; // credit memo printing 
        
        private bool _bAdjApproval;
        private string _strReinstateReason;
        private decimal _dQtyWarn;
        private decimal _dQtyStop;
        private bool _bNotifyUser;
        private bool _bShowRate;
        private bool _bAssetTransfer;
        private bool _bUseDefaultState;
        private int _gtwConfigId;
        private int _merchantId;
        
        /// <summary>
        /// PopulateVars, GetAddress and GetCountry read this flag to suppress their dialogs, but
        /// loading never assigns it. It is still false while a constructor runs, so it only
        /// silences messages from loads started later through the Code setter. The error dialog in
        /// the catch block of _refresh does not consult it.
        /// </summary>
        private bool _bQuiet;
        private string _AcctApp;
        private string _AcctFile;
        private string _companyType;
        private byte _siteType = 0;
        private string _MOBid;
        private int _WOnumber = 0;
        private string _GPSFolder;
        private decimal _cashTolerance;
        private string _cashType;
        private int _payTerms;
        private bool _warrantyOnTruk;
        private string _labelPrinterName;
        private decimal _labelWidth;
        private decimal _labelHeight;
        private decimal _lMargin;
        private string _labelLanguage;
        private string _defaultAttachmentsFolder;
        private bool _attachInDB;
        private int _fileSize;
        private string _note;
        private string _rsiNumb;
        private string _repairReason;
        private string _repairClass;
        private string _repairSite;
        private int _contype = N_UNDEFINED;
        private string _USDOT;
        private decimal _conamt;
        private bool _conuse;
        private bool _useTimeForDowntime;
        private bool _ROLaborTimeSpan;
        private bool _ShowPartSubsystem;
        private bool _scheduleCallInsFromServiceCalls;
        private bool _emailRStoDriver;
        private bool _noZeroIntercompany;
        private bool _tenderedRequired;
        private bool _storeCVV2;
        private bool _printPrices;
        private string _defaultOAAdjType;
        private int _noServiceAdvDays;
        private string _noJobAfter;
        private bool _addCalltoEndofRoute;
        private bool _allowChangeHeldTicket;
        private bool _allowCustOrigOnVehicle;
        private bool _contdreadonly;
        private int _contratetype;
        private bool _forcefacility;
        private int _syncInterval;
        private int _gatewayID;
        private bool _ccProcessingFeeApplyToNewCustomers;
        private string _ccProcessingFeeAdjustmentReason;
        private string _ccProcessingFeeGLAccount;
        private decimal _ccProcessingFeeRate;
        private string _ccProcessingFeeDescription;
        /// <summary>
        /// Assigning a code reloads immediately through _refresh, replacing the shared table and
        /// this instance's fields. After the load Code may differ from what was assigned.
        /// PopulateVars sets it to UNDEFINED when no row matches and to the stored SY03_CODE text
        /// when one does. A failed query with no matching cache leaves the assigned value and every
        /// other field unchanged.
        /// </summary>
        public string Code { get { return _code; } set { _code = value; _refresh(_code); } }
        public string Name { get { return _name; } set { _name = value; } }
        public string AccountingFile { get { return _AcctFile; } set { _AcctFile = value; } }
        public string AccountingApp { get { return _AcctApp; } set { _AcctApp = value; } }
        public string CompanyType { get { return _companyType; } set { _companyType = value; } }

        public string Address1 { get { return _address1; } set { _address1 = value; } }
        public string Address2 { get { return _address2; } set { _address2 = value; } }
        public string City { get { return _city; } set { _city = value; } }
        public string State { get { return _state; } set { _state = value; } }
        public string ZipCode { get { return _zipCode; } set { _zipCode = value; } }
        public string PhoneNumber { get { return _phone; } set { _phone = value; } }
        public string FaxNumber { get { return _fax; } set { _fax = value; } }
        /// <summary>
        /// Writing this changes what CountryEnum and GetCountry report, since all three read the
        /// same _country field.
        /// </summary>
        public int CountryCode { get { return _country;} set { _country = value; } }

        public CompanyCountry CountryEnum
        {
            get { return (CompanyCountry)(_country); }
            set { _country = (int)value; }
        }

        public string Email {get { return _email; } set { _email = value; }}
        public string WebSite {get { return _webSite; } set { _webSite = value; }}
        public string CompanyDataBase { get { return _companyDB; } set { _companyDB = value; } }
        public bool bUseDefaultCity { get { return _bUseDefaultCity; } set { _bUseDefaultCity = value; } }

        public bool ManualInvSurchargeAdj { 
            get { return _manualInvSurchargeAdj; } 
            set { _manualInvSurchargeAdj = value; } 
        }
        public bool bWOShowMsg { get { return _bWOShowMsg; } set { _bWOShowMsg = value; } }
        public bool bWOMap { get { return _bWOMap; } set { _bWOMap = value; } }
        /// <summary>
        /// The stored flag counts only while MelveZo.User.bGoogleKey is also true, so the getter
        /// can return false straight after a true value is set.
        /// </summary>
        public bool bUseGoogleMap {
            get { return _bUseGoogleMap && MelveZo.User.bGoogleKey; }
            set { _bUseGoogleMap = value; }
        }
        public bool ValidateCalls { get { return _validCalls; } set { _validCalls = value; } }
        public bool bUseDefaultAreaCode { get { return _bUseDefaultAreaCode; } set { _bUseDefaultAreaCode = value; } }
        public string StandardDistanceUnit { get { return _standardDistanceUnit; } set { _standardDistanceUnit = value; } }
        public string StandardFuelUnit { get { return _standardFuelUnit; } set { _standardFuelUnit = value; } }
        public string StandardOilUnit { get { return _standardOilUnit; } set { _standardOilUnit = value; } }
        public string StandardCountUnit { get { return _standardCountUnit; } set { _standardCountUnit = value; } }
        public string StandardWeightUnit { get { return _standardWeightUnit; } set { _standardWeightUnit = value; } }
        public string StandardVolumeUnit { get { return _standardVolumeUnit; } set { _standardVolumeUnit = value; } }
        public string TrackingUOM { get { return _sTrackingUOM; } set { _sTrackingUOM = value; } }
        public string DefaultTaxJurisdiction { get { return _defaultTaxJurisdiction; } set { _defaultTaxJurisdiction = value; } }
        public int PrintInvoiceOrder { get { return _nPrintInvoiceOrder; } set { _nPrintInvoiceOrder = value; } }
        public bool PrintBillingParam { get { return _bPrintBillingParam; } set { _bPrintBillingParam = value; } }
        public bool bPrintCompanyName { get { return _bPrintCompanyName; } set { _bPrintCompanyName = value; } }
        public bool EnforceGLAccount { get { return _bEnforceGLAccount; } set { _bEnforceGLAccount = value; } }
        public bool DeferTaxes { get { return _bDeferTaxes; } set { _bDeferTaxes = value; } }
        public bool DemurrageOnNonWorkingDays { get { return _bDemurrageOnNonWorkingDays; } set { _bDemurrageOnNonWorkingDays = value; } }
        public bool GLbyInvoiceFacility { get { return _bGLbyInvoiceFacility; } set { _bGLbyInvoiceFacility = value; } }
        public bool CreditMemo { get { return _bCreditMemo; } set { _bCreditMemo = value; } }
        public bool AdjApproval { get { return _bAdjApproval; } set { _bAdjApproval = value; } }
        public string ReinstateReason { get { return _strReinstateReason; } set { _strReinstateReason = value; } }
        public decimal QtyWarn { get { return _dQtyWarn; } set { _dQtyWarn = value; } }
        public decimal QtyStop { get { return _dQtyStop; } set { _dQtyStop = value; } }
        public bool bLEED { get { return _bLEED; } set { _bLEED = value; } }
        public bool bVEGAS { get { return _bVegas; } set { _bVegas = value; } }
        public bool bReprintReason { get { return _bReprintReason; } set { _bReprintReason = value; } }
        public bool bPrintStateNameCapital { get { return _bPrintStateNameCapital; } set { _bPrintStateNameCapital = value; } }
        public bool bChargeInterest { get { return _bChargeInterest; } set { _bChargeInterest = value; } }
        public string DefaultInterestCode { get { return _strDefaultInterestCode; } set { _strDefaultInterestCode = value; } }
        public decimal DefaultInterestRate { get { return _defaultInterestRate; } set { _defaultInterestRate = value; } }
        public bool bOverdueLetter { get { return _bOverdueLetter; } set { _bOverdueLetter = value; } }
        public bool bAttachDisposalImageToInvoiceDefault
        {
            get { return _bAttachDisposalImageToInvoiceDefault;}
            set { _bAttachDisposalImageToInvoiceDefault = value;}
        }
        public bool bAttachOverdueLetter { get { return _bAttachOverdueLetter; } set { _bAttachOverdueLetter = value; } }
        public string AttachFolderOverdueLetter { get { return _AttachFolderOverdueLetter; } set { _AttachFolderOverdueLetter = value; } }
        /// <summary>
        /// Both sequences read -1 before loading and 0 when their column is null.
        /// </summary>
        public int InvoiceSequence1 { get { return _invSeq1; } set => _invSeq1 = value; }
        public int InvoiceSequence2 { get { return _invSeq2; } set => _invSeq2 = value; }
        public bool bNotifyUser { get { return _bNotifyUser; } set { _bNotifyUser = value; } }
        public bool bShowRate { get { return _bShowRate; } set { _bShowRate = value; } }
        public bool bAssetTransfer { get { return _bAssetTransfer; } set { _bAssetTransfer = value; } }
        public string CurrencyCode { get { return _currencyCode; } set { _currencyCode = value; } }
        public string ExternalReferenceCode { get { return _externalReference; } set { _externalReference = value; } }
        public bool bEnforceCreditLimit { get { return _bEnforceCreditLimit; } set { _bEnforceCreditLimit = value; } }
        public bool bShowParsedAddress { get { return _bShowParsedAddress; } set { _bShowParsedAddress = value; } }
        public bool bQuickSearchAutoFill { get { return _bQuickSearchAutoFill; } set { _bQuickSearchAutoFill = value; } }
        public bool bAutoUpdateSiteInfo { get { return _bAutoUpdateSiteInfo; } set { _bAutoUpdateSiteInfo = value; } }
        public bool bAutoUpdateHomepage { get { return _bAutoUpdateHomepage; } set { _bAutoUpdateHomepage = value; } }
        public int DefaultBillTo { get { return _iBillTo; } set { _iBillTo = value; } }
        public bool bUseDefaultState { get { return _bUseDefaultState; } set { _bUseDefaultState = value; } }
        public bool bNoUserMessages { get { return _bQuiet; } set { _bQuiet = value; } }
        /// <summary>
        /// Not stored in SY03 itself: it is read from the MERCHANT row that the query finds through
        /// SY03_MERCHID.
        /// </summary>
        public int GatewayId { get { return _gatewayID; } set { _gatewayID = value; } }
        public int GtwConfigId { get { return _gtwConfigId; } set { _gtwConfigId = value; } }
        public int MerchantId { get { return _merchantId; } set { _merchantId = value; } }
        public int WONumber { get { return _WOnumber; } set { _WOnumber = value; } }
        public string MOBid { get { return _MOBid; } set { _MOBid = value; } }
        /// <summary>
        /// Raw byte from SY03_SITETYPE, compared against the WeightItSiteType members in
        /// HasTransferEditAccess.
        /// </summary>
        public byte WeighItSiteType { get { return _siteType; } set { _siteType = value; } }
        public string GPSFolder { get { return _GPSFolder; } set { _GPSFolder = value; } }
        public decimal CashTolerance { get { return _cashTolerance; } set { _cashTolerance = value; } }
        public string CashToleranceType { get { return _cashType; } set { _cashType = value; } }
        public int PayTerms { get { return _payTerms; } set { _payTerms = value; } }
        public bool WarrantyOnTruck { get { return _warrantyOnTruk; } set { _warrantyOnTruk = value; } }
        public string LabelPrinterName { get { return _labelPrinterName; } set { _labelPrinterName = value; } }
        /// <summary>
        /// PopulateVars assigns this and MaxEngineHours with bare casts and no null test, unlike
        /// the neighbouring label settings.
        /// </summary>
        public int MaxOdometer { get; set; }

        public decimal MaxEngineHours { get; set; }
        public decimal LabelWidth { get { return _labelWidth; } set { _labelWidth = value; } }
        public decimal LabelHeight { get { return _labelHeight; } set { _labelHeight = value; } }
        public decimal LMargin { get { return _lMargin; } set { _lMargin = value; } }
        public string LabelLanguage { get { return _labelLanguage; } set { _labelLanguage = value; } }
        public string DefaultAttachmentsFolder { get { return _defaultAttachmentsFolder; } set { _defaultAttachmentsFolder = value; } }
        public bool SaveAttachToDB { get { return _attachInDB; } set { _attachInDB = value; } }
        public int AttachmentSize { get { return _fileSize; } set { _fileSize = value; } }
        public string Note { get { return _note; } set { _note = value; } }
        public string RSINumb { get { return _rsiNumb; } set { _rsiNumb = value; } }
        public string RepairReason { get { return _repairReason; } set { _repairReason = value; } }
        public string RepairClass { get { return _repairClass; } set { _repairClass = value; } }
        public string RepairSite { get { return _repairSite; } set { _repairSite = value; } }
        /// <summary>
        /// Reads -1 before loading; PopulateVars stores 0 when SY03_CONTYPE is null.
        /// </summary>
        public int RepairConsumableType { get { return _contype; } set { _contype = value; } }
        public decimal RepairConsumableAmount { get { return _conamt; } set { _conamt = value; } }
        public bool RepairConsumableUse { get { return _conuse; } set { _conuse = value; } }
        public string USDOT { get { return _USDOT; } set { _USDOT = value; } }
        public bool UseTimeForDownTime { get { return _useTimeForDowntime; } set { _useTimeForDowntime = value; } }
        public bool RepairOrderTimeSpan { get { return _ROLaborTimeSpan; } set { _ROLaborTimeSpan = value; } }
        public bool ShowPartSubsystem { get { return _ShowPartSubsystem; } set { _ShowPartSubsystem = value; } }
        public bool ScheduleCallInsFromServiceCalls { get { return _scheduleCallInsFromServiceCalls; } set { _scheduleCallInsFromServiceCalls = value; } }
        public bool EmailRSToDriver { get { return _emailRStoDriver; } set { _emailRStoDriver = value; } }
        public bool NoZeroIntercompany { get { return _noZeroIntercompany; } set { _noZeroIntercompany = value; } }
        public bool TenderedRequired { get { return _tenderedRequired; } set { _tenderedRequired = value; } }
        public bool StoreCVV2 { get { return _storeCVV2; } set { _storeCVV2 = value; } }
        public int SyncInterval { get { return _syncInterval; } set { _syncInterval = value; } }
        public bool PrintPricesOnTickets { get { return _printPrices; } set { _printPrices = value; } }
        public bool AddCallToEndOfRoute { get { return _addCalltoEndofRoute; } set { _addCalltoEndofRoute = value; } }
        public string OAAdjType { get { return _defaultOAAdjType; } set { _defaultOAAdjType = value; } }
        public int NoServiceAdvDays { get { return _noServiceAdvDays; } set { _noServiceAdvDays = value; } }
        /// <summary>
        /// Holds the display form built in PopulateVars, such as "05:30 PM", or an empty string
        /// when the stored value is "0" or null. It does not hold the stored digits.
        /// </summary>
        public string NoJobAfter { get { return _noJobAfter; } set { _noJobAfter = value; } }
        public bool AllowChangesonHeldTickets { get { return _allowChangeHeldTicket; } set { _allowChangeHeldTicket = value; } }
        public bool AllowCustOrigOnVehicle { get { return _allowCustOrigOnVehicle; } set { _allowCustOrigOnVehicle = value; } }
        public bool ContdReadOnly { get { return _contdreadonly; } set { _contdreadonly = value; } }
        public int ContRateType { get { return _contratetype; } set { _contratetype = value; } }
        public bool ForceFacilitySelection { get { return _forcefacility; } set { _forcefacility = value; } }
        public bool CreditcardProcessingFeeApplyToNewCustomers
        {
            get { return _ccProcessingFeeApplyToNewCustomers; }
            set { _ccProcessingFeeApplyToNewCustomers = value; }
        }

        public string CreditCardProcessingFeeAdjustmentReason
        {
            get { return _ccProcessingFeeAdjustmentReason; }
            set { _ccProcessingFeeAdjustmentReason = value; }
        }
        public string CreditCardProcessingFeeGLAccount
        {
            get { return _ccProcessingFeeGLAccount; }
            set { _ccProcessingFeeGLAccount = value; }
        }
        public decimal CreditCardProcessingFeeRate
        {
            get { return _ccProcessingFeeRate; }
            set { _ccProcessingFeeRate = value; }
        }
        public string CreditCardProcessingFeeDescription
        {
            get { return _ccProcessingFeeDescription; }
            set { _ccProcessingFeeDescription = value; }
        }

        #region Route Optimizer
        /// <summary>
        /// A new planner is built on every read from the current credential properties. The getter
        /// returns null for any interface other than EvvaLio or ZalnoNo, including None.
        /// </summary>
        public IRoutePlanner RoutePlanner {
            get {
                IRoutePlanner routePlanner = null;
                // The credentials object takes the property values at the moment of the read. A
                // planner already handed out therefore does not see later changes to the URL, user
                // name, password or key.
                Credentials credentials = new Credentials
                {
                    ApiUrl = RouteOptimizationUrl,
                    Password = RouteOptimizationPassword,
                    Username = RouteOptimizationUsername,
                    ApiKey = RouteOptimizationApiKey
                };
                switch (RouteOptimizationInterface)
                {
                    // Only the two named interfaces produce a planner, and both receive the same
                    // credentials object built above.
                    case RouteOptimizationInterface.EvvaLio:
                        routePlanner = new EvvaLio.RoutePlanner(credentials);
                        break;
                    case RouteOptimizationInterface.ZalnoNo:
                        routePlanner = new CalbeVio.RoutePlanner(credentials);
                        break;
                }

                return routePlanner;
            }
        }
        public string RouteOptimizationExportFolder { get; set; }
        public string RouteOptimizationImportFolder { get; set; }
        public string RouteOptimizationUrl { get; set; }
        public string RouteOptimizationUsername { get; set; }
        public string RouteOptimizationPassword { get; set; }
        /// <summary>
        /// PopulateVars sets this from the first character of SY03_RMINTERFACE; the conversion is
        /// traced where it is assigned.
        /// </summary>
        public RouteOptimizationInterface RouteOptimizationInterface { get; set; }
        public string RouteOptimizationApiKey { get; set; }
        #endregion

        //------------------------------------------------------- TxCompany

        /// <summary>
        /// default constructor - does NOT populate itself
        /// </summary>
        public TxCompany()
        {
            // No query runs here. Code is empty rather than UNDEFINED, and the other fields keep
            // their initial values until Code is assigned.
            _code = "";
            _name = UNDEFINED;
        }
        /// <summary>
        /// Constructor that allows a loggedin user to load their companies attributes
        /// </summary>
        /// <param name="useLoggedInCompany"></param>
        public TxCompany(
            bool useLoggedInCompany)
        {
            // When false, the instance is left exactly as the parameterless constructor leaves it,
            // and no query runs.
            if (useLoggedInCompany)
            {
                _code = MelveZo.User.strLoggedInCompanyCode;
                // The cached table is reused only when its first row has exactly this code as
                // text. A null cache, an empty cache or any difference, including case or padding,
                // causes a fresh query. Reuse skips the database but still runs PopulateVars to
                // copy the row into this new instance.
                if(sy03 == null ||  sy03.Rows.Count == 0 || sy03.Rows[0]["SY03_CODE"].ToString() != _code)
                    _refresh(_code);
                else PopulateVars();
            }
            else
            {
                _code = "";
                _name = UNDEFINED;
            }
        }
        /// <summary>
        /// Constructor that accepts a company id for populating the attributes
        /// </summary>
        /// <param name="strCode"></param>
        public TxCompany(
            string strCode)
        {
            // A null code fails the comparison and reaches _refresh, which queries for an empty
            // code. With no matching row, PopulateVars then sets Code to UNDEFINED.
            _code = strCode;
            if (sy03 == null || sy03.Rows.Count == 0 || sy03.Rows[0]["SY03_CODE"].ToString() != _code)
                _refresh(_code);
            else PopulateVars();

        }
        /// <summary>
        /// Constructor that loads the logged in company, optionally forcing a fresh read from the database
        /// </summary>
        /// <param name="useLoggedInCompany"></param>
        /// <param name="ForceDBRead"></param>
        public TxCompany(
            bool useLoggedInCompany,
            bool ForceDBRead)
        {
            if (useLoggedInCompany)
            {
                _code = MelveZo.User.strLoggedInCompanyCode;
                // ForceDBRead bypasses the cache test and makes _refresh query even when the
                // cached row already matches the logged-in company.
                if(sy03 == null || ForceDBRead || sy03.Rows.Count == 0 || sy03.Rows[0]["SY03_CODE"].ToString() != _code )
                    _refresh(_code);
                else PopulateVars();
            }
            else
            {
                _code = "";
                _name = UNDEFINED;
            }
        }

        /// <summary>
        /// Loads the available attributes for the company
        /// </summary>
        /// <param name="strCode"></param>
        private void _refresh(
            string strCode)
        {
            // Runs one query for strCode and then populates this instance from the result. Its
            // callers are the constructors and the Code setter.
            Database dtbsSQL;
            DataSet dtsCompany;
            string strPath, strSQL;

            // connect
            try
            {
                // The code is placed in the SQL text as a quoted literal with embedded single
                // quotes doubled, and null becomes an empty string. The LEFT OUTER JOIN keeps a
                // company whose SY03_MERCHID has no MERCHANT row; its merchant columns are then
                // null.
                strPath = @"SELECT *, MERCHANT_GTW FROM SY03 LEFT OUTER JOIN MERCHANT ON SY03_MERCHID = MERCHANT_ID WHERE SY03_CODE = '" + (strCode ?? "").Replace("'", "''") + "'";
                strSQL = strPath;
                // Connects to the data database strDataBase_DATA with the logged-in user's stored
                // server and credentials. HasTransferEditAccess and getNextCustomerNumber use
                // strDataBase_COMP instead.
                dtbsSQL = new Database(
                    MelveZo.User.strServer,
                    MelveZo.User.strUserId,
                    MelveZo.User.strPassWord,
                    MelveZo.User.strDataBase_DATA);
                dtsCompany = dtbsSQL.GetDataSet(strSQL, "SY03");
                // The static cache is replaced before PopulateVars runs, so other instances that
                // compare against it afterward see this company.
                sy03 = dtsCompany.Tables["SY03"];
            }
            catch (System.Exception error)
            {
                // On a connection or query failure the error is shown. The fields are then read
                // from the cached table only when it holds this company; otherwise they are left
                // as they were.
                TxMessageDialog.Show(error.Message);
                // On this early return _sy03 also keeps its earlier reference, so GetAddress still
                // reflects the table this instance loaded last.
                if (sy03 == null || sy03.Rows.Count == 0 || sy03.Rows[0]["SY03_CODE"].ToString() != strCode)
                    return;
            }
            // populate
            PopulateVars();
        }
        
        /// <summary>
        /// Copies row zero of the static table into this instance's fields. Its callers reach it
        /// only after sy03 has been assigned or tested for null, and it does not test again.
        /// </summary>
        private void PopulateVars()
        {
            // The table is taken before the row count is checked. After a zero-row or multi-row
            // result, GetAddress therefore sees the same table and reports that the company cannot
            // be found.
            _sy03 = sy03;
            if (sy03.Rows.Count == 0)
            {
                if (!_bQuiet)
                {
                    TxMessageDialog.Show("Error:  Could not find Company.", "Company Not Found");
                }
                // Only Code is reset here. An instance reloaded through the Code setter keeps the
                // name, address and flags of the company it held before.
                _code = UNDEFINED;
            }
            else
            {
                // When the query matched several rows, nothing is copied. Code keeps the requested
                // value and every other field keeps what it held.
                if (sy03.Rows.Count > 1)
                {
                    if (!_bQuiet)
                    {
                        TxMessageDialog.Show("Error:  Returned more than one Company.  Something is wrong in the database.", "Database Error");
                    }
                }
                else
                {
                    // From here on, columns are read in two styles. Bare casts such as (bool) and
                    // (int) unbox the value directly, and they throw InvalidCastException when the
                    // column is null or of another type, which stops the copy part way through.
                    // Calling ToString on a null column gives an empty string. Guarded reads test
                    // for DBNull first and store a fallback, which is 0 for most numbers and an
                    // empty string for most text.
                    _code = sy03.Rows[0]["SY03_CODE"].ToString();
                    _name = sy03.Rows[0]["SY03_NAME"].ToString();
                    _address1 = sy03.Rows[0]["SY03_ADD1"].ToString();
                    _address2 = sy03.Rows[0]["SY03_ADD2"].ToString();
                    _state = sy03.Rows[0]["SY03_STAT"].ToString();
                    _city = sy03.Rows[0]["SY03_CITY"].ToString();
                    _zipCode = sy03.Rows[0]["SY03_PZIP"].ToString();
                    _phone = sy03.Rows[0]["SY03_PHON"].ToString();
                    _fax = sy03.Rows[0]["SY03_FAX"].ToString();
                    _email = sy03.Rows[0]["SY03_EMAIL"].ToString();
                    _webSite = sy03.Rows[0]["SY03_WEBSITE"].ToString();
                    _standardDistanceUnit = sy03.Rows[0]["SY03_DEF1"].ToString();
                    _standardFuelUnit = sy03.Rows[0]["SY03_DEF2"].ToString();
                    _standardOilUnit = sy03.Rows[0]["SY03_DEF5"].ToString();
                    _standardCountUnit = sy03.Rows[0]["SY03_DEF6"].ToString();
                    _standardWeightUnit = sy03.Rows[0]["SY03_DEF3"].ToString();
                    _standardVolumeUnit = sy03.Rows[0]["SY03_VUOM"].ToString();
                    if (sy03.Rows[0]["SY03_TUOM"] != System.DBNull.Value)
                    	_sTrackingUOM = sy03.Rows[0]["SY03_TUOM"].ToString();
                    else
                    	_sTrackingUOM = "";
                    _defaultTaxJurisdiction = sy03.Rows[0]["SY03_DEF4"].ToString();
                    _currencyCode = sy03.Rows[0]["SY03_CURR"].ToString();
                    // A null invoice order gives 0, the same value as an unloaded instance.
                    if (sy03.Rows[0]["SY03_INVOICEORDER"] != System.DBNull.Value)
                        _nPrintInvoiceOrder = (int)sy03.Rows[0]["SY03_INVOICEORDER"];
                    else
                        _nPrintInvoiceOrder = 0;
                    _bPrintBillingParam = (bool)sy03.Rows[0]["SY03_PRINTBILLPARAM"];
                    _bPrintCompanyName = (bool)sy03.Rows[0]["SY03_PRTNAME"];
                    _bEnforceGLAccount = (bool)sy03.Rows[0]["SY03_GLNU"];
                    _bDeferTaxes = (bool)sy03.Rows[0]["SY03_DEFTAX"];
                    _bDemurrageOnNonWorkingDays = (bool)sy03.Rows[0]["SY03_DEMNONWORK"];
                    _bGLbyInvoiceFacility = (bool)sy03.Rows[0]["SY03_GLINVFAC"];
                    _bCreditMemo = (bool)sy03.Rows[0]["SY03_CREDITMEMO"];
                    _bAdjApproval = (bool)sy03.Rows[0]["SY03_ADJAPPV"];
                    _strReinstateReason = sy03.Rows[0]["SY03_REINSTATEREASON"].ToString();
                    _bLEED = (bool)sy03.Rows[0]["SY03_LEED"];
                    _bVegas = (bool)sy03.Rows[0]["SY03_VEGAS"];
                    _bReprintReason = (bool)sy03.Rows[0]["SY03_REPRINTREASON"];
                    _bPrintStateNameCapital = (bool)sy03.Rows[0]["SY03_PRTSTATCAP"];
                    // A null warn level becomes 0, but a null stop level becomes 100. A row with
                    // both unset therefore gives QtyWarn 0 and QtyStop 100.
                    if (sy03.Rows[0]["SY03_QTDWARN"] != System.DBNull.Value) _dQtyWarn = (decimal)sy03.Rows[0]["SY03_QTDWARN"];
                    else _dQtyWarn = 0;
                    if (sy03.Rows[0]["SY03_QTDSTOP"] != System.DBNull.Value) _dQtyStop = (decimal)sy03.Rows[0]["SY03_QTDSTOP"];
                    else _dQtyStop = 100;
                    _bChargeInterest = (bool)sy03.Rows[0]["SY03_CHGINTEREST"];
                    _strDefaultInterestCode = sy03.Rows[0]["SY03_CHGCODE"].ToString();
                    if (sy03.Rows[0]["SY03_CHGRATE"] != System.DBNull.Value) _defaultInterestRate = (decimal)sy03.Rows[0]["SY03_CHGRATE"];
                    else _defaultInterestRate = 0.00M;
                    _bOverdueLetter = (bool)sy03.Rows[0]["SY03_OverdueLetter"];
                    _bAttachDisposalImageToInvoiceDefault = (bool)sy03.Rows[0]["SY03_AttachImageToInvoiceDefault"];
                    _bAttachOverdueLetter = (bool)sy03.Rows[0]["SY03_AttachOverdueLetter"];
                    _AttachFolderOverdueLetter = sy03.Rows[0]["SY03_AttachFolderOverdueLetter"].ToString();
                    _bUseDefaultCity = (bool)sy03.Rows[0]["SY03_DEFC"];
                    _bWOShowMsg = (bool)sy03.Rows[0]["SY03_WOSHOWMSG"];
                    _manualInvSurchargeAdj = (bool)sy03.Rows[0]["SY03_MANINVSURCHG"];
                    _bWOMap = (bool)sy03.Rows[0]["SY03_RRNMAP"];
                    _bUseGoogleMap = (bool)sy03.Rows[0]["SY03_USEGMAP"];
                    _bNotifyUser = (bool)sy03.Rows[0]["SY03_NOTIFYUSER"];
                    _bShowRate = (bool)sy03.Rows[0]["SY03_SHOWRATE"];
                    _bAssetTransfer = (bool)sy03.Rows[0]["SY03_ASSETTRANSFER"];
                    _validCalls = (bool)sy03.Rows[0]["SY03_VALC"];
                    _bUseDefaultState = (bool)sy03.Rows[0]["SY03_DEFS"];
                    _bUseDefaultAreaCode = (bool)sy03.Rows[0]["SY03_DEFPA"];
                    _bEnforceCreditLimit = (bool)sy03.Rows[0]["SY03_CREDITLIMIT"];
                    _bShowParsedAddress = (bool)sy03.Rows[0]["SY03_PARSED"];
                    _bQuickSearchAutoFill = (bool)sy03.Rows[0]["SY03_QUICKSEARCHAUTOFILL"];
                    _bAutoUpdateSiteInfo = (bool)sy03.Rows[0]["SY03_AUTOSITE"];
                    _companyDB = sy03.Rows[0]["SY03_DB"].ToString();
                    _companyType = sy03.Rows[0]["SY03_HWR"].ToString();
                    _externalReference = sy03.Rows[0]["SY03_REFN"].ToString();
                    _MOBid = sy03.Rows[0]["SY03_MOBID"].ToString();
                    if (sy03.Rows[0]["SY03_WOCOPIES"] != System.DBNull.Value) _WOnumber = (int)sy03.Rows[0]["SY03_WOCOPIES"];
                    else _WOnumber = 0;
                    if (sy03.Rows[0]["SY03_BILLTO"] != System.DBNull.Value) _iBillTo = (int)sy03.Rows[0]["SY03_BILLTO"];
                    else _iBillTo = 0;
                    // A null SY03_COUN gives 0, so GetCountry then returns CANADA rather than
                    // UNDEFINED.
                    if (sy03.Rows[0]["SY03_COUN"] != System.DBNull.Value) _country = (int)sy03.Rows[0]["SY03_COUN"];
                    else _country = 0;
                    if (sy03.Rows[0]["SY03_INVSEQ1"] != System.DBNull.Value) _invSeq1 = (int)sy03.Rows[0]["SY03_INVSEQ1"];
                    else _invSeq1 = 0;
                    if (sy03.Rows[0]["SY03_INVSEQ2"] != System.DBNull.Value) _invSeq2 = (int)sy03.Rows[0]["SY03_INVSEQ2"];
                    else _invSeq2 = 0;
                    // The value is 0 when the outer join found no MERCHANT row, because the joined
                    // columns are then null. SY03_GTWCFGID and SY03_MERCHID below come from SY03
                    // itself.
                    if (sy03.Rows[0]["MERCHANT_GTW"] != System.DBNull.Value) _gatewayID = (int)sy03.Rows[0]["MERCHANT_GTW"];
                    else _gatewayID = 0;
                    if (sy03.Rows[0]["SY03_GTWCFGID"] != System.DBNull.Value) _gtwConfigId = (int)sy03.Rows[0]["SY03_GTWCFGID"];
                    else _gtwConfigId = 0;
                    if (sy03.Rows[0]["SY03_MERCHID"] != System.DBNull.Value) _merchantId = (int)sy03.Rows[0]["SY03_MERCHID"];
                    else _merchantId = 0;
                    if (sy03.Rows[0]["SY03_ACCTAPP"] != System.DBNull.Value) _AcctApp = sy03.Rows[0]["SY03_ACCTAPP"].ToString();
                    else _AcctApp = "";
                    if (sy03.Rows[0]["SY03_ACCTFILE"] != System.DBNull.Value) _AcctFile = sy03.Rows[0]["SY03_ACCTFILE"].ToString();
                    else _AcctFile = "";
                    // The unboxing cast requires the column to arrive as a byte value, which is
                    // what a DataTable holds for a SQL Server tinyint column. Any other numeric
                    // type throws InvalidCastException.
                    if (sy03.Rows[0]["SY03_SITETYPE"] != System.DBNull.Value) _siteType = (byte)sy03.Rows[0]["SY03_SITETYPE"];
                    else _siteType = 0;
                    if (sy03.Rows[0]["SY03_AUTOHMPAGE"] != System.DBNull.Value) _bAutoUpdateHomepage = (bool)sy03.Rows[0]["SY03_AUTOHMPAGE"];
                    else _bAutoUpdateHomepage = false;
                    _GPSFolder = (sy03.Rows[0]["SY03_GPSFOLDER"] != System.DBNull.Value)
                        ? sy03.Rows[0]["SY03_GPSFOLDER"].ToString()
                        : "";
                    // The route optimization folders, URL and user name fall back to empty strings
                    // when null.
                    RouteOptimizationExportFolder = sy03.Rows[0]["SY03_EXPORTPATH"] != DBNull.Value
                        ? sy03.Rows[0]["SY03_EXPORTPATH"].ToString()
                        : "";
                    RouteOptimizationImportFolder = sy03.Rows[0]["SY03_IMPORTPATH"] != DBNull.Value
                        ? sy03.Rows[0]["SY03_IMPORTPATH"].ToString()
                        : "";
                    RouteOptimizationUrl = sy03.Rows[0]["SY03_RMURL"] != DBNull.Value
                        ? sy03.Rows[0]["SY03_RMURL"].ToString()
                        : "";
                    RouteOptimizationUsername = sy03.Rows[0]["SY03_USERNAME"] != DBNull.Value
                        ? sy03.Rows[0]["SY03_USERNAME"].ToString()
                        : "";
                    // The password and API key pass through Cryptography.Decode before they are
                    // kept. A null column skips the call and gives an empty string.
                    RouteOptimizationPassword = sy03.Rows[0]["SY03_PASSWORD"] != DBNull.Value
                        ? Cryptography.Cryptography.Decode(sy03.Rows[0]["SY03_PASSWORD"].ToString())
                        : "";
                    RouteOptimizationApiKey = sy03.Rows[0]["SY03_RMAPIKEY"] != DBNull.Value
                        ? Cryptography.Cryptography.Decode(sy03.Rows[0]["SY03_RMAPIKEY"].ToString())
                        : "";
                    try
                    {
                        // The conditional has type int. Null gives 0; otherwise the first
                        // character of the column text is widened to its character code and cast
                        // to the enum. For example, a stored "1" gives enum value 49, and an empty
                        // string gives '\0', which is 0.
                        RouteOptimizationInterface = (RouteOptimizationInterface)((sy03.Rows[0]["SY03_RMINTERFACE"] == DBNull.Value)
                            ? 0
                            : sy03.Rows[0]["SY03_RMINTERFACE"].ToString().FirstOrDefault());
                    }
                    catch (Exception)
                    {
                        RouteOptimizationInterface = RouteOptimizationInterface.None;
                    }
                    
                    // When the columns are null, cash tolerance falls back to 0.00 and its type to
                    // "F".
                    if (sy03.Rows[0]["SY03_CASH"] != System.DBNull.Value) _cashTolerance = (decimal)sy03.Rows[0]["SY03_CASH"];
                    else _cashTolerance = 0.00M;
                    if (sy03.Rows[0]["SY03_CASHT"] != System.DBNull.Value) _cashType = sy03.Rows[0]["SY03_CASHT"].ToString();
                    else _cashType = "F";
                    if (sy03.Rows[0]["SY03_DEFAULTPAYTERMS"] != System.DBNull.Value) _payTerms = (int)sy03.Rows[0]["SY03_DEFAULTPAYTERMS"];
                    else _payTerms = 0;
                    if (sy03.Rows[0]["SY03_WARRONTRUK"] != System.DBNull.Value) _warrantyOnTruk = (bool)sy03.Rows[0]["SY03_WARRONTRUK"];
                    else _warrantyOnTruk = false;
                    if (sy03.Rows[0]["SY03_LABELPRINTER"] != System.DBNull.Value) _labelPrinterName = sy03.Rows[0]["SY03_LABELPRINTER"].ToString();
                    else _labelPrinterName = "";
                    // These two columns are cast without a DBNull test. A null odometer or
                    // engine-hours limit throws and leaves every field after this point
                    // unassigned.
                    MaxOdometer = (int)sy03.Rows[0]["SY03_MAXODOMETER"];
                    MaxEngineHours = (decimal)sy03.Rows[0]["SY03_MAXENGINEHOURS"];
                    if (sy03.Rows[0]["SY03_LABELWIDTH"] != System.DBNull.Value) _labelWidth = (decimal)sy03.Rows[0]["SY03_LABELWIDTH"];
                    else _labelWidth = 0.00M;
                    if (sy03.Rows[0]["SY03_LABELHEIGHT"] != System.DBNull.Value) _labelHeight = (decimal)sy03.Rows[0]["SY03_LABELHEIGHT"];
                    else _labelHeight = 0.00M;
                    if (sy03.Rows[0]["SY03_LMARGIN"] != System.DBNull.Value) _lMargin = (decimal)sy03.Rows[0]["SY03_LMARGIN"];
                    else _lMargin = 0.00M;
                    if (sy03.Rows[0]["SY03_LANGUAGE"] != System.DBNull.Value) _labelLanguage = sy03.Rows[0]["SY03_LANGUAGE"].ToString();
                    else _labelLanguage = "";
                    if (sy03.Rows[0]["SY03_DefaultAttachFolder"] != System.DBNull.Value) _defaultAttachmentsFolder = sy03.Rows[0]["SY03_DefaultAttachFolder"].ToString();
                    else _defaultAttachmentsFolder = "";
                    if (sy03.Rows[0]["SY03_ATTACHINDB"] != System.DBNull.Value) _attachInDB = (bool)sy03.Rows[0]["SY03_ATTACHINDB"];
                    else _attachInDB = false;
                    if (sy03.Rows[0]["SY03_FILESIZE"] != System.DBNull.Value) _fileSize = (int)sy03.Rows[0]["SY03_FILESIZE"];
                    else _fileSize = 0;
                    // The note and the repair fields below are trimmed, unlike most strings read
                    // earlier, so trailing padding from the database is removed only for these.
                    if (sy03.Rows[0]["SY03_NOTE"] != System.DBNull.Value) _note = sy03.Rows[0]["SY03_NOTE"].ToString().Trim();
                    else _note = "";
                    if (sy03.Rows[0]["SY03_RSI"] != System.DBNull.Value) _rsiNumb = sy03.Rows[0]["SY03_RSI"].ToString().Trim();
                    else _rsiNumb = "";
                    if (sy03.Rows[0]["SY03_REASON"] != System.DBNull.Value) _repairReason = sy03.Rows[0]["SY03_REASON"].ToString().Trim();
                    else _repairReason = "";
                    if (sy03.Rows[0]["SY03_CLASS"] != System.DBNull.Value) _repairClass = sy03.Rows[0]["SY03_CLASS"].ToString().Trim();
                    else _repairClass = "";
                    if (sy03.Rows[0]["SY03_SITE"] != System.DBNull.Value) _repairSite = sy03.Rows[0]["SY03_SITE"].ToString().Trim();
                    else _repairSite = "";
                    if (sy03.Rows[0]["SY03_CONTYPE"] != System.DBNull.Value) _contype = (int)sy03.Rows[0]["SY03_CONTYPE"];
                    else _contype = 0;
                    if (sy03.Rows[0]["SY03_CONAMT"] != System.DBNull.Value) _conamt = (decimal)sy03.Rows[0]["SY03_CONAMT"];
                    else _conamt = 0.00M;
                    if (sy03.Rows[0]["SY03_CONUSE"] != System.DBNull.Value) _conuse = (bool)sy03.Rows[0]["SY03_CONUSE"];
                    else _conuse = false;
                    if (sy03.Rows[0]["SY03_USDOT"] != System.DBNull.Value) _USDOT = sy03.Rows[0]["SY03_USDOT"].ToString().Trim();
                    else _USDOT = "";
                    if (sy03.Rows[0]["SY03_DOWNTIMESTARTEND"] != System.DBNull.Value) _useTimeForDowntime = (bool)sy03.Rows[0]["SY03_DOWNTIMESTARTEND"];
                    else _useTimeForDowntime = false;
                    if (sy03.Rows[0]["SY03_ROLABORTIMESPAN"] != System.DBNull.Value) _ROLaborTimeSpan = (bool)sy03.Rows[0]["SY03_ROLABORTIMESPAN"];
                    else _ROLaborTimeSpan = false;
                    if (sy03.Rows[0]["SY03_SHOWPARTSUBSYSTEM"] != System.DBNull.Value) _ShowPartSubsystem = (bool)sy03.Rows[0]["SY03_SHOWPARTSUBSYSTEM"];
                    else _ShowPartSubsystem = false;
                    if (sy03.Rows[0]["SY03_SchedCallsToRouteFromSC"] != System.DBNull.Value) _scheduleCallInsFromServiceCalls = (bool)sy03.Rows[0]["SY03_SchedCallsToRouteFromSC"];
                    else _scheduleCallInsFromServiceCalls = false;
                    if (sy03.Rows[0]["SY03_EmailRSToDriver"] != System.DBNull.Value) _emailRStoDriver = (bool)sy03.Rows[0]["SY03_EmailRSToDriver"];
                    else _emailRStoDriver = false;
                    if (sy03.Rows[0]["SY03_NO0MINIWARNINGFORINTERC"] != System.DBNull.Value) _noZeroIntercompany = (bool)sy03.Rows[0]["SY03_NO0MINIWARNINGFORINTERC"];
                    else _noZeroIntercompany = false;
                    if (sy03.Rows[0]["SY03_TENDERAMNTREQUIRED"] != System.DBNull.Value) _tenderedRequired = (bool)sy03.Rows[0]["SY03_TENDERAMNTREQUIRED"];
                    else _tenderedRequired = false;
                    if (sy03.Rows[0]["SY03_STORECVV2"] != System.DBNull.Value) _storeCVV2 = (bool)sy03.Rows[0]["SY03_STORECVV2"];
                    else _storeCVV2 = false;
                    if (sy03.Rows[0]["SY03_SYNCINTERVAL"] != System.DBNull.Value) _syncInterval = (int)sy03.Rows[0]["SY03_SYNCINTERVAL"];
                    else _syncInterval = 0;
                    if (sy03.Rows[0]["SY03_ADDCALLTOEND"] != System.DBNull.Value) _addCalltoEndofRoute = (bool)sy03.Rows[0]["SY03_ADDCALLTOEND"];
                    else _addCalltoEndofRoute = false;
                    if (sy03.Rows[0]["SY03_PRINTPRICES"] != System.DBNull.Value) _printPrices = (bool)sy03.Rows[0]["SY03_PRINTPRICES"];
                    else _printPrices = false;
                    // This read is unguarded; a null SY03_ADJTYPE becomes an empty string.
                    _defaultOAAdjType = sy03.Rows[0]["SY03_ADJTYPE"].ToString();
                    // The value goes through ToString before Convert.ToInt32, so numeric text such
                    // as "7" gives 7. A null SY03_ADVDAYS becomes an empty string, which
                    // Convert.ToInt32 rejects with a FormatException.
                    _noServiceAdvDays = Convert.ToInt32(sy03.Rows[0]["SY03_ADVDAYS"].ToString());
                    _noJobAfter = sy03.Rows[0]["SY03_NOJOBAFTER"].ToString();
                    if (_noJobAfter == "0") _noJobAfter = "";
                    if (_noJobAfter != "")
                    {
                        // SY03_NOJOBAFTER is stored as digits with the last two being minutes, for
                        // example "1730" gives hours 17 and minutes 30. The result is "05:30 PM".
                        // A value of "0" means unset and stays empty. A value shorter than three
                        // characters is padded with leading zeros, and one that is not numeric
                        // makes int.Parse throw here.
                        _noJobAfter = _noJobAfter.PadLeft(3, '0');
                        // Everything except the last two characters is the hour. "930" gives hour
                        // 9, minute 30 and then "09:30 AM". "5" is padded to "005", giving hour 0,
                        // minute 5 and "12:05 AM". An hour above 23 or a minute above 59, as in
                        // "2460", makes ParseExact throw FormatException.
                        int hours = int.Parse(_noJobAfter.Substring(0, _noJobAfter.Length - 2));
                        int minutes = int.Parse(_noJobAfter.Substring(_noJobAfter.Length - 2, 2));
                        // The output is formatted with the current culture, so the AM/PM text
                        // comes from that culture's designators and can differ between machines.
                        _noJobAfter = DateTime.ParseExact(
                            $"{hours:00}:{minutes:00}",
                            "HH:mm",
                            CultureInfo.CurrentCulture
                        ).ToString("hh:mm tt");
                    }
                    if (sy03.Rows[0]["SY03_ALLOWCHGHELDTKT"] != System.DBNull.Value) _allowChangeHeldTicket = (bool)sy03.Rows[0]["SY03_ALLOWCHGHELDTKT"];
                    else _allowChangeHeldTicket = false;
                    if (sy03.Rows[0]["SY03_APPLCUSTORIG"] != System.DBNull.Value) _allowCustOrigOnVehicle = (bool)sy03.Rows[0]["SY03_APPLCUSTORIG"];
                    else _allowCustOrigOnVehicle = false;
                    if (sy03.Rows[0]["SY03_CONTDREADONLY"] != System.DBNull.Value) _contdreadonly = (bool)sy03.Rows[0]["SY03_CONTDREADONLY"];
                    else _contdreadonly = false;
                    if (sy03.Rows[0]["SY03_CONTRATETYPE"] != System.DBNull.Value) _contratetype = (int)sy03.Rows[0]["SY03_CONTRATETYPE"];
                    else _contratetype = 0;
                    if (sy03.Rows[0]["SY03_FORCEFACILITYSELECTION"] != System.DBNull.Value) _forcefacility = (bool)sy03.Rows[0]["SY03_FORCEFACILITYSELECTION"];
                    else _forcefacility = false;

                    // These column names are lower case while the others are upper case.
                    // DataColumnCollection lookup falls back to a case-insensitive match when no
                    // exact name exists, so the lookup succeeds when the returned names differ
                    // only in case.
                    if (sy03.Rows[0]["sy03_ccprocfeedefaultnewcust"] != System.DBNull.Value) _ccProcessingFeeApplyToNewCustomers = (bool)sy03.Rows[0]["sy03_ccprocfeedefaultnewcust"];
                    else _ccProcessingFeeApplyToNewCustomers = false;
                    if (sy03.Rows[0]["sy03_ccprocfeeadjreason"] != System.DBNull.Value) _ccProcessingFeeAdjustmentReason = sy03.Rows[0]["sy03_ccprocfeeadjreason"].ToString();
                    else _ccProcessingFeeAdjustmentReason = "";
                    if (sy03.Rows[0]["sy03_ccprocfeeglaccount"] != System.DBNull.Value) _ccProcessingFeeGLAccount = sy03.Rows[0]["sy03_ccprocfeeglaccount"].ToString();
                    else _ccProcessingFeeGLAccount = "";
                    if (sy03.Rows[0]["sy03_ccprocfeerate"] != System.DBNull.Value) _ccProcessingFeeRate = (decimal)sy03.Rows[0]["sy03_ccprocfeerate"];
                    else _ccProcessingFeeRate = 0.0M;
                    if (sy03.Rows[0]["sy03_ccprocfeedesc"] != System.DBNull.Value) _ccProcessingFeeDescription = sy03.Rows[0]["sy03_ccprocfeedesc"].ToString();
                    else _ccProcessingFeeDescription = "";
                }
            }
        }
        /// <summary>
        /// Shows the address of the company for easier printing
        /// </summary>
        /// <returns></returns>
        public string GetAddress()
        {
            // The address is rebuilt from _sy03 rather than from the Address1, City and other
            // fields. Values assigned through those setters therefore do not appear in the result.
            StringBuilder sResult = new StringBuilder();
            // Exactly one row is required, which is the case in which PopulateVars copied fields.
            // A zero-row or multi-row table, or an instance that never loaded, returns the
            // not-found text.
            if (_sy03 != null && _sy03.Rows.Count == 1)
            {
                // Each part is appended with its separator even when it is empty. The replacements
                // on the return line remove the gaps that empty parts leave.
                sResult.Append(" " + _sy03.Rows[0]["SY03_ADD1"].ToString());
                sResult.Append(", " + _sy03.Rows[0]["SY03_ADD2"].ToString());
                sResult.Append(", " + _sy03.Rows[0]["SY03_CITY"].ToString());
                sResult.Append(", " + _sy03.Rows[0]["SY03_STAT"].ToString());
                sResult.Append(" " + _sy03.Rows[0]["SY03_PZIP"].ToString() + " ");
            }
            else
            {
                if (!_bQuiet)
                    TxMessageDialog.Show("Unable to return the address of a Company that does not exist.", "No Company");
                return "Unable to find Company.";
            }

            // For example, with ADD1 "12 Main St", ADD2 and CITY empty, STAT "ON" and PZIP "K1A",
            // the builder holds " 12 Main St, , , ON K1A ". The first Replace turns each
            // non-overlapping ", ," into ",", giving " 12 Main St, , ON K1A ", and the second
            // gives " 12 Main St, ON K1A " before Trim. The " ," replacement removes the comma
            // left after an empty ADD1.
            return sResult.ToString().Replace(", ,", ",").Replace(", ,", ",").Replace(" ,", "").Replace(",  ", "").Trim();
        }
        /// <summary>
        /// Returns the country name based on the COUNTRY ID value
        /// </summary>
        /// <returns></returns>
        public string GetCountry()
        {
            // Only ids 0 and 1 have names. Any other id, including -1 before loading, returns
            // UNDEFINED and shows a dialog unless bNoUserMessages is set.
            string sResult = UNDEFINED;
            switch (_country)
            {
                case 0:
                    sResult = "CANADA";
                    break;
                case 1:
                    sResult = "USA";
                    break;
                default:
                    if (!_bQuiet)
                        TxMessageDialog.Show("Undefined country type!");
                    break;
            }   
            return sResult;
        }

         

        /// <summary>
        /// Contingent upon the product being WeighIt then the weigh it master tables/GC's must be checked to ensure the weigh it master table has been added to this data type 
        /// </summary>
        /// <param name="dataTypeGroupId"></param>
        /// <returns></returns>
        public bool HasTransferEditAccess(int dataTypeGroupId)
        {
            // The result starts as true. Every path that does not reach the DT01 check returns
            // true, including installs other than Weigh_iT, site types 1 and 2, and site type 0
            // from a null SY03_SITETYPE, for which no query is chosen.
            bool retVal = true;

            // This connection goes to the company database strDataBase_COMP, where DT01 is read,
            // rather than the data database used by _refresh.
            Database dtbsSQL = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

            if (MelveZo.User.iHaulIt != (int)MelveZo.User.SoftwareType.Weigh_iT || _siteType == (int)WeightItSiteType.BillingAndTicketing)
            {
                return retVal;
            }
            else
            {
                if (_siteType == (int)WeightItSiteType.BillingMultipleTicketing) return retVal;

                string strSQL = string.Empty;

                // Site type 4 checks DT01 rows of type 'S', and site type 3 checks rows of type
                // 'B'.
                if (_siteType == (int)WeightItSiteType.Ticketing)
                {
                    strSQL = "SELECT * FROM DT01 WHERE DT01_TYPE = 'S'";
                }
                else if (_siteType == (int)WeightItSiteType.BillingOneTicketing)
                {    
                    strSQL = "SELECT * FROM DT01 WHERE DT01_TYPE = 'B'";
                }

                if(strSQL.Length > 0)
                {
                    // Only the first returned row is consulted, and any further rows of the same
                    // type are ignored. With no row at all, access is denied.
                    DataView dvt = dtbsSQL.GetDataView(strSQL, "DT01");
                    if (dvt.Count > 0)
                    {
                        // DT01_CONFIGID holds comma-separated group ids. An empty or blank list
                        // denies access.
                        string configgroups = dvt.Table.Rows[0]["DT01_CONFIGID"].ToString();

                        if (configgroups != null && configgroups.Trim().Length > 0)
                        {
                            // Entries are compared as exact strings with
                            // dataTypeGroupId.ToString(), without trimming. For a list "5,7" group
                            // 7 matches, but for "5, 7" the entry " 7" does not.
                            string[] split = configgroups.Split(',');
                            bool gcMatchFound = false;
                            foreach (string value in split)
                            {
                                if (value == dataTypeGroupId.ToString())   
                                {
                                    gcMatchFound = true;
                                    break;
                                }
                            }
                            retVal = gcMatchFound;
                        }
                        else
                            retVal = false;
                    }
                    else
                        retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the last identity value issued for CM03 plus one; for example, 41 gives 42. The
        /// method only reads the identity and inserts nothing.
        /// </summary>
        public static int getNextCustomerNumber()
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            string strSQL;
            Object obj;

            // IDENT_CURRENT returns NULL when the table or its identity cannot be found, and that
            // arrives here as DBNull. Its result is numeric, so it is read through ToString and
            // int.Parse.
            strSQL = @"SELECT IDENT_CURRENT('CM03')";
            obj = db.ExecuteScalar(strSQL);
            // A current value of 999999 or more throws, so the largest number this method can
            // return is 999999, reached when the current value is 999998.
            if (obj is DBNull)
                throw new Exception("A problem occured in getting the next available customer number");
            else if (int.Parse(obj.ToString()) >= 999999)
                throw new Exception("The Maximum Customer Number of 999999 has been reached");
            else
                return int.Parse(obj.ToString()) + 1;

        }

    }
}
