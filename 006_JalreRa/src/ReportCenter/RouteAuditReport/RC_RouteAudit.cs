/*
 * Builds a route audit report from the settings on its owning ucRouteAudit control.
 * BuildPrintReport checks the dates and route selection, returning false on failure, then picks
 * the output mode and stores a new Report_RouteAudit in CurrentReport.
 */
using System;
using JalreRa.ReportCenter.Common;
using TxReport.ReportRouteAudit;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.RouteAuditReport
{
    public class RC_RouteAudit : ReportBase
    {
        public ucRouteAudit ucParent;

        public RC_RouteAudit(ucRouteAudit Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            if (!ucParent.ValidatingDate()) return false;

            // Starts true, so if GetRoutes never sets it the route length check is skipped.
            bool noneSelected = true;

            string routes = ucParent.GetRoutes(ref noneSelected);

            if (!noneSelected && routes.Trim().Length < 3)
            {
                TxMessageDialog.Show("At least one route must be selected to run report", "Report");
                return false;
            }


            bool excelOnly = false;
            int outputchoice = 0;

            // The summary option sets outputchoice to 1 and excelOnly to true; otherwise they stay
            // 0 and false.
            if (ucParent.radRptSummary.Checked)
            {
                excelOnly = true;
                outputchoice = 1;
            }

            // CurrentReport is assigned only after every check passes, so a false return leaves it
            // unchanged.
            CurrentReport = new Report_RouteAudit(ucParent.dateTimePicker1.Value,ucParent.dateTimePicker2.Value,routes, ucParent.cmbWeightUnits.SelectedValue.ToString(), 
                                                   ucParent.cmbDistanceUnits.SelectedValue.ToString(),ucParent.cmbFuelUnits.SelectedValue.ToString(),ucParent.cmbVolumeUnits.SelectedValue.ToString(),ucParent.chkCallIns.Checked,outputchoice,excelOnly,ucParent.chkIncludeAnalysis.Checked);

            return true;
        }
    }

}
