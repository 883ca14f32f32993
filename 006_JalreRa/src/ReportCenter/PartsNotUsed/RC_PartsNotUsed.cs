/*
 * Checks the Parts Not Used options on ucPartsNotUsed and, if they pass, builds
 * Report_PartsNotUsed. A failed check shows a message and returns false without setting a report.
 */
using System;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportPartsNotUsed;
using System.Data;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PartsNotUsed
{
	/// <summary>
	/// Summary description for RC_PartsNotUsed.
	/// </summary>
	internal class RC_PartsNotUsed : ReportBase
	{
		public ucPartsNotUsed ucParent;

		public RC_PartsNotUsed( ucPartsNotUsed Parent )
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{// check dates

			if (ucParent.radRange.Checked || ucParent.rdoRecevieRange.Checked) { //check date ranges
				DateTime dt = ucParent.dtpStart.Value;

				// Only the date parts are compared, so the same day with different times passes.
				if ((dt.Date > ucParent.dtpEnd.Value.Date)) {
					TxMessageDialog.Show( "Start Date must be less than or equal to End Date.", "Invalid Date Selection", MessageBoxButtons.OK );
					return false;
				}
			}

			// get all part group codes
			string pgc = "";
			if (ucParent.chkInclude.Checked) {
				// When chkInclude is ticked, the grid is ignored and the literal "All" is passed.
				pgc = "All";
			}
			else {
				// Builds a comma-separated list of quoted codes for the ticked rows, doubling
				// single quotes: codes A and O'B give 'A','O''B'.
				foreach(DataRowView drv in (DataView)ucParent.dgRepGroup.DataSource) {
					if (Convert.ToBoolean(drv["INCLUDE"])) {
						if (pgc != "")
							pgc += ",";
						pgc += "'" + drv["CD46_CODE"].ToString().Replace("'", "''") + "'";
					}
				}
			}
			if (pgc.Equals("")) {
				TxMessageDialog.Show( "At least one part type must be selected.", "Invalid Selection", MessageBoxButtons.OK );
				return false;
			}

			// Any choice other than radAllDate or radRange, including rdoRecevieRange, maps to 3.
			int ranges = 0;// 1 - all, 2 - range, 3 - current
			if (ucParent.radAllDate.Checked) {
				ranges = 1;
			} else if (ucParent.radRange.Checked) {
				ranges = 2;
			} else
				ranges = 3;

			bool bInactive = ucParent.chkInactive.Checked;
			CurrentReport = new Report_PartsNotUsed(ucParent.dtpStart.Value, ucParent.dtpEnd.Value, ranges, bInactive, pgc, ucParent.chkQTYOnHand.Checked);
			return true;
		}
	}
}
