/*
 * Turns a ucFreightPayable panel's date, carrier number range, future-payment flag and report type
 * into a Report_FreightPayable, rejecting a range whose From exceeds To.
 */
using System;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using TxReport;
using TxReport.ReportFreightPayable;


namespace JalreRa.ReportCenter.FreightPayable
{
	public class RC_FreightPayable : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucFreightPayable ucParent;

		public RC_FreightPayable(ucFreightPayable Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			// Validate Data
			if( Convert.ToInt32(ucParent.txtCarrierFrom.UnMaskedText) > Convert.ToInt32(ucParent.txtCarrierTo.UnMaskedText) )
			{
				TxMessageDialog.Show("'Carrier To' cannot precede 'Carrier From'", "Warning");
				// Focus and selection move to the To box so the user can retype it.
				ucParent.txtCarrierTo.Focus();
				ucParent.txtCarrierTo.SelectAll();
				return( false );
			}
			CurrentReport = new Report_FreightPayable(ucParent.dtTranDate.Value, Convert.ToInt32(ucParent.txtCarrierFrom.UnMaskedText), Convert.ToInt32(ucParent.txtCarrierTo.UnMaskedText), ucParent.chkShowFuture.Checked, ucParent.radDetail.Checked);
			return( true );
		}
	}
}
