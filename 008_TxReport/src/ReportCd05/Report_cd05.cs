/*
 * Binds the CD05 layout in the constructor; CustomizeReport then sets the company and user
 * parameters and replaces the empty DataSet with every CD05 row, sorted by code.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportCd05
{
    /// <summary>
    /// Listing of the service codes (CD05), which the Report Center previews when its title is
    /// double-clicked.
    /// </summary>
    public class Report_cd05 : TxReport.ReportBase.TxReport
    {
        public Report_cd05()
        {
            CrystalReport = new CrystalReport_cd05();
            ReportDataSet = new DataSet();
            ReportFileName = "CrystalReport_cd05.rpt";
            bDefaultReport = CustReport.bDefault_ReportCd05;
            TopMargin = 500;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            // The stamp is the user id, today's short date and the short time, joined by spaces.
            SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

            // The rows come back in a table named CD05.
            ReportDataSet = dbCompany.GetDataSet("SELECT * FROM CD05 ORDER BY CD05_CODE", "CD05");
            return true;
        }
    }
}
