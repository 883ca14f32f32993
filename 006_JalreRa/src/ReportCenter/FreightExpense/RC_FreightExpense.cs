/*
 * Turns the date range and report type on a ucFreightExpense panel into a Report_FreightExpense,
 * refusing a range whose end is before its start.
 */
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using TxReport;
using TxReport.ReportFreightExpense;


namespace JalreRa.ReportCenter.FreightExpense
{
	public class RC_FreightExpense : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucFreightExpense ucParent;

		public RC_FreightExpense(ucFreightExpense Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			// Validate Data
			if( ucParent.dtEndTranDate.Value < ucParent.dtStartTranDate.Value )
			{
				TxMessageDialog.Show("The end date cannot precede the start date.", "Warning");
				return( false );
			}
			// Summary is implied whenever radDetail is unchecked.
			CurrentReport = new Report_FreightExpense(ucParent.dtStartTranDate.Value, ucParent.dtEndTranDate.Value, ucParent.radDetail.Checked);
			return( true );
		}
	}
}
