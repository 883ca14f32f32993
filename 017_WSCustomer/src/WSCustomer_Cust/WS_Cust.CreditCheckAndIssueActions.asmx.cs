/*
 * Exposes SOAP web methods for customer credit and customer service issues: checking a customer's
 * or site's credit, creating an unassigned call from an issue, notifying users and groups with PDF
 * reports attached, listing routes for a customer/site/service on a day, and saving a new issue
 * with its notes and images. Each method follows the same shape: IsAuthorized gates the work,
 * InitalizeCompDB runs before any database or Tx object is touched, and the work sits in a try
 * whose catch logs the inputs through Log and returns a sentinel value instead of raising a SOAP
 * fault. SQL is built as text with string values quote-doubled. The issue methods meet in the sc01
 * issue rows and sc02 note rows, and SendNotification briefly swaps the shared
 * MelveZo.User.strUserId under a static lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Services.Protocols;

using TxObjects;
using MelveZo;
using MelveZo.TxLogging;
using TxWebService.TxWebBase;
using TxReport.ReportServiceCallListing;
using TxReport.ReportCustomerMasterList;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebBase
    {
        /// <summary>
        /// Static, so one lock object is shared by every instance and request of this service.
        /// SendNotification holds it while it overwrites MelveZo.User.strUserId with the sender, so
        /// two notifications cannot interleave their swaps. It only excludes other code that takes
        /// this same lock.
        /// </summary>
        private static readonly object _custUserIdLock = new object();
        /// <summary>
        /// Returns a CreditCheck whose type is one of the local codes 0 to 4. It starts at
        /// NOTENABLED, which is what an unauthorized caller gets back. If the company row's
        /// SY03_CREDITLIMIT flag is null or false, the result is WITHINLIMIT. Otherwise a customer
        /// whose BillToMaster is 3 is checked at site level, and any other customer is checked at
        /// customer level. Amounts are filled in only for WARNING and EXCEEDEDLIMIT. A
        /// PerformCreditCheck result other than 0, 1 or 2 leaves the type at NOTENABLED.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Checks customer or site credit.</summary>
        <param name='companyCode'>companyCode</param>
        <param name='userCode'>user that is logged into the device</param>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <returns>CreditCheck object that includes the amount owing and the credit type (warning,exceeded the limit, etc)</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public CreditCheck CheckCredit(string companyCode, string userCode, int cust, int site)
        {
            //TYPE
            int WARNING = 0, EXCEEDEDLIMIT = 1, WITHINLIMIT = 2, ERROR = 3, NOTENABLED = 4;

            // CreditCheck is the object returned to the device; warning, limit and owing stay at
            // their defaults unless a warning or over-limit result copies them in.
            CreditCheck check = new CreditCheck();
            check.type = NOTENABLED;

            // When authorization fails nothing is looked up and the caller gets NOTENABLED, not
            // ERROR.
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Has to come before the SY03 query and the Tx objects, which read from the
                    // company database it sets up.
                    InitalizeCompDB(companyCode);

                    // The terminal id is "W_" plus at most the first 8 characters of the user
                    // code, so "technician01" becomes "W_technici". A null userCode throws here,
                    // and the catch turns that into ERROR.
                    MelveZo.User.sTerminalID = "W_" + (userCode.Length > 8 ? userCode.Substring(0, 8) : userCode);

                    // Reads the company's credit-limit switch; the company code is quote-doubled
                    // because it is spliced into the SQL text.
                    object creditLimitFlag = db_Data.ExecuteScalar("SELECT SY03_CREDITLIMIT FROM SY03 WHERE SY03_CODE='" + (companyCode ?? "").Replace("'", "''") + "'");
                    // A missing row or a NULL column both count as disabled, so credit checking is
                    // opt-in per company.
                    bool enableCreditCheck = (creditLimitFlag == null || creditLimitFlag == DBNull.Value) ? false : Convert.ToBoolean(creditLimitFlag);

                    if (enableCreditCheck)
                    {
                        // The customer object supplies BillToMaster, which picks the level of the
                        // check: 3 means site level, any other value means customer level. The two
                        // if blocks below are exclusive, so exactly one of them runs.
                        TxCustomer txCust = new TxCustomer(cust);
                        //Customer credit check
                        if (txCust.BillToMaster != 3)
                        {
                            // The account is built from the customer alone, so the check runs
                            // against customer-level totals.
                            TxAccount account = new TxAccount(txCust);
                            // A customer with both warning and limit at zero has no credit rule
                            // and is reported WITHINLIMIT without calling PerformCreditCheck.
                            if (txCust.CreditWarning != 0 || txCust.CreditLimit != 0)
                            {
                                decimal warnAmt = 0;
                                decimal limitAmt = 0;
                                decimal owingAmt = 0;
                                // Fills the three amounts by ref and returns 1 for warning, 2 for
                                // over the limit, or 0 for within; the last argument is passed as
                                // true here.
                                int creditcheck = account.PerformCreditCheck(ref warnAmt, ref limitAmt, ref owingAmt, true);

                                // The codes returned by PerformCreditCheck (1, 2, 0) differ from
                                // the CreditCheck type codes (0, 1, 2), so each branch maps them
                                // explicitly.
                                if (creditcheck == 1)
                                {
                                    check.type = WARNING;
                                    // Decimal amounts are narrowed to double because the
                                    // CreditCheck fields are doubles.
                                    check.warning = (double)warnAmt;
                                    check.limit = (double)limitAmt;
                                    check.owing = (double)owingAmt;
                                }
                                else if (creditcheck == 2)
                                {
                                    check.type = EXCEEDEDLIMIT;
                                    check.warning = (double)warnAmt;
                                    check.limit = (double)limitAmt;
                                    check.owing = (double)owingAmt;
                                }
                                else if (creditcheck == 0)
                                {
                                    check.type = WITHINLIMIT;
                                }
                            }
                            else
                            {
                                check.type = WITHINLIMIT;
                            }
                        }

                        //Site credit check
                        if (txCust.BillToMaster == 3)
                        {
                            // For site-billed customers both the customer number and the site
                            // number are needed to load the site's own warning and limit.
                            TxSite txSite = new TxSite(cust, site);
                            // As with the customer check, a site with zero warning and zero limit
                            // skips the check and is WITHINLIMIT.
                            if (txSite.CreditWarning != 0 || txSite.CreditLimit != 0)
                            {
                                // The account is built from customer and site together, so owing
                                // and limits come from the site rather than the customer.
                                TxAccount account = new TxAccount(txCust, txSite);
                                decimal warnAmt = 0;
                                decimal limitAmt = 0;
                                decimal owingAmt = 0;
                                // Same call and return codes as the customer-level check, mapped
                                // the same way below.
                                int creditcheck = account.PerformCreditCheck(ref warnAmt, ref limitAmt, ref owingAmt, true);

                                if (creditcheck == 1)
                                {
                                    check.type = WARNING;
                                    check.warning = (double)warnAmt;
                                    check.limit = (double)limitAmt;
                                    check.owing = (double)owingAmt;
                                }
                                else if (creditcheck == 2)
                                {
                                    check.type = EXCEEDEDLIMIT;
                                    check.warning = (double)warnAmt;
                                    check.limit = (double)limitAmt;
                                    check.owing = (double)owingAmt;
                                }
                                else if (creditcheck == 0)
                                {
                                    check.type = WITHINLIMIT;
                                }
                            }
                            else
                            {
                                check.type = WITHINLIMIT;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the company has credit checking switched off; the device is
                        // told the customer is within limit.
                        check.type = WITHINLIMIT;
                    }
                }
                catch (Exception e)
                {
                    // The log context carries only the identifying inputs; userCode is not
                    // included.
                    Hashtable h = new Hashtable();
                    h.Add("companyCode", companyCode);
                    h.Add("cust", cust.ToString());
                    h.Add("site", site.ToString());
                    Log(e.ToString(), "CheckCredit", h);
                    
                    //a bit of a hack for the mobile app, so that it doesn't crash when there is no network connectivity.
                    check.type = ERROR;
                }
            }
            else
            {
                // Logged with a null context table, and the caller still receives NOTENABLED.
                Log("Invalid Authorization key or no company code.", "CheckCredit", null);
            }

            // Every path returns a non-null CreditCheck, so the device can always read type.
            return check;
        }

        /// <summary>
        /// Creates a call through TxUnassignedCall, links it to the issue as SC01_SCHEDULEDCALL,
        /// and adds a system note to the issue. It returns the new log id, or -1 when authorization
        /// fails or an error occurs before the call is saved. If an error occurs after the save,
        /// such as during the SC01 updates or the note insert, the error is logged but the new log
        /// id is still returned. The charge parameter is copied onto the call unchanged.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Creates an unassigned call that originated from a customer service issue. returns the logid of the created call.</summary>
        <param name='companyCode'>company code</param>
        <param name='userCode'>user that is logged in to the device</param>
        <param name='date'>current date/time [yyyy-MM-dd hh:mm:ss]</param>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <param name='serv'>service number</param>
        <param name='qty'>number of lifts for the new call</param>
        <param name='charge'>cclog stuff - pass in 0</param>
        <param name='actv'>activity code for the new call</param>
        <param name='refn'>reference for the new call</param>
        <param name='WO'>work order number for the new call</param>
        <param name='Data'>work order text for the new call</param>
        <param name='issueNumber'>issue that generated the new call</param>
        <returns>logid of the new call</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public int CreateUnassignedCallFromCSIssue(string companyCode, string userCode, string date, int cust, int site, int serv, double qty, double charge, string actv, string refn, int WO, string Data, int issueNumber)
        {
            // -1 is the failure value the caller must test for.
            int logID = -1;

            //confirm the db is authorized and the company code is not null
            DateTime dtime = DateTime.MinValue;
            // Both dates start at MinValue so the catch block can log them even when parsing never
            // ran.
            DateTime adate = DateTime.MinValue;

            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    // Parsed with the server culture. A date that cannot be parsed throws, is
                    // logged, and the method returns -1.
                    dtime = Convert.ToDateTime(date);
                    // Keeps only the calendar day: a time of 14:30 gives a Date of 00:00 that same
                    // day. Time and TimeTo keep the full value.
                    adate = new DateTime(dtime.Year, dtime.Month, dtime.Day);
                    bool printWorkOrder = bool.Parse(this.db_Company.ExecuteScalar("Select CM05_W_O from CM05 where CM05_CUST=" + cust + " and CM05_Site=" + site + " and CM05_SERV=" + serv).ToString());

                    TxUnassignedCall unassigned = new TxUnassignedCall();

                    //setting the new call paramters
                    unassigned.Charge = (decimal)charge;
                    // New calls are always created with priority 0 here.
                    unassigned.Priority = (byte)0;
                    unassigned.Cust = cust;
                    unassigned.Site = site;
                    unassigned.Serv = serv;
                    unassigned.Quantity = (decimal)qty;
                    unassigned.Activity = actv;
                    // The reference is quote-doubled here because SaveNewCallSQL builds text SQL
                    // from these properties.
                    unassigned.Reference = refn.Replace("'", "''");
                    unassigned.Time = dtime;
                    unassigned.Date = adate;
                    unassigned.TimeTo = dtime;

                    //setting work order stuff
                    string strWorkOrder = "";
                    // A positive WO is tried first. If it is already taken, numbers are drawn from
                    // the LastWorkOrder counter until one is free, so the caller may get a
                    // different work order than it asked for.
                    if (WO > 0)
                    {
                        strWorkOrder = WO.ToString();
                        // Each pass consumes a counter value, so skipped numbers are never reused.
                        while (!_IsWorkOrderAvailable(strWorkOrder))
                        {
                            int wonum = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.LastWorkOrder);
                            strWorkOrder = wonum.ToString();
                        }
                        unassigned.WorkOrderNum = int.Parse(strWorkOrder);
                    }
                    else
                    {
                        // With no requested number (WO of 0 or less), at least one counter value
                        // is always drawn, then more until _IsWorkOrderAvailable accepts one.
                        do
                        {
                            int wonum = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.LastWorkOrder);
                            strWorkOrder = wonum.ToString();
                        } while (!_IsWorkOrderAvailable(strWorkOrder));

                        unassigned.WorkOrderNum = int.Parse(strWorkOrder);
                    }

                    // Quote-doubled for the same reason as the reference. A null Data throws and
                    // the call is not saved.
                    unassigned.WorkOrderText = Data.Replace("'", "''");

                    //save and get the logID
                    if (userCode.Equals(""))
                    {
                        // An empty user code is recorded as WEB_USER. A null userCode would
                        // already have thrown at the Equals check.
                        userCode = "WEB_USER";
                    }

                    // Builds the insert statement for the call; the true argument is passed
                    // through to SaveNewCallSQL.
                    string sqlCommand = unassigned.SaveNewCallSQL(userCode, true);

                    // The unboxing cast requires the scalar to come back as a boxed int. The
                    // result is the new call's log id.
                    logID = (int)this.db_Company.ExcuteScalar(sqlCommand);

                    //now we set the scheduled call to this call
                    object origCall = this.db_Company.ExecuteScalar("SELECT isnull(SC01_SCHEDULEDCALL,0) as call FROM SC01 WHERE SC01_CALL=" + issueNumber);
                    // If the issue already points at a scheduled call, that id is kept in
                    // SC01_ORIGCALL before it is overwritten.
                    if (origCall != null && origCall != DBNull.Value && Convert.ToInt32(origCall) > 0)
                    {
                        // Must run before the next update, which replaces SC01_SCHEDULEDCALL with
                        // the new log id.
                        this.db_Company.ExecuteSqlNonQuery("UPDATE SC01 SET SC01_ORIGCALL = SC01_SCHEDULEDCALL WHERE SC01_CALL=" + issueNumber);
                    }
                    // Links the issue to the new call; an issueNumber with no SC01 row updates
                    // nothing and raises no error.
                    this.db_Company.ExecuteSqlNonQuery("UPDATE SC01 SET SC01_SCHEDULEDCALL=" + logID + " WHERE SC01_CALL=" + issueNumber);

                    //now add the system note that this new call was created.
                    this.db_Company.ExecuteSqlNonQuery(
                        @"
                        insert into sc02(sc02_call,sc02_date,sc02_user,sc02_text,sc02_sysnote)
                        values(" + issueNumber + ",getDate(),'" + userCode.Replace("'", "''") + "','An unassigned call-in was created for this customer issue.',1)");
                }
                catch (Exception e)
                {
                    // The context table uses distinct keys, which Hashtable.Add requires; "time"
                    // and "timeto" both hold dtime, which is MinValue if parsing failed.
                    Hashtable h = new Hashtable();

                    h.Add("companyCode", companyCode);
                    h.Add("userCode", userCode);
                    h.Add("date", date);
                    h.Add("time", dtime);
                    h.Add("timeto", dtime);
                    h.Add("cust", cust.ToString());
                    h.Add("site", site.ToString());
                    h.Add("serv", serv.ToString());
                    h.Add("qty", qty.ToString());
                    h.Add("charge", charge.ToString());
                    h.Add("actv", actv);
                    h.Add("refn", refn);
                    h.Add("WO", WO.ToString());
                    h.Add("Data", Data);
                    h.Add("issueNumber", issueNumber.ToString());

                    Log(e.ToString(), "CreateUnassignedCallFromCSIssue", h);
                }
            }
            else
            {
                // Unauthorized calls return -1 with nothing written.
                Log("Invalid Authorization key or no company code.", "CreateUnassignedCallFromCSIssue", null);
            }

            return logID;
        }

        /// <summary>
        /// Builds one TxMailMessage, attaches the issue report PDF plus an optional customer master
        /// list PDF and any pictures, and sends it to each recipient as email, internal message, or
        /// both. It then records a system note on the issue listing who was notified and deletes
        /// the temporary files. It returns false when authorization fails or anything throws before
        /// the note is written. A failure while deleting the files is only logged and does not
        /// change the result.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Notify selected users and groups of a customer service issue</summary>
        <param name='companyCode'>company code</param>
        <param name='issueNumber'>issue number that the notification is related to</param>
        <param name='recipients'>list of recipients for the notification</param>
        <param name='subject'>subject of the notification</param>
        <param name='priority'>priority of the notification</param>
        <param name='includeMasterList'>Whether or not to include the customer master list</param>
        <param name='message'>notification message</param>
        <param name='printSystemNotes'>include system notes on the CS Issue report</param>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <param name='serv'>service number</param>
        <param name='senderCode'>user that sent the notification</param>
        <returns>success</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool SendNotification(string companyCode, int issueNumber, MailRecipient[] recipients, string subject, string priority, bool includeMasterList, string message, bool printSystemNotes, int cust, int site, int serv, string senderCode)
        {
            // Starts true and is set false only in the catch or the unauthorized branch.
            bool success = true;

            //confirm the db is authorized and the company code is not null
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    // A single message object is reused for every recipient; only SendEmail is
                    // switched between sends.
                    TxMailMessage mail = new TxMailMessage(message, subject);

                    #region SETUP THE MAIL MESSAGE
                    //set the priority for the message
                    switch (priority.ToUpper())
                    {
                        case "LOW":
                            mail.Priority = TxMailMessage.MailMessagePriority.Low;
                            break;
                        case "NORMAL":
                            mail.Priority = TxMailMessage.MailMessagePriority.Normal;
                            break;
                        case "HIGH":
                            mail.Priority = TxMailMessage.MailMessagePriority.High;
                            break;
                        default:
                            mail.Priority = TxMailMessage.MailMessagePriority.Normal;
                            break;
                    }

                    //set the issue number, company and sender.
                    mail.Ticket = Convert.ToInt32(issueNumber);
                    // The company object is loaded by code and attached to the message.
                    TxCompany txCompany = new TxCompany(companyCode);
                    mail.Company = txCompany;

                    //list the recipient names on the message
                    string customerNames = "";
                    // This list names every recipient, whatever its type. The note text built
                    // later lists only types 1 and 2.
                    foreach (MailRecipient recipient in recipients)
                    {
                        if (customerNames != "")
                        {
                            customerNames += ", ";
                        }
                        customerNames += recipient.name;
                    }
                    mail.RecipientList = customerNames;

                    //save the customer issue report and set it as the attachment to the message
                    Report_ServiceCallListing report = new Report_ServiceCallListing(mail.Ticket, printSystemNotes);
                    // The issue report is written to disk as "CustomerIssue <ticket>.pdf", and its
                    // exportFilePath becomes the main attachment. This is one of the files the
                    // finally block deletes.
                    report.ExportReportToDiskPDF("CustomerIssue " + mail.Ticket.ToString() + ".pdf");
                    mail.Attachment = report.exportFilePath;

                    // Collects extra attachment paths: the optional master list PDF first, then
                    // whatever GetPicturesList appends through the ref parameter.
                    ArrayList list = new ArrayList();
                    //ADD CUSTOMER MASTER LIST
                    if (includeMasterList)
                    {
                        // The rate column choice comes from TxCompanySettings.ShowRate.
                        Report_CustomerMasterList masterlist = new Report_CustomerMasterList(cust, site, serv, TxCompanySettings.ShowRate);
                        masterlist.ExportReportToDiskPDF("CustomerMasterList " + cust.ToString() + ".pdf");
                        list.Add(masterlist.exportFilePath);
                    }

                    //ADD PICTURES (GOTTEN FROM DB)
                    GetPicturesList(ref list, issueNumber);
                    
                    // These paths are deleted after sending along with the main attachment.
                    mail.ExtraAttachments = list;
                    #endregion

                    //send to all the users and groups passed in, marking if they should be email or internal message.
                    mail.Sender = new TxUser(senderCode);
                    lock(_custUserIdLock)
                    {
                        // Saved so the finally block can put back whatever user id was current
                        // before this notification.
                        string sCurrentUser = MelveZo.User.strUserId;
                        MelveZo.User.strUserId = senderCode;
                        try
                        {
                            string names = "";
                            foreach (MailRecipient recipient in recipients)
                            {
                                //if it's a person
                                if (recipient.type == 1)
                                {
                                    if (names != "")
                                    {
                                        names += ", ";
                                    }
                                    names += recipient.name;
                                    if (recipient.email)
                                    {
                                        // SendEmail must be set before each send because the same
                                        // message object carries the flag from one recipient to
                                        // the next.
                                        mail.SendEmail = true;
                                        mail.SendToUser(recipient.id);
                                    }
                                    if (recipient.message)
                                    {
                                        mail.SendEmail = false;
                                        mail.SendToUser(recipient.id);
                                    }
                                }
                                //if it's a group
                                else if (recipient.type == 2)
                                {
                                    if (names != "")
                                    {
                                        names += ", ";
                                    }
                                    names += "["+recipient.name+"]";
                                    if (recipient.email)
                                    {
                                        mail.SendEmail = true;
                                        mail.SendToGroup(Convert.ToInt32(recipient.id));
                                    }
                                    if (recipient.message)
                                    {
                                        mail.SendEmail = false;
                                        mail.SendToGroup(Convert.ToInt32(recipient.id));
                                    }
                                }
                            }

                            //save this notification in the customer service issue notes
                            string text = "These users were notified regarding Customer Issue #" + issueNumber + ": " + names + ".  The contents of the message was: '" + message+"'.";
                            // Runs after all sends, so a failure here returns false even though
                            // recipients were already notified.
                            this.db_Company.ExecuteSqlNonQuery(@"
                                insert into sc02(sc02_call,sc02_date,sc02_user,sc02_text,sc02_sysnote)
                                values(" + issueNumber + ",getDate(),'" + senderCode.Replace("'", "''") + "','" + text.Replace("'", "''") + @"',1)");
                        }
                        finally
                        {
                            // Restored first, before file cleanup, so the shared user id is back
                            // even if a delete throws.
                            MelveZo.User.strUserId = sCurrentUser;
                            //remove the temporary images/reports that we made for the email
                            try
                            {
                                // Cleanup runs whether sending succeeded or not. Any error in it,
                                // including a missing file, is caught and logged without affecting
                                // success.
                                File.Delete(mail.Attachment);
                                foreach (string s in mail.ExtraAttachments)
                                {
                                    File.Delete(s);
                                }
                            }
                            catch (Exception e)
                            {
                                Log("Problem deleting temp images/reports:" + e.ToString(), "SendNotification", null);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception thrown outside the inner file cleanup, including one raised
                    // inside the lock, ends up here.
                    success = false;

                    Hashtable h = new Hashtable();
                    h.Add("companyCode", companyCode);
                    h.Add("issueNumber", issueNumber.ToString());
                    h.Add("subject", subject);
                    h.Add("priority", priority);
                    h.Add("includeMasterList", includeMasterList.ToString());
                    h.Add("message", message);
                    // cust, site and serv go in as boxed ints here, unlike the string values used
                    // by the other methods' logs.
                    h.Add("cust", cust);
                    h.Add("site", site);
                    h.Add("serv", serv);
                    h.Add("senderCode", senderCode);
                    string recipientsStr = "";
                    // Recipient names are joined with commas without spaces, for the log only.
                    foreach (MailRecipient recipient in recipients)
                    {
                        if (recipientsStr != "")
                        {
                            recipientsStr += ",";
                        }
                        recipientsStr += recipient.name;
                    }
                    h.Add("recipients", recipientsStr);

                    Log(e.ToString(), "SendNotification", h);
                }
            }
            else
            {
                success = false;
                Log("Invalid Authorization key or no company code.", "SendNotification", null);
            }

            return success;
        }

        /// <summary>
        /// Returns a table of ROUTE, RM01_DESC and SEQUENCE for one customer/site/service on one
        /// day, or null when authorization fails or the query throws. Errors are logged under the
        /// name "GetRoutes", not the method name.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Get routes based on cust-site-service-date</summary>
        <param name='companyCode'>company code</param>
        <param name='cust'>customer number</param>
        <param name='site'>site number</param>
        <param name='serv'>service number</param>
        <param name='routeDate'>route date [yyyy-MM-dd]</param>
        <returns>a table of routes and sequences for the given cust/site/sequence on the given day
            <list type='table'>
                <listheader><term>Value</term><description>Description</description></listheader>
                <item><term>ROUTE</term><description>route number</description></item>
                <item><term>RM01_DESC</term><description>route description</description></item>
                <item><term>SEQUENCE</term><description>sequence number~logid</description></item>
            </list>
        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetRoutesAndSequences(string companyCode, int cust, int site, int serv, DateTime routeDate)
        {
            // Stays null unless the query succeeds, so callers must handle a null table.
            DataTable t = null;

            //confirm the db is authorized and the company code is not null
            if (IsAuthorized(companyCode))
            {
                try
                {
                    InitalizeCompDB(companyCode);

                    // Combines three sources: RM03 rows, SM01 rows, and a single placeholder route
                    // -1 with sequence "-1.00~-1" when RM03u has any match. UNION removes
                    // duplicate rows, so many RM03u matches still yield one placeholder. The left
                    // join leaves RM01_DESC null for route -1 or unknown routes, and isnull turns
                    // that into 'Unassigned'. SEQUENCE is text, so it sorts as a string: "10.00~5"
                    // comes before "2.00~3" within a route.
                    string sqlQuery = @"
                    declare @cust int set @cust=" + cust + @"
                    declare @site int set @site=" + site + @"
                    declare @serv int set @serv=" + serv + @"
                    declare @routeDate smalldatetime set @routeDate='" + routeDate.ToShortDateString() + @"'
                    select [ROUTE], isnull(RM01_DESC, 'Unassigned') as RM01_DESC, [SEQUENCE]
                    from(	select RM03_ROUT as [ROUTE], cast(rm03_sequ as varchar(20)) + '~' + cast(rm03_logid as varchar(20)) as [SEQUENCE]
		                    from RM03
		                    where RM03_CUST = @cust and RM03_SITE = @site and RM03_SERV = @serv and RM03_DATE = @routeDate
		                    union
		                    select -1 as [ROUTE], '-1.00~-1' as [SEQUENCE]
		                    from RM03u
		                    where RM03u_CUST = @cust and RM03u_SITE = @site and RM03u_SERV = @serv and RM03u_DATE = @routeDate
		                    union
		                    select SM01_ROUT as [ROUTE], cast(sm01_sequ as varchar(20)) + '~' + cast(sm01_logid as varchar(20)) as [SEQUENCE]
		                    from SM01
		                    where SM01_CUST = @cust and SM01_SITE = @site and SM01_SERV = @serv and SM01_DATE = @routeDate
                    ) R 
                    left outer join RM01 on [ROUTE] = RM01_NUMB
                    order by [ROUTE], [SEQUENCE]";

                    // The data view's underlying table is returned; "RM01" is the name passed for
                    // it.
                    t = this.db_Company.GetDataView(sqlQuery, "RM01").Table;
                }
                catch (Exception e)
                {
                    Hashtable h = new Hashtable();

                    h.Add("companyCode", companyCode);
                    h.Add("cust", cust.ToString());
                    h.Add("site", site.ToString());
                    h.Add("serv", serv.ToString());
                    // Only the date part of routeDate is logged, matching what the query uses.
                    h.Add("routeDate", routeDate.ToShortDateString());

                    Log(e.ToString(), "GetRoutes", h);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "GetRoutes", null);
            }

            return t;
        }

        /// <summary>
        /// Assigns a fresh issue number, inserts the sc01 row and its creation notes in one batch,
        /// then saves each image and note separately. It returns a new CSIssue carrying the issue
        /// number and, for each image and note, the caller's id paired with the database id. On any
        /// error the issue number is -1 and both lists are empty, even if the sc01 row was already
        /// inserted. On authorization failure the lists are empty and issueNumber is never set.
        /// </summary>
        [WebMethod(Description = @"
        <summary>Save a new customer service issue.</summary>
        <param name='companyCode'>company code</param>
        <param name='issue'>the customer service issue to save</param>
        <returns>the passed in issue with note and image ids generated from the haul-it database</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public CSIssue SaveNewIssue(string companyCode, CSIssue issue)
        {
            // Reset to -1 in the catch; the value returned to the caller is the one held in
            // validUpdatedIDIssue.issueNumber.
            int issueID = -1;
            // The lists are created up front so the return value is never missing them, even on
            // failure.
            CSIssue validUpdatedIDIssue = new CSIssue();
            validUpdatedIDIssue.notes = new List<CSIssueNote>();
            validUpdatedIDIssue.images = new List<CSIssueImage>();

            //confirm the db is authorized and the company code is not null
            if (IsAuthorized(companyCode))
            {
                try
                {
                    // Must run before the counter and database calls below, which use the company
                    // database.
                    InitalizeCompDB(companyCode);

                    //create a new issue number
                    issueID = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.CustomerServiceIssueCounter);

                    //check to see if the issue number is unique in the db.  If not, loop until it is
                    DataView t = this.db_Company.GetDataView("SELECT SC01_CALL FROM sc01 WHERE SC01_CALL = " + issueID, "sc01");

                    // Each pass draws a new counter value until no sc01 row already uses it, so a
                    // counter that has fallen behind skips past existing issues.
                    while (t.Count > 0)
                    {
                        issueID = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.CustomerServiceIssueCounter);
                        t = this.db_Company.GetDataView("SELECT SC01_CALL FROM sc01 WHERE SC01_CALL = " + issueID, "sc01");
                    }

                    // Holds note text, not SQL. It stays empty unless a non-blank user is
                    // assigned, and only then are the assignment note and event-log entry added.
                    string assignSQL = "";
                    if (issue.userAssigned != null && issue.userAssigned.Trim().Length > 0)
                    {
                        assignSQL = "Customer Issue " + issueID + " has been assigned to " + issue.userAssigned.Replace("'", "''");
                    }

                    // Set before the insert so the image and note entries can copy it.
                    validUpdatedIDIssue.issueNumber = issueID;
                    // Loaded only to copy the customer's name into SC01_MISC. Issue fields that
                    // are null, such as userCreated, issueType or urgency, throw while the text is
                    // built.
                    TxCustomer customer = new TxCustomer(issue.customerNumber, companyCode);

                    //now, insert the new issue
                    string insertSQL = @"
                        DECLARE @nowDate as DATETIME SET @nowDate = '" + (issue.issueCreateDate ?? "").Replace("'", "''") + @"'
                        DECLARE @promisedDate as DATETIME SET @promisedDate = " + ((issue.promiseDate == null || issue.promiseDate.Length == 0) ? "NULL " : ("'" + issue.promiseDate.Replace("'", "''") + "' ")) + @"

                        INSERT INTO sc01(SC01_CALL, SC01_CUST, SC01_SITE, SC01_SERV, SC01_MISC, SC01_NAME, SC01_DREC, SC01_UREC,
                            SC01_PROB, SC01_TYPE, SC01_URGN, SC01_CMNT, SC01_PDTE, SC01_PHON,SC01_UAGN, SC01_SCHEDULEDCALL)
                        VALUES(" + issueID + @","  
                            + issue.customerNumber + "," 
                            + (issue.siteNumber > 0 ? issue.siteNumber.ToString() : "NULL") + ", " 
                            + (issue.serviceNumber > 0 ? issue.serviceNumber.ToString() : "NULL") + ", '" 
                            + customer.Name.Replace("'", "''") + "'," 
                            + ((issue.contactName == null || issue.contactName.Trim().Length == 0) ? "NULL" : "'" + issue.contactName.Replace("'", "''") + "'") + @",
                            @nowDate,'" + issue.userCreated.Replace("'", "''") + " ', " 
                            + ((issue.details == null || issue.details.Trim().Length == 0) ? "NULL" : ("'" + issue.details.Replace("'", "''") + "'")) + @",
                            '" + issue.issueType.Replace("'", "''") + @"',
                            '" + issue.urgency.Replace("'", "''") + "', " 
                            + ((issue.subject == null || issue.subject.Trim().Length == 0) ? "NULL" : ("'" + issue.subject.Replace("'", "''") + "'")) + @",
                            @promisedDate,"
                            + ((issue.phone == null || issue.phone.Trim().Length == 0) ? "NULL" : "'" + issue.phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "'") + @", "
                            + ((issue.userAssigned == null || issue.userAssigned.Trim().Length == 0) ? "NULL" : "'" + issue.userAssigned.Replace("'", "''") + "'") + @", "
                            + ((issue.scheduledCall > 0) ? issue.scheduledCall.ToString() : "NULL") + @")";

                    // The assignment note goes into the same batch ahead of the creation note, and
                    // both share @nowDate.
                    if (assignSQL != "")
                    {
                        insertSQL = insertSQL + "INSERT INTO sc02 (SC02_CALL, SC02_DATE, SC02_USER, SC02_TEXT, SC02_SYSNOTE) values (" + issueID + ",@nowDate,'" + issue.userCreated.Replace("'", "''") + "','" + assignSQL + "',1)";
                        // Written before the batch executes, so the assignment event is logged
                        // even if the insert then fails.
                        TxLog.WriteEventLog(TxLog.LogTypes.CustomerIssueAssigned, assignSQL, issueID);
                    }
                    insertSQL = insertSQL + "INSERT INTO sc02 (SC02_CALL, SC02_DATE, SC02_USER, SC02_TEXT, SC02_SYSNOTE) values (" + issueID + ",@nowDate,'" + issue.userCreated.Replace("'", "''") + "', 'The customer issue was created.',1)";
                    // One round trip runs the DECLAREs, the issue insert and its system notes, so
                    // @nowDate is in scope for every note.
                    this.db_Company.ExcuteSqlNonQuery(insertSQL);

                    //HANDLE THE INCOMMING IMAGES
                    if (issue.images != null && issue.images.Count > 0)
                    {
                        // Each image is saved on its own. SaveImage supplies @file and @name and
                        // returns the new row id, which is paired with the caller's image id so
                        // the device can match them.
                        foreach (CSIssueImage image in issue.images)
                        {
                            // image.note must be non-null; a null throws, and the whole call then
                            // reports failure.
                            string sql = "INSERT INTO SC01P(SC01P_CALL,SC01P_NOTE,SC01P_FILE,SC01P_FILENAME) VALUES(" + issueID + ",'" + image.note.Replace("'", "''") + "', @file, @name)";
                            int id = SaveImage(companyCode, image.image, sql, false);

                            CSIssueImage newImage = new CSIssueImage();
                            newImage.issueNumber = validUpdatedIDIssue.issueNumber;
                            newImage.id = image.id;
                            newImage.updatedID = id;
                            validUpdatedIDIssue.images.Add(newImage);
                        }
                    }

                    //HANDLE THE INCOMING NOTES
                    if (issue.notes != null && issue.notes.Count > 0)
                    {
                        // Each note is inserted separately, and scope_identity returns its new
                        // sc02 id.
                        foreach (CSIssueNote note in issue.notes)
                        {
                            //save the text note
                            string sql = @"
                                declare @issueNumber int set @issueNumber = " + issueID + @"
                                declare @date smalldatetime set @date = " + (note.date == null || note.date == "" ? "null" : ("'" + Convert.ToDateTime(note.date).ToString() + "'")) + @"
                                declare @user varchar(40) set @user = " + (note.user == null || note.user == "" ? "null" : ("'" + note.user.Replace("'", "''") + "'")) + @"
                                declare @note varchar(max) set @note = " + (note.note == null || note.note == "" ? "null" : ("'" + note.note.Replace("'", "''") + "'")) + @"
                                declare @sysNote bit set @sysNote = cast(" + note.sysNote + @" as bit)

                                insert into sc02(sc02_call,sc02_date,sc02_user,sc02_text,sc02_sysnote)
                                values(@issueNumber,@date,@user,@note,@sysNote)
                                select scope_identity() as x";

                            //select the ID
                            int noteIndex = note.id;
                            // If the scalar comes back null, the caller's own note id is kept as
                            // updatedID.
                            object insertedNoteId = this.db_Company.ExecuteScalar(sql);
                            if (insertedNoteId != null)
                            {
                                noteIndex = Convert.ToInt32(insertedNoteId);
                            }

                            CSIssueNote newNote = new CSIssueNote();
                            newNote.issueNumber = validUpdatedIDIssue.issueNumber;
                            newNote.id = note.id;
                            newNote.updatedID = noteIndex;
                            validUpdatedIDIssue.notes.Add(newNote);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including one after the issue row was written, reports -1 and
                    // empty lists.
                    issueID = -1;

                    validUpdatedIDIssue.issueNumber = -1;
                    validUpdatedIDIssue.notes.Clear();
                    validUpdatedIDIssue.images.Clear();

                    Hashtable h = new Hashtable();

                    h.Add("companyCode", companyCode);
                    // A null issue throws while the SQL is built, so the log records that case
                    // explicitly.
                    if (issue == null)
                    {
                        h.Add("newIssue", "null");
                    }
                    else
                    {
                        h.Add("issueNumber", issue.issueNumber.ToString());
                        h.Add("customerNumber", issue.customerNumber.ToString());
                        h.Add("siteNumber", issue.siteNumber.ToString());
                        h.Add("serviceNumber", issue.serviceNumber.ToString());
                        h.Add("contactName", issue.contactName);
                        h.Add("issueCreateDate", (issue.issueCreateDate == null ? "null" : issue.issueCreateDate));
                        h.Add("userCreated", issue.userCreated);
                        h.Add("details", issue.details);
                        h.Add("issueType", issue.issueType);
                        h.Add("urgency", issue.urgency);
                        h.Add("subject", issue.subject);
                        h.Add("route", issue.route.ToString());
                        h.Add("promiseDate", (issue.promiseDate == null ? "null" : issue.promiseDate));
                        h.Add("phone", issue.phone);
                        h.Add("userAssigned", issue.userAssigned);

                        // Note keys are numbered from 0 ("note0", "note1") so each Hashtable key
                        // is unique.
                        if (issue.notes != null && issue.notes.Count > 0)
                        {
                            int noteNo = 0;
                            foreach (CSIssueNote note in issue.notes)
                            {
                                h.Add("note" + (noteNo++), note.note);
                            }
                        }
                        if (issue.images != null && issue.images.Count > 0)
                        {
                            // Only the image count is logged, not the image data.
                            h.Add("imageCount", issue.images.Count.ToString());
                        }
                    }

                    Log(e.ToString(), "SaveNewIssue", h);
                }
            }
            else
            {
                Log("Invalid Authorization key or no company code.", "SaveNewIssue", null);
            }

            // The same object is returned on every path: a filled one on success, -1 with empty
            // lists on error, empty lists when unauthorized.
            return validUpdatedIDIssue;
        }
    }
}
