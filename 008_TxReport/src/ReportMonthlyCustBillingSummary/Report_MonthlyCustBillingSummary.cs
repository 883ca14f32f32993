/*
 * Builds and runs the SQL for a monthly customer billing summary, then feeds the result and a set
 * of header and grouping parameters to a Crystal report. The constructor only stores the caller's
 * date range, sort switches, selection DataSet and flags. CustomizeReport then calls
 * BuildSqlString, runs the query and sets the report parameters. BuildSqlString turns the ticked
 * rows of the CD05, CUSTOMER and CD50 tables into IN lists, and it may reset bAllServices and
 * bAllServCat. That is why the parameters that read those flags are set only after it returns.
 */
using System;
using TxReport.ReportBase;
using MelveZo;
using System.Data;

namespace TxReport.ReportMonthlyCustBillingSummary
{
    public class Report_MonthlyCustBillingSummary : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Inclusive date range that is applied both to DM01_DATE on invoice lines and to
        /// DM05C_RDATE on ticket lines.
        /// </summary>
        private DateTime dtStartDate;
        private DateTime dtEndDate;
        private bool bSortByService;
        private bool bSortBySalesRep;
        private bool bSortbyCategory;
        /// <summary>
        /// Holds the CD05, CUSTOMER and CD50 tables that BuildSqlString reads. The constructor
        /// replaces this initial empty DataSet with the caller's one.
        /// </summary>
        private DataSet dsPrintParam = new DataSet();
        private bool bAllCustomers;
        /// <summary>
        /// Not a constructor argument. It starts false and can become true either from the company
        /// type check or when every CD05 row is ticked.
        /// </summary>
        private bool bAllServices;
        private bool bAllServCat;
        private bool _bOnlyShowGraphic;

        public Report_MonthlyCustBillingSummary(DateTime StartDate, DateTime EndDate, bool SortByService, bool SortBySalesRep, bool SortbyCategory, DataSet dset, bool AllCustomers, bool AllServCat, bool bOnlyShowGraphic)
        {
            CrystalReport = new CrystalReport_MonthlyCustBillingSummary();
            ReportDataSet = new Dataset_MonthlyCustBillingSummary();
            ReportFileName = "CrystalReport_MonthlyCustBillingSummary.rpt";
            // Takes the default-report switch from CustReport's static field for this report.
            bDefaultReport = CustReport.bDefault_ReportMonthlyCustBillingSummary;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Portrait;
            dtStartDate = StartDate;
            dtEndDate = EndDate;
            bSortByService = SortByService;
            bSortBySalesRep = SortBySalesRep;
            bSortbyCategory = SortbyCategory;
            bAllCustomers = AllCustomers;
            bAllServCat = AllServCat;
            dsPrintParam = dset;
            _bOnlyShowGraphic = bOnlyShowGraphic;
            // Reset on every construction, so the service filter is on unless CustomizeReport or
            // BuildSqlString later turns it off.
            bAllServices = false;
        }

        public override bool CustomizeReport()
        {
            // Site output is shown unless the company type check below turns it off.
            bool bShowSite = true;

            // When the company type starts with "01", site display is turned off and the service
            // filter is skipped by setting bAllServices before the SQL is built.
            if (MelveZo.User.sCompanyType.Substring(0, 2) == "01")
            {
                bShowSite = false;
                bAllServices = true;
            }

            // Must run before the ServiceTitle parameter below, because BuildSqlString can set
            // bAllServices and bAllServCat to true when every row is ticked.
            string sqlStr = BuildSqlString();

            DataSet ds = dbCompany.GetDataSet(sqlStr, "MCB", 360);

            // Right-hand header text: user id, today's date as MM/dd/yyyy, then the short current
            // time.
            string fieldValueRight = MelveZo.User.strUserId + " " + System.DateTime.Today.ToString("MM/dd/yyyy") + " " + System.DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("UserIdField", fieldValueRight);
            SetDiscreteParameterValue("DateRange", "Date Range: " + dtStartDate.ToString("MMMM dd,yyyy") + " to " + dtEndDate.ToString("MMMM dd,yyyy"));
            if (bAllCustomers)
            {
                SetDiscreteParameterValue("CustomerTitle", "All Customers");
            }
            else
            {
                SetDiscreteParameterValue("CustomerTitle", "Selected Customers");
            }

            // The "All Services Selected" title needs both flags. All service types ticked but
            // only some categories still shows "Selected Services".
            if (bAllServices && bAllServCat)
            {
                SetDiscreteParameterValue("ServiceTitle", "All Services Selected");
            }
            else
            {
                SetDiscreteParameterValue("ServiceTitle", "Selected Services");
            }

            SetDiscreteParameterValue("SortBySalesRep", bSortBySalesRep);
            SetDiscreteParameterValue("SortByServices", bSortByService);
            SetDiscreteParameterValue("SortbyCategory", bSortbyCategory);
            SetDiscreteParameterValue("OnlyShowGraphic", _bOnlyShowGraphic);
            SetDiscreteParameterValue("ShowSite", bShowSite);
            // Replaces the empty typed dataset created in the constructor with the query result.
            ReportDataSet = ds;

            return true;
        }

