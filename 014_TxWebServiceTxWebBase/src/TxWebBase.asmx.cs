/*
 * Helper members of the web service class: they send mail through a mail server chosen from the
 * database, check and decrypt the authentication token, count transactions, and point the shared
 * MelveZo.User settings at one company. InitalizeCompDB and Dispose work together through
 * ReadLock, the _locks and _localLocks counters and the _lockReleased event. While any lock is
 * counted, only the company code that holds it can be active in MelveZo.User, and a request for a
 * different company waits until the count drops to zero. SendNetMessage builds its SMTP client
 * from the company's MailServer row, which per-document EMAILNOTIFICATION settings can override,
 * and it returns false instead of throwing when mail cannot be sent.
 */
using System;
using System.Net.Mail;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Configuration;
using System.Web.Configuration;
using System.Text.RegularExpressions;
using MelveZo;
using TxObjects.Cryptography;
using System.Threading;

namespace TxWebService.TxWebBase
{
    public partial class TxWebBase : WebService
    {
        #region "Helper Functions"

        protected bool SendNetMessage(string CompCode, MailMessage message, TxObjects.EmailNotification.DocumentType documentType = TxObjects.EmailNotification.DocumentType.None)
        {
            // This runs only under one particular Windows domain and only when the TRUXDOMAIN app
            // setting is absent. Recipients are then limited to one mail domain. To addresses
            // outside it are dropped, and the method returns false if none remain, while CC is
            // filtered but may end up empty.
            if (Environment.UserDomainName == "CORPDOMAIN")
            {
                Configuration conf = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
                KeyValueConfigurationElement myKey = conf.AppSettings.Settings["TRUXDOMAIN"];
                if (myKey == null)
                {
                    MailAddress[] meAdd = (from email in message.To
                                           where email.Address
                                           .Substring(email.Address.IndexOf('@'), email.Address.Length - email.Address.IndexOf('@'))
                                           .Equals("@company.example", StringComparison.OrdinalIgnoreCase)
                                           select email).ToArray();
                    // The matches are copied into an array before Clear, because the query reads
                    // from the same collection that is being cleared.
                    message.To.Clear();
                    foreach (MailAddress m in meAdd)
                    {
                        message.To.Add(m);
                    }
                    if (message.To.Count < 1)
                    {
                        return false;
                    }
                    // Check for valid CC
                    meAdd = (from email in message.CC
                             where email.Address
                             .Substring(email.Address.IndexOf('@'), email.Address.Length - email.Address.IndexOf('@'))
                             .Equals("@company.example", StringComparison.OrdinalIgnoreCase)
                             select email).ToArray();
                    message.CC.Clear();
                    foreach (MailAddress m in meAdd)
                    {
                        message.CC.Add(m);
                    }
                }
            }

            // From defaults to the WEB_USER address. isnull turns a NULL column into an empty
            // string, so IsNullOrEmpty leaves From untouched.
            string USER_EMAIL = (string)db_Data.ExecuteScalar("SELECT isnull(USER_EMAIL, '') as USER_EMAIL FROM [USER] WHERE USER_CODE='WEB_USER'");
            if (!string.IsNullOrEmpty(USER_EMAIL))
                message.From = new MailAddress(USER_EMAIL);

            // The company's own mail server is tried first, with quotes in the code doubled inside
            // the literal. If there is no row, the first server with a non-empty address is used
            // instead.
            DataView dv = db_Data.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + (CompCode ?? "").Replace("'", "''") + "'", "MailServer");
            if (dv.Count == 0)
                dv = db_Data.GetDataView("SELECT TOP 1 * FROM MailServer WHERE MAILSERVER_ADDRESS<>''", "MailServer");
            SmtpClient client = new SmtpClient();
            EmailCredential serverCredentials = null;
            // Per-document settings apply only when a document type is passed and its
            // EMAILNOTIFICATION row has a user name or a from address.
            if (documentType != TxObjects.EmailNotification.DocumentType.None)
            {
                var query = db_Data.GetDataView("select EMAILNOTIFICATION_ID,EMAILNOTIFICATION_MAILSERVER_FROMADDRESS, EMAILNOTIFICATION_MAILSERVER_USERNAME,EMAILNOTIFICATION_MAILSERVER_PASSWORD,EMAILNOTIFICATION_MAILSERVER_PASSWORDIV from EMAILNOTIFICATION where (EMAILNOTIFICATION_MAILSERVER_USERNAME <> '' or EMAILNOTIFICATION_MAILSERVER_FROMADDRESS <> '') and EMAILNOTIFICATION_ID = " + (int)documentType, "MailSettings");

                if (query.Count > 0)
                {
                    // A from address that cannot be parsed sets hasErr, which skips the credential
                    // entirely. Sending then relies on the MailServer row alone instead of
                    // failing.
                    bool hasErr = false;
                    MailAddress mailAddress = null;
                    if (!string.IsNullOrWhiteSpace(query[0]["EMAILNOTIFICATION_MAILSERVER_FROMADDRESS"].ToString()))
                    {
                        try
                        {
                            mailAddress = new MailAddress(query[0]["EMAILNOTIFICATION_MAILSERVER_FROMADDRESS"].ToString());
                        }
                        catch (Exception)
                        {
                            hasErr = true;
                        }
                    }

                    if(!hasErr)
                    {
                        // Set credential
                        serverCredentials = new EmailCredential(query[0]["EMAILNOTIFICATION_MAILSERVER_USERNAME"].ToString(),
                        ((byte[])query[0]["EMAILNOTIFICATION_MAILSERVER_PASSWORD"]).Length > 0 ? Cryptography.DecryptFromArray((byte[])query[0]["EMAILNOTIFICATION_MAILSERVER_PASSWORD"],
                        (byte[])query[0]["EMAILNOTIFICATION_MAILSERVER_PASSWORDIV"]) : string.Empty, mailAddress);
                        // An invalid document credential stops the send here with false, before
                        // any server settings are applied.
                        if (!serverCredentials.IsValid)
                        {
                            return false;
                        }
                    }
                }
            }

