/*
 * Builds the AltResidential route sheet by handing the route, date, status, sheet, change-only
 * flag and plan ID unchanged to Report_RouteSheet, tagged with the fixed type text "Alt".
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportRouteSheets
{
    public class Report_RouteSheetAltResidential : Report_RouteSheet
    {
        #region ...Constructors...

        /// <summary>
        /// The constructor body is empty, so all report behavior for this variant comes from
        /// Report_RouteSheet.
        /// </summary>
        public Report_RouteSheetAltResidential(int RouteNum, DateTime ScheduleDate, string RouteStatus, TxObjects.TxRouteSheet aSheet, int iPrintChangeOnly, int iRoutePlanID, string strFileName)
            : base(RouteNum, ScheduleDate, RouteStatus, aSheet, iPrintChangeOnly, iRoutePlanID, "Alt")
        { }
        #endregion

    }
}