        private string BuildSqlString()
        {
            string services = "";
            string customers = "";
            string sCats = "";
            int cntr = 0;

            // Builds a quoted, comma-separated IN list with single quotes doubled. With no ticked
            // rows the list is NULL, which matches no service.
            if (!bAllServices)
            {
                foreach (DataRow dr in dsPrintParam.Tables["CD05"].Rows)
                {
                    if ((bool)dr["INCLUDE"] == true)
                    {
                        services = services + "'" + dr["CD05_CODE"].ToString().Replace("'", "''") + "',";
                        cntr++;
                    }
                }
                // Drops the trailing comma. For example, ticked codes R and O'K give 'R','O''K'.
                services = services.Length > 0 ? services.Substring(0, services.Length - 1) : "NULL";

                // If every CD05 row is ticked, the service filter is dropped entirely rather than
                // sending a full IN list.
                if (cntr == dsPrintParam.Tables["CD05"].Rows.Count)
                {
                    bAllServices = true;
                }
            }

            if (!bAllCustomers)
            {
                // Every CUSTOMER row is included. There is no INCLUDE check here, unlike the
                // service and category tables.
                foreach (DataRow dr in dsPrintParam.Tables["CUSTOMER"].Rows)
                {
                    customers = customers + "'" + dr["CUST"].ToString().Replace("'", "''") + "',";
                }
                customers = customers.Substring(0, customers.Length - 1);
            }

            if (!bAllServCat)
            {
                // The counter is reused from the service loop, so it must be reset before counting
                // ticked categories.
                cntr = 0;
                foreach (DataRow dr in dsPrintParam.Tables["CD50"].Rows)
                {
                    if ((bool)dr["INCLUDE"] == true)
                    {
                        sCats = sCats + "'" + dr["CD50_CODE"].ToString().Replace("'", "''") + "',";
                        cntr++;
                    }
                }
                // With no ticked categories the list becomes NULL, and ISNULL(CM05_CTG,'') IN
                // (NULL) matches no row.
                sCats = sCats.Length > 0 ? sCats.Substring(0, sCats.Length - 1) : "NULL";

                if (cntr == dsPrintParam.Tables["CD50"].Rows.Count)
                {
                    bAllServCat = true;
                }
            }

            // bool.GetHashCode returns 1 for true and 0 for false, so each sort switch becomes a
            // bit literal. The CASE expressions below blank out a grouping column when its bit is
            // 0.
            string sqlString = "DECLARE @salreps bit, @servtype bit, @category bit, @startdate smalldatetime, @enddate smalldatetime " +
                                    " SET @salreps = " + bSortBySalesRep.GetHashCode().ToString() +
                                    " SET @servtype = " + bSortByService.GetHashCode().ToString() +
                                    "  SET @category = " + bSortbyCategory.GetHashCode().ToString() +
                                    "  set @startdate = '" + dtStartDate.ToShortDateString() + "' set @enddate ='" + dtEndDate.ToShortDateString() + "' ";

            if (!bAllServices || !bAllServCat)
            {
                // The temp table's primary key on customer, site and service means the inner join
                // later matches at most one CM05 row per billing line.
                sqlString = sqlString +
                                "\r\nCREATE TABLE #Services (CM05_CUST int, CM05_SITE int, CM05_SERV int, CM05_TYPE varchar(2), CM05_CTG varchar(2), PRIMARY KEY (CM05_CUST, CM05_SITE, CM05_SERV))            " +

                                "\r\ninsert into #Services(CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_CTG) select CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_CTG from CM05 where ";
                if (!bAllServices)
                {
                    // The " and " is added only when a category condition follows, so either
                    // condition can stand alone after WHERE.
                    sqlString = sqlString + "CM05_TYPE IN (" + services + ")" + (!bAllServCat ? " and " : "");
                }
                if (!bAllServCat)
                {
                    sqlString = sqlString + "ISNULL(CM05_CTG,'') IN (" + sCats + ") ";
                }
            }


            // The outer select groups the derived rows. MO and YE come from the invoice date, and
            // CHANGES is a constant 0.00 column.
            sqlString = sqlString + "SELECT DM01_CUST, DM01_SITE, CASE WHEN @servtype = 0 THEN '' ELSE IsNull(CM05_TYPE,'') END AS CM05_TYPE, CASE WHEN @salreps = 0 THEN 0 ELSE IsNull(CM03_SREP,0) END AS CM03_SREP, CASE WHEN @salreps = 0 THEN '' ELSE IsNull(SREPNAME,'UNDEFINED') END AS SREPNAME, " +
                                    "CASE WHEN @servtype = 0 THEN '' ELSE IsNull(STYPE,'No Service Type') END AS STYPE, CASE WHEN @category = 0 THEN '' ELSE IsNull(CM05_CTG,'') END AS CM05_CTG, CASE WHEN @category = 0 THEN '' ELSE IsNull(CD50_DESC,'No Service Category Defined') END AS CD50_DESC, 0.00 AS CHANGES, ACCNAME, MO, YE, SUM(IsNull(LIFT,0)) AS LIFT, " +
                                    "SUM(IsNull(PERIOD,0)) AS PERIOD, SUM(IsNull(DISP,0)) AS DISP, SUM(IsNull(MISC,0)) AS MISC, SUM(TOTAL) AS TOTAL, SUM(ADJ) AS TADJ " +
                                    "FROM (SELECT DM01_CUST, DM01_SITE, LIFT, PERIOD, DISP, MISC, CM05_TYPE, " +
                                    "CASE WHEN DM01_SITE = 0 THEN CM03_SREP ELSE CM04_SREP END AS CM03_SREP, ADJ, " +
                                    "CASE WHEN DM01_SITE = 0 THEN S1.CD07_DESC ELSE S2.CD07_DESC END AS SREPNAME, CD05_DESC AS STYPE, ISNULL(CM05_CTG,'') AS CM05_CTG, ISNULL(CD50_DESC, 'No Service Category Defined') AS CD50_DESC, " +
                                    "IsNull(LIFT,0) + IsNull(PERIOD,0) + IsNull(DISP,0) + IsNull(MISC,0) AS TOTAL, CASE WHEN DM01_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END AS ACCNAME," +
                                    "DATEPART(month, DM01_DATE) as MO, DATEPART(year, DM01_DATE) as YE " +
                                    "FROM (SELECT D1.DM01_CUST, D1.DM01_SITE, DM05_SSIT, DM05_SERV, DM01_DATE, " +
                                    "CASE WHEN DM05_RECTYPE = 'A' THEN DM05_AMNT ELSE 0 END AS LIFT, " +
                                    "CASE WHEN DM05_RECTYPE = 'B' THEN DM05_AMNT ELSE 0 END AS PERIOD, " +
                                    "CASE WHEN DM05_RECTYPE = 'L' THEN DM05_AMNT ELSE 0 END AS DISP, " +
                                    "CASE WHEN DM05_RECTYPE = 'Z' THEN DM05_AMNT ELSE 0 END AS MISC, " +
                                    "CASE WHEN DM05_RTYPE = 'A' THEN " +
                                    "CASE WHEN DM05_RDATE >= @startDate AND DM05_RDATE <= @endDate THEN 0 ELSE DM05_AMNT END " +
                                    "ELSE 0 END AS ADJ FROM (SELECT * FROM DM01 WHERE DM01_DATE >= @startdate AND DM01_DATE <= @enddate AND DM01_INVC <> ' O A  ' ";
            if (!bAllCustomers)
            {
                sqlString = sqlString +
                        "\tAND DM01_CUST IN (" + customers + ") ";
            }

            // When a service or category filter is active, the inner join to #Services drops lines
            // with no matching CM05 row. Without a filter, the left join to CM05 keeps them.
            sqlString = sqlString +
                                    ")D1 " +
                                    "INNER JOIN (SELECT * FROM VDM05 WHERE DM05_RECTYPE in('A','B','L') or (DM05_RECTYPE = 'Z' and DM05_REFN not like '~~%'))V ON DM05_LINK = DM01_ID )FF " +
                                    (!bAllServices || !bAllServCat ? "inner join #Services ON CM05_CUST = DM01_CUST AND CM05_SITE = DM05_SSIT AND CM05_SERV = DM05_SERV " : "LEFT OUTER JOIN CM05 ON CM05_CUST = DM01_CUST AND CM05_SITE = DM05_SSIT AND CM05_SERV = DM05_SERV ") +
                                    "LEFT OUTER JOIN CM03 ON CM03_CUST = DM01_CUST LEFT OUTER JOIN CM04 ON DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE LEFT OUTER JOIN " +
                                    "CD07 S1 ON CM03_SREP = S1.CD07_CODE LEFT OUTER JOIN CD07 S2 ON CM04_SREP = S2.CD07_CODE LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
                                    "LEFT OUTER JOIN CD50 ON CM05_CTG = CD50_CODE " +
                                    "WHERE (PERIOD <> 0 OR LIFT <> 0 OR DISP <> 0 OR MISC <> 0) ";


            // The second branch adds ticket charges from DM05C and LF05H with site 0 and blank
            // service and category. It lines up positionally with the first branch's 17 columns,
            // so its rows are reported under DM01_CUST and DM01_SITE. The #Services filter does
            // not apply to it.
            sqlString = sqlString +
                                    "UNION ALL " +
                                    "SELECT LF05H_CUST, 0, 0 AS LIFT, 0 AS PERIOD, DISP, MISC, '' AS CM05_TYPE, " +
                                    "CM03_SREP, 0 AS ADJ, CD07_DESC AS SREPNAME, '' AS STYPE, '' AS CM05_CTG, '' AS CD50_DESC, IsNull(DISP,0) + IsNull(MISC,0) AS TOTAL, CM03_NAME AS ACCNAME, DATEPART(month, DM05C_RDATE) as MO, DATEPART(year, DM05C_RDATE) as YE " +
                                    "FROM (SELECT LF05H_CUST, DM05C_RDATE, " +
                                        "CASE WHEN DM05C_RECTYPE = 'L' THEN DM05C_AMNT ELSE 0 END AS DISP, " +
                                        "CASE WHEN DM05C_RECTYPE = 'Z' THEN DM05C_AMNT ELSE 0 END AS MISC " +
                                    "FROM (SELECT * FROM DM05C WHERE DM05C_RDATE >= @startdate AND DM05C_RDATE <= @enddate AND DM05C_RECTYPE <> 'FT')DD INNER JOIN LF05H ON DM05C_TICKID = LF05H_ID)AA LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST LEFT OUTER JOIN CD07 ON CM03_SREP = CD07_CODE " +
                                    "WHERE (DISP <> 0 OR MISC <> 0) ";

            // Only the customer filter is applied to ticket rows.
            if (!bAllCustomers)
            {
                sqlString = sqlString +
                        "\tAND LF05H_CUST IN (" + customers + ") ";
            }

            // Closes the UNION as derived table BB, then groups by every non-summed select expression
            // to give one row per customer, site, grouping key and month.
            sqlString = sqlString +
                                     ")BB GROUP BY DM01_CUST, DM01_SITE, CASE WHEN @servtype = 0 THEN '' ELSE IsNull(CM05_TYPE,'') END, CASE WHEN @salreps = 0 THEN 0 ELSE IsNull(CM03_SREP,0) END, CASE WHEN @salreps = 0 THEN '' ELSE IsNull(SREPNAME,'UNDEFINED') END, " +
                                     "CASE WHEN @servtype = 0 THEN '' ELSE IsNull(STYPE,'No Service Type') END, CASE WHEN @category = 0 THEN '' ELSE IsNull(CM05_CTG,'') END, CASE WHEN @category = 0 THEN '' ELSE IsNull(CD50_DESC,'No Service Category Defined') END, ACCNAME, MO, YE ";

            return sqlString;
        }

    }
}
