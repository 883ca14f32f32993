/*
 * Exposes the online bin ordering workflow as SOAP web methods: company and contract lookups,
 * geocoding and zones, container, activity, material and price queries, order placement, and
 * payment receipts. All web methods except HelloWorld pass through an IsAuthorized check, and on
 * failure return null, false, a default-constructed result or -1 instead of throwing. Methods that
 * read company tables call InitalizeCompDB with the company code before any db_Company use, while
 * BINONLINE order rows and company lists are read through db_Data. Most catalog queries are handed
 * to TxBinOrder, and availability, image and receipt queries run SQL directly here.
 * ProcessInvoiceOrder and ProcessCashOrder both funnel into ProcessOrder, and EmailPaymentReceipt
 * and GetPaymentReceipt read an order back by its BINONLINE id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxObjects;
using TxObjects.BinOnline;
using TxObjects.CreditCardProcessing;
using TxObjects.Cryptography;
using TxObjects.EmailNotification;
using MelveZo;
using MelveZo.ErrorLogging;
using MelveZo.TxLogging;
using TxWebService.TxWebBase;

namespace WSCustomer.WSCust_OnlineBin
{
    /// <summary>
    /// SOAP service class whose web methods take the caller's token as an inbound SoapHeader,
    /// declared as conforming to WS-I Basic Profile 1.1 and hidden from the designer toolbox; it
    /// holds only the validation regexes below as instance state, and everything else comes from
    /// TxWebBase members such as db_Data, db_Company and IsAuthorized.
    /// </summary>
    [WebService(Description = "Web Service for Online Bin order", Namespace = "http://www.melteren.com/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_OnlineBin : TxWebBase
    {
        /// <summary>
        /// Accepts exactly ten digits with nothing else; ProcessOrder strips non-digits first, so
        /// "(555) 123-4567" becomes "5551234567" and matches, while an 11-digit number with a
        /// leading 1 is rejected.
        /// </summary>
        Regex _regexPhoneNumber = new Regex(@"^\d{10}$");
        /// <summary>
        /// Accepts five digits optionally followed by four more, with no separator, because callers
        /// remove non-digits before matching: "12345-6789" becomes "123456789" and matches, while
        /// "1234" or "123456" fail.
        /// </summary>
        Regex _regexZipCode= new Regex(@"^\d{5}(\d{4})?$");
        /// <summary>
        /// Accepts six characters alternating letter and digit, starting with a letter;
        /// ProcessOrder removes everything except letters and digits first, so "A1B 2C3" becomes
        /// "A1B2C3" and matches.
        /// </summary>
        readonly Regex _regexPostalCode = new Regex(@"^[A-Za-z]{1}\d[A-Za-z]{1}\d[A-Za-z]{1}\d$");
        /// <summary>
        /// Matches a string made only of one or more digits; the empty string does not match.
        /// </summary>
        readonly Regex _regexPhoneExtension = new Regex(@"^\d+$");
        /// <summary>
        /// Fixed-response web method with no authorization check, returning a constant string.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Builds and sends an HTML receipt for an existing bin order to the given address,
        /// returning the result of SendNetMessage, or false without sending when the caller is not
        /// authorized. The order's company code is looked up first, then the company database is
        /// queried for the payment header and the work orders that share the order's customer, site
        /// and service, and placeholders in the template are replaced one by one before the message
        /// goes out and an event log entry is written.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Emails payment receipts for online bin orders
        </summary>
        <param name='binOrderId'>Order ID</param>
        <param name='emailAddress'>Email Address</param>
        <param name='header'>Email header</param>
        <param name='footer'>Email Footer</param>
        <returns>Email Success Flag</returns>")]
        public bool EmailPaymentReceipt(int binOrderId, string emailAddress, string header, string footer)
        {
            // Authorization failure returns false instead of throwing, so callers cannot tell it
            // apart from a send that failed.
            if (!IsAuthorized("~~"))
            {
                return false;
            }
            // The order's company code is stored on the BINONLINE row in the shared data database;
            // a missing row (null) or blank code is turned into a SOAP client fault below, before
            // any company database is opened.
            var data = db_Data.ExecuteScalar("select BINONLINE_COMP from BINONLINE WHERE BINONLINE_ID = " + binOrderId);
            if (data == null || string.IsNullOrWhiteSpace(data.ToString()))
            {
                throw new SoapException("Invalid Bin Order ID", SoapException.ClientFaultCode);
            }
            // Must run before db_Company is used, because the receipt query below joins company
            // tables such as CM03, CM04 and CM05 that are reached through db_Company.
            InitalizeCompDB(data.ToString());

            // Two result sets in one batch. The first is the payment header, where SiteName and
            // SitePhone prefer the name and phone captured on the order and fall back to the CM04
            // site values when those are null or empty. The second lists every work order from
            // rm03u, rm03 and sm01 whose customer, site and service match the order, ordered by
            // JobDate, with address, material, activity, size and unit of measure looked up
            // through left joins so missing codes give nulls rather than dropping rows.
            var sql =
                $@"select BINONLINE_TIMESTAMP as [PaymentDate],BINONLINE_CUST as [CustomerNumber], BINONLINE_SITE as [SiteNumber],CM03_NAME as [CustomerName], CASE WHEN ISNULL(BINONLINE_COMPNAME,'') <> '' THEN BINONLINE_COMPNAME ELSE CM04_NAME END as [SiteName], CASE WHEN ISNULL(BINONLINE_PHONE,'') <> '' THEN BINONLINE_PHONE ELSE CM04_PHON END as [SitePhone], null as [SiteFax],BINONLINE_PHONE as [ContactPhone], null as [ContactFax], BINONLINE_TOTAL as [PaymentAmount], CCCODES_DESC as  [PaymentMethod], BINONLINE_CC02NUMBER as [CreditCardNumber], BINONLINE_ACODE as [AuthorizationCode],BINONLINE_RTRANID as [TransactionId], BINONLINE_EMAIL as [Email]  from MELTEREN_DATA.dbo.BINONLINE
                left JOIN MELTEREN_DATA.dbo.CCCODES ON CCCODES_CODE = BINONLINE_CC02TYPE 
                LEFT JOIN CM04 ON CM04_CUST = BINONLINE_CUST AND CM04_SITE = BINONLINE_SITE
                LEFT JOIN CM03 ON CM03_CUST = CM04_CUST
                WHERE BINONLINE_ID = {binOrderId}

                SELECT WorkOrderNumber,JobDate, CM04_ADD2 as [SiteAddress], CM04_CITY as [SiteCity], CM04_STAT as [SiteState], LM04_DESC as [Material], CM12_DESC as [Activity], CM05_SIZE as [Size], CD04_DESC as [UOM] FROM 
                (
	                select RM03U_CUST as Customer, RM03U_SITE as Site,  RM03U_SERV as Service, RM03U_WONU as WorkOrderNumber, RM03U_ACTV as Activity, RM03U_DATE as JobDate from rm03u
	                UNION ALL
	                select RM03_CUST, RM03_SITE, RM03_SERV, RM03_WONU,RM03_ACTV,RM03_DATE from rm03
	                UNION ALL
	                select SM01_CUST, SM01_SITE, SM01_SERV,SM01_WONU,SM01_ACTV,SM01_DATE from sm01
                ) WORKORDERS
                left JOIN MELTEREN_DATA.DBO.BINONLINE ON BINONLINE_CUST = Customer AND BINONLINE_SITE = Site and BINONLINE_SERV = Service
                LEFT JOIN CM04 ON CM04_CUST = CUSTOMER AND CM04_SITE = SITE
                LEFT JOIN CM05 ON CM05_CUST = CUSTOMER AND CM05_SITE = SITE and CM05_SERV = service
                left join lm04 on LM04_CODE = CM05_MATL
                left join cm12 on CM12_CODE = activity
                LEFT JOIN CD04 ON CD04_CODE = CM05_UOM
                where BINONLINE_ID = {binOrderId}
                order by JobDate ASC";


            DataSet ds = db_Company.GetDataSet(sql);
            // Names the two result sets so the later code and SOAP callers can refer to them as
            // Payment and WorkOrders; when only one table comes back the default names are left in
            // place.
            if (ds.Tables.Count > 1)
            {
                ds.Tables[0].TableName = "Payment";
                ds.Tables[1].TableName = "WorkOrders";
            }
            
           // The body starts as the template returned by OnlineBinReceiptEmailTemplate with the
           // caller's header and footer, and still contains the doubled-word placeholders that the
           // Replace calls below fill in.
           var mailMessage = new System.Net.Mail.MailMessage
            {
                Body =
                        OnlineBinReceiptEmailTemplate(header, footer)
            };

            // Subject depends on EmailLanguage compared case-insensitively: "fr" gives French
            // only, "enfr" gives both languages, and any other value, including "en", gives
            // English.
            switch (EmailLanguage.ToLower())
            {
                case "fr":
                    mailMessage.Subject = "Reçu de paiement";
                    break;
                case "enfr":
                    mailMessage.Subject = "Payment Receipt / Reçu de paiement";
                    break;
                default:
                    mailMessage.Subject = "Payment Receipt";
                    break;
            }

            // Only the first Payment row is used; the order id is a single BINONLINE_ID, so the
            // header query returns at most one row per order.
            var row = ds.Tables[0].Rows[0];
            var workorders = ds.Tables[1];
            mailMessage.To.Add(emailAddress);
            
            // PaymentDate is BINONLINE_TIMESTAMP cast to DateTime and shown as a short date in the
            // server's current culture.
            mailMessage.Body = mailMessage.Body.Replace("PAYMENTDATEPAYMENTDATE", ((DateTime)row["paymentDate"]).ToShortDateString());
            // Builds "customer-site - customer name-site name", dropping each second part when it
            // is blank: customer 100, site 2, names "CustA" and "SiteB" give "100-2 -
            // CustA-SiteB"; a null site number and blank site name give "100 - CustA". A site
            // number of 0 is not blank, so it appears as "100-0".
            mailMessage.Body = mailMessage.Body.Replace("ACCOUNTNUMBERNAMEACCOUNTNUMBERNAME", (string.IsNullOrWhiteSpace(row["SiteNumber"].ToString()) ? row["CustomerNumber"] : row["CustomerNumber"] + "-" + row["SiteNumber"]) + " - " + ((string.IsNullOrWhiteSpace(row["SiteName"].ToString()) ? row["CustomerName"] : row["CustomerName"] + "-" + row["SiteName"])));
            // SitePhone is already the order phone or the CM04 fallback chosen in SQL;
            // CommonUtility.FormartPhone formats it for display.
            mailMessage.Body = mailMessage.Body.Replace("PHONEPHONE", CommonUtility.FormartPhone(row["SitePhone"].ToString()));
            mailMessage.Body = mailMessage.Body.Replace("PAYMENTMETHODPAYMENTMETHOD", row["PaymentMethod"].ToString());
            // Shows the authorization code followed by the transaction id in parentheses, the same
            // shape that ProcessOrder parses out of the card processor's comment when it fills
            // these columns.
            mailMessage.Body = mailMessage.Body.Replace("AUTHENTICATIONCODEAUTHENTICATIONCODE", row["AuthorizationCode"] + " (TransactionID: " + row["TransactionId"] + ")");
            // Formats the total with the C2 currency format of the current culture, so 125.5
            // prints as "$125.50" under en-US.
            mailMessage.Body = mailMessage.Body.Replace("TOTALAMOUNTTOTALAMOUNT",$"{row["PaymentAmount"]:C2}");
            var details = "";
            // Appends one HTML table fragment per work order row; the bin count cell is fixed at 1
            // for every row, and JobDate is cast directly to DateTime, so each row needs a
            // non-null date.
            foreach (DataRow row1 in workorders.Rows)
            {
                details += string.Format(@"<tr>
                        <td>
                            <label>Work Order:</label></td>
                        <td>{0}</td>
                    </tr>
                    <tr>
                    <td><span class=""label"">Address:</span></td>
                    <td>{1}</td>
                    </tr>
                    <tr>
                    <td></td>
                    <td></td>
                    </tr>
                    <tr>
                    <td><span class=""label"">{2} {3} Bin:</span></td>
                    <td>1</td>
                    </tr>
                    <tr>
                    <td><span class=""label"">Material:</span></td>
                    <td>{4}</td>
                    </tr>
                    <tr>
                    <td><span class=""label"">Activity:</span></td>
                    <td>{5}</td>
                    </tr>
                    <tr>
                    <td><span class=""label"">Job Date:</span></td>
                    <td>{6}</td>
                    </tr>
                    <tr>
                    <td></td>
                    <td></td>
                    </tr>", row1["WorkOrderNumber"], row1["SiteAddress"], row1["Size"], row1["UOM"], row1["Material"],row1["Activity"],((DateTime)row1["JobDate"]).ToShortDateString());
            }
            // All work order fragments go in at one placeholder; with no work orders the
            // placeholder is replaced by an empty string and the receipt shows only the payment
            // section.
            mailMessage.Body = mailMessage.Body.Replace("DETAILLINEDETAILLINE",details);
           // Sends through the base class using the order's company code and the Invoice document
           // type; its boolean result becomes this method's return value.
           var res = SendNetMessage(data.ToString(), mailMessage, DocumentType.Invoice);
           // The log comment repeats the authorization code, transaction id and recipient so the
           // event history shows which payment receipt went where.
           var comments = "Receipt of Credit Card (Transaction " + row["AuthorizationCode"] + " (TransactionID: " + row["TransactionId"] + ") has been emailed to " + emailAddress + " )";
           // Records the event against the order's customer, passing -1 as the site when the
           // stored site number is 0; the remaining ids are -1 and the user is the fixed name
           // "web_user".
           TxLog.WriteEventLog(TxLog.LogTypes.PaymentReceiptEmailed, comments, (int)row["CustomerNumber"],((int)row["SiteNumber"]==0?-1:(int)row["SiteNumber"]), -1, -1, "web_user");
           return res;
        }

        /// <summary>
        /// Returns the same two-table receipt data that EmailPaymentReceipt formats, without
        /// sending anything: the Payment table and the WorkOrders table for one BINONLINE order.
        /// Unauthorized callers get null, and an unknown order id or one with no company code
        /// raises a client SOAP fault.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a DataSet containing two tables.  First table contains order information, second table contains the created work orders.
        </summary>
        <param name='binOrderId'>Order ID</param>
        <returns>Receipt Dataset
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>PaymentDate</term><description>Date of payment</description></item>
        <item><term>SiteNumber</term><description>Site Number</description></item>
        <item><term>SiteName</term><description>Site Name</description></item>
        <item><term>SitePhone</term><description>Site Phone Number</description></item>
        <item><term>SiteFax</term><description>Site Fax Number</description></item>
        <item><term>ContactPhone</term><description>Contact Phone Number</description></item>
        <item><term>ContactFax</term><description>Contact Fax Number</description></item>
        <item><term>PaymentAmount</term><description>Payment Total</description></item>
        <item><term>PaymentMethod</term><description>Payment Method</description></item>
        <item><term>CreditCardNumber</term><description>Credit Card Number</description></item>
        <item><term>AuthorizationCode</term><description>Payment Authorization Code</description></item>
        <item><term>TransactionId</term><description>Payment Transaction ID</description></item>
        <item><term>Email</term><description>Email Address</description></item>
        </list>
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>WorkOrderNumber</term><description>Work Order Number</description></item>
        <item><term>JobDate</term><description>Work Order Date</description></item>
        <item><term>SiteAddress</term><description>Site Address</description></item>
        <item><term>SiteCity</term><description>Site City</description></item>
        <item><term>SiteState</term><description>Site State</description></item>
        <item><term>Material</term><description>Material</description></item>
        <item><term>Activity</term><description>Activity</description></item>
        <item><term>Size</term><description>Size</description></item>
        <item><term>UOM</term><description>Unit of Measure</description></item>
        </list>
        </returns>")]
        public DataSet GetPaymentReceipt(int binOrderId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // Resolves the order's company from BINONLINE before the company database is chosen;
            // null or blank results are rejected just below.
            var data = db_Data.ExecuteScalar("select BINONLINE_COMP from BINONLINE WHERE BINONLINE_ID = " + binOrderId);
            if (data == null || string.IsNullOrWhiteSpace(data.ToString()))
            {
                throw new SoapException("Invalid Bin Order ID", SoapException.ClientFaultCode);
            }
            InitalizeCompDB(data.ToString());

            // Identical to the receipt query in EmailPaymentReceipt: the payment header with site
            // name and phone preferring the order's own values, followed by the matching work
            // orders from all three work order tables sorted by JobDate.
            var sql =
                $@"select BINONLINE_TIMESTAMP as [PaymentDate],BINONLINE_CUST as [CustomerNumber], BINONLINE_SITE as [SiteNumber],CM03_NAME as [CustomerName], CASE WHEN ISNULL(BINONLINE_COMPNAME,'') <> '' THEN BINONLINE_COMPNAME ELSE CM04_NAME END as [SiteName], CASE WHEN ISNULL(BINONLINE_PHONE,'') <> '' THEN BINONLINE_PHONE ELSE CM04_PHON END as [SitePhone], null as [SiteFax],BINONLINE_PHONE as [ContactPhone], null as [ContactFax], BINONLINE_TOTAL as [PaymentAmount], CCCODES_DESC as  [PaymentMethod], BINONLINE_CC02NUMBER as [CreditCardNumber], BINONLINE_ACODE as [AuthorizationCode],BINONLINE_RTRANID as [TransactionId], BINONLINE_EMAIL as [Email]  from MELTEREN_DATA.dbo.BINONLINE
                left JOIN MELTEREN_DATA.dbo.CCCODES ON CCCODES_CODE = BINONLINE_CC02TYPE 
                LEFT JOIN CM04 ON CM04_CUST = BINONLINE_CUST AND CM04_SITE = BINONLINE_SITE
                LEFT JOIN CM03 ON CM03_CUST = CM04_CUST
                WHERE BINONLINE_ID = {binOrderId}

                SELECT WorkOrderNumber,JobDate, CM04_ADD2 as [SiteAddress], CM04_CITY as [SiteCity], CM04_STAT as [SiteState], LM04_DESC as [Material], CM12_DESC as [Activity], CM05_SIZE as [Size], CD04_DESC as [UOM] FROM 
                (
	                select RM03U_CUST as Customer, RM03U_SITE as Site,  RM03U_SERV as Service, RM03U_WONU as WorkOrderNumber, RM03U_ACTV as Activity, RM03U_DATE as JobDate from rm03u
	                UNION ALL
	                select RM03_CUST, RM03_SITE, RM03_SERV, RM03_WONU,RM03_ACTV,RM03_DATE from rm03
	                UNION ALL
	                select SM01_CUST, SM01_SITE, SM01_SERV,SM01_WONU,SM01_ACTV,SM01_DATE from sm01
                ) WORKORDERS
                left JOIN MELTEREN_DATA.DBO.BINONLINE ON BINONLINE_CUST = Customer AND BINONLINE_SITE = Site and BINONLINE_SERV = Service
                LEFT JOIN CM04 ON CM04_CUST = CUSTOMER AND CM04_SITE = SITE
                LEFT JOIN CM05 ON CM05_CUST = CUSTOMER AND CM05_SITE = SITE and CM05_SERV = service
                left join lm04 on LM04_CODE = CM05_MATL
                left join cm12 on CM12_CODE = activity
                LEFT JOIN CD04 ON CD04_CODE = CM05_UOM
                where BINONLINE_ID = {binOrderId}
                order by JobDate ASC";


            // The query returns both result sets in one round trip; the table names are only set
            // when both came back.
            DataSet ds = db_Company.GetDataSet(sql);
            if (ds.Tables.Count > 1)
            {
                ds.Tables[0].TableName = "Payment";
                ds.Tables[1].TableName = "WorkOrders";
            }
            // The DataSet is serialized to the SOAP caller as is, including the CreditCardNumber
            // column read from BINONLINE_CC02NUMBER.
            return ds;
        }

        /// <summary>
        /// Returns the legal text of the newest contract setup flagged for the web whose effective
        /// date has arrived, or an empty string when there is none, and null for unauthorized
        /// callers.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns contract legal text
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <returns>Returns contract legal text</returns>")]
        public string GetContract(string companyCode)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            
            // CONTLEGALSETUP_EFFD <= GETDATE() excludes setups dated in the future, and ordering
            // by that date descending with TOP(1) picks the latest one already in effect; for
            // example, setups dated last year and next month yield last year's text.
            var sql = @"select TOP(1) CONTLEGALSETUP_TEXT
                from 
                    CONTLEGALSETUP 
                WHERE 
                    CONTLEGALSETUP_WEB = 1 AND CONTLEGALSETUP_EFFD <= GETDATE()
                ORDER BY CONTLEGALSETUP_EFFD DESC";
            var legaltext = db_Company.ExecuteScalar(sql);
            // ExecuteScalar gives null when no row matches and DBNull when the row exists but the
            // text column is NULL; both cases fall through to the empty string.
            if (legaltext != null && legaltext != DBNull.Value)
            {
                return (string) legaltext;
            }
            return "";
        }

        /// <summary>
        /// Reports whether a company can take online bin orders: it needs at least one web-flagged
        /// legal setup already in effect and must also pass ValidGoogleKey. Unauthorized callers
        /// get false.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Verify wether the company has online bin order enabled or not
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <returns>Returns the online bin order enabled status of the company</returns>"), SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool OnlineBinEnabled(string companyCode)
        {
            if (!IsAuthorized("~~"))
            {
                return false;
            }
            InitalizeCompDB(companyCode);
            // Same filter as GetContract, used here only as an existence test; the selected column
            // value itself is not read.
            var sql = $"select TOP(1) CONTLEGALSETUP_WEB from CONTLEGALSETUP WHERE CONTLEGALSETUP_WEB = 1 AND CONTLEGALSETUP_EFFD <= GETDATE()";
            DataView dv = db_Company.GetDataView(sql, "CONTLEGALSETUP");
            // With no effective web contract the key check is skipped and the company is reported
            // as disabled.
            if (dv.Count < 1)
            {
                return false;
            }
            // The final answer comes from ValidGoogleKey for the same company code, so a company
            // with a contract but no valid key is still reported as disabled.
            return ValidGoogleKey(companyCode);
        }

        /// <summary>
        /// Lists the company codes that can take online bin orders. The candidates come from
        /// OnlineBinCompanies and are narrowed in three steps: the company's database must exist on
        /// the server, that database must have a generic cash customer with a non-empty CM03_DEFPC
        /// and an effective web contract, and ValidGoogleKey must accept the code. Any empty stage
        /// returns an empty array, and unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In),
         WebMethod(Description = @"
        <summary>
        Returns array of companies for online bin order
        </summary>
        <returns>Returns array of companies for online bin order</returns>")]
        public string[] GetCompanies()
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            // No configured candidates means no query is run at all.
            if (OnlineBinCompanies.Length < 1)
            {
                return new string[] { };
            }
            // Keeps only SY03 codes that are in the configured list and whose SY03_DB names a
            // database present in master..sysdatabases; for example, with candidates AA and BB
            // where only AA's database exists, only AA survives.
            var sql = $@"select 
	                sy03_code
                from 
	                sy03
                where
                    sy03_db in 
                (
	                SELECT 
		                name
	                FROM 
		                master..sysdatabases
                ) and SY03_CODE IN ('{string.Join("','", OnlineBinCompanies)}')";
            // Runs against db_Data because SY03 and the database catalog are read there, not in
            // any one company database.
            DataView dv = db_Data.GetDataView(sql, "SY03");
            if (dv.Count < 1)
            {
                return new string[] { };
            }
            var sqlDynamic = new List<string>();
            foreach (DataRowView drv in dv)
            {
                // One SELECT per surviving company, each addressing that company's own database by
                // a name built from SY03_CODE. The CROSS JOIN with the TOP(1) legal setup drops
                // the company entirely when no effective web contract exists, and the WHERE keeps
                // only generic cash customers with a non-empty CM03_DEFPC, so a company yields its
                // code once per matching customer.
                sqlDynamic.Add($"select '{drv["SY03_CODE"]}' as SY03_CODE from MELTEREN_{drv["SY03_CODE"]}_COMP.DBO.cm03 CROSS JOIN (select TOP(1) CONTLEGALSETUP_WEB from MELTEREN_{drv["SY03_CODE"]}_COMP.DBO.CONTLEGALSETUP WHERE CONTLEGALSETUP_WEB = 1 AND CONTLEGALSETUP_EFFD <= GETDATE()) LEGAL where CM03_GENCASHACCT = 1 and ISNULL(CM03_DEFPC,'') <> ''");
            }
            // UNION, not UNION ALL, removes the duplicate codes produced when a company has
            // several matching cash customers, leaving one row per company.
            dv = db_Data.GetDataView(string.Join(" UNION ", sqlDynamic), "SY03");
            if (dv.Count < 1)
            {
                return new string[] { };
            }
            var actualCompanies = new List<string>();
            foreach (DataRowView drv in dv)
            {
                // Google key validation runs per company after the SQL filtering, so codes that
                // pass every database check can still be excluded here.
                if (ValidGoogleKey(drv["SY03_CODE"].ToString()))
                {
                    actualCompanies.Add(drv["SY03_CODE"].ToString());
                }
            }
            // Order follows the rows returned by the UNION query.
            return actualCompanies.ToArray();
        }

        /// <summary>
        /// Geocodes a free-form address for a company by delegating to TxBinOrder.Geocode,
        /// returning an empty GEOCODE_RESULT for unauthorized callers rather than null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In),
         WebMethod(Description = @"
        <summary>
        Geocodes address to get Latitude, Longitude, and associated Zone
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='address'>address</param>
        <param name='city'>city</param>
        <param name='state'>State</param>
        <param name='pzip'>Zip/Postal code</param>
        <returns>Returns a GEOCODE_RESULT object which include Latitude and Longtitude of the address</returns>")]
        public TxObjects.BinOnline.TxBinOrder.GEOCODE_RESULT Geocode(string companyCode, string address, string city, string state, string pzip)
        {
            if (!IsAuthorized("~~"))
            {
                // A new, unpopulated result object stands in for the unauthorized case.
                return new TxObjects.BinOnline.TxBinOrder.GEOCODE_RESULT();
            }
            InitalizeCompDB(companyCode);
            // The company database and Google key are both initialized before TxBinOrder.Geocode
            // runs, in that order, matching the sequence used in GeocodeSite.
            InitializeGoogleKey();
            var o = new TxObjects.BinOnline.TxBinOrder();
            return o.Geocode(companyCode, address, city, state, pzip);
        }

        /// <summary>
        /// Returns coordinates for an existing customer site: stored CM04 latitude and longitude
        /// when both are present and non-zero, otherwise a fresh geocode of the site's address.
        /// When the site row does not exist, or the caller is unauthorized, the empty result
        /// created first is returned.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In),
         WebMethod(Description = @"
        <summary>
        Geocodes address to get Latitude, Longitude, and associated Zone
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns GEOCODE_RESULT object which include Latitude and Longtitude of the site</returns>")]
        public TxObjects.BinOnline.TxBinOrder.GEOCODE_RESULT GeocodeSite(string companyCode, int customer, int site)
        {
            // Created before the authorization check so the same empty object can be returned on
            // every path that finds nothing.
            var retData = new TxObjects.BinOnline.TxBinOrder.GEOCODE_RESULT();
            if (!IsAuthorized("~~"))
            {
                return retData;
            }
            InitalizeCompDB(companyCode);
            var o = new TxObjects.BinOnline.TxBinOrder();
            // Customer and site are integers, so they are placed into the SQL text as numbers; the
            // query reads at most one CM04 row for the pair.
            var dv = db_Company.GetDataView($"select CM04_ADD2, CM04_CITY, CM04_STAT, CM04_PZIP, CM04_LATT, CM04_LONG from cm04 WHERE CM04_CUST = {customer} and CM04_SITE = {site}", "CM04");
            if (dv.Count > 0)
            {
                // Both coordinates must be non-null and non-zero to be trusted; a site stored with
                // latitude 0 or only one coordinate set is geocoded again from its address. The
                // columns are cast to decimal, so the comparison assumes decimal storage.
                if (dv[0]["CM04_LATT"] != DBNull.Value && dv[0]["CM04_LONG"] != DBNull.Value && (decimal)dv[0]["CM04_LATT"] != 0 && (decimal)dv[0]["CM04_LONG"] != 0)
                {
                    // The stored decimals are converted through their string form into the double
                    // fields of the result.
                    retData.Latitude = Double.Parse(dv[0]["CM04_LATT"].ToString());
                    retData.Longitude = Double.Parse(dv[0]["CM04_LONG"].ToString());
                }
                else
                {
                    // The Google key is initialized only on this path, because the
                    // stored-coordinate path makes no geocoding call.
                    InitializeGoogleKey();
                    retData = o.Geocode(companyCode, dv[0]["CM04_ADD2"].ToString(), dv[0]["CM04_CITY"].ToString(), dv[0]["CM04_STAT"].ToString(), dv[0]["CM04_PZIP"].ToString());
                }
            }
            return retData;
        }

        /// <summary>
        /// Returns the zone for a latitude and longitude in the given company by delegating to
        /// TxBinOrder.GetZone; unauthorized callers get null.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Returns a string of zone information
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='latitude'>latitude</param>
        <param name='longitude'>longitude</param>
        <returns>Returns Zone information</returns>"), SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string GetZone(string companyCode, double latitude, double longitude)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var o = new TxObjects.BinOnline.TxBinOrder();
            return o.GetZone(companyCode, latitude, longitude);
        }

        /// <summary>
        /// Returns one row per calendar day from today through one year ahead with the number of
        /// containers of the given type, size and unit of measure still available on that day.
        /// Availability is inventory minus containers assigned to matching services, where
        /// assignments are adjusted by work orders dated between a buffer date, counted back from
        /// today in working days, and the day in question. Unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container availability
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='containerType'>Container Type</param>
        <param name='size'>Size</param>
        <param name='uom'>Unit of Measure</param>
        <returns>Returns container availability information table
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Date</term><description>Date</description></item>
        <item><term>available</term><description>available</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerAvailability(string companyCode, string containerType, decimal size, string uom)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            // Loads only the AutomaticContainerBufferDays program setting, passing it as both ends
            // of the range, so GetIntParameter below can read it.
            TxProgramSetup t = new TxProgramSetup();
            t.LoadSettings((int)TxObjects.TxProgramSetup.Parameter.AutomaticContainerBufferDays,
                   (int)TxObjects.TxProgramSetup.Parameter.AutomaticContainerBufferDays);
            // This integer is inserted into the SQL text and controls how far back the buffer date
            // reaches.
            var days = t.GetIntParameter(TxObjects.TxProgramSetup.Parameter.AutomaticContainerBufferDays);
            // The first CTE walks backward from today one day per row; a day listed in RM20 adds 0
            // to dayCount and any other day adds 1, and recursion stops once dayCount passes the
            // buffer days. With 2 buffer days and no RM20 dates, the rows are today (1), yesterday
            // (2) and the day before (3), so @BUFFERDATE is two days ago; an RM20 date in between
            // pushes it one day further back. Inventory then adds generic CD16I quantities to a
            // count of CI01 containers whose CD15 repair flag is 1 or missing. Dates lists today
            // through today plus one year, which is why MAXRECURSION is set to 370, above the
            // default of 100. For each date, assigned is CM05_QTY plus 'A' work order quantities
            // minus 'U' quantities dated from @BUFFERDATE to that date, and available is inventory
            // minus assigned, or 0 when no inventory row exists: inventory 10 with one service of
            // quantity 2 and one 'A' work order of 1 in range gives 7.
            var sql = $@"DECLARE @TODAY DATE;
                    DECLARE @BUFFERDATE DATE;
                    SET @TODAY =  GETDATE();

                    WITH workingDays
                    AS     
                    (
	                    SELECT @TODAY as BufferDate, 1 as workingDay, 1 as dayCount

                        UNION ALL
                        SELECT 
		                    DATEADD(dd,-1,BufferDate), 
		                    CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END, 
		                    dayCount + CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END
                        FROM   workingDays
		                                        
                        WHERE  dayCount <= {days}
                    )
                    SELECT TOP 1 @BUFFERDATE = BufferDate FROM  workingDays
                    ORDER BY DAYCOUNT DESC

                    ;WITH ContainerInventory as 
                    (
	                    select cd16i_type as Type,CD16I_SIZE as Size,CI01_UOM as UOM, ISNULL(Inventory,0) as Inventory FROM
	                    (
		                    select cd16i_type,CD16I_SIZE, CD16I_UOM as CI01_UOM, SUM(CD16I_QTY) as Inventory from cd16i                     
                            WHERE CD16I_GENERIC = 1 AND (cd16i_type = @CONT_TYPE and CD16I_SIZE = @CONT_SIZE and CD16I_UOM = @CONT_UOM)
		                    group by cd16i_type, CD16I_SIZE,CD16I_UOM
		                    UNION all 
		                    select CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM) as CI01_UOM,count(*) from ci01
                            left join cd15 on CD15_CODE = CI01_CODE
                            LEFT JOIN cd16 on CI01_TYPE = CD16_CODE
                            WHERE ISNULL(CD15_REPAIR,1) = 1 AND (CI01_TYPE = @CONT_TYPE and CI01_SIZE = @CONT_SIZE and ISNULL(CI01_UOM,CD16_UOM) = @CONT_UOM)
		                    group by CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM)
	                    )inventory 
                    ),Dates As  
                    (  
	                    select @TODAY as [Date]
	                    UNION ALL  
	                    select DATEADD(dd,1, [Date]) from Dates
	                    where [Date] < DATEADD(YEAR, 1,@TODAY)
                    )  
                    select 
                    [Date],
                    ISNULL((
	                    select 
		                    ISNULL(Inventory-ISNULL(assigned,0),0) as available 	
                        FROM
                            CONTAINERINVENTORY
	                    LEFT JOIN
	                    (
                            SELECT 
                                RM00B_CONT,
		                        CM05_SIZE,
		                        CM05_UOM,	
                                SUM(assigned) as assigned	
                            FROM
                            (
		                        SELECT 
			                        RM00B_CONT,
			                        CM05_SIZE,
			                        CM05_UOM,			
			                        ISNULL(CM05_QTY,0) + (select ISNULL(SUM(ContainerAdjustment),0) as ContainerAdjustment FROM (select SUM(CASE CM12_INVN WHEN 'A' THEN ISNULL(RM03_QTY,0) WHEN 'U' THEN ISNULL(-RM03_QTY,0) ELSE 0 END) as ContainerAdjustment from (Select RM03_CUST,RM03_SITE,RM03_SERV,RM03_ACTV,RM03_DATE,RM03_QTY from RM03 UNION ALL Select RM03U_CUST,RM03U_SITE,RM03U_SERV,RM03U_ACTV,RM03U_DATE,RM03U_QTY from RM03U ) rm03 left join cm12 on CM12_CODE = RM03_ACTV WHERE CM12_INVN IN ('A', 'U') and RM03_CUST = CM05_CUST and RM03_SITE = CM05_SITE and RM03_SERV = CM05_SERV and (RM03_DATE >= @BUFFERDATE AND RM03_DATE <= [DATE]))ContainerInstall) as assigned
		                        FROM 
			                        CM05
		                        join rm00b on RM00B_SERV = CM05_TYPE
		                        where 
			                        RM00B_CONT = @CONT_TYPE and 
			                        CM05_SIZE = @CONT_SIZE and 
			                        CM05_UOM = @CONT_UOM     
                            ) a
                            GROUP BY                         
                                 RM00B_CONT,
                                 CM05_SIZE,
                                 CM05_UOM
	                    )assignedCont on CM05_SIZE = Size and RM00B_CONT = TYPE AND CM05_UOM = UOM
                    ),0) as available
                    from Dates
                    order by [Date] asc
                    OPTION (MAXRECURSION 370)";
            // The table name AVAILABILITY becomes the element name when the DataTable is
            // serialized to the SOAP caller.
            DataTable dt = new DataTable("AVAILABILITY");
            // Opens its own SqlConnection from db_Company's connection string so the container
            // filters can be sent as real SQL parameters; the using blocks dispose the connection
            // and command on every exit path.
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    // Null type or unit of measure is sent as an empty string, so they still bind
                    // as parameters and simply match nothing unless empty codes exist.
                    cmd.Parameters.AddWithValue("@CONT_TYPE", containerType ?? "");
                    cmd.Parameters.AddWithValue("@CONT_SIZE", size);
                    cmd.Parameters.AddWithValue("@CONT_UOM", uom ?? "");

                    // The connection is opened explicitly before Fill; SqlDataAdapter leaves an
                    // already open connection open, and the surrounding using closes it.
                    cmd.Connection.Open();

                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(dt);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the company's same-day request cut-off time as a DateTime, or null when the
        /// setting is blank, cannot be parsed or the caller is unauthorized.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Returns the End Hour of Same Day Requst
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <returns>Returns the End Hour of Same Day Requst</returns>"), SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DateTime? GetNoJobAfter(string companyCode)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxCompany(companyCode);
            DateTime outTime;
            // TxCompany.NoJobAfter must exactly match "hh:mm tt" in the current culture, for
            // example "03:30 PM"; because the format has no date part, the parsed value carries
            // the current date with that time of day, so callers should use only the time
            // component.
            if (!string.IsNullOrWhiteSpace(t.NoJobAfter) && DateTime.TryParseExact(t.NoJobAfter, "hh:mm tt", CultureInfo.CurrentCulture, DateTimeStyles.None, out outTime))
            {
                return outTime;
            }
            return null;
        }

        /// <summary>
        /// Returns the container sizes available in a zone, taken from TxBinOrder.GetContainerSizes
        /// and handed back as the table behind its result; unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container size for a zone
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <returns>Returns a table of container size
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_SIZE</term><description>Container Size</description></item>
        <item><term>CONT_UOM</term><description>Container UOM</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerSizes(string companyCode, string zone)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainerSizes(companyCode, zone).Table;
        }

        /// <summary>
        /// Customer-specific variant of GetContainerSizes: the customer and site numbers are passed
        /// through with the zone to the TxBinOrder overload, and the underlying table is returned.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container size for a site
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns a table of container size
        <list type='table'>
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_SIZE</term><description>Container Size</description></item>
        <item><term>CONT_UOM</term><description>Container UOM</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerSizesForCustomer(string companyCode, string zone, int customer, int site)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainerSizes(companyCode, zone, customer, site).Table;
        }

        /// <summary>
        /// Returns container types for a zone from TxBinOrder.GetContainerTypes as a DataTable;
        /// unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container type for a zone
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <returns>Returns a table of container type
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_TYPE</term><description>Container Type Code</description></item>
        <item><term>CONT_DESC</term><description>Container Type Desc</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerTypes(string companyCode, string zone)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainerTypes(companyCode, zone).Table;
        }

        /// <summary>
        /// Customer and site variant of GetContainerTypes, delegating to the four-argument
        /// TxBinOrder overload and returning its table.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container type for a site
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns a table of container type
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_TYPE</term><description>Container Type Code</description></item>
        <item><term>CONT_DESC</term><description>Container Type Desc</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerTypesForCustomer(string companyCode, string zone, int customer, int site)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainerTypes(companyCode, zone, customer, site).Table;
        }

        /// <summary>
        /// Returns the full container catalog for a zone, with pricing, demurrage and availability
        /// columns, as produced by TxBinOrder.GetContainers; unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container for a zone
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <returns>Returns a table of container
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_TYPE</term><description>Container Type</description></item>
        <item><term>CONT_SIZE</term><description>Container Size</description></item>
        <item><term>CONT_UOM</term><description>Container UOM</description></item>
        <item><term>CONT_UOM_DESC</term><description>Container UOM Description</description></item>
        <item><term>CONT_DESC</term><description>Container Desc</description></item>
        <item><term>CONT_NOTE</term><description>Container Note</description></item>
        <item><term>CONT_FILE</term><description>Container File</description></item>
        <item><term>CONTIMG_EXT</term><description>Container Image</description></item>
        <item><term>AVAILABLE</term><description>Container Availability</description></item>
        <item><term>DEM_DAYS</term><description>Demurrage Days</description></item>
        <item><term>DEM_RATE</term><description>Demurrage Rate</description></item>
        <item><term>MATL_RATE</term><description>Material Rate </description></item>
        <item><term>MATL_CAP</term><description>Material Cap</description></item>
        <item><term>MATL_UOM</term><description>Material  UOM</description></item>
        <item><term>UOM_DESC</term><description>Material UOM Desc</description></item>
        <item><term>ACTV_RATE</term><description>Activity Rate</description></item>
        <item><term>SERVICE_ID</term><description>Service ID</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainers(string companyCode, string zone)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainers(companyCode, zone).Table;
        }

        /// <summary>
        /// Site-specific variant of GetContainers that passes the customer and site numbers through
        /// to TxBinOrder and returns the resulting table.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of container for a site
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns a table of container
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CONT_TYPE</term><description>Container Type</description></item>
        <item><term>CONT_SIZE</term><description>Container Size</description></item>
        <item><term>CONT_UOM</term><description>Container UOM</description></item>
        <item><term>CONT_UOM_DESC</term><description>Container UOM Description</description></item>
        <item><term>CONT_DESC</term><description>Container Desc</description></item>
        <item><term>CONT_NOTE</term><description>Container Note</description></item>
        <item><term>CONT_FILE</term><description>Container File</description></item>
        <item><term>CONTIMG_EXT</term><description>Container Image</description></item>
        <item><term>AVAILABLE</term><description>Container Availability</description></item>
        <item><term>DEM_DAYS</term><description>Demurrage Days</description></item>
        <item><term>DEM_RATE</term><description>Demurrage Rate</description></item>
        <item><term>MATL_RATE</term><description>Material Rate </description></item>
        <item><term>MATL_CAP</term><description>Material Cap</description></item>
        <item><term>MATL_UOM</term><description>Material  UOM</description></item>
        <item><term>UOM_DESC</term><description>Material UOM Desc</description></item>
        <item><term>ACTV_RATE</term><description>Activity Rate</description></item>
        <item><term>SERVICE_ID</term><description>Service ID</description></item>
        <item><term>COMP</term><description>Company</description></item>
        </list>
        </returns>")]
        public DataTable GetContainersForCustomer(string companyCode, string zone, int customer, int site)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetContainers(companyCode, zone, customer, site).Table;
        }

        /// <summary>
        /// Returns the activities offered for a service in a zone from TxBinOrder.GetActivities;
        /// unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of activities for a service
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='serviceId'>Service ID</param>
        <returns>Returns a table of activities 
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>ACTV_ID</term><description>Activity ID</description></item>
        <item><term>ACTV_CODE</term><description>Activity Code</description></item>
        <item><term>ACTV_DESC</term><description>Activity Desc</description></item>
        <item><term>ACTV_RATE</term><description>Activity Rate</description></item>
        <item><term>INV_ACTION</term><description>Inventory Action</description></item>
        </list>
        </returns>")]
        public DataTable GetActivities(string companyCode, string zone, int serviceId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            // The service id is converted with the invariant culture because TxBinOrder takes it
            // as a string, so the digits come out the same whatever the server's culture is.
            return t.GetActivities(companyCode, zone, serviceId.ToString(CultureInfo.InvariantCulture)).Table;
        }

        /// <summary>
        /// Returns the materials offered for a service in a zone from TxBinOrder.GetMaterials, with
        /// the service id passed as an invariant-culture string; unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of materials for a service
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='serviceId'>Service ID</param>
        <returns>Returns a table of materials
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>MATL_ID</term><description>Material ID</description></item>
        <item><term>MATL_CODE</term><description>Material Code</description></item>
        <item><term>MATL_DESC</term><description>Material Desc</description></item>
        <item><term>MATL_RATE</term><description>Material Rate</description></item>
        <item><term>MATL_CAP</term><description>Material Cap</description></item>
        <item><term>MATL_UOM</term><description>Material UOM</description></item>
        <item><term>UOM_DESC</term><description>Material UOM Desc</description></item>
        </list>
        </returns>")]
        public DataTable GetMaterials(string companyCode, string zone, int serviceId)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            var t = new TxObjects.BinOnline.TxBinOrder();
            return t.GetMaterials(companyCode, zone, serviceId.ToString(CultureInfo.InvariantCulture)).Table;
        }
        
        /// <summary>
        /// Computes the price breakdown for a prospective order in a zone by delegating to
        /// TxBinOrder.GetPaymentSummary, after making sure the shared TxGlobalDataView cache has
        /// been loaded. Unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of Payment Summary
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='serviceId'>Service ID</param>
        <param name='dropOffActivityId'>Drop Off Activity ID</param>
        <param name='pickupActivityId'>Pickup Activity ID</param>
        <param name='dropOffDate'>Container Drop Off Date</param>
        <param name='pickupDate'>Container Pick up Date</param>
        <param name='demmurageRate'>Demmurage Rate</param>
        <param name='demmurageDays'>Demmurage Days</param>
        <returns>Returns a table of Payment Summary
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>DESC</term><description>Payment Description</description></item>
        <item><term>AMOUNT</term><description>Payment Amount</description></item>
        </list>
        </returns>")]
        public DataTable GetPaymentSummary(string companyCode, string zone, int serviceId, int dropOffActivityId, int pickupActivityId, DateTime dropOffDate, DateTime pickupDate, decimal demmurageRate, int demmurageDays)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            // Double-checked initialization: the first test avoids the lock once the shared flags
            // table is populated, and the second test inside the lock stops two concurrent
            // requests from both running Initialization when they arrive while it is still empty.
            if (TxGlobalDataView.htFlags.Count <= 0)
            {
                lock (GlobalDataViewLock)
                {
                    if (TxGlobalDataView.htFlags.Count <= 0)
                    {
                        TxGlobalDataView.Initialization();
                    }
                }
            }

            var t = new TxObjects.BinOnline.TxBinOrder();
            // Ids are passed as strings here using the server culture's default ToString, unlike
            // GetActivities and GetMaterials which use the invariant culture; the zone goes last
            // in this overload.
            return t.GetPaymentSummary(companyCode, serviceId.ToString(), dropOffActivityId.ToString(), pickupActivityId.ToString(), dropOffDate, pickupDate, demmurageRate, demmurageDays, zone);
        }

        /// <summary>
        /// Site variant of GetPaymentSummary: the same cache initialization runs first, then the
        /// customer and site overload of TxBinOrder.GetPaymentSummary is called without a zone.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable of Payment Summary
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='serviceId'>Service ID</param>
        <param name='dropOffActivityId'>Drop Off Activity ID</param>
        <param name='pickupActivityId'>Pickup Activity ID</param>
        <param name='extraDays'>Extra Days</param>
        <param name='dropOffDate'>Container Drop Off Date</param>
        <param name='pickupDate'>Container Pick up Date</param>
        <param name='demmurageRate'>Demmurage Rate</param>
        <param name='demmurageDays'>Demmurage Days</param>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <returns>Returns a table of Payment Summary
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>DESC</term><description>Payment Description</description></item>
        <item><term>AMOUNT</term><description>Payment Amount</description></item>
        </list>
        </returns>")]
        public DataTable GetPaymentSummaryForSite(string companyCode, int serviceId, int dropOffActivityId, int pickupActivityId, DateTime dropOffDate, DateTime pickupDate, decimal demmurageRate, int demmurageDays, int customer, int site)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            if (TxGlobalDataView.htFlags.Count <= 0)
            {
                lock (GlobalDataViewLock)
                {
                    if (TxGlobalDataView.htFlags.Count <= 0)
                    {
                            TxGlobalDataView.Initialization();
                    }
                }
            }
            var t = new TxObjects.BinOnline.TxBinOrder();
            // Differs from the zone overload only in passing customer and site where the other
            // passes the zone.
            return t.GetPaymentSummary(companyCode, serviceId.ToString(), dropOffActivityId.ToString(),pickupActivityId.ToString(), dropOffDate, pickupDate, demmurageRate, demmurageDays, customer, site);
        }

        /// <summary>
        /// Returns image rows for a container type and size, with the primary image first;
        /// unauthorized callers get null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Returns a datatable container images
        </summary>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='containerType'>Container Type</param>
        <param name='containerSize'>Container Size</param>
        <returns>Returns a datatable container images
        <list type='table'>
        <listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD16IMG_ID</term><description>Container Images ID</description></item>
        <item><term>CD16IMG_LINK</term><description>Container Images Link</description></item>
        <item><term>CD16IMG_NAME</term><description>Container Images Name</description></item>
        <item><term>CD16IMG_FILE</term><description>Container Images File</description></item>
        <item><term>CD16IMG_PRIMARY</term><description>Container Images Primary Flag</description></item>
        <item><term>CD16IMG_NOTE</term><description>Container Images</description></item>
        </list>
        </returns>")]
        public DataTable GetContainerImages(string companyCode, string containerType, decimal containerSize)
        {
            if (!IsAuthorized("~~"))
            {
                return null;
            }
            InitalizeCompDB(companyCode);
            // Joins each CD16I container definition to its CD16IMG rows through CD16IMG_LINK, and
            // ordering CD16IMG_PRIMARY descending puts images flagged primary ahead of the rest.
            var sql = @"select cd16img.* from cd16i
                join cd16img on cd16img_link = cd16i_id
                where cd16i_type = @CD16I_TYPE and CD16i_size = @CD16I_SIZE
                ORDER BY CD16IMG_PRIMARY DESC";

            DataTable dt = new DataTable("Images");
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    // Type and size are bound as SQL parameters rather than placed into the text;
                    // a null containerType has no fallback here, unlike GetContainerAvailability.
                    cmd.Parameters.AddWithValue("@CD16I_TYPE", containerType);
                    cmd.Parameters.AddWithValue("@CD16I_SIZE", containerSize);

                    cmd.Connection.Open();

                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(dt);
                    }
                }
            }

            return dt;
        }       

        /// <summary>
        /// Places an order that is billed to an account instead of charged to a card. It forwards
        /// to ProcessOrder with every card and payer field set to an empty string, so ProcessOrder
        /// skips the BINONLINE insert, the card authorization and the payment record, and the value
        /// returned is -1, since no BINONLINE row is created.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), 
        WebMethod(Description = @"
        <summary>
        Process Invoice Order
        </summary>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='firstName'>firstName</param>
        <param name='lastName'>lastName</param>
        <param name='phone'>phone</param>
        <param name='email'>email</param>
        <param name='siteName'>siteName</param>
        <param name='latitude'>latitude</param>
        <param name='longitude'>longitude</param>
        <param name='address1'>address1</param>
        <param name='address2'>address2</param>
        <param name='city'>City</param>
        <param name='state'>State</param>
        <param name='pzip'>Zip/Postal Code</param>
        <param name='mailingaddress1'>Mailing Address 1</param>
        <param name='mailingaddress2'>Mailing Address 2</param>
        <param name='mailingcity'>Mailing City</param>
        <param name='mailingstate'>Mailing State</param>
        <param name='mailingpzip'>Mailing Postal Code</param>
        <param name='sitenote'>Site Note</param>
        <param name='serviceId'>Service ID</param>
        <param name='dropOffDate'>Drop Off Date</param>
        <param name='pickupDate'>Pickup Date</param>
        <param name='materialId'>Material ID</param>
        <param name='activityId_A'>Activity ID - Assign</param>
        <param name='activityId_U'>Activity ID - Unassign</param>
        <param name='paymentAmount'>Payment Amount</param>
        <param name='serviceQuantity'>Service Quantity</param>
        <param name='workOrderMessag'>Work Order Message</param>
        <returns>Returns Online Bin Order ID</returns>")]
        public int ProcessInvoiceOrder(int customerNumber, int siteNumber, string companyCode, string zone, string firstName, string lastName, string phone, string email, string siteName, double latitude, double longitude, string address1, string address2, string city, string state, string pzip, string mailingaddress1, string mailingaddress2, string mailingcity, string mailingstate, string mailingpzip, string sitenote, int serviceId, DateTime dropOffDate, DateTime pickupDate, int? materialId, int activityId_A, int activityId_U, decimal paymentAmount, int serviceQuantity, string workOrderMessage)
        {
            // The seven empty strings fill cardType, cardNumber, expirationMonth, expirationYear,
            // cvv2, paymentFirstName and paymentLastName in that order; cardNumber being empty is
            // what selects the no-card path.
            return ProcessOrder(customerNumber, siteNumber, companyCode, zone, firstName, lastName, phone, email, siteName, latitude, longitude, address1, address2, city, state, pzip, mailingaddress1, mailingaddress2, mailingcity, mailingstate, mailingpzip, sitenote, serviceId, dropOffDate, pickupDate, materialId, activityId_A, activityId_U, "", "", "", "", "", "", "", paymentAmount, serviceQuantity, workOrderMessage);
        }

        /// <summary>
        /// Places an order paid by credit card, passing every argument through to ProcessOrder
        /// unchanged. With a non-blank card number the order is recorded in BINONLINE, the card is
        /// saved and authorized, and the new BINONLINE id is returned; a blank card number behaves
        /// like ProcessInvoiceOrder.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In), WebMethod(Description = @"
        <summary>
        Process Invoice Order with card information
        </summary>
        <param name='customer'>Customer Number</param>
        <param name='site'>Site number</param>
        <param name='companyCode'>Company Code [2 characters]</param>
        <param name='zone'>Zone</param>
        <param name='firstName'>firstName</param>
        <param name='lastName'>lastName</param>
        <param name='phone'>phone</param>
        <param name='email'>email</param>
        <param name='siteName'>siteName</param>
        <param name='latitude'>latitude</param>
        <param name='longitude'>longitude</param>
        <param name='address1'>address1</param>
        <param name='address2'>address2</param>
        <param name='city'>City</param>
        <param name='state'>State</param>
        <param name='pzip'>Zip/Postal Code</param>
        <param name='mailingaddress1'>Mailing Address 1</param>
        <param name='mailingaddress2'>Mailing Address 2</param>
        <param name='mailingcity'>Mailing City</param>
        <param name='mailingstate'>Mailing State</param>
        <param name='mailingpzip'>Mailing Postal Code</param>
        <param name='sitenote'>Site Note</param>
        <param name='serviceId'>Service ID</param>
        <param name='dropOffDate'>Drop Off Date</param>
        <param name='pickupDate'>Pickup Date</param>
        <param name='materialId'>Material ID</param>
        <param name='activityId_A'>Activity ID - Assign</param>
        <param name='activityId_U'>Activity ID - Unassign</param>
        <param name='cardType'>Card Type</param>
        <param name='cardNumber'>Card Number</param>
        <param name='expirationMonth'>Expiration Month</param>
        <param name='expirationYear'>Expiration Year</param>
        <param name='cvv2'>CVV2</param>
        <param name='paymentFirstName'>Payment First Name</param>
        <param name='paymentLastName'>Payment Last Name</param>
        <param name='paymentAmount'>Payment Amount</param>
        <param name='serviceQuantity'>Service Quantity</param>
        <param name='workOrderMessag'>Work Order Message</param>
        <returns>Returns Online Bin Order ID</returns>")]
        public int ProcessCashOrder(int customerNumber, int siteNumber, string companyCode, string zone, string firstName, string lastName, string phone, string email, string siteName, double latitude, double longitude, string address1, string address2, string city, string state, string pzip, string mailingaddress1, string mailingaddress2, string mailingcity, string mailingstate, string mailingpzip, string sitenote, int serviceId, DateTime dropOffDate, DateTime pickupDate, int? materialId, int activityId_A, int activityId_U, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2, string paymentFirstName, string paymentLastName, decimal paymentAmount, int serviceQuantity, string workOrderMessage)
        {
            return ProcessOrder(customerNumber, siteNumber, companyCode, zone, firstName, lastName, phone, email, siteName, latitude,longitude, address1, address2, city, state, pzip, mailingaddress1, mailingaddress2, mailingcity, mailingstate, mailingpzip, sitenote, serviceId, dropOffDate, pickupDate, materialId, activityId_A, activityId_U, cardType, cardNumber, expirationMonth, expirationYear, cvv2, paymentFirstName, paymentLastName, paymentAmount, serviceQuantity, workOrderMessage);
        }
        /// <summary>
        /// Validates and places an order. A customer number below 1 means a new cash customer and
        /// is replaced by the company's generic cash account, and a site number below 1 means a new
        /// site. Address states and postal codes, email and phone are checked and every problem is
        /// reported in one fault. With a card, the order row, card record and authorization happen
        /// inside a TransactionScope, and the authorization results are then written back. Finally
        /// one T-SQL batch creates the site, contact, service, rates, charges, work order and
        /// payment. Returns the BINONLINE id, or -1 when there is no card or no authorization.
        /// </summary>
        private int ProcessOrder(int customerNumber,int siteNumber, string companyCode, string zone, string firstName, string lastName, string phone, string email, string siteName, double latitude, double longitude, string address1, string address2, string city, string state, string pzip, string mailingaddress1, string mailingaddress2, string mailingcity, string mailingstate, string mailingpzip, string sitenote, int serviceId, DateTime dropOffDate, DateTime pickupDate, int? materialId, int activityId_A, int activityId_U, string cardType, string cardNumber, string expirationMonth, string expirationYear, string cvv2, string paymentFirstName, string paymentLastName, decimal paymentAmount, int serviceQuantity, string workOrderMessage)
        {
            // Holds the card processor's log id once authorization succeeds; it is also the value
            // returned for unauthorized callers, and it is passed to CreateWO and the BINONLINE
            // updates as -1 when no card is charged.
            int logId = -1;
            if (!IsAuthorized("~~"))
            {
                return logId;
            }
            // True only for existing customers. It suppresses storing the caller's first and last
            // name on BINONLINE and skips creating a new contact record.
            var logVisibility = false;
            InitalizeCompDB(companyCode);
            object data;
            // new cash customer
            if (customerNumber < 1)
            {
                // Takes the first CM03 customer flagged CM03_GENCASHACCT = 1; with none, the order
                // cannot proceed and a client fault is raised before any record is written.
                data = db_Company.ExecuteScalar("SELECT CM03_CUST FROM CM03 WHERE CM03_GENCASHACCT = 1");
                if (data == null)
                {
                    throw new SoapException("Company does not have a generic cash customer.", SoapException.ClientFaultCode);
                }
                // Reassigns the parameter, so every later step, including the BINONLINE row and
                // TxBinOnline, uses the cash account number instead of the value the caller sent.
                customerNumber = (int)data;
            }
            else
            {
                // A positive customer number is used as given; no lookup checks that it exists.
                logVisibility = true;
            }
            
            StringBuilder sb = new StringBuilder();

            // Tri-state result of the SY08 lookups: null means the state or province code was not
            // found or not supplied, otherwise it holds SY08_COUN converted to bool, which picks
            // the zip or postal code rules below.
            bool? billCanada = null;
            bool? mailCanada = null;

            if (!string.IsNullOrEmpty(state))
            {
                // SY08 is read from the shared data database with the state code bound as a
                // parameter; one open connection serves both the billing and the mailing lookups.
                string sql = "select sy08_coun from SY08 where sy08_code = @state";

                using (var connection = new SqlConnection(db_Data.strConnect))
                {
                    using (var command = new SqlCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@state", state);
                        command.Connection.Open();
                        data = command.ExecuteScalar();
                        if (data != null)
                        {
                            // SY08_COUN is converted with Convert.ToBoolean, so a bit column or
                            // any value that converts gives true or false, and a missing row
                            // (null) leaves the flag null.
                            billCanada = (bool?) Convert.ToBoolean(data);
                        }

                        if (!string.IsNullOrEmpty(mailingstate))
                        {
                            // A mailing state equal to the billing state, ignoring case, reuses
                            // the billing result without a second query; the mailing lookup runs
                            // only when a billing state was given, so a mailing state with no
                            // billing state leaves mailCanada null and is reported invalid below.
                            if (mailingstate.Equals(state, StringComparison.OrdinalIgnoreCase))
                            {
                                mailCanada = billCanada;
                            }
                            else
                            {
                                //mailing is a different state
                                command.Parameters.Clear();
                                // The command is reused with the same SQL text and an updated
                                // parameter value.
                                command.Parameters.AddWithValue("@state", mailingstate);
                                data = command.ExecuteScalar();
                                if (data != null)
                                {
                                    mailCanada = (bool?) Convert.ToBoolean(data);
                                }
                            }
                        }
                    }
                }
            }

            // An unknown billing code is reported here; a postal code supplied with it is reported
            // again below as "State/Prov is invalid.", so one bad state can add two lines.
            if (!string.IsNullOrEmpty(state) && billCanada == null)
            {
                sb.AppendLine("Address State/Province is invalid.");
            }

            // Mailing state is checked independently of the billing state, so both can appear in
            // the same fault message.
            if (!string.IsNullOrEmpty(mailingstate) && mailCanada == null)
            {
                sb.AppendLine("Mailing Address State/Province is invalid.");
            }

            if (!string.IsNullOrEmpty(pzip))
            {
                // The postal code is only validated when the state lookup succeeded, since its
                // format depends on the SY08 flag.
                if (billCanada != null)
                {
                    if ((bool) billCanada)
                    {
                        // When billCanada is true the code is reduced to digits and must match
                        // _regexZipCode: "12345-6789" becomes "123456789" and passes. The cleaned
                        // value replaces pzip and is what gets stored.
                        pzip = Regex.Replace(pzip, @"[^\d]", "");
                        if (!_regexZipCode.IsMatch(pzip))
                        {
                            sb.AppendLine("Address Zip Code format is invalid.");
                        }
                    }
                    else
                    {
                        // When billCanada is false letters and digits are kept and the result must
                        // match _regexPostalCode, so "A1B 2C3" is stored as "A1B2C3".
                        pzip = Regex.Replace(pzip, @"[^\da-zA-Z]", "");
                        if (!_regexPostalCode.IsMatch(pzip))
                        {
                            sb.AppendLine("Address Postal Code format is invalid.");
                        }
                    }
                }
                else
                {
                    // A postal code with an unknown or missing billing state cannot be checked, so
                    // the state itself is reported.
                    sb.AppendLine("State/Prov is invalid.");
                }
            }
            if (!string.IsNullOrEmpty(mailingpzip))
            {
                // Mailing postal code follows the same rules as the billing one but uses the
                // mailing state's flag, so billing and mailing addresses can fall under different
                // formats.
                if (mailCanada != null)
                {
                    if ((bool) mailCanada)
                    {
                        mailingpzip = Regex.Replace(mailingpzip, @"[^\d]", "");
                        if (!_regexZipCode.IsMatch(mailingpzip))
                        {
                            sb.AppendLine("Mailing Address Zip Code format is invalid.");
                        }
                    }
                    else
                    {
                        mailingpzip = Regex.Replace(mailingpzip, @"[^\da-zA-Z]", "");
                        if (!_regexPostalCode.IsMatch(mailingpzip))
                        {
                            sb.AppendLine("Mailing Address Postal Code format is invalid.");
                        }
                    }
                }
                else
                {
                    sb.AppendLine("State/Prov is invalid.");
                }
            }
            // Email is optional; only a non-empty value is validated, using
            // CommonUtility.IsValidEmail.
            if (!string.IsNullOrEmpty(email))
            {
                if (!CommonUtility.IsValidEmail(email))
                {
                    sb.AppendLine("Email Address is invalid.");
                }
            }
            // Non-digits are stripped before the check and the stripped value is what gets stored;
            // an empty result after stripping is allowed.
            phone = Regex.Replace(phone, @"[^\d]", "");
            if (!string.IsNullOrEmpty(phone) && !_regexPhoneNumber.IsMatch(phone))
            {
                sb.AppendLine("Customer Phone number format is invalid.");
            }
            // All validation problems are collected in sb and returned together as one client
            // fault, one per line; for example, a bad email and a nine-digit phone produce two
            // lines. Nothing has been written to any database yet at this point.
            if (sb.Length > 0)
            {
                throw new SoapException(sb.ToString(), SoapException.ClientFaultCode);
            }
            var now = DateTime.Now;
            // Stays -1 unless a card number is supplied and the BINONLINE insert returns an id.
            int binOrderId = -1;
            string onlineCompComment = "";
            // create a bin order with credit card
            if (!string.IsNullOrWhiteSpace(cardNumber))
            {
                // Inserts the order into BINONLINE in the shared data database by its three-part
                // name and returns the new identity with SELECT SCOPE_IDENTITY() in the same
                // batch, so ExecuteScalar yields the id. The reply fields RTRANID, ACODE, RCODE
                // and RTEXT start empty and STATUS starts at 1; they are filled after
                // authorization.
                string strInsert = @"
                INSERT INTO MELTEREN_DATA.dbo.BINONLINE
                (
                    [BINONLINE_COMP], 
                    [BINONLINE_TIMESTAMP], 
                    [BINONLINE_EMAIL], 
                    [BINONLINE_FNAME], 
                    [BINONLINE_LNAME], 
                    [BINONLINE_COMPNAME], 
                    [BINONLINE_PHONE], 
                    [BINONLINE_ADD1], 
                    [BINONLINE_ADD2], 
                    [BINONLINE_CITY], 
                    [BINONLINE_STATE], 
                    [BINONLINE_PZIP], 
                    [BINONLINE_MAD1],
                    [BINONLINE_MAD2], 
                    [BINONLINE_MCIT], 
                    [BINONLINE_MSTA], 
                    [BINONLINE_MPZI], 
                    [BINONLINE_SITENOTE], 
                    [BINONLINE_LATT],
                    [BINONLINE_LONG], 
                    [BINONLINE_ZONE], 
                    [BINONLINE_PC02], 
                    [BINONLINE_PC03A], 
                    [BINONLINE_PC03U], 
                    [BINONLINE_PC04], 
                    [BINONLINE_QTY], 
                    [BINONLINE_DROPDTE], 
                    [BINONLINE_PICKDTE], 
                    [BINONLINE_WOMESSAGE], 
                    [BINONLINE_TOTAL], 
                    [BINONLINE_CC02TYPE], 
                    [BINONLINE_CC02NUMBER], 
                    [BINONLINE_CC02EXPMO], 
                    [BINONLINE_CC02EXPYE], 
                    [BINONLINE_CC02CVV2], 
                    [BINONLINE_CC02HFNAME], 
                    [BINONLINE_CC02HLNAME], 
                    [BINONLINE_RTRANID], 
                    [BINONLINE_ACODE], 
                    [BINONLINE_RCODE], 
                    [BINONLINE_RTEXT],
                    [BINONLINE_STATUS],
                    [BINONLINE_CUST],
                    [BINONLINE_SITE]
                )
                VALUES
                (
                    @BINONLINE_COMP, 
                    @BINONLINE_TIMESTAMP, 
                    @BINONLINE_EMAIL, 
                    @BINONLINE_FNAME, 
                    @BINONLINE_LNAME, 
                    @BINONLINE_COMPNAME, 
                    @BINONLINE_PHONE, 
                    @BINONLINE_ADD1, 
                    @BINONLINE_ADD2, 
                    @BINONLINE_CITY, 
                    @BINONLINE_STATE, 
                    @BINONLINE_PZIP, 
                    @BINONLINE_MAD1,
                    @BINONLINE_MAD2, 
                    @BINONLINE_MCIT, 
                    @BINONLINE_MSTA, 
                    @BINONLINE_MPZI, 
                    @BINONLINE_SITENOTE, 
                    @BINONLINE_LATT,
                    @BINONLINE_LONG, 
                    @BINONLINE_ZONE, 
                    @BINONLINE_PC02, 
                    @BINONLINE_PC03A, 
                    @BINONLINE_PC03U, 
                    @BINONLINE_PC04, 
                    @BINONLINE_QTY, 
                    @BINONLINE_DROPDTE, 
                    @BINONLINE_PICKDTE, 
                    @BINONLINE_WOMESSAGE, 
                    @BINONLINE_TOTAL, 
                    @BINONLINE_CC02TYPE, 
                    @BINONLINE_CC02NUMBER, 
                    @BINONLINE_CC02EXPMO, 
                    @BINONLINE_CC02EXPYE, 
                    @BINONLINE_CC02CVV2, 
                    @BINONLINE_CC02HFNAME, 
                    @BINONLINE_CC02HLNAME, 
                    @BINONLINE_RTRANID, 
                    @BINONLINE_ACODE, 
                    @BINONLINE_RCODE, 
                    @BINONLINE_RTEXT,
                    @BINONLINE_STATUS,
                    @BINONLINE_CUST,
                    @BINONLINE_SITE
                )
                
                SELECT SCOPE_IDENTITY()
                ";

                // Everything up to scope.Complete (the BINONLINE insert, the saved card record and
                // the authorization) runs under one ambient transaction; any exception before
                // Complete leaves the scope uncompleted, and System.Transactions rolls back the
                // enlisted work when the scope is disposed.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (var conn = db_Company.GetConnection())
                    {
                        using (SqlCommand cmd = new SqlCommand(strInsert, conn))
                        {
                            cmd.Parameters.AddWithValue("@BINONLINE_TIMESTAMP", now);
                            // Blank text values are stored as SQL NULL throughout, via
                            // SqlString.Null, instead of empty strings, except for the name, site
                            // name and CVV2 columns, which use "" in specific cases.
                            cmd.Parameters.AddWithValue("@BINONLINE_COMP", string.IsNullOrWhiteSpace(companyCode) ? SqlString.Null : companyCode);
                            cmd.Parameters.AddWithValue("@BINONLINE_EMAIL", string.IsNullOrWhiteSpace(email) ? SqlString.Null : email);
                            // Existing customers (logVisibility true) get empty first and last
                            // names on the order row, so the later CreateContact step, which only
                            // runs for new customers, is the only consumer of these names.
                            cmd.Parameters.AddWithValue("@BINONLINE_FNAME", logVisibility ? "" : string.IsNullOrWhiteSpace(firstName) ? SqlString.Null : firstName);
                            cmd.Parameters.AddWithValue("@BINONLINE_LNAME", logVisibility ? "" : string.IsNullOrWhiteSpace(lastName) ? SqlString.Null : lastName);
                            // An existing site stores an empty site name, so the receipt query's
                            // CASE falls back to the CM04 site name for it.
                            cmd.Parameters.AddWithValue("@BINONLINE_COMPNAME", siteNumber > 0 ? "" : string.IsNullOrWhiteSpace(siteName) ? SqlString.Null : siteName);
                            cmd.Parameters.AddWithValue("@BINONLINE_PHONE", string.IsNullOrWhiteSpace(phone) ? SqlString.Null : phone);
                            cmd.Parameters.AddWithValue("@BINONLINE_ADD1", string.IsNullOrWhiteSpace(address1) ? SqlString.Null : address1);
                            cmd.Parameters.AddWithValue("@BINONLINE_ADD2", string.IsNullOrWhiteSpace(address2) ? SqlString.Null : address2);
                            cmd.Parameters.AddWithValue("@BINONLINE_CITY", string.IsNullOrWhiteSpace(city) ? SqlString.Null : city);
                            cmd.Parameters.AddWithValue("@BINONLINE_STATE", string.IsNullOrWhiteSpace(state) ? SqlString.Null : state);
                            cmd.Parameters.AddWithValue("@BINONLINE_PZIP", string.IsNullOrWhiteSpace(pzip) ? SqlString.Null : pzip);
                            cmd.Parameters.AddWithValue("@BINONLINE_MAD1", string.IsNullOrWhiteSpace(mailingaddress1) ? SqlString.Null : mailingaddress1);
                            cmd.Parameters.AddWithValue("@BINONLINE_MAD2", string.IsNullOrWhiteSpace(mailingaddress2) ? SqlString.Null : mailingaddress2);
                            cmd.Parameters.AddWithValue("@BINONLINE_MCIT", string.IsNullOrWhiteSpace(mailingcity) ? SqlString.Null : mailingcity);
                            cmd.Parameters.AddWithValue("@BINONLINE_MSTA", string.IsNullOrWhiteSpace(mailingstate) ? SqlString.Null : mailingstate);
                            cmd.Parameters.AddWithValue("@BINONLINE_MPZI", string.IsNullOrWhiteSpace(mailingpzip) ? SqlString.Null : mailingpzip);
                            cmd.Parameters.AddWithValue("@BINONLINE_SITENOTE", string.IsNullOrEmpty(sitenote) ? SqlString.Null : sitenote);
                            cmd.Parameters.AddWithValue("@BINONLINE_LATT", latitude);
                            cmd.Parameters.AddWithValue("@BINONLINE_LONG", longitude);
                            cmd.Parameters.AddWithValue("@BINONLINE_ZONE", string.IsNullOrWhiteSpace(zone) ? SqlString.Null : zone);
                            cmd.Parameters.AddWithValue("@BINONLINE_PC02", serviceId);
                            cmd.Parameters.AddWithValue("@BINONLINE_PC03A", activityId_A);
                            cmd.Parameters.AddWithValue("@BINONLINE_PC03U", activityId_U);
                            // A null material id is stored as SQL NULL; later steps turn that back
                            // into null when the row is re-read and pass -1 to TxBinOnline.
                            cmd.Parameters.AddWithValue("@BINONLINE_PC04", materialId == null ? SqlInt32.Null : materialId.Value);
                            cmd.Parameters.AddWithValue("@BINONLINE_QTY", serviceQuantity);
                            cmd.Parameters.AddWithValue("@BINONLINE_DROPDTE", dropOffDate);
                            cmd.Parameters.AddWithValue("@BINONLINE_PICKDTE", pickupDate);
                            cmd.Parameters.AddWithValue("@BINONLINE_WOMESSAGE", string.IsNullOrWhiteSpace(workOrderMessage) ? SqlString.Null : workOrderMessage);
                            cmd.Parameters.AddWithValue("@BINONLINE_TOTAL", paymentAmount);
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02TYPE", string.IsNullOrWhiteSpace(cardType) ? SqlString.Null : cardType);
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02NUMBER",
                                string.IsNullOrWhiteSpace(cardNumber)
                                    ? SqlString.Null
                                    : CreditCard.EncodeCardNumber(cardNumber));
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02EXPMO", string.IsNullOrWhiteSpace(expirationMonth) ? SqlString.Null : expirationMonth);
                            // Only the last two characters of a four-digit year are stored: "2031"
                            // becomes "31". The full value is still passed to the card record
                            // below.
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02EXPYE", string.IsNullOrWhiteSpace(expirationYear) ? SqlString.Null : expirationYear.Substring(2));
                            // CVV2 is stored, through CreditCard.EncodeCardNumber, only when the
                            // company's StoreCVV2 setting is on; otherwise an empty string is
                            // written even when a CVV2 was supplied.
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02CVV2", string.IsNullOrWhiteSpace(cvv2) || !(new TxCompany(companyCode)).StoreCVV2 ? "" : CreditCard.EncodeCardNumber(cvv2));
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02HFNAME", string.IsNullOrWhiteSpace(paymentFirstName) ? SqlString.Null : paymentFirstName);
                            cmd.Parameters.AddWithValue("@BINONLINE_CC02HLNAME", string.IsNullOrWhiteSpace(paymentLastName) ? SqlString.Null : paymentLastName);
                            cmd.Parameters.AddWithValue("@BINONLINE_RTRANID", "");
                            cmd.Parameters.AddWithValue("@BINONLINE_ACODE", "");
                            cmd.Parameters.AddWithValue("@BINONLINE_RCODE", "");
                            cmd.Parameters.AddWithValue("@BINONLINE_RTEXT", "");
                            cmd.Parameters.AddWithValue("@BINONLINE_STATUS", 1);
                            cmd.Parameters.AddWithValue("@BINONLINE_CUST", customerNumber);
                            // A new site is stored as NULL; the existing site number is stored
                            // otherwise.
                            cmd.Parameters.AddWithValue("@BINONLINE_SITE", siteNumber < 1 ? SqlInt32.Null : siteNumber);
                            if (cmd.Connection.State != ConnectionState.Open)
                            {
                                cmd.Connection.Open();
                            }
                            try
                            {
                                // An insert failure is logged with its own message and rethrown
                                // unchanged, which leaves the transaction scope uncompleted.
                                data = cmd.ExecuteScalar();
                            }
                            catch (Exception ex)
                            {
                                ErrorLogger l = new ErrorLogger(ex);
                                l.Write("Online Bin Order Binonline Insert Failure.");
                                throw;
                            }

                            // SCOPE_IDENTITY comes back as a numeric value, and its string form
                            // must parse as an int to become the order id; otherwise a client
                            // fault ends the order.
                            if (!int.TryParse(data.ToString(), out binOrderId))
                            {
                                throw new SoapException("Invalid bin order.", SoapException.ClientFaultCode);
                            }
                        }
                    }
                    // Builds the card record for the customer, using site 0 for a new site, from
                    // the raw card values supplied by the caller rather than the encoded ones
                    // written to BINONLINE.
                    TxCreditCardInfo txccI = TxCreditCardInfo.CreateNewCreditCardInfo(customerNumber,
                        siteNumber > 0 ? siteNumber : 0, cardType, cardNumber, expirationMonth, expirationYear, cvv2, "S");

                    txccI.Active = false;
                    txccI.CVV2Data = cvv2;
                    txccI.FirstName = paymentFirstName;
                    txccI.LastName = paymentLastName;
                    // Country is "Canada" only when the billing state was found and its SY08 flag
                    // is false; an unknown or missing state defaults to "USA".
                    txccI.Country = billCanada != null && !(bool) billCanada ? "Canada" : "USA";
                    string emsg = "";
                    // New sites pass true as the extra argument to SaveCreditCardInfoWS; a false
                    // result carries its reason back through emsg and becomes a client fault,
                    // rolling back the BINONLINE insert.
                    var saveCC = siteNumber < 1 ? txccI.SaveCreditCardInfoWS(ref emsg, true) : txccI.SaveCreditCardInfoWS(ref emsg);
                    if (!saveCC)
                    {
                        throw new SoapException("Error - " + emsg, SoapException.ClientFaultCode);
                    }

                    #region do credit card transaction
                    try
                    {
                        // TxPETT supplies the accounting period; an open period for today is
                        // required before any charge is attempted.
                        TxPETT clsPett = new TxPETT();

                        int theOpenID = clsPett.GetOpenPeriodId(DateTime.Today);

                        // A period id of 0 means no open period covers today, and the order stops
                        // before authorization.
                        if (theOpenID == 0) throw new SoapException("Error - A current accounting period is required!", SoapException.ClientFaultCode);

                        DataView dvPaymentTypes = db_Company.GetDataView("SELECT * FROM CD21", "CD21");

                        // DataView.Find needs Sort to be set; sorting CD21 by CD21_CODE lets the
                        // card type be looked up as a payment type code.
                        dvPaymentTypes.Sort = "CD21_CODE";

                        TxCharge clsCC = null;

                        try
                        {
                            clsCC = new TxCharge();
                        }
                        catch (Exception exc)
                        {
                            throw new SoapException("Error - Loading IBizPay.dll - Details " + exc.Source + " " +
                                                    exc.Message, SoapException.ClientFaultCode);
                        }

                        // Find returns the row index or -1; a card type with no matching CD21 code
                        // is rejected with its own fault instead of being authorized.
                        int drCount = dvPaymentTypes.Find(txccI.CardType);

                        if (drCount >= 0)
                        {
                            List<TxCharge.Invoice> txci = new List<TxCharge.Invoice>();

                            // The whole payment amount goes on one invoice line with a fixed
                            // invoice key string and a second amount of 0.00.
                            txci.Add(new TxCharge.Invoice(" O A      ", paymentAmount, 0.00m));

                            // Authorize fills onlineCompComment through ref, which is later parsed
                            // for the authorization code and transaction id; a failed
                            // authorization ends the order with the processor's error message.
                            if (!clsCC.Authorize(txccI, txci, "", ref onlineCompComment))
                                throw new SoapException("Error - " + clsCC.ErrorMessage, SoapException.ClientFaultCode);
                            // The processor's log id is kept for the BINONLINE update, the work
                            // order and the returned value.
                            logId = clsCC.LogID;
                        }
                        else
                        {
                            throw new SoapException("Error - Credit card type is not associated with a payment type!", SoapException.ClientFaultCode);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    #endregion
                    // Reached only after insert, card save and authorization have all succeeded,
                    // so the BINONLINE row and card record are committed together with a
                    // successful charge.
                    scope.Complete();
                }
            }

            // The second phase runs outside the transaction scope; for card orders, failures here
            // are logged but not rethrown, since the charge has already been committed.
            try
            {
                string rtranId = "";
                string acode = "";
                if (!string.IsNullOrWhiteSpace(cardNumber))
                {
                    // Moves the committed order from its initial status to CardAccepted before any
                    // company records are created, so a later failure leaves the row at this
                    // status.
                    db_Data.ExecuteSqlNonQuery("UPDATE BINONLINE SET BINONLINE_STATUS = " + (int)TxBinOnline.OnlineStatus.CardAccepted + " WHERE BINONLINE_ID = " + binOrderId);
                    // get trasaction Id
                    MatchCollection collection = Regex.Matches(onlineCompComment, @"^(\S*)( \(TransactionID: ){1}(\S*)(\)){1}$");
                    // The pattern expects the comment to be exactly "code (TransactionID: id)"
                    // with no spaces in either part: "AB12 (TransactionID: 9876)" yields
                    // authorization code "AB12" in group 1 and transaction id "9876" in group 3.
                    // Any other shape skips this update and leaves those columns empty.
                    if (collection.Count > 0)
                    {
                        string transactionId = "";
                        string authorizationCode = "";
                        if (collection[0].Groups.Count > 1)
                        {
                            authorizationCode = collection[0].Groups[1].Value;
                        }
                        if (collection[0].Groups.Count > 3)
                        {
                            transactionId = collection[0].Groups[3].Value;
                        }
                        // Writes the processor's log id, transaction id and authorization code
                        // onto the order row, clearing the response code and text, through a
                        // separate data-database connection.
                        string update =
                            @"UPDATE 
                            BINONLINE 
                        SET
                            BINONLINE_CCLOGID = @BINONLINE_CCLOGID,
                            BINONLINE_RTRANID = @BINONLINE_RTRANID, 
                            BINONLINE_ACODE = @BINONLINE_ACODE, 
                            BINONLINE_RCODE = @BINONLINE_RCODE, 
                            BINONLINE_RTEXT = @BINONLINE_RTEXT
                        WHERE 
                            BINONLINE_ID = @BINONLINE_ID";
                        using (var cnBinOnline = new SqlConnection(db_Data.strConnect))
                        {
                            using (var cmd = new SqlCommand(update, cnBinOnline))
                            {
                                cmd.Parameters.AddWithValue("@BINONLINE_CCLOGID", logId);
                                cmd.Parameters.AddWithValue("@BINONLINE_RTRANID", transactionId);
                                cmd.Parameters.AddWithValue("@BINONLINE_ACODE", authorizationCode);
                                cmd.Parameters.AddWithValue("@BINONLINE_RCODE", "");
                                cmd.Parameters.AddWithValue("@BINONLINE_RTEXT", "");
                                cmd.Parameters.AddWithValue("@BINONLINE_ID", binOrderId);
                                cmd.Connection.Open();
                                cmd.ExecuteScalar();
                            }
                        }
                    }

                    // get the record form bin online 
                    DataView dv = db_Data.GetDataView("SELECT * FROM BINONLINE WHERE BINONLINE_ID = " + binOrderId, "BINORDER");
                    // The order is re-read and every local parameter is overwritten with the
                    // stored values, so the batch below uses the normalized postal codes, stripped
                    // phone, blanked names for existing customers, the encoded card number and the
                    // authorization values written just above.
                    now = (DateTime)dv[0]["BINONLINE_TIMESTAMP"];
                    companyCode = dv[0]["BINONLINE_COMP"].ToString();
                    email = dv[0]["BINONLINE_EMAIL"].ToString();
                    firstName = dv[0]["BINONLINE_FNAME"].ToString();
                    lastName = dv[0]["BINONLINE_LNAME"].ToString();
                    siteName = dv[0]["BINONLINE_COMPNAME"].ToString();
                    phone = dv[0]["BINONLINE_PHONE"].ToString();
                    address1 = dv[0]["BINONLINE_ADD1"].ToString();
                    address2 = dv[0]["BINONLINE_ADD2"].ToString();
                    city = dv[0]["BINONLINE_CITY"].ToString();
                    state = dv[0]["BINONLINE_STATE"].ToString();
                    pzip = dv[0]["BINONLINE_PZIP"].ToString();
                    mailingaddress1 = dv[0]["BINONLINE_MAD1"].ToString();
                    mailingaddress2 = dv[0]["BINONLINE_MAD2"].ToString();
                    mailingcity = dv[0]["BINONLINE_MCIT"].ToString();
                    mailingstate = dv[0]["BINONLINE_MSTA"].ToString();
                    mailingpzip = dv[0]["BINONLINE_MPZI"].ToString();
                    sitenote = dv[0]["BINONLINE_SITENOTE"].ToString();
                    latitude = Double.Parse(dv[0]["BINONLINE_LATT"].ToString());
                    longitude = Double.Parse(dv[0]["BINONLINE_LONG"].ToString());
                    zone = dv[0]["BINONLINE_ZONE"].ToString();
                    serviceId = (int)dv[0]["BINONLINE_PC02"];
                    activityId_A = (int)dv[0]["BINONLINE_PC03A"];
                    activityId_U = (int)dv[0]["BINONLINE_PC03U"];
                    materialId = string.IsNullOrWhiteSpace(dv[0]["BINONLINE_PC04"].ToString()) ? (int?)null : (int)dv[0]["BINONLINE_PC04"];
                    serviceQuantity = (int)dv[0]["BINONLINE_QTY"];
                    dropOffDate = (DateTime)dv[0]["BINONLINE_DROPDTE"];
                    pickupDate = (DateTime)dv[0]["BINONLINE_PICKDTE"];
                    workOrderMessage = dv[0]["BINONLINE_WOMESSAGE"].ToString();
                    paymentAmount = (decimal)dv[0]["BINONLINE_TOTAL"];
                    cardType = dv[0]["BINONLINE_CC02TYPE"].ToString();
                    // From here cardNumber holds the encoded BINONLINE_CC02NUMBER value, and that
                    // is what CreateOAPayment receives.
                    cardNumber = dv[0]["BINONLINE_CC02NUMBER"].ToString();
                    rtranId = dv[0]["BINONLINE_RTRANID"].ToString();
                    acode = dv[0]["BINONLINE_ACODE"].ToString();
                }
                // The generated statements are wrapped in one named T-SQL transaction with
                // TRY/CATCH, so the site, contact, service, rate, charge, work order and payment
                // statements commit together or roll back together, and THROW sends the original
                // error back to ExecuteSqlNonQuery.
                string transactionBegin = @"BEGIN TRY
	                BEGIN TRANSACTION binOrder
		              ";
                string transactionEnd = @" 
                COMMIT TRANSACTION binOrder
                END TRY
                BEGIN CATCH
                    IF @@TRANCOUNT > 0
                        ROLLBACK TRANSACTION binOrder;
	                
                    THROW;
                END CATCH";

                // An existing site selects the three-argument TxBinOnline constructor; a new site
                // uses the customer-only one, and CreateSite is then added to the batch.
                var o = siteNumber > 0
                    ? new TxBinOnline(companyCode, customerNumber, siteNumber)
                    : new TxBinOnline(companyCode, customerNumber);

                // Order of the appended statements matters: the site and contact come first, then
                // the service, its rates, charges and work order, and finally the payment and the
                // BINONLINE status update, all inside the single batch.
                var sql = new StringBuilder();
                sql.AppendLine(transactionBegin);

                // create the new site if it is a new site
                if (siteNumber < 1)
                {
                    // Coordinates are passed as strings from double.ToString in the server's
                    // current culture.
                    sql.AppendLine(o.CreateSite(siteName, address1, address2, city, state, pzip, mailingaddress1,
                        mailingaddress2, mailingcity, mailingstate, mailingpzip, phone, sitenote,
                        latitude.ToString(),
                        longitude.ToString(), zone));
                }

                // update the credit card is and auth code
                if (!string.IsNullOrWhiteSpace(cardNumber) && siteNumber < 1)
                {
                    // Runs only for card orders on a new site, passing the transaction id and
                    // authorization code re-read from BINONLINE.
                    sql.AppendLine(o.UpdateCreditCardInfo(rtranId, acode));
                }

                // create new conatct if we have a new customer
                if (!logVisibility)
                {
                    // New customers (logVisibility false) get a contact built from the order's
                    // name, phone and email; existing customers are left as they are.
                    sql.AppendLine(o.CreateContact(firstName, lastName, phone,email));
                }
                // create the work order recond
                sql.AppendLine(o.CreateService(serviceId, dropOffDate.ToShortDateString(), pickupDate.ToShortDateString(), materialId == null ? -1 : materialId.Value));
                // create the rate record
                sql.AppendLine(o.CreateRates(activityId_A, activityId_U, materialId == null ? -1 : materialId.Value,now));
                // create the Surcharge Exemptions
                if (siteNumber < 1)
                {
                    // Surcharge exemptions for the zone are added only when the site is new.
                    sql.AppendLine(o.CreateSurchargeExemptions(zone));
                }

                // create the demuarage charge
                sql.AppendLine(o.CreateDemurrageCharge(serviceId, dropOffDate.ToShortDateString(), pickupDate.ToShortDateString()));

                //create the work order
                sql.AppendLine(o.CreateWO(activityId_A, activityId_U, dropOffDate.ToShortDateString(), pickupDate.ToShortDateString(), serviceQuantity.ToString(), now, workOrderMessage,logId));
                // create payment record if we credit card info
                if (!string.IsNullOrWhiteSpace(cardNumber))
                {
                    // Card orders also get an payment record for the full amount with the stored
                    // authorization code and transaction id, followed by marking the BINONLINE row
                    // Processed with the processor's log id.
                    sql.AppendLine(o.CreateOAPayment(cardNumber, paymentAmount.ToString(), cardType, now,acode,rtranId));

                    // Being inside the batch, the Processed status is committed only if every
                    // earlier statement succeeded; otherwise the row keeps the CardAccepted status
                    // set earlier.
                    sql.AppendLine(o.UpdateBinonlineTable(binOrderId, logId, TxBinOnline.OnlineStatus.Processed));
                }
                sql.AppendLine(transactionEnd);

                // The whole batch is sent in one call through db_Company, so the statements run
                // against the company database.
                db_Company.ExecuteSqlNonQuery(sql.ToString());

            }
            catch (Exception ex)
            {
                // Any failure in this phase, including the status update, the re-read or the
                // batch, is logged under one message before deciding whether to rethrow.
                ErrorLogger l = new ErrorLogger(ex);
                l.Write("Online Bin Order Site Creation Failure.");
                // if we charged, let it process in the back ground
                if (string.IsNullOrWhiteSpace(cardNumber))
                {
                    // Only orders without a card rethrow; a card order returns its BINONLINE id
                    // despite the failure, leaving the row at the status it last reached.
                    throw;
                }
            }
            // Returns the BINONLINE id for card orders and -1 for orders without a card, because
            // no BINONLINE row is inserted on that path.
            return binOrderId;
        }
    }
}
