/*
 * Keeps company-wide settings in static fields behind static properties, so every caller in the
 * process sees the same values. LoadCompanySettings fills them by running a fixed series of
 * loaders. Most values are copied from one TxCompany object. Aging days and online-transfer values
 * come from TxProgramSetup parameters. Mail-server, help-folder and overdue-letter-name values
 * come from direct queries through Database, and the LM03 table is read whole into a DataView.
 * Each loader builds its Database or setup object from the static User fields and the logged-in
 * company code, so those must be set before LoadCompanySettings runs.
 */
using System;
using MelveZo;
using System.Data;
using TxObjects.Cryptography;

namespace TxObjects
{
    /// <summary>
    /// Every member is static, so an instance of this class, though it can be created, carries no
    /// state of its own; callers use the type name, as in TxCompanySettings.ChargeInterest.
    /// </summary>
    public class TxCompanySettings
    {
        /// <summary>
        /// Response codes of the web payment posting (WS_PayByCreditCard.PostPayment).
        /// </summary>
        public enum WebPaymentResponse
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 of an unassigned WebPaymentResponse
            /// variable matches no named member and can be told apart from any real response.
            /// </summary>
            PaymentSuccess = 1,
            PaymentDuplicated = 2,
            InvoiceNotFound = 3,
            CustomerNotFound = 4,
            SiteNotFound = 5,
            InvoicePaid = 6,
            /// <summary>
            /// This member is a response code named Exception, value 7; it is not the
            /// System.Exception type, and outside the enum it is written
            /// WebPaymentResponse.Exception.
            /// </summary>
            Exception = 7,
            NotAuthorized = 8,
            InvalidPaymentDate = 9,
            CompanyReferenceNotFound = 10,
            /// <summary>
            /// Codes run without gaps from 1 to 11, so a new response added here would take 12 to
            /// keep every existing number unchanged.
            /// </summary>
            InvalidPaymentType = 11
        }

        #region Private Shared Fields
        /// <summary>
        /// Until LoadCompanySettings or a setter assigns them, all these fields hold the language
        /// defaults: false for bool, 0 for numbers and null for strings.
        /// </summary>
        private static bool _bAttachDisposalImageToInvoiceDefault;
        private static bool _bAutoUpdateSiteInfo;
        private static bool _bPrintStateNameCapital;
        private static bool _bChargeInterest;
        /// <summary>
        /// Paired with _defaultInterestRate below; LoadGeneralSetting copies both from the same
        /// TxCompany object, so after a load they come from one snapshot.
        /// </summary>
        private static string _strDefaultInterestCode;
        private static decimal _defaultInterestRate;
        private static bool _bOverdueLetter;
        private static bool _bEnforceCreditLimit;
        private static bool _bShowParsedAddress;
        private static bool _bQuickSearchAutoFill;
        /// <summary>
        /// Loaded from TxCompany.PrintInvoiceOrder, whose name differs from this field's, and
        /// exposed as InvoicePrintOrder; it is a plain int with no range check here.
        /// </summary>
        private static int _nInvoicePrintOrder;
        private static bool _bPrintBillingParam;
        private static bool _bPrintCompanyName;
        private static bool _bAutoUpdateHomepage;
        private static bool _bWOShowMsg;
        private static bool _bLEED;
        private static bool _bVegas;
        private static bool _bReprintReason;
        private static bool _bZeroIntercompany;
        private static bool _bForceFacility;
        private static bool _bTenderedRequired;
        private static bool _bStoreCVV2;
        private static bool _bPrintPricesOnTickets;
        private static bool _bAllowChgonHeldTickets;
        private static bool _bAllowCustOrigOnVehicle;
        private static bool _bContdReadOnly;
        private static bool _bAddCalltoEndofRoute;
        /// <summary>
        /// Stored as text: LoadGeneralSetting calls ToString on TxCompany.WONumber, so the WONumber
        /// property always returns a string form.
        /// </summary>
        private static string _WONumber;
        private static string _AccountingApp;
        private static string _AccountingFile;
        private static string _GPSFolder;
        private static string _HelpFolder;
        /// <summary>
        /// A decimal amount whose meaning goes with the text in _cashType; both are copied side by
        /// side from TxCompany and are not checked against each other here.
        /// </summary>
        private static decimal _cashTolerance;
        private static string _cashType;
        private static int _payTerms;
        private static string _sTrackingUOM;
        /// <summary>
        /// Loaded by LoadGeneralSetting together with the folder field below, while the four
        /// letter-name fields after them are filled separately by LoadOverdueLetterName.
        /// </summary>
        private static bool _bAttachOverdueLetter;
        private static string _AttachFolderOverdueLetter;
        /// <summary>
        /// Each of the four names holds an empty string, not null, once LoadOverdueLetterName has
        /// run and no row exists for that letter number and company.
        /// </summary>
        private static string _OverdueLetterName1;
        private static string _OverdueLetterName2;
        private static string _OverdueLetterName3;
        private static string _OverdueLetterName4;
        private static bool _bWarrantyOnTruck;
        private static string _LabelPrinterName;
        private static decimal _dLabelWidth;
        private static decimal _dLabelHeight;
        private static decimal _dLMargin;
        private static string _labelLanguage;
        private static bool _bAttachInDB;
        /// <summary>
        /// Loaded from TxCompany.AttachmentSize and exposed as AttachSize; the name differs from
        /// its source.
        /// </summary>
        private static int _nAttachSize;
        private static int _nContRateType;
        private static string _note;
        private static string _rsiNumb;
        private static bool _EnforceGLAccount;
        private static bool _DeferTaxes;
        private static bool _DemurrageOnNonWorkingDays;
        private static bool _GLbyInvoiceFacility;
        private static bool _CreditMemo;
        private static bool _AdjApproval;
        /// <summary>
        /// Set once per load from TxCompany.ReinstateReason; a null source value stays null.
        /// </summary>
        private static string _reinstateReason;
        private static bool _mapOnWorkOrder;
        private static bool _useGoogleMap;
        private static bool _validateCalls;
        private static string _DefaultAttachmentsFolder;
        /// <summary>
        /// Both quantity thresholds come from TxCompany.QtyWarn and TxCompany.QtyStop; nothing here
        /// requires the warning value to be below the stop value.
        /// </summary>
        private static decimal _dQtyWarning;
        private static decimal _dQtyStop;
        private static bool _notifyuser;
        private static bool _showrate;
        private static bool _assettransfer;
        private static string _strOAAdjType;
        private static int _iNoServiceAdvDays;
        /// <summary>
        /// Holds an empty string when the stored value is "0", because LoadGeneralSetting turns
        /// that one value into "".
        /// </summary>
        private static string _noJobAfter;
        private static bool _manualInvoiceSurchargeAdj;
        private static int _iSyncInterval;

        /// <summary>
        /// The five aging thresholds are in days; LoadAgingSetting replaces all five with 30, 60,
        /// 90, 120 and 150 when any of the first four reads back as zero.
        /// </summary>
        private static int _iDays30;
        private static int _iDays60;
        private static int _iDays90;
        private static int _iDays120;
        private static int _iDays150;

