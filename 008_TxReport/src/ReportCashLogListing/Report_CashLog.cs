/*
 * Builds the cash log listing report for one log number and one user by filling a Crystal report's
 * parameters and data set. The constructors store the log number, country and user and allocate
 * the report and a typed data set. CustomizeReport then sets header and display parameters and
 * runs two queries into a single DataSet. One query returns the log's cash entries, and the other
 * returns open invoices for the same customers. That DataSet then replaces the data set allocated
 * in the constructor.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using TxReport.ReportBase;
using MelveZo;
using System.Data;
using System.Windows.Forms;
using TxObjects;

namespace TxReport.ReportCashLogListing
{
    public class Report_CashLog : TxReport.ReportBase.TxReport
    {
        /// <summary>
        /// Log number used in the header text and in both WHERE clauses of CustomizeReport.
        /// </summary>
        private int logNum;
        /// <summary>
        /// Set from showCurrency in both constructors, but CustomizeReport shows currency based on
        /// the rows it reads instead.
        /// </summary>
        private bool bShow;
        /// <summary>
        /// Country value passed unchanged to the five country parameters.
        /// </summary>
        private int iCountry;
        /// <summary>
        /// User whose cash rows are selected. It may be null, which CustomizeReport treats as an
        /// empty string.
        /// </summary>
        private string _user;

        /// <summary>
        /// Selects rows entered by the signed-in user, taken from MelveZo.User.strUserId.
        /// </summary>
        public Report_CashLog(int lgNum, bool showCurrency, int country)
        {

            // Report Document Allocation

            CrystalReport = new CrystalReport_CashLog();
            ReportDataSet = new Dataset_CasLog();


            // The Name of cryst Report is CrystalReport_CashLog.rpt

            ReportFileName = "CrystalReport_CashLog.rpt";
            bDefaultReport = CustReport.bDefault_ReportCashLog;
            TopMargin = 500;

            logNum = lgNum;
            bShow = showCurrency;
            iCountry = country;
            this.ReportOrientation = TxReportOrientation.Portrait;

            _user = MelveZo.User.strUserId;
        }
        /// <summary>
        /// Same setup as the other constructor, but the user argument ends up in _user. A null
        /// argument leaves _user null.
        /// </summary>
        public Report_CashLog(int lgNum, bool showCurrency, int country, string user)
        {

            // Report Document Allocation

            CrystalReport = new CrystalReport_CashLog();
            ReportDataSet = new Dataset_CasLog();


            // The Name of cryst Report is CrystalReport_CashLog.rpt

            ReportFileName = "CrystalReport_CashLog.rpt";
            bDefaultReport = CustReport.bDefault_ReportCashLog;
            TopMargin = 500;

            this.logNum = lgNum;
            this.bShow = showCurrency;
            this.iCountry = country;
            this.ReportOrientation = TxReportOrientation.Portrait;

            this._user = MelveZo.User.strUserId;
            this._user = user;
        }

        /// <summary>
        /// Sets the parameters, then loads table CASH (entries in the log) and table INV (open
        /// invoices) into one DataSet and installs it as ReportDataSet; it always returns true.
        /// Errors from the database calls are not caught here.
        /// </summary>
        public override bool CustomizeReport()
        {    
            // The header always shows the signed-in user, even when the constructor was given a
            // different user, followed by today's date as MM/dd/yyyy and the short time.
            string userString = MelveZo.User.strUserId + " " + System.DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString() + " ";
            string logNumField = "LOG Number: " + logNum.ToString();

            SetDiscreteParameterValue("companyName", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("userIdField", userString);
            SetDiscreteParameterValue("logNum", logNumField);
            SetDiscreteParameterValue("country", this.iCountry);
            SetDiscreteParameterValue("countryUP", this.iCountry);
            SetDiscreteParameterValue("countryOP", this.iCountry);
            SetDiscreteParameterValue("countryNP", this.iCountry);
            SetDiscreteParameterValue("countryM", this.iCountry);

            DataSet ds = new DataSet();
            // Doubling single quotes keeps the value inside its SQL literal; for example O'Neil
            // becomes O''Neil.
            string userId = (_user ?? "").Replace("'", "''");

            string sqlString = "";
            // ACCOUNT pads the customer and site numbers, so customer 42, site 7 gives
            // 000042-0007. A customer of null or 0 gives MISC, and the name then comes from
            // CASH_REFN. Site 0 takes its name and currency from CM03, and any other site from
            // CM04. TYPE is D only when a matching DM01 row has a non-blank DM01_PBLE. Rows with
            // CASH_CHEK '~' are left out.
            sqlString = "SELECT X.*, ISNULL(CD08_DESC,'') AS CURRENCY, CASE WHEN ISNULL(DM01_PBLE,' ') = ' ' THEN 'C' ELSE 'D' END AS TYPE FROM "
                        + "(SELECT  CASH.*,"
                        + " CASE WHEN (ISNULL(CASH_CUST,0) = 0) THEN "
                        + "    'MISC' "
                        + "    ELSE RIGHT('000000'+CONVERT(varchar(6), CASH_CUST),6)+'-'+ RIGHT('0000'+CONVERT(varchar(4), CASH_SITE),4)"
                        + "END AS ACCOUNT,"
                        + "CASE WHEN ( ISNULL(CASH_CUST,0) = 0 ) THEN CASH_REFN"
                        + "     ELSE CASE WHEN ( ISNULL(CASH_SITE,0) = 0) THEN CM03_NAME ELSE CM04_NAME END "
                        + "END AS CUSTNAME, "
                        + "CD02_DESC AS PAYTYPE, "
                        + "CASE WHEN ( ISNULL(CASH_CUST,0) = 0 ) THEN CASH_CURR"
                        + "     ELSE CASE WHEN ( ISNULL(CASH_SITE,0) = 0) THEN CM03_CURR ELSE CM04_CURR END "
                        + "END AS CURR FROM CASH "
                        + "LEFT OUTER JOIN CM03 ON CM03_CUST = CASH_CUST "
                        + "LEFT OUTER JOIN CM04 ON CM04_CUST = CASH_CUST AND CM04_SITE = CASH_SITE "
                        + "LEFT OUTER JOIN CD02 ON CD02_CODE = CASH_TYPE AND CD02_TYPE = 'P' "
                        + "WHERE CASH_USERID = '" + userId + "' AND CASH_LOGNUM = " + logNum.ToString() + " AND CASH_CHEK <> '~') X LEFT OUTER JOIN CD08 ON CD08_CODE = X.CURR LEFT OUTER JOIN DM01 ON DM01_INVC = X.CASH_INVC AND DM01_CUST = X.CASH_CUST AND DM01_SITE = X.CASH_SITE ";
            ds = dbCompany.GetDataSet(sqlString, "CASH");           

            string curr = "";
            bool checkCurr = false;
            // Currency columns are turned on only when the rows mix currencies. For example, USD,
            // USD, CAD sets checkCurr on the third row and stops. An empty table or a single
            // currency leaves it false.
            for(int x=0;x < ds.Tables["CASH"].DefaultView.Count; x++)
            {
                DataRowView drv = ds.Tables["CASH"].DefaultView[x];
                if (x == 0)
                    curr = drv["CURRENCY"].ToString();
                else if (drv["CURRENCY"].ToString() != curr)
                {
                    checkCurr = true;
                    break;
                }
            }

            bool showSite = false;
            // Only the first character of the company type is checked. An empty or null company
            // type makes this line throw.
            if (MelveZo.User.sCompanyType.Substring(0,1) == "1")
                showSite = true;

            // For each customer and site in the log, MAXDATE is the latest date among the invoices
            // being paid. The query then lists that account's DM01 invoices dated on or before
            // MAXDATE that no CASH row references. BALANCE is the amount plus the 'A' detail
            // totals minus the 'P' detail totals, so 100 + 10 − 60 = 50 is kept. Rows with a zero
            // or negative balance are dropped. If no paid invoice matches, MAXDATE is null and
            // that account yields no rows.
            sqlString = @"SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT, BALANCE, RIGHT('000000' + CONVERT(varchar(6), DM01_CUST),6) + '-' + RIGHT('0000'+CONVERT(varchar(4), DM01_SITE),4) AS ACCOUNT,
                CASE WHEN DM01_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END  AS CUSTNAME
                FROM (
                SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT, IsNull( IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS BALANCE FROM (
                SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT FROM (
                SELECT CASH_CUST AS CUST, CASH_SITE AS SSITE, MAX(DM01_DATE) AS MAXDATE FROM CASH 
                LEFT OUTER JOIN DM01 ON DM01_CUST = CASH_CUST AND DM01_SITE = CASH_SITE AND DM01_INVC = CASH_INVC
                WHERE CASH_USERID = '" + userId + "' AND CASH_LOGNUM = " + logNum.ToString() + @" AND CASH_CHEK <> '~' AND CASH_CUST IS NOT NULL  
                GROUP BY CASH_CUST, CASH_SITE)CC
                LEFT OUTER JOIN DM01 ON CUST = DM01_CUST AND SSITE = DM01_SITE AND DM01_DATE <= MAXDATE
                LEFT OUTER JOIN CASH ON CASH_CUST = DM01_CUST AND CASH_SITE = DM01_SITE AND CASH_INVC = DM01_INVC
                WHERE CASH_CUST IS NULL)INV
                LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (DM01_ID=P.DM01P_LINK) 
                LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (DM01_ID=Q.DM01P_LINK) 
                )FIN 
                LEFT OUTER JOIN  CM03 ON CM03_CUST = DM01_CUST
                LEFT OUTER JOIN CM04 ON CM04_CUST = DM01_CUST AND CM04_SITE = DM01_SITE
                WHERE BALANCE > 0 AND DM01_INVC <> ' O A ' ORDER BY DM01_CUST, DM01_SITE, DM01_DATE";
            // Adds the INV table to the same DataSet, so the report receives both tables together.
            dbCompany.GetTableIntoDataSet(ds, "INV", sqlString);           


            SetDiscreteParameterValue("ShowSite", showSite);
            SetDiscreteParameterValue("ShowSiteUP", showSite);
            SetDiscreteParameterValue("ShowSiteOP", showSite);
            SetDiscreteParameterValue("ShowSiteNP", showSite);
            SetDiscreteParameterValue("ShowSiteM", showSite);
            SetDiscreteParameterValue("ShowSitesOM", showSite);

            SetDiscreteParameterValue("showCurrency", checkCurr);
            SetDiscreteParameterValue("showCurrencySumm", checkCurr);
            SetDiscreteParameterValue("showCurrencyUP", checkCurr);
            SetDiscreteParameterValue("showCurrencyOP", checkCurr);
            SetDiscreteParameterValue("showCurrencyNP", checkCurr);
            SetDiscreteParameterValue("showCurrencyM", checkCurr);
            
            // Replaces the Dataset_CasLog set in the constructor with the DataSet just built.
            ReportDataSet = ds;
            return true;
        }
    
    }
}
