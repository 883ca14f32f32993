/*
 * Turns the choices on a ucFlash panel into a Report_Flash; BuildPrintReport returns false without
 * a report when no category box is ticked.
 */
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using TxReport;
using TxReport.ReportFlash;


namespace JalreRa.ReportCenter.Flash
{
	public class RC_Flash : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucFlash ucParent;

		public RC_Flash(ucFlash Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			if( !ucParent.chkCustomer.Checked && !ucParent.chkProductivity.Checked && !ucParent.chkAccounting.Checked )
			{
				TxMessageDialog.Show("Please select at least one Report Category.", "Warning");
				return false;
			}
			// The date picker value is passed even when the productivity box is unticked.
			CurrentReport = new	Report_Flash(ucParent.chkCustomer.Checked, ucParent.chkProductivity.Checked, ucParent.chkAccounting.Checked, ucParent.dtpProductivity.Value);
			return true;
		}
	}
}