        /// <summary>
        /// The mail-server fields are assigned only when a MailServer row exists for the logged-in
        /// company; otherwise they keep their previous values, which are null or zero before the
        /// first load.
        /// </summary>
        private static string _EmailServer;
        private static string _EmailPort;
        private static string _EmailUser;
        /// <summary>
        /// After a load this holds the decoded, readable password, or the value exactly as read
        /// when the stored value was not in the wrapped form.
        /// </summary>
        private static string _EmailPassword;
        private static string _EmailPOP3;
        /// <summary>
        /// Read by unboxing MAILSERVER_AUTH straight to byte, so the column value must be boxed as
        /// a byte for the cast to succeed.
        /// </summary>
        private static byte _EmailAuthType;
        private static bool _EmailReplyTo;
        private static bool _EmailSSL;
        private static bool _EmailUserAddress;

        private static string _MOBServer;
        private static string _MOBUser;
        private static string _MOBPassword;
        /// <summary>
        /// Text form of TxMOBSetup.Port, produced by ToString in LoadMOBSetting.
        /// </summary>
        private static string _MOBPort;

        /// <summary>
        /// Explicitly null until LoadDisposalSetting runs; each reload replaces the reference with
        /// a new DataView instead of refreshing the old one.
        /// </summary>
        private static DataView _dv_LM03 = null;
        private static string _repairReason;
        private static string _repairClass;
        private static string _repairSite;
        /// <summary>
        /// The three repair-consumable fields are copied from TxCompany as a group: type as an int,
        /// amount as a decimal and use as a flag.
        /// </summary>
        private static int _contype;
        private static decimal _conamt;
        private static bool _conuse;

        private static bool _ROLaborTimeSpan;
        private static bool _ShowPartSubsystem;

        private static bool _useTimesForDowntime;
        private static bool _scheduleCallInsFromServiceCalls;
        private static bool _emailRStoDriver;
        private static string _USDOT;

        /// <summary>
        /// The six transfer fields are string parameters read from one TxProgramSetup load in
        /// LoadOnlineTransferSetting.
        /// </summary>
        private static string _transferURL;
        private static string _transferKey;
        private static string _transferProxyAddress;
        private static string _transferProxyPort;
        private static string _transferProxyUsername;
        /// <summary>
        /// Exposed as TransferProxyPassword and filled from the Transfer_ProxyPassword parameter,
        /// despite the shorter field name.
        /// </summary>
        private static string _transferPassword;

        //Credit Card Processing Fee
        private static bool _ccProcessingFeeApplyToNewCustomers;
        /// <summary>
        /// The credit-card fee fields below are all filled by LoadGeneralSetting from TxCompany,
        /// next to the flag above them.
        /// </summary>
        private static string _ccProcessingFeeAdjustmentReason;
        private static string _ccProcessingFeeGLAccount;
        private static decimal _ccProcessingFeeRate;
        private static string _ccProcessingFeeDescription;

        #endregion

        #region Public Static Properties

        //Company Master
        public static bool AutoUpdateSiteInfo
        {
            // Like every setter in this class, this one only replaces the static field; nothing is
            // written to the database, and the next LoadCompanySettings call overwrites the value.
            get
            {
                return TxCompanySettings._bAutoUpdateSiteInfo;
            }
            set{
                TxCompanySettings._bAutoUpdateSiteInfo = value;
            }
        }
        /// <summary>
        /// Loaded from TxCompany.bPrintStateNameCapital in LoadGeneralSetting.
        /// </summary>
        public static bool PrintStateNameCapital
        {
            get
            {
                return TxCompanySettings._bPrintStateNameCapital;
            }
            set
            {
                TxCompanySettings._bPrintStateNameCapital = value;
            }
        }
        /// <summary>
        /// Copied from TxCompany.bChargeInterest; it sits beside DefaultInterestCode and
        /// DefaultInterestRate, which are loaded in the same method.
        /// </summary>
        public static bool ChargeInterest
        {
            get
            {
                return TxCompanySettings._bChargeInterest;
            }
            set{
                TxCompanySettings._bChargeInterest = value;
            }
        }

        /// <summary>
        /// Backed by _manualInvoiceSurchargeAdj, which is loaded from
        /// TxCompany.ManualInvSurchargeAdj.
        /// </summary>
        public static bool ManualInvoiceSurchargeAdjustment
        {
            get
            {
                return _manualInvoiceSurchargeAdj;
            }
            set
            {
                _manualInvoiceSurchargeAdj = value;
            }
        }

        /// <summary>
        /// Copied from TxCompany.DefaultInterestCode; it may be null if the source is null.
        /// </summary>
        public static string DefaultInterestCode
        {
            get
            {
                return TxCompanySettings._strDefaultInterestCode;
            }
            set{
                TxCompanySettings._strDefaultInterestCode= value;
            }
        }
        /// <summary>
        /// A decimal copied unchanged from TxCompany.DefaultInterestRate; no scaling or rounding
        /// happens here.
        /// </summary>
        public static decimal DefaultInterestRate
        {
            get
            {
                return TxCompanySettings._defaultInterestRate;
            }
            set{
                TxCompanySettings._defaultInterestRate = value;

            }
        }
        /// <summary>
        /// Separate from AttachOverdueLetter: each flag has its own TxCompany source and neither is
        /// derived from the other.
        /// </summary>
        public static bool OverdueLetter
        {
            get
            {
                return TxCompanySettings._bOverdueLetter;
            }
            set{
                TxCompanySettings._bOverdueLetter = value;
            }
        }
        /// <summary>
        /// Loaded from TxCompany.bAttachDisposalImageToInvoiceDefault in LoadGeneralSetting.
        /// </summary>
        public static bool AttachDisposalImageToInvoiceDefault
        {
            get
            {
                return TxCompanySettings._bAttachDisposalImageToInvoiceDefault;
            }
            set{
                TxCompanySettings._bAttachDisposalImageToInvoiceDefault = value;
            }
        }

        public static bool AttachOverdueLetter
        {
            get
            {
                return TxCompanySettings._bAttachOverdueLetter;
            }
            set
            {
                TxCompanySettings._bAttachOverdueLetter = value;
            }
        }
        /// <summary>
        /// A folder path copied as text from TxCompany.AttachFolderOverdueLetter; it is not checked
        /// for existence here.
        /// </summary>
        public static string AttachFolderOverdueLetter
        {
            get
            {
                return TxCompanySettings._AttachFolderOverdueLetter;
            }
            set
            {
                TxCompanySettings._AttachFolderOverdueLetter = value;
            }
        }

        /// <summary>
        /// Filled by LoadOverdueLetterName from the OVERDUELETTERNAME row with letter number 1 for
        /// the logged-in company, or an empty string when no such row exists.
        /// </summary>
        public static string OverdueLetterName1
        {
            get
            {
                return TxCompanySettings._OverdueLetterName1;
            }
            set
            {
                TxCompanySettings._OverdueLetterName1 = value;
            }
        }

