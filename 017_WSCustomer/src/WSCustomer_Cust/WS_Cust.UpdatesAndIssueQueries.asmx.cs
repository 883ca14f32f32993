/*
 * Runs SOAP operations against a per-company database: one updates a site's coordinates and map
 * grid cell and writes change-log entries, others set a credit limit, an invoice email address or
 * an issue record, and the rest read issues, routes, code tables, ticket weights and payment
 * figures. Every method with its own body first calls IsAuthorized and returns false or null
 * without raising an error when that fails. It then calls InitalizeCompDB with the login company,
 * which sets up the shared db_Company used by every later query in the call. Only the three
 * [WebMethod] members are exposed; the private methods are helpers in this partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Services.Protocols;
using System.Data;
using System.Data.SqlClient;
using MelveZo.TxLogging;

using TxReport;
using TxObjects;
using TxWebService.TxWebBase;
using System.Data.SqlTypes;

namespace WSCustomer.WSCustomer_Cust
{
    public partial class WS_Cust : TxWebService.TxWebBase.TxWebBase
    {
        /// <summary>
        /// Update site locations
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>success flag</returns>
        /// 
        [WebMethod(Description = @"
        <summary>
        Update site locations
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='mapName'>Map code [2 characters]</param>
        <param name='mapRow'>Customer Number [1 character]</param>
        <param name='mapColumn'>Customer Number [int]</param>
        <param name='latitude'>Latitude [double]</param>
        <param name='longitude'>Longitude [double]</param>
        <param name='changeReason'>Customer Change log reason. [2 characters]</param>
        <returns>Success Flag</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]

        public bool UpdateLocation(string sLoginComp, string sCust, string sSite,
                                 string mapName, string mapRow, string mapColumn,
                                 string latitude, string longitude, string changeReason)
        {
            // An authorization failure returns false instead of a SOAP fault, so callers cannot
            // tell a rejected token from an update that changed no row.
            if (!IsAuthorized()) { return false; }
            // This must run before any use of db_Company, because its connection string and
            // GetDataView target the company selected here.
            InitalizeCompDB(sLoginComp);

            // Keys here must match the BINDING names produced by the field query below, so that
            // required-field checks can find each value by name. The map is built before the blank
            // coordinates are replaced with "0", so a blank latitude still counts as missing when
            // that field is required.
            var map = new Dictionary<string, string>
            {
                {"mapName", mapName},{"mapRow", mapRow},{"mapColumn", mapColumn},{"latitude", latitude},{"longitude", longitude}
                ,{"sCust", sCust},{"sSite", sSite}
            };


            // Blank coordinates become zero, so a site can be saved without a position when the
            // field is not required.
            if (String.IsNullOrWhiteSpace(latitude)) latitude = "0";
            if (String.IsNullOrWhiteSpace(longitude)) longitude = "0";

            // Rounds to six decimals and formats with fixed width, e.g. "45.12345678" gives
            // 45.123457 and then "45.123457", and "0" gives "0.000000". These strings are compared
            // with the stored values for change logging and are parsed back to decimal for the
            // update. Non-numeric input makes double.Parse throw.
            string strNewLatt = (Math.Round(double.Parse(latitude), 6)).ToString("0.000000");
            string strNewLong = (Math.Round(double.Parse(longitude), 6)).ToString("0.000000");

            // The blank checks raise client faults, but non-numeric customer or site text makes
            // int.Parse throw a FormatException instead.
            if (String.IsNullOrWhiteSpace(sCust)) throw new SoapException("Customer number is required", SoapException.ClientFaultCode);
            var iCust = int.Parse(sCust);

            if (String.IsNullOrWhiteSpace(sSite)) throw new SoapException("Site number is required", SoapException.ClientFaultCode);
            var iSite = int.Parse(sSite);

            // Reads the site row as it was before the update. Those old values are compared with
            // the new ones after the UPDATE to decide which changes get logged. The left join to
            // rm08 brings in the grid cell name, if one exists.
            string sSql = @" select 
            CM04_LATT,  
            CM04_LONG,  
            CM04_MAP,  
            CM04_MROW,  
            CM04_MCOL, 
            CM04_ZONE,
            RM08_NAME
            from cm04 
            left join rm08 on rm08_map = cm04_map and RM08_MCOL = CM04_MCOL and RM08_MROW = CM04_MROW
            WHERE CM04_CUST = " + iCust + " AND CM04_SITE = " + iSite;
            var oCM04Site = db_Company.GetDataView(sSql, "CM04");
            // Stops before any validation or write when the customer/site pair has no cm04 row.
            if (oCM04Site.Count < 1) throw new SoapException("Customer/Site does not exist", SoapException.ClientFaultCode);


            // Loads the field settings for field numbers 236 to 240 and gives each one the
            // parameter name it maps to, using the inline derived table. Rows whose SYSFIELDS_DESC
            // is 2, or which have no SYSFIELDS match, are dropped, because a != comparison with
            // NULL is not true.
            sSql = @"SELECT 
	                ca01.*, 
	                SYSFIELDS_NAME,
	                BINDING
                FROM 
	                ca01 
                LEFT JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID 
                join
                (
	                select 239 as 'fnum','latitude' as 'BINDING' union
	                select 240 ,'longitude' union
	                select 236 ,'mapName' union
	                select 237 ,'mapRow' union
	                select 238 ,'mapColumn' 
                ) a on a.fnum = CA01_FNUM
                WHERE 
	                SYSFIELDS_DESC != 2 
	                order by ca01_fnum";
            var dtMjObjects = db_Company.GetDataView(sSql, "CA01").Table;
            // This is a deferred LINQ query, so it runs only when the loop below walks it. It
            // yields the parameter names of fields flagged CA01_REQUIRED = 1.
            var requiredList = dtMjObjects.AsEnumerable().Where(a => Convert.ToInt32(a["CA01_REQUIRED"]) == 1).Select(a => a["BINDING"].ToString());

            // Maps each logged field number to its "reason required" flag. Presence of a key later
            // decides whether that field's change is logged. A repeated CA01_FNUM would make
            // ToDictionary throw, and the casts expect non-null bit columns.
            var chkReason = dtMjObjects.AsEnumerable().Where(row => (bool)row["CA01_LOGGED"]).ToDictionary(k => (int)k["CA01_FNUM"], v => (bool)v["ca01_reqreason"]);

            // A reason is demanded whenever any logged field requires one, even if that field is
            // not changing in this call.
            if (string.IsNullOrWhiteSpace(changeReason) && chkReason.ContainsValue(true)) throw new SoapException("Change reason is required", SoapException.ClientFaultCode);

            StringBuilder missingFields = new StringBuilder();
            // Collects every missing required field before failing, so one fault lists them all,
            // each on its own line.
            foreach (var item in requiredList)
            {
                if (!map.ContainsKey(item) || map[item] == null || string.IsNullOrWhiteSpace(map[item]))
                    missingFields.AppendLine(item);
            }

            if (missingFields.Length > 0)
                throw new SoapException("The following fields are required:" + Environment.NewLine + missingFields, SoapException.ClientFaultCode);

            // When a map code is given, it must match an active rm06 row.
            if (!String.IsNullOrEmpty(mapName))
            {
                sSql = "select COUNT(*) from rm06 where RM06_ACTIVE = 1 and rm06_code = @rm06_code";


                using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
                using (SqlCommand cmd = new SqlCommand(sSql, conn))
                {
                    cmd.Parameters.AddWithValue("@rm06_code", mapName);

                    conn.Open();
                    var retVal = cmd.ExecuteScalar();
                    // COUNT(*) comes back as a boxed int, and zero active matches means the map is
                    // rejected before anything is written.
                    if (retVal == null || (int)retVal < 1) throw new SoapException("Cannot save inactive Map", SoapException.ClientFaultCode);
                }
            }

            // A row or column is checked only together with its map. A row or column sent without
            // a map is rejected in the else branch.
            if (!String.IsNullOrEmpty(mapName))
            {
                if (!String.IsNullOrEmpty(mapColumn) || !String.IsNullOrEmpty(mapRow))
                {
                    // The map, column and row must together match one active rm08 grid cell.
                    sSql = "select COUNT(*) from rm08 where RM08_ACTIVE = 1 and rm08_map = @rm08_map and rm08_mcol = @rm08_mcol and RM08_MROW = @RM08_MROW";
                    using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
                    using (SqlCommand cmd = new SqlCommand(sSql, conn))
                    {
                        cmd.Parameters.AddWithValue("@rm08_map", mapName);
                        // Inside this branch at least one of column and row is non-empty. The
                        // other may be null and is sent as DBNull, and an equality test against
                        // NULL matches no row, so that case is rejected.
                        cmd.Parameters.AddWithValue("@rm08_mcol", (object)mapColumn ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@RM08_MROW", (object)mapRow ?? DBNull.Value);

                        conn.Open();
                        var retVal = cmd.ExecuteScalar();
                        if (retVal == null || (int)retVal < 1) throw new SoapException("Cannot save inactive Grid/Area", SoapException.ClientFaultCode);
                    }
                }
            }
            else
            {
                // Leaving out the map clears the grid cell only when row and column are also
                // empty.
                if (!String.IsNullOrEmpty(mapColumn) || !String.IsNullOrEmpty(mapRow))
                    throw new SoapException("Map row / column provided without a map", SoapException.ClientFaultCode);

            }

            // Writes the coordinates and all three map fields together. Empty map, row or column
            // values are stored as NULL, as set up in the parameters below.
            sSql = @"UPDATE 
                cm04 
                SET  
                CM04_LATT = @CM04_LATT, 
                CM04_LONG = @CM04_LONG, 
                CM04_MAP = @CM04_MAP, 
                CM04_MROW = @CM04_MROW,
                CM04_MCOL = @CM04_MCOL
                WHERE 
                CM04_CUST = @CM04_CUST AND 
                CM04_SITE = @CM04_SITE";

            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                // Parsing the six-decimal strings back to decimal keeps the stored value equal to
                // the rounded text used in the log messages.
                cmd.Parameters.AddWithValue("@CM04_LATT", decimal.Parse(strNewLatt));
                cmd.Parameters.AddWithValue("@CM04_LONG", decimal.Parse(strNewLong));
                cmd.Parameters.AddWithValue("@CM04_MAP", String.IsNullOrEmpty(mapName) ? (object)SqlString.Null : mapName);
                cmd.Parameters.AddWithValue("@CM04_MROW", String.IsNullOrEmpty(mapRow) ? (object)SqlString.Null : mapRow);
                // A non-numeric column has passed the grid-cell check only if it matched; here
                // int.Parse throws on anything that is not an integer.
                cmd.Parameters.AddWithValue("@CM04_MCOL", String.IsNullOrEmpty(mapColumn) ? (object)SqlInt32.Null : int.Parse(mapColumn));
                cmd.Parameters.AddWithValue("@CM04_CUST", iCust);
                cmd.Parameters.AddWithValue("@CM04_SITE", iSite);
                cmd.Connection.Open();
                // Change logging and the true result happen only when the UPDATE touched at least
                // one row; otherwise the method returns false and nothing is logged.
                int number_of_rows = cmd.ExecuteNonQuery();
                if (number_of_rows > 0)
                {
                    // Old values come from the snapshot taken before the update, and DBNull turns
                    // into an empty string.
                    var oldMap = oCM04Site[0]["CM04_MAP"].ToString();
                    var oldRow = oCM04Site[0]["CM04_MROW"].ToString();
                    // When both stored parts are NULL, the text is just " - ", three characters
                    // long, and it is cleared to "" so that it can equal an empty newColRow.
                    var oldCol = oCM04Site[0]["CM04_MROW"] + " - " + oCM04Site[0]["CM04_MCOL"];
                    if (oldCol.Length == 3) oldCol = "";
                    var oldLatitude = oCM04Site[0]["CM04_LATT"].ToString();
                    var oldLongitude = oCM04Site[0]["CM04_LONG"].ToString();
                    // A new cell label is built only when both row and column are present, e.g.
                    // row "B" and column "7" give "B - 7"; otherwise it is "".
                    var newColRow = !String.IsNullOrEmpty(mapRow) && !String.IsNullOrEmpty(mapColumn) ? mapRow + " - " + mapColumn : "";


                    // Each field is logged only if it is configured as logged and its old text
                    // differs from the new formatted text. The comparison is on strings, so it
                    // depends on how the stored decimal is rendered.
                    if (chkReason.ContainsKey(239) && !oldLatitude.Equals(strNewLatt))
                    {
                        string desc = "The 'Site Latitude' has been changed from '" + oldLatitude + "' to '" + (strNewLatt ?? "") + "'.";
                        TxLog.WriteEventLog(TxLog.LogTypes.Change, desc, iCust, iSite, -1,
                            239, 
                            changeReason,
                            oldLatitude, 
                            strNewLatt);
                    }

                    if (chkReason.ContainsKey(240) && !oldLongitude.Equals(strNewLong))
                    {
                        string desc = "The 'Site Longitude' has been changed from '" + oldLongitude + "' to '" + (strNewLong ?? "") + "'.";
                        TxLog.WriteEventLog(TxLog.LogTypes.Change, desc, iCust, iSite, -1,
                            240, 
                            changeReason,
                            oldLongitude, 
                            strNewLong);
                    }

                    // String.Equals is ordinal here, so a map code that differs only in letter
                    // case counts as a change.
                    if (chkReason.ContainsKey(236) && !oldMap.Equals(mapName))
                    {
                        string desc = "The 'Site Map' has been changed from '" + oldMap + "' to '" + (mapName ?? "") + "'.";
                        TxLog.WriteEventLog(TxLog.LogTypes.Change, desc, iCust, iSite, -1,
                            236,
                            changeReason,
                            oldMap, 
                            mapName);
                    }

                    // Row and column are logged as one combined entry under field 237, even when
                    // only field 238 is configured as logged.
                    if ((chkReason.ContainsKey(237) || chkReason.ContainsKey(238)) && !oldCol.Equals(newColRow))
                    {
                        string desc = "The 'Site Map Column/Row' has been changed from '" + oldCol + "' to '" + newColRow + "'.";
                        TxLog.WriteEventLog(TxLog.LogTypes.Change, desc, iCust, iSite, -1,
                            237,
                            changeReason,
                            oldCol, 
                            newColRow);
                    }
                    // True means the row was updated. Any of the log writes above may have been
                    // skipped.
                    return true;
                }
                else
                {
                    // Reached when the UPDATE matched no row.
                    return false;
                }
            }
        }

        /// <summary>
        /// Update the Email Invoice To field 
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>success flag</returns>
        /// 
        [WebMethod(Description = @"
        <summary>
        Update the Email Invoice To field
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='sSite'>Site Number [4 digits, unpadded]</param>
        <param name='sEmail'>Service Number [3 digits, unpadded]</param>
        <returns>Success Flag</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool UpdateInvoiceEmailForComp(string sLoginComp, string sCust, string sSite, string sEmail)
        {
            // The public entry point only forwards to the private implementation. Authorization
            // and database setup happen there.
            return UpdateInvoiceEmail(sLoginComp, sCust, sSite, sEmail);
        }

        /// <summary>
        /// Get average weight of tickets per site
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>average weight table</returns>
        private DataTable GetDisposalTicketAverageWeight(string sLoginComp, string sLoginUser, string sCust, string sSite, string sServ, string sdate, string edate)
        {
            // Returns null rather than an empty table when authorization fails.
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // The CTE alias1 joins disposal log entries to owned tickets in the date range whose
            // disposal unit has CD04_TYPE = 1. The outer query converts each quantity to TN
            // through fn_ConvertUOM, sums it per customer/site/service, counts tickets per group
            // and divides, using 1 as the divisor when the count is zero or missing. For example,
            // 12 TN over 4 tickets gives an average of 3 TN. Only the group matching @cust, @site
            // and @serv is returned.
            string sSql = @"
                            with alias1 as (
                            SELECT LM02.*,  
                            DISPLOG_LOGNUM, DISPLOG_DSTE, DISPLOG_TICKNUM, DISPLOG_TYPE, 
                            LM01_NAME, CM03.CM03_NAME, LM04_DESC, 
                            0 AS LM02_TEMP, 
                            RIGHT('000000' + CAST(ISNULL(LM02_CUST,0) AS VARCHAR(6)),6) + ' - ' + RIGHT('0000' + CAST(ISNULL(LM02_SITE,0) AS VARCHAR(4)),4) + ' - ' + RIGHT('000' + CAST(ISNULL(LM02_SERV,0) AS VARCHAR(3)),3) AS ACCOUNT, 
                            RIGHT('0000' + CAST(ISNULL(LM02_ROUT,0) AS VARCHAR(4)),4) + ' - ' + RIGHT('0000' + CAST(ISNULL(LM02_SEQ1,0.00) AS VARCHAR(7)),7) + ' - ' + RIGHT('0000' + CAST(ISNULL(LM02_SEQ2,0.00) AS VARCHAR(7)),7) AS ROUTE,	 
                            CAST(ISNULL(LM02_DQTY,0.00) AS VARCHAR(15)) + ' ' + LM02_DUOM  +  ' $' + CAST(ISNULL(LM02_DAMT,0.00) AS VARCHAR(15)) AS DISPOSAL, 
                            CAST(ISNULL(LM02_BQTY,0.00) AS VARCHAR(15)) + ' ' + LM02_BUOM  +  ' $' + CAST(ISNULL(LM02_BAMT,0.00) AS VARCHAR(15)) AS BILLING, 
                            CASE WHEN CM04_NAME IS NULL THEN CM03_NAME ELSE CM04_NAME END as SITENAME, DISPLOG_MATL FROM DISPLOG 
                            LEFT OUTER JOIN LM02 ON DISPLOG_TICKNUM = LM02_NUMB AND DISPLOG_DSTE = LM02_DSTE AND DISPLOG_MATL = LM02_MATL  AND LM02_OWN=1
                            INNER JOIN LM01 ON DISPLOG_DSTE = LM01_DSTE 
                            INNER JOIN cd04 ON CD04_CODE = LM02_DUOM
                            LEFT OUTER JOIN CM03 ON LM02_CUST = CM03_CUST 
                            LEFT OUTER JOIN LM04 ON LM02_MATL = LM04_CODE 
                            LEFT OUTER JOIN CM04 ON LM02_CUST = CM04_CUST AND LM02_SITE = CM04_SITE 
                            WHERE LM02_DATE BETWEEN @sdate AND @edate AND DISPLOG_TYPE IS NOT NULL 
                            AND (DISPLOG_TYPE = 'D' OR LM02_DSTE IS NOT NULL)
                            AND CD04_TYPE = 1
                            )
                            select h.LM02_CUST AS [CUST No.], h.LM02_SITE AS [SITE], h.LM02_SERV AS [SERV.], 
                            CAST(ISNULL(h.TOTALDAMT,0)  AS VARCHAR(10)) + ' TN' AS [DISPOSAL AMT.], 
                            ISNULL(G.TICKETCOUNT,1)AS [TOTAL TICKETS], 
                            CAST([TOTALDAMT]/(CASE WHEN G.TICKETCOUNT IS NULL OR G.TICKETCOUNT = 0 THEN 1 ELSE G.TICKETCOUNT END) AS VARCHAR(10)) + ' TN' AS [AVG. WEIGHT] from
                            (
                            select LM02_CUST, LM02_SITE, LM02_SERV, SUM(CONVERTED_DQTY) AS [TOTALDAMT] from
                            (
                            select LM02_NUMB AS [TICKET #], LM02_CUST, LM02_SITE, LM02_SERV, LM02_DSTE AS FACILITY, LM02_DATE AS [DATE], LM02_MATL AS MATERIAL, 
                            CASE WHEN LM02_DUOM <> 'TN' THEN dbo.fn_ConvertUOM(LM02_DQTY,LM02_DUOM,'TN') ELSE LM02_DQTY END AS CONVERTED_DQTY,
                            LM02_DUOM, ROUTE, DISPOSAL,SITENAME, CM03_NAME AS CUSTOMER, BILLING, LM02_IDTE [INVOICE DATE] from
                            (
                                select * from  alias1
                            ) d
                            ) e
                            GROUP BY LM02_CUST, LM02_SITE, LM02_SERV
                            ) h
                            LEFT OUTER JOIN 
                            (
                            SELECT DISTINCT LM02_CUST, LM02_SITE, LM02_SERV, COUNT(LM02_NUMB) AS [TICKETCOUNT] FROM
                            (
                                select * from  alias1
                            )F
                            GROUP BY LM02_CUST, LM02_SITE, LM02_SERV
                            )G
                            ON h.LM02_CUST = G.LM02_CUST AND h.LM02_SITE = G.LM02_SITE AND h.LM02_SERV = G.LM02_SERV
                            WHERE G.LM02_CUST = @cust AND G.LM02_SITE = @site AND G.LM02_SERV = @serv
                                
                    ";

            // The table name "AverageWgt" is what callers see as the DataTable name.
            DataTable tb = new DataTable("AverageWgt");
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                // Dates are passed as text, so SQL Server converts them when it compares them with
                // LM02_DATE.
                cmd.Parameters.AddWithValue("@sdate", (object)sdate ?? "");
                cmd.Parameters.AddWithValue("@edate", (object)edate ?? "");
                // A null customer, site or service becomes DBNull, and an equality test against
                // NULL matches nothing, so the result would be empty.
                cmd.Parameters.AddWithValue("@cust", (object)sCust ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@site", (object)sSite ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@serv", (object)sServ ?? DBNull.Value);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(tb);
                }
            }

            // Returns the filled table, which may have no rows.
            return tb;
        }

        /// <summary>
        /// Resolve or Reopen issue
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <param name="sIssueNumber">number of the issue</param>
        /// <param name="sUser">user to be assigned to the issue once resolved</param>
        /// <param name="sReopen">flag to reopen and issue</param>
        /// <returns>success flag</returns>
        /// 
        private bool ResolveIssueByUser(string sLoginComp, string sIssueNumber, string sUser, string sReopen)
        {
            if (!IsAuthorized()) { return false; }
            InitalizeCompDB(sLoginComp);

            // The current time is put into the SQL as text in the server's culture format and
            // assigned to @nowDate, which becomes the close date.
            string sSql = "DECLARE @nowDate as DATETIME ";
            sSql += "SET @nowDate = '" + System.DateTime.Now.ToString() + "' ";
            sSql += "UPDATE sc01 SET ";

            // Only "true", in any letter case and with surrounding spaces trimmed, reopens the
            // issue. Any other value closes it. The flag must not be null, because Trim is called
            // on it.
            if (sReopen.Trim().ToUpper().Equals("TRUE"))
            {
                // Reopening clears both the closing user and the closing date.
                sSql += "SC01_UCLO = NULL, ";
                sSql += "SC01_DCLO = NULL ";
            }
            else
            {
                // Resolving records who closed the issue and when.
                sSql += "SC01_UCLO = @user, ";
                sSql += "SC01_DCLO = @nowDate ";
            }

            // @call is the only key, so this updates every sc01 row with that issue number.
            sSql += "WHERE SC01_CALL = @call";

            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                // @user is always added, even when reopening, where the SQL does not use it.
                cmd.Parameters.AddWithValue("@user", sUser ?? "");
                cmd.Parameters.AddWithValue("@call", (object)sIssueNumber ?? DBNull.Value);
                conn.Open();
                cmd.ExecuteNonQuery();
            }


            // Returns true whenever the statement ran without throwing, even when no row matched
            // the issue number.
            return true;
        }

        /// <summary>
        /// Update credit limit
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <param name="customerNumber">customer's user code</param>
        /// <param name="siteNumber">site's user code</param>
        /// <param name="creditLimit">credit limit to update</param>
        /// <returns>success flag</returns>
        /// 
        [WebMethod(Description = @" 
        <summary>Update Credit Limit
        </summary>
        <param name='sLoginComp'>login company code [2 characters].</param>
        <param name='customerNumber'>Customer Number. [int]</param>
        <param name='siteNumber'>Site Number. [int]</param>
        <param name='creditLimit'>Credit Limit. [decimal]</param>
        <returns>true if credit limit was updated successfully</returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public bool UpdateCreditLimit(string sLoginComp, int customerNumber, int siteNumber, decimal creditLimit)
        {
            if (!IsAuthorized()) { return false; }
            InitalizeCompDB(sLoginComp);

            // Put into the SQL text as values: {0} is the limit, {1} the customer and {2} the
            // site. Customers with CM03_BILLTO = 3 get a site-level limit in CM04; all others get
            // a customer-level limit in CM03. Each UPDATE applies only when the existing warning
            // amount, with NULL treated as 0, is at most the new limit. For example, a warning of
            // 500 with a limit of 400 updates nothing.
            var sql = string.Format(@"BEGIN IF EXISTS(SELECT * FROM CM03 WHERE CM03_CUST = {1} and CM03_BILLTO = 3)
                UPDATE CM04 SET CM04_CRED = {0} WHERE CM04_CUST = {1} and CM04_SITE = {2} and ISNULL(CM04_WARN,0) <= {0}
             ELSE
                UPDATE CM03 SET CM03_CRED = {0} WHERE CM03_CUST = {1} and ISNULL(CM03_WARN,0) <= {0}
             END", creditLimit, customerNumber, siteNumber);

            // The result is true only when at least one row was updated. Skipping an update
            // because of the warning rule also returns false.
            try
            {
                if (db_Company.ExcuteSqlNonQuery(sql) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any database exception is swallowed and reported as false.
                return false;
            }
        }

        /// <summary>
        /// Update the Email Invoice To field 
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>success flag</returns>
        private bool UpdateInvoiceEmail(string sLoginComp, string sCust, string sSite, string sEmail)
        {
            if (!IsAuthorized()) { return false; }
            InitalizeCompDB(sLoginComp);

            String sSql = "";

            // Site "0" means the email is set at customer level in CM03; any other site value
            // targets that site's CM04 row.
            if (sSite == "0")
            {
                sSql = "Update CM03 set CM03_EMAIL=@email where CM03_CUST=@cust";
            }
            else
            {
                // @site is added to the command in both cases, even though the CM03 statement does
                // not use it.
                sSql = "Update CM04 set CM04_EMAIL=@email where CM04_CUST=@cust and CM04_SITE=@site";
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
                using (SqlCommand cmd = new SqlCommand(sSql, conn))
                {
                    // A null email is stored as an empty string.
                    cmd.Parameters.AddWithValue("@email", sEmail ?? "");
                    cmd.Parameters.AddWithValue("@cust", (object)sCust ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@site", (object)sSite ?? DBNull.Value);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // True only means no exception was thrown; zero matched rows still returns true.
            return true;
        }

        /// <summary>
        /// Update issue
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>success</returns>
        /// 
        private bool UpdateIssue(string sLoginComp, string sIssueNumber, string sIssueType,
                                 string sUrgency, string sContact, string sPhone, string sPromiseDate,
                                 string sSubject, string sDetail, string sServiceDate, string sRoute, string sAssignUser)
        {
            if (!IsAuthorized()) { return false; }
            InitalizeCompDB(sLoginComp);

            String sSql = "";
            object sRoute1;
            // An empty route is stored as NULL. The route must not be null, because Equals is
            // called on it.
            if (sRoute.Equals(""))
            {
                sRoute1 = DBNull.Value;
            }
            else
            {
                sRoute1 = sRoute;
            }
            // Every editable column is overwritten on each call, so a caller must send all current
            // values to keep the ones it does not mean to change.
            sSql = "update sc01 set SC01_TYPE=@type,\r\n" +
                            "SC01_URGN=@urgn,\r\n" +
                            "SC01_NAME = @name,\r\n" +
                            "SC01_PHON=@phon,\r\n" +
                            "SC01_PDTE=@pdte,\r\n" +
                            "SC01_PROB=@prob,\r\n" +
                            "SC01_CMNT=@cmnt,\r\n" +
                            "SC01_SDTE=@sdte,\r\n" +
                            "SC01_ROUT=@rout,\r\n" +
                            "SC01_UAGN=@uagn\r\n" +
                            "where SC01_CALL=@call";
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                cmd.Parameters.AddWithValue("@type", sIssueType ?? "");
                cmd.Parameters.AddWithValue("@urgn", sUrgency ?? "");
                cmd.Parameters.AddWithValue("@name", sContact ?? "");
                cmd.Parameters.AddWithValue("@phon", sPhone ?? "");
                cmd.Parameters.AddWithValue("@pdte", sPromiseDate ?? "");
                // The detail text goes into SC01_PROB and the subject into SC01_CMNT.
                cmd.Parameters.AddWithValue("@prob", sDetail ?? "");
                cmd.Parameters.AddWithValue("@cmnt", sSubject ?? "");
                cmd.Parameters.AddWithValue("@sdte", sServiceDate ?? "");
                cmd.Parameters.AddWithValue("@rout", sRoute1);
                cmd.Parameters.AddWithValue("@uagn", sAssignUser ?? "");
                cmd.Parameters.AddWithValue("@call", (object)sIssueNumber ?? DBNull.Value);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            

            // Returns true whenever the statement ran, whether or not any row matched the issue
            // number.
            return true;
        }

        /// <summary>
        /// Get route comb for creating issue
        /// </summary>
        /// <param name="sLoginComp">company (login information)</param>
        /// <returns>available routes</returns>
        /// 
        private DataTable GetRouteComb(string sLoginComp)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // RM01_FULLDESC joins the first four characters of the route number and its
            // description, e.g. 1234 and "North" give "1234 - North". Longer numbers are cut to
            // four characters.
            String sSql = "SELECT RM01_NUMB, RM01_DESC, SUBSTRING(CAST(RM01_NUMB AS NVARCHAR),1,4) + ' - ' + RM01_DESC AS RM01_FULLDESC FROM rm01";
            return db_Company.GetDataView(sSql, "rm01").Table;
        }


        /// <summary>
        /// Get issue type comb for creating issue
        /// </summary>
        /// <returns>issue type</returns>
        /// 
        private DataTable GetIssueTypeComb(string sLoginComp)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // Returns every issue type code row, for filling a selection list.
            String sSql = "SELECT * FROM CD18";
            return db_Company.GetDataView(sSql, "CD18").Table;
        }

        /// <summary>
        /// Get issue urgenncy comb for creating issue
        /// </summary>
        /// <returns>issue urgency</returns>
        /// 
        private DataTable GetIssueUrgencyComb(string sLoginComp)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // Returns every urgency code row, for filling a selection list.
            String sSql = "SELECT * FROM CD19";
            return db_Company.GetDataView(sSql, "CD19").Table;
        }


        /// <summary>
        /// Get issues for website customer
        /// </summary>
        /// <returns>issue list</returns>
        /// 
        private DataTable GetIssues(string sLoginComp, string sCust, string sSite, string sServ, bool bOnlyLatest, bool bOnlyOpenIssue)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            String sSql = "";

            // TOP 1 gives the most recent issue only together with the ORDER BY on SC01_DREC that
            // is added at the end.
            if (bOnlyLatest)
            {
                sSql = "SELECT TOP 1 ";
            }
            else
            {
                sSql = "SELECT ";
            }

            sSql += @"
SC01.*, CM04_NAME AS SITE, CD19_DESC AS URGENCY, CD18_DESC AS TYPE, CONVERT(varchar(10),SC01_DREC,1) AS DATER, ISNULL(CONVERT(varchar(10),SC01_PDTE,1), '') AS DATEP 
FROM SC01 
LEFT OUTER JOIN CM04 ON SC01_CUST = CM04_CUST AND SC01_SITE = CM04_SITE 
LEFT OUTER JOIN CD19 ON CD19_CODE = SC01_URGN 
LEFT OUTER JOIN CD18 ON CD18_CODE = SC01_TYPE ";

            // The filter narrows by the most specific key given. A service is used only when the
            // site is also non-zero, so a service with site "0" is ignored. sSite must not be
            // null, and sCust must not be null once the site is "0", because Equals is called on
            // them.
            if (!sSite.Equals("0") && !sServ.Equals("0"))
            {

                sSql = sSql + " where SC01_CUST=@cust and sc01_site=@site and sc01_serv=@serv";
            }
            else if (!sSite.Equals("0"))
            {

                sSql = sSql + " where SC01_CUST=@cust and sc01_site=@site";
            }
            else if (!sCust.Equals("0"))
            {
                sSql = sSql + " where SC01_CUST=@cust";

            }
            else
            {
                // The "1=1" makes the WHERE clause valid, so the open-issue condition can always
                // be added with "and".
                sSql += " where 1=1 ";
            }

            if (bOnlyOpenIssue)
            {
                // Open issues are those with no closing user set.
                sSql += " and sc01_uclo is null";
            }

            if (bOnlyLatest)
            {
                // This must stay last, because ORDER BY has to follow the WHERE conditions.
                sSql += " order by SC01_DREC desc";
            }

            DataTable table = new DataTable("sc01");
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                // All three parameters are always added, even when the chosen filter uses fewer of
                // them.
                cmd.Parameters.AddWithValue("@cust", (object)sCust ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@site", (object)sSite ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@serv", (object)sServ ?? DBNull.Value);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        /// <summary>
        /// Get issput header
        /// </summary>
        /// <returns>issput detail table</returns>
        /// 
        private DataTable GetIssueDetail(string sLoginComp, string sIssueNumb)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // Fills in the issue with customer and site names, the site address, the service
            // description, type and urgency text, route label and assigned user name, the user
            // coming from the table in another database. The email prefers the customer-level
            // contact and falls back to the site-level one when no customer contact exists. The
            // joins to cc01 and cm05 can return more than one row for an issue when several rows
            // match.
            String sSql = @"select CM03_NAME, CM04_NAME, 
cm04.CM04_ADD2+' '+cm04.CM04_CITY+' '+cm04.CM04_STAT+' '+cm04.CM04_PZIP as siteAddress,
convert(varchar, cm05.CM05_QTY)+' - '+cd05.CD05_DESC as serviceDesc,
CD18_DESC, CD19_DESC, 
case when a.CC01_NUM IS NULL then b.CC01_EMAIL else a.CC01_EMAIL end as email,
SUBSTRING(CAST(RM01_NUMB AS NVARCHAR),1,4) + ' - ' + RM01_DESC AS RM01_FULLDESC, 
U.USER_FNAME+' '+U.USER_LNAME as USER_DESC,
sc01.* from sc01 
left outer join cm03 on CM03_CUST=SC01_CUST
left outer join cm04 on CM04_CUST=SC01_CUST and CM04_SITE=SC01_SITE
left outer join cm05 on CM05_CUST=SC01_CUST and CM05_SITE=SC01_SITE and CM05_SERV=SC01_SERV
left outer join cd05 on CD05_CODE=CM05_TYPE
left outer join cd18 on CD18_CODE=SC01_TYPE
left outer join cd19 on CD19_CODE=SC01_URGN
left outer join cc01 a on a.CC01_CUST=SC01_CUST
left outer join cc01 b on b.CC01_CUST=SC01_CUST and b.CC01_SITE=SC01_SITE
left outer join rm01 on RM01_NUMB = SC01_ROUT
left outer join melteren_DATA.dbo.[USER] U on U.USER_CODE=SC01_UAGN
where SC01_CALL=@call";

            DataTable table = new DataTable("sc01");
            using (SqlConnection conn = new SqlConnection(db_Company.strConnect))
            using (SqlCommand cmd = new SqlCommand(sSql, conn))
            {
                // A null issue number becomes DBNull, which matches no row, so an empty table
                // comes back.
                cmd.Parameters.AddWithValue("@call", (object)sIssueNumb ?? DBNull.Value);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        /// <summary>
        /// Get average days to pay
        /// </summary>
        /// <param name="sLoginComp">login company</param>
        /// <param name="nCust">customer number</param>
        /// <param name="nSite">site number</param>
        /// <returns>average days to pay</returns>
        private string GetAverageDaysToPay(string sLoginComp, int nCust, int nSite)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);


            // The utility is called only after authorization and company setup have run in that
            // order. The number it returns is converted to text for the caller.
            return MelveZo.CommonUtility.GetAverageDaysToPay(nCust, nSite).ToString();
        }

        /// <summary>
        /// Get the last payment date
        /// </summary>
        /// <param name="sLoginComp">login company</param>
        /// <param name="nCust">customer number</param>
        /// <param name="nSite">site number</param>
        /// <returns>last payment date</returns>
        private string GetLastPaymentDate(string sLoginComp, int nCust, int nSite)
        {
            if (!IsAuthorized()) { return null; }
            InitalizeCompDB(sLoginComp);

            // DateTime.MinValue stands for "no payment found" in the check below.
            DateTime dt = DateTime.MinValue;
            // A positive site asks for that site's last payment; zero or a negative value uses the
            // customer-level overload.
            if (nSite > 0)
            {
                dt = MelveZo.CommonUtility.GetLastPaymentDate_AR(nCust, nSite);
            }
            else
            {
                dt = MelveZo.CommonUtility.GetLastPaymentDate_AR(nCust);
            }
            // When no payment exists, an empty string is returned instead of a date.
            if (dt == DateTime.MinValue)
            {
                return "";
            }
            // The date is formatted as a short date in the server's current culture.
            return dt.ToShortDateString();
        }
    }
}
