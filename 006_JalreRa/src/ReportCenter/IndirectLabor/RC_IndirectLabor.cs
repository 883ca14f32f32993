/*
 * Builds the indirect labor report from the parent control's selections. It joins the checked
 * mechanics and checked labor types into comma-separated lists and picks a grouping label from the
 * radio button. It then validates and creates the report. The list fields are rebuilt on each call
 * and read by Valid, so they must be filled before Valid runs; on failure a dialog is shown and no
 * report is assigned.
 */
using System;
using System.Windows.Forms;
using MelveZo;
using TxReport.ReportIndirectLabor;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.IndirectLabor
{
    public class RC_IndirectLabor : ReportCenter.Common.ReportBase
    {
        public ucIndirectLabor ucParent;

        /// <summary>
        /// Mechanic numbers from rows whose USE column is true, e.g. "12,15"; empty means none were
        /// selected.
        /// </summary>
        string mechs = "";
        /// <summary>
        /// Labor type codes, each wrapped in single quotes, e.g. "'A','B'"; empty means none were
        /// selected.
        /// </summary>
        string ltypes = "";

        public RC_IndirectLabor(ucIndirectLabor Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            mechs = "";
            foreach (System.Data.DataRowView dv in (System.Data.DataView)ucParent.dgMechanics.DataSource)
            {
                if (Convert.ToBoolean(dv["USE"]))
                {
                    // The comma is added only before the second and later items, so the list has
                    // no leading or trailing separator.
                    if (mechs != "")
                        mechs += ",";
                    mechs += dv["rm04_numb"].ToString();
                }
            }

            ltypes = "";
            foreach (System.Data.DataRowView dv in (System.Data.DataView)ucParent.dgLTypes.DataSource)
            {
                if (Convert.ToBoolean(dv["USE"]))
                {
                    if (ltypes != "")
                        ltypes += ",";
                    ltypes += "'" + dv["CD37_CODE"].ToString() + "'";
                }
            }

            string groupBy = "";
            // Any state other than the mechanic radio button being checked falls back to grouping
            // by labor types.
            if (ucParent.radMechanic.Checked)
                groupBy = "Group by Mechanics";
            else
                groupBy = "Group by Labor Types";
            if (Valid())
            {
                CurrentReport = new TxReport.ReportIndirectLabor.Report_IndirectLabor(mechs, ltypes, ucParent.dtpStart.Value, ucParent.dtpEnd.Value, groupBy);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks the dates, then the mechanics, then the labor types, and stops at the first
        /// failure with a dialog; equal start and end dates pass.
        /// </summary>
        private bool Valid()
        {
            DateTime startDate = ucParent.dtpStart.Value; 
            DateTime endDate = ucParent.dtpEnd.Value;
            if (startDate > endDate)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }
            if (mechs == "")
            {
                TxMessageDialog.Show("At least one mechanic must be selected", "Invalid Mechanic Selection", MessageBoxButtons.OK);
                return false;
            }
            if (ltypes == "")
            {
                TxMessageDialog.Show("At least one labot type must be selected", "Invalid Labor Type Selection", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
    }
}
