/*
 * Checks the options on a ucContainerUtilization control and, if they pass, builds the container
 * utilization report. BuildPrintReport runs its checks in a fixed order: start date not after end
 * date, then at least one type, one yard and one size. The first failing check shows a message and
 * returns false, leaving CurrentReport as it was. Otherwise it passes the dates, each list with
 * its matching All flag, and the assignment setting to Report_ContainerUtilization.
 */
using System;
using System.Collections.Generic;
using TxObjects;
using TxReport.ReportContainerUtilization;
using JalreRa;

namespace JalreRa.ReportCenter.ContainerUtilization
{
	public class RC_ContainerUtilization : JalreRa.ReportCenter.Common.ReportBase
	{
		public  ucContainerUtilization ucParent;
		
		public RC_ContainerUtilization(ucContainerUtilization Parent) {
			ucParent = Parent;
		}

		#region "ReportBase virtual Overrides"
		
		override public bool BuildPrintReport()
		{
			// Needs to validate the date range and the selections (container type, container yards, container size)
			if (ucParent.StartDate > ucParent.EndDate) {
				// Only a strictly later start date is rejected; equal start and end dates pass.
				MelveZo.MessageDialogs.TxMessageDialog.Show("Start Date cannot be after End Date", "Container Utilization");
				return false;
			}

			List<string> aSelectedTypes     = ucParent.ContainerTypes;
			List<string> aSelectedYards     = ucParent.ContainerYards;
			List<string> aSelectedSizes     = ucParent.Sizes;

			// An empty list stops the report even if the matching All flag is set, because the
			// counts are checked before the flags are used.
			if (aSelectedTypes.Count == 0) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one Container Type must be selected", "Container Utilization");
				return false;
			}

			if (aSelectedYards.Count == 0) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one Container Yard must be selected", "Container Utilization");
				return false;
			}

			if (aSelectedSizes.Count == 0) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one Container Size must be selected", "Container Utilization");
				return false;
			}

			// Each selection list is passed together with its All flag, so the report receives
			// both the chosen values and whether everything was selected.
			CurrentReport = new Report_ContainerUtilization(ucParent.StartDate, 
				                                            ucParent.EndDate, 
				                                            ucParent.ContainerTypes,
				                                            ucParent.AllTypes,
				                                            ucParent.ContainerYards,
				                                            ucParent.AllYards,
				                                            ucParent.Sizes,
				                                            ucParent.AllSizes,
				                                            ucParent.ContainerAssignment);

			// Returns true only after CurrentReport has been set.
			return true;
		}

		#endregion
	}
}
