/*
 * Builds the landscape validate-current-rates report around a dataset supplied by the caller. The
 * constructor sets the report class, the .rpt file name, the default flag and the margins, and
 * stores the dataset and report type. CustomizeReport later turns these into parameters and report
 * data.
 */
using System;
using System.Data;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPriceClasses
{
    public class Report_ValidateCurrentRates : TxReport.ReportBase.TxReport
    {
        private DataSet _ds;
        private string _reportType;

        public Report_ValidateCurrentRates(DataSet ds, string repType)
        {
            CrystalReport = new CrystalReport_ValidateCurrentRates();
            // Placeholder typed dataset, which CustomizeReport replaces with the stored one.
            ReportDataSet = new DataSet_ValidateCurrentRates();       
            ReportFileName = "CrystalReport_ValidateCurrentRates.rpt";
            bDefaultReport = ReportBase.CustReport.bdefault_ReportPriceClasses;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;
            _ds = ds;
            _reportType = repType;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Company", new TxCompany(true).Name.Trim());
            // One string holding the user id, today's short date and the current short time,
            // joined by spaces.
            SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            SetDiscreteParameterValue("ReportType", _reportType);
            ReportDataSet = _ds;
            return true;
        }

    }
}