        /// <summary>
        /// Same source as OverdueLetterName1, but for letter number 2.
        /// </summary>
        public static string OverdueLetterName2
        {
            get
            {
                return TxCompanySettings._OverdueLetterName2;
            }
            set
            {
                TxCompanySettings._OverdueLetterName2 = value;
            }
        }


        /// <summary>
        /// Same source as OverdueLetterName1, but for letter number 3.
        /// </summary>
        public static string OverdueLetterName3
        {
            get
            {
                return TxCompanySettings._OverdueLetterName3;
            }
            set
            {
                TxCompanySettings._OverdueLetterName3 = value;
            }
        }

        /// <summary>
        /// Same source as OverdueLetterName1, but for letter number 4.
        /// </summary>
        public static string OverdueLetterName4
        {
            get
            {
                return TxCompanySettings._OverdueLetterName4;
            }
            set
            {
                TxCompanySettings._OverdueLetterName4 = value;
            }
        }

        //Customers(Genearal)
        public static bool EnforceCreditLimit
        {
            // Copied from TxCompany.bEnforceCreditLimit by LoadGeneralSetting.
            get
            {
                return TxCompanySettings._bEnforceCreditLimit;
            }
            set{
                TxCompanySettings._bEnforceCreditLimit = value;
            }
        }

        public static bool ShowParsedAddress
        {
            get
            {
                return TxCompanySettings._bShowParsedAddress;
            }
            set
            {
                TxCompanySettings._bShowParsedAddress = value;
            }
        }

        //Front Office
        public static bool QuickSearchAutoFill
        {
            get
            {
                return TxCompanySettings._bQuickSearchAutoFill;
            }
            set
            {
                TxCompanySettings._bQuickSearchAutoFill = value;
            }
        }
        /// <summary>
        /// Loaded from TxCompany.PrintInvoiceOrder; an int with no range check in this class.
        /// </summary>
        public static int InvoicePrintOrder
        {
            get
            {
                return TxCompanySettings._nInvoicePrintOrder;
            }
            set
            {
                TxCompanySettings._nInvoicePrintOrder = value;
            }
        }
        public static bool PrintBillingParam
        {
            get
            {
                return TxCompanySettings._bPrintBillingParam;
            }
            set
            {
                TxCompanySettings._bPrintBillingParam = value;
            }
        }

        /// <summary>
        /// Copied as text from TxCompany.TrackingUOM.
        /// </summary>
        public static string TrackingUOM
        {
            get
            {
                return TxCompanySettings._sTrackingUOM;
            }
            set
            {
                TxCompanySettings._sTrackingUOM = value;
            }
        }

        //Report
        public static bool PrintCompanyName
        {
            get
            {
                return TxCompanySettings._bPrintCompanyName;
            }
            set
            {
                TxCompanySettings._bPrintCompanyName = value;
            }
        }

        /// <summary>
        /// The following flags, down to AssetTransfer, read and write their fields directly and are
        /// all loaded in LoadGeneralSetting.
        /// </summary>
        public static bool EnforceGLAccount
        {
            get
            {
                return _EnforceGLAccount;
            }
            set
            {
                _EnforceGLAccount = value;
            }
        }

        public static bool DeferTaxes
        {
            get
            {
                return _DeferTaxes;
            }
            set
            {
                _DeferTaxes = value;
            }
        }

        public static bool DemurrageOnNonWorkingDays
        {
            get
            {
                return _DemurrageOnNonWorkingDays;
            }
            set
            {
                _DemurrageOnNonWorkingDays = value;
            }
        }

        public static bool GLbyInvoiceFacility
        {
            get
            {
                return _GLbyInvoiceFacility;
            }
            set
            {
                _GLbyInvoiceFacility = value;
            }
        }

        public static bool CreditMemo
        {
            get
            {
                return _CreditMemo;
            }
            set
            {
                _CreditMemo = value;
            }
        }

        public static bool AdjApproval
        {
            get
            {
                return _AdjApproval;
            }
            set
            {
                _AdjApproval = value;
            }
        }

        public static bool ValidateCalls
        {
            get
            {
                return _validateCalls;
            }
            set
            {
                _validateCalls = value;
            }
        }

        public static string ReinstateReason
        {
            get
            {
                return _reinstateReason;
            }
            set
            {
                _reinstateReason = value;
            }
        }

        /// <summary>
        /// Loaded from TxCompany.bWOMap; the source name differs from this property's.
        /// </summary>
        public static bool MaponWorkOrder
        {
            get
            {
                return _mapOnWorkOrder;
            }
            set
            {
                _mapOnWorkOrder = value;
            }
        }

        /// <summary>
        /// Loaded from TxCompany.bUseGoogleMap.
        /// </summary>
        public static bool UseGoogleMap
        {
            get
            {
                return _useGoogleMap;
            }
            set
            {
                _useGoogleMap = value;
            }
        }

        /// <summary>
        /// Backed by _notifyuser, which is loaded from TxCompany.bNotifyUser.
        /// </summary>
        public static bool NotifyUser
        {
            get
            {
                return _notifyuser;
            }
            set
            {
                _notifyuser = value;
            }
        }

        public static bool ShowRate
        {
            get
            {
                return _showrate;
            }
            set
            {
                _showrate = value;
            }
        }

        public static bool AssetTransfer
        {
            get
            {
                return _assettransfer;
            }
            set
            {
                _assettransfer = value;
            }
        }

        // ------ LEED Properties
        public static bool LEED
        {
            // Loaded from TxCompany.bLEED.
            get
            {
                return TxCompanySettings._bLEED;
            }
            set
            {
                TxCompanySettings._bLEED = value;
            }
        }

        // ------ VEGAS Properties
        public static bool VEGAS
        {
            // Loaded from TxCompany.bVEGAS into _bVegas.
            get
            {
                return TxCompanySettings._bVegas;
            }
            set
            {
                TxCompanySettings._bVegas = value;
            }
        }

        // ------ Reprint Reason
        public static bool ReprintReason
        {
            get
            {
                return TxCompanySettings._bReprintReason;
            }
            set
            {
                TxCompanySettings._bReprintReason = value;
            }
        }

        // ------ Zero Intercompany
        public static bool ZeroIntercompany
        {
            // The backing field is copied from TxCompany.NoZeroIntercompany as is, with no
            // negation, so this returns exactly that source value.
            get
            {
                return TxCompanySettings._bZeroIntercompany;
            }
            set
            {
                TxCompanySettings._bZeroIntercompany = value;
            }
        }

        /// <summary>
        /// Backed by _bForceFacility, which is loaded from TxCompany.ForceFacilitySelection.
        /// </summary>
        public static bool ForceFacilitySelection
        {
            get
            {
                return TxCompanySettings._bForceFacility;
            }
            set
            {
                TxCompanySettings._bForceFacility = value;
            }
        }

        // ------ Tendered Required
        public static bool TenderedRequired
        {
            get
            {
                return TxCompanySettings._bTenderedRequired;
            }
            set
            {
                TxCompanySettings._bTenderedRequired = value;
            }
        }

        // ------ Store CVV2
        public static bool StoreCVV2
        {
            // Only a flag copied from TxCompany.StoreCVV2; no card data is held in this class.
            get
            {
                return TxCompanySettings._bStoreCVV2;
            }
            set
            {
                TxCompanySettings._bStoreCVV2 = value;
            }
        }

