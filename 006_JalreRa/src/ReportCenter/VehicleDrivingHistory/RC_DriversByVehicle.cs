/*
 * Validates the parent control's date range and vehicle grid, then creates the vehicle driving
 * history report. A row's TR01_NUMB joins the comma-separated list when its TR01_INCLUDE flag is
 * true. When every row is included, the list is sent empty with an all-vehicles flag instead.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TxReport.ReportVehicleDrivingHistory;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;

namespace JalreRa.ReportCenter.VehicleDrivingHistory
{
    public class RC_DriversByVehicle : ReportCenter.Common.ReportBase
    {
        private ucVehicleDrivingHistory _ucParent;

        public RC_DriversByVehicle(ucVehicleDrivingHistory Parent)
        {
            _ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // An end date before the start is rejected and focus moves to the end picker; equal
            // dates are allowed.
            if (_ucParent.dtEndDate.Value < _ucParent.dtStartDate.Value)
            {
                TxMessageDialog.Show("Date range is not valid", "Vehicle Driving History Report");
                _ucParent.dtEndDate.Focus();
                return false;
            }

            bool includeAllVehicles = true;
            String sIncludedVehicles = "";
            foreach (System.Data.DataRowView v in (DataView)_ucParent.dgVehicles.DataSource)
            {
                if ((bool)v["TR01_INCLUDE"])
                {
                    sIncludedVehicles += v["TR01_NUMB"].ToString() + ",";
                }
                else
                {
                    // A single excluded row is enough to turn off all-vehicles mode.
                    includeAllVehicles = false;
                }
            }
            // Example: rows 3 and 7 checked and row 9 unchecked gives "3,7". With all rows
            // checked, or an empty grid, the list becomes "" and all-vehicles stays true. The
            // check below fires only when rows exist but none are checked.
            sIncludedVehicles = (includeAllVehicles) ? "" : sIncludedVehicles.TrimEnd(','); 
            if (!includeAllVehicles && sIncludedVehicles.Length == 0)
            {
                TxMessageDialog.Show("No vehicle is selected", "Vehicle Driving History Report");
                _ucParent.dgVehicles.Focus();
                return false;
            }

            CurrentReport = new Report_VehicleDrivingHistory(_ucParent.dtStartDate.Value, _ucParent.dtEndDate.Value, includeAllVehicles, sIncludedVehicles);
            return true;

        }

    }
}
