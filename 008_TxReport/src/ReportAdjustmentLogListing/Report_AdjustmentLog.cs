/*
 * Builds the data for an adjustment-log listing. The constructor picks the Crystal report, its
 * typed dataset, the file name, the default flag, the margin and a portrait layout, and it keeps
 * the log number and the currency flag. CustomizeReport then fills six report parameters from
 * those values, the signed-in user and the company record. It also queries the adjustment rows for
 * that user and log, and uses the result as the report's data.
 */
using System;
using System.Windows.Forms;
using MelveZo;

namespace TxReport.ReportAdjustmentLogListing
{
    public class Report_AdjustmentLog : ReportBase.TxReport
    {
        private int logNum;
        private bool bShow;

        #region "Crystal Reports required methods and constructor"

        public Report_AdjustmentLog(int lgNum, bool showCurrency)
        {
            CrystalReport = new CrystalReport_AdjustmentLog();
            ReportDataSet = new Dataset_AdjustmentLog();
            ReportFileName = "CrystalReport_AdjustmentLog.rpt";
            bDefaultReport = ReportBase.CustReport.bDefault_ReportAdjustmentLog;
            TopMargin = 500;
            logNum = lgNum;
            bShow = showCurrency;
            ReportOrientation = ReportBase.TxReportOrientation.Portrait;
        }

        public override bool CustomizeReport()
        {
            bool bIBCUser = false;
            // Only the first character of the company type is tested, so the type must be
            // non-empty for Substring(0, 1).
            if (User.sCompanyType.Substring(0, 1) == "1")
            {
                bIBCUser = true;
            }

            var tc = new TxObjects.TxCompany(true);
            // The user id, today's date as MM/dd/yyyy and the short local time, joined by single
            // spaces.
            string userIdFieldParm = User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString();
            string lognumParm = "LOG Number: " + logNum.ToString();

            SetDiscreteParameterValue("companyName", tc.Name);
            SetDiscreteParameterValue("userIdField", userIdFieldParm);
            SetDiscreteParameterValue("logNum", lognumParm);
            SetDiscreteParameterValue("showCurrency", bShow);
            SetDiscreteParameterValue("ShowSite", bIBCUser);
            SetDiscreteParameterValue("ShowGLNumber", tc.EnforceGLAccount);

            var nds = new System.Data.DataSet();
            string sqlCmd = "";

            // Inner query X gives one row per adjustment. ACCOUNT pads the customer to six digits
            // and the site to four, so customer 42, site 7 gives 000042-0007. Name and currency
            // come from CM03 when the site is null or 0, otherwise from CM04. The outer joins add
            // CURRENCY ('' when unmatched) and set TYPE to 'D' when a DM01 row with a non-blank
            // DM01_PBLE exists, otherwise 'C'.
            sqlCmd = sqlCmd + "SELECT X.*, ISNULL(CD08_DESC,'') AS CURRENCY, CASE WHEN ISNULL(DM01_PBLE,' ') = ' ' THEN 'C' ELSE 'D' END AS TYPE ";
            sqlCmd = sqlCmd + "FROM (SELECT  ADJ.*, RIGHT('000000'+CONVERT(varchar(6), ADJ_CUST),6)+'-'+ RIGHT('0000'+CONVERT(varchar(4), ADJ_SITE),4) AS ACCOUNT, CASE WHEN ( ISNULL(ADJ_SITE,0) = 0) THEN CM03_NAME ELSE CM04_NAME END AS CUSTNAME, CD02_CODE + '-' + CD02_DESC AS ADJCODE, ";
            sqlCmd = sqlCmd + "CASE WHEN ( ISNULL(ADJ_SITE,0) = 0) THEN CM03_CURR ELSE CM04_CURR END AS CURR ";
            sqlCmd = sqlCmd + "FROM ADJ LEFT OUTER JOIN CM03 ON CM03_CUST = ADJ_CUST LEFT OUTER JOIN CM04 ON CM04_CUST = ADJ_CUST AND CM04_SITE = ADJ_SITE ";
            sqlCmd = sqlCmd + "LEFT OUTER JOIN CD02 ON CD02_CODE = ADJ_CODE AND CD02_TYPE = 'A' ";
            // Single quotes in the user id are doubled so the id stays one SQL string literal.
            sqlCmd = sqlCmd + "WHERE ADJ_USERID = '" + (User.strUserId ?? "").Replace("'", "''") + "' ";
            sqlCmd = sqlCmd + "AND ADJ_LOGNUM = " + logNum.ToString() + " ";
            sqlCmd = sqlCmd + "AND ADJ_REFR <> '~') X ";
            sqlCmd = sqlCmd + "LEFT OUTER JOIN CD08 ON CD08_CODE = X.CURR ";
            sqlCmd = sqlCmd + "LEFT OUTER JOIN DM01 ON DM01_INVC = X.ADJ_INVC AND DM01_CUST = X.ADJ_CUST AND DM01_SITE = X.ADJ_SITE ";
            nds = dbCompany.GetDataSet(sqlCmd, "ADJ");

            // This replaces the typed dataset set in the constructor with the query result, whose
            // table is named ADJ.
            ReportDataSet = nds;

            return true;
        }
        #endregion
    }
}
