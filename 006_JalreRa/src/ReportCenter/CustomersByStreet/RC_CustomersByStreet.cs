/*
 * Turns the selections on the parent control into a customers-by-street report. BuildPrintReport
 * gathers IDs from the service rows flagged as used, and also from the stop-reason rows when the
 * stopped-only option is on. It then checks those selections and the day count. If a check fails,
 * it shows a message and returns false. Otherwise it stores the new report in CurrentReport and
 * returns true.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.CustomersByStreet
{
    public class RC_CustomersByStreet : ReportBase
    {
        /// <summary>
        /// Every report parameter comes from this control's tables and inputs; it is set only by
        /// the constructor.
        /// </summary>
        public ucCustomersByStreet ucParent;

        public RC_CustomersByStreet(ucCustomersByStreet Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            ArrayList arrServices = new ArrayList();
            ArrayList arrStops = new ArrayList();
            DataTable dtServices = ucParent.dtService;
            DataTable dtStops = ucParent.dtStop;

            // Adds the first-column value, as a string, of each row whose cd05_used cell is true;
            // the bool cast throws on DBNull.
            foreach (DataRow dr in dtServices.Rows)
            {
                if ((bool)dr["cd05_used"] == true)
                    arrServices.Add(dr[0].ToString());
            }

            // Outside stopped-only mode arrStops stays empty, so the check below skips it.
            if (ucParent.radStoppedOnly.Checked)
            {
                foreach (DataRow dr in dtStops.Rows)
                {
                    if ((bool)dr["cd03_used"] == true)
                        arrStops.Add(dr[0].ToString());
                }
            }

            if (arrServices.Count <= 0)
            {
                MessageDialogs.TxMessageDialog.Show("At least one service must be selected to run report", "Report");
                return false;
            }
            if (arrStops.Count <= 0 && ucParent.radStoppedOnly.Checked)
            {
                MessageDialogs.TxMessageDialog.Show("At least one stop reason must be selected to run report", "Report");
                return false;
            }
            // Only emptiness is checked here, on Text, while UnMaskedText is what gets passed to
            // the report.
            if (ucParent.radWithinLast.Checked && ucParent.txtServicesStarted.Text.Length <= 0)
            {
                MessageDialogs.TxMessageDialog.Show("Invalid number of days", "Report");
                ucParent.txtServicesStarted.Focus();
                return false;
            }

            // SelectedValue.ToString() throws if either combo has no selected value.
            CurrentReport = new TxReport.ReportCustomersByStreet.Report_CustomersByStreet(ucParent.radActiveOnly.Checked, ucParent.radAllServices.Checked, ucParent.radStoppedOnly.Checked, ucParent.radWithinLast.Checked, ucParent.txtServicesStarted.UnMaskedText, ucParent.cmbCustomerType.SelectedValue.ToString(), ucParent.cmbBusinessCode.SelectedValue.ToString(), ucParent.chkPrintCityState.Checked, ucParent.chkIncludeSuspended.Checked, arrServices, arrStops, ucParent.dateTimePicker1.Value);

            return true;
        }
    }
}
