/*
 * Exposes two SOAP web methods that search customer accounts and return the matches as a
 * DataTable. Both methods check authorization, turn the closed-account text into a bool and hand
 * off to PerformSearchCore; the company variant first initializes the company database.
 * PerformSearchCore tries a card or bank-account number search first. If that yields no rows, it
 * runs customer and prospect searches and merges their results. It falls back to a generic search
 * only when neither produced SQL, and every query runs through db_Company.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using TxWebService.TxWebBase;

namespace WSComm.WSComm_CustSearch
{
    [WebService(Namespace = "http://www.melteren.example/", Description = "Web Service that takes several parameters to find customer details")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_CustSearch : TxWebBase
    {
        /// <summary>
        /// Holds the SQL text last built by CreditCardBankNumberSearch; it is written there and
        /// read straight back for the query in the same branch.
        /// </summary>
        string _Result;

        public WS_CustSearch()
        {
            // Set in the constructor so the group is in place on the base class before any web
            // method on this instance runs.
            melterenMethodGroup = MethodGroup.mgSimble_Special;
        }

        /// <summary>
        /// The Description text is published to callers as the method documentation, so the field
        /// list must match the columns the searches return.
        /// </summary>
        [WebMethod(Description = @"
        <summary>
         Get listing of Customer Account Header information by search parameter, using Authentication Key.
        </summary>
        <param name='search'>Search Parameter</param>
        <param name='closedcust'>Include closed Customer Account ['True' = include closed account]</param>
        <param name='limit'>Limit returned results [E.g. '50','1000']</param>
        <returns>
            Return listing of Customer Account Header information with following fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Type</term><description>Customer Level ['Cust' = Customer Level, 'Site' = Site Level, 'Serv' = Service Level, 'Prospect' = Prospect Level]</description></item>
        <item><term>Customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>Site</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>Service</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>Description</term><description>Customer Name or Site Name</description></item>
        <item><term>Address</term><description>Address</description></item>
        <item><term>City</term><description>City</description></item>
        <item><term>Closed</term><description>Closed Status ['True' = Closed Customer/Site]</description></item>
        <item><term>Suspend</term><description>Suspend Status ['True' = Suspended Customer/Site]</description></item>
        <item><term>CM03_BILLTO</term><description>Bill To Type ['0' = Consolidated, '1' = AR Customer, '2' = AR Site]</description></item>
        <item><term>Number</term><description>Street Number</description></item>
        <item><term>Road</term><description>Street Name</description></item>
        </list>
           </returns>")]

        // Web Method  to perform the search, using Authentication Key
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable PerformSearch(string search, string closedcust, string limit)
        {
            DataTable dtCust = new DataTable("CustSearchData");


            // An unauthorized caller gets a null table rather than an exception or an empty
            // result.
            if (!IsAuthorized("~~")) //autherized API?
                return null;
           
            // Comparison is case-insensitive and ignores surrounding spaces, so " true " gives
            // true; any other text, such as "yes" or "1", gives false.
            bool bClosedCust1 = closedcust.Trim().ToUpper().Equals("TRUE") ? true : false;
            dtCust = PerformSearchCore(search, bClosedCust1, limit);

            return dtCust;

        }

        [WebMethod(Description = @"
        <summary>
         Get listing of Customer Account Header information by search parameter.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='search'>Search Parameter</param>
        <param name='closedcust'>Include closed Customer Account ['True' = include closed account]</param>
        <param name='limit'>Limit returned results [E.g. '50','1000']</param>
        <returns>
            Global search result in the table with below fields:
        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>
        <item><term>Type</term><description>Customer Level ['Cust' = Customer Level, 'Site' = Site Level, 'Serv' = Service Level, 'Prospect' = Prospect Level]</description></item>
        <item><term>Customer</term><description>Customer Number [Max 10 characters]</description></item>
        <item><term>Site</term><description>Site Number [Max 4 characters]</description></item>
        <item><term>Service</term><description>Service Number [Max 3 characters]</description></item>
        <item><term>Description</term><description>Customer Name or Site Name</description></item>
        <item><term>Address</term><description>Address</description></item>
        <item><term>City</term><description>City</description></item>
        <item><term>Closed</term><description>Closed Status ['True' = Closed Customer/Site]</description></item>
        <item><term>Suspend</term><description>Suspend Status ['True' = Suspended Customer/Site]</description></item>
        <item><term>CM03_BILLTO</term><description>Bill To Type ['0' = Consolidated, '1' = AR Customer, '2' = AR Site]</description></item>
        <item><term>Number</term><description>Street Number</description></item>
        <item><term>Road</term><description>Street Name</description></item>
        </list>
           </returns>")]
        [System.Web.Services.Protocols.SoapHeader("token", Direction = System.Web.Services.Protocols.SoapHeaderDirection.In)]
        public DataTable PerformSearchForComp(string sLoginComp, string sLoginUser, string search, string closedcust, string limit)
        {
            DataTable dtCust = new DataTable("CustSearchData");

            // The authorization check runs before the company database is initialized, so a
            // rejected call never touches it.
            if (!IsAuthorized("~~")) //autherized API?
                return null;

            // Must run before PerformSearchCore, because every query in the search goes through
            // db_Company.
            this.InitalizeCompDB(sLoginComp);

            bool bClosedCust1 = closedcust.Trim().ToUpper().Equals("TRUE") ? true : false;
            dtCust = PerformSearchCore(search, bClosedCust1, limit);

            return dtCust;
        }

        /// <summary>
        /// limit is used only by the generic fallback; the card, bank, customer and prospect
        /// searches ignore it.
        /// </summary>
        private DataTable PerformSearchCore(string search, bool closedcust, string limit)
        {
            // Starts as an empty, schema-less table, so the prospect merge below can still fill it
            // when no customer SQL was built.
            DataTable dtCust = new DataTable("CustSearch");
            DataTable dtProspect = new DataTable("ProspectSearch");
            DataTable dtCreditCard = new DataTable("CreditCard");
            DataSet ds_comm = null;
            string customerSearchSql;
            string prospectSearchSql;
            string genericSearchSql;

            // A card or bank search that finds rows short-circuits everything else; a null table
            // or zero rows falls through to the text searches.
            dtCreditCard = CreditCardBankNumberSearch(search);
            if (dtCreditCard != null && dtCreditCard.Rows.Count > 0)
                return dtCreditCard;

            // The helper signals "no query for this input" with either the literal "Nothing" or an
            // empty string, so both values are checked.
            customerSearchSql = MelveZo.CommonUtility.WS_PerformIntelligentSearch(search, closedcust);
            if (!customerSearchSql.Equals("Nothing") && !customerSearchSql.Equals(""))
            {
                ds_comm = this.db_Company.GetDataSet(customerSearchSql, "CUSTDATA");
                dtCust = ds_comm.Tables[0];
            }

            prospectSearchSql = "";
            // The empty assignment above is immediately replaced; the helper's return value
            // decides whether a prospect query runs.
            prospectSearchSql = MelveZo.CommonUtility.WS_IntelligentSearchProspect(search);
            if (!prospectSearchSql.Equals("Nothing") && !prospectSearchSql.Equals(""))
            {
                ds_comm = this.db_Company.GetDataSet(prospectSearchSql, "PROSDATA");
                dtProspect = ds_comm.Tables[0];

                if (dtProspect != null && dtProspect.Rows.Count > 0)
                {
                    // Merge appends prospect rows into the customer table; with the default
                    // MissingSchemaAction.Add, prospect columns absent from the customer result
                    // are added.
                    dtCust.Merge(dtProspect);
                }
            }

            // The generic search runs only when both the prospect and the customer helpers
            // returned "Nothing" or an empty string. A query that ran but matched no rows does not
            // trigger the fallback.
            if (prospectSearchSql.Equals("Nothing") || prospectSearchSql.Equals(""))
            {
                if (customerSearchSql.Equals("Nothing") || customerSearchSql.Equals(""))
                {
                    genericSearchSql = MelveZo.CommonUtility.WS_GenericSearch(search, limit);
                    ds_comm = this.db_Company.GetDataSet(genericSearchSql, "GENDATA");
                    // Replaces dtCust outright, which is still the empty starting table because no
                    // customer SQL was built.
                    dtCust = ds_comm.Tables[0];
                }
            }

            return dtCust;
        }


        /// <summary>
        /// Credit card / Bank Account Search
        /// </summary>
        private DataTable CreditCardBankNumberSearch(string search)
        {
            // Search for credit card number
            DataSet ds1 = null;

            // Card detection is tested before bank detection, so a string containing both "CC:"
            // and "BA:" is treated as a card search.
            if (IsCreditCardNumber(search))
            {
                // Takes everything after the first colon and trims it, for example "cc: 1234 "
                // gives "1234"; this relies on the marker's colon being the first one in the
                // string.
                string strGetData = search.Substring(search.IndexOf(":") + 1).Trim();
                // The number is encoded first and then has its quotes doubled, so CC02_NUMBER is
                // compared against the encoded form as a Unicode literal.
                string strNumber = SqlLiteral(TxObjects.Cryptography.CreditCard.EncodeCardNumber(strGetData));
                // The three clauses match on customer only (CM03), on customer plus site (CM04),
                // and on both together; a null CC02_ACCTYPE marks a card row.
                string strWhere1 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM03_CUST AND CC02_ACCTYPE IS NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                string strWhere2 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM04_CUST AND CC02_SITE = CM04_SITE AND CC02_ACCTYPE IS NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                string strWhere3 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM03_CUST AND CC02_ACCTYPE IS NULL AND CC02_NUMBER = N'" + strNumber + "' ) and " +
                                   "EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM04_CUST AND CC02_SITE = CM04_SITE AND CC02_ACCTYPE IS NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                // WS_MakeSQL receives the three clauses plus an empty fourth argument and returns
                // the full query text.
                _Result = MelveZo.CommonUtility.WS_MakeSQL(strWhere1, strWhere2, strWhere3, "");
                ds1 = this.db_Company.GetDataSet(_Result, "CREDIT");
            }
            else if (IsBankAccountNumber(search))
            {
                string strGetData = search.Substring(search.IndexOf(":") + 1).Trim();
                string strNumber = SqlLiteral(TxObjects.Cryptography.CreditCard.EncodeCardNumber(strGetData));
                // Same three-clause shape as the card branch, but CC02_ACCTYPE IS NOT NULL selects
                // bank account rows instead of cards.
                string strWhere1 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM03_CUST AND CC02_ACCTYPE IS NOT NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                string strWhere2 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM04_CUST AND CC02_SITE = CM04_SITE AND CC02_ACCTYPE IS NOT NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                string strWhere3 = " WHERE EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM03_CUST AND CC02_ACCTYPE IS NOT NULL AND CC02_NUMBER = N'" + strNumber + "' ) and " +
                                   "EXISTS ( SELECT * FROM cc02 WHERE CC02_CUST = CM04_CUST AND CC02_SITE = CM04_SITE AND CC02_ACCTYPE IS NOT NULL AND CC02_NUMBER = N'" + strNumber + "' ) ";
                _Result = MelveZo.CommonUtility.WS_MakeSQL(strWhere1, strWhere2, strWhere3, "");
                ds1 = this.db_Company.GetDataSet(_Result, "BANKACC");
            }

            // Null means neither marker was present in the search text, so no query ran.
            if (ds1 == null)
                return null;

            // Only the first table of the returned DataSet is passed back to the caller.
            return ds1.Tables[0];

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil gives O''Neil; null is returned as null.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private bool IsCreditCardNumber(string strSearch)
        {
            // Matches "CC:" anywhere in the text and in any case, so "abc cc:123" also counts as a
            // card search.
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "CC:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }


        private bool IsBankAccountNumber(string strSearch)
        {
            // Matches "BA:" anywhere in the text, ignoring case; this is only reached when the
            // card test has already failed.
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "BA:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
