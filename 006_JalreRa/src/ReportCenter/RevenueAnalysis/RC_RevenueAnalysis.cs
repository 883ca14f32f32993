/*
 * Checks that the user may see pricing and that the start date is not after the end date. It then
 * turns the checked analysis option into a type code. Finally it stores in CurrentReport a new
 * report built from the two dates and that code; returning false means no report was built.
 */
using System;
using System.Windows.Forms;

using TxObjects;

namespace JalreRa.ReportCenter.RevenueAnalysis
{
	/// <summary>
	/// Builds the revenue analysis report.
	/// </summary>
	public class RC_RevenueAnalysis : JalreRa.ReportCenter.Common.ReportBase
	{
        public ucRevenueAnalysis ucParent;
		public RC_RevenueAnalysis(ucRevenueAnalysis Parent)
		{
            ucParent = Parent;
		}
		
		/// <summary>
		/// BuildPrintReport
		/// </summary>
		public override bool BuildPrintReport()
		{
            if (!MelveZo.User.bDisplayPricing) {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You don\'t have right to run this report!", "Revenue Analysis");
                return false;
            }

            // Validate dates
            DateTime d1 = ucParent.dtStartDate.Value;
            DateTime d2 = ucParent.dtEndDate.Value;
            // Only calendar dates are compared, so a later time on the same day passes.
            if (d1.Date > d2.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid date range!", "Revenue Analysis");
                ucParent.dtStartDate.Focus();
                return false;
            }

            // Route keeps code 1; with City checked, the code becomes 3.
            int iType = 1;
            if (ucParent.radArea.Checked == true) iType = 2;
            if (ucParent.radCity.Checked == true) iType = 3;
            if (ucParent.radState.Checked == true) iType = 4;
           
            CurrentReport = new TxReport.ReportSalesRebateJournal.Report_SalesRebateJournalcs(d1, d2, iType);

			return true;
		}
	}
}
