/*
 * Fills three grids (sales representatives, commission types, contract statuses) with every row
 * ticked, and sets the period range to run from the first day of the month two months back to
 * today. The report reads the choices back through the properties and getters. GetPeriods splits
 * the date range into months or weeks, following the period type combo. The all-ticked checks
 * commit any pending grid edit before reading the ticks.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportSalesPersonPerformance;

namespace JalreRa.ReportCenter.SalesPersonPerformance
{
    /// <summary>
    /// Options of the sales representative performance report: the report type, the sales
    /// representatives, commission types and contract statuses ticked, the estimated revenue
    /// ranges of the contract list, and the periods (months or weeks between two dates) of the
    /// summary and detail.
    /// </summary>
    public partial class ucSalesPersonPerformance : ucBase
    {
        public ucSalesPersonPerformance(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // Each query returns a constant true SELECTED column, so every row starts ticked; the
            // status list is ordered by its sequence and then by code rather than by description.
            dgvSalesPeople.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS SELECTED, CD07_CODE AS CODE, CD07_DESC AS DESCRIPTION FROM CD07 ORDER BY CD07_DESC", "CD07");
            dgvCommTypes.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS SELECTED, CD31P_CODE AS CODE, CD31P_DESC AS DESCRIPTION FROM CD31P ORDER BY CD31P_DESC", "CD31P");
            dgvCStatuses.DataSource = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS SELECTED, CD34P_CODE AS CODE, CD34P_DESC AS DESCRIPTION FROM CD34P ORDER BY CD34P_SEQU, CD34P_CODE", "CD34P");
            cmbPeriodType.Items.AddRange(new object[] { "Month", "Week" });
            cmbPeriodType.SelectedIndex = 0;
            // Example: on 17 May, AddDays(1 - 17) gives 1 May and AddMonths(-2) gives 1 March, so
            // the default covers this month and the two before it.
            dtPeriodFrom.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-2);
            dtPeriodTo.Value = DateTime.Today;
            txtCFrom.UnMaskedText = txtPFrom.UnMaskedText = "0";
            txtCTo.UnMaskedText = txtPTo.UnMaskedText = "9999999999";
        }

        public ReportTypes ReportType
        {
            // Contract list wins when checked, then detail; Summary is the fallback when neither
            // is checked.
            get { return radContractList.Checked ? ReportTypes.ContractList : radDetail.Checked ? ReportTypes.Detail : ReportTypes.Summary; }
        }

        public string PeriodFrom
        {
            get { return dtPeriodFrom.Value.ToShortDateString(); }
        }

        public string PeriodTo
        {
            get { return dtPeriodTo.Value.ToShortDateString(); }
        }

        public string GetPeriodType()
        {
            // Holds "Month" or "Week" as added in the constructor; GetPeriods compares against
            // "Week" exactly.
            return cmbPeriodType.Text;
        }

        /// <summary>The periods from the first date to the second: each a start and an end date.</summary>
        public ArrayList GetPeriods()
        {
            ArrayList alPeriods = new ArrayList();
            // Times are dropped, and a period starts while its start is not after the end date, so
            // the last period may run past the end date; if the start is after the end, the list
            // is empty. Example: 1 Mar to 17 May by month gives 1–31 Mar, 1–30 Apr and 1–31 May.
            for (DateTime dtStart = dtPeriodFrom.Value.Date; dtStart <= dtPeriodTo.Value.Date; )
            {
                // AddMonths clamps to the month's length, so a start of 31 Jan moves to 28 or 29
                // Feb and later starts keep that day.
                DateTime dtNext = GetPeriodType() == "Week" ? dtStart.AddDays(7) : dtStart.AddMonths(1);
                // Each period ends the day before the next one starts, so the periods never
                // overlap.
                alPeriods.Add(new object[] { dtStart, dtNext.AddDays(-1) });
                dtStart = dtNext;
            }
            return alPeriods;
        }

        /// <summary>
        /// Each pair reads the same ticked rows, once for descriptions and once for codes, so the
        /// two strings match row for row.
        /// </summary>
        public string GetSalesPeople() { return _TickedValues(dgvSalesPeople, "SELECTED", "DESCRIPTION", false); }
        public string GetSalesPeopleCodes() { return _TickedValues(dgvSalesPeople, "SELECTED", "CODE", true); }
        public string GetCommTypes() { return _TickedValues(dgvCommTypes, "SELECTED", "DESCRIPTION", false); }
        public string GetCommTypesCodes() { return _TickedValues(dgvCommTypes, "SELECTED", "CODE", true); }
        public string GetCStatuses() { return _TickedValues(dgvCStatuses, "SELECTED", "DESCRIPTION", false); }
        public string GetCStatusesCodes() { return _TickedValues(dgvCStatuses, "SELECTED", "CODE", true); }
        public bool GetAllSalesPeopleSelected() { return _AllTicked(dgvSalesPeople); }
        public bool GetAllCommissionTypesSelected() { return _AllTicked(dgvCommTypes); }
        public bool GetAllContractStatusesSelected() { return _AllTicked(dgvCStatuses); }

        private static bool _AllTicked(DataGridView grid)
        {
            // Commits a checkbox still being edited, so the last click counts in the SELECTED
            // values read below.
            grid.EndEdit();
            // Stops at the first unticked row; an empty grid counts as all ticked.
            foreach (DataRowView row in (DataView)grid.DataSource)
                if (!Convert.ToBoolean(row["SELECTED"]))
                    return false;
            return true;
        }
    }
}
