/*
 * Holds part of the WS_Cust service: web methods that gather popup notes for the customer and site
 * of an issue, and that check a user's domain password. It also holds private helpers for error
 * logging, image storage, work-order checks and picture files, plus plain model classes used by
 * the service. Queries on db_Company need InitalizeCompDB to have run first for the request's
 * company. The user lookup in ValidateDomainLogin runs on db_Data. Failures are mostly caught and
 * written by Log to a text file, and the web methods return an empty list or a message string in
 * place of an exception. ValidateDomainLogin looks up the user's employee ID and checks it against
 * the domain that GetSystemDomain finds on the host machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.UI;
using WSCustomer;
using System.Web.Services.Protocols;
using System.Drawing;
using System.Management;
using System.DirectoryServices.AccountManagement;
using TxObjects;
using System.Transactions;
using System.Windows.Forms;
using System.IO;

namespace WSCustomer.WSCustomer_Cust
{
    /// <summary>
    /// Summary description for WS_Cust
    /// </summary>
    public partial class WS_Cust : TxWebService.TxWebBase.TxWebBase
    {
        #region PopupMessageCode
        [WebMethod(Description = @"
        <summary>Get popup messages for current issue.</summary>
        <param name='companyCode'>company code</param>
        <param name='issueNumber'>issue number to get popup messages for</param>
        <returns>a list of popup messages for the given parameters</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public List<PopupMessage> GetPopupMessages(string companyCode, int issueNumber)
        {

            // The list is returned even on a failed authorization or an exception, so callers get
            // an empty or partly filled list, never null.
            List<PopupMessage> list = new List<PopupMessage>();
            if (IsAuthorized("~~"))
            {
                try
                {
                    // Must precede both db_Company queries below, because it selects the company
                    // database they run against.
                    InitalizeCompDB(companyCode);

                    int custNum = 0;
                    int siteNum = 0;
                    string custString = "";
                    string siteString = "";

                    // ISNULL turns an issue with no site into site 0, so Convert.ToInt32 does not
                    // meet DBNull. If the issue is not found, custNum stays 0 and the note query
                    // runs for customer 0.
                    DataView dvCustInfo = db_Company.GetDataView(
                        @"
                        SELECT SC01_CUST,isnull(SC01_SITE,0) as sc01_site, CM03_NAME, CM04_NAME
                        from sc01 
                        LEFT OUTER JOIN CM03 ON CM03_CUST=SC01_CUST
                        LEFT OUTER JOIN CM04 ON CM04_CUST=SC01_CUST AND CM04_SITE=SC01_SITE
                        where sc01_call=" + issueNumber.ToString(), "cust");
                    if (dvCustInfo != null && dvCustInfo.Count > 0)
                    {
                        custNum = Convert.ToInt32(dvCustInfo[0]["SC01_CUST"]);
                        siteNum = Convert.ToInt32(dvCustInfo[0]["SC01_SITE"]);
                        // DBNull.ToString gives an empty string, so a customer with no CM03 row
                        // gets an empty name without a separate check.
                        custString = dvCustInfo[0]["CM03_NAME"].ToString();
                        siteString = dvCustInfo[0]["CM04_NAME"] == null || dvCustInfo[0]["CM04_NAME"] == DBNull.Value ? "" : dvCustInfo[0]["CM04_NAME"].ToString();
                    }

                    // Customer-level notes are always read and tagged as site 0. For example, an
                    // issue for customer 500 at site 2 returns the CN03 popup notes of customer
                    // 500 plus the CN04 popup notes of customer 500, site 2.
                    string sql = "SELECT CN03_CUST as [CUST], 0 as [SITE], CN03_DATE AS [DATE],CN03_USER AS [USER],CN03_DATA AS [NOTE] FROM CN03 WHERE CN03_CUST=" + custNum.ToString()
                        + " AND CN03_POPUP=1";

                    // Site notes are added only when the issue has a site, so every row with a
                    // non-zero SITE comes from CN04.
                    if (siteNum != 0)
                    {

                        sql += @"   UNION ALL
                                    SELECT CN04_CUST as [CUST], CN04_SITE as [SITE], CN04_DATE AS [DATE], CN04_USER AS [USER], CN04_DATA AS [NOTE] FROM CN04 WHERE CN04_CUST=" + custNum.ToString() 
                                    + " AND CN04_SITE=" + siteNum.ToString() + " AND CN04_POPUP=1";

                    }

                    DataView dvPopups = db_Company.GetDataView(sql, "CN");

                    if (dvPopups != null && dvPopups.Count > 0)
                    {
                        // An exception on any row, for example a DBNull date in
                        // Convert.ToDateTime, jumps to the catch. The rows added before it stay in
                        // the returned list.
                        foreach (System.Data.DataRowView drv in dvPopups)
                        {

                            //create popup message
                            PopupMessage pm = new PopupMessage();

                            pm.Customer = Convert.ToInt32(drv["CUST"]);
                            pm.Site = Convert.ToInt32(drv["SITE"]);
                            // The name shown depends on the row's origin: site rows carry the site
                            // name and customer rows carry the customer name, both read once from
                            // the issue query.
                            if (pm.Site != 0)
                            {
                                pm.Name = siteString;
                            }
                            else
                            {
                                pm.Name = custString;
                            }

                            //get the note
                            pm.Note = drv["NOTE"].ToString();

                            //get the user
                            pm.User = drv["USER"].ToString();

                            //get the date
                            pm.Time = Convert.ToDateTime(drv["DATE"]);

                            list.Add(pm);
                        }//for each popup message
                    }//if popups found



                }
                catch (Exception ex)
                {

                    // The inputs are logged with the exception, and the method then returns
                    // whatever the list holds so far.
                    Hashtable parms = new Hashtable();
                    parms.Add("companyCode", companyCode);
                    parms.Add("issueNumber", issueNumber.ToString());
                    Log(ex.ToString(), "GetPopupMessage", parms);
                }
            }//correct login info
            else
            {

                Log("Invalid Authorization key or no company code.", "GetPopupMessage", null);
            }

            return list;
        }

        
        #endregion //PopupMessageCode

        #region LoginCode
        [WebMethod(Description = @"
        <summary>Validates the domain login based on the melteren user and domain password</summary>
        <param name='userCode'>user code</param>
        <param name='password'>domain password</param>
        <returns>returns the stirng 'valid' if valid and a message if fail</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string ValidateDomainLogin(string userCode, string password)
        {
            // On success the result is exactly the text "valid". Every other outcome returns a
            // readable message, so callers compare against that word.
            string ret = "";
            if (IsAuthorized("~~"))
            {
                try
                {
                    string eid = "";

                    // Apostrophes are doubled so the user code stays inside the quoted SQL
                    // literal. The lookup runs on db_Data, not the company database.
                    DataView dvE = db_Data.GetDataView("SELECT USER_EMPLOYEEID FROM [USER] WHERE USER_CODE='" + userCode.Replace("'", "''") + "'", "x");

                    if (dvE == null || dvE.Count == 0)
                    {
                        //problem
                        ret = "user '" + userCode + "' not found";
                    }
                    else if (dvE.Count > 1)
                    {
                        //problem
                        ret = "Melteren user is mapped to more than one Domain user."; 
                    }
                    else
                    {
                        // A null or DBNull employee ID becomes "", which the next test treats as a
                        // user with no domain mapping.
                        eid = dvE[0]["USER_EMPLOYEEID"] == null || dvE[0]["USER_EMPLOYEEID"] == DBNull.Value ? "" :
                            dvE[0]["USER_EMPLOYEEID"].ToString();
                    }

                    //check if user is mapped to a domain user
                    if (eid == "")
                    {
                        ret = "Melteren user not mapped to a Domain user.";
                    }
                    else
                    {
                        try
                        {
                            //get the domain
                            string domain = GetSystemDomain();

                            // An empty domain from GetSystemDomain skips the directory lookup
                            // entirely.
                            if (domain != "")
                            {
                                // The context is disposed by the using block on every path out,
                                // including exceptions.
                                using (var context = new PrincipalContext(ContextType.Domain, domain))
                                {

                                    // Existence is checked before the password, so a missing
                                    // account gets a different message from a wrong password.
                                    if (UserPrincipal.FindByIdentity(context, eid) == null)
                                    {
                                        ret = "Couldn't find domain user.";
                                    }
                                    else if (!context.ValidateCredentials(eid, password))
                                    {
                                        ret = "Incorrect user/password combination";
                                    }
                                    else
                                    {
                                        ret = "valid";
                                    }
                                }
                            }
                            else
                            {
                                ret = "Couldn't determine domain name.";
                            }


                        }
                        catch (Exception ex)
                        {
                            // This catch also covers FindByIdentity and ValidateCredentials
                            // failures, which get the same wording. These exceptions are returned
                            // to the caller but not logged.
                            ret = "Exception while acquiring domain name: " + ex.Message;
                        }

                    }


                }
                catch (Exception ex)
                {
                    Hashtable parms = new Hashtable();
                    parms.Add("userCode", userCode);
                    // The password is replaced with asterisks so it never reaches the log file.
                    parms.Add("password", "********");


                    Log(ex.ToString(), "ValidateDomainLogin", parms);
                    ret = "Exception while validating login: " + ex.Message; 
                }
            }
            else
            {
                Log("Invalid Authorization key.", "ValidateDomainLogin", null);
                ret = "Invalid Authorization key.";
            }

            return ret;
        }
        #endregion //loginCode

        #region toRemove

        class LoggedField
        {
            public int FieldNumber { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Appends one entry to WS_ERRORS.txt in the _logs folder one level above the request path,
        /// creating the folder and file when absent. An entry has a timestamp in 12-hour format
        /// with AM/PM and the method name, a Parameters line only when parameters are given, the
        /// server and company code, the message, and a blank separator line.
        /// </summary>
        private void Log(string message, string methodName, Hashtable parameters)
        {
            //file to write exception to
            string file = System.IO.Path.Combine(Server.MapPath("../_logs"), "WS_ERRORS.txt");
            string path = Server.MapPath("../_logs");

            //check if dir exists
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            //create the file if one doesn't exist
            if (!System.IO.File.Exists(file))
            {
                // File.Create returns an open stream, so it is closed at once to let the
                // StreamWriter below open the same file.
                System.IO.File.Create(file).Close();
            }

            StreamWriter er = new StreamWriter(file, true);



            er.WriteLine(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + methodName);
            string s = "Parameters: ";

            //final string
            if (parameters != null && parameters.Count > 0)
            {
                // Hashtable does not keep insertion order, so the bracketed pairs may print in any
                // order.
                foreach (string key in parameters.Keys)
                {
                    if (parameters[key] != null)
                    {
                        s += "[" + key + ":" + parameters[key] + "]";
                    }
                    else
                    {
                        s += "[" + key + ":null]";
                    }
                }
                er.WriteLine(s);
            }

            // The null-coalescing operator prints empty brackets when the server or company code
            // has not been set.
            er.WriteLine("DB Connection Info: [server:" + (MelveZo.User.strServer ?? "") + "], [database:" + (MelveZo.User.strLoggedInCompanyCode ?? "") + "]");
            er.WriteLine(message);
            er.WriteLine("");
            er.Close();
        }

        /// <summary>
        /// Treats both a CLR null and a database DBNull as missing.
        /// </summary>
        private bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        /// <summary>
        /// Stores a base64 image for the company and returns the new row's identity, or -1 on any
        /// failure or failed authorization. The caller's SQL must be an insert that uses the
        /// parameter named file and, unless mustSaveInDB is set, the one named name. SELECT
        /// SCOPE_IDENTITY() is appended to that SQL to read back the key.
        /// </summary>
        private int SaveImage(string companyCode, string image, string sql, bool mustSaveInDB)
        {

            // Sets a static flag on the shared Database class and does not restore it afterwards.
            MelveZo.Database.showErrorMessage = false;

            int ret = -1;
            SqlCommand cmd = null;

            // Unlike the other methods here, the authorization check is given the company code
            // itself.
            if (IsAuthorized(companyCode))
            {
                try
                {

                    InitalizeCompDB(companyCode);

                    // Bad base64 throws FormatException, which the catch turns into -1.
                    byte[] img = Convert.FromBase64String(image);

                    SqlParameter param = new SqlParameter("file", SqlDbType.VarBinary);
                    SqlParameter param2 = new SqlParameter("name", SqlDbType.NVarChar);


                    // Reads the company's attachment folder and store-in-database setting. If no
                    // SY03 row matches, indexing row 0 throws and the result is -1.
                    DataView dvFolder = db_Data.GetDataView("select sy03_defaultattachfolder as folder,sy03.SY03_ATTACHINDB as useDB from sy03 where SY03_CODE='" + (companyCode ?? "").Replace("'", "''") + "'", "SY03");
                    bool useDB = Convert.ToBoolean(dvFolder[0]["USEDB"]);
                    // When the bytes go into the database, the name is a fresh GUID with a .jpg
                    // extension. It is passed only when mustSaveInDB is false, since only then is
                    // the name parameter added.
                    if (useDB || mustSaveInDB)
                    {
                        param2.Value = Guid.NewGuid().ToString() + ".jpg";
                        param.Value = img;
                    }
                    else
                    {
                        String path = dvFolder[0]["FOLDER"].ToString();
                        // Ensures a separator, so a folder of D:\att gives D:\att\ followed by a
                        // GUID file name ending in .jpg.
                        if (!path.EndsWith("\\"))
                        {
                            path += "\\";
                            
                        }

                        path += Guid.NewGuid().ToString() + ".jpg";

                        // The image is decoded and re-saved from a Bitmap as JPEG, so bytes that
                        // are not an image fail here. The file is written through the same file
                        // API that GetIssue reads it back with.
                        Bitmap tmpImgSendout = new Bitmap(new MemoryStream(img));
                        MemoryStream msImage = new MemoryStream();
                        tmpImgSendout.Save(msImage, System.Drawing.Imaging.ImageFormat.Jpeg);
                        File.WriteAllBytes(path, msImage.ToArray());

                        // In folder mode no bytes are stored, and the full file path goes into the
                        // name parameter in their place.
                        param.Value = DBNull.Value;
                        param2.Value = path;
                    }


                    //insert
                    cmd = new SqlCommand(sql + " SELECT SCOPE_IDENTITY()", db_Company.GetConnection());

                    cmd.Parameters.Add(param);
                    if (!mustSaveInDB)
                        cmd.Parameters.Add(param2);

                    // Opens only when needed, because the connection may already be open from
                    // db_Company.
                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }


                    int tmpRet = -1;
                    //Get the results
                    Object result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        tmpRet = Convert.ToInt32(result);
                    }

                    // A missing, DBNull, zero or negative identity all count as failure and give
                    // -1.
                    if (tmpRet <= 0)
                    {
                        ret = -1;
                    }
                    else
                    {
                        ret = tmpRet;
                    }

                    cmd.Connection.Close();

                }
                catch (Exception ex)
                {
                    Hashtable parms = new Hashtable();
                    parms.Add("companyCode", companyCode);
                    parms.Add("sql", sql);
                    parms.Add("mustSaveInDB", mustSaveInDB.ToString());
                    Log(ex.ToString(), "SAVE_IMAGE", parms);
                    ret = -1;
                }
                finally
                {
                    // Closes the connection on the error paths that skipped the Close call above.
                    if (cmd != null && cmd.Connection != null && cmd.Connection.State == ConnectionState.Open)
                    {
                        cmd.Connection.Close();
                    }
                }
            }//successful /valid login
            else
            {
                Log("Invalid Authorization key or no company code.", "SAVEIMAGE", null);
            }

            return ret;

        }//save image

        /// <summary>
        /// Returns true only when the number is found in none of RM03u, RM03 or SM01. The three
        /// lookups are combined in a derived table named AA, which GetRecordCount counts. A null
        /// number is searched as an empty string, and apostrophes are doubled.
        /// </summary>
        private bool _IsWorkOrderAvailable(string strWO)
        {
            string wo = (strWO ?? "").Replace("'", "''");
            int nrs = db_Company.GetRecordCount("(SELECT RM03U_WONU from RM03u where rm03u_wonu='" + wo + "' UNION ALL " +
                "SELECT RM03_WONU from RM03 where rm03_wonu='" + wo + "' UNION ALL " +
                "SELECT SM01_WONU from SM01 where sm01_wonu='" + wo + "')AA ");

            if (nrs > 0)
            {

                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Turns one picture into a local file path. Given bytes, it writes them under the temp
        /// folder using only the file's name part. Without bytes, it returns the stored path if
        /// that file exists. Otherwise it returns "".
        /// </summary>
        private string GetPictureAttachment(string sPictureFile, byte[] btPictureBytes)
        {

            string sPictureAttachment = "";

            if (btPictureBytes != null)
            {

                // Create unique temp path and file name
                if (System.IO.Path.GetTempPath().Trim() != "")
                {

                    int nLastIndexBackSlash = 0;

                    nLastIndexBackSlash = sPictureFile.LastIndexOf(@"\");

                    // A backslash after position 0 marks a full path, so C:\pics\a.jpg is saved in
                    // temp as a.jpg. A name without a backslash is used as given. WriteAllBytes
                    // overwrites any earlier file of that name.
                    if (nLastIndexBackSlash > 0)
                    {
                        sPictureAttachment = System.IO.Path.GetTempPath() + "\\" + System.IO.Path.GetFileName(sPictureFile);
                    }
                    else
                    {
                        sPictureAttachment = System.IO.Path.GetTempPath() + "\\" + sPictureFile;
                    }

                }
                else
                {
                    // Used only when the temp path is blank, and writes straight to the root of
                    // drive C.
                    sPictureAttachment = "C:\\" + sPictureFile;
                }


                System.IO.File.WriteAllBytes(sPictureAttachment, btPictureBytes);
            }
            else if (System.IO.File.Exists(sPictureFile))
            {
                sPictureAttachment = sPictureFile;
            }

            return sPictureAttachment;

        }

        /// <summary>
        /// Adds to the caller's list, passed by ref, one local path for each SC01P picture of the
        /// issue. Pictures with no stored bytes and no existing file are left out.
        /// </summary>
        private void GetPicturesList(ref ArrayList alPicureFiles, int issueNumber)
        {

            DataView dvPictures = db_Company.GetDataView("Select * from SC01P where SC01P_CALL =" + issueNumber.ToString(), "SC01P");

            string sPictureAttachment;
            foreach (DataRowView drvPictures in dvPictures)
            {

                sPictureAttachment = "";
                // DBNull cannot be cast to byte[], so rows without stored bytes take the file-only
                // branch.
                if (drvPictures["SC01P_FILE"] != DBNull.Value)
                {

                    sPictureAttachment = GetPictureAttachment(drvPictures["SC01P_FILENAME"].ToString(), (byte[])drvPictures["SC01P_FILE"]);
                }
                else
                {
                    sPictureAttachment = GetPictureAttachment(drvPictures["SC01P_FILENAME"].ToString(), null);
                }
              if (sPictureAttachment.Length > 0)
                {
                    alPicureFiles.Add(sPictureAttachment);
                }

            }


        }

        #region Util
        /// <summary>
        /// Attempts to determine the Windows system's current domain.
        /// </summary>
        /// <returns>Empty string if not determined/empty string.</returns>
        public string GetSystemDomain()
        {

            string strDomain = "";
            try
            {
                // WMI is asked first, and the first adapter with a non-null DNSDomain wins. A
                // non-null but empty value also stops the loop, and the IsNullOrEmpty check below
                // then tries the second source.
                ManagementObjectSearcher mgmtObjSrch = new ManagementObjectSearcher("SELECT DNSDomain FROM Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mgmtObjSrch.Get();

                foreach (ManagementObject mob in moc)
                {
                    if (mob["DNSDomain"] != null)
                    {
                        strDomain = mob["DNSDomain"].ToString();
                        break;
                    }

                }
            }
            catch (Exception)
            {
                strDomain = "";
            }

            if (string.IsNullOrEmpty(strDomain))
            {
                try
                {
                    // Falls back to the domain name from the network configuration. Any exception
                    // here, as with WMI, leaves the result empty instead of propagating.
                    strDomain = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
                }
                catch (Exception)
                {
                    strDomain = "";
                }
            }

            return strDomain;
        }

        #endregion
        /// <summary>
        /// Exactly ten digits with no separators, such as 5551234567.
        /// </summary>
        readonly Regex _regexPhoneNumber = new Regex(@"^\d{10}$");
        /// <summary>
        /// Five digits, or nine with no hyphen, such as 12345 or 123456789.
        /// </summary>
        readonly Regex _regexZipCode = new Regex(@"^\d{5}(\d{4})?$");
        /// <summary>
        /// Six characters alternating letter and digit with no space, such as A1B2C3, in either
        /// letter case.
        /// </summary>
        readonly Regex _regexPostalCode = new Regex(@"^[A-Za-z]{1}\d[A-Za-z]{1}\d[A-Za-z]{1}\d$");
        /// <summary>
        /// One or more digits with no upper limit.
        /// </summary>
        readonly Regex _regexPhoneExtension = new Regex(@"^\d+$");

        #endregion //toRemove
    }
    #region Models

    //Login Users
    public class LoginUser
    {
        public string code { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string password { get; set; }
        public bool active { get; set; }
        public bool loginUser { get; set; }
        public string email { get; set; }
    }


    //IssueModel


    public class CSIssue
    {

        public int issueNumber { get; set; }
        public int customerNumber { get; set; }
        public int siteNumber { get; set; }
        public int serviceNumber { get; set; }
        public string miscName { get; set; }
        public string contactName { get; set; }
        public string issueCreateDate { get; set; }
        public string issueModifyDate { get; set; }
        public string issueClosedDate { get; set; }
        public string userCreated { get; set; }
        public string userModified { get; set; }
        public string userClosed { get; set; }
        public string details { get; set; }
        public string issueType { get; set; }
        public string urgency { get; set; }
        public string subject { get; set; }
        public int route { get; set; }
        public string promiseDate { get; set; }
        public string phone { get; set; }
        public int scheduledCall { get; set; }
        public List<CSIssueNote> notes { get; set; }
        public List<CSIssueImage> images { get; set; }
        public string userAssigned { get; set; }
        public string address { get; set; }
        public double lat { get; set; }
        public double lng { get; set; }
        public string action { get; set; }
        public string city { get; set; }
        public string custName { get; set; }
        public string siteName { get; set; }
        public string servDesc { get; set; }
        public string contactEmail { get; set; }
        public string callDesc { get; set; }
        public List<CSIssueHistoryItem> history { get; set; }

    }

    public class CSIssueNote
    {

        public int id;
        public int issueNumber;
        public string date;
        public string user;
        public string note;
        public int sysNote;
        public int updatedID;
    }

    public class CSIssueImage
    {

        public int id;
        public int issueNumber;
        public string image;
        public string note;
        public string action;
        public int updatedID;

    }

    public class CSIssueHistoryItem
    {
        public int issueNumber;
        public int id;
        public string note;
    }
    public class MailGroup
    {
        public int id;
        public string name;
    }

    public class MailRecipient
    {
        public string id;
        public string name;
        public bool email;
        public bool message;
        public int type;
    }

    public class CreditCheck
    {

        public int type;
        public double warning;
        public double limit;
        public double owing;
    }

    public class DisplayValuePair
    {
        public String display;
        public Object value;
    }
    /// <summary>
    /// Built by GetPopupMessages, one instance for each CN03 or CN04 row flagged as a popup.
    /// </summary>
    public class PopupMessage
    {
        /// <summary>
        /// Defines the popup message for the site in the parent account or no specific site 
        /// if Site Number is 0
        /// </summary>
        public int Customer { get; set; }
        /// <summary>
        /// Defines the popup message for the site in the parent account or no specific site 
        /// if Site Number is 0
        /// </summary>
        public int Site { get; set; }
        /// <summary>
        /// Holds the site name when Site is non-zero, otherwise the customer name, both taken from
        /// the issue's customer lookup.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Converted from the note's DATE column, so a DBNull date fails the conversion.
        /// </summary>
        public DateTime Time { get; set; }
        public String User { get; set; }
        public String Note { get; set; }
    }
    #endregion //models
}
