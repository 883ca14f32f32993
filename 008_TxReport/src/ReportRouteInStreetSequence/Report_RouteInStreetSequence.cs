/*
 * Produces the data for a route report that lists service addresses in street order. It works
 * either as a summary, with one row per street per route, or as a detail row per route entry. The
 * constructor picks the matching Crystal report, typed dataset and .rpt name from the summary
 * flag. CustomizeReport then sets the header parameters, runs the chosen query and replaces
 * ReportDataSet with the result. Both queries restrict routes through _BuildRouteList and account
 * status through _BuildWhere. In summary mode, _LoadAddressNumber then runs one more query per
 * grouped row and fills an added ADDRESSNUMBER column with sorted house numbers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using TxObjects;
using TxReport.ReportBase;
using TxReport.ReportRouteInStreetSequence; 

namespace TxReport.ReportRouteInStreetSequence
{ 
    /// <summary>
    /// TxReport Derived Class for route numbers in city and road number by  order order.
    /// </summary>
    public class Report_RouteInStreetSequence : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Route list as passed in: comma-separated, optionally wrapped in parentheses and quotes.
        /// Only _BuildRouteList reads it.
        /// </summary>
        private string _RouteArray;
        /// <summary>
        /// Read both in the constructor and in CustomizeReport, so the report class, dataset and
        /// query always belong to the same mode.
        /// </summary>
        private bool _bSummary;
        /// <summary>
        /// When a flag is false, _BuildWhere adds filters that leave those accounts out. Together
        /// the two flags also choose the ClosedServices header text.
        /// </summary>
        private bool _bIncludeSuspendedAccount, _bIncludeClosedAccount;

        /// <summary>
        /// Only stores the options and picks the report objects; no query runs until
        /// CustomizeReport.
        /// </summary>
        public Report_RouteInStreetSequence(string RouteArray, bool bSummary, bool bIncludeSuspendedAccount, bool bIncludeClosedAccount)
        {
            this.bDefaultReport = CustReport.bDefault_ReportRouteInStreetSequence;
            this.TopMargin = 500;
            _RouteArray = RouteArray;
            _bSummary = bSummary;
            _bIncludeSuspendedAccount = bIncludeSuspendedAccount;
            _bIncludeClosedAccount = bIncludeClosedAccount;
            // The three assignments change together so the report design, its dataset and its file
            // name stay in one mode.
            if (_bSummary)
            {
                this.CrystalReport = new CrystalReport_Summary();
                this.ReportDataSet = new Dataset_Summary();
                this.ReportFileName = "CrystalReport_Summary.rpt";
            }
            else
            {
                this.CrystalReport = new CrystalReport_Detail();
                this.ReportDataSet = new Dataset_Detail();
                this.ReportFileName = "CrystalReport_Detail.rpt";
            }
        }

        /// <summary>
        /// Customize report.  Custom reports are highly dependent on the CrystalReport Derived Class.  
        /// In particular, field and graph objects must conform to report design in that class.
        /// </summary>
        public override bool CustomizeReport()
        {
            // Parameter names here must match those defined in whichever report design the
            // constructor chose.
            this.SetDiscreteParameterValue("companyName", new TxCompany(true).Name);
            this.SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);
            // The four tests cover every pairing of the two flags, so exactly one ClosedServices
            // text is set; with both flags false it is empty.
            if (_bIncludeClosedAccount && _bIncludeSuspendedAccount)
            {
                this.SetDiscreteParameterValue("ClosedServices", "Suspended Services and Closed Services Included");
            }
            if (_bIncludeClosedAccount && !_bIncludeSuspendedAccount)
            {
                this.SetDiscreteParameterValue("ClosedServices", "Closed Services Included");
            }
            if (!_bIncludeClosedAccount && _bIncludeSuspendedAccount)
            {
                this.SetDiscreteParameterValue("ClosedServices", "Suspended Services Included");
            }
            if (!_bIncludeClosedAccount && !_bIncludeSuspendedAccount)
            {
                this.SetDiscreteParameterValue("ClosedServices", "");
            }
            // Filled by one of the two branches below; it then replaces the typed dataset created
            // in the constructor.
            DataSet FullDataSet;
            if (_bSummary)
            {
                // For each row, a nonzero CM04_ANUM is joined with CM04_SPFX, CM04_ROAD, CM04_NESW
                // and CM04_UNIT to make the address; otherwise the stored CM04_ADD2 is used. When
                // the first word is numeric (A=1), the street is everything after the first space.
                // For example, "123 N MAIN ST" gives RIGHT(…, 13-4+1) = " N MAIN ST", trimmed to
                // "N MAIN ST". Other addresses go through dbo.fn_GetStreet. Rows are grouped by
                // street, city, state and route, ADDCOUNT counts each group, and output is ordered
                // by street.
                string dbQuery = "SELECT  count(*) as ADDCOUNT,  cntCM04.* " +
                "FROM ( " +
                " \tSELECT CM04.CM04_ADD22 AS ADDRESS,  CM04_CITY,  CM04_STAT,  RM02_NUMB,  RM01_DESC " +
                "\tFROM RM02   " +
                        "\tLEFT OUTER JOIN RM01 ON RM02_NUMB=RM01_NUMB   " +
                        "\tLEFT OUTER JOIN CM03 ON RM02_CUST=CM03_CUST   " +
                        "\tLEFT OUTER JOIN  ( " +
                        "\t\tSELECT CM04NEW.*," +
                        "ltrim(rtrim(RIGHT(CM04NEW.CM04_ADD2,  " +
                        "\t\t\t(LEN(CM04NEW.CM04_ADD2)-CHARINDEX(' ', CM04NEW.CM04_ADD2, 0) + 1))))  " +
                        "\t\t\tAS CM04_ADD22  " +
                        "\t\tFROM ( " +
                        "\t\t\tSELECT cm04_susdate, CM04_CUST, CM04_SITE, " +
                        "ISNULL(cast(cast(CM04_ANUM as nvarchar(10)) + ' ' + ISNULL(CM04_SPFX, '') + ' ' + " +
                        "\t\t\t\tISNULL(CM04_ROAD, '') + ' ' + ISNULL(CM04_NESW, '') + ' ' + " +
                        "ISNULL(cast(CM04_UNIT as nvarchar(10)), '') " +
                        "as nvarchar(40)), '') AS CM04_ADD2, CM04_CITY,  " +
                        "\t\t\t\tCM04_STAT, ISNUMERIC(CM04_ANUM) AS A  " +
                        "\t\t\tFROM CM04  " +
                        "\t\t\tWHERE NOT (CM04_ANUM IS NULL OR CM04_ANUM = 0) " +
                        "\t\t\tUNION " +
                        "\t\t\tSELECT cm04_susdate, CM04_CUST, CM04_SITE, CM04_ADD2, CM04_CITY, " +
                        "\t\t\t\tCM04_STAT, ISNUMERIC(LEFT(CM04_ADD2, CHARINDEX(' ',  " +
                        "\t\t\t\tCM04_ADD2, 0))) AS A  " +
                        "\t\t\tFROM CM04  " +
                        "\t\t\tWHERE (CM04_ANUM IS NULL OR CM04_ANUM = 0) " +
                        "\t\t\t) AS CM04NEW  " +
                        "\t\tWHERE CM04NEW.A=1  " +
                        "\t\tUNION  " +
                        "\t\tSELECT CM04NEW.*,   " +
                        "     dbo.fn_GetStreet(CM04_ADD2)  AS CM04_ADD22" +
                        "\t\tFROM ( " +
                        "\t\t\tSELECT cm04_susdate, CM04_CUST, CM04_SITE, " +
                        "ISNULL(cast(cast(CM04_ANUM as nvarchar(10)) + ' ' + ISNULL(CM04_SPFX, '') + ' ' + " +
                        "\t\t\t\tISNULL(CM04_ROAD, '') + ' ' + ISNULL(CM04_NESW, '') + ' ' + " +
                        "ISNULL(cast(CM04_UNIT as nvarchar(10)), '') " +
                        "as nvarchar(40)), '') AS CM04_ADD2, CM04_CITY,  " +
                        "\t\t\t\tCM04_STAT, ISNUMERIC(CM04_ANUM) AS A  " +
                        "\t\t\tFROM CM04  " +
                        "\t\t\tWHERE NOT (CM04_ANUM IS NULL OR CM04_ANUM = 0) " +
                        "\t\t\tUNION " +
                        "\t\t\tSELECT cm04_susdate, CM04_CUST, CM04_SITE, CM04_ADD2, CM04_CITY, " +
                        "\t\t\t\tCM04_STAT, ISNUMERIC(LEFT(CM04_ADD2, CHARINDEX(' ', " +
                        "\t\t\t\tCM04_ADD2, 0))) AS A " +
                        "\t\t\tFROM CM04 " +
                        "\t\t\tWHERE (CM04_ANUM IS NULL OR CM04_ANUM = 0) " +
                        "\t\t\t) AS CM04NEW " +
                        "\t\tWHERE CM04NEW.A=0) AS CM04 " +
                        "\t\tON RM02_CUST=CM04_CUST AND RM02_SITE=CM04_SITE  " +
                        "\tLEFT OUTER JOIN CM05 ON RM02_CUST=CM05_CUST AND RM02_SITE=CM05_SITE AND " +
                        "\t\tRM02_SERV=CM05_SERV  " +
                        "\tWHERE RM02_NUMB in " + _BuildRouteList() + " AND CM04_ADD2>' '" +
                        _BuildWhere() + ") cntCM04 GROUP BY  ADDRESS, CM04_CITY, CM04_STAT, RM02_NUMB, RM01_DESC ORDER BY ADDRESS";
                // The result table is named Summary so the next line can fetch it by that name.
                FullDataSet = dbCompany.GetDataSet(dbQuery, "Summary");
                System.Data.DataTable dtSummary = FullDataSet.Tables["Summary"];
                //add new column of ADDRESSNUMBER
                dtSummary.Columns.Add("ADDRESSNUMBER", typeof(String));

                // The column must exist before this call because the method writes into it. The
                // call issues one query per grouped row, so its run time grows with the number of
                // streets.
                this._LoadAddressNumber(ref dtSummary);
            }
            else
            {

                // Yields one row per route entry, with service, type and route description joined
                // in. ADDRESS is built as in the summary. NUMBER is CM04_ANUM, or for unnumbered
                // rows the first word of CM04_ADD2 with commas removed when numeric, else empty.
                // ROAD drops the number's length from the front: ADDRESS "45 ELM ST" with NUMBER
                // "45" takes 7 characters from position 3, " ELM ST", trimmed to "ELM ST". Rows
                // sort by state, city, road, then number.
                string dbQuery = "select abc.*,\r\n" +
                                "\t                            case when isnull(NUMBER, 0) = 0 then ADDRESS else " +
                                "ltrim(substring(ADDRESS, len(NUMBER) + 1, len(address) - len(number))) end as ROAD  from (\r\n" +
                                "                                SELECT CM05_SIZE, CM05_UOM, RM01_DESC, CD05_DESC, CD05_CODE, RM02.*, CM04.*,  \t\r\n" +
                                "\t                                CASE WHEN (CM04_ANUM IS NULL OR CM04_ANUM = 0) THEN CM04_ADD2 ELSE ISNULL(" +
                                "CAST(CAST(CM04_ANUM AS NVARCHAR(10)) + ' ' + ISNULL(CM04_SPFX, '') + ' ' +\r\n" +
                                "\t                                ISNULL(CM04_ROAD, '') + ' ' + ISNULL(CM04_NESW, '') + ' ' + " +
                                "ISNULL(CAST(CM04_UNIT AS NVARCHAR(10)), '') AS NVARCHAR(40)), '') END AS ADDRESS,   \t\r\n" +
                                "\t                                CASE WHEN (CM04_ANUM IS NULL OR CM04_ANUM = 0) THEN\r\n" +
                                "\t                                (CASE WHEN ISNUMERIC(LEFT(CM04_ADD2, CHARINDEX(' ', CM04_ADD2, 0)))=1 THEN REPLACE(LEFT(CM04_ADD2, CHARINDEX(' ', CM04_ADD2, 0)),',','') ELSE '' END) \r\n" +
                                "\t                                ELSE CM04_ANUM \t" +
                                "END AS NUMBER\r\n" +
                                "                                FROM RM02  \r\n" +
                                "                                LEFT OUTER JOIN CM03 ON RM02_CUST=CM03_CUST  \r\n" +
                                "                                LEFT OUTER JOIN CM04 ON RM02_CUST=CM04_CUST AND RM02_SITE=CM04_SITE  \r\n" +
                                "                                LEFT OUTER JOIN CM05 ON RM02_CUST=CM05_CUST AND RM02_SITE=CM05_SITE AND RM02_SERV=CM05_SERV  \r\n" +
                                "                                LEFT OUTER JOIN CD05 ON CM05_TYPE=CD05_CODE  \r\n" +
                                "                                LEFT OUTER JOIN RM01 ON RM01_NUMB=RM02_NUMB  \r\n" +
                                "                                WHERE RM02_NUMB in " + _BuildRouteList() + _BuildWhere() + " )abc\r\n" +
                                "                                ORDER BY CM04_STAT, CM04_CITY, ROAD, NUMBER";

                // Detail rows go to the report as the query returns them, with no further
                // processing.
                FullDataSet = dbCompany.GetDataSet(dbQuery, "Detail");
                DataTable dtDetail = FullDataSet.Tables["Detail"];

            }
            // The report binds to the query result rather than the empty dataset from the
            // constructor; the method returns true whenever it gets this far.
            ReportDataSet = FullDataSet;
            return true;
        }


        /// <summary>
        /// Rebuilds the IN list from integers only. For "('12', 7)", the outer parentheses are
        /// stripped and the rest is split on commas. Each part is trimmed of spaces and quotes,
        /// then parsed, giving "(12,7)". Any part that is not an integer, including an empty list,
        /// makes int.Parse throw and stops the report.
        /// </summary>
        private string _BuildRouteList()
        {
            string[] parts = _RouteArray.Trim().TrimStart('(').TrimEnd(')').Split(',');
            string[] routes = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Invariant culture on parse and format keeps the digits free of culture-specific
                // formatting.
                routes[i] = int.Parse(parts[i].Trim().Trim('\''), System.Globalization.CultureInfo.InvariantCulture)
                    .ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return "(" + string.Join(",", routes) + ")";
        }

        /// <summary>
        /// Returns a fragment that starts with a space and, when filters apply, with "and", so it
        /// must follow an existing WHERE condition. It leaves out rows with cm05_edte or cm03_cdte
        /// set unless closed accounts are included. It leaves out rows with either suspension date
        /// set unless suspended accounts are included. The summary, detail and per-row
        /// address-number queries all share it, so every query applies the same status filters.
        /// </summary>
        private string _BuildWhere()
        {
            string dbQuery = " ";
            if (!_bIncludeClosedAccount)
            {
                dbQuery += " and cm05_edte is null and cm03_cdte is null";
            }
            if (!_bIncludeSuspendedAccount)
            {
                dbQuery += " and cm04_susdate is null and cm03_susdate is null";
            }
            return dbQuery;
        }

        /// <summary>
        /// Fills ADDRESSNUMBER on every summary row with the house numbers found for that street,
        /// city and route. The numbers are sorted and padded with "*" up to ADDCOUNT. One
        /// connection with a one-hour timeout serves all the per-row queries.
        /// </summary>
        private void _LoadAddressNumber(ref DataTable dtSummary)
        {
            //open a new connection with longer timeout setting (ie 1 hour) to get a dataset
            string strCon = dbCompany.strConnect;
            // Everything from the first "Timeout" to the end of the connection string is replaced
            // by "Timeout=3600", so any settings written after it are dropped. A string without
            // "Timeout" makes IndexOf return -1 and Substring throw.
            int indexTime = strCon.IndexOf("Timeout");
            string strTime = strCon.Substring(indexTime, strCon.Length - indexTime);
            strCon = strCon.Replace(strTime, "Timeout=3600");

            // Opened once and closed only after the loop, so every per-row query shares it.
            SqlConnection conn = new SqlConnection(strCon);
            conn.Open();

            foreach (DataRow row in dtSummary.Rows)
            {
                string strAddress = row["ADDRESS"].ToString();
                // Direct casts require RM02_NUMB and ADDCOUNT to come back as int; count(*) in the
                // summary query does return int.
                int intRouteNumb = (int)row["RM02_NUMB"]; 
                string strCmp04City = row["CM04_CITY"].ToString() ;
                int intCnt = (int)row["ADDCOUNT"];
                // Two halves joined by union all collect the distinct house numbers. They match
                // addresses ending in a space plus this street, in the same city, on the same
                // route and under the same status filters. Unnumbered rows take the first word of
                // CM04_ADD2 when it contains a space, else empty. Numbered rows take CM04_ANUM as
                // text, matched against an address built without doubled spaces for missing parts.
                // Street and city pass through CheckSingleQuotation before being embedded in the
                // text.
                string dbCommand = "  select distinct CASE WHEN (CHARINDEX(' ', LTRIM(RTRIM(CM04_ADD2)), 0)>0) THEN LEFT(CM04_ADD2, CHARINDEX(' ', CM04_ADD2, 0)) ELSE '' END " +
                    " AS ADDRESSNUM\r\n" +
                    "                        from (select * from cm04 where LTRIM(RTRIM(CM04_ADD2)) like '% " + MelveZo.CommonUtility.CheckSingleQuotation(strAddress) +
                    "' and CM04_CITY='"+ MelveZo.CommonUtility.CheckSingleQuotation(strCmp04City) + "') CM04  \r\n" +
                    "                        left outer join cm03 on CM03_CUST=CM04_CUST\r\n" +
                    "                        left outer join cm05 on CM05_CUST=CM04_CUST and CM05_SITE=CM04_SITE\r\n" +
                    "                        left outer join rm02 on cm04_cust=rm02_cust and cm04_site=rm02_site  \r\n" +
                    "                        where rm02_numb=" + intRouteNumb +
                    " and (CM04_ANUM is null or cm04_anum = 0) " + _BuildWhere() + "\r\n" +
                    "                        \r\n" +
                    "                        union all \r\n" +
                    "                        \r\n" +
                    "                        select distinct cast(CM04_ANUM as nvarchar(40)) AS ADDRESSNUM  \r\n" +
                                    "                        from (select * from cm04 where ISNULL(cast(cast(CM04_ANUM as nvarchar(10)) + ' ' + \r\n" +
                                "\t\t\t                    case when CM04_SPFX IS NULL THEN '' else CM04_SPFX + ' ' end + \r\n" +
                                "\t\t\t                    case when CM04_ROAD IS NULL THEN '' else CM04_ROAD + ' ' end + \r\n" +
                                "\t\t\t                    case when CM04_NESW IS NULL THEN '' else CM04_NESW + ' ' end + \r\n" +
                                "                                case when CM04_UNIT IS NULL THEN '' else cast(CM04_UNIT as nvarchar(10)) end as varchar(40)), '') \r\n" +
                    
                    "                                    like '% " + MelveZo.CommonUtility.CheckSingleQuotation(strAddress) +
                    "' and CM04_CITY='" + MelveZo.CommonUtility.CheckSingleQuotation(strCmp04City) + "') CM04 \r\n" +
                    "                        left outer join cm03 on CM03_CUST=CM04_CUST\r\n" +
                    "                        left outer join cm05 on CM05_CUST=CM04_CUST and CM05_SITE=CM04_SITE\r\n" +
                    "                        left outer join rm02 on cm04_cust=rm02_cust and cm04_site=rm02_site \r\n" +
                    "                        where rm02_numb=" + intRouteNumb + " and not (CM04_ANUM is null or cm04_anum = 0)" +
                    _BuildWhere();


                // Runs on the long-timeout connection opened above.
                DataTable dtEachSummary = dbCompany.GetDataSet(dbCommand, "address", conn).Tables[0];
                string strAddressNumbers = "";
                foreach (DataRow rowEachSummary in dtEachSummary.Rows)
                {
                    // Each number is followed by one space. An empty number becomes "*" so the
                    // address still takes a place in the list.
                    if (!rowEachSummary["ADDRESSNUM"].ToString().Trim().Equals(""))
                        strAddressNumbers = strAddressNumbers + rowEachSummary["ADDRESSNUM"].ToString() + " ";
                    else strAddressNumbers = strAddressNumbers + "* ";


                }
                // sorting writes every token with a trailing space, so splitting on space gives
                // one more element than there are tokens.
                strAddressNumbers = sorting(strAddressNumbers);
                string[] strSplit =  strAddressNumbers.Split(' ');
                // Pads with "*" when fewer numbers were found than ADDCOUNT. With ADDCOUNT 4 and
                // "12 14 ", the split has 3 parts, meaning 2 tokens, so two "* " are appended to
                // give "12 14 * * ". With as many or more tokens, the loop does not run. An empty
                // list yields ADDCOUNT stars.
                if ((strSplit.Length - 1) != intCnt)
                {
                    for (int i = 0; i <
                        (intCnt - (strSplit.Length - 1)); i++)
                    {
                        strAddressNumbers = strAddressNumbers + "* ";
                    }
                }
                row["ADDRESSNUMBER"] = strAddressNumbers;
            }
            conn.Close();
            // Marks the filled-in values as unchanged so the table carries no pending edits into
            // the report.
            dtSummary.AcceptChanges();
        }

        /// <summary>
        /// Reorders a space-separated list of house numbers. Plain integers go into one list; "*"
        /// and mixed tokens go into another. Each list is sorted, and the text tokens are written
        /// before the numbers, each with a trailing space. For "14 * 9 3" the result is "* 3 9 14
        /// ": numbers sort by value, so 9 precedes 14. A blank input returns an empty string.
        /// </summary>
        private string sorting(string s1)
        {
            s1 = s1.Trim();
            ArrayList arrStr = new ArrayList();
            ArrayList arrInt = new ArrayList();
            // Each pass removes the leading token from s1; the loop ends once no space remains.
            while (true)
            {
                int iSpace = s1.IndexOf(" ");
                string strTemp = "";
                // No space left means s1 holds one final token or nothing; the loop stops either
                // way.
                if (iSpace == -1)
                {
                    if (s1.Trim().Length > 0)
                    {
                        // A value int.Parse rejects, such as one too large for int, is dropped
                        // without error.
                        try
                        {
                            arrInt.Add(int.Parse(s1));
                        }
                        catch (Exception)
                        { }
                        break;
                    }
                    else
                        break;
                }
                else
                {
                    strTemp = s1.Substring(0, iSpace);
                    // Tests run in this order: "*", all digits, a single character, digits after a
                    // first character such as "A12", then digits before a last character such as
                    // "12B". A token that fits none of these is dropped.
                    if (strTemp.ToString().Equals("*"))
                    { arrStr.Add(strTemp); }
                    else
                        if (MelveZo.CommonUtility.IsAllDigits(strTemp.Trim()))
                    {
                        try
                        {
                            arrInt.Add(int.Parse(strTemp));
                        }
                        catch (Exception)
                        { }
                    }
                    else
                        if (strTemp.Length == 1)
                    {
                        // Any other single character is shown as "*" rather than as itself.
                        arrStr.Add("*");
                    }
                    else
                   if (MelveZo.CommonUtility.IsAllDigits(strTemp.Trim().
                       Substring(1, strTemp.Trim().Length - 1)))
                    {
                        arrStr.Add(strTemp);
                    }
                    else if (MelveZo.CommonUtility.IsAllDigits(strTemp.Substring(0, strTemp.Length - 1)))
                    {
                        arrStr.Add(strTemp);
                    }

                }
                // iSpace points at the space after the token, so this keeps the rest of the list.
                // Trim removes any extra spaces left by repeated separators.
                s1 = s1.Substring(iSpace, s1.Length - iSpace).Trim();
            }

            // ArrayList.Sort uses the default comparer: text comparison for the strings, numeric
            // for the boxed ints.
            arrStr.Sort();
            arrInt.Sort();
            string strFinal = "";
            for (int i = 0; i < arrStr.Count; i++)
            {
                strFinal = strFinal + arrStr[i].ToString() + " ";
            }
            for (int i = 0; i < arrInt.Count; i++)
            {
                strFinal = strFinal + arrInt[i].ToString() + " ";
            }
            return strFinal;
        }

    }
}
