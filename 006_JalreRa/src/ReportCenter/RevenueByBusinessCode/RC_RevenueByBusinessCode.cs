/*
 * Checks pricing rights and that a period is chosen in the paired input control. It then looks up
 * that period's start and end dates in the pett table. It stores in CurrentReport a new report
 * built from the period id, those dates and the summary-or-detail choice.
 */
using System;
using System.Windows.Forms;
using System.Data;

using TxObjects;

namespace JalreRa.ReportCenter.RevenueByBusinessCode
{
	/// <summary>
	/// Builds the revenue by business code report.
	/// </summary>
	public class RC_RevenueByBusinessCode : JalreRa.ReportCenter.Common.ReportBase
	{
        public ucRevenueByBusinessCode ucParent;
		public RC_RevenueByBusinessCode(ucRevenueByBusinessCode Parent)
		{
            ucParent = Parent;
		}
		
		/// <summary>
		/// BuildPrintReport
		/// </summary>
		public override bool BuildPrintReport()
		{
            if (!MelveZo.User.bDisplayPricing) {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You do not have access to display pricing!", "Revenue by Business Code");
                return false;
            }

            if (ucParent.cmbPeriod.SelectedValue == null) {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Report period is not valid!", "Revenue by Business Code");
                return false;
            }

            // The combo is bound with pett_id as its value member, so the selected value casts to
            // int.
            int ipettid = (int)ucParent.cmbPeriod.SelectedValue;
            DataTable m_table = _m_dbCompany.GetDataSet("select pett_sdate, pett_edate from pett where pett_id=" + ipettid, "pett").Tables[0];
            DateTime d1, d2;
            // Column 0 is pett_sdate and column 1 is pett_edate, following the order of the select
            // list.
            d1 = (DateTime)m_table.Rows[0][0];
            d2 = (DateTime)m_table.Rows[0][1];

            CurrentReport = new TxReport.ReportRevenueByBusinessCode.Report_RevenueByBusinessCode(ipettid, d1, d2, ucParent.radSummary.Checked);
 
			return true;
		}
	}
}
