/*
 * Checks the carrier cost options on its ucCarrierCost panel and, when they pass, creates the
 * report from them.
 */
using System;


using System.Windows.Forms;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;
using TxReport.ReportCarrierCost;

namespace JalreRa.ReportCenter.CarrierCost
{
	/// <summary>
	/// Summary description for RC_CarrierCost.
	/// </summary>
	public class RC_CarrierCost : JalreRa.ReportCenter.Common.ReportBase
	{
        public ucCarrierCost ucParent;
		public RC_CarrierCost(ucCarrierCost Parent)
		{
			ucParent = Parent;
		}

		/// <summary>
		/// Returns false after a message when the dates are reversed (start is reset to the end
		/// date) or when a specific carrier is chosen without one set.
		/// </summary>
		public override Boolean BuildPrintReport()
		{
			if(ucParent.dtEndDate.Value < ucParent.dtStartDate.Value)
			{
				MessageDialogs.TxMessageDialog.Show("The end date cannot precede the start date.", "Carrier Cost Listing");
				ucParent.dtStartDate.Value = ucParent.dtEndDate.Value;
				return false;
			}

			if(ucParent.radSpecific.Checked && ucParent.iCarrier <= 0)
			{
				MessageDialogs.TxMessageDialog.Show("You must select a Carrier", "Carrier Cost Listing");
				ucParent.txtFreightCarrier.Focus();
				return false;
			}
			// 0 for all freight, 1 for reconciled, 2 for any other choice.
			int iRange = ucParent.radAllFreight.Checked ? 0 : ucParent.radReconciled.Checked ? 1 : 2;
			CurrentReport = new TxReport.ReportCarrierCost.Report_CarrierCost(ucParent.dtStartDate.Value, ucParent.dtEndDate.Value, ucParent.iCarrier, bOnlyShowGraphic, iRange);
			return true;
		}
    }
}
