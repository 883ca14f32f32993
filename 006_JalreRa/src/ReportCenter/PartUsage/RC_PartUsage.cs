/*
 * Checks the options chosen on a part usage control and, if they pass, builds the report object
 * stored in CurrentReport. BuildPrintReport first checks the date range and the part status flags.
 * It then branches on isPart: part mode gathers the listed part codes into a quoted list and
 * requires assets, while subsystem mode requires a subsystem. Each failed check shows a dialog and
 * returns false without setting CurrentReport.
 */
using System;
using System.Windows.Forms;
using System.Data;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;
using TxReport.ReportPartUsage;

namespace JalreRa.ReportCenter.PartUsage
{
    class RC_PartUsage : ReportBase
    {
        /// <summary>
        /// Every input read by BuildPrintReport comes from this control, so it must be set before
        /// the report is built.
        /// </summary>
        public ucPartUsage ucParent;

        public RC_PartUsage(ucPartUsage Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // Equal dates pass, so a single-day range is allowed.
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date must be less than or equal to End Date", "Invalid Date Selection",
                    MessageBoxButtons.OK);
                return false;
            }

            if(!ucParent.Direct && !ucParent.Inventory && !ucParent.NonInventory)
            {
                TxMessageDialog.Show("One part status must be selected.", "Invalid Status Selection", MessageBoxButtons.OK);
                return false;
            }

            if (ucParent.isPart)
            {
                //Get selected parts
                int SelectedCount = 0;
                string SelectedParts = "";
                DataView usingPartView = (DataView)ucParent.dgSelectParts.DataSource;
                // Builds a comma-separated list with single quotes doubled, for example codes A1
                // and O'B give 'A1','O''B'.
                foreach (DataRowView p in usingPartView)
                {
                    SelectedCount++;
                    if (SelectedParts != "")
                        SelectedParts += ",";
                    SelectedParts = SelectedParts + "'" + p["CODE"].ToString().Replace("'", "''") + "'";
                }
                // With all parts chosen, an empty list is passed, and the count check below is
                // skipped even when the grid is empty.
                if (ucParent.radAllParts.Checked)
                    SelectedParts = "";
                if (SelectedCount == 0 && !ucParent.radAllParts.Checked)
                {
                    TxMessageDialog.Show("At least one part must be selected","Part Required",MessageBoxButtons.OK);
                    return false;
                }

                if (ucParent.SelectedAssets == "")
                {
                    TxMessageDialog.Show("At least one asset must be selected", "Asset Required", MessageBoxButtons.OK);
                    return false;
                }


                CurrentReport = new Report_PartUsage(
                    ucParent.dtpStart.Value,
                    ucParent.dtpEnd.Value,
                    ucParent.radSummary.Checked,
                    ucParent.radVehicle.Checked,
                    ucParent.SelectedAssets,
                    SelectedParts,
                    ucParent.Direct, ucParent.Inventory, ucParent.NonInventory);
            }
            else
            {
                // Unlike part mode, this branch does not require any asset to be selected.
                if (ucParent.SubsystemSelectCount == 0)
                {
                    TxMessageDialog.Show("At least one subsystem must be selected","Subsystem Required", MessageBoxButtons.OK);
                    return false;
                }

                // Uses the constructor form that takes subsystems instead of assets and part
                // codes.
                CurrentReport = new Report_PartUsage(
                    ucParent.dtpStart.Value,
                    ucParent.dtpEnd.Value,
                    ucParent.radSummary.Checked,
                    ucParent.radVehicle.Checked,
                    ucParent.SelectedSubsystems, ucParent.Direct, ucParent.Inventory, ucParent.NonInventory);
            }

            return true;
        }

    }
}
