/*
 * Rejects a start date later than the end date with a dialog and returns false. Otherwise it
 * builds the report from the two picker values and returns true.
 */
namespace JalreRa.ReportCenter.AssignedHaulsByContainerSize
{
	using System;
	using System.Windows.Forms;

	using TxReport.ReportAssignedHaulsByContainerSize;
	using MelveZo.MessageDialogs;

	internal class RC_AssignedHaulsByContainerSize :
		Common.ReportBase
	{
		public ucAssignedHaulsByContainerSize ucParent;

		public RC_AssignedHaulsByContainerSize(ucAssignedHaulsByContainerSize Parent)
		{
			this.ucParent = Parent;
		}

		public override Boolean BuildPrintReport()
		{
			// Equal dates pass, so a single-day range is allowed.
			if (this.ucParent.dtpStart.Value > this.ucParent.dtpEnd.Value)
			{
				TxMessageDialog.Show(
					"Start Date cannot be greater than End Date",
					"Invalid Date",
					MessageBoxButtons.OK);
				return false;
			}
			else
			{
				this.CurrentReport = new Report_AssignedHaulsByContainerSize(
					this.ucParent.dtpStart.Value,
					this.ucParent.dtpEnd.Value);
				return true;
			}
		}
	}
}
