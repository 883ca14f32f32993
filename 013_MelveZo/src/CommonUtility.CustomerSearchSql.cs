/*
 * Builds T-SQL text for a search that returns customer (CUST), site (SITE) and service (SERV) rows
 * in one result shaped by the same column aliases. The address helpers turn a typed address into a
 * WHERE fragment, and WS_MakeSQLAddress and WS_MakeSQL wrap caller-supplied conditions in a
 * three-way UNION ALL. The static flags flagCust, flagSite, flagServ, flagDisplayClosed and
 * flagServiceAddresses decide which row types survive and whether closed rows are hidden.
 * User.iHaulIt picks which BILLTOTYPES description becomes the Billto column. Values typed by the
 * user are embedded as literals, with single quotes doubled.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Security.Cryptography;
using System.IO.Ports;
using System.Management;
using System.Drawing.Printing;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        #region  address suggestion
        /// <summary>
        /// Returns a SQL literal for text: a number when it parses as a decimal, otherwise a quoted
        /// string. For example, "12.50" gives 12.50, "1e3" gives 1000, and O'Neil gives 'O''Neil'.
        /// </summary>
        private static string WS_NumberLiteral(string text)
        {
            decimal value;
            // The invariant culture plus Float style means "1,5" does not parse, so it falls to
            // the quoted branch instead of being read with a local decimal separator.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value.ToString(CultureInfo.InvariantCulture);
            // This fallback also covers tokens that CommonUtility.IsNumeric accepts but
            // decimal.TryParse rejects, so the result stays a valid literal. A null text becomes
            // the empty literal ''.
            return "'" + (text ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Turns a typed address into an OR fragment against CM04 site columns. The fragment starts
        /// with ")" and leaves its last group open, so the caller must place it after an open
        /// parenthesis and close it afterwards. If ParseList yields no tokens, the result is an
        /// empty string.
        /// </summary>
        private static string WS_GetParseAddressSQL(string address)
        {
            StringBuilder sb = new StringBuilder();
            // The tokens only decide which branch runs. The third branch splits the raw address
            // again at its first space.
            ArrayList al = CommonUtility.ParseList(address, new char[] { ' ' });//use a " " as delimiter
            // The branches are tested in order. A lone number matches either the house number or
            // the unit. A first token that is not numeric searches the whole text as a road,
            // whatever the token count. The third branch is therefore reached only when a number
            // is followed by more tokens.
            if (al.Count == 1 && CommonUtility.IsNumeric(al[0]))
            {
                string first = al[0].ToString();
                sb.Append(") OR ( CM04.CM04_ANUM = " + WS_NumberLiteral(first) + " ) OR (CM04.CM04_UNIT = '" + first.Replace("'", "''") + "' " );
            }
            else if (al.Count >= 1 && !CommonUtility.IsNumeric(al[0]))
            {
                // The whole address, not just the first token, goes into the LIKE. For example,
                // "Main St" gives CM04_ROAD LIKE '%Main St%'.
                sb.Append(") OR ( CM04.CM04_ROAD LIKE '%" + address.Replace("'", "''") + "%'");
            }
            else if (al.Count >= 2 && CommonUtility.IsNumeric(al[0]))
            {
                int pos = address.IndexOf(" ");
                string strFirst = address.Substring(0, pos).Replace("'", "''");
                string strSecond = address.Substring(pos + 1).Replace("'", "''");

                // For "123 Main St" this yields ") OR ((( ANUM = 123) OR (UNIT = '123') ) AND (
                // ROAD LIKE '%Main St%')". Counting parentheses, one group is left open, the same
                // as in the other branches.
                sb.Append(") OR ((( CM04.CM04_ANUM = " + WS_NumberLiteral(address.Substring(0, pos)) + ") OR (CM04.CM04_UNIT = '" + strFirst + "') ");
                sb.Append(") AND ( CM04.CM04_ROAD LIKE '%" + strSecond + "%')");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the same fragment as WS_GetParseAddressSQL, against the CM04p alias and CM04p_
        /// columns, so callers must use that alias in their FROM clause.
        /// </summary>
        private static string WS_GetProspectParseAddressSQL(string address)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList al = CommonUtility.ParseList(address, new char[] { ' ' });//use a " " as delimiter
            if (al.Count == 1 && CommonUtility.IsNumeric(al[0]))
            {
                string first = al[0].ToString();
                sb.Append(") OR ( CM04p.CM04p_ANUM = " + WS_NumberLiteral(first) + " ) OR (CM04p.CM04p_UNIT = '" + first.Replace("'", "''") + "' ");
            }
            else if (al.Count >= 1 && !CommonUtility.IsNumeric(al[0]))
            {
                sb.Append(") OR ( CM04p.CM04p_ROAD LIKE '%" + address.Replace("'", "''") + "%'");
            }
            else if (al.Count >= 2 && CommonUtility.IsNumeric(al[0]))
            {
                int pos = address.IndexOf(" ");
                string strFirst = address.Substring(0, pos).Replace("'", "''");
                string strSecond = address.Substring(pos + 1).Replace("'", "''");

                sb.Append(") OR ((( CM04p.CM04p_ANUM = " + WS_NumberLiteral(address.Substring(0, pos)) + ") OR (CM04p.CM04p_UNIT = '" + strFirst + "') ");
                sb.Append(") AND ( CM04p.CM04p_ROAD LIKE '%" + strSecond + "%')");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the search from two condition strings: strWhereCust is applied to CM03 and
        /// strWhereSite to CM04. Matched keys go into a temp table, and all three row types are
        /// then joined from it.
        /// </summary>
        private static string WS_MakeSQLAddress(string strWhereCust, string strWhereSite)
        {
            DateTime dt = DateTime.Today;

            string sql = "";
            // The date is written as yyyyMMdd with the invariant culture, so SQL Server reads it
            // the same way under any language setting. @dtToday is later used to hide closed rows.
            sql = "declare @dtToday smalldatetime set @dtToday = '" + dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
            // A matched customer is stored with SITE 0, and the later joins treat [SITE] = 0 as
            // "every site of this customer". Sites of customers already matched are left out by
            // the IS NULL anti-join. Otherwise their rows would join twice, and the (CUST, SITE)
            // primary key could be violated.
            sql += @"CREATE TABLE #Result (CUST int, [SITE] int, PRIMARY KEY (CUST, [SITE]))
                                INSERT INTO #Result (CUST, [SITE])
                                SELECT CM03_CUST, 0 FROM CM03 WHERE " + strWhereCust + @"  
                                INSERT INTO #Result (CUST, [SITE])
                                SELECT CM04_CUST, CM04_SITE FROM CM04 
                                LEFT OUTER JOIN (SELECT * FROM CM03 WHERE " + strWhereCust + @")CM03 ON CM03_CUST = CM04_CUST
                                WHERE CM03_CUST IS NULL AND (" + strWhereSite + ") ";

            sql += " SELECT * FROM ( ";
            // In service-address mode the CUST branch is skipped, and the UNION starts directly
            // with the SITE select.
            if (!flagServiceAddresses)
            {
                sql += " SELECT 'CUST' AS 'Type', CM03_CUST AS 'Customer', null AS 'Site', null AS 'Service', CM03_NAME AS 'Description', CM03_ADD1 AS 'Address', CM03_CITY AS 'City', CM03_CDTE AS 'Closed', CM03_SUSDATE AS 'Suspend', CM03_BILLTO, ";
                // Haul_iT and Manage_iT show BILLTOTYPES_DESC; every other software type shows
                // BILLTOTYPES_DESCW. Both are aliased Billto so the UNION columns line up.
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                    sql += "BILLTOTYPES_DESC AS Billto, ";
                else
                    sql += "BILLTOTYPES_DESCW AS Billto, ";
                sql += " null as 'Number', null as 'Road'";
                sql += " FROM CM03 INNER JOIN #Result ON CM03_CUST = CUST AND [SITE] = 0  LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
                sql += " UNION ALL ";
            }

            sql += " SELECT 'SITE' AS 'Type', CM04_CUST AS 'Customer', CM04_SITE AS 'Site', null AS 'Service', CM04_NAME AS 'Description', ";
            sql += " CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 ";
            // When a road is present, the address is built as number, prefix, road and direction.
            // Otherwise the free-form lines ADD2 to ADD5 are used, with NULLs turned into empty
            // strings.
            sql += " THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') ";
            sql += " ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') ";
            sql += " END AS 'Address', ";
            sql += " CM04_CITY AS 'City', CM04_EDTE AS 'Closed', CM04_SUSDATE AS 'Suspend', CM03_BILLTO, ";
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                sql += " BILLTOTYPES_DESC AS Billto, ";
            else
                sql += " BILLTOTYPES_DESCW AS Billto, ";
            sql += " CM04_ANUM as 'Number', CM04_ROAD as 'Road'";
            sql += " FROM CM04 ";
            // The OR [SITE] = 0 lets a customer-level match pull in all of that customer's sites.
            // The same test on the service join pulls in all of its services.
            sql += " INNER JOIN #Result ON CM04_CUST = CUST AND (CM04_SITE = [SITE] OR [SITE] = 0) LEFT OUTER JOIN CM03 ON CM03_CUST = CM04_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
            sql += " UNION ALL ";
            // The service description puts "[C]" first when CM05_COMP = 1, then quantity and size
            // with ".00" removed, the unit and the type text. City shows NOT2 while there is no
            // end date, and otherwise the date in style 101 plus the CD03 reason.
            sql += " SELECT 'SERV' AS 'Type', CM05_CUST AS 'Customer', CM05_SITE AS 'Site', CM05_SERV AS 'Service',  CASE WHEN CM05_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05_SIZE), '.00', '') + ' ' + IsNull(CM05_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Description', CM05_NOT1 AS 'Address', CASE WHEN CM05_EDTE IS NULL THEN CM05_NOT2 ELSE CONVERT(CHAR(10), CM05_EDTE, 101) + ' - ' + CD03_DESC END AS 'City', CM05_EDTE AS 'Closed', null as 'Suspend', null as CM03_BILLTO, '' AS BILLTO, ";
            sql += " null as 'Number', null as 'Road'";
            sql += " FROM CM05 ";
            sql += @" INNER JOIN #Result ON CM05_CUST = CUST AND (CM05_SITE = [SITE] OR [SITE] = 0) 
                                                LEFT JOIN CD05 ON CM05_TYPE = CD05_CODE 
                                                LEFT OUTER JOIN CD03 ON CM05_ECOD = CD03_CODE ";
            sql += " ) NewTable ";

            // The filter is added only when some flag is set. Without a type flag, the "(  )"
            // group exists only when !flagDisplayClosed holds, so an AND always follows it and the
            // cleanup below can remove it.
            if (flagCust || flagSite || flagServ || !flagDisplayClosed || flagServiceAddresses)
            {
                string strAppend = " WHERE ";
                strAppend += " ( ";
                if (flagServiceAddresses)
                {
                    // Service-address mode ignores flagCust, flagSite and flagServ and keeps only
                    // SITE rows.
                    strAppend += " ( NewTable.Type = 'SITE' ) )";
                }
                else
                {
                    if (flagCust)
                    {
                        strAppend += " ( NewTable.Type = 'CUST' ) ";
                    }
                    if (flagSite)
                    {
                        strAppend += " OR ( NewTable.Type = 'SITE' ) ";
                    }
                    if (flagServ)
                    {
                        strAppend += " OR ( NewTable.Type = 'SERV' ) ";
                    }
                    strAppend += " ) ";
                }
                if (!flagDisplayClosed)
                {
                    strAppend += " AND ( NewTable.Closed IS NULL OR NewTable.Closed > @dtToday ) ";
                }
                // The Replace calls tidy up the assembled text. With only flagSite set, "(  OR (
                // …SITE )" becomes "( ( …SITE )". With no type flag, "WHERE  (  )  AND (Closed…)"
                // becomes "WHERE (Closed…)".
                sql += strAppend.Replace("(  OR", "(").Replace("(  )  AND", "AND").Replace("WHERE  AND", "WHERE");
            }
            // Customer rows have a NULL Site, and SQL Server sorts NULL first in ascending order.
            // Each customer row therefore comes before its sites and services.
            sql += " ORDER BY Customer, Site, Service ";

            return sql;
        }

        /// <summary>
        /// Each argument is appended verbatim after its branch's joins, so it must be empty or a
        /// complete "WHERE …" clause. whereAll is applied to the outer NewTable and must not be
        /// null, because its Length is read below.
        /// </summary>
        public static string WS_MakeSQL(string whereCust, string whereSite, string whereServ, string whereAll)
        {
            DateTime dt = DateTime.Today;

            string sql = "";
            sql = "declare @dtToday smalldatetime set @dtToday = '" + dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ";
            // Two parentheses open here. Each ") UNION ALL(" closes one and opens one, and the
            // final ") )" closes both, so the nesting balances whether or not the CUST block is
            // included.
            sql += " SELECT * FROM ( ( ";
            if (!flagServiceAddresses)
            {
                sql += " SELECT 'CUST' AS 'Type', CM03_CUST AS 'Customer', null AS 'Site', null AS 'Service', CM03_NAME AS 'Description', CM03_ADD1 AS 'Address', CM03_CITY AS 'City', CM03_CDTE AS 'Closed', CM03_SUSDATE AS 'Suspend', CM03_BILLTO, ";
                if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                    sql += "BILLTOTYPES_DESC AS Billto, ";
                else
                    sql += "BILLTOTYPES_DESCW AS Billto, ";
                sql += " null as 'Number', null as 'Road'";
                sql += " FROM CM03 LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
                sql += whereCust;
                sql += " ) UNION ALL( ";
            }

            sql += " SELECT 'SITE' AS 'Type', CM04_CUST AS 'Customer', CM04_SITE AS 'Site', null AS 'Service', CM04_NAME AS 'Description', ";
            sql += " CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 ";
            sql += " THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'') ";
            sql += " ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') ";
            sql += " END AS 'Address', ";
            sql += " CM04_CITY AS 'City', CM04_EDTE AS 'Closed', CM04_SUSDATE AS 'Suspend', CM03_BILLTO, ";
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                sql += " BILLTOTYPES_DESC AS Billto, ";
            else
                sql += " BILLTOTYPES_DESCW AS Billto, ";
            sql += " CM04_ANUM as 'Number', CM04_ROAD as 'Road'";
            sql += " FROM CM04 ";
            sql += " LEFT OUTER JOIN CM03 ON CM04_CUST = CM03_CUST LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO ";
            sql += whereSite;
            sql += "	) UNION ALL( ";
            sql += " SELECT 'SERV' AS 'Type', CM05_CUST AS 'Customer', CM05_SITE AS 'Site', CM05_SERV AS 'Service',  CASE WHEN CM05_COMP = 1 THEN '[C]' ELSE '' END +REPLACE(CONVERT(varchar,CM05_QTY), '.00', '') + ' - ' + REPLACE(CONVERT(varchar,CM05_SIZE), '.00', '') + ' ' + IsNull(CM05_UOM,'') + ' - ' + CD05.CD05_DESC AS 'Description', CM05_NOT1 AS 'Address', CASE WHEN CM05_EDTE IS NULL THEN CM05_NOT2 ELSE CONVERT(CHAR(10), CM05_EDTE, 101) + ' - ' + CD03_DESC END AS 'City', CM05_EDTE AS 'Closed', null as 'Suspend', null as CM03_BILLTO, '' AS BILLTO, ";
            sql += " null as 'Number', null as 'Road'";
            sql += " FROM CM05 ";
            // The service branch joins CM03 and CM04 so that whereServ can test customer and site
            // columns as well as CM05 columns.
            sql += " LEFT OUTER JOIN CM03 ON CM05_CUST = CM03_CUST ";
            sql += " LEFT OUTER JOIN CM04 ON ( CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE ) ";
            sql += " LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE ";
            sql += " LEFT OUTER JOIN CD03 ON CM05_ECOD = CD03_CODE ";
            sql += whereServ;
            sql += " ) ) NewTable ";
            sql += whereAll;

            if (flagCust || flagSite || flagServ || !flagDisplayClosed || flagServiceAddresses)
            {
                string strAppend = "";
                // If whereAll already began a WHERE clause, the flag conditions are joined to it
                // with AND instead.
                if (whereAll.Length == 0)
                {
                    strAppend += " WHERE ";
                }
                else
                {
                    strAppend += " AND ";
                }
                strAppend += " ( ";
                if (flagServiceAddresses)
                {
                    strAppend += " ( NewTable.Type = 'SITE' ) )";
                }
                else
                {
                    if (flagCust)
                    {
                        strAppend += " ( NewTable.Type = 'CUST' ) ";
                    }
                    if (flagSite)
                    {
                        strAppend += " OR ( NewTable.Type = 'SITE' ) ";
                    }
                    if (flagServ)
                    {
                        strAppend += " OR ( NewTable.Type = 'SERV' ) ";
                    }
                    strAppend += " ) ";
                }
                if (!flagDisplayClosed)
                {
                    strAppend += " AND ( NewTable.Closed IS NULL OR NewTable.Closed > @dtToday ) ";
                }

                // This applies the same cleanup as in WS_MakeSQLAddress. When whereAll is
                // non-empty, "AND  (  )  AND" is reduced to "AND AND", because the "WHERE  AND"
                // rule does not apply.
                sql += strAppend.Replace("(  OR", "(").Replace("(  )  AND", "AND").Replace("WHERE  AND", "WHERE");

            }
            sql += " ORDER BY Customer, Site, Service ";

            return sql;
        }
        /// <summary>
        /// Returns only CUST rows for the customers linked to the TR02LF rows whose TR02LF_NUMB
        /// equals invoiceNumber. Links go through TR01LF_DEFC = TR02LF_ID to TR01LF_CUST.
        /// </summary>
        private static string WS_MakeSQLContainerWeighIt(string invoiceNumber)
        {
            string sql = "";
            // Unlike the other queries there is no CM03_BILLTO column, and Billto is always
            // BILLTOTYPES_DESCW. Site and Service are NULL, so only Customer affects the order. A
            // null invoiceNumber is matched as ''.
            sql = @"SELECT * FROM (SELECT 'CUST' AS 'Type', CM03_CUST AS 'Customer', null AS 'Site', null AS 'Service', 
                                        CM03_NAME AS 'Description', CM03_ADD1 AS 'Address', CM03_CITY AS 'City', CM03_CDTE AS 'Closed', 
                                        CM03_SUSDATE AS 'Suspend', BILLTOTYPES_DESCW AS Billto,  
                                        null as 'Number', null as 'Road'  FROM (SELECT * FROM TR02LF WHERE TR02LF_NUMB = '" + (invoiceNumber ?? "").Replace("'", "''") + @"')CONT
                                        INNER JOIN TR01LF ON TR01LF_DEFC = TR02LF_ID
                                        INNER JOIN CM03 ON TR01LF_CUST = CM03_CUST
                                        LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON BILLTOTYPES_CODE = CM03_BILLTO )CC 
                                        ORDER BY Customer, Site, Service ";
            return sql;

        }

        #endregion
    }
}