            if (dv.Count > 0)
            {
                var row = dv[0];
                // A document-specific from address replaces From and is also added to the reply-to
                // list.
                if (serverCredentials != null && serverCredentials.FromAddress != null)
                {
                    // assign from address
                    message.From = serverCredentials.FromAddress;
                    // set reply to
                    message.ReplyToList.Add(serverCredentials.FromAddress);
                }

                // Authentication is used when MAILSERVER_AUTH is non-zero or a document user name
                // exists. Only AUTH 1 or a document user name leads to explicit credentials. Any
                // other non-zero value, for example AUTH 2 with no document user, keeps
                // UseDefaultCredentials true, so the process's own Windows credentials are sent.
                if ((byte)row["MAILSERVER_AUTH"] > 0 || (serverCredentials != null && !string.IsNullOrWhiteSpace(serverCredentials.Username)))
                {
                    client.UseDefaultCredentials = true;
                    if ((byte)row["MAILSERVER_AUTH"] == 1 || 
                        (serverCredentials != null && !string.IsNullOrWhiteSpace(serverCredentials.Username)))
                    {
                        // if there is no specified from address, and reply
                        if (serverCredentials == null || serverCredentials.FromAddress == null)
                            if ((bool)row["MAILSERVER_USERREPLY"])
                                message.ReplyToList.Add(new MailAddress(message.From.Address));
                        client.UseDefaultCredentials = false;
                        string pw = row["MAILSERVER_PASS"].ToString();
                        // A password wrapped in three asterisks on each side is stored encoded.
                        // For "***abc***" (length 9), Substring(3, 3) passes "abc" to
                        // DecodeUserPassword. Any other value is used as it is.
                        if (Regex.IsMatch(pw, @"^\*\*\*.+\*\*\*$"))
                            pw = UserPassword.DecodeUserPassword(pw.Substring(3, pw.Length - 6));
                        System.Net.NetworkCredential myCreds;

                        // A document user name takes precedence. Otherwise MAILSERVER_USERADDRESS
                        // chooses between the message's From text and the stored MAILSERVER_USER.
                        if (serverCredentials != null && !string.IsNullOrWhiteSpace(serverCredentials.Username))
                            myCreds = new System.Net.NetworkCredential()
                            {
                                UserName = serverCredentials.Username,
                                Password = serverCredentials.Password
                            };
                        else
                            myCreds = new System.Net.NetworkCredential()
                            {
                                UserName = (bool)row["MAILSERVER_USERADDRESS"] ? message.From.ToString() : row["MAILSERVER_USER"].ToString(),
                                Password = pw
                            };

                        client.Credentials = myCreds;
                    }
                }
                // Port, SSL and host come from the chosen row. SSL is only ever switched on here,
                // never off.
                client.Port = Convert.ToInt32(row["MAILSERVER_PORT"]);
                if ((bool)row["MAILSERVER_SSL"])
                    client.EnableSsl = true;
                // Without a MailServer row, the global MelveZo.User.strSMTP host is used if it is
                // non-blank, and none of the row-based credential or port settings are applied.
                client.Host = row["MAILSERVER_ADDRESS"].ToString();
            }
            else if (MelveZo.User.strSMTP.Trim().Length > 0)
                client.Host = MelveZo.User.strSMTP.Trim();
            // With no host there is nowhere to send, so the method reports failure instead of
            // letting Send throw (SmtpClient refuses an empty host).
            if (string.IsNullOrEmpty(client.Host))
                return false;
            // The body is always marked as HTML, so plain-text bodies are rendered as HTML.
            message.IsBodyHtml = true;

