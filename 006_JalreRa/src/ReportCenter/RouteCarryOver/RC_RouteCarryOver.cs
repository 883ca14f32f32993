/*
 * Builds the route carry-over report from the choices held on a ucRouteCarryOver control.
 * BuildPrintReport checks the date range, then collects the ticked activity codes and the ticked
 * service type codes. Only when every check passes does it assign CurrentReport and return true.
 * Each failure shows a dialog and returns false without touching CurrentReport.
 */
using System;
using TxReport.ReportRouteCarryOver;
using System.Collections;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.RouteCarryOver
{
    public class RC_RouteCarryOver : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucRouteCarryOver ucParent;

        //----------------------------------------------------------------------
        // New
        //
        public RC_RouteCarryOver(ucRouteCarryOver Parent)
        {
            ucParent = Parent;
        }



        //----------------------------------------------------------------------
        // BuildPrintReport
        //
        public override bool BuildPrintReport()
        {
            // Only the date parts are compared, so a start and end on the same day pass whatever
            // their times. A start one day after the end fails.
            if (ucParent.dtStartDate.Value.Date.CompareTo(ucParent.dtEndDate.Value.Date) > 0)
            {
                TxMessageDialog.Show("Report End Date must be after Start Date.",
                                                                      "Invalid Date Range");
                // Focus goes to the start picker so the user can correct the range.
                ucParent.dtStartDate.Focus();
                return false;
            }


            bool bAny = false;
            ArrayList activitycodes = new ArrayList();
            // Each row must hold a bool in cm12_used. The control sets true on every row when it
            // is built, and its header checkbox sets every row to checked or unchecked.
            foreach (System.Data.DataRow dr in ucParent.dtActivityCodes.Rows)
            {
                if ((bool)dr["cm12_used"])
                {
                    activitycodes.Add(dr["cm12_code"].ToString());
                    bAny = true;
                }
            }
            if (!bAny)
            {
                TxMessageDialog.Show("No activities selected.",
                                                                    "Customer Activity Report");
                return false;
            }
            // This is true only when every row is ticked, for example 12 rows and 12 codes. It is
            // passed to the report alongside the code list.
            bool bAllActivities = ucParent.dtActivityCodes.Rows.Count == activitycodes.Count;



            bAny = false;
            ArrayList servicecodes = new ArrayList();
            // Works the same way as the activity pass, reusing bAny, but over the cd05 rows and
            // their cd05_used flag.
            foreach (System.Data.DataRow dr in ucParent.dtServiceTypes.Rows)
            {
                if ((bool)dr["cd05_used"])
                {
                    servicecodes.Add(dr["cd05_code"].ToString());
                    bAny = true;
                }
            }
            if (!bAny)
            {
                TxMessageDialog.Show("No service types selected.",
                                                                    "Customer Activity Report");
                return false;
            }
            bool bAllServices = ucParent.dtServiceTypes.Rows.Count == servicecodes.Count;

           
            // The full picker values, including their time parts, are passed here, even though the
            // check above used only the dates.
            CurrentReport = new Report_RouteCarryOver(ucParent.dtStartDate.Value,
                                                ucParent.dtEndDate.Value,
                                                ucParent.chkShowAll.Checked,
                                                bAllActivities, activitycodes,
                                                bAllServices, servicecodes);
            return true;
        }
    }
}
