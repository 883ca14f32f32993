/*
 * Collects the options for an activity report and hands them out as properties. The constructor
 * sizes the control to its parent panel, presets the dates and combo boxes, and fills the facility
 * and group grids from two databases. The properties read the controls directly: ticked grid rows
 * become strings through the base _TickedValues, and typed customers or materials become a quoted
 * list. Callers should run ValidateSelection before reading the options to build a report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportActivity;

namespace JalreRa.ReportCenter.ActivityReporting
{
    /// <summary>
    /// Options of the scale activity report: dates, facilities, ticket type, bound and status, by
    /// customer or material, which of them (all, named, a range or reporting groups), intercompany
    /// customers or not, and detail or summaries.
    /// </summary>
    public partial class ucActivityReporting : ucBase
    {
        public ucActivityReporting(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            // Fills the parent panel from its top-left corner.
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // Sets the start to the first of the current month: on the 17th, AddDays(1 - 17) moves
            // back 16 days to the 1st.
            dtFrom.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            dtTo.Value = DateTime.Today;
            cmbTicketType.Items.AddRange(new object[] { "All", "Cash", "Charge" });
            cmbBound.Items.AddRange(new object[] { "Inbound & Outbound", "Inbound", "Outbound" });
            cmbTicketStatus.Items.AddRange(new object[] { "All", "Open", "Closed" });
            // The chained assignment selects the first item in all three combo boxes. It must
            // follow the AddRange calls, because index 0 needs an item to exist.
            cmbTicketType.SelectedIndex = cmbBound.SelectedIndex = cmbTicketStatus.SelectedIndex = 0;
            // Every facility starts ticked, with active ones listed first and then ordered by
            // name.
            dgvFacility.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS INCLUDE, LM01_DSTE AS CODE, LM01_NAME AS DESCRIPTION FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME", "LM01");
            // Reporting groups start unticked, so none are picked until the user ticks them.
            dgvGroups.DataSource = _m_dbData.GetDataView("SELECT CAST(0 AS bit) AS INCLUDE, GROUPNAME_ID AS CODE, GROUPNAME_DESC AS DESCRIPTION FROM GROUPNAMES ORDER BY GROUPNAME_DESC", "GROUPNAMES");
        }

        public string CompGroups { get { return MelveZo.User.strLoggedInCompanyName; } }
        public DateTime DateFrom { get { return dtFrom.Value; } }
        public DateTime DateTo { get { return dtTo.Value; } }
        public string Facility { get { return _TickedValues(dgvFacility, "INCLUDE", "CODE", true); } }
        public string FacilityDesc { get { return _TickedValues(dgvFacility, "INCLUDE", "DESCRIPTION", false); } }
        public string TicketType { get { return cmbTicketType.Text; } }
        public string TicketTypeDesc { get { return cmbTicketType.Text + " Tickets"; } }
        public string Bound { get { return cmbBound.Text; } }
        public string TicketStatus { get { return cmbTicketStatus.Text; } }
        public bool Detail { get { return chkDetail.Checked; } }
        public bool ReportSumm { get { return chkReportSummary.Checked; } }
        public bool MatlSumm { get { return chkMaterialSummary.Checked; } }
        public bool IncludeIntercomp { get { return chkIntercompany.Checked; } }
        public bool IncludeNonIntercomp { get { return chkNonIntercompany.Checked; } }
        public bool PageBreak { get { return chkPageBreak.Checked; } }
        /// <summary>
        /// Splits the text on commas, trims each entry, doubles any single quotes and wraps each
        /// entry in quotes. For example, "A, O'B" becomes 'A','O''B'.
        /// </summary>
        public string SpecificSelected { get { return "'" + string.Join("','", Array.ConvertAll(txtSpecific.Text.Split(','), s => s.Trim().Replace("'", "''"))) + "'"; } }
        public string RangeFrom { get { return txtRangeFrom.Text.Trim(); } }
        public string RangeTo { get { return txtRangeTo.Text.Trim(); } }
        public string GroupsSelected { get { return _TickedValues(dgvGroups, "INCLUDE", "CODE", false); } }

        public Report_Activity.ReportType type
        {
            get { return radByMaterial.Checked ? Report_Activity.ReportType.ByMaterial : Report_Activity.ReportType.ByCustomer; }
        }

        public Report_Activity.FilterType filter
        {
            get
            {
                // Checks the buttons in a fixed order: Specific, then Range, then Group. If none
                // of these is checked, the filter is All.
                return radSpecific.Checked ? Report_Activity.FilterType.Specific : radRange.Checked ? Report_Activity.FilterType.Range
                    : radGroup.Checked ? Report_Activity.FilterType.Group : Report_Activity.FilterType.All;
            }
        }

        /// <summary>The dates in order, a facility, and what the filter needs; tells the user otherwise.</summary>
        public bool ValidateSelection()
        {
            // Runs the checks in order and keeps only the first failure's message. Dates are
            // compared by .Date, so the time of day is ignored. An empty message means every check
            // passed.
            string strMessage = dtFrom.Value.Date > dtTo.Value.Date ? "The 'Date From' cannot be after the 'Date To'."
                : Facility.Length == 0 ? "At least one facility must be selected."
                : !IncludeIntercomp && !IncludeNonIntercomp ? "Intercompany and/or other customers must be included."
                : filter == Report_Activity.FilterType.Specific && txtSpecific.Text.Trim().Length == 0 ? "Enter the customers or materials to report."
                : filter == Report_Activity.FilterType.Range && (RangeFrom.Length == 0 || RangeTo.Length == 0) ? "Enter the range to report." : "";
            // Shows only one message to the user, then reports the selection as invalid.
            if (strMessage.Length > 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(strMessage, "Activity Report");
                return false;
            }
            return true;
        }
    }
}
