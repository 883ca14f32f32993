/*
 * Builds the print-invoices report. Users without pricing rights get a message and a false result;
 * otherwise the owning control creates the report.
 */
using JalreRa.ReportCenter.Common;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PrintInvoices
{
	public class RC_PrintInvoices : ReportBase
	{
		public ucPrintInvoices ucParent;

		public RC_PrintInvoices(ucPrintInvoices Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			if (!User.bDisplayPricing)
			{
				TxMessageDialog.Show("You don't have right to run this report!", "Print Invoices");
				return false;
			}

			// Success depends only on whether the parent returned a report.
			CurrentReport = ucParent.CreateCReport(TxReport.ReportPrintInvoices.Report_PrintInvoices.CalledBy.PrintInvoices, true);
			if (CurrentReport != null)
				return true;
			return false;
		}
	}
}
