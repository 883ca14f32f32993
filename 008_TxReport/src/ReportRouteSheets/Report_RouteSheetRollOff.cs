/*
 * Builds the roll-off route sheet by handing the route, date, status, sheet, change-only flag and
 * plan ID unchanged to Report_RouteSheet, tagged with the fixed type text "Rolloff".
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportRouteSheets
{
    public class Report_RouteSheetRollOff : Report_RouteSheet
    {
        #region ...Constructors...

        /// <summary>
        /// The type text is spelled "Rolloff" with a lowercase o, unlike the class name, and is
        /// passed exactly as written.
        /// </summary>
        public Report_RouteSheetRollOff(int RouteNum, DateTime ScheduleDate, string RouteStatus, TxObjects.TxRouteSheet aSheet, int iPrintChangeOnly, int iRoutePlanID, string strFileName)
            : base(RouteNum, ScheduleDate, RouteStatus, aSheet, iPrintChangeOnly, iRoutePlanID, "Rolloff")
        { }
        #endregion
    }
}
