/*
 * Checks the filter selections held by a time-at-disposal-facility control and, if they pass,
 * builds a report from them and stores it as the current report. BuildPrintReport reads dates,
 * lists, flags, grouping and unit of measure from the control given at construction; any failed
 * check shows a dialog and returns false without touching CurrentReport.
 */
using System.Collections.Generic;
using JalreRa.ReportCenter.Common;
using TxReport.ReportTimeAtDisposalFacility;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.TimeAtDisposalFacility {
    public class RC_TimeAtDisposalFacility : ReportBase {
        /// <summary>
        /// Holds the control whose current selections are read on each BuildPrintReport call.
        /// </summary>
        public ucTimeAtDisposalFacility ucParent;

        public RC_TimeAtDisposalFacility(ucTimeAtDisposalFacility ucParent) {
            this.ucParent = ucParent;
        }

        public override bool BuildPrintReport() {
            // Equal dates pass, so a single-day range is accepted.
            if (ucParent.StartDate > ucParent.EndDate) {
                TxMessageDialog.Show("Start Date cannot be after End Date", "Time At Disposal Facility");
                return false;
            }

            List<int> routeList = ucParent.Routes;
            List<int> driverList = ucParent.Drivers;
            List<int> truckList = ucParent.Trucks;
            List<string> facilityList = ucParent.Facilities;

            // Checks run in order and stop at the first failure, so only one message appears even
            // when several lists are empty.
            if (routeList.Count == 0) {
                TxMessageDialog.Show("At least one route must be selected.", "Time At Disposal Facility");
                return false;
            }
            if (driverList.Count == 0) {
                TxMessageDialog.Show("At least one driver must be selected.", "Time At Disposal Facility");
                return false;
            }
            if (truckList.Count == 0) {
                TxMessageDialog.Show("At least one truck must be selected.", "Time At Disposal Facility");
                return false;
            }
            if (facilityList.Count == 0) {
                TxMessageDialog.Show("At least one facility must be selected.", "Time At Disposal Facility");
                return false;
            }
            if (ucParent.UOM == "") {
                TxMessageDialog.Show("A Unit of Measure must be selected.", "Time At Disposal Facility");
                return false;
            }
            // Each All* flag is passed beside its list, and the lists are read from the control
            // again rather than taken from the locals checked above.
            var report = new Report_TimeAtDisposalFacility(ucParent.StartDate, ucParent.EndDate, ucParent.Drivers, ucParent.AllDrivers,
                ucParent.Trucks, ucParent.AllTrucks, ucParent.Routes, ucParent.AllRoutes, ucParent.Facilities,
                ucParent.AllFacilities, ucParent.Grouping, ucParent.UOM);

            // Reached only after every check passes; returning true signals the report is ready.
            CurrentReport = report;
            return true;
        }

    }
}
