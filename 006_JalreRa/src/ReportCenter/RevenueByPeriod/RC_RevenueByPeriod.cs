/*
 * Builds the revenue-by-period report from the paired input control. That control supplies two
 * date ranges, detail and sort options, a change threshold, a data set, a service option and a
 * unit of measure. BuildPrintReport succeeds exactly when CreateCReport returns a report.
 */
using System.Windows.Forms;

using TxObjects;
using TxReport.ReportRevenueByPeriod;

namespace JalreRa.ReportCenter.RevenueByPeriod
{
	/// <summary>
	/// Builds the revenue by period report.
	/// </summary>
	public class RC_RevenueByPeriod : JalreRa.ReportCenter.Common.ReportBase
	{
        public ucRevenueByPeriod ucParent;
        public RC_RevenueByPeriod(ucRevenueByPeriod Parent)
		{
            ucParent = Parent;
		}
		
		/// <summary>
		/// BuildPrintReport
		/// </summary>
		public override bool BuildPrintReport()
		{
            CurrentReport = CreateCReport();

            if (CurrentReport != null)
            {
                return true;
            }
            else
            {
                return false;
            }	
		}

        public Report_RevenueByPeriod CreateCReport()
        {
            Report_RevenueByPeriod c = null;

            // A unit of measure must be chosen first; then VerifyEntry must return true, otherwise
            // the method returns null and no report is built.
            if (ucParent.cmbUOM.SelectedValue != null)
            {
                if (ucParent.VerifyEntry() == true)
                {
                    // The change threshold text is parsed with int.Parse, and bOnlyShowGraphic is
                    // not set in this class.
                    c = new Report_RevenueByPeriod(ucParent.dtStartDate1.Value, ucParent.dtEndDate1.Value, ucParent.dtStartDate2.Value, ucParent.dtEndDate2.Value, ucParent.chkPrintDetail.Checked, ucParent.chkSortByServiceType.Checked, ucParent.chkSortBySalesRep.Checked, int.Parse(ucParent.txtChangesExceeding.Text), ucParent.ds, ucParent.chkIncludeService.Checked, ucParent.cmbUOM.SelectedValue.ToString(), bOnlyShowGraphic);
                }
                return c;
            }
            else
            {
                if (ucParent.cmbUOM.SelectedValue == null)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Must select a Unit of Measure.", "Missing Unit of Measure");
                }
                return null;
            }

        }

	}
}
