/*
 * Builds and runs the SQL behind a route carry-over Crystal report, then hands the results and
 * computed figures to the report. The constructor stores the date range and filter choices and
 * builds the quoted activity and service-type lists once. CustomizeReport generates four query
 * strings from that shared state and runs them through dbCompany. The call list unions three
 * sources (SM01 joined to SM02, RM03U, RM03) into one row shape, the service list sums
 * per-activity counts from the same sources, and two scalar queries count calls that are on and
 * not on schedule. CustomizeReport then fills a composite key column, averages carry-over days and
 * sets the percentage parameters.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using TxObjects;
using TxReport.ReportBase;

namespace TxReport.ReportRouteCarryOver
{
    /// <summary>
    /// Report class whose query text depends entirely on the fields set in its constructor;
    /// CustomizeReport is the entry point that runs the queries.
    /// </summary>
    public class Report_RouteCarryOver : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Inclusive bounds of the range; each source compares its own requested or route date
        /// column against them.
        /// </summary>
        DateTime _startDate;
        DateTime _endDate;
        /// <summary>
        /// When false, each source adds a filter that keeps only rows with a positive day
        /// difference.
        /// </summary>
        bool _showAll;
        bool _bAllActv, _bAllServ;
        /// <summary>
        /// Comma-separated, single-quoted values for SQL IN clauses; they stay empty when the
        /// matching "all" flag is set, and the generators then skip those clauses.
        /// </summary>
        string _actvList = "", _servList = "";
        System.Collections.ArrayList actvCodes;
        System.Collections.ArrayList servTypes;

        public Report_RouteCarryOver(DateTime startDate, DateTime endDate, bool showAll,
            bool bAllActivities, System.Collections.ArrayList activityCodes,
            bool bAllServiceTypes, System.Collections.ArrayList serviceTypes)
        {
            CrystalReport = new CrystalReport_RouteCarryOver();
            ReportDataSet = new Dataset_RouteCarryOver();
            ReportFileName = "CrystalReport_RouteCarryOver.rpt";
            bDefaultReport = CustReport.bDefault_ReportRouteCarryOver;

            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Landscape;
            _startDate = startDate;
            _endDate = endDate;
            _showAll = showAll;
            _bAllActv = bAllActivities;
            _bAllServ = bAllServiceTypes;
            actvCodes = activityCodes;
            servTypes = serviceTypes;
            // The lists are built here, once, so the SQL uses the ArrayList contents as they stood
            // at construction.
            if (!_bAllActv) { _actvList = _getActvList(); }
            if (!_bAllServ) { _servList = _getServList(); }
        }

        #region SQL Generation
        #region Route List

        private string GenerateCallListSQL()
        {
            // Only the date part is sent, as short date text, so the server parses it and both
            // variables hold midnight of that day.
            string strSQL = "DECLARE @dateStart SMALLDATETIME ";
            strSQL += "SET @dateStart = '" + _startDate.ToShortDateString() + "' ";
            strSQL += "DECLARE @dateEnd SMALLDATETIME ";
            strSQL += "SET @dateEnd = '" + _endDate.ToShortDateString() + "' ";

            // CUST_SITE_SERV is an empty placeholder filled per row in CustomizeReport. UNION ALL
            // takes its column names from this first SELECT, so the later [SITE NAME] aliases
            // still come out under SITE_NAME.
            strSQL += "SELECT '' AS [CUST_SITE_SERV], ";
            strSQL += "CM04.CM04_NAME AS [SITE_NAME], ";
            strSQL += "SM01.SM01_SITE as [SITE], ";
            strSQL += "SM01.SM01_CUST as [CUST], ";
            strSQL += "SM01.SM01_SERV as [SERV], ";
            strSQL += "SM01.SM01_WONU AS [WO], ";
            strSQL += "CM12.CM12_DESC AS [ACTIVITY], ";
            strSQL += "SM01.SM01_QTY AS [LIFTS], ";
            strSQL += "SM02.SM02_TTKN AS [CALL_IN_DATE], ";
            strSQL += "SM02.SM02_ORIG_DATE AS [REQUESTED_DATE], ";
            strSQL += "SM02.SM02_TDIS AS [DISPATCH_DATE], ";
            strSQL += "NULL AS [FINISHED_DATE], ";
            strSQL += "SM02.SM02_DATE AS [COMPLETION_DATE], ";
            strSQL += "SM01.SM01_DATE AS [ROUTE_DATE], ";
            // DATEDIFF with d counts day boundaries crossed, so requested on the 3rd and completed
            // on the 5th gives 2; completion before the request gives a negative value.
            strSQL += "DATEDIFF(d, SM02.SM02_ORIG_DATE, SM02.SM02_DATE) as [CARRY_OVER], ";
            strSQL += "cast(SM01_ROUT as nvarchar) as [ROUTE] ";
            strSQL += "FROM SM01 ";
            strSQL += "INNER JOIN CM12 ";
            strSQL += "ON CM12.CM12_CODE = SM01.SM01_ACTV ";
            strSQL += "INNER JOIN CM04 ";
            strSQL += "ON CM04.CM04_CUST = SM01.SM01_CUST ";
            strSQL += "AND CM04.CM04_SITE = SM01.SM01_SITE ";
            // The inner join to the CM05 rows of the chosen types drops any call whose
            // customer/site/service has no such row, and repeats a call once for each matching
            // row.
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV ON SERV.CM05_CUST = SM01_CUST ";
                strSQL += "AND SERV.CM05_SITE = SM01_SITE ";
                strSQL += "AND SERV.CM05_SERV = SM01_SERV ";
            }
            strSQL += "INNER JOIN SM02 ";
            strSQL += "ON SM02_DATE = SM01_DATE ";
            strSQL += "AND SM02_ROUT = SM01_ROUT ";
            strSQL += "AND SM02_SEQU = SM01_SEQU ";
            strSQL += "WHERE SM02_ORIG_DATE >= @dateStart ";
            strSQL += "AND SM02_ORIG_DATE <= @dateEnd ";
            if (!_bAllActv)
            {
                strSQL += "AND SM01_ACTV IN (" + _actvList + ") ";
            }
            if (!_showAll)
            {
                // Together these keep only calls finished on a later day than originally
                // requested.
                strSQL += "AND SM02_ORIG_DATE <> SM02_DATE ";
                strSQL += "AND DATEDIFF(d, SM02.SM02_ORIG_DATE, SM02.SM02_DATE) > 0 ";
            }


            // The RM03U branch has no route, dispatch or completion, so its carry-over is measured
            // against today's date and grows each day the report is run.
            strSQL += "UNION ALL ";
            strSQL += "SELECT '' AS [CUST_SITE_SERV], ";
            strSQL += "CM04.CM04_NAME AS [SITE NAME], ";
            strSQL += "RM03U.RM03U_SITE as [SITE], ";
            strSQL += "RM03U.RM03U_CUST as [CUST], ";
            strSQL += "RM03U.RM03U_SERV as [SERV], ";
            strSQL += "RM03U.RM03U_WONU AS [WO], ";
            strSQL += "CM12.CM12_DESC AS [ACTIVITY], ";
            strSQL += "RM03U.RM03U_QTY AS [LIFTS], ";
            strSQL += "RM03U.RM03U_TTKN AS [CALL_IN_DATE], ";
            // Requested and route date are the same column here, so the two report columns always
            // match for these rows.
            strSQL += "RM03U.RM03U_DATE AS [REQUESTED_DATE], ";
            strSQL += "NULL AS [DISPATCH_DATE], ";
            strSQL += "NULL AS [FINISHED_DATE], ";
            strSQL += "NULL AS [COMPLETION_DATE], ";
            strSQL += "RM03U.RM03U_DATE AS [ROUTE_DATE], ";
            strSQL += "DATEDIFF(d, RM03U.RM03U_DATE, GETDATE()) as [CARRY_OVER], ";
            strSQL += "'' as [ROUTE] ";
            strSQL += "FROM RM03U ";
            strSQL += "INNER JOIN CM12 ";
            strSQL += "ON CM12.CM12_CODE = RM03U_ACTV ";
            strSQL += "INNER JOIN CM04 ";
            strSQL += "ON CM04.CM04_CUST = RM03U_CUST ";
            strSQL += "AND CM04.CM04_SITE = RM03U_SITE ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3U ON SERV3U.CM05_CUST = RM03U_CUST ";
                strSQL += "AND SERV3U.CM05_SITE = RM03U_SITE ";
                strSQL += "AND SERV3U.CM05_SERV = RM03U_SERV ";
            }
            strSQL += "WHERE RM03U_DATE >= @dateStart ";
            strSQL += "AND RM03U_DATE <= @dateEnd ";
            if (!_bAllActv)
            {
                strSQL += "AND RM03U_ACTV IN (" + _actvList + ") ";
            }
            if (!_showAll)
            {
                strSQL += "AND DATEDIFF(d, RM03U.RM03U_DATE, GETDATE()) > 0 ";
            }


            // In the RM03 branch RM03_DATE serves as both dispatch and route date, and carry-over
            // is the gap from the original date to it; completion stays NULL.
            strSQL += "UNION ALL ";
            strSQL += "SELECT '' AS [CUST_SITE_SERV], ";
            strSQL += "CM04.CM04_NAME AS [SITE NAME], ";
            strSQL += "RM03.RM03_SITE AS [SITE], ";
            strSQL += "RM03.RM03_CUST AS [CUST], ";
            strSQL += "RM03.RM03_SERV AS [SERV], ";
            strSQL += "RM03.RM03_WONU AS [WO], ";
            strSQL += "CM12.CM12_DESC AS [ACTIVITY], ";
            strSQL += "RM03.RM03_QTY AS [LIFTS], ";
            strSQL += "RM03.RM03_TTKN AS [CALL_IN_DATE], ";
            strSQL += "RM03.RM03_ORIG_DATE AS [REQUESTED_DATE], ";
            strSQL += "RM03.RM03_DATE AS [DISPATCH_DATE], ";
            strSQL += "RM03.RM03_TFIN AS [FINISHED_DATE], ";
            strSQL += "NULL AS [COMPLETION_DATE], ";
            strSQL += "RM03.RM03_DATE AS [ROUTE_DATE], ";
            strSQL += "DATEDIFF(d, RM03.RM03_ORIG_DATE, RM03.RM03_DATE) AS [CARRY_OVER], ";
            strSQL += "cast(RM03_ROUT as nvarchar) as [ROUTE] ";
            strSQL += "FROM RM03 ";
            strSQL += "INNER JOIN CM12 ";
            strSQL += "ON CM12.CM12_CODE = RM03_ACTV ";
            strSQL += "INNER JOIN CM04 ";
            strSQL += "ON CM04.CM04_CUST = RM03_CUST ";
            strSQL += "AND CM04.CM04_SITE = RM03_SITE ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3 ON SERV3.CM05_CUST = RM03_CUST ";
                strSQL += "AND SERV3.CM05_SITE = RM03_SITE ";
                strSQL += "AND SERV3.CM05_SERV = RM03_SERV ";
            }
            strSQL += "WHERE RM03_ORIG_DATE >= @dateStart ";
            strSQL += "AND RM03_ORIG_DATE <= @dateEnd ";
            if (!_bAllActv)
            {
                strSQL += "AND RM03_ACTV IN (" + _actvList + ") ";
            }
            if (!_showAll)
            {
                // The cast drops any fraction, so this keeps only rows whose RM03_SEQU has a
                // fractional part: 12.5 becomes 12 and passes, while 12.0 does not.
                strSQL += "AND CAST(RM03_SEQU AS BIGINT) <> RM03_SEQU ";
                strSQL += "AND DATEDIFF(d, RM03.RM03_ORIG_DATE, RM03.RM03_DATE) > 0 ";
            }

            // ORDER BY applies to the whole union, sorting rows from all three sources together.
            strSQL += "ORDER BY [CUST], [SITE], [SERV] ";

            return strSQL;
        }
        #endregion
        #region Service List

        private string GenerateServiceListSQL()
        {
            string strSQL = "DECLARE @dateStart SMALLDATETIME ";
            strSQL += "SET @dateStart = '" + _startDate.ToShortDateString() + "' ";
            strSQL += "DECLARE @dateEnd SMALLDATETIME ";
            strSQL += "SET @dateEnd = '" + _endDate.ToShortDateString() + "' ";

            // Three per-activity counts (A from SM01/SM02, B from RM03U, C from RM03) are
            // full-outer-joined, and the ISNULL chain picks the first non-null description as the
            // service name.
            strSQL += "SELECT D.[SERVICE], SUM(D.[COUNT]) AS [COUNT] FROM (";
            strSQL += "SELECT ISNULL(A.[CODE], ISNULL(B.[CODE], C.[CODE])) AS [Service], ISNULL(A.[COUNT], 0) + ";
            strSQL += "ISNULL(B.[COUNT], 0) + ISNULL(C.[COUNT], 0) AS [Count] ";
            strSQL += "FROM ( ";
            strSQL += "SELECT CAST(CM12_DESC AS VARCHAR(50)) AS [CODE], ";
            // COUNT ignores the NULLs the CASE yields for rows whose dates match, so an activity
            // can appear with a count of 0.
            strSQL += "COUNT (case when SM02_ORIG_DATE <> SM02_DATE then SM01.SM01_ROUT end) AS [COUNT] ";
            strSQL += "FROM SM01 ";
            strSQL += "INNER JOIN SM02 ON SM02_DATE = SM01_DATE AND SM02_ROUT = SM01_ROUT ";
            strSQL += "AND SM02_SEQU = SM01_SEQU ";
            strSQL += "INNER JOIN CM12 ON SM01_ACTV = CM12_CODE ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV ON SERV.CM05_CUST = SM01_CUST ";
                strSQL += "AND SERV.CM05_SITE = SM01_SITE ";
                strSQL += "AND SERV.CM05_SERV = SM01_SERV ";
            }
            strSQL += "WHERE SM02_ORIG_DATE >= @dateStart ";
            strSQL += "AND SM02_ORIG_DATE <= @dateEnd ";
            if (!_bAllActv) { strSQL += "AND SM01_ACTV IN (" + _actvList + ") "; }
            if (!_showAll)
            {
                strSQL += "AND SM02_ORIG_DATE <> SM02_DATE ";
                strSQL += "AND DATEDIFF(d, SM02.SM02_ORIG_DATE, SM02.SM02_DATE) > 0 ";
            }

            strSQL += "GROUP BY CM12_CODE, CM12_DESC ) A ";
            strSQL += "FULL OUTER JOIN ( ";
            strSQL += "SELECT CAST(CM12_DESC AS VARCHAR(50)) AS [CODE], ";
            // Every RM03U row in range is counted; unlike the other two sources, this one has no
            // _showAll filter.
            strSQL += "COUNT(RM03U_ID) AS [COUNT] ";
            strSQL += "FROM RM03U ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3U ON SERV3U.CM05_CUST = RM03U_CUST ";
                strSQL += "AND SERV3U.CM05_SITE = RM03U_SITE ";
                strSQL += "AND SERV3U.CM05_SERV = RM03U_SERV ";
            }
            strSQL += "INNER JOIN CM12 ON RM03U_ACTV = CM12_CODE ";
            strSQL += "WHERE RM03U_DATE >= @dateStart AND ";
            strSQL += "RM03U_DATE <= @dateEnd ";
            if (!_bAllActv) { strSQL += "AND RM03U_ACTV IN (" + _actvList + ") "; }



            strSQL += "GROUP BY CM12_CODE, CM12_DESC ) B ";
            // C is matched only against B, so an activity found in A and C but not in B gives two
            // rows. For example, A=3 and C=2 yield separate rows for that activity, and the outer
            // GROUP BY sums them to 5.
            strSQL += "ON A.[CODE] = B.[CODE] ";
            strSQL += "FULL OUTER JOIN ( ";
            strSQL += "SELECT CAST(CM12_DESC AS VARCHAR(50)) AS [CODE], ";
            strSQL += "COUNT (case when RM03.RM03_ORIG_DATE <> RM03.RM03_DATE then RM03_ROUT end) AS [COUNT] ";
            strSQL += "FROM RM03 ";
            strSQL += "INNER JOIN CM12 ON RM03_ACTV = CM12_CODE ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3 ON SERV3.CM05_CUST = RM03_CUST ";
                strSQL += "AND SERV3.CM05_SITE = RM03_SITE ";
                strSQL += "AND SERV3.CM05_SERV = RM03_SERV ";
            }
            strSQL += "WHERE RM03_ORIG_DATE >= @dateStart AND ";
            strSQL += "RM03_ORIG_DATE <= @dateEnd AND ";
            // The fractional RM03_SEQU filter applies here whatever _showAll is set to.
            strSQL += "CAST(RM03_SEQU AS BIGINT) <> RM03_SEQU ";
            if (!_showAll)
            {
                strSQL += "AND DATEDIFF(d, RM03.RM03_ORIG_DATE, RM03.RM03_DATE) > 0  ";
            }
            if (!_bAllActv) { strSQL += "AND RM03_ACTV IN (" + _actvList + ") "; }

            strSQL += "GROUP BY CM12_CODE, CM12_DESC ) C ";
            strSQL += "ON B.[CODE] = C.[CODE] ) D ";
            // The final grouping merges rows with the same service name, so each activity
            // description appears once with the summed count.
            strSQL += "GROUP BY D.[SERVICE] ";

            return strSQL;
        }
        #endregion
        #region Carry Over Statistics

        private string GenerateCompletedNotOnScheduleSQL()
        {
            string strSQL = "DECLARE @dateStart SMALLDATETIME ";
            strSQL += "SET @dateStart = '" + _startDate.ToShortDateString() + "' ";
            strSQL += "DECLARE @dateEnd SMALLDATETIME ";
            strSQL += "SET @dateEnd = '" + _endDate.ToShortDateString() + "' ";
            // SM01 calls that are NOT on schedule.
            strSQL += "SELECT (";
            // There are no CM12 or CM04 joins here, so a call is counted even when its activity or
            // site has no matching row, which the call list would exclude.
            strSQL += "SELECT COUNT(*) AS [COMPLETED] FROM SM01 ";
            strSQL += "INNER JOIN SM02 ";
            strSQL += "ON SM02_DATE = SM01_DATE ";
            strSQL += "AND SM02_ROUT = SM01_ROUT ";
            strSQL += "AND SM02_SEQU = SM01_SEQU ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV ON SERV.CM05_CUST = SM01_CUST ";
                strSQL += "AND SERV.CM05_SITE = SM01_SITE ";
                strSQL += "AND SERV.CM05_SERV = SM01_SERV ";
            }
            // A call is not on schedule when its original requested date differs from the route
            // date it landed on.
            strSQL += "WHERE SM02_ORIG_DATE <> SM01_DATE ";
            strSQL += "AND SM02_ORIG_DATE >= @dateStart AND ";
            strSQL += "SM02_ORIG_DATE <= @dateEnd ";
            if (!_bAllActv)
            {
                strSQL += "AND SM01_ACTV IN (" + _actvList + ") ";
            }
            if (!_showAll)
            {
                strSQL += "AND SM02_ORIG_DATE <> SM02_DATE ";
                strSQL += "AND DATEDIFF(d, SM02.SM02_ORIG_DATE, SM02.SM02_DATE) > 0 ";
            }

            // RM03U calls that are NOT on schedule.
            strSQL += ") + (";
            // Every RM03U row in range adds to the not-on-schedule total.
            strSQL += "SELECT COUNT(*) AS [COMPLETED] FROM RM03U ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3U ON SERV3U.CM05_CUST = RM03U_CUST ";
                strSQL += "AND SERV3U.CM05_SITE = RM03U_SITE ";
                strSQL += "AND SERV3U.CM05_SERV = RM03U_SERV ";
            }
            strSQL += "WHERE RM03U_DATE >= @dateStart AND ";
            strSQL += "RM03U_DATE <= @dateEnd ";
            if (!_bAllActv) { strSQL += "AND RM03U_ACTV IN (" + _actvList + ") "; }
            if (!_showAll)
            {
                strSQL += "AND DATEDIFF(d, RM03U.RM03U_DATE, GETDATE()) > 0 ";
            }

            // RM03 calls that are NOT on schedule.
            strSQL += ") + (";
            // For RM03 the fractional RM03_SEQU test is always applied, as in the service list.
            strSQL += "SELECT COUNT(*) AS [COMPLETED] FROM RM03 ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV3 ON SERV3.CM05_CUST = RM03_CUST ";
                strSQL += "AND SERV3.CM05_SITE = RM03_SITE ";
                strSQL += "AND SERV3.CM05_SERV = RM03_SERV ";
            }
            strSQL += "WHERE RM03_ORIG_DATE >= @dateStart AND ";
            strSQL += "RM03_ORIG_DATE <= @dateEnd AND ";
            strSQL += "CAST(RM03_SEQU AS BIGINT) <> RM03_SEQU ";
            if (!_bAllActv) { strSQL += "AND RM03_ACTV IN (" + _actvList + ") "; }
            if (!_showAll)
            {
                strSQL += "AND CAST(RM03_SEQU AS BIGINT) <> RM03_SEQU ";
                strSQL += "AND DATEDIFF(d, RM03.RM03_ORIG_DATE, RM03.RM03_DATE) > 0 ";
            }

            // The three parenthesised counts are added in one outer SELECT, returning a single row
            // with a single column.
            strSQL += ") AS [COMPLETED] ";

            return strSQL;
        }

        private string GenerateCompletedOnScheduleSQL()
        {
            // Unlike the other counts, this one draws only on SM01/SM02 and ignores _showAll.
            string strSQL = "DECLARE @dateStart SMALLDATETIME ";
            strSQL += "SET @dateStart = '" + _startDate.ToShortDateString() + "' ";
            strSQL += "DECLARE @dateEnd SMALLDATETIME ";
            strSQL += "SET @dateEnd = '" + _endDate.ToShortDateString() + "' ";

            // SM01 calls that (are) on schedule.
            strSQL += "SELECT COUNT(*) FROM SM01 ";
            strSQL += "INNER JOIN SM02 ";
            strSQL += "ON SM02_DATE = SM01_DATE ";
            strSQL += "AND SM02_ROUT = SM01_ROUT ";
            strSQL += "AND SM02_SEQU = SM01_SEQU ";
            if (!_bAllServ)
            {
                strSQL += "INNER JOIN (SELECT * FROM CM05 WHERE CM05_TYPE IN (" + _servList;
                strSQL += "))SERV ON SERV.CM05_CUST = SM01_CUST ";
                strSQL += "AND SERV.CM05_SITE = SM01_SITE ";
                strSQL += "AND SERV.CM05_SERV = SM01_SERV ";
            }
            // On schedule means the requested date equals the route date.
            strSQL += "WHERE SM02_ORIG_DATE = SM01_DATE ";
            strSQL += "AND SM02_ORIG_DATE >= @dateStart AND ";
            strSQL += "SM02_ORIG_DATE <= @dateEnd ";
            if (!_bAllActv) { strSQL += "AND SM01_ACTV IN (" + _actvList + ") "; }

            return strSQL;
        }

        #endregion
        #endregion

        #region Support

        /// <summary>
        /// Example: codes A and B give "'A' ,'B' ". Each value goes through CheckSingleQuotation
        /// before it is wrapped in quotes and concatenated into SQL.
        /// </summary>
        private string _getActvList()
        {
            string tempActv = "";
            int Total = actvCodes.Count;
            for (int i = 0; i < Total; i++)
            {
                tempActv += "'" + MelveZo.CommonUtility.CheckSingleQuotation(actvCodes[i].ToString()) + "' ";
                // A comma is added only between items, so the last value has no trailing comma.
                if ((i + 1) < Total) { tempActv += ","; }
            }
            return tempActv;
        }

        /// <summary>
        /// Builds the service-type list the same way as _getActvList and is used in every CM05 IN
        /// clause.
        /// </summary>
        private string _getServList()
        {
            string tempServ = "";
            int Total = servTypes.Count;
            for (int i = 0; i < Total; i++)
            {
                tempServ += "'" + MelveZo.CommonUtility.CheckSingleQuotation(servTypes[i].ToString()) + "' ";
                if ((i + 1) < Total) { tempServ += ","; }
            }
            return tempServ;
        }
        #endregion
        public override bool CustomizeReport()
        {
            // All four query strings are built before any query runs; each reads the same
            // constructor state.
            string callList = GenerateCallListSQL();
            string serviceList = GenerateServiceListSQL();
            string completedNotOnSchedule = GenerateCompletedNotOnScheduleSQL();
            string completedOnSchedule = GenerateCompletedOnScheduleSQL();


            // The call list goes into the "CallList" table of dsCallList, which later becomes the
            // report's dataset.
            DataSet dsCallList = dbCompany.GetDataSet(callList, "CallList");
            DataTable dtCallList = dsCallList.Tables["CallList"];
            // Carry over
            double carryOvers = 0, callsCarryOver = 0;
            foreach (DataRow header in dtCallList.Rows)
            {
                string tmpSite = header["SITE"].ToString();
                tmpSite = tmpSite.PadLeft(4, '0');
                // Builds a fixed-width key, so CUST 42, SITE 7, SERV 1 gives "000042-0007-001".
                header["CUST_SITE_SERV"] = (header["CUST"].ToString().PadLeft(6, '0') + "-" + tmpSite.PadLeft(4, '0') + "-" + header["SERV"].ToString().PadLeft(3, '0'));
                // RM03U and RM03 rows always have a NULL completion date, so they always count
                // toward the average.
                if (header["COMPLETION_DATE"] != DBNull.Value)
                {
                    DateTime date = DateTime.Parse(header["REQUESTED_DATE"].ToString());
                    // The dates are compared as short date strings, so a call completed on its
                    // requested day at any time is left out of the average.
                    if (date.ToShortDateString() == DateTime.Parse(header["COMPLETION_DATE"].ToString()).ToShortDateString())
                    {
                        continue;
                    }
                }
                // The sum and count feed the AverageCarryOver parameter below. CARRY_OVER is
                // parsed from its text form, and for RM03U rows it depends on the run date.
                carryOvers += double.Parse(header["CARRY_OVER"].ToString());
                callsCarryOver++;
            }
            // Add Service Table
            DataTable dtServiceList = dbCompany.GetDataSet(serviceList, "ServiceList").Tables[0];

            // The service query runs again here and its result is added to dsCallList under
            // "ServiceList", so the report receives both tables in one dataset.
            dbCompany.GetTableIntoDataSet(ref dsCallList, "ServiceList", serviceList);
            // Carry Over Statistics

            DataTable dtOnSchedule = dbCompany.GetDataSet(completedOnSchedule, "OnSchedule").Tables[0];
            // The scalar queries return one row, so cell [0][0] holds the count.
            decimal onSchedule = decimal.Parse(dtOnSchedule.Rows[0][0].ToString());
            DataTable dtNotOnSchedule = dbCompany.GetDataSet(completedNotOnSchedule, "NotOnSchedule").Tables[0];
            decimal notOnSchedule = decimal.Parse(dtNotOnSchedule.Rows[0][0].ToString());


            SetDiscreteParameterValue("startDate", _startDate);
            SetDiscreteParameterValue("endDate", _endDate);
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);
            // The company name comes from a new TxCompany instance and is trimmed before it is
            // passed on.
            SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name.Trim());

            // Calculate Percentage
            SetDiscreteParameterValue("TotalCallsScheduledP",
                ((int)(notOnSchedule + onSchedule)) + " - 100%");
            // This guard avoids a decimal division by zero when no calls fall in either category.
            if (notOnSchedule + onSchedule == 0)
            {
                SetDiscreteParameterValue("TotalCallsCompletedP", "0 - 0%");
                SetDiscreteParameterValue("TotalCallsNotCompletedP", "0 - 0%");
            }
            else
            {
                // Example: onSchedule 1 and notOnSchedule 2 give 100/3 = 33.33…, shown as "1 -
                // 33.3%" and "2 - 66.7%". Because the second value is 100 minus the rounded first,
                // the two always add up to 100.
                decimal total = ((onSchedule * 100) / (onSchedule + notOnSchedule));
                SetDiscreteParameterValue("TotalCallsCompletedP", ((int)onSchedule) + " - " +
                   decimal.Round(total, 1) + "%");
                SetDiscreteParameterValue("TotalCallsNotCompletedP", ((int)notOnSchedule) + " - " +
                    (100 - decimal.Round(total, 1)) + "%");
            }

            // Calculate average carry over
            if (callsCarryOver != 0)
            {
                // Example: two carried-over calls of 2 and 5 days give 3.5. The guard avoids 0/0,
                // which would give NaN for doubles.
                SetDiscreteParameterValue("AverageCarryOver", carryOvers / callsCarryOver);
            }
            else
            {
                SetDiscreteParameterValue("AverageCarryOver", 0);
            }

            // This replaces the Dataset_RouteCarryOver set in the constructor with the dataset
            // holding CallList and ServiceList.
            ReportDataSet = dsCallList;

            return true;
        }
    }
}
