/*
 * Sets up the apply-credit-balances Crystal report and fills its header parameters. Every
 * constructor sets the same report class, dataset type, file name, default flag, 500 top margin
 * and portrait orientation, then stores the supplied DataSet along with a starting customer and
 * either a posting date or a date-range string. CustomizeReport later turns that stored state into
 * parameter values and hands over the stored DataSet as the report data. A starting customer of
 * -999999 selects the date-range form.
 */
using System;
using System.Data;
using MelveZo;
using TxObjects;

namespace TxReport.ReportApplyCreditBalances
{
    public class Report_ApplyCreditBalances : TxReport.ReportBase.TxReport
    {
        private System.Data.DataSet ds;
        private int iCust;
        private DateTime dtDate;
        private string strDateRange;

        public Report_ApplyCreditBalances(DataSet dset,int iStartCustomer,DateTime dtNow)
        {
            CrystalReport = new CrystalReport_ApplyCreditBalances();
            ReportDataSet = new Dataset_ApplyCreditBalances();
            ReportFileName = "CrystalReport_ApplyCreditBalances.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportApplyCreditBalances;
            TopMargin = 500;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
            ds = dset;
            iCust = iStartCustomer;
            dtDate = dtNow;
            strDateRange = "";
        }

        public Report_ApplyCreditBalances(DataSet dset, int iStartCustomer)
            : this(dset,iStartCustomer, DateTime.Now)
        {
        }

        /// <summary>
        /// Takes the starting customer and posting date from the first Invoice row. With no rows,
        /// iCust stays 0 and dtDate stays DateTime.MinValue. A missing Invoice table throws.
        /// </summary>
        public Report_ApplyCreditBalances(DataSet dset)
        {
            CrystalReport = new CrystalReport_ApplyCreditBalances();
            ReportDataSet = new Dataset_ApplyCreditBalances();
            ReportFileName = "CrystalReport_ApplyCreditBalances.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportApplyCreditBalances;
            TopMargin = 500;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
            if (dset.Tables["Invoice"].Rows.Count > 0)
            {
                iCust = (int)dset.Tables["Invoice"].Rows[0]["apply_startcust"];
                // The value is converted through its string form, so that text must parse as a
                // date under the current culture.
                dtDate = Convert.ToDateTime(dset.Tables["Invoice"].Rows[0]["apply_rdate"].ToString());
            }
            ds = dset;
        }

        /// <summary>
        /// dtDate is left at DateTime.MinValue, so dateRange only reaches the report when
        /// iStartCustomer is -999999.
        /// </summary>
        public Report_ApplyCreditBalances(DataSet dset, int iStartCustomer, string dateRange)
        {
            CrystalReport = new CrystalReport_ApplyCreditBalances();
            ReportDataSet = new Dataset_ApplyCreditBalances();
            ReportFileName = "CrystalReport_ApplyCreditBalances.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportApplyCreditBalances;
            TopMargin = 500;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;
            iCust = iStartCustomer;
            strDateRange = dateRange;
            ds = dset;
        }

        public override bool CustomizeReport()
        {
            // Joins user id, today's date and the current short time with single spaces.
            string userIdField = (User.strUserId + ' ' + DateTime.Today.ToString("MM/dd/yyyy") + ' ' + DateTime.Now.ToShortTimeString());
            string startCustomer = "";
            string postingDate = "";

            TxObjects.TxCompany company = new TxObjects.TxCompany(true);
            string sCompany = company.Name;

            if (iCust == -999999)
            {
                postingDate = strDateRange;
            }
            else
            {
                postingDate = "Posting Date: " + dtDate.ToString("MMMM dd, yyyy");
            }

            if (iCust != -999999)
            {
                // Pads to six digits, so 42 prints as 000042; for -999999 the field stays empty.
                startCustomer = "Starting Customer Number: " + iCust.ToString("000000");
            }

            // True only when the company type code starts with "1". An empty code makes Substring
            // throw.
            bool showSite = (User.sCompanyType.Substring(0, 1) == "1");

            SetDiscreteParameterValue("companyName", (object)sCompany);
            SetDiscreteParameterValue("userIdField", (object)userIdField);
            SetDiscreteParameterValue("postingDate", (object)postingDate);
            SetDiscreteParameterValue("startCustomer", (object)startCustomer);
            SetDiscreteParameterValue("showSite", (object)showSite);

            // Replaces the empty typed dataset created in the constructor with the caller's data.
            ReportDataSet = ds;

            return (true);
        }
    }
}
