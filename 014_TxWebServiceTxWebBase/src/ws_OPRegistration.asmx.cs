/*
 * Exposes SOAP web methods that let an online payment user register with an email address, link
 * customer accounts proven by an invoice number and amount, log in, list linked accounts, and
 * change or reset their credentials. Each public method first calls IsAuthorized and returns a
 * failure value when it is refused. Logins and their links live in the OPACCOUNT and OPACCESS
 * tables reached through db_Data. Invoices and customer names are read from a per-company database
 * whose name is built from a company code, and InitalizeCompDB is called with that code before
 * db_Company is queried. Successful changes are written to TxLog and confirmed by a template
 * email, with its tokens replaced, sent through SendNetMessage for a company code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MelveZo;
using MelveZo.TxLogging;
using TxObjects;
using EmailNotification = TxObjects.EmailNotification;
using System.Text.RegularExpressions;

namespace TxWebService.TxWebBase
{
    /// <summary>
    /// Service class for the online payment account operations. It uses db_Data, db_Company,
    /// IsAuthorized, CompanyReferenceLength, EmailLanguage, the email template methods and
    /// SendNetMessage, which come from the TxWebBase base class.
    /// </summary>
    [WebService(Namespace = "http://www.melteren.example/", Description = "OPRegistration"), WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]

    public class WS_OPRegistration : TxWebBase
    {
        /// <summary>
        /// Echoes its argument after a fixed greeting. It makes no authorization check and touches
        /// no database.
        /// </summary>
        [WebMethod()]
        public string HelloWorld(string a)
        {
            return ("Hello World! " + a);
        }

        /// <summary>
        /// Creates a login only after the caller proves ownership of a customer account: the
        /// invoice number, amount, customer and site must match exactly one invoice row. Status
        /// codes are returned as strings. 2 means the email is already known, 4 means any format or
        /// match failure, and 3 means the customer account already has an active link. 1 means the
        /// account was stored and the welcome email was sent, and 0 covers everything else.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Register a User Account\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sPassword\'>Password</param>\r\n        <param name=\'sRemindQuestion\'>Reminder Question</param>\r\n        <param name=\'sAnswer\'>Answer</param>\r\n        <param name=\'sAccountNum\'>Customer Account \'Customer Number - Site Number \' [E.g. \'111111-2222\']</param>\r\n        <param name=\'sInvoiceNumb\'>Invoice Number [2 character Company Code plus 10 digit Invoice Number]</param>\r\n        <param name=\'sInvoiceAmount\'>Invoice Amount</param>\r\n        <param name=\'sHeader\'>Email Body Header</param>\r\n        <param name=\'sFooter\'>Email Body Footer</param>\r\n        <returns>Returns the Status of Registration [ \'0\' - failed, \'1\' - success, \'2\' - email already registered, \'3\' - customer account already registered, \'4\' - combination does not match]</returns>")]
        public string Register(string sEmailAddress, string sPassword, string sRemindQuestion, string sAnswer, string sAccountNum, string sInvoiceNumb, string sInvoiceAmount, string sHeader, string sFooter)
        {
            if (IsAuthorized("~~"))
            {

                // The email check runs first, so a known address returns 2 before any invoice
                // input is parsed.
                var CheckDuplicateRegister = CheckEmailExistence(sEmailAddress);
                if (CheckDuplicateRegister)
                {
                    return "2";
                }

                // The leading part of the invoice number identifies the company. Its length comes
                // from CompanyReferenceLength when that is positive, otherwise it is two
                // characters.
                var iRefSize = CompanyReferenceLength > 0 ? CompanyReferenceLength : 2;

                // Worked example with the default size 2: 'AB0000012345' gives the invoice text
                // '0000012345' here and the company part 'AB' below. An invoice number shorter
                // than iRefSize makes Substring throw.
                var sInvoiceFormat = sInvoiceNumb.Substring(iRefSize, sInvoiceNumb.Length - iRefSize);
                var sRefFormat = "";

                // With a configured reference length, the prefix is a reference that SY03 maps to
                // a company code. If no SY03 row matches, sRefFormat stays empty.
                if (CompanyReferenceLength > 0)
                {
                    // The prefix is quote-doubled inline and looked up by SY03_REFN. TOP 1 takes a
                    // single code when several rows share the reference.
                    var dReference = db_Data.GetDataView("select top 1 sy03_code from sy03 where SY03_REFN = '" + sInvoiceNumb.Substring(0, iRefSize).Replace("'", "''") + "'", "SY03");

                    if (dReference.Count > 0)
                        sRefFormat = dReference[0]["SY03_CODE"].ToString();
                }
                else
                {
                    // Without a configured length, the prefix itself is used as the company code.
                    sRefFormat = sInvoiceNumb.Substring(0, iRefSize);
                }

                // The code is spliced into database names below, so anything other than letters,
                // digits and underscores ends the call with 4.
                if (!Regex.IsMatch(sRefFormat, @"^\w*$"))
                {
                    return "4";
                }

                var result = "";
                // Prepares the company database access for this code. It must run before
                // db_Company is queried below.
                InitalizeCompDB(sRefFormat);
                // Customer and site start as '0', so an account number without a separator keeps
                // site 0.
                var sAccountCust = "0";
                var sAccountSite = "0";

                // Removing every letter and digit leaves only the separator text. For
                // '111111-2222', SepChar is '-' and IndexOf returns 6, so the customer becomes
                // '111111' and the site '2222'.
                var regex = new Regex("[a-zA-Z0-9]");
                var SepChar = regex.Replace(sAccountNum, "").Trim();
                // With no separator, SepChar is empty and IndexOf returns 0, so the whole text is
                // the customer and the site stays '0'. Two separators, as in '1-2-3', give '--',
                // which is not found, so the whole text becomes the customer and then fails the
                // number check below.
                if (sAccountNum.IndexOf(SepChar) > 0)
                {
                    sAccountCust = sAccountNum.Substring(0, sAccountNum.IndexOf(SepChar));
                    sAccountSite = sAccountNum.Substring(sAccountNum.IndexOf(SepChar) + SepChar.Length, sAccountNum.Length - sAccountNum.IndexOf(SepChar) - SepChar.Length);
                }
                else
                {
                    sAccountCust = sAccountNum;
                }

                long nCust, nSite;
                decimal dAmount;
                // The parsed numbers only validate the input; the queries below use the original
                // strings. The amount is read with the invariant culture and NumberStyles.Float,
                // so '125.50' is accepted and '125,50' returns 4.
                if (!long.TryParse(sAccountCust, out nCust) || !long.TryParse(sAccountSite, out nSite) || !decimal.TryParse(sInvoiceAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out dAmount))
                {
                    return "4";
                }

                // Only a link with no deactivation date counts here. A deactivated link for the
                // same customer is re-used by the batch below.
                var checkAccount = CheckAccountRegistered(sRefFormat, sAccountCust, sAccountSite);

                if (checkAccount)
                {
                    return "3";
                }

                // The invoice must match number, amount, customer and site in the company's dm01
                // table.
                var sQuery = "select * from melteren_" + sRefFormat + "_comp.dbo.dm01 where dm01_invc='" + SqlEscape(sInvoiceFormat) + "' and dm01_amount=" + sInvoiceAmount + " and dm01_cust=" + sAccountCust + " and dm01_site=" + sAccountSite;
                var dt = db_Company.GetDataView(sQuery, "dm01").Table;


                // Zero rows and more than one row both end in 4.
                if (dt.Rows.Count == 1)
                {
                    int nRemindQuestion;
                    // The reminder question is stored as a number, so non-numeric input returns 0
                    // before anything is written.
                    if (!int.TryParse(sRemindQuestion, out nRemindQuestion))
                    {
                        return "0";
                    }

                    // The password encoding takes the email as a second input, which is why
                    // UpdateEmail re-encodes the password when the address changes.
                    string sPasswordEncode = CommonUtil.EnCodePW(sPassword, sEmailAddress);
                    // The answer is encrypted without the email; GetOPAccountReminderAnswer reads
                    // it back with CommonUtil.DecryptString.
                    string sAnswerEncode = CommonUtil.EncryptString(sAnswer);



                    // One transaction inserts the login and captures its new id with
                    // SCOPE_IDENTITY. If an OPACCESS row already exists for the company, customer
                    // and site, it is pointed at the new id and reactivated; otherwise a new row
                    // is inserted. UPDLOCK with SERIALIZABLE holds the checked key range until
                    // commit, so a concurrent registration of the same customer waits instead of
                    // inserting a second row. Only an error from the OPACCOUNT insert jumps to the
                    // rollback label.
                    string nSQL = @"
                            BEGIN TRANSACTION REGISTER_NEW_ACCOUNT

                            DECLARE @ACCOUNTID INT;

                            INSERT INTO OPACCOUNT (OPACCOUNT_EMAIL, OPACCOUNT_PW, OPACCOUNT_REMINDER, OPACCOUNT_ANSWER, OPACCOUNT_REGISDTE)
                            values ('" + SqlEscape(sEmailAddress) + "', '" + SqlEscape(sPasswordEncode) + "', " + sRemindQuestion + ", '" + SqlEscape(sAnswerEncode) + @"', GETDATE());

                            IF @@ERROR != 0 GOTO ERROR_FOUND; 

                            SET @ACCOUNTID=SCOPE_IDENTITY();

                            IF EXISTS(SELECT * FROM OPACCESS WITH (UPDLOCK, SERIALIZABLE) WHERE OPACCESS_COMP = '" + sRefFormat + "' AND OPACCESS_CUST = " + sAccountCust + " AND OPACCESS_SITE = " + sAccountSite + ")" + @"
                            BEGIN
                                UPDATE OPACCESS 
                                SET	OPACCESS_LINK = @ACCOUNTID, OPACCESS_DEACTIVEDTE = NULL, OPACCESS_ACTIVEDTE = GETDATE()
                                WHERE OPACCESS_COMP = '" + sRefFormat + "' AND OPACCESS_CUST = " + sAccountCust + " AND ISNULL(OPACCESS_SITE,0) = " + sAccountSite + @"
                            END
                            ELSE
                            BEGIN
                                INSERT INTO OPACCESS (OPACCESS_LINK, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE,OPACCESS_ACTIVEDTE)
                                VALUES (@ACCOUNTID, '" + sRefFormat + "', '" + sAccountCust + @"', '" + sAccountSite + @"', GETDATE());
                            END

                            COMMIT TRANSACTION REGISTER_NEW_ACCOUNT; RETURN;
                            ERROR_FOUND: ROLLBACK TRANSACTION REGISTER_NEW_ACCOUNT; RETURN;";

                    // The scalar result is not read; the steps below run as if the batch
                    // succeeded.
                    db_Data.ExcuteScalar(nSQL);



                    // The returned text must contain a '-', or the Substring and int.Parse calls
                    // in the log line throw after the account is already committed.
                    var compCode_acCustSite = GetAccountCustSite(sRefFormat, sEmailAddress);
                    // The part before the first '-' is logged as the customer. The part from the
                    // '-' onward is parsed as the site, and a zero site is logged as -1.
                    TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "Account '" + sEmailAddress + "' is registered on " + DateTime.Now.ToString(), int.Parse(compCode_acCustSite.Substring(0, compCode_acCustSite.IndexOf('-'))), int.Parse(compCode_acCustSite.Substring(compCode_acCustSite.IndexOf('-'), compCode_acCustSite.Length - compCode_acCustSite.IndexOf('-'))) == 0 ? -1 : int.Parse(compCode_acCustSite.Substring(compCode_acCustSite.IndexOf('-'), compCode_acCustSite.Length - compCode_acCustSite.IndexOf('-'))), -1, -1, "web_user");

                    // The stored registration stays in place even when this email fails; the
                    // caller then receives 0 instead of 1.
                    var bEmailSent = EmailNewRegistration(sRefFormat, sEmailAddress, sAccountCust, sAccountSite, sHeader, sFooter);

                    if (bEmailSent)
                        result = "1";
                    else
                        result = "0";
                }
                else
                {
                    result = "4";
                }

                return result;
            }

            // A refused authorization returns 0, the same value as a general failure.
            return "0";

        }

        /// <summary>
        /// Links one more customer account to an existing login, proven by an invoice number and
        /// amount. Unlike Register, customer and site are taken from the matched invoice row.
        /// Returns 4 for a bad company code, amount or match, 3 when the customer already has an
        /// active link, 1 after the confirmation email is sent, and 0 otherwise.
        /// </summary>
        [WebMethod(Description = "\r\n        <summary>\r\n        Add another Customer Account to an existing Online Payment Account\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sInvoiceNumb\'>Invoice Number [2 character Company Code plus 10 digit Invoice Number]</param>\r\n        <param name=\'sInvoiceAmount\'>Invoice Amount</param>\r\n        <param name=\'sHeader\'>Header</param>\r\n        <param name=\'sFooter\'>Footer</param>\r\n        <returns>Returns the Status [ \'0\' - failed, \'1\' - success, \'4\' - combination does not match]</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string AddAccount(string sEmailAddress, string sInvoiceNumb, string sInvoiceAmount, string sHeader, string sFooter)
        {
            if (IsAuthorized("~~"))
            {
                // Same company reference resolution as in Register: a prefix of iRefSize
                // characters, mapped through SY03 when CompanyReferenceLength is positive.
                var iRefSize = CompanyReferenceLength > 0 ? CompanyReferenceLength : 2;

                var sInvoiceFormat = sInvoiceNumb.Substring(iRefSize, sInvoiceNumb.Length - iRefSize);
                var sRefFormat = "";

                if (CompanyReferenceLength > 0)
                {
                    var dReference = db_Data.GetDataView("select top 1 sy03_code from sy03 where SY03_REFN = '" + sInvoiceNumb.Substring(0, iRefSize).Replace("'", "''") + "'", "SY03");

                    if (dReference.Count > 0)
                        sRefFormat = dReference[0]["SY03_CODE"].ToString();
                }
                else
                {
                    sRefFormat = sInvoiceNumb.Substring(0, iRefSize);
                }

                decimal dAmount;
                // The company code check and the amount check share the result 4, since this
                // method takes no account number to validate.
                if (!Regex.IsMatch(sRefFormat, @"^\w*$") || !decimal.TryParse(sInvoiceAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out dAmount))
                {
                    return "4";
                }

                // Must run before db_Company is queried below.
                InitalizeCompDB(sRefFormat);

                // Only invoice number and amount are matched. Two invoices with the same number
                // and amount in one company database give two rows and end in 4.
                var sQuery = "select * from melteren_" + sRefFormat + "_comp.dbo.dm01 where dm01_invc='" + SqlEscape(sInvoiceFormat) + "' and dm01_amount=" + sInvoiceAmount;
                var dt = db_Company.GetDataView(sQuery, "dm01").Table;

                if (dt.Rows.Count == 1)
                {
                    // Customer and site come from the invoice row and are placed into the SQL as
                    // they are read.
                    var sAccountCust = dt.Rows[0]["dm01_cust"].ToString();
                    var sAccountSite = dt.Rows[0]["dm01_site"].ToString();

                    var checkAccount = CheckAccountRegistered(sRefFormat, sAccountCust, sAccountSite);
                    if (checkAccount)
                    {
                        return "3";
                    }

                    // The batch looks up the login id by email, then links or reactivates the
                    // OPACCESS row as Register does. It collects a display name for every OPACCESS
                    // row of that login into a temporary table: cm03 for site 0 and cm04 for a
                    // positive site, read from the company database named by OPACCESS_COMP. It
                    // ends by selecting all the login's rows with name, company name and
                    // deactivation date. If no OPACCOUNT row has the email, @ACCOUNTID is NULL and
                    // the cursor finds no rows.
                    var nSQL = @"
                        BEGIN TRANSACTION ADD_NEW_COMPANY

                        DECLARE @ACCOUNTID INT;

                        SET @ACCOUNTID=(SELECT OPACCOUNT_ID FROM OPACCOUNT WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + @"')

                        IF EXISTS(SELECT * FROM OPACCESS WITH (UPDLOCK, SERIALIZABLE) WHERE OPACCESS_COMP = '" + sRefFormat + "' AND OPACCESS_CUST = " + sAccountCust + " AND OPACCESS_SITE = " + sAccountSite + @")
                        BEGIN
                            UPDATE OPACCESS 
                            SET	OPACCESS_LINK = @ACCOUNTID, OPACCESS_DEACTIVEDTE = NULL, OPACCESS_ACTIVEDTE = GETDATE()
                            WHERE OPACCESS_COMP = '" + sRefFormat + "' AND OPACCESS_CUST = " + sAccountCust + " AND ISNULL(OPACCESS_SITE,0) = " + sAccountSite + @"
                        END
                        ELSE
                        BEGIN
                            INSERT INTO OPACCESS (OPACCESS_LINK, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE,OPACCESS_ACTIVEDTE)
                            VALUES (@ACCOUNTID, '" + sRefFormat + "', '" + sAccountCust + "', '" + sAccountSite + @"', GETDATE());
                        END

                        create table #OpacName( opacid int, name nvarchar(40) )

                        DECLARE @command nvarchar(1000)

                        -- Declare vars
                        DECLARE @opacid int, @CompCode nvarchar(2), @Cust int,@Site int

                        -- Declare cursor definition
                        DECLARE Opaccess_Cursor CURSOR FOR
                        SELECT OPACCESS_ID, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE FROM OPACCESS 
                        WHERE OPACCESS_LINK=@ACCOUNTID

                        -- Open Cursor
                        OPEN Opaccess_Cursor

                        FETCH NEXT FROM Opaccess_Cursor INTO @opacid, @CompCode, @Cust, @Site
                        WHILE @@fetch_status = 0 
                        BEGIN

                            if ( @Site=0 ) 
                            begin 
	                            set @command='insert into #OpacName Select '+cast( @opacid as varchar )+', cm03_name from MELTEREN_'+@CompCode+'_COMP.dbo.cm03 where CM03_CUST='+cast( @Cust as varchar )
	                            exec (@command)
                            end
                        	
                            if (@Site>0)
                            begin
	                            set @command='insert into #OpacName Select '+cast( @opacid as varchar )+', cm04_name from MELTEREN_'+@CompCode+'_COMP.dbo.cm04 where CM04_CUST='+cast( @Cust as varchar )+' and cm04_site='+cast( @Site as varchar )
	                            exec (@command)
                            end
                        	
                        	

                            FETCH NEXT FROM Opaccess_Cursor INTO @opacid, @CompCode, @Cust, @Site
                        END

                        -- All done!
                        CLOSE Opaccess_Cursor
                        DEALLOCATE Opaccess_Cursor

                        SELECT OPACCESS_LINK, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE, name AS NAME, SY03_NAME as COMPNAME,OPACCESS_DEACTIVEDTE FROM OPACCESS
                        LEFT OUTER JOIN #OpacName ON opacid=OPACCESS_ID
                        left outer join SY03 on SY03_CODE=OPACCESS_COMP
                        where OPACCESS_LINK=@ACCOUNTID

                        DROP TABLE #OpacName


                        COMMIT TRANSACTION ADD_NEW_COMPANY; RETURN;
                        ERROR_FOUND: ROLLBACK TRANSACTION ADD_NEW_COMPANY; RETURN;
                        ";

                    // GetDataView receives the final SELECT of the batch, which
                    // EmailNewAccountAdded turns into the account list.
                    var dv = db_Data.GetDataView(nSQL, "opaccess");

                    // The link is already stored when the email is attempted. A failed send
                    // returns 0 and skips the log entry.
                    var bEmailSent = EmailNewAccountAdded(sRefFormat, sEmailAddress, dv, sHeader, sFooter);
                    var result = "";
                    if (bEmailSent)
                    {

                        // The log line splits this text as in Register, so it must contain a '-'.
                        var compCode_acCustSite = GetAccountCustSite(sRefFormat, sEmailAddress); ;
                        TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "New comapny " + sRefFormat + " has been added to account '" + sEmailAddress + "' on " + DateTime.Now.ToString(), int.Parse(compCode_acCustSite.Substring(0, compCode_acCustSite.IndexOf('-'))), int.Parse(compCode_acCustSite.Substring(compCode_acCustSite.IndexOf('-'), compCode_acCustSite.Length - compCode_acCustSite.IndexOf('-'))) == 0 ? -1 : int.Parse(compCode_acCustSite.Substring(compCode_acCustSite.IndexOf('-'), compCode_acCustSite.Length - compCode_acCustSite.IndexOf('-'))), -1, -1, "web_user");
                        result = "1";
                    }
                    else
                        result = "0";
                    return result;
                }
                else
                {
                    return "4";
                }

            }

            return "0";
        }

        /// <summary>
        /// Returns 2 for an unknown email, 1 for a correct password with at least one active link,
        /// and 3 for a correct password when no link is active. Returns 0 for a wrong password or a
        /// refused call.
        /// </summary>
        [WebMethod(Description = "\r\n        <summary>\r\n        Log into Online Payment Site\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sPassword\'>Password</param>\r\n        <returns>Returns \'0\' if Login failed,\'1\' if Successful and \'2\' if Email Address is not registered </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string Login(string sEmailAddress, string sPassword)
        {
            if (IsAuthorized("~~"))
            {

                var CheckEmail = CheckEmailExistence(sEmailAddress);
                if (!CheckEmail)
                {
                    return "2";
                }

                // Because of the inner join, the password is read only for a login with at least
                // one OPACCESS row. With several rows the scalar takes the first, and they all
                // carry the same password column.
                var nSQL = "SELECT OPACCOUNT_PW FROM OPACCOUNT inner join OPACCESS on OPACCESS_LINK=OPACCOUNT_ID WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";
                var sCurrentPassword = db_Data.ExcuteScalar(nSQL).ToString();

                // The active check runs after the password read and decides only between 1 and 3.
                var bEmailActive = CheckEmailActive(sEmailAddress);
                if (bEmailActive)
                {
                    // RetrivePW decodes with the same email that EnCodePW used. The result is
                    // compared to the input with Equals, which is ordinal and case-sensitive.
                    if (CommonUtil.RetrivePW(sCurrentPassword, sEmailAddress).Equals(sPassword))
                        return "1";
                    else
                        return "0";
                }
                else
                {
                    if (CommonUtil.RetrivePW(sCurrentPassword, sEmailAddress).Equals(sPassword))
                        return "3";
                    else
                        return "0";

                }

            }

            return "0";
        }

        /// <summary>
        /// Returns the active links of a login as a table, one row per company, customer and site,
        /// with customer name, company flags and page switches. Returns null when authorization is
        /// refused.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get listing of Accounts\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <returns>Returns a list of Account.\r\n        <list type=\'table\'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>COMPCODE</term><description>Company Code [2 characters]</description></item>\r\n        <item><term>COMPNAME</term><description>Company Name</description></item>\r\n        <item><term>OPACCESS_CUST</term><description>Customer Number [Max 10 characters]</description></item>\r\n        <item><term>OPACCESS_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n        <item><term>ACCOUNT</term><description>Customer Account</description></item>\r\n        <item><term>NAME</term><description>Customer Name</description></item>\r\n        <item><term>SY03_HAULIT</term><description>Haul-It Company</description></item>\r\n        <item><term>SY03_WEIGHIT</term><description>Weigh-It Company</description></item>\r\n        <item><term>SY03_MAINTAINIT</term><description>Maintain-It Company</description></item>\r\n        <item><term>MYACCOUNT</term><description>Display My Account Page</description></item>\r\n        <item><term>MYDISPOSALTICKETS</term><description>Display My Disposal Tickets Page</description></item>\r\n        <item><term>MYINVOICES</term><description>Display My Invoices Page</description></item>\r\n        <item><term>MYPROFILE</term><description>Display My Profile Page</description></item>\r\n        <item><term>MYSERVICES</term><description>Display My Services Page</description></item>\r\n        <item><term>MYSTATEMENTS</term><description>Display My Statements Page</description></item>\r\n        <item><term>MYTICKETS</term><description>Display My Tickets Page</description></item>\r\n        <item><term>MYWORKORDERS</term><description>Display My Work Orders Page</description></item>\r\n        </list>\r\n        </returns>")]


        public DataTable GetAccountListByLogin(string sEmailAddress)
        {
            if (IsAuthorized("~~"))
            {
                // The cursor walks the login's active OPACCESS rows and runs dynamic SQL against
                // each row's company database. cm03 gives the customer name when the site is 0;
                // cm04 gives the site name when the site is positive. Names are gathered in
                // #OpacName keyed by OPACCESS_ID so the final SELECT can join them back. A row
                // whose name query finds nothing gets a NULL NAME through the outer join.
                var nSQL = @"create table #OpacName( opacid int, name nvarchar(40) )

                DECLARE @command nvarchar(1000)

                -- Declare vars
                DECLARE @opacid int, @CompCode nvarchar(2), @Cust int,@Site int

                -- Declare cursor definition
                DECLARE Opaccess_Cursor CURSOR FOR
                SELECT OPACCESS_ID, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE FROM OPACCESS 
                LEFT OUTER JOIN OPACCOUNT ON OPACCOUNT_ID=OPACCESS_LINK
                WHERE OPACCESS_DEACTIVEDTE is null and OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + @"'

                -- Open Cursor
                OPEN Opaccess_Cursor

                FETCH NEXT FROM Opaccess_Cursor INTO @opacid, @CompCode, @Cust, @Site
                WHILE @@fetch_status = 0 
                BEGIN

                    if ( @Site=0 ) 
                    begin 
                        set @command='insert into #OpacName Select '+cast( @opacid as varchar )+', cm03_name from MELTEREN_'+@CompCode+'_COMP.dbo.cm03 where CM03_CUST='+cast( @Cust as varchar )
                        exec (@command)
                    end
                            	
                    if (@Site>0)
                    begin
                        set @command='insert into #OpacName Select '+cast( @opacid as varchar )+', cm04_name from MELTEREN_'+@CompCode+'_COMP.dbo.cm04 where CM04_CUST='+cast( @Cust as varchar )+' and cm04_site='+cast( @Site as varchar )
                        exec (@command)
                    end
                            	
                            	

                    FETCH NEXT FROM Opaccess_Cursor INTO @opacid, @CompCode, @Cust, @Site
                END

                -- All done!
                CLOSE Opaccess_Cursor
                DEALLOCATE Opaccess_Cursor



                SELECT OPACCESS_COMP AS COMPCODE, SY03_NAME AS COMPNAME, OPACCESS_CUST, OPACCESS_SITE, OPACCESS_COMP+'-'+CAST (OPACCESS_CUST AS VARCHAR(10))+'-'+CAST (OPACCESS_SITE AS VARCHAR(10)) AS ACCOUNT, name AS NAME 
                ,SY03_HAULIT,SY03_WEIGHIT,SY03_MAINTAINIT,MYACCOUNT,MYDISPOSALTICKETS,MYINVOICES,MYPROFILE,MYSERVICES,MYSTATEMENTS,MYTICKETS,MYWORKORDERS
                FROM OPACCESS
                LEFT OUTER JOIN SY03 ON SY03_CODE=OPACCESS_COMP
                LEFT OUTER JOIN OPACCOUNT ON OPACCESS_LINK=OPACCOUNT_ID
                LEFT OUTER JOIN #OpacName ON opacid=OPACCESS_ID
                LEFT JOIN
                (
	                   select 
		                  CAST((SY03_HWR/100)&1 as BIT) as SY03_HAULIT,
		                  CAST((SY03_HWR/10)&1 as BIT) as SY03_WEIGHIT,
		                  CAST((SY03_HWR/1)&1 as BIT) as SY03_MAINTAINIT,
		                  SY03_CODE
	                   from 
		                  sy03
                ) a on a.SY03_CODE = OPACCESS_COMP
                CROSS JOIN
                (
                    select 
	                   min(CASE parameter WHEN 504 THEN VALUE ELSE 'True' END) as MYACCOUNT,
	                   min(CASE parameter WHEN 505 THEN VALUE ELSE 'True' END) as MYDISPOSALTICKETS,
	                   min(CASE parameter WHEN 506 THEN VALUE ELSE 'True' END) as MYINVOICES,
	                   min(CASE parameter WHEN 507 THEN VALUE ELSE 'True' END) as MYPROFILE,
	                   min(CASE parameter WHEN 508 THEN VALUE ELSE 'True' END) as MYSERVICES,
	                   min(CASE parameter WHEN 509 THEN VALUE ELSE 'True' END) as MYSTATEMENTS,
	                   min(CASE parameter WHEN 510 THEN VALUE ELSE 'True' END) as MYTICKETS,
	                   min(CASE parameter WHEN 511 THEN VALUE ELSE 'True' END) as MYWORKORDERS
                    from dispatch
                ) b
                WHERE OPACCESS_DEACTIVEDTE is null and OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + @"'
                ORDER BY COMPCODE

                DROP TABLE #OpacName";

                // ACCOUNT joins company, customer and site with dashes, for example
                // 'AB-111111-2222'. The three SY03 flags read decimal digits of SY03_HWR. For 110:
                // 110/100 = 1, so HAULIT is 1; 110/10 = 11 with low bit 1, so WEIGHIT is 1; 110
                // has low bit 0, so MAINTAINIT is 0.
                var dt = db_Data.GetDataView(nSQL, "OPACCESS").Table;

                // Each MY column is a MIN over dispatch in which non-matching parameters count as
                // 'True'. A stored value that sorts before 'True', such as 'False', wins, and a
                // missing parameter leaves 'True'. Without GROUP BY the aggregate yields one row,
                // so the CROSS JOIN does not multiply the result.
                return dt;

            }

            return null;
        }

        /// <summary>
        /// Public form of CheckEmailExistence. A refused call answers false, which reads the same
        /// as an unknown address.
        /// </summary>
        [WebMethod(Description = "\r\n        <summary>\r\n        Check if Email Address already exists\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <returns>Returns \'True\' if exists, \'False\' if it does not exist</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool CheckEmailExist(string sEmailAddress)
        {
            if (IsAuthorized("~~"))
            {
                return CheckEmailExistence(sEmailAddress);
            }
            return false;
        }

        /// <summary>
        /// True when at least one SY03 row has exactly this company code.
        /// </summary>
        [WebMethod(Description = "\r\n        <summary>\r\n        Check if a company code exists in the datebase\r\n        </summary>\r\n        <param name=\'sCompanyCode\'>Company Code</param>\r\n        <returns>Returns \'True\' if exists, \'False\' if it does not exist</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool CheckCompanyCodeExist(string sCompanyCode)
        {
            if (IsAuthorized("~~"))
            {
                var nSQL = "SELECT * FROM SY03 where SY03_CODE='" + SqlEscape(sCompanyCode) + "'";
                var dt = db_Data.GetDataView(nSQL, "SY03").Table;
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Looks up the reference the same way Register resolves an invoice prefix. Quotes are
        /// doubled directly, so a null argument throws instead of becoming empty as it would with
        /// SqlEscape.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Check if a company reference exists in the datebase\r\n        </summary>\r\n        <param name=\'companyReferece\'>Company Reference</param>\r\n        <returns>Returns \'True\' if exists, \'False\' if it does not exist</returns>")]
        public bool CheckCompanyReferenceExist(string companyReferece)
        {
            if (IsAuthorized("~~"))
            {
                var nSQL = "select top 1 sy03_code from sy03 where SY03_REFN = '" + companyReferece.Replace("'", "''") + "'";
                var dt = db_Data.GetDataView(nSQL, "SY03").Table;
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Reads the email of the user record coded WEB_USER; ISNULL turns a missing address into
        /// an empty string.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Email Address associated with the MELTEREN web_user Account \r\n        </summary>\r\n        <returns>Returns Email Address</returns>")]
        public string GetSenderEmail()
        {
            if (IsAuthorized("~~"))
            {
                var nSQL = "SELECT isnull(USER_EMAIL, '') as USER_EMAIL FROM [USER] WHERE USER_CODE='WEB_USER'";
                return (string)db_Data.ExecuteScalar(nSQL);
            }

            return null;
        }


        /// <summary>
        /// Returns the first linked company code, the reminder question id and the decrypted answer
        /// joined without separators: company 'AB', reminder 3 and answer 'blue' give 'AB3blue'. An
        /// unknown email leaves no row, and Rows[0] throws. A login with no link gives an empty
        /// company part.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Get Reminder Question and Answer associated with Email Address\r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <returns>Returns Company Code, Reminder Question and Answer</returns>")]
        public string GetOPAccountReminderAnswer(string sEmailAddress)
        {
            if (IsAuthorized("~~"))
            {
                var nSQL = @"select TOP 1  * from OPACCOUNT
                          LEFT OUTER JOIN OPACCESS ON OPACCESS_LINK=OPACCOUNT_ID
                          WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";
                var dt = db_Data.GetDataView(nSQL, "OPACCOUNT").Table;
                var sAnswer = dt.Rows[0]["OPACCOUNT_ANSWER"].ToString();
                var sDecryptedAnswer = CommonUtil.DecryptString(sAnswer);
                return dt.Rows[0]["OPACCESS_COMP"].ToString() + dt.Rows[0]["OPACCOUNT_REMINDER"].ToString() + sDecryptedAnswer;
            }

            return null;
        }


        /// <summary>
        /// Moves a login to a new address. The stored password is decrypted, stripped of its email
        /// suffix and re-encoded with the new email, and both columns change in one UPDATE. Returns
        /// true only when exactly one row changed and the notification was sent.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Update Email Address\r\n        </summary>\r\n        <param name=\'sCompCode\'>Company Code [2 characters]</param>\r\n        <param name=\'sOldEmail\'>Existing Email Address</param>\r\n        <param name=\'sNewEmail\'>New Email Address</param>\r\n        <param name=\'sHeader\'>Header</param>\r\n        <param name=\'sFooter\'>Footer</param>\r\n        <returns>Returns \'True\' if Email Address has been changed, returns \'False\' if not</returns>")]
        public bool UpdateEmail(string sCompCode, string sOldEmail, string sNewEmail, string sHeader, string sFooter)
        {
            if (IsAuthorized("~~"))
            {
                var result = false;
                InitalizeCompDB(sCompCode);

                var nSQL = "SELECT * FROM OPACCOUNT WHERE OPACCOUNT_EMAIL='" + SqlEscape(sOldEmail) + "'";
                var dt = db_Data.GetDataView(nSQL, "OPACCOUNT").Table;

                // An unknown old email leaves no row, and Rows[0] throws.
                var CurrentPassword = dt.Rows[0]["OPACCOUNT_PW"].ToString();
                // For old email E, the decrypted text is the password followed by '-' and E.
                // Removing the last E.Length + 1 characters leaves the password.
                var DecryptedPassword = CommonUtil.DecryptString(CurrentPassword);
                var OnlyPassword = DecryptedPassword.Substring(0, DecryptedPassword.Length - ("-" + sOldEmail).Length);
                var NewPasswordEncrypt = CommonUtil.EnCodePW(OnlyPassword, sNewEmail);
                var sFinalSQL = "UPDATE OPACCOUNT SET OPACCOUNT_PW='" + SqlEscape(NewPasswordEncrypt) + "',  OPACCOUNT_EMAIL='" + SqlEscape(sNewEmail) + "' WHERE OPACCOUNT_EMAIL='" + SqlEscape(sOldEmail) + "'";

                var doUpdate = db_Data.ExcuteSqlNonQuery(sFinalSQL);

                // Any affected count other than one leaves result false and sends no email.
                if (doUpdate == 1)
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "Email has been changed for account '" + sOldEmail + "' to '" + sNewEmail + "' on " + DateTime.Now, TxLog.LogLevel.INFO);
                    // This runs after the UPDATE, so when a company code has to be looked up,
                    // EmailEmailChanged searches by the new address.
                    result = EmailEmailChanged(sCompCode, sOldEmail, sNewEmail, sHeader, sFooter);
                }



                return result;
            }


            return false;
        }

        /// <summary>
        /// Changes the password only after checking the old one: the stored value is read with a
        /// parameterised command, decoded with the email and compared to sOldPw. A missing login or
        /// a wrong old password returns false before anything is written. Otherwise true means one
        /// row changed and the email was sent.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Update Password\r\n        </summary>\r\n        <param name=\'sCompCode\'>Company Code [2 characters]</param>\r\n        <param name=\'sOldPw\'>Existing Password</param>\r\n        <param name=\'sNewPw\'>New Password</param>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sHeader\'>Header</param>\r\n        <param name=\'sFooter\'>Footer</param>\r\n        <returns>Returns \'True\' if Password has been changed, returns \'False\' if not</returns>")]
        public bool UpdatePassword(string sCompCode, string sOldPw, string sNewPw, string sEmailAddress, string sHeader, string sFooter)
        {
            if (IsAuthorized("~~"))
            {
                var result = false;
                InitalizeCompDB(sCompCode);

                System.Data.SqlClient.SqlCommand cmdCurrentPassword = new System.Data.SqlClient.SqlCommand("SELECT OPACCOUNT_PW FROM OPACCOUNT WHERE OPACCOUNT_EMAIL=@email");
                cmdCurrentPassword.Parameters.AddWithValue("@email", (object)sEmailAddress ?? DBNull.Value);
                DataSet dsCurrentPassword = new DataSet();
                db_Data.GetTableIntoDataSet(dsCurrentPassword, "OPACCOUNT", cmdCurrentPassword);
                var dtCurrentPassword = dsCurrentPassword.Tables["OPACCOUNT"];
                // Rows.Count is tested first, so Rows[0] is read only when the login exists.
                if (dtCurrentPassword.Rows.Count == 0 || !CommonUtil.RetrivePW(dtCurrentPassword.Rows[0]["OPACCOUNT_PW"].ToString(), sEmailAddress).Equals(sOldPw))
                {
                    return false;
                }

                // The new password is encoded with the unchanged email, the same pairing that
                // Login decodes with.
                var EncyptedNewPassword = CommonUtil.EnCodePW(sNewPw, sEmailAddress);
                var sFinalSQL = "UPDATE OPACCOUNT SET OPACCOUNT_PW='" + SqlEscape(EncyptedNewPassword) + "'WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";

                var doUpdate = db_Data.ExecuteSqlNonQuery(sFinalSQL);

                if (doUpdate == 1)
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "Password has been updated for account '" + sEmailAddress + "' on " + DateTime.Now, TxLog.LogLevel.INFO);
                    result = EmailPasswordChanged(sCompCode, sEmailAddress, sHeader, sFooter);
                }

                return result;
            }


            return false;
        }

        /// <summary>
        /// Replaces the reminder question id and encrypted answer without checking any existing
        /// credential, then mails the new question and the plain answer. Returns true only when
        /// exactly one row changed and the email was sent.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Update Reminder And Answer\r\n        </summary>\r\n        <param name=\'sCompCode\'>Company Code [2 characters]</param>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sReminderID\'>Reminder Question ID</param>\r\n        <param name=\'sAnswer\'>Answer</param>\r\n        <param name=\'sHeader\'>Header</param>\r\n        <param name=\'sFooter\'>Footer</param>\r\n        <returns>Returns \'True\' if Reminder Question and Answer have been changed, returns \'False\' if not</returns>")]
        public bool UpdateReminderAndAnswer(string sCompCode, string sEmailAddress, string sReminderID, string sAnswer, string sHeader, string sFooter)
        {
            if (IsAuthorized("~~"))
            {
                var result = false;

                InitalizeCompDB(sCompCode);

                var EncyptedAnswer = CommonUtil.EncryptString(sAnswer);
                // The reminder id is written as quoted text, while Register writes it as a bare
                // number.
                var sFinalSQL = "UPDATE OPACCOUNT SET OPACCOUNT_REMINDER='" + SqlEscape(sReminderID) + "', OPACCOUNT_ANSWER='" + SqlEscape(EncyptedAnswer) + "' WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";

                var doUpdate = db_Data.ExecuteSqlNonQuery(sFinalSQL);

                if (doUpdate == 1)
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "Reminder and answer have been updated for account '" + sEmailAddress + "' to on " + DateTime.Now, TxLog.LogLevel.INFO);
                    // sReminderID must parse as an integer at this point, which comes after the
                    // row has been updated. The integer selects the question text in
                    // EmailReminderChanged.
                    result = EmailReminderChanged(sCompCode, sEmailAddress, int.Parse(sReminderID), sAnswer, sHeader, sFooter);
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// Sets a new random six-character password and mails it in plain form to the address. The
        /// UPDATE's affected-row count is not read, so the return value depends only on
        /// SendNetMessage. Returns false when authorization is refused.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Reset Password (After successful returned from method GetOPAccountReminderAnswer)\r\n        </summary>\r\n        <param name=\'sCompCode\'>Company Code [2 characters]</param>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <param name=\'sHeader\'>Header</param>\r\n        <param name=\'sFooter\'>Footer</param>\r\n        <returns>Returns \'True\' if Password has been reset, returns \'False\' if not</returns>")]
        public bool EmailResetedPassword(string sCompCode, string sEmailAddress, string sHeader, string sFooter)
        {

            if (IsAuthorized("~~"))
            {
                InitalizeCompDB(sCompCode);
                var NewEmailPassword = CommonUtil.RandomString(6);
                // EnCodePW receives the trimmed email, while the WHERE clause below uses the
                // address as given.
                var sNewPW = CommonUtil.EnCodePW(NewEmailPassword, sEmailAddress.Trim());
                var sSQL = "UPDATE OPACCOUNT SET OPACCOUNT_PW='" + SqlEscape(sNewPW) + "' WHERE OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";
                db_Data.ExcuteSqlNonQuery(sSQL);

                var msg = new System.Net.Mail.MailMessage
                {
                    Body = PasswordResetEmailTemplate(sHeader, sFooter)
                };
                // The subject follows EmailLanguage: 'fr' gives French, 'enfr' gives both
                // languages, and any other value gives English. ToLower makes the match
                // case-insensitive.
                switch (EmailLanguage.ToLower())            
                {
                    case "fr":
                        msg.Subject = "Réinitialisation du mot de passe";
                        break;
                    case "enfr":
                        msg.Subject = "New password / Réinitialisation du mot de passe";
                        break;
                    default:
                        msg.Subject = "New password";
                        break;
                }
                msg.To.Add(sEmailAddress);
                // Template tokens are replaced after the body is set: one with the new plain
                // password and one with the email address.
                msg.Body = msg.Body.Replace("NEWRESETPASSWORDHERE", NewEmailPassword);
                msg.Body = msg.Body.Replace("Dorvera", sEmailAddress);

                // An empty company code is replaced by a linked company of the address before
                // sending; every notification helper below uses the same fallback.
                if (string.IsNullOrEmpty(sCompCode))
                {
                    sCompCode = GetEmailCompanyCode(sEmailAddress);
                }

                // Sent with EmailNotification.DocumentType.Invoice, as every notification in this
                // class is; the log entry is written whether or not sending succeeded.
                var doSend = SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);
                TxLog.WriteEventLog(TxLog.LogTypes.OnlinePayment, "The password of account '" + sEmailAddress + "' has been reset on " + DateTime.Now, TxLog.LogLevel.INFO);
                return doSend;
            }

            return false;
        }

        /// <summary>
        /// Same count query as CheckEmailExistence, with the authorization check written as an
        /// early return.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = "\r\n        <summary>\r\n        Check Email Existence \r\n        </summary>\r\n        <param name=\'sEmailAddress\'>Email Address</param>\r\n        <returns>Returns \'True\' if email already exist, returns \'False\' if not</returns>")]
        public bool VerifyEmailExistence(string sEmailAddress)
        {
            if (!IsAuthorized("~~"))
            {
                return false;
            }
            var nSQL = "SELECT count(*) FROM OPACCOUNT where OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";
            var bFind = db_Data.ExcuteScalar(nSQL).ToString();
            return int.Parse(bFind) != 0;
        }

        #region Functions

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so it's becomes it''s, and
        /// null becomes an empty string. Values placed into SQL outside quotes are not affected by
        /// it.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the welcome email with the customer or site name read from the company database
        /// and sends it for the company. A site of '0' or empty uses cm03 and shows the customer
        /// alone, such as '111111'. Any other site uses cm04 and shows '111111.2222'. The subject
        /// is fixed English regardless of EmailLanguage.
        /// </summary>
        private bool EmailNewRegistration(string sCompCode, string sEmailAddress, string sCust, string sSite, string sHeader, string sFooter)
        {
            var nSQL = "";
            var accountIDEmail = "";

            if (sSite.Equals("0") || sSite.Equals(""))
            {
                accountIDEmail = sCust;
                nSQL = "select CM03_NAME as name from MELTEREN_" + sCompCode + "_COMP.dbo.cm03 where CM03_CUST=" + sCust;
            }
            else
            {
                accountIDEmail = sCust + "." + sSite;
                nSQL = "select CM04_NAME as name from MELTEREN_" + sCompCode + "_COMP.dbo.cm04 where CM04_CUST=" + sCust + " and CM04_SITE=" + sSite;
            }

            // The name query runs through db_Data using a three-part name. No matching row makes
            // ds[0] throw before the email is sent.
            var ds = db_Data.GetDataView(nSQL, "cm03cm04");

            var msg = new System.Net.Mail.MailMessage
            {
                Subject = "Online Payment System Registration",
                Body = NewRegistrationEmailTemplate(sHeader, sFooter)
            };
            msg.To.Add(sEmailAddress);
            msg.Body = msg.Body.Replace("Dorvera", sEmailAddress);
            // The account token becomes the id, a dash and the name, for example '111111.2222 - '
            // followed by the site name.
            msg.Body = msg.Body.Replace("ACCOUNTNAMEACCOUNTNAME", accountIDEmail + " - " + ds[0]["name"].ToString());

            if (string.IsNullOrEmpty(sCompCode))
            {
                sCompCode = GetEmailCompanyCode(sEmailAddress);
            }

            return SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);

        }

        /// <summary>
        /// Counts OPACCOUNT rows with exactly this email, whether or not any link is active.
        /// </summary>
        private bool CheckEmailExistence(string sEmailAddress)
        {
            var nSQL = "SELECT count(*) FROM OPACCOUNT where OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "'";
            var bFind = db_Data.ExcuteScalar(nSQL).ToString();
            return int.Parse(bFind) != 0;
        }

        /// <summary>
        /// Mails the new reminder question and the plain answer. The question text comes from the
        /// reminder lists indexed by nReminderID: French for 'fr', English and French joined with
        /// '/' for 'enfr', and English otherwise.
        /// </summary>
        private bool EmailReminderChanged(string sCompCode, string sEmailAddress, int nReminderID, string sAnswer, string sHeader, string sFooter)
        {
            var ReminderQuestion = "";
            var msg = new System.Net.Mail.MailMessage
            {
                Body = ReminderChangedEmailTemplate(sHeader, sFooter)
            };

            switch (EmailLanguage.ToLower())
            {
                case "fr":
                    var dtReminderQuestionsFrench = CommonUtil.GetReminderQuestionsFrench();
                    ReminderQuestion = dtReminderQuestionsFrench[nReminderID].Text;
                    msg.Subject = "Le Rappel de Mot de Passe a été Changé";

                    break;
                case "enfr":
                    // Switch sections share one scope, so this case assigns the list variable
                    // declared in the 'fr' case.
                    dtReminderQuestionsFrench = CommonUtil.GetReminderQuestionsFrench();
                    var dtRiminderQuestions = CommonUtil.GetReminderQuestions();
                    ReminderQuestion = dtRiminderQuestions[nReminderID].Text + "/" + dtReminderQuestionsFrench[nReminderID].Text;
                    msg.Subject = "Password Reminder Changed / Le Rappel de Mot de Passe a été Changé";
                    break;
                default:
                    dtRiminderQuestions = CommonUtil.GetReminderQuestions();
                    ReminderQuestion = dtRiminderQuestions[nReminderID].Text;
                    msg.Subject = "Password Reminder Changed";
                    break;
            }

            msg.To.Add(sEmailAddress);
            // Three template tokens are filled: the address, the question text and the answer as
            // given, not encrypted.
            msg.Body = msg.Body.Replace("Dorvera", sEmailAddress);
            msg.Body = msg.Body.Replace("QUESTIONQUESTION", ReminderQuestion);
            msg.Body = msg.Body.Replace("ANSWERANSWER", sAnswer);

            if (string.IsNullOrEmpty(sCompCode))
            {
                sCompCode = GetEmailCompanyCode(sEmailAddress);
            }

            return SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);
        }

        /// <summary>
        /// Mails a password-changed notice that does not include the password; only the subject
        /// depends on EmailLanguage.
        /// </summary>
        private bool EmailPasswordChanged(string sCompCode, string sEmailAddress, string sHeader, string sFooter)
        {
            var msg = new System.Net.Mail.MailMessage
            {
                Body = PasswordChangedEmailTemplate(sHeader, sFooter)
            };
            switch (EmailLanguage.ToLower())
            {
                case "fr":
                    msg.Subject = "Réinitialisation du mot de passe";
                    break;
                case "enfr":
                    msg.Subject = "Profile Password Changed / Réinitialisation du mot de passe";
                    break;
                default:
                    msg.Subject = "Profile Password Changed";
                    break;
            }
            msg.To.Add(sEmailAddress);
            msg.Body = msg.Body.Replace("Dorvera", sEmailAddress);

            if (string.IsNullOrEmpty(sCompCode))
            {
                sCompCode = GetEmailCompanyCode(sEmailAddress);
            }

            return SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);

        }

        /// <summary>
        /// Returns the company code of one OPACCESS row with a non-null company that is linked to
        /// the email. TOP 1 has no ORDER BY, so with several links SQL Server may return any of
        /// them.
        /// </summary>
        private string GetEmailCompanyCode(string email)
        {
            string nSQL = @"select 
	                TOP 1 OPACCESS_COMP 
                from 
	                opaccount
                left join opaccess on opaccount_id = opaccess_link
                where 
	                OPACCOUNT_EMAIL = '" + SqlEscape(email) + @"' and
	                not OPACCESS_COMP is null";

            var compCode = (string)db_Data.ExecuteScalar(nSQL);

            return compCode;
        }

        /// <summary>
        /// Sends one message to both the old and the new address, and the body names both.
        /// </summary>
        private bool EmailEmailChanged(string sCompCode, string sOldEmail, string sNewEmail, string sHeader, string sFooter)
        {
            var msg = new System.Net.Mail.MailMessage
            {
                Body = EmailChangedEmailTemplate(sHeader, sFooter)
            };

            switch (EmailLanguage.ToLower())
            {
                case "fr":
                    msg.Subject = "Adresse courriel changée";
                    break;
                case "enfr":
                    msg.Subject = "Email Address Changed / Adresse courriel changée";
                    break;
                default:
                    msg.Subject = "Email Address Changed";
                    break;
            }


            // MailAddressCollection.Add splits the comma-joined string into two recipients.
            msg.To.Add(sOldEmail + "," + sNewEmail);
            msg.Body = msg.Body.Replace("Dorvera", sOldEmail);
            msg.Body = msg.Body.Replace("OLDEMAILADDRESS", sOldEmail);
            msg.Body = msg.Body.Replace("NEWEMAILADDRESS", sNewEmail);

            if (string.IsNullOrEmpty(sCompCode))
            {
                // The fallback searches by the new address because UpdateEmail has already
                // rewritten the row.
                sCompCode = GetEmailCompanyCode(sNewEmail);
            }

            return SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);

        }

        /// <summary>
        /// True when the email has at least one OPACCESS row without a deactivation date; Login
        /// uses it to choose between 1 and 3.
        /// </summary>
        private bool CheckEmailActive(string sEmailAddress)
        {
            var nSQL = "SELECT count(*) FROM OPACCOUNT inner join OPACCESS on OPACCESS_LINK=OPACCOUNT_ID WHERE OPACCESS_DEACTIVEDTE is null and OPACCOUNT_EMAIL='" + SqlEscape(sEmailAddress) + "' ";
            var bFind = db_Data.ExcuteScalar(nSQL).ToString();
            return int.Parse(bFind) != 0;
        }

        /// <summary>
        /// Counts active links for one company, customer and site, comparing all three as quoted
        /// text. Register and AddAccount return 3 when this is true.
        /// </summary>
        private bool CheckAccountRegistered(string compcode, string cust, string site)
        {
            var nSQL = "SELECT count(*) FROM OPACCESS WHERE OPACCESS_COMP='" + SqlEscape(compcode) + "' AND OPACCESS_CUST='" + SqlEscape(cust) + "' AND OPACCESS_SITE='" + SqlEscape(site) + "' and OPACCESS_DEACTIVEDTE IS NULL";
            var bFind = db_Data.ExcuteScalar(nSQL).ToString();
            return int.Parse(bFind) != 0;
        }

        /// <summary>
        /// Lists each still-active link from the AddAccount batch result as one HTML table row and
        /// places the rows in the template. Each row reads '(company name)', a gap, then 'customer
        /// - name' for site 0 or 'customer.site - name' otherwise.
        /// </summary>
        private bool EmailNewAccountAdded(string sCompCode, string sEmailAddress, System.Data.DataView dv, string sHeader, string sFooter)
        {
            var msg = new System.Net.Mail.MailMessage
            {
                Body = NewAccountAddedEmailTemplate(sHeader, sFooter)
            };
            switch (EmailLanguage.ToLower())
            {
                case "fr":
                    msg.Subject = "Nouveau compte enregistré";
                    break;
                case "enfr":
                    msg.Subject = "New Account Registered / Nouveau compte enregistré";
                    break;
                default:
                    msg.Subject = "New Account Registered";
                    break;
            }

            msg.To.Add(sEmailAddress);
            msg.Body = msg.Body.Replace("Dorvera", sEmailAddress);
            string listacc = "";
            foreach (System.Data.DataRowView dr in dv)
            {
                // Deactivated links remain in the batch result and are skipped here.
                if (dr["OPACCESS_DEACTIVEDTE"] == DBNull.Value)
                {
                    string accombine = "";
                    if (dr["OPACCESS_SITE"].ToString().Equals("0"))
                    {
                        accombine = "(" + dr["COMPNAME"] + ")        " + dr["OPACCESS_CUST"] + " - " + dr["NAME"];
                    }
                    else
                    {
                        accombine = "(" + dr["COMPNAME"] + ")        " + dr["OPACCESS_CUST"] + "." + dr["OPACCESS_SITE"] + " - " + dr["NAME"];
                    }

                    listacc += "<tr><td>" + accombine + "</td></tr>";
                }
            }

            // With no active link the token is replaced by an empty string.
            msg.Body = msg.Body.Replace("ACCOUNTLISTACCOUNTLIST", listacc);
            if (string.IsNullOrEmpty(sCompCode))
            {
                sCompCode = GetEmailCompanyCode(sEmailAddress);
            }

            return SendNetMessage(sCompCode, msg, EmailNotification.DocumentType.Invoice);
        }
        #endregion
    }
}
