/*
 * Serves customer-facing features over per-company databases: listing announcements and counting
 * unread ones, reading notification settings, checking whether a customer's credit limit may be
 * edited, and creating, listing, updating and deleting customer or site contacts. Every web method
 * except HelloWorld first calls IsAuthorized from the TxWebBase base class, then InitalizeCompDB
 * with the login company code, and only then uses db_Company, so new methods need the same order.
 * A failed authorization either returns an empty or false result or throws a client-fault
 * SoapException, depending on the method. The contact methods gather every validation problem in
 * one StringBuilder and throw them together as a single fault. Queries are built as SQL text with
 * the arguments interpolated into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using TxWebService.TxWebBase;
using System.Text.RegularExpressions;
using System.Text;

using MelveZo;
using MelveZo.TxLogging;

namespace WSCustomer.WSCustomer_Cust
{
    [WebService(Namespace = "http://www.vendor.example/", Description = "Customer Web Service")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class WS_Cust : TxWebBase
    {
        /// <summary>
        /// Echoes the argument after a fixed greeting, with no authorization check or database
        /// access; e.g. "abc" returns "Hello World! abc".
        /// </summary>
        [WebMethod]
        public string HelloWorld(string a)
        {
            return "Hello World! " + a;
        }


        /// <summary>
        /// Returns the announcements that TxSubsets.AnnouncementIDList lists for the customer and
        /// site, keeping only those flagged for the web whose announce time has passed, highest ID
        /// first. The same batch records the returned announcements as read in ann03. An
        /// unauthorized caller and an empty ID list both get an empty table rather than a fault.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Returns a datatable containing announcements
        </summary>
        <param name='sLoginComp'>login company code [2 characters]</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns List of Web announcements
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ANN01_ID</term><description>Identity field</description></item>
        <item><term>ANN01_SUBJECT</term><description>Subject of announcement</description></item>
        <item><term>ANN01_DETAIL</term><description>Detail of announcement</description></item>
        <item><term>ANN01_CDTE</term><description>Timestamp the announcement was created</description></item>
        <item><term>ANN01_CUSER</term><description>The user who created or modified the announcement</description></item>
        <item><term>ANN01_ADTE</term><description>Timestamp of the announcement was announced. </description></item>
        <item><term>ANN01_AUSER</term><description>The user who send out the announcement.</description></item>
        <item><term>ANN01_EXPDTE</term><description>Expiration date of announcement which indicate it wouldn’t be shown on the web portal. If null, means no expiration date.</description></item>
        <item><term>ANN01_EMAIL</term><description>Email announcement</description></item>
        <item><term>ANN01_WEB</term><description>Show announcement on web portal</description></item>
        </list></returns>")]
        public DataTable GetAnnouncements(string sLoginComp, int customer, int site)
        {
            // Created up front so that the early return and the empty-list path both hand back a
            // table named Announcements with no columns.
            DataTable dt = new DataTable("Announcements");

            if (!IsAuthorized("~~"))
                return dt;

            InitalizeCompDB(sLoginComp);

            List<int> announcementIDList = TxSubsets.AnnouncementIDList(customer, site, false);
            if (announcementIDList.Count > 0)
            {
                // Runs after the select in the same round trip. It inserts an ann03 row (customer,
                // site, announcement ID) for each announcement passing the same filter, and EXCEPT
                // removes pairs already stored, so repeated calls add no duplicates. The site is
                // compared through isnull(ann03_site,0), so site 0 also matches rows stored with a
                // null site. The existence check and the insert run inside one serializable
                // transaction.
                string saveReadQuery = $@" SET TRANSACTION ISOLATION LEVEL Serializable;
                    BEGIN TRANSACTION;
                        insert into ann03
                        select {customer},{site},ann01_id from ann01 where ann01_id in ({String.Join(",", announcementIDList.ToArray())}) and ANN01_WEB = 1 AND ANN01_ADTE <= GETDATE()
                        except select {customer},{site},ann03_anlink from ann03 where ann03_cust = {customer} and isnull(ann03_site,0) = {site}
                    COMMIT TRANSACTION;";
                // The select repeats the insert's filter, so the rows returned are exactly the
                // rows being marked read. GetNewAnnouncementsCount relies on those ann03 rows, so
                // one call here brings that count to 0 for the announcements shown.
                dt = db_Company.GetDataView($@"select * from ann01 where ann01_id in ({String.Join(",", announcementIDList.ToArray())}) and ANN01_WEB = 1 AND ANN01_ADTE <= GETDATE() order by ann01_id desc{saveReadQuery}", "Announcements").Table;
            }

            return dt;
        }

        /// <summary>
        /// Counts the listed announcements that pass the same web flag and date filter as
        /// GetAnnouncements but have no ann03 row for this customer and site. An unauthorized
        /// caller or an empty ID list gets 0.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Returns the number of unread announcements
        </summary>
        <param name='sLoginComp'>login company code [2 characters]</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns the number of unread announcements</returns>")]
        public int GetNewAnnouncementsCount(string sLoginComp, int customer, int site)
        {
             int newAnnouncements = 0;

            if (!IsAuthorized("~~"))
                return 0;

            InitalizeCompDB(sLoginComp);

            List<int> announcementIDList = TxSubsets.AnnouncementIDList(customer, site, false);
            if (announcementIDList.Count > 0)
            {
                // The left join leaves ann03_anlink null only for announcements not yet read by
                // this customer and site. For example, eligible IDs 5, 6 and 7 with only 6 already
                // in ann03 give a count of 2.
                string countQuery = $@"select count(*) from ann01 
                    left join
                    (
                        select * from ann03 where ann03_cust = {customer} and isnull(ann03_site,0) = {site}
                    ) as previouslyRead on ann03_anlink = ann01_id
                    where ann01_id in ({String.Join(",", announcementIDList.ToArray())}) and ANN01_WEB = 1 AND ANN01_ADTE <= GETDATE() and ann03_anlink is null";
                // count(*) comes back as a boxed int, which the cast unboxes.
                newAnnouncements = (int)db_Company.ExecuteScalar(countQuery);
            }

            return newAnnouncements;
        }

        /// <summary>
        /// Returns every emailnotification row of the company with all its columns. Unlike the
        /// announcement methods, a failed authorization throws a client fault here.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Gets list of notification settings
        </summary>
        <param name='sLoginComp'>login company code [2 characters]</param>
        <returns> List of notification settings
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>EMAILNOTIFICATION_ID</term><description>Document Type ID</description></item>
        <item><term>EMAILNOTIFICATION_DOCUMENTTYPE</term><description>Document Type Description</description></item>
        <item><term>EMAILNOTIFICATION_ACTIVE</term><description>Notification is Enabled</description></item>
        <item><term>EMAILNOTIFICATION_ATTACHTOINVOICE</term><description>Attach document to invoice</description></item>
        <item><term>EMAILNOTIFICATION_EMAILSUBJECT</term><description>Email Subject</description></item>
        <item><term>EMAILNOTIFICATION_EMAILBODY</term><description>Email Body</description></item>
        <item><term>EMAILNOTIFICATION_HAULIT</term><description>Setting Applies to Haul-It</description></item>
        <item><term>EMAILNOTIFICATION_WEIGHIT</term><description>Setting Applies to Weigh-It</description></item>
        <item><term>EMAILNOTIFICATION_MAINTAINIT</term><description>Setting Applies to Maintain-It</description></item>
        <item><term>EMAILNOTIFICATION_CANATTACHTOINVOICE</term><description>Document Type can be attached to invoices</description></item>
        <item><term>EMAILNOTIFICATION_CATEGORY</term><description>Document Type Category [1 = billing, 2 = production]</description></item>
        <item><term>EMAILNOTIFICATION_MAILSERVER_FROMADDRESS</term><description>Email From Address</description></item>
        <item><term>EMAILNOTIFICATION_MAILSERVER_USERNAME</term><description>Email Username</description></item>
        <item><term>EMAILNOTIFICATION_MAILSERVER_PASSWORD</term><description>Email Password [Encrypted]</description></item>
        <item><term>EMAILNOTIFICATION_MAILSERVER_PASSWORDIV</term><description>Email Password IV</description></item>
        </list>
        </returns>")]
        public DataTable GetNotificationSettings(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            InitalizeCompDB(sLoginComp);

            string query = @"Select * from emailnotification";

            return db_Company.GetDataView(query, "Notification").Table;
        }

        /// <summary>
        /// Validates the customer number and the contact's fields, then has the Contact save itself
        /// for the customer and site and returns the number that AssignToCustomer gives back. The
        /// site is passed on as received.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Create a contact for a customer or site
        </summary>
        <param name='contact'>Contact Object</param>
        <param name='cust'>Customer Number</param>
        <param name='site'>Site number</param>        
        <param name='sLoginComp'>login company code [2 characters]</param>
        <returns>Returns the unique contact number for the contact created </returns>")]
        public int CreateContact(Contact contact,int cust, int site, string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            InitalizeCompDB(sLoginComp);

            StringBuilder sb = new StringBuilder();

            // Problems are collected rather than thrown one by one, so the caller sees every issue
            // in one fault message, one per line.
            if (cust < 1)
                sb.AppendLine("Customer number must be greater than 0.");

            if (contact != null)
            {
                // Empty or null optional fields are allowed; only a non-empty value has to pass
                // its phone, extension or email check.
                if (!String.IsNullOrEmpty(contact.FaxNumber) && !_regexPhoneNumber.IsMatch(contact.FaxNumber))
                    sb.AppendLine("Customer Contact Fax number is invalid.");

                if (!String.IsNullOrEmpty(contact.PhoneNumber) && !_regexPhoneNumber.IsMatch(contact.PhoneNumber))
                    sb.AppendLine("Customer Contact Phone number is invalid.");

                if (!String.IsNullOrEmpty(contact.MobileNumber) && !_regexPhoneNumber.IsMatch(contact.MobileNumber))
                    sb.AppendLine("Customer Contact Mobile number is invalid.");

                if (!String.IsNullOrEmpty(contact.PhoneExtension) && !_regexPhoneExtension.IsMatch(contact.PhoneExtension))
                    sb.AppendLine("Customer Contact Phone extension is invalid.");

                if (!String.IsNullOrEmpty(contact.EmailAddress) && !CommonUtility.IsValidEmail(contact.EmailAddress))
                    sb.AppendLine("Customer Contact Email Address is invalid.");

            }
            else
            {
                sb.AppendLine("No contact was provided.");
            }

            // Throwing here also ensures that contact is not null below, because a null contact
            // always adds a message.
            if (sb.Length > 0)
            {
                throw new SoapException(sb.ToString(), SoapException.ClientFaultCode);
            }

            // Gives the contact the connection string of the company chosen by InitalizeCompDB
            // before asking it to save itself.
            contact.SetDBConnection(db_Company.strConnect);
            return contact.AssignToCustomer(cust, site);
        }

        /// <summary>
        /// Returns true only when the CreditLimitCustomerTypes app setting lists, for this login
        /// company, a customer type that the customer has in cm03. An unauthorized caller, no app
        /// settings, a missing key, no entries for the company or no matching cm03 row all yield
        /// false.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @" 
        <summary>Credit Limit Enabled
        </summary>
        <param name='sLoginComp'>login company code [2 characters].</param>
        <param name='customerNumber'>Customer Number. [int]</param>
        <returns>true if credit limit can be changed for the specified customer</returns>")]
        public bool CreditLimitEnabled(string sLoginComp, int customerNumber)
        {
            //Authenticate user
            if (!IsAuthorized("~~"))
                return false;
            InitalizeCompDB(sLoginComp);

            //Open web config
            System.Configuration.Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");

            // With no app settings at all, control falls through to the default false.
            if (rootWebConfig.AppSettings.Settings.Count > 0)
            {
                System.Configuration.KeyValueConfigurationCollection customSettings = rootWebConfig.AppSettings.Settings;

                // Try to retrieve CreditLimitCustomerTypes value from the web.config (only XXX-## are valid)
                System.Configuration.KeyValueConfigurationElement creditCheckCustomerTypesField = customSettings["CreditLimitCustomerTypes"];
                if (creditCheckCustomerTypesField != null)
                {
                    //Get a string[] with the list of valid customer types for editing the credit limit for the company. [couldn't get in IN statement]
                    string[] creditLimitCustomerTypes;
                    // Picks the entries made of the company code, a dash and exactly two
                    // characters, then strips the code and dash. For example, the value
                    // "AB-01,AB-X2,CD-05" with sLoginComp "AB" matches "AB-01" and "AB-X2" and
                    // gives {"01","X2"}. The code is regex-escaped so its characters match
                    // literally. A null code becomes empty, so the pattern then matches any dash
                    // followed by two characters.
                    creditLimitCustomerTypes = Regex
                        .Matches(creditCheckCustomerTypesField.Value, $"{Regex.Escape(sLoginComp ?? String.Empty)}-.{{2}}")
                        .OfType<Match>()
                        .Select(match => match.Value.Replace($"{sLoginComp}-", ""))
                        .ToArray();

                    //Query Customer Types
                    string queryString = $@"select count(*) from cm03 where cm03_cust = { customerNumber } and cm03_custType in ('{ String.Join("','", creditLimitCustomerTypes.Select(type => type.Replace("'", "''"))) }')";
                    // Quotes inside each type are doubled and the types are joined into a quoted
                    // IN list, e.g. in ('01','X2'). An empty list becomes in (''), which only
                    // matches an empty type. A count above 0 means the customer holds at least one
                    // eligible type.
                    bool credtiLimitEligible = ((int)db_Company.ExecuteScalar(queryString)) > 0;

                    //If customer has any of the types return creditLimit enabled
                    if (credtiLimitEligible)
                    {
                        return true;
                    }
                }
            }

            //Default to limit disabled
            return false;
        }

        /// <summary>
        /// Deletes the contact that matches the number, customer and site, may write an event-log
        /// entry, and returns whether a row was removed. A site above 0 matches that site; 0 or
        /// less matches contacts stored with a null site, which are the customer-level contacts.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
       <summary>
        Deletes a contact with the specified contact number
        </summary>
        <param name='contactNumber'>Contact Number [int]</param>
        <param name='cust'>Customer Number</param>
        <param name='site'>Site number</param>
        <param name='sLoginComp'>login company code [2 characters]</param>
        <returns>Returns true if success </returns>")]
        public bool DeleteContact(int contactNumber,int cust, int site, string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            InitalizeCompDB(sLoginComp);

            StringBuilder sb = new StringBuilder();

            if (cust < 1)
                sb.AppendLine("Customer number must be greater than 0.");

            if (sb.Length > 0)
            {
                throw new SoapException(sb.ToString(), SoapException.ClientFaultCode);
            }

            // OUTPUT ... INTO copies the deleted row's names into a table variable and the final
            // SELECT returns them, so the names are still there for the log after the row is gone.
            // Site 3 yields "cc01_site = 3" and site 0 yields "cc01_site is null".
            string deleteString = $@"declare @CONTACT table
                    (
                         CC01_FNAME varchar(50),
                        CC01_LNAME varchar(50)
                    );
                    DELETE FROM CC01 OUTPUT DELETED.CC01_FNAME,DELETED.CC01_LNAME INTO @CONTACT WHERE CC01_NUM = {contactNumber} and cc01_cust = {cust} and cc01_site { $"{(site > 0 ? "= " + site : "is null")}"}
                    SELECT * FROM @CONTACT";

            DataView deletedContacts = db_Company.GetDataView(deleteString, "Contact");

            if (deletedContacts.Count > 0)
            {
                // Logging is best effort: any failure while reading ca01 or writing the log is
                // swallowed, so the delete result still reaches the caller.
                try
                {
                    // Reads ca01_logged for a ca01_FNUM picked by site versus customer scope. A
                    // result that is not a bool makes the cast throw, the catch absorbs it, and
                    // nothing is logged.
                    bool contactLoggingEnabled = (bool)db_Company.ExecuteScalar($"select ca01_logged from ca01 where ca01_FNUM = {(site > 0 ? "225" : "118")}");
                    
                    if (contactLoggingEnabled)
                    {
                        // Builds text like "Site Contact [LNAME, FNAME] was deleted."; a blank
                        // name part is dropped, so a contact with only a first name shows just
                        // that name. Only the first deleted row is named.
                        String logText = $"{(site > 0 ? "Site" : "Customer" )} Contact [{String.Join(", ", new []{ deletedContacts[0]["CC01_LNAME"].ToString(), deletedContacts[0]["CC01_FNAME"].ToString() }.Where(name=>!String.IsNullOrWhiteSpace(name)).ToArray() )}] was deleted.";
                        // Customer-level entries pass -1 rather than 0 as the site argument.
                        TxLog.WriteEventLog(site > 0 ? TxLog.LogTypes.CUSTOMERSITE_CONTACT_DELETE : TxLog.LogTypes.CUSTOMER_CONTACT_DELETE, logText, cust, site > 0 ? site : -1, -1, -1,"", null, "Contact Deleted");
                    }
                }
                catch (Exception) { }
            }

            return deletedContacts.Count > 0;
        }

        /// <summary>
        /// Returns the contacts of one customer (site 0 or less) or of one site. Each contact
        /// carries eleven notification flags taken from en01.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Returns a table of contact for the specified customer/site
        </summary>
        <param name='cust'>Customer Number</param>
        <param name='site'>Site number</param>
        <param name='sLoginComp'>login company code [2 characters]</param>
        <returns>Returns listing of Contacts
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CC01_NUM</term><description>Contact Number</description></item>
        <item><term>CC01_CUST</term><description>Customer Number</description></item>
        <item><term>CC01_SITE</term><description>Site Number</description></item>
        <item><term>CC01_SALU</term><description>Salutation</description></item>
        <item><term>CC01_FNAME</term><description>First Name</description></item>
        <item><term>CC01_MNAME</term><description>Middle Name</description></item>
        <item><term>CC01_LNAME</term><description>Last Name</description></item>
        <item><term>CC01_TITLE</term><description>Title</description></item>
        <item><term>CC01_PHON</term><description>Phone Number</description></item>
        <item><term>CC01_FAX</term><description>Fax Number</description></item>
        <item><term>CC01_MOBILE</term><description>Mobile Number</description></item>
        <item><term>CC01_EMAIL</term><description>Email Address</description></item>
        <item><term>CC01_NOTE</term><description>Note</description></item>
        <item><term>CC01_PEXT</term><description>Phone Extension</description></item>
        <item><term>CC01_SHARED</term><description>Shared Contact</description></item>
        <item><term>CC01_NOTIFICATION</term><description></description></item>
        <item><term>EN01_INVOICE</term><description>Receives Invoice Notifications</description></item> 
        <item><term>EN01_STATEMENT</term><description>Receives Statement Notifications</description></item> 
        <item><term>EN01_OVERDUELETTER</term><description>Receives Overdue Letter Notifications</description></item> 
        <item><term>EN01_CUSTOMERISSUE</term><description>Receives Customer Issue Notifications</description></item> 
        <item><term>EN01_ONLINEPAYMENTRECEIPT</term><description>Receives Online Payment Receipt Notifications</description></item> 
        <item><term>EN01_DISPOSALTICKETTRANSACTION</term><description>Receives Disposal Ticket Transaction Notifications</description></item> 
        <item><term>EN01_DISPOSALTICKET</term><description>Receives Disposal Ticket Notifications</description></item> 
        <item><term>EN01_WORKORDER</term><description>Receives Work Order Notifications</description></item> 
        <item><term>EN01_ANNOUNCEMENT</term><description>Receives Announcement Notifications</description></item> 
        <item><term>EN01_PRICEINCREASE</term><description>Receives Price Increase Notifications</description></item> 
        <item><term>EN01_NOTLETTERS</term><description>Receives Route Modeling Notifications</description></item> 
        </list></returns>")]
        public List<Contact> GetContacts(int cust, int site, string sLoginComp)
        {

            if (!IsAuthorized("~~"))
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            InitalizeCompDB(sLoginComp);

            StringBuilder sb = new StringBuilder();

            if (cust < 1)
                sb.AppendLine("Customer number must be greater than 0.");

            if (sb.Length > 0)
            {
                throw new SoapException(sb.ToString(), SoapException.ClientFaultCode);
            }
            // The CTE pivots en01 so each contact (en01_link) gets one row with a column for each
            // en01_type from 1 to 11, set to 1 where a row of that type exists and 0 otherwise.
            // ISNULL keeps the bit type, so the bool casts below hold even for contacts with no
            // en01 rows, which the left join keeps with all flags 0. For example, en01 rows (type
            // 1, link 7) and (type 9, link 7) make EN01_INVOICE and EN01_ANNOUNCEMENT true for
            // contact 7. The site filter uses the same "= n" or "is null" rule as DeleteContact.
            string query = string.Format(@";with contactSettings as
                    (
                    SELECT
	                    en01_link,
	                    CAST(ISNULL([1], 0) AS BIT) [1],
	                    CAST(ISNULL([2], 0) AS BIT) [2],
	                    CAST(ISNULL([3], 0) AS BIT) [3],
	                    CAST(ISNULL([4], 0) AS BIT) [4],
	                    CAST(ISNULL([5], 0) AS BIT) [5],
	                    CAST(ISNULL([6], 0) AS BIT) [6],
	                    CAST(ISNULL([7], 0) AS BIT) [7],
	                    CAST(ISNULL([8], 0) AS BIT) [8],
                        CAST(ISNULL([9], 0) AS BIT) [9],
                        CAST(ISNULL([10], 0) AS BIT) [10],
                        CAST(ISNULL([11], 0) AS BIT) [11]
                    FROM
	                    (
		                    SELECT
			                    *
		                    FROM
			                    (
    			                    SELECT
                                    1 as [ENABLED],
				                     EN01_TYPE,
				                     en01_link
			                     FROM
				                     en01
			                    ) as a
			                    PIVOT
			                    (
			                    MAX([ENABLED]) FOR en01_type IN ([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11])
			                    ) AS pvt
	                    ) b
                    )
                    SELECT cc01.*, '' as CC01_NOTIFICATION, isnull([1],0) as EN01_INVOICE,isnull([2],0) as EN01_STATEMENT,isnull([3],0) as EN01_OVERDUELETTER,isnull([4],0) as EN01_CUSTOMERISSUE,isnull([5],0) as EN01_ONLINEPAYMENTRECEIPT,isnull([6],0) as EN01_DISPOSALTICKETTRANSACTION,isnull([7],0) as EN01_DISPOSALTICKET,isnull([8],0) as EN01_WORKORDER,isnull([9],0) as EN01_ANNOUNCEMENT,isnull([10],0) as EN01_PRICEINCREASE,isnull([11],0) as EN01_NOTLETTERS FROM cc01 left join contactSettings on CC01_NUM = en01_link WHERE cc01_cust = {0} and cc01_site {1}",
                cust, $"{(site > 0 ? "= " + site : "is null")}");
            DataTable dt = db_Company.GetDataView(query, "Contacts").Table;
            List<Contact> contacts = new List<Contact>();

            Contact c;
            // Each row becomes one Contact. Phone, fax and mobile numbers are trimmed, and each
            // flag is passed on as the string "True" or "False".
            foreach (DataRow dr in dt.Rows)
            {
                c = new Contact(Convert.ToInt32(dr["CC01_NUM"].ToString()))
                {
                    Salutation = dr["CC01_SALU"].ToString(),
                    FirstName = dr["CC01_FNAME"].ToString(),
                    MiddleName = dr["CC01_MNAME"].ToString(),
                    LastName = dr["CC01_LNAME"].ToString(),
                    Title = dr["CC01_TITLE"].ToString(),
                    FaxNumber = dr["CC01_FAX"].ToString().Trim(),
                    Note = dr["CC01_NOTE"].ToString(),
                    PhoneNumber = dr["CC01_PHON"].ToString().Trim(),
                    MobileNumber = dr["CC01_MOBILE"].ToString().Trim(),
                    EmailAddress = dr["CC01_EMAIL"].ToString(),
                    PhoneExtension = dr["CC01_PEXT"].ToString(),
                    SharedContact = dr["CC01_SHARED"].ToString(),
                    //Contact Settings
                    InvoiceSubscription = ((bool)dr["EN01_INVOICE"]).ToString(),
                    StatementSubscription = ((bool)dr["EN01_STATEMENT"]).ToString(),
                    OverdueLetterSubscription = ((bool)dr["EN01_OVERDUELETTER"]).ToString(),
                    CustomerIssueSubscription = ((bool)dr["EN01_CUSTOMERISSUE"]).ToString(),
                    OnlinePaymentReceiptSubscription = ((bool)dr["EN01_ONLINEPAYMENTRECEIPT"]).ToString(),
                    DisposalTicketTransactionInvoiceSubscription = ((bool)dr["EN01_DISPOSALTICKETTRANSACTION"]).ToString(),
                    DisposalTicketSubscription = ((bool)dr["EN01_DISPOSALTICKET"]).ToString(),
                    WorkOrderSubscription = ((bool)dr["EN01_WORKORDER"]).ToString(),
                    AnnouncementSubscription = ((bool)dr["EN01_ANNOUNCEMENT"]).ToString(),
                    PriceIncreaseSubscription = ((bool)dr["EN01_PRICEINCREASE"]).ToString(),
                    RouteModelingNotificationLetterSubscription = ((bool)dr["EN01_NOTLETTERS"]).ToString()
                };
                contacts.Add(c);
            }

            return contacts;
        }


        /// <summary>
        /// Validates the contact and checks that its number belongs to the given customer and site,
        /// then calls the contact's own UpdateContact. It returns the contact number on success and
        /// -1 when that call reports failure; validation problems throw a client fault instead.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
        Update an existing contact
        </summary>
        <param name='contact'>Contact Object</param>
        <param name='cust'>Customer Number</param>
        <param name='site'>Site number</param>        
        <param name='sLoginComp'>login company code [2 characters]</param>
        <returns>Contact number for the contact updated, -1 if failure </returns>")]
        public int UpdateContact(Contact contact,int cust,int site, string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            InitalizeCompDB(sLoginComp);

            StringBuilder sb = new StringBuilder();

            if (cust < 1)
                sb.AppendLine("Customer number must be greater than 0.");

            // A negative site is treated as 0, which the isnull(cc01_site,0) comparison below
            // matches against contacts stored with a null site.
            if (site < 0)
                site = 0;

            if (contact != null)
            {

                // The contact number arrives as a string. It must parse as an int and exist for
                // this customer and site, so a number that belongs to another customer or site is
                // rejected.
                if (contact.ContactNumber != null)
                {
                    int contactnumber;
                    if (!Int32.TryParse(contact.ContactNumber, out contactnumber))
                    {
                        sb.AppendLine("Contact number is not a number.");
                    }
                    else
                    {
                        string cntString = string.Format("select count(*) from cc01 where cc01_num = {0} and cc01_cust = {1} and isnull(cc01_site,0) = {2}", contactnumber, cust, site);
                        if ((int)db_Company.ExecuteScalar(cntString) < 1)
                            sb.AppendLine("Invalid Contact Number.");
                    }
                }
                else
                {
                    sb.AppendLine("Contact number is missing.");
                }

                if (!String.IsNullOrEmpty(contact.FaxNumber) && !_regexPhoneNumber.IsMatch(contact.FaxNumber))
                    sb.AppendLine("Customer Contact Fax number is invalid.");

                if (!String.IsNullOrEmpty(contact.PhoneNumber) && !_regexPhoneNumber.IsMatch(contact.PhoneNumber))
                    sb.AppendLine("Customer Contact Phone number is invalid.");

                if (!String.IsNullOrEmpty(contact.MobileNumber) && !_regexPhoneNumber.IsMatch(contact.MobileNumber))
                    sb.AppendLine("Customer Contact Mobile number is invalid.");

                if (!String.IsNullOrEmpty(contact.PhoneExtension) && !_regexPhoneExtension.IsMatch(contact.PhoneExtension))
                    sb.AppendLine("Customer Contact Phone extension is invalid.");

                if (!String.IsNullOrEmpty(contact.EmailAddress) && !CommonUtility.IsValidEmail(contact.EmailAddress))
                    sb.AppendLine("Customer Contact Email Address is invalid.");

            }
            else
            {
                sb.AppendLine("No contact was provided.");
            }

            // Throwing here also ensures that contact is not null and that its number parsed,
            // before the update runs.
            if (sb.Length > 0)
            {
                throw new SoapException(sb.ToString(), SoapException.ClientFaultCode);
            }

            contact.SetDBConnection(db_Company.strConnect);
            
            // ContactNumber already parsed with TryParse above, so this conversion cannot fail on
            // its format.
            if (contact.UpdateContact())
                return Convert.ToInt32(contact.ContactNumber);
            else
                return -1;
        }

        /// <summary>
        /// Keeps only the letters and digits of baseString, stops after the first eight it keeps,
        /// and upper-cases the result; for example, "ab-12 cd!ef" gives "AB12CDEF". A blank or
        /// whitespace-only input returns an empty string, and a null input throws at Trim.
        /// </summary>
        private string GetAlphaCode(string baseString)
        {
            if (baseString.Trim().Length <= 0)
                return "";
            
            string sReturn = "";
            for (int iCount = 0; iCount < baseString.Length; iCount++)
            {
                Char testedBase = baseString[iCount];
                if (Char.IsLetterOrDigit(testedBase))
                    sReturn += testedBase.ToString();

                // Checked after each append, so the loop ends as soon as the eighth character has
                // been kept.
                if (sReturn.Length == 8)
                    break;
            }
            return sReturn.ToUpper();
        }
    }
}
