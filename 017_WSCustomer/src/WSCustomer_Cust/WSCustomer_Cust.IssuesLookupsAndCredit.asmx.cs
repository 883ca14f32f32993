/*
 * Exposes ASMX SOAP operations on the WS_Cust partial class for customer issues, code-maintenance
 * lookup tables, payment history and credit settings. Most web methods are thin wrappers: they
 * hand the caller's company code and keys to helper methods elsewhere in the class, or run a fixed
 * select against db_Data or db_Company and return the DataTable behind the resulting view. Each
 * method here binds the incoming "token" SOAP header, and most of them call IsAuthorized before
 * touching data. Methods that read company tables first pass the company code to InitalizeCompDB,
 * and only then query db_Company. The credit and cash-on-demand methods build one SQL statement
 * that resolves a customer-level or site-level value from CM03 and CM04, and they raise a client
 * SoapException when nothing comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using TxWebService.TxWebBase;
using TxObjects;
using MelveZo;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebBase
    {

        /// <summary>
        /// Web entry point that accepts customer and site numbers as text and converts them before
        /// delegating. The Description string is what the service help page shows, so the field
        /// notes in it are for callers and are not checked by the code.
        /// </summary>
        [WebMethod(Description =
           " \r\n        <summary>\r\n" +
            "        Get Average Days To Pay for Customer Account\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='sCust'>Customer Number [10 digits, unpadded]</param>\r\n" +
            "        <param name='sSite'>Site Number [4 digits, unpadded]</param>\r\n" +
            "        <returns>\r\n" +
            "        Returns Average Days to Pay for Customer Account\r\n        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string GetAverageDaysToPay(string sLoginComp, string sCust, string sSite)
        {
            // Int32.Parse accepts leading zeros, so "0000012345" becomes 12345. A null argument
            // throws ArgumentNullException, non-numeric text throws FormatException, and a
            // ten-digit value above 2147483647 throws OverflowException, all before the integer
            // overload runs.
            return GetAverageDaysToPay(sLoginComp, Int32.Parse(sCust), Int32.Parse(sSite));
        }

        /// <summary>
        /// Same string-to-int wrapper pattern as the average-days method, here for the last payment
        /// date; the text result comes straight from the integer overload.
        /// </summary>
        [WebMethod(Description = 
           "       \r\n        <summary>\r\n" +
           "        Get Last Payment Date for Customer Account\r\n        </summary>\r\n" +
           "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
           "        <param name='sCust'>Customer Number [10 digits, unpadded]</param>\r\n" +
           "        <param name='sSite'>Site Number [4 digits, unpadded]</param>\r\n" +
           "        <returns>Returns Last Payment Date for Customer Account</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public string GetLastPaymentDate(string sLoginComp, string sCust, string sSite)
        {
            // Both numbers are parsed before the call, so a bad customer or site string fails here
            // and the integer overload never runs.
            return GetLastPaymentDate(sLoginComp, Int32.Parse(sCust), Int32.Parse(sSite));
        }


        /// <summary>
        /// Returns the latest issue for an account. It shares GetIssues with GetIssueList and
        /// passes the customer, site and service numbers through as strings, without parsing them
        /// here.
        /// </summary>
        [WebMethod(Description =
            "   \r\n        <summary>\r\n" +
            "        Get Most Recent Customer Issue\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='sCust'>Customer Number [10 digits, unpadded]</param>\r\n" +
            "        <param name='sSite'>Site Number [4 digits, unpadded]</param>\r\n" +
            "        <param name='sServ'>Service Number [3 digits, unpadded]</param>\r\n" +
            "        <returns>Returns Most Recent Customer Issue\r\n" +
            "        <list type='table'><listheader>" +
            "<term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>SC01_CALL</term><description>Issue Number</description></item>\r\n" +
            "        <item><term>SC01_CUST</term><description>Customer Number [Max 10 characters]</description></item>\r\n" +
            "        <item><term>SC01_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n" +
            "        <item><term>SC01_SERV</term><description>Service Number [Max 3 characters]</description></item>\r\n" +
            "        <item><term>SC01_MISC</term><description>Customer Name</description></item>\r\n" +
            "        <item><term>SC01_NAME</term><description>Caller Name</description></item>\r\n" +
            "        <item><term>SC01_DREC</term><description>Date Received</description></item>\r\n" +
            "        <item><term>SC01_DMOD</term><description>Date Modified</description></item>\r\n" +
            "        <item><term>SC01_DCLO</term><description>Date Closed</description></item>\r\n" +
            "        <item><term>SC01_UREC</term><description>Received By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UMOD</term><description>Last Modified By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UCLO</term><description>User Closed By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_PROB</term><description>Problem</description></item>\r\n" +
            "        <item><term>SC01_TYPE</term><description>Issue Type [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_URGN</term><description>Urgency Code [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_CMNT</term><description>Comment</description></item>\r\n" +
            "        <item><term>SC01_MESG</term><description>Notification Number</description></item>\r\n" +
            "        <item><term>SC01_ROUT</term><description>Route Number [4 digits]</description></item>\r\n" +
            "        <item><term>SC01_SDTE</term><description>Service Date</description></item>\r\n" +
            "        <item><term>SC01_PDTE</term><description>Promise Date</description></item>\r\n" +
            "        <item><term>SC01_PHON</term><description>Telephone Number</description></item>\r\n" +
            "        <item><term>SC01_SCHEDULEDCALL</term><description>Call Scheduled [Scheduled Call ID]</description></item>\r\n" +
            "        <item><term>SC01_UAGN</term><description>User Assigned [10 character User ID]</description></item> \r\n" +
            "        <item><term>SITE</term><description>Site Name</description></item>\r\n" +
            "        <item><term>URGENCY</term><description>Issue Urgency</description></item>\r\n" +
            "        <item><term>TYPE</term><description>Issue Type</description></item>\r\n" +
            "        <item><term>DATER</term><description>Date Received</description></item>\r\n" +
            "        <item><term>DATEP</term><description>Promise Date</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetLatestIssue(string sLoginComp, string sCust, string sSite, string sServ)
        {
            // The two trailing flags, true then false, are the only difference from GetIssueList,
            // which passes false then true; any change to how GetIssues reads them affects both
            // endpoints.
            return GetIssues(sLoginComp, sCust, sSite, sServ, true, false);
        }

        /// <summary>
        /// Lists every issue for the account through the same GetIssues helper. Its advertised
        /// columns match GetLatestIssue, because both read the same result shape.
        /// </summary>
        [WebMethod(Description =
            " \r\n        <summary>\r\n" +
            "        Get all Customer Issues for specified Customer Account\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='sCust'>Customer Number [10 digits, unpadded]</param>\r\n" +
            "        <param name='sSite'>Site Number [4 digits, unpadded]</param>\r\n" +
            "        <param name='sServ'>Service Number [3 digits, unpadded]</param>\r\n" +
            "        <returns>Returns all Customer Issues for specified Customer Account\r\n" +
            "        <list type='table'><listheader>" +
            "<term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>SC01_CALL</term><description>Issue Number</description></item>\r\n" +
            "        <item><term>SC01_CUST</term><description>Customer Number [Max 10 characters]</description></item>\r\n" +
            "        <item><term>SC01_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n" +
            "        <item><term>SC01_SERV</term><description>Service Number [Max 3 characters]</description></item>\r\n" +
            "        <item><term>SC01_MISC</term><description>Customer Name</description></item>\r\n" +
            "        <item><term>SC01_NAME</term><description>Caller Name</description></item>\r\n" +
            "        <item><term>SC01_DREC</term><description>Date Received</description></item>\r\n" +
            "        <item><term>SC01_DMOD</term><description>Date Modified</description></item>\r\n" +
            "        <item><term>SC01_DCLO</term><description>Date Closed</description></item>\r\n" +
            "        <item><term>SC01_UREC</term><description>Received By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UMOD</term><description>Last Modified By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UCLO</term><description>User Closed By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_PROB</term><description>Problem</description></item>\r\n" +
            "        <item><term>SC01_TYPE</term><description>Issue Type [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_URGN</term><description>Urgency Code [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_CMNT</term><description>Comment</description></item>\r\n" +
            "        <item><term>SC01_MESG</term><description>Notification Number</description></item>\r\n" +
            "        <item><term>SC01_ROUT</term><description>Route Number [4 digits]</description></item>\r\n" +
            "        <item><term>SC01_SDTE</term><description>Service Date</description></item>\r\n" +
            "        <item><term>SC01_PDTE</term><description>Promise Date</description></item>\r\n" +
            "        <item><term>SC01_PHON</term><description>Telephone Number</description></item>\r\n" +
            "        <item><term>SC01_SCHEDULEDCALL</term><description>Call Scheduled [Scheduled Call ID]</description></item>\r\n" +
            "        <item><term>SC01_UAGN</term><description>User Assigned [10 character User ID]</description></item> \r\n" +
            "        <item><term>SITE</term><description>Site Name</description></item>\r\n" +
            "        <item><term>URGENCY</term><description>Issue Urgency</description></item>\r\n" +
            "        <item><term>TYPE</term><description>Issue Type</description></item>\r\n" +
            "        <item><term>DATER</term><description>Date Received</description></item>\r\n" +
            "        <item><term>DATEP</term><description>Promise Date</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetIssueList(string sLoginComp, string sCust, string sSite, string sServ)
        {
            // Flag order is reversed from GetLatestIssue (false, true); keep the two calls in step
            // if GetIssues gains or reorders parameters.
            return GetIssues(sLoginComp, sCust, sSite, sServ, false, true);
        }

        /// <summary>
        /// Returns one issue's detail row set by issue number. The issue number stays a string, so
        /// any parsing or validation is left to GetIssueDetail.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Customer Issue Details for specified Issue Number\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='sIssueNumb'>Issue Number</param>\r\n" +
            "        <returns>Returns Customer Issue Details for specified Issue Number\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CM03_NAME</term><description>Customer Name</description></item>\r\n" +
            "        <item><term>CM04_NAME</term><description>Site Name</description></item>\r\n" +
            "        <item><term>siteAddress</term><description>Site Address</description></item>\r\n" +
            "        <item><term>serviceDesc</term><description>Service Description</description></item>\r\n" +
            "        <item><term>CD18_DESC</term><description>Issue Type</description></item>\r\n" +
            "        <item><term>CD19_DESC</term><description>Issue Urgency</description></item>\r\n" +
            "        <item><term>email</term><description>Email</description></item>\r\n" +
            "        <item><term>RM01_FULLDESC</term><description>Full Route Description</description></item>\r\n" +
            "        <item><term>USER_DESC</term><description>User Name</description></item>\r\n" +
            "        <item><term>SC01_CALL</term><description>Issue Number</description></item>\r\n" +
            "        <item><term>SC01_CUST</term><description>Customer Number [Max 10 characters]</description></item>\r\n" +
            "        <item><term>SC01_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n" +
            "        <item><term>SC01_SERV</term><description>Service Number [Max 3 characters]</description></item>\r\n" +
            "        <item><term>SC01_MISC</term><description>Customer Name</description></item>\r\n" +
            "        <item><term>SC01_NAME</term><description>Caller Name</description></item>\r\n" +
            "        <item><term>SC01_DREC</term><description>Date Received</description></item>\r\n" +
            "        <item><term>SC01_DMOD</term><description>Date Modified</description></item>\r\n" +
            "        <item><term>SC01_DCLO</term><description>Date Closed</description></item>\r\n" +
            "        <item><term>SC01_UREC</term><description>Received By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UMOD</term><description>Last Modified By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_UCLO</term><description>Closed By [10 character User ID]</description></item>\r\n" +
            "        <item><term>SC01_PROB</term><description>Issue Problem</description></item>\r\n" +
            "        <item><term>SC01_TYPE</term><description>Issue Type Code [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_URGN</term><description>Urgency Code [2 characters]</description></item>\r\n" +
            "        <item><term>SC01_CMNT</term><description>Comment</description></item>\r\n" +
            "        <item><term>SC01_MESG</term><description>Notification Number</description></item>\r\n" +
            "        <item><term>SC01_ROUT</term><description>Route Number [4 digits]</description></item>\r\n" +
            "        <item><term>SC01_SDTE</term><description>Service Date</description></item>\r\n" +
            "        <item><term>SC01_PDTE</term><description>Promise Date</description></item>\r\n" +
            "        <item><term>SC01_PHON</term><description>Telephone Number</description></item>\r\n" +
            "        <item><term>SC01_SCHEDULEDCALL</term><description>Scheduled Call ID</description></item>\r\n" +
            "        <item><term>SC01_UAGN</term><description>User Assigned [10 character User ID]</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetCustIssueDetail(string sLoginComp, string sIssueNumb)
        {
            // Pure pass-through: no authorization check or company initialisation happens in this
            // method itself, so either must come from GetIssueDetail if it is needed.
            return GetIssueDetail(sLoginComp, sIssueNumb);
        }

        /// <summary>
        /// Lists route numbers with short and full descriptions for issue entry screens, using the
        /// company code to pick the data set.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get all Route Numbers and Descriptions\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns all Route Numbers and Descriptions\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>RM01_NUM</term><description>Route Number [4 digits]</description></item>\r\n" +
            "        <item><term>RM01_DESC</term><description>Description</description></item>\r\n" +
            "        <item><term>RM01_FULLDESC</term><description>Full Description</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetIssueRouteComb(string sLoginComp)
        {
            // Delegates entirely to GetRouteComb; the web method name and helper name differ, so
            // search for both when tracing callers.
            return GetRouteComb(sLoginComp);
        }

        /// <summary>
        /// Exposes the issue-type code table. The helper it calls decides which rows and columns
        /// come back.
        /// </summary>
        [WebMethod(Description =
            "\r\n        <summary>\r\n" +
            "        Get Customer Issue Types defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Customer Issue Types\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD18_CODE </term><description>Service Call Type Code [2 characters]</description></item>\r\n" +
            "        <item><term>CD18_DESC</term><description>Description</description></item>\r\n" +
            "        <item><term>CD18_ACTIVE</term><description>Active ['0' = Inactive , '1' = Active ]</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetIssueType(string sLoginComp)
        {
            // Only the company code is forwarded; no filter on the active flag is applied in this
            // method.
            return GetIssueTypeComb(sLoginComp);
        }

        /// <summary>
        /// Exposes the service-type code table, including unit of measure, compaction ratio and
        /// default material columns, through GetServiceTypeCode.
        /// </summary>
        [WebMethod(Description = 
            "        \r\n        <summary>\r\n" +
            "        Get Service Type defined in Code Maintenance.\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Service Types\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD05_CODE</term><description>Service Code [2 characters]</description></item>\r\n" +
            "        <item><term>CD05_DESC</term><description>Description</description></item>\r\n" +
            "        <item><term>CD05_ACTIVE</term><description>Active ['0' = Inactive , '1' = Active ]</description></item>\r\n" +
            "        <item><term>CD05_UOM</term><description>Default Unit of Measure</description></item>\r\n" +
            "        <item><term>CD05_CPCTRATIO</term><description>Compaction Ratio</description></item>\r\n" +
            "        <item><term>CD05_MATL</term><description>Default Material [2 characters</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetServTypeComb(string sLoginComp)
        {
            // The public name GetServTypeComb and the helper GetServiceTypeCode differ; callers
            // see only the web method name in the WSDL.
            return GetServiceTypeCode(sLoginComp);
        }

        /// <summary>
        /// Exposes billing cycle codes through GetBillingCycleCode, passing only the company code.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "         Get Billing Cycles defined in Code Maintenance.\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Billing Cycles with following fields:\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD17_CODE </term><description>Billing Cycle Code [2 characters]</description></item>\r\n" +
            "        <item><term>CD17_DESC</term><description>Billing Cycle Description</description></item>\r\n" +
            "        <item><term>CD17_ACTIVE</term><description>Active ['True' = Active, 'False' = Inactive]</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetBillingCycleComb(string sLoginComp)
        {
            // Direct delegation; the active column's format described above comes from the
            // helper's query, not from anything done here.
            return GetBillingCycleCode(sLoginComp);
        }

        /// <summary>
        /// Reads bill-to types from the shared data store, not a company database, which is why
        /// this method takes no company code.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Bill To Types defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <returns>Returns listing of Bill To Types\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>BILLTOTYPES_CODE</term><description>Bill To Type Code</description></item> \r\n" +
            "        <item><term>BILLTOTYPES_DESC</term><description>Bill To Type Description</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetBillToTypes()
        {
            // Unauthorized callers get null rather than a SOAP fault, so clients must treat a null
            // table as a refusal.
            if (!IsAuthorized("~~")) return null;
            // Uses db_Data, not db_Company, so InitalizeCompDB is not called first. GetDataView's
            // second argument names the table, and .Table returns the whole underlying table
            // whatever view settings GetDataView applies.
            return db_Data.GetDataView("select * from BILLTOTYPES", "BILLTOTYPES").Table;
        }

        /// <summary>
        /// Lists account types from the arprefs table in the shared data store. Like GetBillToTypes
        /// it takes no company code.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Account Types defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <returns>Returns listing of Account Types\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>ARPREFS_CODE</term><description>Account Type Code</description></item> \r\n" +
            "        <item><term>ARPREFS_DESC</term><description>Account Type Description</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetAccountTypes()
        {
            // Same null-on-refusal behaviour as the other lookup methods in this file.
            if (!IsAuthorized("~~")) return null;
            // All columns are selected, so any column added to arprefs will also appear in the
            // returned table.
            return db_Data.GetDataView("select * from arprefs", "arprefs").Table;
        }

        /// <summary>
        /// Returns the customer type table for one company. It is the first of several lookups that
        /// follow the same order: authorize, select the company database, then query cd11.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Customer Types defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Customer Types\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD11_CODE</term><description>Customer Type Code</description></item> \r\n" +
            "        <item><term>CD11_DESC</term><description>Customer Type Description</description></item> \r\n" +
            "        <item><term>CD11_ACTIVE</term><description>Customer Type Activity Flag ['0' = Inactive, '1' = Active]</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetCustomerTypes(string sLoginComp)
        {
            // The check comes before InitalizeCompDB, so a refused caller never causes the company
            // database to be selected.
            if (!IsAuthorized("~~")) return null;
            // Must run before db_Company is used; reordering these two lines would query whatever
            // company db_Company last pointed at, or fail if it was never set.
            InitalizeCompDB(sLoginComp);
            // Selects every column and row of cd11, including inactive codes; callers filter on
            // CD11_ACTIVE themselves.
            return db_Company.GetDataView("select * from cd11", "cd11").Table;
        }

        /// <summary>
        /// Returns the full sales rep table (cd07) for a company, including contact and date
        /// columns, with no filtering.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Sales Reps defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Sales Reps\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD07_CODE</term><description>Sales Rep Code</description></item> \r\n" +
            "        <item><term>CD07_DESC</term><description>Sales Rep Description</description></item> \r\n" +
            "        <item><term>CD07_ACTIVE</term><description>Sales Rep Activity Flag ['0' = Inactive, '1' = Active]</description></item> \r\n" +
            "        <item><term>CD07_COMMTYPE</term><description>Commission Type</description></item> \r\n" +
            "        <item><term>CD07_USERID</term><description>User ID</description></item> \r\n" +
            "        <item><term>CD07_ADD1</term><description>Address 1</description></item> \r\n" +
            "        <item><term>CD07_ADD2</term><description>Address 2</description></item> \r\n" +
            "        <item><term>CD07_ADD3</term><description>Address 3</description></item> \r\n" +
            "        <item><term>CD07_CITY</term><description>City</description></item> \r\n" +
            "        <item><term>CD07_STAT</term><description>State/Province</description></item> \r\n" +
            "        <item><term>CD07_PZIP</term><description>Zip/Postal Code</description></item> \r\n" +
            "        <item><term>CD07_PHON</term><description>Phone Number</description></item>         \r\n" +
            "        <item><term>CD07_CELL</term><description>Cell Phone Number</description></item> \r\n" +
            "        <item><term>CD07_EMAIL</term><description>Email address</description></item> \r\n" +
            "        <item><term>CD07_SDTE</term><description>Start Date</description></item> \r\n" +
            "        <item><term>CD07_EDTE</term><description>End Date</description></item> \r\n" +
            "        <item><term>CD07_MANAGEBY</term><description>Manager is</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetSalesReps(string sLoginComp)
        {
            // Refused callers get null, matching the other code-table lookups.
            if (!IsAuthorized("~~")) return null;
            // Points db_Company at the requested company before the select below.
            InitalizeCompDB(sLoginComp);
            // select * means the returned schema follows the cd07 table definition directly.
            return db_Company.GetDataView("select * from cd07", "cd07").Table;
        }

        /// <summary>
        /// Returns tax jurisdiction codes from cd09 for the given company.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Tax Jurisdictions defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Tax Jurisdictions \r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>CD09_CODE</term><description>Tax Jurisdiction Code</description></item> \r\n" +
            "        <item><term>CD09_DESC</term><description>Tax Jurisdiction Description</description></item> \r\n" +
            "        <item><term>CD09_ACTIVE</term><description>Tax Jurisdiction Activity Flag ['0' = Inactive, '1' = Active]</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetTaxJurisdictions(string sLoginComp)
        {
            // Null on refusal, as with the other lookups.
            if (!IsAuthorized("~~")) return null;
            // Company selection must precede the cd09 query.
            InitalizeCompDB(sLoginComp);
            // Inactive jurisdictions are included; the active flag column is returned for the
            // caller to check.
            return db_Company.GetDataView("select * from cd09", "cd09").Table;
        }

        /// <summary>
        /// Returns suspend reasons from cd03 with all their behaviour flags, unfiltered.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "        Get Suspend Reasons defined in Code Maintenance\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <returns>Returns listing of Suspend Reasons \r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "                <item><term>CD03_CODE</term><description>Suspend Reason Code</description></item> \r\n" +
            "        <item><term>CD03_DESC</term><description>Suspend Reason Description</description></item> \r\n" +
            "        <item><term>CD03_STOPBILL</term><description>Stop Billing Flag ['0' = False, '1' = True]</description></item> \r\n" +
            "        <item><term>CD03_NONPAY</term><description>Non Payment Exception Flag ['0' = False, '1' = True]</description></item> \r\n" +
            "        <item><term>CD03_CREDIT</term><description>Credit Advance Billing Flag ['0' = False, '1' = True]</description></item> \r\n" +
            "        <item><term>CD03_ACTIVE</term><description>Suspend Reason Activity Flag ['0' = Inactive, '1' = Active]</description></item> \r\n" +
            "        <item><term>CD03_REMOVE</term><description>Remove from Route ['0' = False, '1' = True]</description></item> \r\n" +
            "        <item><term>CD03_LOST</term><description>Lost to Competitor ['0' = False, '1' = True]</description></item> \r\n" +
            "        <item><term>CD03_SEASONAL</term><description>Seasonal ['0' = False, '1' = True]</description></item> \r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public DataTable GetSuspendReasons(string sLoginComp)
        {
            // Null on refusal, like the neighbouring lookups.
            if (!IsAuthorized("~~")) return null;
            // Selects the company database that the cd03 query below runs against.
            InitalizeCompDB(sLoginComp);
            // Every row is returned regardless of CD03_ACTIVE.
            return db_Company.GetDataView("select * from cd03", "cd03").Table;
        }

        /// <summary>
        /// Resolves the credit limit that applies to a customer, or to one of its sites. Unlike the
        /// lookup methods, a refused caller gets a client SoapException rather than a null or zero
        /// value.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "            Get the credit limit for the specified customer\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='customerNumber'>Customer Number [int]</param>\r\n" +
            "        <param name='siteNumber'>Site Number [int]</param>\r\n" +
            "        <returns>The credit limit</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public decimal GetCreditLimit(string sLoginComp, int customerNumber, int siteNumber)
        {
            // Throwing here, instead of returning 0, keeps a refusal from looking like a real zero
            // credit limit.
            if (!IsAuthorized("~~")) throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            // Company selection has to happen before the scalar query below runs on db_Company.
            InitalizeCompDB(sLoginComp);

            // The inner query builds one customer-level row per customer with site 0, plus one row
            // per CM04 site. When CM03_BILLTO is 3, the customer-level row yields 0 and site rows
            // use CM04_CRED; otherwise every row yields CM03_CRED. For example, customer 100 with
            // BILLTO 3 and site 2: site 0 returns 0 and site 2 returns that site's CM04_CRED. With
            // any other BILLTO, site 0 or 2 both return CM03_CRED. The numbers are ints
            // concatenated into the text, so only digits and a sign can enter the statement.
            string sql = @"SELECT CreditLimit FROM
                (
	                SELECT  CM03_CUST, 0 AS CM04_SITE, CASE WHEN CM03_BILLTO = 3 THEN 0 ELSE ISNULL(CM03_CRED,0) END as CreditLimit FROM CM03
	                UNION ALL					
	                SELECT
		                CM03_CUST, CM04_SITE, CASE WHEN CM03_BILLTO = 3 THEN ISNULL(CM04_CRED,0) ELSE ISNULL(CM03_CRED,0) END
	                FROM
		                CM03
		                JOIN cm04 ON cm04_cust = cm03_cust
                ) Sites
                WHERE
	                CM03_CUST = " + customerNumber + @" AND
	                ISNULL(CM04_SITE, 0) = " + siteNumber;

            // Only the first column of the first row is used. If a CM04 row also has site number
            // 0, more than one row can match, and which one comes first is not fixed by the query.
            object o = db_Company.ExecuteScalar(sql);
            // Unboxing with (decimal) succeeds only if the provider returns a decimal; any other
            // boxed type throws InvalidCastException. A null result means no customer or site row
            // matched.
            if (o != null) return (decimal)o;
            else throw new SoapException("Invalid Customer/site number", SoapException.ClientFaultCode);
        }

        /// <summary>
        /// Returns a credit figure computed by TxBinOnline. The Description text is what callers
        /// see in the WSDL, but the code returns a single decimal, not a table.
        /// </summary>
        [WebMethod(Description =
            "\r\n        <summary>\r\n" +
            "        Returns a datatable containing announcements\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>login company code [2 characters]</param>\r\n" +
            "        <param name='customer'>Customer Number</param>\r\n" +
            "        <param name='site'>Site number</param>\r\n" +
            "        <returns>Returns List of Web announcements\r\n" +
            "        <list type='table'>" +
            "<listheader><term>Field Name</term><description>Description</description></listheader>\r\n" +
            "        <item><term>ANN01_ID</term><description>Identity field</description></item>\r\n" +
            "        </list></returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public decimal GetCredit(string companyCode, int customer, int site)
        {
            // Unlike GetCreditLimit and GetCreditWarning, refusal here returns 0 instead of
            // throwing, so a caller cannot tell it apart from a zero result.
            if (!IsAuthorized("~~")) return 0;
            // Called for its effect on the company context before the TxBinOnline object is
            // created.
            InitalizeCompDB(companyCode);
            // The company code, customer and site are handed to the constructor; how credit is
            // computed is up to TxBinOnline.
            TxObjects.BinOnline.TxBinOnline binOnline = new TxObjects.BinOnline.TxBinOnline(companyCode, customer, site);
            // The value from CheckCredit is returned to the SOAP caller unchanged.
            return binOnline.CheckCredit();
        }

        /// <summary>
        /// Resolves the credit warning threshold with the same customer-or-site rule as
        /// GetCreditLimit, reading the WARN columns instead of CRED.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "            Get the credit warning for the specified customer\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='customerNumber'>Customer Number [int]</param>\r\n" +
            "        <param name='siteNumber'>Site Number [int]</param>\r\n" +
            "        <returns>The credit warning</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public decimal GetCreditWarning(string sLoginComp, int customerNumber, int siteNumber)
        {
            // Refusal raises a client fault, matching GetCreditLimit.
            if (!IsAuthorized("~~")) throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            // Must precede the db_Company scalar call below.
            InitalizeCompDB(sLoginComp);

            // Same union shape as the credit-limit query. With BILLTO 3, site 0 gives 0 and real
            // sites give CM04_WARN. With other BILLTO values, every row gives CM03_WARN. Nulls in
            // either WARN column become 0 through ISNULL, so a matched row never yields a database
            // null.
            string sql = @"SELECT CreditWarning FROM
                (
	                SELECT  CM03_CUST, 0 AS CM04_SITE, CASE WHEN CM03_BILLTO = 3 THEN 0 ELSE ISNULL(CM03_WARN,0) END as CreditWarning FROM CM03
	                UNION ALL					
	                SELECT
		                CM03_CUST, CM04_SITE, CASE WHEN CM03_BILLTO = 3 THEN ISNULL(CM04_WARN,0) ELSE ISNULL(CM03_WARN,0) END
	                FROM
		                CM03
		                JOIN cm04 ON cm04_cust = cm03_cust
                ) Sites
                WHERE
	                CM03_CUST = " + customerNumber + @" AND
	                ISNULL(CM04_SITE, 0) = " + siteNumber;

            // Takes the first column of the first matching row.
            object o = db_Company.ExecuteScalar(sql);
            // A non-null result must unbox as decimal; null is reported as an invalid customer or
            // site.
            if (o != null) return (decimal)o;
            else throw new SoapException("Invalid Customer/site number", SoapException.ClientFaultCode);
        }

        /// <summary>
        /// Reports whether a customer or site is cash on demand, using the bill-to rule shared with
        /// the credit methods.
        /// </summary>
        [WebMethod(Description = " \r\n        <summary>\r\n" +
            "            Returns true for cash on demand customer / sites, false otherwise.\r\n        </summary>\r\n" +
            "        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n" +
            "        <param name='customerNumber'>Customer Number [int]</param>\r\n" +
            "        <param name='siteNumber'>Site Number [int]</param>\r\n" +
            "        <returns>True if cash on demand, false otherwise</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool IsCashOnDemand(string sLoginComp, int customerNumber, int siteNumber)
        {
            // Refusal raises a client fault rather than returning false, so false always means a
            // real "not cash on demand" answer.
            if (!IsAuthorized("~~")) throw new SoapException("Unauthorized Access", SoapException.ClientFaultCode);

            // Selects the company database that the COD query below runs against.
            InitalizeCompDB(sLoginComp);

            // On the customer-level row (site 0), BILLTO 3 forces COD to 1; otherwise CM03_COD is
            // used, cast to BIT. Site rows take CM04_COD when BILLTO is 3, else CM03_COD. Unlike
            // the credit queries, the COD columns are not wrapped in ISNULL, and the filter
            // compares CM04_site directly. Site 0 still matches the customer-level row because
            // that row's site is the literal 0.
            string sql = @"SELECT COD FROM
                (
	                SELECT  CM03_CUST, 0 AS CM04_SITE, CAST(CASE WHEN CM03_BILLTO = 3 THEN 1 ELSE CM03_COD END AS BIT) as COD FROM CM03
	                UNION ALL					
	                SELECT
		                CM03_CUST, CM04_SITE, CASE WHEN CM03_BILLTO = 3 THEN CM04_COD ELSE CM03_COD END
	                FROM
		                CM03
		                JOIN cm04 ON cm04_cust = cm03_cust
                ) Sites
                WHERE CM03_CUST =  " + customerNumber + @" AND
	                CM04_site = " + siteNumber;

            // The first column of the first matching row is the COD value.
            object o = db_Company.ExecuteScalar(sql);
            // A BIT column comes back boxed as bool, which the (bool) unbox needs. A null result,
            // meaning no matching row, is reported as an invalid customer or site.
            if (o != null) return (bool)o;
            else throw new SoapException("Invalid Customer/site number", SoapException.ClientFaultCode);
        }

    }
}