            // Any send exception is swallowed and reported as false, so callers only learn that
            // the send failed, not why.
            try
            {
                client.Send(message);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the customer and site joined by a dash, so customer 12 with site 3 gives "12-3",
        /// taken from the first matching row. Convert.ToString turns a missing row into an empty
        /// string.
        /// </summary>
        protected string GetAccountCustSite(string CompCode, string Email)
        {
            return Convert.ToString(_m_dbData.ExcuteScalar("Select cast(OPACCESS_CUST as varchar)+'-'+cast(OPACCESS_SITE as varchar)  from OPAccount inner join OPACCESS on OPACCESS.OPACCESS_LINK=OPAccount.OPACCOUNT_ID where OPACCOUNT_EMAIL='" + (Email ?? "").Replace("'", "''") + "'  and OPACCESS_COMP='" + (CompCode ?? "").Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Check Credentials (Authentication Header Values)
        /// </summary>
        private void CheckCredentials()
        {
            // A blank or whitespace-only code is rejected. Decryption overwrites token.sAuthCode,
            // so later code reads the plain value.
            if (token.sAuthCode.Trim().Equals(""))
            {
                throw new ApplicationException("The authentication code is missing!");
            }
            if (token.isAuthCodeEncrypted)
            {
                token.sAuthCode = DecryptString(token.sAuthCode);
            }
        }

        /// <summary>
        /// Write records in VENDMAX and VENDTRANS table while creating any transaction or Fetch any record 
        /// </summary>
        /// <param name="vendmax_id"></param>
        /// <param name="vendmax_currtrans"></param>
        /// <returns></returns>
        private bool IncrementTransactions(string vendmax_id, int vendmax_currtrans)
        {
            
            // Any exception, and a missing or blank counter, returns false. In the blank case
            // nothing is written.
            try
            {
                System.Diagnostics.StackTrace ss = new System.Diagnostics.StackTrace(true);
                // Frame 0 is this method and frame 1 is its caller, so frame 2 is the caller's
                // caller, whose name is logged in VENDTRANS.
                string methodname = ss.GetFrame(2).GetMethod().Name;

                object currTrans = _m_dbData.ExecuteScalar("SELECT MGROUPTRANS_CURRTRANS FROM MGROUPTRANS WHERE MGROUPTRANS_ID=" + mgroupTransID);
                if (currTrans != null && currTrans != DBNull.Value && currTrans.ToString().Trim() != "")
                {
                    // The group counter is stored encoded. It is decoded, incremented and
                    // re-encoded, so a stored value decoding to 41 is written back as the encoding
                    // of 42.
                    int curr_trans = Convert.ToInt32(Cryptography.Decode(currTrans.ToString()));
                    int newTrans = ++curr_trans;
                    // vendmax_currtrans is a by-value copy. For example, 7 is written to VENDMAX
                    // as 8, while the caller's variable stays 7.
                    vendmax_currtrans++;

                    // The two updates and the log insert go out as one batch. The timestamp uses a
                    // 12-hour clock with AM/PM.
                    string sql =
@"
 UPDATE MGROUPTRANS SET MGROUPTRANS_CURRTRANS='" + Cryptography.Encode(newTrans.ToString()) + "' WHERE MGROUPTRANS_ID=" + mgroupTransID + @"
 UPDATE VENDMAX SET VENDMAX_CURRTRANS=" + vendmax_currtrans + " WHERE VENDMAX_ID=" + vendmax_id + @"
 INSERT INTO VENDTRANS (VENDTRANS_LINK,VENDTRANS_DATETIME,VENDTRANS_METHODNAME)
 VALUES(" + vendmax_id + ",'" + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + "','" + methodname + @"')
";
                    _m_dbData.ExecuteSqlNonQuery(sql);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prepares Database object to communicate with company 
        /// </summary>
        protected void InitalizeCompDB()
        {
            // Uses the instance's companyCode field, so that field must be set before this call.
            InitalizeCompDB(this.companyCode);
        }
                
        /// <summary>
        /// Must be called while holding ReadLock, as InitalizeCompDB does. The lock is granted when
        /// no locks are counted, no company is set, or the same company is already set. Requests
        /// for one company therefore share it, while a different company is refused. _localLocks
        /// records what this instance took, so Dispose can release exactly that much.
        /// </summary>
        private bool GetLock(string _companyCode)
        {
            bool lockGranted = false;

            if (_locks <= 0 || MelveZo.User.strLoggedInCompanyCode == null || MelveZo.User.strLoggedInCompanyCode.Equals(_companyCode))
            {
                MelveZo.User.strLoggedInCompanyCode = _companyCode;
                MelveZo.User.CompanyFolder = "COMP_" + _companyCode.ToUpper();
                Interlocked.Increment(ref _localLocks);
                Interlocked.Increment(ref _locks);
                lockGranted = true;
            }
            return lockGranted;
        }

        /// <summary>
        /// Prepares Database object to communicate with company 
        /// </summary>
        /// <param name="_companyCode"></param>
        protected void InitalizeCompDB(string _companyCode)
        {
            // An empty or whitespace code raises a SOAP client fault before any lock is taken.
            if (string.IsNullOrWhiteSpace(_companyCode))
                throw new SoapException("Company code required.", SoapException.ClientFaultCode);

            bool lockGranted = false;

            // A refused caller resets the event while still holding ReadLock, then releases the
            // monitor and waits. Dispose calls Set only while holding ReadLock, so that Set cannot
            // fall between the Reset and the wait and be lost. After waking, the loop retries,
            // because another company may have taken the lock first.
            while (lockGranted == false)
            {
                Monitor.Enter(ReadLock);
                lockGranted = GetLock(_companyCode);
                if (!lockGranted)
                {
                    _lockReleased.Reset();
                    Monitor.Exit(ReadLock);
                    _lockReleased.WaitOne();
                }
            }
            // From here on the monitor is released, but the counted lock keeps other companies out
            // until Dispose.
            Monitor.Exit(ReadLock);
            {
                MelveZo.User.strDataBase_COMP = "MELTEREN_" + _companyCode + "_COMP";

                // SY03_HWR holds one digit per product. For 110, 110/100&1 = 1 means HaulIt,
                // 110/10&1 = 1 means WeighIt, and 110&1 = 0 means no MaintainIt.
                string query = @"with companyType as
                (
                    select 
	                    SY03_CODE,
	                    CAST((SY03_HWR/100)&1 as BIT) as SY03_HAULIT,
	                    CAST((SY03_HWR/10)&1 as BIT) as SY03_WEIGHIT,
	                    CAST((SY03_HWR/1)&1 as BIT) as SY03_MAINTAINIT
                    from 
	                    sy03
                )
                select count(*) from companyType where sy03_code = '" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "' and SY03_HAULIT = 1";

                int haulItCount = Convert.ToInt32(db_Data.ExecuteScalar(query));
                // Any HaulIt match selects Haul_iT; every other case falls back to Weigh_iT.
                MelveZo.User.iHaulIt = haulItCount > 0 ? (int)MelveZo.User.SoftwareType.Haul_iT : (int)MelveZo.User.SoftwareType.Weigh_iT;

                // The company type is SY03_HWR itself (HaulIt, WeighIt and MaintainIt digits), as the desktop start sets it.
                System.Data.SqlClient.SqlCommand cmdType = new System.Data.SqlClient.SqlCommand("select SY03_HWR from sy03 where sy03_code = @code");
                cmdType.Parameters.AddWithValue("@code", _companyCode);
                DataSet dsType = new DataSet();
                db_Data.GetTableIntoDataSet(dsType, "SY03", cmdType);
                // A company code with no SY03 row leaves sCompanyType empty.
                MelveZo.User.sCompanyType = dsType.Tables["SY03"].Rows.Count > 0 ? dsType.Tables["SY03"].Rows[0]["SY03_HWR"].ToString() : "";

                query = "select COUNT(*) from sy03 where SY03_TEST = 1 and SY03_CODE = '" + (MelveZo.User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'";
                MelveZo.User.IsTestCompany = Convert.ToInt32(db_Data.ExecuteScalar(query)) > 0;
                Convert.ToInt32(db_Data.ExecuteScalar(query));
                // This replaces any earlier company database object with one bound to the database
                // name built above.
                _m_dbCompany = new Database(MelveZo.User.strServer, MelveZo.User.strDataBase_COMP, Database.LoginType.Melteren);

                query = "select SY03_ATTACHINDB from sy03 where sy03_code = '" + _companyCode.Replace("'", "''") + "'";
                // "as bool?" yields null for both DBNull and a missing row, and both become false.
                TxObjects.TxCompanySettings.SaveAttachInDB = (_m_dbData.ExecuteScalar(query) as bool?) ?? false;
            }
        }


        /// <summary>
        /// Get WebAddress from configuration file 
        /// </summary>
        /// <returns></returns>
        private string GetWebAddress()
        {
            // Returns an empty string when the config has no app settings. Otherwise it returns
            // the WebAddress value with "/" appended, so "X" becomes "X/".
            string myWebAddress = "";
            System.Configuration.Configuration conf = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");    // Used the overload of the method OpenWebConfiguration that gets the web configuration file for the current web application       
            if (conf.AppSettings.Settings.Count > 0)
            {
                myWebAddress = conf.AppSettings.Settings["WebAddress"].Value + "/";
            }
            return myWebAddress;
        }
       
        protected override void Dispose(bool disposing)
        {
            // Dispose finalization code goes here. 
            if (disposing)
            {
                // Every lock this instance counted is released under ReadLock. When the overall
                // count reaches zero, waiting InitalizeCompDB callers are signalled and
                // TxGlobalDataView.htFlags is cleared, so the next company starts without the old
                // flags.
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(ReadLock, ref lockTaken);

                    while (_localLocks > 0)
                    {
                        Interlocked.Decrement(ref _localLocks);
                        Interlocked.Decrement(ref _locks);
                    }
                   
                    // A negative count is clamped back to zero before waiters are released.
                    if (_locks <= 0)
                    {
                        _locks = 0;
                        _lockReleased.Set();
                        TxGlobalDataView.htFlags.Clear();
                        Thread.Sleep(1);
                    }
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(ReadLock);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