        //------Print Prices on Tickets
        public static bool PrintPricesonTickets
        {
            get
            {
                return TxCompanySettings._bPrintPricesOnTickets;
            }
            set
            {
                TxCompanySettings._bPrintPricesOnTickets = value;
            }
        }

        //------Add Call to End of Route
        public static bool AddCalltoEndofRoute
        {
            get
            {
                return TxCompanySettings._bAddCalltoEndofRoute;
            }
            set
            {
                TxCompanySettings._bAddCalltoEndofRoute = value;
            }
        }

        //------Allow Changes on Held Tickets
        public static bool AllowChangesonHeldTickets
        {
            get
            {
                return TxCompanySettings._bAllowChgonHeldTickets;
            }
            set
            {
                TxCompanySettings._bAllowChgonHeldTickets = value;
            }
        }

        //------Allow Changes of Customer and Origin on Vehicle
        public static bool AllowCustOrigOnVehicle
        {
            get
            {
                return TxCompanySettings._bAllowCustOrigOnVehicle;
            }
            set
            {
                TxCompanySettings._bAllowCustOrigOnVehicle = value;
            }
        }

        //------Contamination
        public static bool ContdReadOnly
        {
            // Loaded from TxCompany.ContdReadOnly.
            get
            {
                return TxCompanySettings._bContdReadOnly;
            }
            set
            {
                TxCompanySettings._bContdReadOnly = value; 
            }
        }

        // ------ Auto update homepage
        public static bool AutoUpdateHomepage
        {
            get
            {
                return TxCompanySettings._bAutoUpdateHomepage;
            }
            set
            {
                TxCompanySettings._bAutoUpdateHomepage = value;
            }
        }

        //------Display message if negative balance
        public static bool WOShowMsg
        {
            get
            {
                return TxCompanySettings._bWOShowMsg;
            }
            set
            {
                TxCompanySettings._bWOShowMsg = value;
            }
        }

        //-----WONUMBER and TRACTIONNUMBER.
        public static string WONumber
        {
            // Setter and getter are declared in reverse order here, which changes nothing; the
            // getter returns the string made by WONumber.ToString() at load time.
            set
            {
                TxCompanySettings._WONumber = value;
            }
            get
            {
                return TxCompanySettings._WONumber;
            }
        }

        //-----Accounting Interface
        public static string AccountingApp
        {
            // Copied as text from TxCompany.AccountingApp, with AccountingFile loaded right after
            // it.
            set
            {
                TxCompanySettings._AccountingApp = value;
            }
            get
            {
                return TxCompanySettings._AccountingApp;
            }
        }

        public static string AccountingFile
        {
            set
            {
                TxCompanySettings._AccountingFile = value;
            }
            get
            {
                return TxCompanySettings._AccountingFile;
            }
        }
  
        // ----- Cash Tolerance
        public static decimal CashTolerance
        {
            // Backed by _cashTolerance; read together with CashToleranceType, which holds text
            // describing the tolerance.
            get { return _cashTolerance; }
            set { _cashTolerance = value; }
        }

        // ----- Cash Tolerance Type
        public static string CashToleranceType
        {
            get { return _cashType; }
            set { _cashType = value; }
        }

        // ------ Pay Terms
        public static int PayTerms
        {
            // An int copied from TxCompany.PayTerms.
            get { return _payTerms; }
            set { _payTerms = value; }
        }

        //Global Access to the GPS Folder
        public static string GPSFolder
        {
            // Copied from TxCompany.GPSFolder in LoadGeneralSetting, unlike HelpFolder, which has
            // its own loader.
            get { return _GPSFolder; }
            set { _GPSFolder = value; }
        }

        //Global Access to the Help Folder
        public static string HelpFolder
        {
            // Filled only by LoadHelpFolderSetting; when no HELPFOLDER row exists or its value is
            // DBNull, the field keeps its previous value, which is null before any successful
            // load.
            get { return _HelpFolder; }
            set { _HelpFolder = value; }
        }

        // ----- Warranty on Truck
        public static bool WarrantyOnTruck
        {
            get { return _bWarrantyOnTruck; }
            set { _bWarrantyOnTruck = value; }
        }

        // ----- Printer Name for Label
        public static string LabelPrinterName
        {
            // The label printer name and the label width, height, margin and language properties
            // below are all copied from TxCompany in LoadGeneralSetting.
            get { return _LabelPrinterName; }
            set { _LabelPrinterName = value; }
        }

        /// <summary>
        /// Auto-implemented; LoadGeneralSetting assigns MaxOdometer and MaxEngineHours through
        /// these properties instead of through named fields.
        /// </summary>
        public static int MaxOdometer { get; set; }
        public static decimal MaxEngineHours { get; set; }

        public static decimal LabelWidth
        {
            get { return _dLabelWidth; }
            set { _dLabelWidth = value; }
        }

        public static decimal LabelHeight
        {
            get { return _dLabelHeight; }
            set { _dLabelHeight = value; }
        }

        public static decimal LMargin
        {
            get { return _dLMargin; }
            set { _dLMargin = value; }
        }

        public static string LabelLanguage
        {
            get { return _labelLanguage; }
            set { _labelLanguage = value; }
        }

        // ----- Default Attachments folder
        public static string DefaultAttachmentsFolder
        {
            // Copied as text from TxCompany.DefaultAttachmentsFolder.
            get{ return _DefaultAttachmentsFolder; }
            set{ _DefaultAttachmentsFolder = value; }
        }

        // ----- Save Attach in the FMDB
        public static bool SaveAttachInDB
        {
            // Backed by _bAttachInDB, which is loaded from TxCompany.SaveAttachToDB.
            get { return _bAttachInDB; }
            set { _bAttachInDB = value; }
        }

        // ListView size
        public static int AttachSize
        {
            // Loaded from TxCompany.AttachmentSize.
            get { return _nAttachSize; }
            set { _nAttachSize = value; }
        }

        // ----- Cont. Rate Type
        public static int ContRateType
        {
            // An int copied from TxCompany.ContRateType.
            get { return _nContRateType; }
            set { _nContRateType = value; }
        }

        // ------- Note para Posting
        public static string Note
        {
            // Copied from TxCompany.Note.
            get { return _note; }
            set { _note = value; }
        }

        // ------- RSI #
        public static string RSINumb
        {
            get { return _rsiNumb; }
            set { _rsiNumb = value; }
        }

         // Warning Qty
        public static decimal qtyWarning
        {
            // Loaded from TxCompany.QtyWarn; the lower-case name stands as declared.
            get { return _dQtyWarning; }
            set { _dQtyWarning = value; }
        }
 
         // Stop Qty
        public static decimal qtyStop
        {
            // Loaded from TxCompany.QtyStop.
            get { return _dQtyStop; }
            set { _dQtyStop = value; }
        }
        #region 

        // Aging Days 30
        public static int Days30
        {
            // After LoadAgingSetting this is never zero when any of the first four aging values
            // was zero in storage, because in that case all five are reset to their defaults.
            get { return _iDays30; }
            set { _iDays30 = value; }
        }

