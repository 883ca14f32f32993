/*
 * Builds the Apply Credit Balances report for a chosen date range. After a rights check and a
 * range check, it queries applied credit amounts from APPLY_CREDIT and adds customer or site
 * names. It then passes the resulting data set and a date-range caption to the report class.
 */
using System;
using TxReport;
using MelveZo;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ApplyCreditBalances
{
    public class RC_ApplyCreditBalances : ReportBase
    {
        public ucApplyCreditBalances ucParent;

        public RC_ApplyCreditBalances(ucApplyCreditBalances Parent) { ucParent = Parent; }


        public override bool BuildPrintReport()
        {
            if (!User.bDisplayPricing)
            {
                TxMessageDialog.Show("You do not have permission to run this report.", "Permission denied");
                return false;
            }

            // A start date equal to the end date is accepted; only a start later than the end is
            // rejected.
            if (ucParent.dtStartDate.Value > ucParent.dtEndDate.Value)
            {
                TxMessageDialog.Show("Invalid Date Range!", "Apply Credit Balances");
                return false;
            }

            // The inner query sums APPLY_APPLIED per customer, site, invoice, date and total for
            // rows whose APPLY_RDATE lies in the range. The end bound uses 23:59:59 so the whole
            // end day is included. The name comes from CM03 when the site is null or 0 and from
            // CM04 otherwise, and the outer joins keep rows that have no matching name.
            string strSQL = @"SELECT APPLY_CUST AS DM01_CUST, ISNULL(APPLY_SITE,0) AS DM01_SITE, APPLY_INVC AS DM01_INVC, APPLY_ACCTOTAL AS INVTOTAL, APPLY_ACCDATE AS DM01_DATE,APPLY_APPLIED AS APPLIED, 
                    CASE WHEN ISNULL(APPLY_SITE,0) = 0 THEN CM03_NAME ELSE CM04_NAME END AS [NAME] FROM (SELECT APPLY_CUST, APPLY_SITE, APPLY_INVC, APPLY_ACCDATE, APPLY_ACCTOTAL, SUM(APPLY_APPLIED) AS APPLY_APPLIED 
                    FROM APPLY_CREDIT WHERE APPLY_RDATE >= '" + this.ucParent.dtStartDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + " 00:00:00' AND APPLY_RDATE <= '" + this.ucParent.dtEndDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + " 23:59:59' " +
                    @" GROUP BY APPLY_CUST, APPLY_SITE, APPLY_INVC, APPLY_ACCDATE, APPLY_ACCTOTAL)AA
                    LEFT OUTER JOIN CM03 ON CM03_CUST = APPLY_CUST
                    LEFT OUTER JOIN CM04 ON CM04_CUST = APPLY_CUST AND CM04_SITE = APPLY_SITE ";

            System.Data.DataSet dsInvoice = new System.Data.DataSet();
            // The rows land in a table named "Invoice" inside the returned data set.
            dsInvoice = this._m_dbCompany.GetDataSet(strSQL, "Invoice");

            // The caption spells out both dates with full month names, e.g. "Date Range: March 01,
            // 2024 to March 31, 2024".
            CurrentReport =
                new TxReport.ReportApplyCreditBalances.Report_ApplyCreditBalances(dsInvoice, -999999,
                    "Date Range: " + ucParent.dtStartDate.Value.ToString("MMMM dd, yyyy") + " to " +
                     ucParent.dtEndDate.Value.ToString("MMMM dd, yyyy"));
            return true;
        }
    }

    
}
