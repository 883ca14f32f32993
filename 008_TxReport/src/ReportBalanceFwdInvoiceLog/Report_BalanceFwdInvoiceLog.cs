/*
 * Builds the balance forward data entry log report. The constructor picks the Crystal report
 * object, the dataset type, the .rpt file name, the default flag and the top margin, and keeps the
 * terminal id, log number and site option. CustomizeReport then passes those values, the company
 * name and the user id as report parameters. It also loads the BALFWD rows for that user id and
 * log number, with customer and site names, into ReportDataSet.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportBalanceFwdInvoiceLog
{
    public class Report_BalanceFwdInvoiceLog : TxReport.ReportBase.TxReport
    {
        #region Private Variables

        private string    _strTermID;
        private string    _strLogNumb;
        private bool      bShowSite;

        #endregion

        #region Constructors

        /// <summary>
        /// default constructor.
        /// </summary>
        /// <param name="strTerminalID">terminal id</param>
        /// <param name="strLogNumber">log number</param>
        /// <param name="showSite">show the site</param>
        public Report_BalanceFwdInvoiceLog(string strTerminalID, string strLogNumber, Boolean showSite)
        {
            // The value is copied here, so changing CustReport.bDefault_ReportBalanceFwdInvoiceLog
            // later does not affect a report that has already been built.
            this.CrystalReport = new CrystalReport_BalanceFwdInvoiceLog();
            this.ReportDataSet = new Dataset_BalanceFwdInvoiceLog();

            this.ReportFileName = "CrystalReport_BalanceFwdInvoiceLog.rpt";

            this.bDefaultReport = CustReport.bDefault_ReportBalanceFwdInvoiceLog;

            this.TopMargin = 500;

            this._strTermID = strTerminalID;
            this._strLogNumb = strLogNumber;

            bShowSite = showSite;
        }

        #endregion

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", MelveZo.User.strUserId);
            SetDiscreteParameterValue("ReportTitle", "Balance Forward Data Entry Log");
            SetDiscreteParameterValue("ShowSite", bShowSite);
            SetDiscreteParameterValue("TerminalId", _strTermID);
            SetDiscreteParameterValue("LogNumber", _strLogNumb);

            // A null user id becomes an empty string. Apostrophes are doubled so the id stays
            // inside its SQL quotes; for example ab'c becomes ab''c.
            string strUserId = (MelveZo.User.strUserId ?? string.Empty).Replace("'", "''");
            long lLogNumb;
            // If the text is not a whole number within long range, TryParse leaves 0, so "12a"
            // filters on BAL_LOGNUM = 0. Only digits reach the SQL.
            long.TryParse(_strLogNumb, out lLogNumb);
            
            // The left outer joins keep BALFWD rows that have no CM03 or CM04 match, with null
            // names for those rows. Rows whose BAL_INVC is '~' are left out.
            string strSQL = "SELECT  " + 
                                "BALFWD.*,  " +
                                "CM03.CM03_NAME,  " +
                                "CM04.CM04_NAME " +
                            "FROM BALFWD " +
                                "LEFT OUTER JOIN CM03 ON CM03_CUST = BAL_CUST " +
                                "LEFT OUTER JOIN CM04 ON CM04_CUST = BAL_CUST AND CM04_SITE = BAL_SITE " +
                            "WHERE BAL_USERID = '" + strUserId + "' AND " +
                            "BAL_LOGNUM = " + lLogNumb.ToString() + " AND " +
                            "BAL_INVC != '~'";

            // Replaces the dataset created in the constructor with the query result, held in a
            // table named BALFWD.
            ReportDataSet = base.dbCompany.GetDataSet(strSQL, "BALFWD");

            return true;
        }
    }
}
