/*
 * Builds the residential route sheet by handing the route, date, status, sheet, change-only flag
 * and plan ID unchanged to Report_RouteSheet, tagged with the fixed type text "Residential".
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportRouteSheets
{
    public class Report_RouteSheetResidential : Report_RouteSheet
    {
        #region ...Constructors...

        /// <summary>
        /// The constructor body is empty, so the passed type text is the only thing that sets this
        /// variant apart.
        /// </summary>
        public Report_RouteSheetResidential(int RouteNum, DateTime ScheduleDate, string RouteStatus, TxObjects.TxRouteSheet aSheet, int iPrintChangeOnly, int iRoutePlanID, string strFileName)
            : base(RouteNum, ScheduleDate, RouteStatus, aSheet, iPrintChangeOnly, iRoutePlanID, "Residential")
        { }
        #endregion

    }
}
