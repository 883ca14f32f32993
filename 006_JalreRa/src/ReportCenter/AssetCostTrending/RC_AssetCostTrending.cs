/*
 * Turns the asset cost trending screen's choices into a report object. BuildPrintReport first runs
 * Valid, which checks the date range against the month or year mode and requires at least one
 * ticked grid row, showing a dialog and moving focus on the first failure. If the checks pass, it
 * maps the Report By radio buttons to a grouping, joins the ticked codes into one comma list,
 * stores a new report in CurrentReport and returns true. Otherwise CurrentReport is left as it was
 * and false is returned.
 */
using System;
using JalreRa.ReportCenter.Common;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using TxReport.ReportAssetCostTrending;
using System.Data;

namespace JalreRa.ReportCenter.AssetCostTrending
{
    public class RC_AssetCostTrending : ReportBase
    {
        /// <summary>
        /// Every input is read straight from the parent control's public fields at build time, so
        /// nothing is cached here.
        /// </summary>
        private ucAssetCostTrending ucParent;

        #region Constructor
        public RC_AssetCostTrending(ucAssetCostTrending parent)
        {
            ucParent = parent;
        }
        #endregion

        public override bool BuildPrintReport()
        {
            if (Valid())
            {
                Report_AssetCostTrending.GroupBy grpBy;
                // Subsystem is the fallback when neither of the other two Report By options is
                // checked.
                if (ucParent.radAsset.Checked)
                {
                    grpBy = Report_AssetCostTrending.GroupBy.Asset;
                }
                else if (ucParent.radAssetType.Checked)
                {
                    grpBy = Report_AssetCostTrending.GroupBy.AssetType;
                }
                else
                {
                    grpBy = Report_AssetCostTrending.GroupBy.Subsystem;
                }

                string strAssets = "";
                // The same DataView that Valid scanned is walked again, so the list holds the
                // ticked rows in grid order.
                foreach (DataRowView drv in (DataView)ucParent.dgFilter.DataSource)
                {
                    if (Convert.ToBoolean(drv["USE"]))
                    {
                        if (strAssets != "")
                        {
                            strAssets += ",";
                        }

                        // Only vehicle codes in Asset mode go in bare. Every other code is quoted
                        // with any apostrophe doubled: codes 12 and 15 give "12,15", while a code
                        // O'B gives "'O''B'".
                        if (ucParent.radTrucks.Checked && ucParent.radAsset.Checked)
                        {
                            strAssets += drv["CODE"].ToString();
                        }
                        else
                        {
                            strAssets += "'" + drv["CODE"].ToString().Replace("'", "''") + "'";
                        }
                    }
                }

                CurrentReport = new Report_AssetCostTrending(
                                    ucParent.ucTransferableCompany1.SelectedCompanies(), 
                                    ucParent.dtpStart.Value,
                                    ucParent.dtpEnd.Value,
                                    grpBy,
                                    strAssets,
                                    ucParent.chkGroupByType.Checked,
                                    ucParent.radTrucks.Checked,
                                    ucParent.rdoMonth.Checked);
                return true;
            }
            return false;
        }

        private bool Valid()
        {
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date must be before End Date.",
                        "Invalid Date Selection", MessageBoxButtons.OK);
                ucParent.dtpStart.Focus();
                return false;
            }

            if (ucParent.rdoMonth.Checked)
            {
                // In month mode the span is counted in days. A start of 1 Jan 2023 and an end of 1
                // Jan 2024 gives 365 days and passes, while a 366-day span is rejected.
                if ((ucParent.dtpEnd.Value - ucParent.dtpStart.Value).Days > 365)
                {
                    TxMessageDialog.Show("End Date cannot be more than twelve months after the Start Date.",
                            "Invalid Date Selection", MessageBoxButtons.OK);
                    ucParent.dtpStart.Focus();
                    return false;
                }
            }
            else
            {
                // In year mode only the year parts are compared. 2010 to 2021 gives 11 and passes,
                // and 2010 to 2022 gives 12 and is rejected.
                if (ucParent.dtpEnd.Value.Year - ucParent.dtpStart.Value.Year >= 12)
                {
                    TxMessageDialog.Show("End Date cannot be more than twelve years after the Start Date.",
                            "Invalid Date Selection", MessageBoxButtons.OK);
                    ucParent.dtpStart.Focus();
                    return false;
                }
            }

            bool blnSelected = false;
            // The loop stops at the first row whose USE value converts to true.
            foreach (DataRowView drv in (DataView)ucParent.dgFilter.DataSource)
            {
                if (Convert.ToBoolean(drv["USE"]))
                {
                    blnSelected = true;
                    break;
                }
            }

            if (!blnSelected)
            {
                TxMessageDialog.Show("At least one asset must be selected.",
                        "Invalid Filter Selection", MessageBoxButtons.OK);
                ucParent.dgFilter.Focus();
                return false;
            }

            return true;
        }
    }
}
