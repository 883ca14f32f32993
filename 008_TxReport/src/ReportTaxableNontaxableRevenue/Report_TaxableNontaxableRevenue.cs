/*
 * Sets up the taxable and nontaxable revenue Crystal report. The constructor chooses the report
 * class, schema DataSet, file name, top margin and portrait layout, and stores the caller's
 * DataSet, dates and summary flag. CustomizeReport later turns these, plus the current user and
 * company, into report parameters and swaps in the caller's data.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportTaxableNontaxableRevenue
{
    public class Report_TaxableNontaxableRevenue
        : ReportBase.TxReport
    {
        //  Parameters
        private DateTime _dtDate1;
        private DateTime _dtDate2;
        private bool _summary;
        /// <summary>
        /// Starts as an empty DataSet, but the constructor always overwrites it with the ds
        /// argument.
        /// </summary>
        private DataSet _ds = new DataSet();

        #region Constructors

        /// <summary>
        /// Creates the report for the revenue data in the given DataSet.
        /// </summary>
        /// <param name="ds">DataSet containing the data</param>
        /// <param name="dtStartDate">Start of the date range</param>
        /// <param name="dtEndDate">End of the date range</param>
        /// <param name="summary">True to show the summary only</param>
        public Report_TaxableNontaxableRevenue(DataSet ds, DateTime dtStartDate, DateTime dtEndDate, bool summary)
            : base()
        {
            this.CrystalReport = new CrystalReport_TaxableNontaxableRevenue();

            this.ReportDataSet = new DataSet_TaxabaleNontaxableRevenuexsd();

            ReportFileName = "CrystalReport_TaxableNontaxableRevenue.rpt";

            this.bDefaultReport = true;

            this.TopMargin = (int)(0.5 * 1000);

            this.ReportOrientation = ReportBase.TxReportOrientation.Portrait;

            this._dtDate1 = dtStartDate;
            this._dtDate2 = dtEndDate;
            this._summary = summary;
            this._ds = ds;
        }

        #endregion

        /// <summary>
        /// Customize this report
        /// </summary>
        public override bool CustomizeReport()
        {
            // Only the first character of the company type matters: "1" shows site information and
            // anything else hides it. An empty type string makes Substring throw.
            bool showSiteInformation = MelveZo.User.sCompanyType.Substring(0, 1) == "1";
            string sUser = MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);
            SetDiscreteParameterValue("User", sUser);
            SetDiscreteParameterValue("DateRange", _dtDate1.ToShortDateString() + " - " + _dtDate2.ToShortDateString());
            SetDiscreteParameterValue("ShowSite", showSiteInformation);
            SetDiscreteParameterValue("Summary", _summary);
            // Replaces the schema DataSet assigned in the constructor with the caller's data, so
            // the report is filled from _ds.
            ReportDataSet = _ds;
            return true;
        }
    }
}
