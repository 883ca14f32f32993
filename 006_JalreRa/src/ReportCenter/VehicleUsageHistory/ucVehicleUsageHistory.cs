/*
 * Sizes itself to fill the parent panel, sets both dates to today, and binds the vehicle list. A
 * placeholder row with the value -1 leads the list. The properties hand the raw control values to
 * the report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.VehicleUsageHistory
{
    /// <summary>
    /// Options of the vehicle usage history: one vehicle and a date range.
    /// </summary>
    public partial class ucVehicleUsageHistory : JalreRa.ReportCenter.Common.ucBase
    {
        public DateTime StartDate
        {
            get { return dtStartDate.Value; }
        }

        public DateTime EndDate
        {
            get { return dtEndDate.Value; }
        }

        /// <summary>
        /// The chosen vehicle's number, or -1 while "- Select a Vehicle -" is chosen.
        /// </summary>
        public int Vehicle
        {
            // If SelectedValue is null, Convert.ToInt32 returns 0.
            get { return Convert.ToInt32(cmbVehicle.SelectedValue); }
        }

        public ucVehicleUsageHistory(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtStartDate.Value = DateTime.Today;
            dtEndDate.Value = DateTime.Today;

            // The placeholder row is given active 1, so it sorts among the active vehicles, and as
            // -1 it comes before every vehicle number with the same active value; vehicles with a
            // lower active value come after.
            DataView dvVehicles = _m_dbCompany.GetDataView("SELECT -1 AS TR01_NUMB, '- Select a Vehicle -' AS DISPLAY, 1 AS TR01_ACTIVE UNION ALL " +
                "SELECT TR01_NUMB, CAST(TR01_NUMB AS NVARCHAR(20)) + ' - ' + TR01_DESC, TR01_ACTIVE FROM TR01 ORDER BY TR01_ACTIVE DESC, TR01_NUMB", "TR01");
            // Display and value members are set before DataSource, so the binding uses them from
            // the start.
            cmbVehicle.DisplayMember = "DISPLAY";
            cmbVehicle.ValueMember = "TR01_NUMB";
            cmbVehicle.DataSource = dvVehicles;
            cmbVehicle.InactiveField = "TR01_ACTIVE";
        }
    }
}
