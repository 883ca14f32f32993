/*
 * Builds the historical report for printing from its parent control's state. When the parent's
 * entry check passes, it hands the date range, the customer grid's view and two check box flags to
 * a new report object stored in CurrentReport and returns true. Otherwise it leaves CurrentReport
 * untouched and returns false.
 */
namespace JalreRa.ReportCenter.HistoricalLEEDAudit
{
    using System.Data;

    using JalreRa.ReportCenter.Common;
    using TxReport.ReportHistoricalLEED;

    internal class RC_HistoricalLEEDAudit : ReportBase
    {
        public ucHistoricalLEEDAudit ucParent;

        public RC_HistoricalLEEDAudit(ucHistoricalLEEDAudit Parent)
        {
            this.ucParent = Parent;
        }

        #region Overrides/Virtual functions
        public override bool BuildPrintReport()
        {
            if (this.ucParent.ValidEntry())
            {
                // The cast requires the grid to be bound directly to a DataView; any other source
                // throws InvalidCastException.
                DataView dv = (DataView)this.ucParent.dgSelectCustomers.DataSource;
                this.CurrentReport = new Report_HistoricalLEED(
                    this.ucParent.dtDateFrom.Value,
                    this.ucParent.dtDateTo.Value,
                    dv,
                    this.ucParent.chkPercent.Checked,
                    this.ucParent.chkInactive.Checked);
                return true;
            }
            return false;
        }
        #endregion
    }
}
