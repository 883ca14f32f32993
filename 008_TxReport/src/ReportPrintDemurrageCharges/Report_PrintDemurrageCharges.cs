/*
 * Builds a Crystal Reports demurrage-charges report. The constructor sets the report template, a
 * typed dataset and the .rpt file name, and keeps the caller's dataset, demurrage date and
 * billing-cycle text. CustomizeReport later passes four header parameters to the report and puts
 * the caller's dataset in place of the typed one.
 */
using System;
using System.Data;

using MelveZo;

using CrystalDecisions.CrystalReports.Engine;

using TxReport.ReportBase;

namespace TxReport.ReportPrintDemurrageCharges
{
    public class Report_PrintDemurrageCharges : TxReport.ReportBase.TxReport
    {
        private DataSet _ds;
        private DateTime _dtDate;
        private string _strBillingCycles;

        public Report_PrintDemurrageCharges(DataSet ds, DateTime date, string strBillingCycles)
            : base()
        {
            CrystalReport = new CrystalReport_PrintDemurrageCharges();
            ReportDataSet = new DataSet_PrintDemurrageCharges();
            ReportFileName = "CrystalReport_PrintDemurrageCharges.rpt";

            _ds = ds;
            _dtDate = date;
            _strBillingCycles = strBillingCycles;
        }

        public override bool CustomizeReport()
        {
            // The user stamp joins the user id, today's short date and the current short time with
            // single spaces.
            string strUser = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("Date", "Demurrage Date: " + _dtDate.ToShortDateString());
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("User", strUser);
            SetDiscreteParameterValue("BillingCycles", _strBillingCycles);

            // Replaces the empty typed dataset set in the constructor with the caller's data.
            ReportDataSet = _ds;

            return true;
        }
    }
}
