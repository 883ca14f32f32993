/*
 * Builds the commercial route sheet by handing the route, date, status, sheet, change-only flag
 * and plan ID unchanged to Report_RouteSheet, tagged with the fixed type text "Commercial".
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportRouteSheets
{
    public class Report_RouteSheetCommercial : Report_RouteSheet
    {
        #region ...Constructors...

        /// <summary>
        /// The constructor body is empty, so changes to how this sheet prints belong in
        /// Report_RouteSheet.
        /// </summary>
        public Report_RouteSheetCommercial(int RouteNum, DateTime ScheduleDate, string RouteStatus, TxObjects.TxRouteSheet aSheet, int iPrintChangeOnly, int iRoutePlanID, string strFileName)
            : base(RouteNum, ScheduleDate, RouteStatus, aSheet, iPrintChangeOnly, iRoutePlanID, "Commercial")
        { }
        #endregion

    }
}
