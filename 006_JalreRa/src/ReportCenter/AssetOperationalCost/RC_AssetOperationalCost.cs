/*
 * Checks the asset operational cost panel's options and, if they pass, builds the report from
 * them. The checks run in a fixed order: a distance unit, at least one cost type, and at least one
 * company when the company picker is enabled. The first check that fails shows a dialog and
 * returns false. The report is created only when at least one row of the selection table is
 * checked.
 */
namespace JalreRa.ReportCenter.AssetOperationalCost
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;

	using TxReport.ReportAssetOperationalCost;
	using MelveZo.MessageDialogs;

	public class RC_AssetOperationalCost : ReportCenter.Common.ReportBase
	{
		public ucAssetOperationalCost ucParent;

		public RC_AssetOperationalCost(ucAssetOperationalCost Parent)
		{
			this.ucParent = Parent;
		}

		public override Boolean BuildPrintReport()
		{
			if (this.ucParent.cmbDistanceUOM.SelectedValue == null)
			{
				TxMessageDialog.Show(
					"Must select Distance Unit of Measure.",
					"Missing Unit of Measure");
			}
			else if (
				!this.ucParent.chkDiverCost.Checked &&
				!this.ucParent.chkFuelCost.Checked &&
				!this.ucParent.chkRepairPartCost.Checked &&
				!this.ucParent.chkRepairLaborCost.Checked &&
				!this.ucParent.chkThirdPartyCost.Checked)
			{
				TxMessageDialog.Show(
					"Must select one cost type.",
					"Missing Company");
			}
			else if (this.ucParent.ucTransferableCompany1.Enabled &&
					 this.ucParent.ucTransferableCompany1.SelectedCompanies().Length < 1)
			{
				TxMessageDialog.Show(
					"Must select a Company.",
					"Missing Company");
			}
			else
			{
				DateTime dtStart = this.ucParent.dtStartDate.Value;
				DateTime dtEnd = this.ucParent.dtEndDate.Value;
				String strDistanceUOM = this.ucParent.cmbDistanceUOM.SelectedValue.ToString();
				ArrayList arAssetList = new ArrayList();
				// Column 0 of each selection row is read as a checked flag, and column 1 is the
				// value passed to the report.
				foreach (DataRow dr in this.ucParent.dtSelection.Rows)
				{
					if ((Boolean)dr[0])
					{
						arAssetList.Add(dr[1]);
					}
				}
				if (arAssetList.Count > 0)
				{
					Boolean bAll = false;
					// bAll is true only when every row is checked, for example 5 checked out of 5
					// rows; 4 out of 5 gives false.
					if (arAssetList.Count ==
						this.ucParent.dtSelection.Rows.Count)
					{
						bAll = true;
					}

					Boolean bDetail = true;
					if (this.ucParent.radSummary.Checked)
					{
						bDetail = false;
					}

					Boolean bContainers = true;
					if (this.ucParent.radContainers.Checked)
					{
						bContainers = false;
					}

					// The five cost flags are read straight from the checkboxes, so the report
					// gets exactly the combination that passed the check above.
					this.CurrentReport = new Report_AssetOperationalCost(
						dtStart,
						dtEnd,
						strDistanceUOM,
						arAssetList,
						bAll,
						bDetail,
						bContainers,
						this.ucParent.chkDiverCost.Checked,
						this.ucParent.chkFuelCost.Checked,
						this.ucParent.chkRepairPartCost.Checked,
						this.ucParent.chkRepairLaborCost.Checked,
						this.ucParent.chkThirdPartyCost.Checked,
						this.ucParent.ucTransferableCompany1.SelectedCompanies(),
						this.ucParent.ucTransferableCompany1.CompanyList());
					return true;

				}
				// Reached only when every other check passed but no row was checked.
				TxMessageDialog.Show(
					"At least one item must be selected to run report",
					"Report");
			}
			return false;
		}
	}
}
