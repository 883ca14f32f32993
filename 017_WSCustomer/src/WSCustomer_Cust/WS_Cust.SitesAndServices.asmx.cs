/*
 * Serves SOAP web methods that read a customer's sites and services from a company database. Both
 * site endpoints feed into one private GetSites overload. It checks authorization, selects the
 * company database, and turns the string flags and customer number into a WHERE clause. It then
 * returns the matching rows, plus computed columns, as a DataTable. The service endpoints parse or
 * forward their string arguments to GetServices and to the four-argument GetServiceListWithDate.
 * Every public method takes the company code first and binds the incoming "token" SOAP header
 * before it runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService;
using TxWebService.TxWebBase;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebBase
    {
        /// <summary>
        /// Two-argument site endpoint that leaves out closed and suspended sites, judged against
        /// the database clock. The Description text appears on the ASMX help page and in the WSDL.
        /// It is not checked against the query, so the column list there has to be kept in step by
        /// hand.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
         Get Details for all Sites for specified Customer Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <returns>Returns Details for all Sites for specified Customer Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM04_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM04_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM04_NAME</term><description>Site Name</description></item>
        <item><term>CM04_ANUM</term><description>Address Number</description></item>
        <item><term>CM04_UNIT</term><description>Site Unit Number</description></item>
        <item><term>CM04_SPFX</term><description>Site Street Prefix</description></item>
        <item><term>CM04_ROAD</term><description>Site Road Name</description></item>
        <item><term>CM04_NESW</term><description>Site Direction</description></item>
        <item><term>CM04_ADD2</term><description>Address Line 2</description></item>
        <item><term>CM04_ADD3</term><description>Address Line 3</description></item>
        <item><term>CM04_ADD4</term><description>Address Line 4</description></item>
        <item><term>CM04_ADD5</term><description>Address Line 5</description></item>
        <item><term>CM04_CITY</term><description>City</description></item>
        <item><term>CM04_STAT</term><description>State [2 characters]</description></item>
        <item><term>CM04_PZIP</term><description>Postal/Zip Code</description></item>
        <item><term>CM04_PHON</term><description>Phone Number</description></item>
        <item><term>CM04_FAX</term><description>Fax Number</description></item>
        <item><term>CM04_CONT</term><description>Primary Contact ID</description></item>
        <item><term>CM04_BUCD</term><description>Business Code [2 characters]</description></item>
        <item><term>CM04_NOT1</term><description>Note 1</description></item>
        <item><term>CM04_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_NOT2</term><description>Note 2</description></item>
        <item><term>CM04_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_MAP</term><description>Map Code [Max 3 characters]</description></item>
        <item><term>CM04_MCOL</term><description>Map Column Number ['1' to '26']</description></item>
        <item><term>CM04_MROW</term><description>Map Row Number ['A' to 'Z')</description></item>
        <item><term>CM04_MNAM</term><description>Mailing Name</description></item>
        <item><term>CM04_MAD1</term><description>Mailing Address Line 1</description></item>
        <item><term>CM04_MAD2</term><description>Mailing Address Line 2</description></item>
        <item><term>CM04_MAD3</term><description>Mailing Address Line 3</description></item>
        <item><term>CM04_MAD4</term><description>Mailing Address Line 4</description></item>
        <item><term>CM04_MCIT</term><description>Mailing City</description></item>
        <item><term>CM04_MSTA</term><description>Mailing State/Province</description></item>
        <item><term>CM04_MPZI</term><description>Mailing Postal/Zip Code</description></item>
        <item><term>CM04_MCAR</term><description>Mailing Delivery/Carrier [Max 4 characters Delivery and 2 characters Carrier]</description></item>
        <item><term>CM04_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        <item><term>CM04_TXE1</term><description>Tax Exempt License 1</description></item>
        <item><term>CM04_TXE2</term><description>Tax Exempt License 2</description></item>
        <item><term>CM04_EDTE</term><description>Closed Date</description></item>
        <item><term>CM04_CRED</term><description>Credit Limit</description></item>
        <item><term>CM04_WARN</term><description>Credit Warning</description></item>
        <item><term>CM04_AGRE</term><description>Contract Number</description></item>
        <item><term>CM04_LONG</term><description>Longitude</description></item>
        <item><term>CM04_LATT</term><description>Latitude</description></item>
        <item><term>CM04_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        <item><term>CM04_SUSDATE</term><description>Suspend Date</description></item>
        <item><term>CM04_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        <item><term>CM04_CCARDNUM</term><description>Credit Card Number</description></item>
        <item><term>CM04_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        <item><term>CM04_CURR</term><description>Currency [Max 3 characters]</description></item>
        <item><term>CM04_INVNOTE</term><description>Invoice Note</description></item>
        <item><term>CM04_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        <item><term>CM04_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM04_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM04_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM04_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM04_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM04_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM04_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM04_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM04_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM04_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM04_PCLASS</term><description>Price Class ID</description></item>
        <item><term>CM04_ADTE</term><description>Contract Date</description></item>
        <item><term>CM04_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM04_PONUM</term><description>Purchase Order Number</description></item>
        <item><term>CM04_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM04_EMAIL</term><description>Email</description></item>
        <item><term>CM04_STIM</term><description>Service Between Start Time</description></item>
        <item><term>CM04_ETIM</term><description>Service Between End Time</description></item>
        <item><term>CM04_SREP</term><description>Sales Representative</description></item>
        <item><term>CM04_STOREDID</term><description>Store ID</description></item>
        <item><term>CM04_WOCOPIES</term><description>Number of Work Order Copies to Print</description></item>
        <item><term>CM04_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        <item><term>CM04_LOST</term><description>Lost To [2 characters]</description></item>
        <item><term>CM04_INITALTERM</term><description>Initial Term</description></item>
        <item><term>CM04_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>SITEINFO</term><description>Site Address Summary (E.g. Site Number, Site Address, etc.)</description></item>     
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetSites(string sLoginComp, string sCust)
        {
            // Passes bool.FalseString ("False") for both flags, so both the closed and suspended
            // clauses are applied. With four string arguments, overload resolution picks the
            // private GetSites rather than this web method. Example: sCust "1234" produces the
            // closed clause AND the suspended clause AND cm04_cust=1234.
            return GetSites(sLoginComp, sCust, bool.FalseString, bool.FalseString);
        }

        /// <summary>
        /// Exposed under its own name rather than as another public GetSites overload, because ASMX
        /// rejects web methods that share a message name. The flags arrive as strings and are only
        /// parsed downstream.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
         Get Details for all Sites for specified Customer Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='includeClosed'>Include closed sites flag [bool]</param>
        <param name='includeSuspended'>Include suspended sites flag [bool]</param>
        <returns>Returns Details for all Sites for specified Customer Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CM04_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM04_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM04_NAME</term><description>Site Name</description></item>
        <item><term>CM04_ANUM</term><description>Address Number</description></item>
        <item><term>CM04_UNIT</term><description>Site Unit Number</description></item>
        <item><term>CM04_SPFX</term><description>Site Street Prefix</description></item>
        <item><term>CM04_ROAD</term><description>Site Road Name</description></item>
        <item><term>CM04_NESW</term><description>Site Direction</description></item>
        <item><term>CM04_ADD2</term><description>Address Line 2</description></item>
        <item><term>CM04_ADD3</term><description>Address Line 3</description></item>
        <item><term>CM04_ADD4</term><description>Address Line 4</description></item>
        <item><term>CM04_ADD5</term><description>Address Line 5</description></item>
        <item><term>CM04_CITY</term><description>City</description></item>
        <item><term>CM04_STAT</term><description>State [2 characters]</description></item>
        <item><term>CM04_PZIP</term><description>Postal/Zip Code</description></item>
        <item><term>CM04_PHON</term><description>Phone Number</description></item>
        <item><term>CM04_FAX</term><description>Fax Number</description></item>
        <item><term>CM04_CONT</term><description>Primary Contact ID</description></item>
        <item><term>CM04_BUCD</term><description>Business Code [2 characters]</description></item>
        <item><term>CM04_NOT1</term><description>Note 1</description></item>
        <item><term>CM04_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_NOT2</term><description>Note 2</description></item>
        <item><term>CM04_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM04_MAP</term><description>Map Code [Max 3 characters]</description></item>
        <item><term>CM04_MCOL</term><description>Map Column Number ['1' to '26']</description></item>
        <item><term>CM04_MROW</term><description>Map Row Number ['A' to 'Z')</description></item>
        <item><term>CM04_MNAM</term><description>Mailing Name</description></item>
        <item><term>CM04_MAD1</term><description>Mailing Address Line 1</description></item>
        <item><term>CM04_MAD2</term><description>Mailing Address Line 2</description></item>
        <item><term>CM04_MAD3</term><description>Mailing Address Line 3</description></item>
        <item><term>CM04_MAD4</term><description>Mailing Address Line 4</description></item>
        <item><term>CM04_MCIT</term><description>Mailing City</description></item>
        <item><term>CM04_MSTA</term><description>Mailing State/Province</description></item>
        <item><term>CM04_MPZI</term><description>Mailing Postal/Zip Code</description></item>
        <item><term>CM04_MCAR</term><description>Mailing Delivery/Carrier [Max 4 characters Delivery and 2 characters Carrier]</description></item>
        <item><term>CM04_TXJU</term><description>Tax Jurisdiction [2 characters]</description></item>
        <item><term>CM04_TXE1</term><description>Tax Exempt License 1</description></item>
        <item><term>CM04_TXE2</term><description>Tax Exempt License 2</description></item>
        <item><term>CM04_EDTE</term><description>Closed Date</description></item>
        <item><term>CM04_CRED</term><description>Credit Limit</description></item>
        <item><term>CM04_WARN</term><description>Credit Warning</description></item>
        <item><term>CM04_AGRE</term><description>Contract Number</description></item>
        <item><term>CM04_LONG</term><description>Longitude</description></item>
        <item><term>CM04_LATT</term><description>Latitude</description></item>
        <item><term>CM04_SUSREA</term><description>Suspend Reason [2 characters]</description></item>
        <item><term>CM04_SUSDATE</term><description>Suspend Date</description></item>
        <item><term>CM04_CCARDTYPE</term><description>Credit Card Type [2 characters]</description></item>
        <item><term>CM04_CCARDNUM</term><description>Credit Card Number</description></item>
        <item><term>CM04_CCARDEXP</term><description>Credit Card Expiration Date</description></item>
        <item><term>CM04_CURR</term><description>Currency [Max 3 characters]</description></item>
        <item><term>CM04_INVNOTE</term><description>Invoice Note</description></item>
        <item><term>CM04_INVNOTEEXPIRES</term><description>Invoice Note Expiration Date</description></item>
        <item><term>CM04_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM04_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM04_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM04_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM04_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM04_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM04_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM04_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM04_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM04_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM04_PCLASS</term><description>Price Class ID</description></item>
        <item><term>CM04_ADTE</term><description>Contract Date</description></item>
        <item><term>CM04_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM04_PONUM</term><description>Purchase Order Number</description></item>
        <item><term>CM04_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM04_EMAIL</term><description>Email</description></item>
        <item><term>CM04_STIM</term><description>Service Between Start Time</description></item>
        <item><term>CM04_ETIM</term><description>Service Between End Time</description></item>
        <item><term>CM04_SREP</term><description>Sales Representative</description></item>
        <item><term>CM04_STOREDID</term><description>Store ID</description></item>
        <item><term>CM04_WOCOPIES</term><description>Number of Work Order Copies to Print</description></item>
        <item><term>CM04_COD</term><description>Cash On Demand ['0' = COD, '1' = Non COD]</description></item>
        <item><term>CM04_LOST</term><description>Lost To [2 characters]</description></item>
        <item><term>CM04_INITALTERM</term><description>Initial Term</description></item>
        <item><term>CM04_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>SITEINFO</term><description>Site Address Summary (E.g. Site Number, Site Address, etc.)</description></item>     
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetSitesWithFilter(string sLoginComp, string sCust, string includeClosed, string includeSuspended)
        {
            // Plain pass-through, so all parsing and filtering rules live in the private overload.
            // Calling this with "False" and "False" gives exactly the same result as the
            // two-argument GetSites.
            return GetSites(sLoginComp, sCust, includeClosed, includeSuspended);
        }

        /// <summary>
        /// Builds and runs the site query, and the order of steps matters. Authorization comes
        /// first, then the company database is selected, and only then is db_Company queried. A
        /// refused caller gets null rather than an empty table or an exception.
        /// </summary>
        private DataTable GetSites(string sLoginComp, string sCust, string includeClosed, string includeSuspended)
        {
            // On a failed check the method returns null at once, so no database is selected or
            // queried. SOAP clients must treat a null table as a refusal, not as "no sites".
            if (!IsAuthorized("~~"))
                return null;

            // Selects the database for the given company code. The final query goes through
            // db_Company, so this call has to come before it.
            InitalizeCompDB(sLoginComp);

            // bool.TryParse ignores case and surrounding whitespace, so "true", "TRUE" and " True
            // " all include closed sites. Null, empty, "1" or "yes" fail to parse and leave the
            // flag false, so closed sites are filtered out. The discarded return value means bad
            // input never raises an error.
            bool.TryParse(includeClosed, out bool includeClosedSites);
            // Same rule for suspended sites: only a case-insensitive "true" keeps them. Anything
            // unparsable falls back to false and adds the suspended clause.
            bool.TryParse(includeSuspended, out bool includeSuspendedSites);

            // An empty, null or non-numeric customer number, or one beyond long's range, leaves
            // custNo at 0. The query then filters on cm04_cust=0 instead of failing. Surrounding
            // whitespace, a sign and leading zeros are accepted, so " 0001234" becomes 1234.
            // Because custNo is a long, only digits and an optional minus sign reach the SQL text.
            long.TryParse(sCust, out long custNo);

            // Each flag that is on contributes an empty string, which the Where drops, so " AND "
            // only ever joins real clauses. The customer clause is always present, so the WHERE is
            // never empty. A site is dropped only when its close or suspend date is at or before
            // GETDATE(); null or future dates keep it. Example: includeClosed "true",
            // includeSuspended "False", sCust "1234" gives "(CM04_SUSDATE is null  or CM04_SUSDATE
            // > GETDATE()) AND cm04_cust=1234".
            var filter = string.Join(" AND ", new[] {
                includeClosedSites ? "" : "(CM04_EDTE is null  or CM04_EDTE > GETDATE())",
                includeSuspendedSites ? "" : "(CM04_SUSDATE is null  or CM04_SUSDATE > GETDATE())",
                "cm04_cust=" + custNo}.Where(text => !string.IsNullOrWhiteSpace(text)));

            // Selects every cm04 column plus two computed ones. SITEINFO wraps each address part
            // in isnull, so one null part becomes '' instead of making the whole concatenation
            // null. Example: site 5 with ADD2 '12 Main St', CITY 'Springfield' and the rest null
            // gives 'Location 5: 12 Main St   Springfield  '. COD takes the site's CM04_COD when
            // CM03_BILLTO is 3, otherwise the customer's CM03_COD. With no matching cm03 row, the
            // left join still keeps the site and COD comes out null. Each matching cm03 row
            // repeats the site row.
            string query = @"select cm04.*,'Location '+cast(CM04_SITE as varchar) +': '+ isnull(CM04_ADD2,'') + ' ' + isnull(CM04_ADD3,'')+' ' + isnull(CM04_ADD4,'')+' '+isnull(CM04_CITY,'')+' '+isnull(CM04_STAT,'')+' '+isnull(CM04_PZIP,'') as SITEINFO,CASE WHEN CM03_BILLTO = 3 THEN CM04_COD ELSE CM03_COD END as COD from cm04
                left join cm03 on cm03_cust = cm04_cust
                where " + filter;
            // Returns the DataTable behind the view rather than the view itself, because DataTable
            // is the type every web method here declares and serializes.
            return db_Company.GetDataView(query, "cm04").Table;
        }

        #region GetServices

        /// <summary>
        /// Service endpoint for one customer site. Its Description lists friendly aliases alongside
        /// raw CM05 columns. That text is documentation only and is not checked against what
        /// GetServices actually returns.
        /// </summary>
        [WebMethod(Description = @"  
        <summary>
        Get Details for all active Services for specified Customer Number and Site Number
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <returns>Returns Details for all Services for specified Customer Number and Site Number
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>COMPACT</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>EXPIRY</term><description>Service Expiration Date</description></item>
        <item><term>SUSPEND</term><description>Service Suspend Date</description></item>
        <item><term>NAME</term><description>Name</description></item>
        <item><term>ADDRESS</term><description>Address</description></item>
        <item><term>STOPPED</term><description>Service Stopped ['0' = Not Stopped , '1' = Stopped]</description></item>
        <item><term>SUSPENDED</term><description>Service Suspended ['0' = Not Suspended, '1' = Suspended]</description></item>
        <item><term>QTY</term><description>Quantity</description></item>
        <item><term>SIZE</term><description>Size</description></item>
        <item><term>UOM</term><description>Unit of Measure</description></item>
        <item><term>WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>SERVTYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>WEEKCODE</term><description>Week Code [2 characters]</description></item>
        <item><term>MAXLIFTS</term><description>Maximum Lifts</description></item>
        <item><term>STOPREASON</term><description>Stop Reason [2 characters]</description></item>
        <item><term>WEEKCODEDESC</term><description>Week Code Description</description></item>
        <item><term>CM05_CUST</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>CM05_SITE</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>CM05_SERV</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>CM05_TYPE</term><description>Service Type [2 characters]</description></item>
        <item><term>CM05_SIZE</term><description>Size</description></item>
        <item><term>CM05_COMP</term><description>Compacted Container ['0' = Non-Compacted , '1' = Compacted ]</description></item>
        <item><term>CM05_QTY</term><description>Quantity</description></item>
        <item><term>CM05_SDTE</term><description>Start Date</description></item>
        <item><term>CM05_WEEK</term><description>Week Code [2 characters]</description></item>
        <item><term>CM05_NOT1</term><description>Note 1</description></item>
        <item><term>CM05_PRT1</term><description>Note 1 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_NOT2</term><description>Note 2</description></item>
        <item><term>CM05_PRT2</term><description>Note 2 Print ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_EDTE</term><description>Stop Date</description></item>
        <item><term>CM05_ECOD</term><description>Stop Reason Code [2 characters]</description></item>
        <item><term>CM05_MAXL</term><description>Maximum Lifts per Week</description></item>
        <item><term>CM05_CYCL</term><description>Billing Cycle</description></item>
        <item><term>CM05_W_O</term><description>Print Work Order ['0' = Does Not Print, '1' = Print]</description></item>
        <item><term>CM05_BDTE</term><description>Start Billing Date</description></item>
        <item><term>CM05_AVGT</term><description>Average Call Time</description></item>
        <item><term>CM05_COWN</term><description>Customer Owned ['0' = Not Owned, '1' = Owned]</description></item>
        <item><term>CM05_FLD1</term><description>Custom Field 1</description></item>
        <item><term>CM05_FLD2</term><description>Custom Field 2</description></item>
        <item><term>CM05_FLD3</term><description>Custom Field 3</description></item>
        <item><term>CM05_FLD4</term><description>Custom Field 4</description></item>
        <item><term>CM05_FLD5</term><description>Custom Field 5</description></item>
        <item><term>CM05_FLD6</term><description>Custom Field 6</description></item>
        <item><term>CM05_FLD7</term><description>Custom Field 7</description></item>
        <item><term>CM05_FLD8</term><description>Custom Field 8</description></item>
        <item><term>CM05_FLD9</term><description>Custom Field 9</description></item>
        <item><term>CM05_FLD10</term><description>Custom Field 10</description></item>
        <item><term>CM05_UOM</term><description>Unit of Measure</description></item>
        <item><term>CM05_DRIVERNOTE</term><description>Driver Note</description></item>
        <item><term>CM05_DRIVERNOTESTART</term><description>Driver Note Start Date</description></item>
        <item><term>CM05_DRIVERNOTEEXPIRES</term><description>Driver Note Expiration</description></item>
        <item><term>CM05_AGRE</term><description>Contract Number</description></item>
        <item><term>CM05_ADTE</term><description>Contract Start Date</description></item>
        <item><term>CM05_XDTE</term><description>Contract Expiration Date</description></item>
        <item><term>CM05_CONTRACTSIGNED</term><description>Contract Signed ['0' = Not Signed, '1' = Signed]</description></item>
        <item><term>CM05_BILLTODT</term><description>Bill To Date</description></item>
        <item><term>CM05_POREQ</term><description>Purchase Order Required ['0' = PO Not Required, '1' = PO Required]</description></item>
        <item><term>CM05_PONUM</term><description>PO Number</description></item>
        <item><term>CM05_LATT</term><description>Latitude</description></item>
        <item><term>CM05_LONG</term><description>Longitude</description></item>
        <item><term>CM05_DEMDAYS</term><description>Demurrage Days</description></item>
        <item><term>CM05_DEMRATE</term><description>Demurrage Daily Rate</description></item>
        <item><term>CM05_GDTE</term><description>Price Guarantee Date</description></item>
        <item><term>CM05_DEMDATE</term><description>Demurrage Date</description></item>
        <item><term>CM05_DEMDATEO</term><description>Previous Demurrage Date</description></item>
        <item><term>CM05_REINSDATE</term><description>Reinstate Date</description></item>
        <item><term>CM05_LOST</term><description>Lost To [2 characters</description></item>
        <item><term>CM05_INITIALTERM</term><description>Initial Term</description></item>
        <item><term>CM05_RENEWTERM</term><description>Renewal Term</description></item>
        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>
        <item><term>Schedule</term><description>Schedule Date</description></item>        
        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServiceList(string sLoginComp, string sCust, string sSite)
        {
            // Unlike GetSites, the numbers are parsed with Int32.Parse, so bad input throws
            // instead of defaulting. Null raises ArgumentNullException and "abc" raises
            // FormatException. A customer number above 2147483647, such as the ten-digit
            // "3000000000", raises OverflowException. ASMX returns any of these to the caller as a
            // SOAP fault.
            return GetServices(sLoginComp,Int32.Parse(sCust),Int32.Parse(sSite));
        }

        #endregion GetServices

        #region GetServicesListWithDate

        /// <summary>
        /// Three-argument endpoint that excludes closed services by default. Putting SoapHeader
        /// before WebMethod here, unlike the other methods, changes nothing because attribute order
        /// has no effect.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @" 
        <summary>
        Get active Service Headers and Last and Next Service Date for specified Customer Number and Site Number. 
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <returns>Returns Service Headers and Last and Next Service Date for specified Customer Number and Site Number. 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Service</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>Description</term><description>Service Type Code [2 characters]</description></item>
        <item><term>Size</term><description>Size</description></item>
        <item><term>Qty</term><description>Quantity</description></item>
        <item><term>Schedule</term><description>Schedule</description></item>
        <item><term>Next Pickup Date</term><description>Next Pickup Date</description></item>
        <item><term>Last Activity Date</term><description>Last Activity Date</description></item>
        </list></returns>")]
        public DataTable GetServiceListWithDate(string sLoginComp, string sCust, string sSite)
        {
            // Passes bool.FalseString ("False") for the include-closed argument. This call and the
            // filter endpoint called with "False" therefore take the same path through the
            // four-argument overload.
            return GetServiceListWithDate(sLoginComp, sCust, sSite, bool.FalseString);
        }

        /// <summary>
        /// Filter variant published under its own web method name, because ASMX needs a distinct
        /// message name for each exposed method. Customer and site stay strings here and are passed
        /// on unparsed.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @" 
        <summary>
        Get Service Headers and Last and Next Service Date for specified Customer Number and Site Number. 
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='includeClosed'>Include closed services flag [bool]</param>
        <returns>Returns Service Headers and Last and Next Service Date for specified Customer Number and Site Number. 
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Service</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>Description</term><description>Service Type Code [2 characters]</description></item>
        <item><term>Size</term><description>Size</description></item>
        <item><term>Qty</term><description>Quantity</description></item>
        <item><term>Schedule</term><description>Schedule</description></item>
        <item><term>Next Pickup Date</term><description>Next Pickup Date</description></item>
        <item><term>Last Activity Date</term><description>Last Activity Date</description></item>
        </list></returns>")]
        public DataTable GetServiceListWithDateWithFilter(string sLoginComp, string sCust, string sSite, string includeClosed)
        {
            // Forwards all four strings unchanged. Any parsing, authorization or filtering happens
            // in the four-argument GetServiceListWithDate, which the three-argument endpoint
            // shares.
            return GetServiceListWithDate(sLoginComp, sCust, sSite, includeClosed);
        }
        #endregion GetServicesListWithDate
    }
}
