/*
 * Builds the container inventory report from the options chosen on a ucContainerInventory control.
 * BuildPrintReport gathers the cd16_code of each container type row whose tick is set. If at least
 * one is ticked, it stores a new Report_ContainerInventory in CurrentReport and returns true.
 * Otherwise it shows a message and returns false.
 */
using System;
using System.Collections;
using System.Data;
using TxReport.ReportContainerInventory;
using JalreRa;

namespace JalreRa.ReportCenter.ContainerInventory
{
	/// <summary>
	/// Summary description for Container Inventory Report
	/// </summary>

	public class RC_ContainerInventory : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucContainerInventory ucParent;

		public RC_ContainerInventory(ucContainerInventory Parent) {
			ucParent = Parent;
		}

		#region "ReportBase virtual Overrides"

		override public bool BuildPrintReport()
		{
			// Need to check that at least one container type is selected
			
			// First up evaluate which container types are selected
			int iSelected  = 0;
			// Holds the code strings of the ticked rows, in the row order of dtContainers.
			ArrayList aSelectedContainers  = new ArrayList();

			foreach (DataRow rContainer in ucParent.dtContainers.Rows) {
				// Index 3 is the cd16_used column the control appends after cd16_code, cd16_desc
				// and cd16_active, so index 0 is the code.
				if ((bool)rContainer[3]) {
					iSelected++;
					aSelectedContainers.Add(rContainer[0].ToString());
				}
			}
			
			if (iSelected > 0) {
				// The size combo gives -1 when "- All Sizes -" is chosen, and the yard combo gives
				// the code of the all-yards row the control adds.
				this.CurrentReport = new Report_ContainerInventory(ucParent.radAll .Checked,
																   ucParent.radAssigned.Checked,
																   ucParent.radUnassigned.Checked,
																   ucParent.chkIncludeUnusable.Checked,
																   Convert.ToDecimal(ucParent.cmbContainerSize.SelectedValue),
																   aSelectedContainers,
																   ucParent.chkStyle.Checked,
																   ucParent.chkInactiveServices.Checked,
																   ucParent.cmbContainerYard  .SelectedValue.ToString(),
																   ucParent.radContainer.Checked);
				return true;
			}
			else {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one container type must be selected to run this report.",
																"Report");
				return false;
			}
		}

		#endregion
	}
}
