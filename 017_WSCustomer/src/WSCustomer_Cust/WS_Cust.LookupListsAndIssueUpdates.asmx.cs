/*
 * Exposes SOAP web methods on the WS_Cust partial class that return per-company lookup tables and
 * route-call listings, and that pass issue and disposal-ticket requests on to other methods of the
 * class. Each method that queries on its own first calls IsAuthorized and returns null if that
 * fails. It then hands the company code to InitalizeCompDB and runs its SQL through db_Company,
 * returning the DataTable behind the resulting view. Most lookups read every column of one code
 * table. GetSurCharges joins each surcharge to its currently effective rates, and GetRoutedCalls
 * builds a filtered, formatted list of route calls for one customer account. The remaining methods
 * are thin wrappers whose results come entirely from the methods they call.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Linq;
using TxWebService;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebService.TxWebBase.TxWebBase
    {

        /// <summary>
        /// Returns every row and column of cd08 for the given company with no WHERE clause, so
        /// inactive codes come back alongside active ones. The columns returned follow the table
        /// itself rather than the list in the description text, so callers should read fields by
        /// name.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Currencies defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Currencies
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD08_CODE</term><description>Currency Code</description></item> 
        <item><term>CD08_DESC</term><description>Currency Description</description></item> 
        <item><term>CD08_ACTIVE</term><description>Currency Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetCurrencies(string sLoginComp)
        {
            // A refused call yields null rather than an empty table, so callers must test for null
            // before reading rows.
            if (!IsAuthorized("~~"))
                return null;

            // InitalizeCompDB receives sLoginComp before db_Company is queried; every direct-query
            // method in this file keeps this guard, setup, query order.
            InitalizeCompDB(sLoginComp);

            // The table name is passed as the second argument, and only the DataTable underlying
            // the returned view is handed back to the caller.
            return db_Company.GetDataView("select * from cd08", "cd08").Table;
        }

        /// <summary>
        /// Uses the same guard, company setup and select-all steps as GetCurrencies, applied to
        /// cd12.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Change Reasons defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Change Reasons
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD12_CODE</term><description>Change Reason Code</description></item> 
        <item><term>CD12_DESC</term><description>Change Reason Description</description></item> 
        <item><term>CD12_ACTIVE</term><description>Change Reason Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetChangeReasons(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // There is no ORDER BY, so row order is whatever the database returns; sort on the
            // client if display order matters.
            return db_Company.GetDataView("select * from cd12", "cd12").Table;
        }

        /// <summary>
        /// Returns the broker list from BK01 in full, with all of its columns and both active and
        /// inactive rows, using the same steps as the code-table lookups.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Brokers defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Brokers 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>BK01_ID</term><description>Broker ID</description></item> 
        <item><term>BK01_NAME</term><description>Broker name</description></item> 
        <item><term>BK01_HID</term><description>Header ID</description></item> 
        <item><term>BK01_HNAME</term><description>Header name</description></item> 
        <item><term>BK01_CLASSNAME</term><description>Class name</description></item> 
        <item><term>BK01_ACTIVE</term><description>Broker Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetBrokers(string sLoginComp)
        {
            // Returning here skips InitalizeCompDB, so an unauthorized call never reaches the
            // company database.
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // Changing this to a column list would change the schema of the returned DataTable
            // that callers see.
            return db_Company.GetDataView("select * from BK01", "BK01").Table;
        }

        /// <summary>
        /// Reads exemption reasons from CD31 unfiltered. The result has the same shape and
        /// null-on-refusal behaviour as the other lookups.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Exemption Reasons defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Exemption Reasons
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD31_CODE</term><description>Exemption Reason Code</description></item> 
        <item><term>CD31_DESC</term><description>Exemption Reason Description</description></item> 
        <item><term>CD31_ACTIVE</term><description>Exemption Reason Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetExemptionReasons(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // Every row of CD31 is returned, whatever its active flag, so filtering inactive
            // reasons is left to the caller.
            return db_Company.GetDataView("select * from CD31", "CD31").Table;
        }

        /// <summary>
        /// Reads competitor codes from CD29 with the same authorize, set up, select-all sequence.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Competitors defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Competitors 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD29_CODE</term><description>Competitor Code</description></item> 
        <item><term>CD29_DESC</term><description>Competitor Description</description></item> 
        <item><term>CD29_ACTIVE</term><description>Competitor Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetCompetitors(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // Each call runs a fresh query with no caching in this method, so edits to CD29 show
            // up on the next call.
            return db_Company.GetDataView("select * from CD29", "CD29").Table;
        }


        /// <summary>
        /// Returns invoice actions from CD35. Its rows carry an extra column beyond code,
        /// description and active flag, and that column comes through unchanged because of select
        /// *.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Invoice Actions defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Invoice Actions
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD35_CODE</term><description>Invoice Action Code</description></item> 
        <item><term>CD35_DESC</term><description>Invoice Action Description</description></item> 
        <item><term>CD35_ACTIVE</term><description>Invoice Action Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        <item><term>CD35_ATCHTICK</term><description>Attach Disposal Tickets to Invoice ['0' = False, '1' = True]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetInvoiceActions(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // Unfiltered select of CD35, named CD35 in the returned table.
            return db_Company.GetDataView("select * from CD35", "CD35").Table;
        }

        /// <summary>
        /// Returns price classes from pc01, following the same steps as the other lookups in this
        /// file.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get DefaultPrice Classes defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of DefaultPrice Classes
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>PC01_ID</term><description>DefaultPrice Class Code</description></item> 
        <item><term>PC01_NAME</term><description>DefaultPrice Class Description</description></item> 
        <item><term>PC01_ACTIVE</term><description>DefaultPrice Class Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetDefaultPriceClasses(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // All pc01 rows are returned, so the caller decides which classes to offer based on
            // their active flag.
            return db_Company.GetDataView("select * from pc01", "pc01").Table;
        }

        /// <summary>
        /// Lists every surcharge in SP01 together with the SP04 rate rows currently in force for
        /// it. A surcharge with no current rate still appears once, with null SP04 columns. One
        /// with current rates for several customer or site combinations appears once per
        /// combination, so SP01_ID is not unique in the result.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Surcharge List
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Surcharge
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SP01_ID</term><description>Surcharge ID</description></item> 
        <item><term>SP01_NAME</term><description>Surcharge Description</description></item> 
        <item><term>SP01_ACTIVE</term><description>Surcharge Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        <item><term>SP01_SORD</term><description>Surcharge Type</description></item> 
        <item><term>SP01_UOM</term><description>UOM</description></item> 
        <item><term>SP01_MULTIPLY</term><description>Multiply by</description></item>  
        <item><term>SP01_CODE</term><description>Miscellaneous Transaction Surcharge</description></item> 
        <item><term>SP01_DEFA</term><description>Default surcharge</description></item> 
        <item><term>SP01_MAXA</term><description>Max Amount</description></item> 
        <item><term>SP01_ZERO</term><description>Charge on $0 transactions</description></item> 
        <item><term>SP01_MINA</term><description>Mim Amount</description></item> 
        <item><term>SP01_MULTDB</term><description>Multiply by Disposal QTY/Billing QTY(0 or null for Disposal QTY, 1 for Billing QTY)</description></item>
        <item><term>SP01_MATUOM</term>Material UOM<description></description></item> 
        <item><term>SP01_PAPER</term><description>Paper Invoice</description></item> 
        <item><term>SP04_CUST</term><description>Customer for Surcharge Rate</description></item> 
        <item><term>SP04_SITE</term><description>Site for Surcharge Rate</description></item> 
        <item><term>SP04_EFFD</term><description>Surcharge Effective Date</description></item> 
        <item><term>SP04_RATE</term><description>Surcharge Rate</description></item> 
        <item><term>SP04_RATETYPE</term><description>Surcharge Rate Type</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetSurCharges(string sLoginComp)
        {
            // Authorization and company setup come first here as well, ahead of the joined query.
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // The innermost query finds, for each link, customer and site, the latest SP04_EFFD on
            // or before the database server's current time. isnull(...,0) lets a null customer or
            // site match another null, so general rates with no customer or site are grouped and
            // joined as well. Joining SP04 back on that date and keeping only matched rows leaves
            // just the current rate row for each group. Example: a link with two past-dated rates
            // and one future-dated rate keeps only the later of the two past ones.
            return db_Company.GetDataView(@"select SP01_ID,SP01_NAME,SP01_SORD,SP01_UOM,SP01_MULTIPLY,SP01_CODE,SP01_DEFA,SP01_MAXA,SP01_ZERO,SP01_ACTIVE,SP01_MINA,SP01_MULTDB,SP01_MATUOM,SP01_PAPER,SP04_1.SP04_CUST,SP04_1.SP04_SITE,SP04_1.SP04_EFFD,SP04_1.SP04_RATE,SP04_1.SP04_RATETYPE from SP01
                                left outer join 
                                (
	                                Select SP04.* from SP04
	                                left outer  join 
	                                (
		                                Select SP04_LINK, SP04_CUST, SP04_SITE, max(SP04_EFFD) as EFFD from SP04
		                                where SP04_EFFD<=GetDate()
		                                group by SP04_LINK, SP04_CUST, SP04_SITE
	                                ) SP04_2 on  SP04.SP04_LINK=SP04_2.SP04_LINK and isnull(SP04.SP04_CUST,0)=isnull(SP04_2.SP04_CUST,0) and isnull(SP04.SP04_SITE,0)=isnull(SP04_2.SP04_SITE,0) and SP04.SP04_EFFD=SP04_2.EFFD
	                                where SP04_2.SP04_LINK is not null
                                )SP04_1 on SP04_1.SP04_LINK=SP01_ID", "SP01").Table;
        }



        /// <summary>
        /// Reads collection agents from CD52 with the same guard, company setup and select-all
        /// steps.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Collection Agents defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Collection Agents 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD52_CODE</term><description>Collection Agent Code</description></item> 
        <item><term>CD52_DESC</term><description>Collection Agent Description</description></item> 
        <item><term>CD52_ACTIVE</term><description>Collection Agent Activity Flag ['0' = Inactive, '1' = Active]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetCollectionAgents(string sLoginComp)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // No filter is applied, so every CD52 row is returned whatever its active flag.
            return db_Company.GetDataView("select * from CD52", "CD52").Table;
        }

        /// <summary>
        /// Does no authorization or company setup of its own; its whole result comes from
        /// GetStopReasonCode in the same class.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Stop Reasons defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Stop Reason Codes 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD03_DESC</term><description>Description</description></item> 
        <item><term>CD03_STOPBILL</term><description>Stop Billing  ['0' = Continue Billing, '1' = Stop Billing]</description></item> 
        <item><term>CD03_NONPAY</term><description>Non Payment Exception  ['0' = No Exception, '1' = Exception]</description></item> 
        <item><term>CD03_CREDIT</term><description>Credit Advance Billing  ['0' = Do not Credit, '1' = Credit Advanced Billing]</description></item> 
        <item><term>CD03_ACTIVE</term><description>Active ['0' = Inactive , '1' = Active ]</description></item> 
        <item><term>CD03_REMOVE</term><description>Remove from Route ['0' = Do Not Remove, '1' = Remove]</description></item> 
        <item><term>CD03_LOST</term><description>Lost to Competitor ['0' = Do Not Prompt, '1' = Prompt for Competitor]</description></item> 
        <item><term>CD03_SEASONAL</term><description>Seasonal ['0' = Non-Seasonal, '1' = Seasonal]</description></item> 
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetStopReasonComb(string sLoginComp)
        {
            // Whatever GetStopReasonCode returns, null included, passes through unchanged.
            return GetStopReasonCode(sLoginComp);
        }



        /// <summary>
        /// Delegates entirely to GetIssueUrgencyComb and performs no checks itself.
        /// </summary>
        [WebMethod(Description = @" 
        <summary>
        Get Issue Urgencies defined in Code Maintenance
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <returns>Returns listing of Urgency Codes
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CD19_CODE </term><description>Urgency Code [2 characters]</description></item>
        <item><term>CD19_DESC</term><description>Description</description></item>
        <item><term>CD19_ACTIVE</term><description>Active ['0' = Inactive , '1' = Active ]</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetIssueUrgency(string sLoginComp)
        {
            // Passes sLoginComp through as given and returns the callee's table unchanged.
            return GetIssueUrgencyComb(sLoginComp);
        }


        /// <summary>
        /// Forwards all twelve arguments to UpdateIssue, and the success flag comes from there. The
        /// date and route values stay strings at this point, so any parsing or validation happens
        /// in the callee.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Update Customer Issue by Issue Number for specified Company
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sIssueNumber'>Issue Number</param>
        <param name='sIssueType'>Issue Type</param>
        <param name='sUrgency'>Urgency Code [2 characters]</param>
        <param name='sContact'>Caller Name</param>
        <param name='sPhone'>Phone</param>
        <param name='sPromiseDate'>Promise Date</param>
        <param name='sSubject'>Subject</param>
        <param name='sDetail'>Detail</param>
        <param name='sServiceDate'>Service Date</param>
        <param name='sRoute'>Route Number [4 digits]</param>
        <param name='sAssignUser'>Assign User [10 character User ID]</param>
        <returns>Success Flag</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool UpdateIssueByComp(string sLoginComp, string sIssueNumber, string sIssueType, string sUrgency, string sContact, string sPhone, string sPromiseDate, string sSubject, string sDetail, string sServiceDate, string sRoute, string sAssignUser)
        {
            // Arguments are passed by position, so their order here must match UpdateIssue's
            // parameter list exactly.
            return UpdateIssue(sLoginComp, sIssueNumber, sIssueType, sUrgency, sContact, sPhone, sPromiseDate, sSubject, sDetail, sServiceDate, sRoute, sAssignUser);
        }

        /// <summary>
        /// Forwards to ResolveIssueByUser with sUser as the closing user and the sReopen flag
        /// passed through as text.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Resolve Issue
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sIssueNumber'>Issue Number</param>
        <param name='sUser'>Closed By [10 character User ID]</param>
        <param name='sReopen'>Reopen  ['0' = Leave Closed, '1' = Reopen Issue]</param>
        <returns>Success Flag</returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public bool ResolveIssue(string sLoginComp, string sIssueNumber, string sUser, string sReopen)
        {
            // No checks are done here, so the returned flag reflects only what ResolveIssueByUser
            // decides.
            return ResolveIssueByUser(sLoginComp, sIssueNumber, sUser, sReopen);
        }

        /// <summary>
        /// Delegates to GetDisposalTicketAverageWeight, passing the start and end dates as strings
        /// without parsing them here.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Average Disposal Ticket Weight based on specified parameters
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <param name='sdate'>Start Date</param>
        <param name='edate'>End Date</param>
        <returns>Returns Average Disposal Ticket Weight based on specified parameters
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CUST No.</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>SERV.</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>DISPOSAL AMT.</term><description>Total Disposal Amount in Tons [E.g. 123.46TN]</description></item>
        <item><term>TOTAL TICKETS</term><description>Number of Tickets</description></item>
        <item><term>AVG. WEIGHT</term><description>Average Weight in Tons [E.g. 123.46TN]</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetDisposalTicketAverageWeightForComp(string sLoginComp, string sLoginUser, string sCust, string sSite, string sServ, string sdate, string edate)
        {
            // Returns the callee's table, or null, unchanged; the formatted columns in the
            // description are produced there.
            return GetDisposalTicketAverageWeight(sLoginComp, sLoginUser, sCust, sSite, sServ, sdate, edate);
        }

        /// <summary>
        /// Builds a route-call listing for one customer, optionally narrowed to a site and then a
        /// service, where "0" means no narrowing at that level. It returns null if authorization
        /// fails or any number that is needed does not parse.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
        Get Routed Calls for specified Customer Account
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sServ'>Service Number [3 digits, unpadded]</param>
        <returns>Returns listing of Routed Calls for specified Customer Account
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>SERVICE</term><description>Routed  [Max 3 characters]</description></item>
        <item><term>SIZE</term><description>Service Size and Unit of Measure [E.g. 20 YD]</description></item>
        <item><term>TYPE</term><description>Route Type</description></item>
        <item><term>FIRSTDAY</term><description>Day of Week [E.g. 1 = Monday, 2 = Tuesday etc.]</description></item>
        <item><term>ROUTE</term><description>Route Number and Description</description></item>
        <item><term>RM02_SEQU</term><description>Sequence</description></item>
        <item><term>ACTIVITY</term><description>Activity Description</description></item>
        <item><term>QUANTITY</term><description>Quantity</description></item>
        <item><term>RM02_NUMB</term><description>Route Number [4 digits]</description></item>
        <item><term>CALLID</term><description>MELTEREN Internal Reference</description></item>
        <item><term>WEEKCODE_DESC</term><description>Week Code Descriprion</description></item>
        <item><term>RM05_TIM2</term><description>End Time</description></item>
        <item><term>RM18_DATE</term><description>Unsequence Date</description></item>
        <item><term>STATUS</term><description>MELTEREN Internal Reference</description></item>
        <item><term>SITESERV</term><description>Site Number and Service Number [E.g. 1111-222]</description></item>
        <item><term>ROUTED</term><description>Routed  ['0' = Not Routed, '1' = Routed]</description></item>
        <item><term>DAY</term><description>Day of Week Description</description></item>
        <item><term>SEQUENCE</term><description>Sequence Number [E.g. '1.0', '2.1','Unsequenced', etc.]</description></item>
        <item><term>CALLNUMB</term><description>MELTEREN Internal Reference</description></item>
        </list></returns>")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable GetRoutedCalls(string sLoginComp, string sCust, string sSite, string sServ)
        {

            // The guard runs before any parsing, so a refused caller gets null even when the
            // account numbers are valid.
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // lSite and lServ start at 0 because their parses can be skipped, and C# requires them
            // to be definitely assigned; lCust is always set by TryParse as an out argument.
            long lCust, lSite = 0, lServ = 0;
            // Short-circuit evaluation decides what gets parsed: sCust always, sSite only when it
            // is not "0", and sServ only when neither sSite nor sServ is "0". For sCust "123",
            // sSite "0" and sServ "abc", the service text is never examined and the call goes
            // ahead. A failed parse, including one on a null string, returns null.
            if (!long.TryParse(sCust, out lCust)
                || (sSite != "0" && !long.TryParse(sSite, out lSite))
                || (sSite != "0" && sServ != "0" && !long.TryParse(sServ, out lServ)))
                return null;

            // The outer select adds display columns over the inner result. SITESERV joins site and
            // service with a hyphen, so site 12 and service 3 give '12-3'. ROUTED is fixed at 1,
            // and DAY names FIRSTDAY values 1 to 7 and is empty otherwise. SEQUENCE shows
            // RM02_SEQU as text unless an RM18 date exists, in which case it reads 'Unsequenced'.
            // CALLNUMB repeats RM02_SEQU.
            string sSQL = "";

            // sWhere is placed inside the inner query, just before its closing parenthesis, so it
            // can use the original RM02 column names rather than the outer aliases.
            string sWhere = "";

            // The filter narrows from customer to site to service. The tests compare the raw text
            // with "0", so sSite "00" parses to 0 and produces RM02_SITE=0 rather than a
            // customer-wide filter. Only the parsed long values are written into the SQL text.
            if (sSite == "0")
                sWhere = " WHERE RM02_CUST=" + lCust + " ";
            else if (sServ == "0")
                sWhere = "WHERE RM02_CUST=" + lCust + " AND RM02_SITE=" + lSite;
            else
                sWhere = "WHERE RM02_CUST=" + lCust + " AND RM02_SITE=" + lSite + " AND RM02_SERV=" + lServ;


            // The inner query yields one row for each RM02 record of the account. Its lookup
            // tables are joined with LEFT OUTER JOIN, so a missing lookup row leaves nulls instead
            // of dropping the call. A call with several RM18 rows appears once for each of them.
            // FIRSTDAY is the first character of the route number padded to four characters, and
            // ROUTE pairs the last three digits with the route description. Route 3105 gives
            // FIRSTDAY '3', DAY 'Wednesday' and ROUTE '105 - ' followed by the description.
            sSQL = "SELECT *, cast(SITE as varchar)+'-'+cast(SERVICE as Varchar) as SITESERV, 1 AS ROUTED, " +
                         "DAY = case when FIRSTDAY = 1 then 'Monday' " +
                         "when FIRSTDAY = 2 then 'Tuesday' " +
                         "when FIRSTDAY = 3 then 'Wednesday' " +
                         "when FIRSTDAY = 4 then 'Thursday' " +
                         "when FIRSTDAY = 5 then 'Friday' " +
                         "when FIRSTDAY = 6 then 'Saturday' " +
                         "when FIRSTDAY = 7 then 'Sunday' else '' end, " +
                         " SEQUENCE = case when RM18_date is null then convert(varchar,rm02_SEQU) else 'Unsequenced' end, " +
                         "RM02_SEQU  as CALLNUMB from ( " +
                            "SELECT RM02_SITE AS SITE, RM02_SERV AS SERVICE, " +
                            "CAST(CM05_SIZE AS VARCHAR(8))+' '+ CM05_UOM AS SIZE, " +
                            "CD05_DESC AS TYPE, LEFT(STR(RM02_NUMB,4),1) AS FIRSTDAY, " +
                            "RIGHT(STR(RM02_NUMB),3)+' - '+RM01_DESC AS ROUTE, RM02_SEQU," +
                            "CM12_DESC AS ACTIVITY, RM02_QTY AS QUANTITY, RM02_NUMB, " +
                            "RM02_ID AS CALLID, WEEKCODE_DESC, '' AS RM05_TIM2, " +
                            "RM18_DATE, 0 AS STATUS " +
                            "FROM RM02 " +
                            "LEFT OUTER JOIN RM01 " +
                            "ON RM01_NUMB=RM02_NUMB " +
                            "LEFT OUTER JOIN CM05 " +
                            "ON CM05_CUST = RM02_CUST AND CM05_SITE = RM02_SITE AND CM05_SERV = RM02_SERV " +
                            "LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE " +
                            "ON CM05_WEEK = WEEKCODE_CODE " +
                            "LEFT OUTER JOIN CD05 " +
                            "ON CM05_TYPE = CD05_CODE " +
                            "LEFT OUTER JOIN CM12 " +
                            "ON CM12_CODE = RM02_ACTV " +
                            "LEFT OUTER JOIN RM18 " +
                            "ON RM18_LINK = RM02_ID " +
                            sWhere + ") temp";
            // The constant columns RM05_TIM2 (empty text) and STATUS (0) give every row the same
            // fixed column set, whatever the data.
            DataTable dtTickets;

            // The result table is named RM02. With no ORDER BY, rows come back in whatever order
            // the database produces them.
            dtTickets = db_Company.GetDataView(sSQL.ToString(), "RM02").Table;

            // A null from this method comes only from the authorization or parse checks above;
            // otherwise the query's table is returned as it is.
            return dtTickets;
        }
    }
}
