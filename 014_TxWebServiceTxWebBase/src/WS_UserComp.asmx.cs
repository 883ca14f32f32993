/*
 * Exposes SOAP web methods that look up a user's companies and mobile menu IDs, company details,
 * week codes and online payment settings, and that check a user's password. Every method except
 * the two plumbing ones first calls the inherited IsAuthorized check and returns null (or false)
 * when it fails. The database methods then build a SQL string, passing caller text through
 * SqlEscape, and return the DataTable behind the DataView from db_Data or db_Company. Where a
 * login type letter is taken, 'H' and 'W' pick their own profile column and flag position, and any
 * other value falls through to the third. GetDefaultCompSetting reads the application's root
 * web.config appSettings instead of the database.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Configuration;
using System.Web.Security;
using TxObjects.Cryptography;
using System.Data;
using System.Data.SqlClient;

namespace TxWebService.TxWebBase
{
    /// <summary>
    /// Inherits VersionNumber, IsAuthorized, InitalizeCompDB, db_Data, db_Company and the token
    /// member bound by the SoapHeader attributes from TxWebBase; none of these are declared here.
    /// </summary>
    [WebService(Namespace = "http://services.example/", Description = "User Comp Web Service")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WS_UserComp : TxWebBase
    {

        #region web_Plumbing
        /// <summary>
        /// Echo method with no authorization check; a null argument concatenates as an empty
        /// string, so the result is "Hello World! ".
        /// </summary>
        [WebMethod]
        public string HelloWorld(string a)
        {
            return "Hello World! " + a;
        }

        /// <summary>
        /// Returns the base class's VersionNumber unchanged and, like HelloWorld, skips
        /// IsAuthorized.
        /// </summary>
        [WebMethod(Description = "Get current web service version number")]
        public string GetVersionNumber()
        {
            return VersionNumber;
        }

        #endregion


        #region GetCompByUserID()
        /// <summary>
        /// Each [SoapHeader("token")] attribute has ASP.NET fill the inherited token member from
        /// the incoming SOAP header before the method body runs.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get listing of Companies by User and Login Type.
        </summary>
        <param name='sUserId'>User ID [10 characters unpadded]</param>
        <param name='sType'>Login Type ['H' - HaulIT, 'W' - WeighIT, 'M' - MaintainIT]</param>
        <returns>Returns a list of Companies by User and Login Type.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>USERCOMP_USER</term><description>User ID [10 character User ID]</description></item>
        <item><term>USERCOMP_COMPANY</term><description>Company Code [2 characters]</description></item>
        <item><term>USERCOMP_PROFILE</term><description>Profile ID</description></item>
        <item><term>USERCOMP_COMBO</term><description>Company Code and Company Name</description></item>
        <item><term>TYPE</term><description>Login Type ['1' - HaulIT, '2' - WeighIT, '3' - MaintainIT]</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetCompByUserID(string sUserId, string sType)
        {
            // A failed check returns null rather than an empty table, so callers must handle a
            // null result.
            if (!IsAuthorized("~~"))
                return null;

            // The outer SELECT * wraps a derived table so the computed TYPE alias can be filtered
            // on in the outer WHERE.
            string sql = "SELECT * FROM ( SELECT USERCOMP.USERCOMP_USER, USERCOMP.USERCOMP_COMPANY, USERCOMP.USERCOMP_PROFILE, USERCOMP.USERCOMP_COMPANY + ' - ' + SY03.SY03_NAME AS USERCOMP_COMBO, ";
            // Picks one character of SY03_HWR as TYPE: 'H' takes the first, 'W' the second, and
            // any other value, including lowercase-insensitive 'M' or an unknown letter, takes the
            // third. A null sType throws on ToUpper before any query runs.
            if (sType.ToUpper().Equals("H"))
                sql += " LEFT(SY03.SY03_HWR,1)  ";
            else if (sType.ToUpper().Equals("W"))
                sql += " SUBSTRING(SY03.SY03_HWR,2,1) ";
            else
                sql += " SUBSTRING(SY03.SY03_HWR,3,1) ";


            // The user ID is the only caller value placed in this query; SqlEscape doubles its
            // quotes so it stays inside the string literal.
            sql += @"
            AS TYPE 
            FROM USERCOMP 
INNER JOIN SY03 ON USERCOMP.USERCOMP_COMPANY = SY03.SY03_CODE
WHERE USERCOMP_USER = '" + SqlEscape(sUserId) + "' AND ";

            // The profile column tested for NOT NULL follows the same letter choice as the flag
            // above, so a type letter always pairs flag position and profile column consistently.
            if (sType.ToUpper().Equals("H"))
                sql += " USERCOMP_PROFILE ";
            else if (sType.ToUpper().Equals("W"))
                sql += " USERCOMP_PROFILEW ";
            else
                sql += " USERCOMP_PROFILEM ";
            // Only companies whose chosen flag character is '1' survive. Example: SY03_HWR '101'
            // with sType "W" gives TYPE '0', so that company is dropped; with "H" it gives '1' and
            // is kept if USERCOMP_PROFILE is not null.
            sql += " IS NOT NULL )A WHERE A.TYPE = '1'";
            // The name "usercomp" is passed as the table name for the returned data.
            DataView dv = db_Data.GetDataView(sql, "usercomp");

            return dv.Table;
        }

        #endregion

        #region GetMobileMenuIDByUserComp()
        [WebMethod(Description = @"
        <summary>
        Get listing of Mobile Menu IDs by User for specified Company
        </summary>
        <param name='sUserId'>User ID [10 characters unpadded]</param>
        <param name='sComp'>Company Code [2 characters]</param>
        <param name='sLoginType'>Login Type ['H' - HaulIT, 'W' - WeighIT, 'M' - MaintainIT]</param>
        <returns>Returns list of Mobile Menu IDs by User for specified Company
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>PGMACC_MENUID</term><description>Mobile Menu ID</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetMobileMenuIDByUserComp(string sUserId, string sComp, string sLoginType)
        {
            if (!IsAuthorized("~~"))
                return null;

            // Menu IDs are limited to values above 110000, and the profile they must match comes
            // from a scalar subquery on USERCOMP.
            string sql = @"SELECT PGMACC_MENUID FROM PGMACC WHERE PGMACC_MENUID > 110000
and PGMACC_PROFILE = (select ";
            // Same letter choice as GetCompByUserID: 'H' uses USERCOMP_PROFILE, 'W'
            // USERCOMP_PROFILEW, anything else USERCOMP_PROFILEM.
            if (sLoginType.ToUpper().Equals("H"))
                sql += " USERCOMP_PROFILE ";
            else if (sLoginType.ToUpper().Equals("W"))
                sql += " USERCOMP_PROFILEW ";
            else
                sql += " USERCOMP_PROFILEM ";
            // The subquery must return at most one row for the user and company; if there is no
            // such row or the chosen profile column is null, the equality compares with NULL and
            // the result table is empty.
            sql += " from USERCOMP where USERCOMP_USER='" + SqlEscape(sUserId) + "' and USERCOMP_COMPANY='" + SqlEscape(sComp) + "')";
            DataView dv = db_Data.GetDataView(sql, "usercomp");

            return dv.Table;
        }

        #endregion

        #region ValidatePasswordForUser()
        [WebMethod(Description = @"
        <summary>
        Validate User's Password
        </summary>
        <param name='sUserId'>User ID [10 characters unpadded]</param>
        <param name='password'>Password</param>
        <returns>Returns 'True' if Password is valid, 'False' if invalid</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool ValidatePasswordForUser(string sUserId, string password)
        {
            // An unauthorized call returns false, the same value as a wrong password, so callers
            // cannot tell the two apart.
            if (!IsAuthorized("~~"))
                return false;

            // The library method takes the password first and the user ID second, the reverse of
            // this method's parameter order.
            return TxObjects.Cryptography.UserPassword.ValidatePasswordForUser(password, sUserId);
        }
        #endregion

        #region GetAssignUserForIssue()
        [WebMethod(Description = @"
        <summary>
         Get listing of Users for specified Company
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns a list of Users for specified company
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>USER_CODE</term><description>User ID [10 character User ID]</description></item>
        <item><term>USER_DESC</term><description>User Name</description></item>
        <item><term>USER_DISABLED</term><description>Active ['0' = Not Disabled, '1' = Disabled]</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetAssignUserForIssue(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            // DISTINCT collapses a user linked to the company more than once into one row. The
            // returned USER_DISABLED is 1 minus the stored flag, so a stored 0 comes back as 1 and
            // a stored 1 as 0. Results are sorted by that returned value, then by full name. The
            // company filter sits in the inner join's ON clause, which for an inner join narrows
            // rows the same way a WHERE clause would. One fixed user code is excluded.
            string sql = @"Select distinct C.USERCOMP_USER as USER_CODE, U.USER_FNAME+' '+U.USER_LNAME as USER_DESC, 1-U.USER_DISABLED  as USER_DISABLED 
from melteren_DATA.dbo.USERCOMP C 
inner join melteren_DATA.dbo.[USER] U on C.USERCOMP_COMPANY='" + SqlEscape(sLoginComp) + @"' and C.USERCOMP_USER=U.USER_CODE and USER_CODE !='MELTEREN_USER'
order by USER_DISABLED,USER_DESC";

            // The company code is the only caller value in this query and is quote-escaped by
            // SqlEscape.
            DataView dv = db_Data.GetDataView(sql, "user");
            return dv.Table;
        }
        #endregion

        #region GetWeekcode()
        [WebMethod(Description = @"
        <summary>
        Get Week Codes defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns Week Codes defined in Code Maintenance.
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>WEEKCODE_CODE</term><description>Week Code [2 characters]</description></item>
        <item><term>WEEKCODE_DESC</term><description>Week Code Description</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetWeekcode(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            // The first SELECT yields one '-1'/'None' row per WEEKCODE row, and UNION removes
            // duplicates, so exactly one 'None' row remains. If WEEKCODE is empty, no 'None' row
            // is produced either. UNION also gives no guaranteed row order.
            string sql = @"SELECT '-1' as WEEKCODE_CODE, 'None' as WEEKCODE_DESC FROM MELTEREN_DATA.dbo.WEEKCODE 
                                    union SELECT WEEKCODE_CODE, WEEKCODE_DESC FROM MELTEREN_DATA.dbo.WEEKCODE ";

            DataView dv = db_Data.GetDataView(sql, "weekcode");
            return dv.Table;
        }
        #endregion

        #region GetCompInfo()
        [WebMethod(Description = @"
        <summary>
        Get Company Info for specified Company.
        </summary>
        <param name='sCompCode'>Company Code [2 characters]</param>
        <returns>Returns Company Info for specified Company
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SY03_NAME</term><description>Company Name</description></item>
        <item><term>SY03_ADD1</term><description>Address Line 1</description></item>
        <item><term>SY03_ADD2</term><description>Address Line 2</description></item>
        <item><term>SY03_CITY</term><description>City</description></item>
        <item><term>SY03_STAT</term><description>State/Province</description></item>
        <item><term>SY03_PZIP</term><description>Postal/Zip Code</description></item>
        <item><term>SY03_COUN</term><description>Country Code [2 characters]</description></item>
        <item><term>SY03_PHON</term><description>Phone Number</description></item>
        <item><term>SY03_FAX</term><description>Fax Number</description></item>
        <item><term>SY03_EMAIL</term><description>Email Address</description></item>
        <item><term>SY03_WEBSITE</term><description>Website</description></item>
        <item><term>SY03_DEFC</term><description>Use Default City ['0' = Does Not Default, '1' = Defaults]</description></item>
        <item><term>SY03_DEFS</term><description>Use Default State ['0' = Does Not Default , '1' = Defaults]</description></item>
        <item><term>SY03_DEF1</term><description>Standard Distance Unit of Measure [2 characters]</description></item>
        <item><term>SY03_DEF2</term><description>Standard Fuel Unit of Measure [2 characters]</description></item>
        <item><term>SY03_DEF3</term><description>Standard Weight Unit of Measure [2 characters]</description></item>
        <item><term>SY03_DEF4</term><description>Default Tax Jurisdiction [2 characters]</description></item>
        <item><term>SY03_PRTNAME</term><description>Print Company Name on Invoices ['0' = Does Not Print, '1' = Prints]</description></item>
        <item><term>SY03_PRTSTATCAP</term><description>Print State name in Capitals ['0' = Does Not Print, '1' = Prints]</description></item>
        <item><term>SY03_CHGINTEREST</term><description>Charge Interest ['0' = Does Not Charge, '1' = Charge]</description></item>
        <item><term>SY03_CURR</term><description>Currency [Max 3 characters]</description></item>
        <item><term>SY03_PARSED</term><description>Use Parsed Address Fields ['0' = Does Not Parse, '1' = Parses]</description></item>
        <item><term>SY03_AUTOSITE</term><description>Automatically Update Site Information ['0' = Does Not Updates, '1' = Updates]</description></item>
        <item><term>SY03_BILLTO</term><description>Default Bill To Type [2 characters]</description></item>
        <item><term>SY03_REFN</term><description>External Reference</description></item>
        <item><term>SY03_VUOM</term><description>Volume UOM [2 characters]</description></item>
        <item><term>SY03_DEFPA</term><description>Default the Phone Number Area</description></item>
        <item><term>SY03_DEF5</term><description>Default Unit of Measure for Oil</description></item>
        <item><term>SY03_WOSHOWMSG</term><description>Show Work Order Message</description></item>
        <item><term>SY03_OVERDUELETTER</term><description>Overdue Letter default</description></item>
        <item><term>SY03_TUOM</term><description>Tracking Unit of Measure</description></item>
        <item><term>SY03_CHGCODE</term><description>Default Interest Charge Code [2 characters]</description></item>
        <item><term>SY03_CHGRATE</term><description>Default Interest Charge Rate</description></item>
        <item><term>SY03_REASON</term><description>Repair Reason</description></item>
        <item><term>SY03_CLASS</term><description>Repair Class</description></item>
        <item><term>SY03_SITE</term><description>Repair Site</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetCompInfo(string sCompCode)
        {
            if (!IsAuthorized("~~"))
                return null;

            // The four credit card processing fee columns are wrapped in isnull so null values
            // come back as 0.00 or an empty string instead of DBNull. An unknown company code
            // yields an empty table, not null.
            string sql = @"SELECT SY03_NAME,SY03_ADD1,SY03_ADD2,SY03_CITY,SY03_STAT,SY03_PZIP,SY03_COUN,SY03_PHON,SY03_FAX,SY03_EMAIL,
                            SY03_WEBSITE,SY03_DEFC,SY03_DEFS,SY03_DEF1,SY03_DEF2,SY03_DEF3,SY03_DEF4,SY03_PRTNAME,SY03_PRTSTATCAP,
                            SY03_CHGINTEREST,SY03_CURR,SY03_PARSED,SY03_AUTOSITE,SY03_BILLTO,SY03_REFN,SY03_VUOM,SY03_DEFPA,SY03_DEF5,
                            SY03_WOSHOWMSG,SY03_OVERDUELETTER,SY03_TUOM,SY03_CHGCODE,SY03_CHGRATE,SY03_REASON,SY03_CLASS,SY03_SITE,
                            isnull(sy03_ccprocfeerate,0.00) as sy03_ccprocfeerate, isnull(sy03_ccprocfeedesc,'') as sy03_ccprocfeedesc,
                            isnull(sy03_ccprocfeeglaccount,'') as sy03_ccprocfeeglaccount, isnull(sy03_ccprocfeeadjreason,'') as
                            sy03_ccprocfeeadjreason
                            FROM SY03 where SY03_CODE='" + SqlEscape(sCompCode) + "'";
            DataView dv = db_Data.GetDataView(sql, "compinfo");

            return dv.Table;

        }
        #endregion

        #region GetCompSetting()
        [WebMethod(Description = @"
        <summary>
        Get listing of Company level Online Payment settings
        </summary>
        <param name='sCompCode'>Company Code</param>
        <returns>
        Returns a list of  Company level Online Payment settings (Email Footer, Email Header,Footer,InvoicePeriod,My Account Page Description,My Invoices Page Description,My Profile Page Description,My Services Page Description)
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ONLINEPAYMENT_NAME</term><description>Name</description></item>
        <item><term>ONLINEPAYMENT_VALUE</term><description>Value</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetCompSetting(string sCompCode)
        {
            // Returns null when unauthorized; otherwise returns a table for the company database.
            if (!IsAuthorized("~~"))
                return null;

            // Must run before the query: it receives sCompCode and precedes the only use of
            // db_Company here. The SQL has no company filter, so which company's settings come
            // back depends on this call.
            InitalizeCompDB(sCompCode);
            string sql = "SELECT ONLINEPAYMENT_NAME,ONLINEPAYMENT_VALUE FROM ONLINEPAYMENT";
            DataView dv = db_Company.GetDataView(sql, "compsetting");
            return dv.Table;
        }
        #endregion

        #region GetDefaultCompSetting()
        [WebMethod(Description = @"
        <summary>
        Get listing of Server level Online Payment settings
        </summary>
        <returns>
        Returns a list of Server level Online Payment settings(Email Footer, Email Header,Footer,InvoicePeriod,My Account Page Description,My Tickets Page Description, My Invoices Page Description,My Profile Page Description,My Services Page Description)
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ONLINEPAYMENT_NAME</term><description>Name</description></item>
        <item><term>ONLINEPAYMENT_VALUE</term><description>Value</description></item>
        </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetDefaultCompSetting()
        {
            // Unauthorized calls get null; authorized calls always get a table, possibly with no
            // rows.
            if (!IsAuthorized("~~"))
                return null;

            // Builds an in-memory two-column name/value table shaped like GetCompSetting's result,
            // so callers can read both the same way.
            DataTable dt = new DataTable("compsetting");
            dt.Columns.Add("ONLINEPAYMENT_NAME", typeof(String));
            dt.Columns.Add("ONLINEPAYMENT_VALUE", typeof(String));

            // "~" opens the web.config at the application root.
            System.Configuration.Configuration rootWebConfig = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            // When appSettings holds no entries at all, the table is returned with its columns but
            // no rows.
            if (rootWebConfig.AppSettings.Settings.Count > 0)
            {
                // Each of these rows uses GetAppSetting, so a key missing from the config still
                // produces a row, with a null value rather than an error.
                dt.Rows.Add("WebAddress", GetAppSetting(rootWebConfig, "WebAddress"));
                dt.Rows.Add("SessionLife", GetAppSetting(rootWebConfig, "SessionLife"));
                dt.Rows.Add("CookieLife", GetAppSetting(rootWebConfig, "CookieLife"));
                dt.Rows.Add("InvoicePeriod", GetAppSetting(rootWebConfig, "InvoicePeriod"));
                dt.Rows.Add("DefaultDB", GetAppSetting(rootWebConfig, "DefaultDB"));
                dt.Rows.Add("Footer", GetAppSetting(rootWebConfig, "Footer"));
                dt.Rows.Add("My Account Page Description", GetAppSetting(rootWebConfig, "My Account Page Description"));
                dt.Rows.Add("My Profile Page Description", GetAppSetting(rootWebConfig, "My Profile Page Description"));
                dt.Rows.Add("My Invoices Page Description", GetAppSetting(rootWebConfig, "My Invoices Page Description"));
                dt.Rows.Add("My Tickets Page Description", GetAppSetting(rootWebConfig, "My Tickets Page Description"));
                dt.Rows.Add("My Disposal Tickets Page Description", GetAppSetting(rootWebConfig, "My Disposal Tickets Page Description"));
                dt.Rows.Add("My Statements Page Description", GetAppSetting(rootWebConfig, "My Statements Page Description"));
                dt.Rows.Add("My Work Orders Page Description", GetAppSetting(rootWebConfig, "My Work Orders Page Description"));
                dt.Rows.Add("My Services Page Description", GetAppSetting(rootWebConfig, "My Services Page Description"));
                dt.Rows.Add("Online Bin Site Address Page Description", GetAppSetting(rootWebConfig, "Online Bin Site Address Page Description"));
                dt.Rows.Add("Online Bin Container List Page Description", GetAppSetting(rootWebConfig, "Online Bin Container List Page Description"));
                dt.Rows.Add("Online Bin Container Detail Page Description", GetAppSetting(rootWebConfig, "Online Bin Container Detail Page Description"));
                dt.Rows.Add("Online Bin Check Out Page Description", GetAppSetting(rootWebConfig, "Online Bin Check Out Page Description"));
                dt.Rows.Add("Email Header", GetAppSetting(rootWebConfig, "Email Header"));
                dt.Rows.Add("Email Footer", GetAppSetting(rootWebConfig, "Email Footer"));
                dt.Rows.Add("Customer Support Phone Number", GetAppSetting(rootWebConfig, "Customer Support Phone Number"));
                dt.Rows.Add("Auto Pay Confirm Message", GetAppSetting(rootWebConfig, "Auto Pay Confirm Message"));
                dt.Rows.Add("One Time Pay Confirm Message", GetAppSetting(rootWebConfig, "One Time Pay Confirm Message"));
                dt.Rows.Add("Login Page Title", GetAppSetting(rootWebConfig, "Login Page Title"));
                // EnableACH is normalized to "True" or "False": missing gives "False"; present
                // gives "True" only for a case-insensitive "true". Example: "TRUE" becomes "True",
                // "yes" becomes "False".
                dt.Rows.Add(rootWebConfig.AppSettings.Settings["EnableACH"]==null ? new object[] { "EnableACH", Boolean.FalseString } : new object[] { "EnableACH", rootWebConfig.AppSettings.Settings["EnableACH"].Value.Equals("true", StringComparison.OrdinalIgnoreCase).ToString() });
                // MaxCreditCardPayment and CompanyReferenceLength default to 0 when missing;
                // otherwise their raw config text is passed through unvalidated.
                dt.Rows.Add(rootWebConfig.AppSettings.Settings["MaxCreditCardPayment"]==null ? new object[] { "MaxCreditCardPayment", 0 } : new object[] { "MaxCreditCardPayment", rootWebConfig.AppSettings.Settings["MaxCreditCardPayment"].Value });
                dt.Rows.Add(rootWebConfig.AppSettings.Settings["CompanyReferenceLength"] == null ? new object[] { "CompanyReferenceLength", 0 } : new object[] { "CompanyReferenceLength", rootWebConfig.AppSettings.Settings["CompanyReferenceLength"].Value });
                dt.Rows.Add(
                    rootWebConfig.AppSettings.Settings["EnforceContainerAvailability"] == null ?
                    new object[] {
                        "EnforceContainerAvailability",
                        //Default to "on" if the setting is not there
                        Boolean.TrueString
                    }
                    :
                    new object[]
                    {
                        "EnforceContainerAvailability",
                        //It has a setting, then only set it "on" if it says true in the settings.
                        rootWebConfig.AppSettings.Settings["EnforceContainerAvailability"].Value.Equals("true", StringComparison.OrdinalIgnoreCase).ToString()
                    }
                    );
            }
            // Marks every added row as Unchanged so consumers of the returned table see no pending
            // inserts.
            dt.AcceptChanges();
            return dt;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value stays within a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null returns null, which C# string concatenation then treats as an
        /// empty string, giving ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value for key, or null when the key is absent, so callers never need their
        /// own null check on the element.
        /// </summary>
        private static string GetAppSetting(System.Configuration.Configuration config, string key)
        {
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            return element == null ? null : element.Value;
        }
    }
}
