/*
 * Builds SQL Server query text for searching customer, site and service records by name, along
 * with regex tests that classify a search string by its shape or by a tag such as "WO:" or "ZP:".
 * Each search method splits the input into at most ten space-separated words and turns them into
 * LIKE conditions over name columns. Those conditions are spliced into a UNION of typed row sets
 * that share one column list. WS_GenericSearch covers the CM03/CM04/CM05 tables and the
 * CM03p/CM04p/CM05p tables in one statement, while the Cust and Prospect variants hand their
 * conditions to WS_MakeSQL or WS_MakeSQLProspect. Which row types appear, and whether closed rows
 * are dropped, depends on the static flags flagCust, flagSite, flagServ, flagServiceAddresses and
 * flagDisplayClosed, which are read as the text is built.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Configuration.Install;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        public static string WS_GenericSearch(string search, string limit)
        {
            // The exact-match branch overwrites search with its escaped form, so the raw text is
            // kept here to rebuild the prospect clauses further down.
            string originalSearch = search;
            // With a count of 10, the split yields at most ten tokens. For eleven words, the tenth
            // token holds "j k" with its space and is searched as one phrase. Doubled or trailing
            // spaces produce empty tokens, so "abc " splits into "abc" and "" and takes the
            // all-words path below.
            string[] tokens = search.Split(new char[] { ' ' }, 10);
            string whereCust = "";
            string whereSite = "";
            string whereServ = "";
            // whereAll stays empty in this method, so the type filter added after each NewTable
            // opens with WHERE rather than AND.
            string whereAll = "";

            //First we need to ensure that we are actually retrieving a where clause
            //for our search... If search is blank, we wont be able to show anything
            //so we need to make sure we aren't retrieving sql for blank/empty string search
            if (search.Trim().Length != 0)
            {
                //if the number of tokens in our search is 0 or 1, then we want to search for an exact
                //match on our search query
                //quoted search criteria also force an exact match
                if (tokens.Length < 2 || HasQuotationMarks(search))
                {
                    // Trims the text, strips leading and trailing double quotes, and doubles
                    // single quotes so a word like don't stays inside the SQL literal. For
                    // example, "\"Oak Hill\"" becomes Oak Hill and is matched as one phrase. Input
                    // made only of quotes becomes empty here, giving LIKE '%%'.
                    search = search.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");

                    // Customer rows match on CM03_NAME alone. Site and service rows match when the
                    // text appears in CM03_NAME, CM04_NAME or CM04_MNAM. Each test is %text%, a
                    // contains-match anywhere in the column.
                    whereCust = " WHERE ( CM03.CM03_NAME LIKE '%" + search + "%' )";
                    whereSite = " WHERE ( ( CM03.CM03_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04.CM04_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04.CM04_MNAM LIKE '%" + search + "%' ) )";
                    whereServ = " WHERE ( ( CM03.CM03_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04.CM04_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04.CM04_MNAM LIKE '%" + search + "%' ) )";
                }
                else //not an exact match
                {
                    // All-words path: the per-word groups are joined by AND, so every word must
                    // hit, though each may hit a different name column. For "acme north",
                    // whereCust becomes " WHERE  ( CM03.CM03_NAME LIKE '%acme%' ) AND  (
                    // CM03.CM03_NAME LIKE '%north%' ) " once the tail is cut.
                    whereCust = " WHERE ";
                    whereSite = " WHERE ";
                    whereServ = " WHERE ";

                    //every searched word must be found, in any order
                    foreach (string s in tokens)
                    {
                        // Quotes are stripped only at the ends of each token. An empty token from
                        // extra spaces becomes LIKE '%%', which matches every non-null name.
                        string tempSearch = s.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");

                        whereCust += " ( CM03.CM03_NAME LIKE '%" + tempSearch + "%' ) AND ";
                        whereSite += " ( ( CM03.CM03_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04.CM04_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04.CM04_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                        whereServ += " ( ( CM03.CM03_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04.CM04_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04.CM04_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                    }

                    //strip off trailing and on the strings we've built
                    whereCust = whereCust.Remove(whereCust.Length - 5, 5);
                    // Each clause ends with " AND ", exactly five characters. At least one token
                    // was appended because this path needs two or more tokens, so the cut never
                    // removes any of " WHERE ".
                    whereSite = whereSite.Remove(whereSite.Length - 5, 5);
                    whereServ = whereServ.Remove(whereServ.Length - 5, 5);
                }
            }
            // Today's date is written as yyyyMMdd with the invariant culture. SQL Server reads
            // that literal the same way under any language setting, and the closed filter compares
            // against it with no time part.
            DateTime today = System.DateTime.Today;

            ////All of the sqlizing begins here.

            string declareDt = @"declare @dtToday smalldatetime set @dtToday = '" + today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";
            string sql = declareDt;

            //if we aren't searching (showing the most recent set of records) then we need to be able to
            //limit this.
            if (search.Trim().Equals(""))
            {
                int topCount;
                // TOP is added only when search is blank at this point. That check uses the
                // escaped value, so a search of just two quote marks also counts as blank. A limit
                // of "50" gives "SELECT TOP 50 * FROM"; an empty or non-numeric limit gives no
                // TOP.
                if (int.TryParse(limit.Trim(), out topCount))
                {
                    sql += "SELECT TOP " + topCount + " * FROM";
                }
                else
                {
                    sql += "SELECT * FROM";
                }
            }
            else
            {
                sql += "SELECT * FROM";
            }
            // Both halves are wrapped in derived table B, so TOP and the final ORDER BY apply to
            // the combined rows rather than to one half.
            sql += " (";

            //customers and prospects come from different tables, so the where clauses
            //are built once for each of them
            sql += @" SELECT * FROM ( ( ";

            // With flagServiceAddresses set, the CUST branch and its trailing UNION ALL are left
            // out, so the inner union starts with the SITE branch.
            if (!flagServiceAddresses)
            {
                // UNION pairs columns by position, and every branch here and in the prospect half
                // lists the same 13 columns in the same order: Type, Customer, Site, Service,
                // Description, Address, City, Closed, Suspend, a bill-to code, Billto, Number,
                // Road. Adding or moving a column in one branch needs the same change in all five
                // others. Result column names come from whichever branch is first.
                sql += " SELECT 'CUST' AS 'Type', CM03_CUST AS 'Customer', null AS 'Site', null AS 'Service', CM03_NAME AS 'Description', CM03_ADD1 AS 'Address', CM03_CITY AS 'City', CM03_CDTE AS 'Closed', CM03_SUSDATE AS 'Suspend', CM03_BILLTO, ";
                // The Billto text comes from BILLTOTYPES_DESC when User.iHaulIt equals Haul_iT or
                // Manage_iT, and from BILLTOTYPES_DESCW otherwise. The same choice is repeated in
                // every branch that joins BILLTOTYPES.
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                {
                    sql += "BILLTOTYPES_DESC AS Billto, ";
                }
                else
                {
                    sql += "BILLTOTYPES_DESCW AS Billto, ";
                }
                sql += " null as 'Number', null as 'Road'";
                // The LEFT OUTER JOIN keeps customers whose CM03_BILLTO has no BILLTOTYPES row;
                // Billto is then null.
                sql += " FROM CM03 LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
                sql += whereCust;
                //end CUST
                sql += " ) UNION ALL( ";
            }

            sql += @" SELECT 'SITE' AS 'Type', CM04_CUST AS 'Customer', CM04_SITE AS 'Site', null AS 'Service', CM04_NAME AS 'Description', ";
            // The address is built one of two ways. When CM04_ROAD holds non-blank text,
            // CM04_ANUM, CM04_SPFX, CM04_ROAD and CM04_NESW are joined with spaces; otherwise
            // CM04_ADD2 through CM04_ADD5 are joined. ISNULL turns each missing part into an empty
            // string so one NULL doesn't blank the whole concatenation. For example, ANUM 12 and
            // ROAD Oak with the other parts null gives "12  Oak ". convert(char(10)) pads the
            // number and rtrim removes the padding.
            sql += " CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 ";
            sql += " THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') ";
            sql += " ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') ";
            sql += " END AS 'Address', ";
            // Closed is CM04_EDTE for sites, CM03_CDTE for customers and CM05_EDTE for services.
            // The closed filter further down reads only this shared column.
            sql += " CM04_CITY AS 'City', CM04_EDTE AS 'Closed', CM04_SUSDATE AS 'Suspend', CM03_BILLTO, ";
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                sql += " BILLTOTYPES_DESC AS Billto, ";
            }
            else
            {
                sql += " BILLTOTYPES_DESCW AS Billto, ";
            }
            sql += " CM04_ANUM as 'Number', CM04_ROAD as 'Road'";

            sql += " FROM CM04 ";
            // Each site is joined to its customer by CM04_CUST, so a customer-name match in
            // whereSite also finds that customer's sites. Sites without a CM03 row stay in, with
            // the CM03 columns null.
            sql += " LEFT OUTER JOIN CM03 ON CM04_CUST = CM03_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
            sql += whereSite;
            //end SITE
            sql += "\t) UNION ALL( ";
            // The service Description is "[C]" when CM05_COMP = 1, then quantity and size with
            // ".00" removed, the unit, and the CD05 description. For example, qty 2.00 and size
            // 4.00 give "[C]2 - 4 <unit> - <type>". City shows CM05_NOT2 while CM05_EDTE is null;
            // otherwise it shows the end date in style 101 (mm/dd/yyyy) followed by the CD03
            // description.
            sql += " SELECT 'SERV' AS 'Type', CM05_CUST AS 'Customer', CM05_SITE AS 'Site', CM05_SERV AS 'Service',  CASE WHEN CM05_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05_SIZE), '.00', '') + ' ' + IsNull(CM05_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Description', CM05_NOT1 AS 'Address', CASE WHEN CM05_EDTE IS NULL THEN CM05_NOT2 ELSE CONVERT(CHAR(10), CM05_EDTE, 101) + ' - ' + CD03_DESC END AS 'City', CM05_EDTE AS 'Closed', null as 'Suspend', null as CM03_BILLTO, '' AS BILLTO, ";

            sql += " null as 'Number', null as 'Road'";
            sql += " FROM CM05 ";
            sql += " LEFT OUTER JOIN CM03 ON CM05_CUST = CM03_CUST ";
            // The join on both customer and site gives each service row the names of its own site,
            // so whereServ can test the same three name columns as whereSite.
            sql += " LEFT OUTER JOIN CM04 ON ( CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE ) ";
            sql += " LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE ";
            sql += " LEFT OUTER JOIN CD03 ON CM05_ECOD = CD03_CODE ";
            sql += whereServ;
            //end SERV
            sql += @" ) ) NewTable ";

            // whereAll is empty here, so nothing is appended and the flag filter below starts with
            // WHERE.
            sql += whereAll;

            //the flags determine which record types (customer, site, service, service addresses)
            //are returned, and whether closed records are left out
            if (flagCust || flagSite || flagServ || !flagDisplayClosed || flagServiceAddresses)
            {
                // The filter is built only when some flag asks for it. With every type flag off
                // and flagDisplayClosed set, no filter is added and all three row types come back.
                string tempSql = "";

                //this is an indication of whether or not the where clause was just created, or, if
                //one didn't need to be. This affects how we split up the AND or WHERE clause
                if (whereAll.Length == 0)//determines if whereAll has a where clause or not
                {
                    tempSql += " WHERE ";
                }
                else
                {
                    tempSql += " AND ";
                }

                //begin new where statement
                tempSql += " ( ";

                //first - check if we need to only return records that are Service Addresses
                if (flagServiceAddresses)
                {
                    // In service-address mode only SITE rows pass. The extra ')' closes the " ( "
                    // opened above so the closed check can still follow with AND.
                    tempSql += " ( NewTable.Type = 'SITE' ) )";
                    //no other wheres are needed here - we only want to return 'SITE' records
                }
                else
                //if we don't only need a single set of records, then we need to do
                //some extra criteria checks.
                {
                    if (flagCust)
                    {
                        // Type tests are ORed. When flagCust is off, the first test added begins
                        // with OR. For example, with flagSite and flagServ set, tempSql starts "
                        // WHERE  (  OR ( NewTable.Type = 'SITE' )", and the cleanup below turns "(
                        // OR" into "(".
                        tempSql += " ( NewTable.Type = 'CUST' ) ";
                    }
                    if (flagSite)
                    {
                        tempSql += " OR ( NewTable.Type = 'SITE' ) ";
                    }
                    if (flagServ)
                    {
                        tempSql += " OR ( NewTable.Type = 'SERV' ) ";
                    }
                    //close the additional Parenthesis we added at the start.
                    tempSql += " ) ";
                }

                //we are not using closed records - so we need to add additional requirements
                //to ensure that they are actually not closed
                //NOTE: our declare exists further up to simplify this process.
                if (!flagDisplayClosed)
                {
                    // Rows with no close date, or a close date still after today, are kept; a row
                    // closed today or earlier is dropped. With no type flag set, tempSql reads "
                    // WHERE  (  )  AND ( NewTable.Closed ...". The cleanup turns "(  )  AND" into
                    // "AND" and then "WHERE  AND" into "WHERE", leaving " WHERE ( NewTable.Closed
                    // ...".
                    tempSql += " AND ( NewTable.Closed IS NULL OR NewTable.Closed > @dtToday ) ";
                }

                //clean up the empty and doubled parts of the where clause
                sql += tempSql.Replace("(  OR", "(").Replace("(  )  AND", "AND").Replace("WHERE  AND", "WHERE");
            }

            //build the prospect where clauses
            search = originalSearch;
            // The prospect clauses are rebuilt from the raw text with the same exact-phrase and
            // all-words rules, but on CM03p and CM04p columns.
            tokens = search.Split(new char[] { ' ' }, 10);
            whereCust = "";
            whereSite = "";
            whereServ = "";
            whereAll = "";

            if (search.Trim().Length != 0)
            {
                if (tokens.Length < 2 || HasQuotationMarks(search))
                {
                    search = search.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");

                    // Same column choice as the first half: prospect customers match on
                    // CM03p_NAME, and prospect sites and services on CM03p_NAME, CM04p_NAME or
                    // CM04p_MNAM.
                    whereCust = " WHERE ( CM03p.CM03p_NAME LIKE '%" + search + "%' )";
                    whereSite = " WHERE ( ( CM03p.CM03p_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04p.CM04p_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + search + "%' ) )";
                    whereServ = " WHERE ( ( CM03p.CM03p_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04p.CM04p_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + search + "%' ) )";
                }
                else
                {
                    whereCust = " WHERE ";
                    whereSite = " WHERE ";
                    whereServ = " WHERE ";

                    foreach (string s in tokens)
                    {
                        string tempSearch = s.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");
                        whereCust += " ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%' ) AND ";
                        whereSite += " ( ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04p.CM04p_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                        whereServ += " ( ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04p.CM04p_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                    }
                    whereCust = whereCust.Remove(whereCust.Length - 5, 5);
                    whereSite = whereSite.Remove(whereSite.Length - 5, 5);
                    whereServ = whereServ.Remove(whereServ.Length - 5, 5);
                }
            }

            // UNION returns distinct rows over the whole combined result, so any two identical
            // rows, even from the same half, collapse into one. The differing Type values (CUST
            // against PCUST and so on) keep customer rows and prospect rows apart.
            sql += "UNION";

            sql += @" SELECT * FROM ( ( ";

            //begin right side

            if (!flagServiceAddresses)
            {
                // Closed and Suspend are NULL cast to smalldatetime so these positions line up
                // with the date columns of the first half. Number carries cm03p_custlink instead
                // of a street number.
                sql += " SELECT 'PCUST' AS 'Type', CM03p_CUST AS 'Customer', null AS 'Site', null AS 'Service', CM03p_NAME AS 'Description', CM03p_ADD1 AS 'Address', CM03p_CITY AS 'City',cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend', CM03p_BILLTO,";
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                {
                    // REPLACE rewrites "Customer" to "Prospect" inside the bill-to description,
                    // only for the Haul_iT and Manage_iT types.
                    sql += " REPLACE(BILLTOTYPES_DESC, 'Customer', 'Prospect') AS Billto, ";
                }
                else
                {
                    sql += " BILLTOTYPES_DESCW AS Billto, ";
                }
                sql += " cm03p_custlink as 'Number', null as 'Road'";
                sql += " FROM CM03p  LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03P_BILLTO ";
                sql += whereCust;
                //end PCUST
                sql += " ) UNION ALL( ";
            }
            sql += @" SELECT 'PSITE' AS 'Type', CM04p_CUST AS 'Customer', CM04p_SITE AS 'Site', null AS 'Service', CM04p_NAME AS 'Description', ";
            sql += " CASE WHEN LEN(LTRIM(CM04p_ROAD))> 0 ";
            sql += " THEN rtrim(ISNULL(convert(char(10),cm04p.CM04p_ANUM),'')) + ' ' + ISNULL(cm04p.CM04p_SPFX,'') + ' ' + ISNULL(cm04p.CM04p_ROAD,'') + ' ' + ISNULL(cm04p.CM04p_NESW,'') ";
            sql += " ELSE ISNULL(cm04p.CM04p_ADD2, N'') + N' ' + ISNULL(cm04p.CM04p_ADD3, N'') + N' ' + ISNULL(cm04p.CM04p_ADD4, N'') + N' ' + ISNULL(cm04p.CM04p_ADD5, N'') ";
            sql += " END AS 'Address', ";
            // NULL AS CM03p_BILLTO keeps the bill-to code position so the branch still has 13
            // columns.
            sql += " CM04p_CITY AS 'City', cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend', NULL AS CM03p_BILLTO,";
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                sql += " REPLACE(BILLTOTYPES_DESC, 'Customer', 'Prospect') AS Billto, ";
            }
            else
            {
                sql += " BILLTOTYPES_DESCW AS Billto, ";
            }
            sql += " CM04p_ANUM as 'Number', CM04p_ROAD as 'Road'";
            sql += " FROM CM04p ";
            sql += " LEFT OUTER JOIN CM03p ON CM04p_CUST = CM03p_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03P_BILLTO ";
            sql += whereSite;

            //end PSITE
            sql += "\t) UNION ALL( ";

            // Same description rule as SERV. Address and City are null, and there is no CD03 join
            // here.
            sql += @" SELECT 'PSERV' AS 'Type', CM05p_CUST AS 'Customer', CM05p_SITE AS 'Site', CM05p_SERV AS 'Service', CASE WHEN CM05p_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05p_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05p_SIZE), '.00', '') + ' ' + IsNull(CM05p_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Description', null AS 'Address', null AS 'City', cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) as 'Suspend', NULL AS CM03p_BILLTO, '' AS BILLTO, ";
            sql += " null as 'Number', null as 'Road'";
            sql += " FROM CM05p ";
            sql += " LEFT OUTER JOIN CM03p ON CM05p_CUST = CM03p_CUST ";
            sql += " LEFT OUTER JOIN CM04p ON ( CM05p_CUST = CM04p_CUST AND CM05p_SITE = CM04p_SITE ) ";
            sql += " LEFT OUTER JOIN CD05 ON CM05p_TYPE = CD05_CODE ";
            sql += whereServ;

            //end PSERV
            sql += @" ) ) NewTable ";

            sql += whereAll;


            // There is no !flagDisplayClosed term here. Every prospect row has a NULL Closed, so a
            // closed check would keep them all anyway.
            if (flagCust || flagSite || flagServ || flagServiceAddresses)
            {
                string tempSql = "";

                if (whereAll.Length == 0)//determins if whereAll has a where clause or not
                {
                    tempSql += " WHERE ";
                }
                else
                {
                    tempSql += " AND ";
                }

                tempSql += " ( ";
                if (flagServiceAddresses)
                {
                    // Service-address mode keeps only PSITE rows, with the extra ')' closing the
                    // group as in the first half.
                    tempSql += " ( NewTable.Type = 'PSITE' ) )";
                }
                else
                {
                    if (flagCust)
                    {
                        tempSql += " ( NewTable.Type = 'PCUST' ) ";
                    }
                    if (flagSite)
                    {
                        tempSql += " OR ( NewTable.Type = 'PSITE' ) ";
                    }
                    if (flagServ)
                    {
                        tempSql += " OR ( NewTable.Type = 'PSERV' ) ";
                    }
                    tempSql += " ) ";
                }

                //There are several occasions where the AND and WHERE conflict, and this pertains
                //to us building the SQL on the fly.
                sql += tempSql.Replace("(  OR", "(").Replace("(  ) AND", "AND").Replace("WHERE  AND", "WHERE");
            }

            // Closes the parenthesis opened after the optional TOP and names the derived table B.
            // Because TOP sits in the same SELECT as ORDER BY, it keeps the first n rows by
            // Customer, Site, Service.
            sql += ") B";
            sql += " ORDER BY Customer, Site, Service";

            return sql;
        }//End WS_GenericSearch

        /// <summary>
        /// Builds a prospect-only query from where clauses the caller has already built. Its
        /// branches have 12 columns, without a bill-to code column, and there is no outer wrapper,
        /// so ORDER BY applies directly to NewTable. whereAll should be empty or a complete WHERE
        /// clause, because a non-empty value makes the type filter begin with AND. No TOP is added
        /// here.
        /// </summary>
        public static string WS_MakeSQLProspect(string whereCust, string whereSite, string whereServ, string whereAll)
        {
            DateTime today = System.DateTime.Today;

            string sql = "";
            sql = "declare @dtToday smalldatetime set @dtToday = '" + today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";

            sql += @" SELECT * FROM ( ( ";
            if (!flagServiceAddresses)
            {
                // Same PCUST columns as in WS_GenericSearch minus the bill-to code. The PSITE and
                // PSERV branches below must keep this 12-column order.
                sql += " SELECT 'PCUST' AS 'Type', CM03p_CUST AS 'Customer', null AS 'Site', null AS 'Service', CM03p_NAME AS 'Description', CM03p_ADD1 AS 'Address', CM03p_CITY AS 'City',cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend',";
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                {
                    sql += "REPLACE(BILLTOTYPES_DESC, 'Customer', 'Prospect') AS Billto, ";
                }
                else
                {
                    sql += "BILLTOTYPES_DESCW AS Billto, ";
                }
                sql += " cm03p_custlink as 'Number', null as 'Road'";
                sql += " FROM CM03p LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03P_BILLTO ";
                sql += whereCust;

                //end PCUST
                sql += " ) UNION ALL( ";
            }
            sql += @" SELECT 'PSITE' AS 'Type', CM04p_CUST AS 'Customer', CM04p_SITE AS 'Site', null AS 'Service', CM04p_NAME AS 'Description', ";
            sql += " CASE WHEN LEN(LTRIM(CM04p_ROAD))> 0 ";
            sql += " THEN rtrim(ISNULL(convert(char(10),cm04p.CM04p_ANUM),'')) + ' ' + ISNULL(cm04p.CM04p_SPFX,'') + ' ' + ISNULL(cm04p.CM04p_ROAD,'') + ' ' + ISNULL(cm04p.CM04p_NESW,'') ";
            sql += " ELSE ISNULL(cm04p.CM04p_ADD2, N'') + N' ' + ISNULL(cm04p.CM04p_ADD3, N'') + N' ' + ISNULL(cm04p.CM04p_ADD4, N'') + N' ' + ISNULL(cm04p.CM04p_ADD5, N'') ";
            sql += " END AS 'Address', ";
            sql += " CM04p_CITY AS 'City', cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) AS 'Suspend', ";
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
            {
                sql += " REPLACE(BILLTOTYPES_DESC, 'Customer', 'Prospect') AS Billto, ";
            }
            else
            {
                sql += " BILLTOTYPES_DESCW AS Billto, ";
            }
            sql += " CM04p_ANUM as 'Number', CM04p_ROAD as 'Road'";
            //end PSITE

            sql += " FROM CM04p ";
            sql += " LEFT OUTER JOIN CM03p ON CM04p_CUST = CM03p_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03P_BILLTO ";
            sql += whereSite;

            sql += "\t) UNION ALL( ";

            // PSERV ends with '' AS BILLTO to fill the Billto position, keeping 12 columns like
            // PCUST and PSITE.
            sql += @" SELECT 'PSERV' AS 'Type', CM05p_CUST AS 'Customer', CM05p_SITE AS 'Site', CM05p_SERV AS 'Service', CASE WHEN CM05p_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05p_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05p_SIZE), '.00', '') + ' ' + IsNull(CM05p_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Description', null AS 'Address', null AS 'City', cast(null as smalldatetime) AS 'Closed', cast(null as smalldatetime) as 'Suspend', '' AS BILLTO, ";
            sql += " null as 'Number', null as 'Road'";
            sql += " FROM CM05p ";
            sql += " LEFT OUTER JOIN CM03p ON CM05p_CUST = CM03p_CUST ";
            sql += " LEFT OUTER JOIN CM04p ON ( CM05p_CUST = CM04p_CUST AND CM05p_SITE = CM04p_SITE ) ";
            sql += " LEFT OUTER JOIN CD05 ON CM05p_TYPE = CD05_CODE ";
            sql += whereServ;

            //end PSERV
            sql += @" ) ) NewTable ";
            sql += whereAll;

            // Same type filter as the prospect half of WS_GenericSearch. With no flag set, every
            // prospect row type is returned.
            if (flagCust || flagSite || flagServ || flagServiceAddresses)
            {
                string tempSql = "";

                if (whereAll.Length == 0)//determins if whereAll has a where clause or not
                {
                    tempSql += " WHERE ";
                }
                else
                {
                    tempSql += " AND ";
                }

                tempSql += " ( ";
                if (flagServiceAddresses)
                {
                    tempSql += " ( NewTable.Type = 'PSITE' ) )";
                }
                else
                {
                    if (flagCust)
                    {
                        tempSql += " ( NewTable.Type = 'PCUST' ) ";
                    }
                    if (flagSite)
                    {
                        tempSql += " OR ( NewTable.Type = 'PSITE' ) ";
                    }
                    if (flagServ)
                    {
                        tempSql += " OR ( NewTable.Type = 'PSERV' ) ";
                    }
                    tempSql += " ) ";
                }

                //There are several occasions where the AND and WHERE conflict, and this pertains
                //to us building the SQL on the fly.
                sql += tempSql.Replace("(  OR", "(").Replace("(  ) AND", "AND").Replace("WHERE  AND", "WHERE");
            }

            sql += " ORDER BY Customer, Site, Service ";

            return sql;
        }

        /// <summary>
        /// Builds the CM03/CM04 conditions with the same rules as the first half of
        /// WS_GenericSearch and passes them to WS_MakeSQL with an empty whereAll. Row limiting is
        /// applied afterwards by editing the returned text.
        /// </summary>
        public static string WS_GenericSearchCust(string search, string limit)
        {
            string[] tokens = search.Split(new char[] { ' ' }, 10);
            string whereCust = "";
            string whereSite = "";
            string whereServ = "";

            if (search.Trim().Length != 0)
            {
                if (tokens.Length < 2 || HasQuotationMarks(search))
                {
                    // Exact-phrase path: trims, strips surrounding double quotes and doubles
                    // single quotes, as in WS_GenericSearch.
                    search = search.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");


                    whereCust = " WHERE ( CM03.CM03_NAME LIKE '%" + search + "%' )";
                    whereSite = " WHERE ( ( CM03.CM03_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04.CM04_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04.CM04_MNAM LIKE '%" + search + "%' ) )";
                    whereServ = " WHERE ( ( CM03.CM03_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04.CM04_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04.CM04_MNAM LIKE '%" + search + "%' ) )";


                }
                else
                {
                    whereCust = " WHERE ";
                    whereSite = " WHERE ";
                    whereServ = " WHERE ";


                    // All-words path: every token must match some name column, and the trailing "
                    // AND " is cut after the loop.
                    foreach (string s in tokens)
                    {
                        string tempSearch = s.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");
                        whereCust += " ( CM03.CM03_NAME LIKE '%" + tempSearch + "%' ) AND ";
                        whereSite += " ( ( CM03.CM03_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04.CM04_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04.CM04_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                        whereServ += " ( ( CM03.CM03_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04.CM04_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04.CM04_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                    }
                    whereCust = whereCust.Remove(whereCust.Length - 5, 5);
                    whereSite = whereSite.Remove(whereSite.Length - 5, 5);
                    whereServ = whereServ.Remove(whereServ.Length - 5, 5);
                }
            }

            string sqlResult = WS_MakeSQL(whereCust, whereSite, whereServ, "");

            // The blank check uses search after any escaping, so quotes alone count as blank.
            if (search.Trim().Equals(""))
            {
                int topCount;
                if (int.TryParse(limit.Trim(), out topCount))
                {
                    // String.Replace changes every occurrence of "SELECT *" in the text, not only
                    // the first.
                    sqlResult = sqlResult.Replace("SELECT *", "SELECT TOP " + topCount + " *");
                }
            }


            return sqlResult;
        }

        /// <summary>
        /// Prospect counterpart of WS_GenericSearchCust, using CM03p and CM04p columns and
        /// WS_MakeSQLProspect.
        /// </summary>
        public static string WS_GenericSearchProspect(string search, string limit)
        {
            string[] tokens = search.Split(new char[] { ' ' }, 10);
            string whereCust = "";
            string whereSite = "";
            string whereServ = "";

            if (search.Trim().Length != 0)
            {
                if (tokens.Length < 2 || HasQuotationMarks(search))
                {
                    search = search.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");


                    whereCust = " WHERE ( CM03p.CM03p_NAME LIKE '%" + search + "%' )";
                    whereSite = " WHERE ( ( CM03p.CM03p_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04p.CM04p_NAME LIKE '%" + search + "%'";
                    whereSite += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + search + "%' ) )";
                    whereServ = " WHERE ( ( CM03p.CM03p_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04p.CM04p_NAME LIKE '%" + search + "%'";
                    whereServ += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + search + "%' ) )";

                }
                else
                {
                    whereCust = " WHERE ";
                    whereSite = " WHERE ";
                    whereServ = " WHERE ";


                    foreach (string s in tokens)
                    {
                        string tempSearch = s.Trim().TrimStart('"').TrimEnd('"').Replace("'", "''");
                        whereCust += " ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%' ) AND ";
                        whereSite += " ( ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04p.CM04p_NAME LIKE '%" + tempSearch + "%'";
                        whereSite += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                        whereServ += " ( ( CM03p.CM03p_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04p.CM04p_NAME LIKE '%" + tempSearch + "%'";
                        whereServ += " ) OR ( CM04p.CM04p_MNAM LIKE '%" + tempSearch + "%' ) ) AND ";
                    }
                    whereCust = whereCust.Remove(whereCust.Length - 5, 5);
                    whereSite = whereSite.Remove(whereSite.Length - 5, 5);
                    whereServ = whereServ.Remove(whereServ.Length - 5, 5);
                }
            }

            // In WS_MakeSQLProspect's text the only "SELECT *" is the opening "SELECT * FROM ( (
            // ". A limit of "25" therefore gives "SELECT TOP 25 * FROM ( ( ", which caps the whole
            // ordered union.
            string sqlResult = WS_MakeSQLProspect(whereCust, whereSite, whereServ, "");

            if (search.Trim().Equals(""))
            {
                int topCount;
                if (int.TryParse(limit.Trim(), out topCount))
                {
                    sqlResult = sqlResult.Replace("SELECT *", "SELECT TOP " + topCount + " *");
                }
            }

            return sqlResult;
        }

        /// <summary>
        /// True when the first and last characters are both '"'. It reads text[0], so it needs a
        /// non-empty string; callers only reach it after search.Trim() is non-empty. A lone '"'
        /// counts as quoted because its first and last character are the same. Text with a leading
        /// space before the quote returns false.
        /// </summary>
        private static bool HasQuotationMarks(string text)
        {
            bool hasQuotes = false;
            if (text[0] == '"' && text[text.Length - 1] == '"')
                hasQuotes = true;
            return hasQuotes;
        }

        /// <summary>
        /// Anchored at both ends: an optional three-digit area code, bare or in parentheses, then
        /// three and four digits, with optional hyphen or space separators. "(123) 456-7890", "123
        /// 456 7890" and "4567890" match; "123.456.7890" does not.
        /// </summary>
        private static bool WS_IsPhone(string strSearch)
        {
            string strRegex = @"^(\(\d{3}\)(-|\s)?|\d{3}(-|\s)?)?\d{3}(-|\s)?\d{4}$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);

            return re.IsMatch(strSearch);
        }

        /// <summary>
        /// Matches incomplete phone input such as "123-", "123-45", "(123)", "(123) 456-" and
        /// "123-456-78".
        /// </summary>
        private static bool WS_IsPartialPhone(string strSearch)
        {
            // This regex is specific to whole, partial, or formatted phone numbers.  
            //Any deviation from one of the fomats justified previously will cause to 
            //to not match.
            string strRegex = @"(^(\d{3}(-|\s)(\d{1,3})?)$)|(^(\(\d{3}\)(-|\s)?(\d{1,3})?(-)?)$)|^(\d{3}-(\d{3}(-(\d{1,3})?)?)?)$|^(d{3}-d{4})$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);

            return re.IsMatch(strSearch);
        }

        /// <summary>
        /// "42" and "123456" match; "1234567" and "12a" do not.
        /// </summary>
        private static bool IsCustomer(string strSearch)
        {
            //customer numbers are made of 1 to 6 digits only
            string regexString = @"^(\d{1,6})$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Requires a leading number, a space, then a word of letters, hyphens or digits in which
        /// each letter may be followed by a dot, then more space-separated letter words. "100 St.
        /// Clair" matches; "Main St" does not because it has no leading number.
        /// </summary>
        private static bool IsAddress(string strSearch)
        {
            //. is an acceptable character for numbered street names.
            string regexString = "^(\\d+ ([a-zA-Z\\-](\\.)?|(\\d))+(( )*[a-zA-Z]*)*)$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Looks for the tag "ADD:" anywhere in the text, ignoring case, so "x add:12 Oak" also
        /// matches.
        /// </summary>
        private static bool IsSpecificAddress(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "ADD:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Looks for "STN:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsSpecificCustAddress(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "STN:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Uppercases the text, removes "ZP:" and trims before testing, so "zp: 12345-6789" and
        /// "12345" match, but "1234" does not.
        /// </summary>
        private static bool IsZipCode(string strSearch)
        {
            string regexString = @"^((\d{5})(-\d{4})?)$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch.ToUpper().Replace("ZP:", "").Trim());
        }
        /// <summary>
        /// Letter, digit, letter, an optional space, then digit, letter, digit: "A1B 2C3" and
        /// "a1b2c3" match.
        /// </summary>
        private static bool IsPostalCode(string strSearch)
        {
            string regexString = @"^([a-zA-Z]\d[a-zA-Z]( )?\d[a-zA-Z]\d)$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Looks for "OC:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsOldCustomer(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "OC:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Two dot-separated digit groups: "12.3" matches, while "12" and "12.3.4" do not.
        /// </summary>
        private static bool IsSite(string strSearch)
        {
            string regexString = @"^((\d)+\.(\d)+)$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Three dot-separated digit groups, so "12.3.4" matches and "12.3" does not.
        /// </summary>
        private static bool IsService(string strSearch)
        {
            string regexString = @"^((\d)+\.(\d)+\.(\d)+)$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Any text containing '@' matches, including "a@".
        /// </summary>
        private static bool IsEmail(string strSearch)
        {
            string regexString = @"@";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(regexString);
            return re.IsMatch(strSearch);
        }
        /// <summary>
        /// Looks for "CT:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsContractNumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "CT:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Looks for "PO:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsPONumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "PO:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// The pattern is anchored only at the end. "WO: 123", "WO:" with no digits, and "xWO:55"
        /// all match, but "WO: abc" does not.
        /// </summary>
        private static bool IsWorkOrderNumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "WO:( )?\\d*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Any text containing "WO:" matches, so every string IsWorkOrderNumber accepts is accepted
        /// here as well.
        /// </summary>
        private static bool IsWorkOrderText(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "WO:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Anchored only at the end, like the work-order test: "SC: 77" and "SC:" match, "SC: 7a"
        /// does not.
        /// </summary>
        private static bool IsServiceCallNumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "SC:( )?\\d*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Looks for "DT:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsDisposalTicketNumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "DT:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Anchored at both ends. Either "I:" or "Invoice Number = I:", an optional space, and
        /// digits to the end: "i: 42" and "Invoice Number = I:42" match, "xI:42" does not.
        /// </summary>
        private static bool IsInvoiceNumber(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "^I:( )?\\d*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                || System.Text.RegularExpressions.Regex.IsMatch(strSearch, @"^Invoice Number = I:( )?\d*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Looks for "CN:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsContactName(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "CN:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Looks for "CITY:" anywhere in the text, ignoring case.
        /// </summary>
        private static bool IsCity(string strSearch)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strSearch, "CITY:", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
