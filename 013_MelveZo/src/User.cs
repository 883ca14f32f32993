using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;

namespace MelveZo
{
    /// <summary>
    /// Session state of the logged-in user and company, shared by every part of the program.
    /// The login (desktop main window, web service base) fills it.
    /// </summary>
    public static class User
    {
        #region Nested types
        public enum SoftwareType
        {
            Haul_iT = 1,
            Weigh_iT = 2,
            Manage_iT = 3
        }

        public enum SystemSelection
        {
            HaulIt = 1,
            CanHaulIt = 2
        }

        /// <summary>
        /// Values of iHaulIt: 1 HaulIt, 2 any other company, 3 intercompany.
        /// </summary>
        public static class ProductLevel
        {
            public const int HAULIT = 1;
            public const int WEIGHIT = 2;
            public const int INTERCOMPANY = 3;
        }
        #endregion

        #region Login and databases
        public static string strUserId = "";
        public static string strPassWord = "";
        public static string strServer = "";
        public static string strDataBase_COMP = "";
        public static string strDataBase_DATA = "MELTEREN_DATA";
        public static string strConnection_DATA = "";
        public static string strConnection_COMP = "";
        public static bool bUseSSPISecurity = false;
        public static string strLoggedInCompanyCode = "";
        public static string strLoggedInCompanyName = "";
        public static string sCompanyType = "";
        public static string sTerminalID = "";
        public static string NTDomain = "";
        public static string LogonServer = "";
        public static string MELTEREN_USER = "";
        public static string UserProfileID = "";
        public static string EP = "";
        public static string CompanyFolder = "";
        public static string MelterenWorkingDir = "";
        public static string strTempFolder = "";
        public static string strTimeOut = "30";
        public static string strSMTP = "";
        public static string strGoogleAPIKey = "";
        public static string strGoogleClientKey = "";
        public static string sInfoproDataSource = "";
        public static string sInfoproPassword = "";
        public static string sInforproUserName = "";
        public static string sLibraryList = "";
        public static string IDSelectedReport = "";
        public static bool UserIsAdmin = false;
        public static bool bMelterenEmployee = false;
        public static bool IsTestCompany = false;
        public static DateTime PasswordChangeDate = DateTime.MinValue;
        public static int NumDaysBetweenPwdChange = 0;
        #endregion

        #region Product and licence
        /// <summary>
        /// 1 HaulIt, 2 any other company (see ProductLevel).
        /// </summary>
        public static int iHaulIt = 0;
        public static int iCompanyCoun = 0;
        public static int iVelsaVo = 0;
        public static int alviNor = 0;
        public static bool bNational = false;
        /// <summary>
        /// Last day the licence (DATEKEY) allows; MinValue until the login reads it.
        /// </summary>
        public static DateTime ExpirationDate = DateTime.MinValue;
        public static int MaxUsers = 0;
        public static int MaxAddVLicense = 0;
        public static bool bAndroid = false;
        public static bool bFleetMind = false;
        public static bool bOBC = false;
        public static bool bAirClic = false;
        public static bool bGoogleKey = false;
        public static bool AllowSalesModule = false;
        public static bool AllowAddressVerification = false;
        public static bool AddressVerificationDatabaseLoaded = false;
        public static bool bMapPointInstalled = false;
        public static int iMapPointVersion = 0;
        #endregion

        #region Settings
        public static bool bDisplayPricing = false;
        public static bool bTBAudit = false;
        public static bool OnLineStatus = true;
        public static bool UseCreditCardFormatVerification = false;
        public static bool InvoiceExportNewLayout = false;
        public static bool AllowToSendOutsideEmailInTruxdomain = false;
        public static bool _24HTimeEntry = false;
        public static int EmailThrottle = 0;
        public static int MaxOdomDaily = 0;
        public static decimal MaxHourDaily_CONT = 0.00M;
        public static decimal MaxHourDaily_TRUK = 0.00M;
        public static int[] AgingBuckets = new int[] { 30, 60, 90, 120 };
        public static Dictionary<int, EmailCredential> DocumentTypeEmailCredentials = new Dictionary<int, EmailCredential>();
        #endregion

        #region Screen state
        /// <summary>
        /// Window handle of the main window, which receives the command messages (WMessage).
        /// </summary>
        public static int MHandler = 0;
        public static int UserRptZoomLevel = 100;
        public static int CustSiteNotes_CustNo = 0;
        public static int CustSiteNotes_SiteNo = 0;
        public static int UnbilledCustFrom = 0;
        public static int UnbilledCustTo = 0;
        public static string sChangeReason = "";
        public static string CustomerChangeReason = "";
        public static string SiteChangeReason = "";
        public static string ServiceChangeReason = "";
        public static Dictionary<string, string> NotePopup = new Dictionary<string, string>();
        public static List<Thread> ReportViewerThreads = new List<Thread>();
        public static XmlDocument xmlDoc = new XmlDocument();
        public static XmlDocument xmlCode = new XmlDocument();
        public static XmlDocument xmlReport = new XmlDocument();
        public static XmlDocument xmlContextMenus = new XmlDocument();
        public static XmlDocument xmlTabSecurities = new XmlDocument();

        /// <summary>
        /// True on the user interface thread (the one whose forms installed the Windows Forms
        /// synchronization context); false on worker threads, in web services and before any
        /// window exists.
        /// </summary>
        public static bool IsMainThread
        {
            get { return SynchronizationContext.Current is System.Windows.Forms.WindowsFormsSynchronizationContext; }
        }
        #endregion

        #region Change reasons
        private static Dictionary<int, string> _changeReasonByCustomer = new Dictionary<int, string>();

        /// <summary>
        /// The change reason last given for the customer in this session, or "".
        /// </summary>
        public static string GetChangeReasonByCustomer(int iCust)
        {
            string reason;
            return _changeReasonByCustomer.TryGetValue(iCust, out reason) ? reason : "";
        }

        public static void UpdateChangeReaonByCustomer(int iCust, string reason)
        {
            _changeReasonByCustomer[iCust] = reason ?? "";
        }
        #endregion

        #region Load test capture
        /// <summary>
        /// The last statement of each kind, kept for the load test report.
        /// </summary>
        public static Dictionary<string, string> LoadTestScripts = new Dictionary<string, string>();

        public static void SetLoadTestScript(string name, string sql)
        {
            lock (LoadTestScripts)
                LoadTestScripts[name] = sql;
        }
        #endregion

        #region Licence
        /// <summary>
        /// A node with a "license" attribute (codes separated by commas: AN, FM, OBC, AIRCLIC, AV,
        /// GOOGLE, SALES) is accessible only when every named feature is licensed.
        /// </summary>
        public static bool IsAccessibleByLicense(XmlElement node)
        {
            string license = node.GetAttribute("license");
            foreach (string code in license.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                switch (code.Trim().ToUpper())
                {
                    case "AN": if (!bAndroid) return false; break;
                    case "FM": if (!bFleetMind) return false; break;
                    case "OBC": if (!bOBC) return false; break;
                    case "AIRCLIC": if (!bAirClic) return false; break;
                    case "AV": if (!AllowAddressVerification) return false; break;
                    case "GOOGLE": if (!bGoogleKey) return false; break;
                    case "SALES": if (!AllowSalesModule) return false; break;
                    default: return false;
                }
            }
            return true;
        }
        #endregion
    }
}
