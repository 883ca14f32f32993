/*
 * Turns the filter settings on a services-by-type-and-frequency form into a report object.
 * BuildPrintReport reads week code, unit of measure, size range, compaction and lift filters, the
 * checked service codes and the include flags from the parent control. If the size range is
 * inverted or no service is checked, it shows a dialog and returns false. Otherwise it sets
 * CurrentReport and returns true.
 */
using System;
using System.Collections;
using System.Data;

using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;
using TxReport.ReportServicesByTypeFrequency;

namespace JalreRa.ReportCenter.ServicesByTypeFreq
{
	/// <summary>
	/// Summary description for RC_ServicesByTypeFrequency.
	/// </summary>
	public class RC_ServicesByTypeFrequency : ReportBase 
	{
        public ucServicesByTypeFreq ucParent;

		public RC_ServicesByTypeFrequency(ucServicesByTypeFreq Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
            int weekCode = int.Parse(ucParent.cmbWeekCode.SelectedValue.ToString());
            string uom = ucParent.cmbUOM.SelectedValue.ToString();
            // A blank box falls back to 0.00, and a blank upper box falls back to 999999.99, so
            // empty fields cover every size; non-numeric text makes double.Parse throw.
            double sizeFrom = double.Parse(ucParent.txtContainerSizeFrom.Text.Trim().Length == 0 ? "0.00" : ucParent.txtContainerSizeFrom.Text);
            double sizeTo = double.Parse(ucParent.txtContainerSizeTo.Text.Trim().Length == 0 ? "999999.99" : ucParent.txtContainerSizeTo.Text);
            ArrayList serviceCodes = new ArrayList();

            if (sizeFrom > sizeTo)
            {
                TxMessageDialog.Show("Invalid size range. Please revise.", "Report Service By Type & Frequency");
                return false;
            }
            else
            {
                // The radio choice maps to -1 for all, 1 for compact and 0 for loose. It also
                // stays 0 if no radio is checked.
                int queryCompatorType = 0;
                if (ucParent.radAllCompaction.Checked)
                    queryCompatorType = -1;                
                else if (ucParent.radCompact.Checked)
                    queryCompatorType = 1;
                else if (ucParent.radLoose.Checked)
                    queryCompatorType = 0;

                string queriedLifts = "";
                // The lifts value is either "ALL" or the lifts box text passed on unparsed.
                if (ucParent.radAllLifts.Checked)
                    queriedLifts = "ALL";
                else
                    queriedLifts = ucParent.txtLiftsPerWeek.Text;

                // Column 3 must hold a bool selection flag and column 0 the service code.
                foreach (DataRow dr in ucParent.dtService.Rows)
                    if ((bool)dr[3])
                        serviceCodes.Add(dr[0].ToString());
                if (serviceCodes.Count <= 0)
                {
                    TxMessageDialog.Show("At least one service type must be selected to run report", "Report");
                    return false;
                }

                base.CurrentReport = new Report_ServicesByTypeFrequency(uom, weekCode, sizeFrom, sizeTo, serviceCodes,
                    queryCompatorType, queriedLifts, ucParent.chkIncludeSuspend.Checked,
                    ucParent.chkIncludeClosed.Checked, ucParent.chkIncludeCustOwned.Checked);
            }

			return true; // success
		}
	}
}