        // Aging Days 60
        public static int Days60
        {
            get { return _iDays60; }
            set { _iDays60 = value; }
        }

        // Aging Days 90
        public static int Days90
        {
            get { return _iDays90; }
            set { _iDays90 = value; }
        }

        // Aging Days 120
        public static int Days120
        {
            get { return _iDays120; }
            set { _iDays120 = value; }
        }

        // Aging Days 150
        public static int Days150
        {
            // Not part of the zero check in LoadAgingSetting, so a stored 0 here is kept when the
            // other four are non-zero, and a stored non-zero value is replaced with 150 whenever
            // the check fires.
            get { return _iDays150; }
            set { _iDays150 = value; }
        }

        #endregion

        #region // Email

        /// <summary>
        /// The mail-server properties below hold whatever LoadEmailSetting read from the MailServer
        /// row for the logged-in company.
        /// </summary>
        public static string EmailServer
        {
            get { return _EmailServer; }
            set { _EmailServer = value; }
        }

        public static string EmailPort
        {
            // The port is kept as text exactly as ToString rendered the MAILSERVER_PORT column.
            get { return _EmailPort; }
            set { _EmailPort = value; }
        }

        public static string EmailUser
        {
            get { return _EmailUser; }
            set { _EmailUser = value; }
        }

        public static string EmailPassword
        {
            // Returns the decoded password when the stored value was in the wrapped form, or the
            // value as read otherwise.
            get { return _EmailPassword; }
            set { _EmailPassword = value; }
        }

        public static string EmailPOP3
        {
            get { return _EmailPOP3; }
            set { _EmailPOP3 = value; }
        }

        public static byte EmailAuthType
        {
            // A byte code read from MAILSERVER_AUTH; its meaning is not interpreted in this class.
            get { return _EmailAuthType; }
            set { _EmailAuthType = value; }
        }

        public static bool EmailReplyTo
        {
            get { return _EmailReplyTo; }
            set { _EmailReplyTo = value; }
        }

        public static bool EmailSSL
        {
            get { return _EmailSSL; }
            set { _EmailSSL = value; }
        }

        public static bool EmailUserAddress
        {
            get { return _EmailUserAddress; }
            set { _EmailUserAddress = value; }
        }


        #endregion

        #region //MOB

        public static string MOBServer
        {
            // The MOB properties are filled by LoadMOBSetting from a new TxMOBSetup object.
            get { return _MOBServer; }
            set { _MOBServer = value; }
        }

        public static string MOBUser
        {
            get { return _MOBUser; }
            set { _MOBUser = value; }
        }


        public static string MOBPassword
        {
            get { return _MOBPassword; }
            set { _MOBPassword = value; }
        }

        public static string MOBPort
        {
            // Text form of TxMOBSetup.Port.
            get { return _MOBPort; }
            set { _MOBPort = value; }
        }

        #endregion

        // ------  LM03
        public static DataView LM03
        {
            // Returns the shared DataView itself, so a change a caller makes to its rows or filter
            // is visible to every other caller until the next reload replaces it.
            get { return TxCompanySettings._dv_LM03; }
            set { TxCompanySettings._dv_LM03= value; }
        }


        // Repair Reason
        public static string RepairReason
        {
            // Copied from TxCompany.RepairReason, with RepairClass and RepairSite loaded in the
            // same method.
            get { return _repairReason; }
            set { _repairReason = value; }

        }

        // USDOT
        public static string USDOT
        {
            // Copied as text from TxCompany.USDOT.
            get { return _USDOT; }
            set { _USDOT = value; }

        }

        public static string RepairClass
        {
            get { return _repairClass; }
            set { _repairClass = value; }

        }

        public static string RepairSite
        {
            get { return _repairSite; }
            set { _repairSite = value; }

        }

        public static int RepairConsumableType
        {
            // An int copied from TxCompany.RepairConsumableType.
            get { return _contype; }
            set { _contype = value; }

        }

        public static decimal RepairConsumableAmount
        {
            // A decimal copied unchanged from TxCompany.RepairConsumableAmount.
            get { return _conamt; }
            set { _conamt = value; }

        }

        public static bool RepairConsumableUse
        {
            get { return _conuse; }
            set { _conuse = value; }

        }

        // Repair Order
        public static bool RepairOrderLaborTimeSpan
        {
            // Backed by _ROLaborTimeSpan, which is loaded from TxCompany.RepairOrderTimeSpan.
            get { return _ROLaborTimeSpan; }
            set { _ROLaborTimeSpan = value; }

        }

        public static bool UseTimesForDowntime
        {
            // Loaded from TxCompany.UseTimeForDownTime.
            get { return _useTimesForDowntime; }
            set { _useTimesForDowntime = value; }

        }
        public static bool ShowPartSubsystem
        {
            get { return _ShowPartSubsystem; }
            set { _ShowPartSubsystem = value; }

        }

        public static bool ScheduleCallInsFromServiceCalls
        {
            // Copied from TxCompany.ScheduleCallInsFromServiceCalls.
            get { return _scheduleCallInsFromServiceCalls; }
            set { _scheduleCallInsFromServiceCalls = value; }

        }

        public static bool EmailRSToDriver
        {
            // Loaded from TxCompany.EmailRSToDriver.
            get { return _emailRStoDriver; }
            set { _emailRStoDriver = value; }

        }

        //online transfer settings
        public static string TransferURL
        {
            // Read from the Transfer_URL parameter of the logged-in company's TxProgramSetup.
            get { return _transferURL; }
            set { _transferURL = value; }
        }

        public static string TransferKey
        {
            get { return _transferKey; }
            set { _transferKey = value; }
        }

        public static string TransferProxyAddress
        {
            get { return _transferProxyAddress; }
            set { _transferProxyAddress = value; }
        }

        public static string TransferProxyPort
        {
            get { return _transferProxyPort; }
            set { _transferProxyPort = value; }
        }

        public static string TransferProxyUsername
        {
            get { return _transferProxyUsername; }
            set { _transferProxyUsername = value; }
        }

        public static string TransferProxyPassword
        {
            // Backed by _transferPassword, which holds the Transfer_ProxyPassword parameter as
            // returned by GetStringParameter; no decoding happens here.
            get { return _transferPassword; }
            set { _transferPassword = value; }
        }

        //OA Adjustment
        public static string OAAdjType
        {
            // Copied from TxCompany.OAAdjType.
            get { return _strOAAdjType; }
            set { _strOAAdjType = value; }
        }

        //No Service Advance days
        public static int NoServiceAdvDays
        {
            // An int copied from TxCompany.NoServiceAdvDays.
            get { return _iNoServiceAdvDays; }
            set { _iNoServiceAdvDays = value; }
        }

        //No job After
        public static string NoJobAfter
        {
            // Returns an empty string when the stored value was "0"; any other stored value,
            // including null, is returned as loaded.
            get { return _noJobAfter; }
            set { _noJobAfter = value; }
        }

