/*
 * Prepares the daily totals Crystal report. The constructor picks the report class, an empty typed
 * dataset, the .rpt file name, a 500 top margin and portrait layout. It also keeps the caller's
 * dataset and header values. CustomizeReport later sends those values as named report parameters
 * and swaps in the caller's dataset.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using TxReport.ReportBase;

namespace TxReport.ReportDailyTotals {
  public class Report_DailyTotals : TxReport.ReportBase.TxReport {
    private string strDateRange;
    private string strFacility;
    private string strReportingUnits;
    private int iTickets;

    private System.Data.DataSet ds;

    public Report_DailyTotals(System.Data.DataSet dSet, string sDateRange, string sFacility, string sReportingUnits, int nTikets) {
      CrystalReport = new CrystalReport_DailyTotals();
      ReportDataSet = new Dataset_DailyTotals();
      ReportFileName = "CrystalReport_DailyTotals.rpt";
      bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportDailyTotals;
      TopMargin = 500;
      ReportOrientation = TxReportOrientation.Portrait;
      ds = dSet;
      strDateRange = sDateRange;
      strFacility = sFacility;
      strReportingUnits = sReportingUnits;
      iTickets = nTikets;
    }

    public override Boolean CustomizeReport() {
      // The header stamp is the user id, today's date (month abbreviation, two-digit day and
      // four-digit year joined by hyphens), then the short local time, all separated by spaces.
      String userDate = new String((MelveZo.User.strUserId + " " + DateTime.Today.ToString("MMM-dd-yyyy") + " " + DateTime.Now.ToShortTimeString()).ToCharArray());

      SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);
      SetDiscreteParameterValue("User", userDate);
      SetDiscreteParameterValue("Facility", strFacility);
      SetDiscreteParameterValue("DateRange", strDateRange);
      SetDiscreteParameterValue("ReportingUnits", strReportingUnits);
      SetDiscreteParameterValue("Tickets", iTickets);
      // This replaces the empty Dataset_DailyTotals set in the constructor, so the report is
      // filled from the caller's data rather than an empty set.
      ReportDataSet = ds;

      return true;
    }
  }
}