        //Sync Interval
        public static int SyncInterval
        {
            // An int copied from TxCompany.SyncInterval.
            get { return _iSyncInterval; }
            set { _iSyncInterval = value; }
        }

        #region Credit Card Processing Fee
        public static bool CreditCardProcessingFeeApplyToNewCustomers
        {
            // Loaded from TxCompany.CreditcardProcessingFeeApplyToNewCustomers, whose spelling
            // differs from this property's.
            get { return _ccProcessingFeeApplyToNewCustomers; }
            set { _ccProcessingFeeApplyToNewCustomers = value; }
        }

        public static string CreditCardProcessingFeeAdjustmentReason
        {
            get { return _ccProcessingFeeAdjustmentReason; }
            set { _ccProcessingFeeAdjustmentReason = value; }
        }

        public static string CreditCardProcessingFeeGLAccount
        {
            get { return _ccProcessingFeeGLAccount; }
            set { _ccProcessingFeeGLAccount = value; }
        }

        public static decimal CreditCardProcessingFeeRate
        {
            // A decimal copied unchanged from TxCompany.CreditCardProcessingFeeRate; this class
            // applies no scaling or rounding.
            get { return _ccProcessingFeeRate; }
            set { _ccProcessingFeeRate = value; }
        }

        public static string CreditCardProcessingFeeDescription
        {
            get { return _ccProcessingFeeDescription; }
            set { _ccProcessingFeeDescription = value; }
        }

        // Route Optimization
        public static string RouteOptimizationExportFolder { get; set; }

        /// <summary>
        /// These route-optimization properties are auto-implemented and are set through the
        /// properties themselves in LoadGeneralSetting.
        /// </summary>
        public static string RouteOptimizationImportFolder { get; set; }

        public static string RouteOptimizationUrl { get; set; }

        public static string RouteOptimizationUsername { get; set; }

        public static string RouteOptimizationPassword { get; set; }

        /// <summary>
        /// Holds the value taken from TxCompany.RouteOptimizationInterface with no conversion.
        /// </summary>
        public static Routing.Optimization.RouteOptimizationInterface RouteOptimizationInterface { get; set; }

        public static string RouteOptimizationApiKey { get; set; }
        #endregion



        #endregion

        #region Public Shared Methods

        /// <summary>
        /// Runs every loader in sequence. Each one writes its own set of fields and reads none
        /// written by the others, so the order mainly decides which fields are already refreshed if
        /// a loader throws. An exception stops the sequence, and the fields of later loaders keep
        /// their earlier values.
        /// </summary>
        public static void LoadCompanySettings()
        {
            // Goes first and sets most of the fields from one TxCompany object.
            LoadGeneralSetting();
            // May write default aging days back to the program setup, so calling this method can
            // change stored data, not only read it.
            LoadAgingSetting();
            // May also rewrite the stored mail password into the wrapped form.
            LoadEmailSetting();
            LoadMOBSetting();
            LoadDisposalSetting();
            // The returned folder string is discarded here; the method's side effect on
            // _HelpFolder is what matters.
            LoadHelpFolderSetting();
            LoadOverdueLetterName();
            LoadOnlineTransferSetting();
        }

        #endregion

        #region Private Shared Method

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal. For example,
        /// AB'C becomes AB''C. A null input returns null, and when that null is concatenated into a
        /// query string C# treats it as empty, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies values field by field from one TxCompany object, with a few name changes and one
        /// value mapping for NoJobAfter. It runs no queries of its own beyond whatever the
        /// TxCompany construction does.
        /// </summary>
        private static void LoadGeneralSetting()
        {
            // A single TxCompany instance supplies every value below, so all these fields reflect
            // one snapshot taken when the object was built.
            TxCompany txC = new TxCompany(true, true);

            _bAutoUpdateSiteInfo = txC.bAutoUpdateSiteInfo;
            _bPrintStateNameCapital = txC.bPrintStateNameCapital;
            _bChargeInterest = txC.bChargeInterest;
            _strDefaultInterestCode = txC.DefaultInterestCode;
            _defaultInterestRate = txC.DefaultInterestRate;
            _bOverdueLetter = txC.bOverdueLetter;
            _bAttachDisposalImageToInvoiceDefault=txC.bAttachDisposalImageToInvoiceDefault;

            _bAttachOverdueLetter= txC.bAttachOverdueLetter;
            _AttachFolderOverdueLetter= txC.AttachFolderOverdueLetter;

            _bEnforceCreditLimit = txC.bEnforceCreditLimit;
            _bShowParsedAddress = txC.bShowParsedAddress;
            _bQuickSearchAutoFill = txC.bQuickSearchAutoFill;
            _nInvoicePrintOrder = txC.PrintInvoiceOrder;
            _bPrintBillingParam = txC.PrintBillingParam;
            _sTrackingUOM = txC.TrackingUOM;
            _bPrintCompanyName = txC.bPrintCompanyName;
            _EnforceGLAccount = txC.EnforceGLAccount;
            _DeferTaxes = txC.DeferTaxes;
            _DemurrageOnNonWorkingDays = txC.DemurrageOnNonWorkingDays;
            _GLbyInvoiceFacility = txC.GLbyInvoiceFacility;
            _CreditMemo = txC.CreditMemo;
            _AdjApproval = txC.AdjApproval;
            _reinstateReason = txC.ReinstateReason;
            _mapOnWorkOrder = txC.bWOMap;
            _useGoogleMap = txC.bUseGoogleMap;
            _notifyuser = txC.bNotifyUser;
            _showrate = txC.bShowRate;
            _assettransfer = txC.bAssetTransfer;

            _bLEED = txC.bLEED;
            _bVegas = txC.bVEGAS;
            _bReprintReason = txC.bReprintReason;
            _bAutoUpdateHomepage = txC.bAutoUpdateHomepage;

            _bWOShowMsg = txC.bWOShowMsg;
            // Stored as text whatever the source type is, so the WONumber property always hands
            // back a string.
            _WONumber = txC.WONumber.ToString();

            _AccountingApp = txC.AccountingApp;
            _AccountingFile = txC.AccountingFile;

            _GPSFolder = txC.GPSFolder;

            _cashTolerance = txC.CashTolerance;
            _cashType = txC.CashToleranceType;

            _payTerms = txC.PayTerms;

            _bWarrantyOnTruck = txC.WarrantyOnTruck;

            _LabelPrinterName = txC.LabelPrinterName;
            // Assigned through the auto-implemented properties, since MaxOdometer and
            // MaxEngineHours have no named backing fields.
            MaxOdometer = txC.MaxOdometer;
            MaxEngineHours = txC.MaxEngineHours;
            _dLabelHeight = txC.LabelHeight;
            _dLabelWidth = txC.LabelWidth;
            _dLMargin = txC.LMargin;
            _labelLanguage = txC.LabelLanguage;

            _DefaultAttachmentsFolder = txC.DefaultAttachmentsFolder;
            _bAttachInDB = txC.SaveAttachToDB;
            _nAttachSize = txC.AttachmentSize;
            _nContRateType = txC.ContRateType;
            _note = txC.Note;
            _rsiNumb = txC.RSINumb;
            _repairReason = txC.RepairReason;
            _USDOT = txC.USDOT;
            _repairClass = txC.RepairClass;
            _repairSite = txC.RepairSite;

            _validateCalls = txC.ValidateCalls;
            _contype = txC.RepairConsumableType;
            _conamt = txC.RepairConsumableAmount;
            _conuse = txC.RepairConsumableUse;

            _ROLaborTimeSpan = txC.RepairOrderTimeSpan;

            _useTimesForDowntime = txC.UseTimeForDownTime;
            _ShowPartSubsystem = txC.ShowPartSubsystem;

            _dQtyWarning = txC.QtyWarn;
            _dQtyStop = txC.QtyStop;

            _scheduleCallInsFromServiceCalls = txC.ScheduleCallInsFromServiceCalls;
            _emailRStoDriver = txC.EmailRSToDriver;

            // Copied from NoZeroIntercompany as is, without negation, into the field behind
            // ZeroIntercompany.
            _bZeroIntercompany = txC.NoZeroIntercompany;

            _bPrintPricesOnTickets = txC.PrintPricesOnTickets;

            _bTenderedRequired = txC.TenderedRequired;
            _bStoreCVV2 = txC.StoreCVV2;

            _strOAAdjType = txC.OAAdjType;

            _iNoServiceAdvDays = txC.NoServiceAdvDays;
            // Maps only the exact string "0" to an empty string. For example, "0" becomes "",
            // while a value such as "5" or null is copied unchanged.
            _noJobAfter = txC.NoJobAfter == "0" ? "" : txC.NoJobAfter;

            _manualInvoiceSurchargeAdj = txC.ManualInvSurchargeAdj;

            //Route Optimization
            RouteOptimizationExportFolder = txC.RouteOptimizationExportFolder;
            RouteOptimizationImportFolder = txC.RouteOptimizationImportFolder;
            RouteOptimizationUrl = txC.RouteOptimizationUrl;
            RouteOptimizationUsername = txC.RouteOptimizationUsername;
            RouteOptimizationPassword = txC.RouteOptimizationPassword;
            RouteOptimizationApiKey = txC.RouteOptimizationApiKey;
            // Copies the interface value as is; no instance is created here.
            RouteOptimizationInterface = txC.RouteOptimizationInterface;

            // Add Call To End Of Route
            _bAddCalltoEndofRoute = txC.AddCallToEndOfRoute;

            // Allow Changes on Held Tickets
            _bAllowChgonHeldTickets = txC.AllowChangesonHeldTickets;

            // Allow Changes on Vehicle
            _bAllowCustOrigOnVehicle = txC.AllowCustOrigOnVehicle;

            // Contamination
            _bContdReadOnly = txC.ContdReadOnly;

            // ForceFacility
            _bForceFacility = txC.ForceFacilitySelection;

            // CC Processing Fee
            _ccProcessingFeeApplyToNewCustomers = txC.CreditcardProcessingFeeApplyToNewCustomers;
            _ccProcessingFeeAdjustmentReason = txC.CreditCardProcessingFeeAdjustmentReason;
            _ccProcessingFeeGLAccount = txC.CreditCardProcessingFeeGLAccount;
            _ccProcessingFeeDescription = txC.CreditCardProcessingFeeDescription;
            // The rate is copied last among the fee values and is not checked for range.
            _ccProcessingFeeRate = txC.CreditCardProcessingFeeRate;


            //Online sync interval
            _iSyncInterval = txC.SyncInterval;
        }

        /// <summary>
        /// Public and returns the folder, unlike the other loaders. It returns the TRUXSYS_VALUE of
        /// the first HELPFOLDER row as text, and stores it in _HelpFolder, when that value is not
        /// DBNull. Otherwise it returns an empty string and leaves _HelpFolder unchanged.
        /// </summary>
        public static string LoadHelpFolderSetting()
        {
            // Connects to the DATA database using the static User credentials.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            // The key is a fixed literal with no company filter, so every company reads the same
            // HELPFOLDER row.
            DataView dv = db.GetDataView("SELECT * FROM TRUXSYS WHERE TRUXSYS_KEY = 'HELPFOLDER'", "TBL");

            // With no matching row, the method falls through to return an empty string.
            if (dv.Count > 0)
            {
                // A DBNull value counts the same as a missing row: nothing is stored and an empty
                // string is returned.
                if (dv[0]["TRUXSYS_VALUE"] != System.DBNull.Value)
                {
                    DataRowView drSetting = dv[0];
                    // Only the first row is used if several rows share the key.
                    _HelpFolder = drSetting["TRUXSYS_VALUE"].ToString();

                    return _HelpFolder;
                }
            }

            // An empty string here, rather than null, lets callers use the result directly without
            // a null check.
            return "";
        }

        /// <summary>
        /// Runs one query per letter number, 1 to 4, against OVERDUELETTERNAME for the logged-in
        /// company. Each result is stored through ToString, so a missing row yields an empty string
        /// because the query batch selects '' in that case.
        /// </summary>
        private static void LoadOverdueLetterName()
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            // The T-SQL batch tests for the row with IF EXISTS and then selects either its
            // OVERDUELETTER_NAME or '', so one value comes back whether or not the row exists. The
            // company code is escaped in both places it appears.
            _OverdueLetterName1= db.ExecuteScalar("if(exists(Select * from OVERDUELETTERNAME where OVERDUELETTER_NUM=1 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "')) Select OVERDUELETTER_NAME from OVERDUELETTERNAME where OVERDUELETTER_NUM=1 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "' else select ''").ToString();
            _OverdueLetterName2 = db.ExecuteScalar("if(exists(Select * from OVERDUELETTERNAME where OVERDUELETTER_NUM=2 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "')) Select OVERDUELETTER_NAME from OVERDUELETTERNAME where OVERDUELETTER_NUM=2 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "' else select ''").ToString();
            _OverdueLetterName3 = db.ExecuteScalar("if(exists(Select * from OVERDUELETTERNAME where OVERDUELETTER_NUM=3 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "')) Select OVERDUELETTER_NAME from OVERDUELETTERNAME where OVERDUELETTER_NUM=3 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "' else select ''").ToString();
            _OverdueLetterName4 = db.ExecuteScalar("if(exists(Select * from OVERDUELETTERNAME where OVERDUELETTER_NUM=4 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "')) Select OVERDUELETTER_NAME from OVERDUELETTERNAME where OVERDUELETTER_NUM=4 and OVERDUELETTER_COMPANY='" + EscapeSql(User.strLoggedInCompanyCode) + "' else select ''").ToString();
        }
        #region

        /// <summary>
        /// Reads the five aging thresholds from TxProgramSetup for the logged-in company. If any of
        /// the 30, 60, 90 or 120 values is zero, it writes all five defaults back to the setup,
        /// saves it, and uses the defaults in memory.
        /// </summary>
        private static void LoadAgingSetting()
        {
            TxProgramSetup objSetup = new TxProgramSetup();
            // LoadSettings must run before GetIntParameter so the parameters belong to the
            // logged-in company.
            objSetup.LoadSettings(User.strLoggedInCompanyCode);

            // These locals are the defaults, both written to storage and assigned to the fields
            // when the zero check fires.
            int days30 = 30;
            int days60 = 60;
            int days90 = 90;
            int days120 = 120;
            int days150 = 150;
            
            _iDays30 = objSetup.GetIntParameter(TxProgramSetup.Parameter.OverdueLetterAging30);
            _iDays60 = objSetup.GetIntParameter(TxProgramSetup.Parameter.OverdueLetterAging60);
            _iDays90 = objSetup.GetIntParameter(TxProgramSetup.Parameter.OverdueLetterAging90);
            _iDays120= objSetup.GetIntParameter(TxProgramSetup.Parameter.OverdueLetterAging120);
            _iDays150= objSetup.GetIntParameter(TxProgramSetup.Parameter.OverdueLetterAging150);

            // For example, stored values 30, 0, 90, 120, 180 make the check true, so all five
            // become 30, 60, 90, 120, 150, and 180 is replaced. Stored values 30, 60, 90, 120, 0
            // leave the check false, so Days150 stays 0.
            if (_iDays30==0 || _iDays60==0 || _iDays90==0||_iDays120==0)
            {
                objSetup.ChangeParameter(TxProgramSetup.Parameter.OverdueLetterAging30, days30.ToString());
                objSetup.ChangeParameter(TxProgramSetup.Parameter.OverdueLetterAging60, days60.ToString());
                objSetup.ChangeParameter(TxProgramSetup.Parameter.OverdueLetterAging90, days90.ToString());
                objSetup.ChangeParameter(TxProgramSetup.Parameter.OverdueLetterAging120, days120.ToString());
                objSetup.ChangeParameter(TxProgramSetup.Parameter.OverdueLetterAging150, days150.ToString());
                // Saves the changed parameters for the same company code used to load them, so the
                // defaults are kept for later runs.
                objSetup.SaveSetup(User.strLoggedInCompanyCode);
                // The fields are set from the defaults directly, without reading the setup again.
                _iDays30 = days30;
                _iDays60 = days60;
                _iDays90 = days90;
                _iDays120 = days120;
                _iDays150 = days150;
            }

        }

        #endregion

        #region // Email

        /// <summary>
        /// Reads the MailServer row for the logged-in company and copies its columns into the email
        /// fields. It also handles the stored password, which is either plain or wrapped as *** +
        /// encoded value + ***. A plain password is encoded and written back to the table; a
        /// wrapped one is unwrapped and decoded for use in memory.
        /// </summary>
        private static void LoadEmailSetting()
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            // The company code is escaped before it is placed inside the quoted literal.
            DataView dv = db.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + EscapeSql(User.strLoggedInCompanyCode) + "'", "MailServer");

            // When no row exists, none of the email fields is touched.
            if (dv.Count > 0)
            {
                // Only the first row is used if the company has several.
                DataRowView drSetting = dv[0];

                _EmailServer = drSetting["MAILSERVER_ADDRESS"].ToString();
                _EmailPort = drSetting["MAILSERVER_PORT"].ToString();
                _EmailUser = drSetting["MAILSERVER_USER"].ToString();
                _EmailPassword = drSetting["MAILSERVER_PASS"].ToString();
                // An empty password is left as is and is neither encoded nor rewritten.
                if (_EmailPassword.Length > 0)
                {
                    // The rewrite branch runs for every non-empty value except one that is at
                    // least six characters long and starts with ***. Such a value goes to the else
                    // branch for decoding. After a rewrite, _EmailPassword still holds the plain
                    // text just read, and only the stored value changes.
                    if (_EmailPassword.Length < 6 ||
                        !((_EmailPassword.Substring(0, 3).Equals("***") ||
                           _EmailPassword.Substring(_EmailPassword.Length - 2).Equals("***"))))
                    {
                        // The password is not encrypted.
                        db.ExcuteSqlNonQuery("update MailServer set MAILSERVER_PASS = '***" + EscapeSql(UserPassword.EncodeUserPassword(_EmailPassword)) + "***' WHERE MailServer_COMP ='" + EscapeSql(User.strLoggedInCompanyCode) + "'");
                    }
                    else
                    {
                        // Drops three characters from each end and decodes the middle. For
                        // example, a stored value of eight characters, ***xy***, gives
                        // Substring(3, 2), which is xy, and that is passed to DecodeUserPassword.
                        _EmailPassword = UserPassword.DecodeUserPassword(_EmailPassword.Substring(3, _EmailPassword.Length - 6));
                    }
                }
                // MAILSERVER_POP3 is read through ToString, so a DBNull becomes an empty string
                // rather than null.
                _EmailPOP3 = drSetting["MAILSERVER_POP3"].ToString();
                // These four columns are unboxed with direct casts, so each value must already be
                // a byte or bool. A DBNull or another type throws InvalidCastException, which ends
                // LoadCompanySettings before the later loaders run.
                _EmailAuthType = (byte)drSetting["MAILSERVER_AUTH"];
                _EmailReplyTo = (bool)drSetting["MAILSERVER_USERREPLY"];
                _EmailSSL = (bool)drSetting["MAILSERVER_SSL"];
                _EmailUserAddress = (bool)drSetting["MAILSERVER_USERADDRESS"];
            }
        }

        #endregion

        #region // MOB
        /// <summary>
        /// Copies four values from a new TxMOBSetup object. The port becomes text, and the others
        /// are assigned as returned.
        /// </summary>
        private static void LoadMOBSetting()
        {
            TxMOBSetup objMOB = new TxMOBSetup();
            _MOBUser = objMOB.UserId;
            _MOBServer = objMOB.Server;
            _MOBPassword = objMOB.Password;
            // The port is turned into text with ToString, so MOBPort is a string even though the
            // source is not.
            _MOBPort = objMOB.Port.ToString();
        }

        // Load LM03

        private static void LoadDisposalSetting()
        {
            // Unlike the other loaders, this one connects to the COMP database instead of the DATA
            // database.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            // Reads every row of LM03 with no company filter; the new DataView replaces the shared
            // reference returned by the LM03 property.
            _dv_LM03 = db.GetDataView("SELECT * FROM LM03", "LM03");

        }

        #endregion

        /// <summary>
        /// Loads the logged-in company's TxProgramSetup and copies six string parameters into the
        /// transfer fields; nothing is written back.
        /// </summary>
        private static void LoadOnlineTransferSetting()
        {
            TxProgramSetup objSetup = new TxProgramSetup();
            // The setup is loaded for the logged-in company before any GetStringParameter call, so
            // all six values belong to that company.
            objSetup.LoadSettings(User.strLoggedInCompanyCode);
            _transferURL = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_URL);
            _transferKey = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_Key);
            _transferProxyAddress = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_ProxyAddress);
            _transferProxyPort = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_ProxyPort);
            _transferProxyUsername = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_ProxyUser);
            // The proxy password parameter is stored as returned, with no decoding, unlike the
            // mail password.
            _transferPassword = objSetup.GetStringParameter(TxProgramSetup.Parameter.Transfer_ProxyPassword);
        }

    #endregion
    }
}
