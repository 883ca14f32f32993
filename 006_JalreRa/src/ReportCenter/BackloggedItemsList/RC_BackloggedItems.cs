/*
 * Builds the backlogged-items report from the selections on a parent control. BuildPrintReport
 * gathers the checked asset rows into a comma-separated list, works out whether every row was
 * checked, and runs Valid. Only if Valid passes does it create the report from the control's
 * dates, filters and companies. Valid reads the assets and _all fields that BuildPrintReport has
 * just set, so it must run after that collection step.
 */
using System;
using JalreRa;
using JalreRa.ReportCenter;
using TxReport.ReportBackloggedItems;
using MelveZo.MessageDialogs;
using System.Windows.Forms;
using System.Data;

namespace JalreRa.ReportCenter.BackloggedItemsList
{
    public class RC_BackloggedItems:JalreRa.ReportCenter.Common.ReportBase
    {
        public ucBackloggedItems ucParent;

        /// <summary>
        /// True when the checked count equals the row count. An empty grid also gives true, since 0
        /// equals 0, and the empty list is then rejected by Valid.
        /// </summary>
        bool _all;
        string assets = "";

        public RC_BackloggedItems(ucBackloggedItems Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            assets = "";
            int i = 0;
            foreach (DataRowView row in (DataView)(ucParent.dgAssets).DataSource)
            {
                if (Convert.ToBoolean(row["USE"]))
                {
                    // Each checked row adds its numb value and a trailing comma, so checked rows
                    // 12 and 40 give "12,40,".
                    assets += row["numb"].ToString() + ",";
                    i = i + 1;
                }
            }

            if (i == ((DataView)ucParent.dgAssets.DataSource).Count)
            {
                _all = true;
            }
            else
            {
                _all = false;
            }


            if (Valid())
            {
                // if the _all flag is true then set to empty so that the business object knows to include them all.
                if (_all)
                    assets = "";

                CurrentReport = new Report_BackloggedItems(ucParent.rdoTrucks.Checked, assets, ucParent.dtpStart.Value, ucParent.dtpEnd.Value, ucParent.chkNoDate.Checked, _all, ucParent.cmbAssetType.SelectedValue.ToString(), ucParent.chkShowCompleted.Checked, ucParent.ucTransferableCompany1.SelectedCompanies());
                return true;
            }
            return false;
        }

        private bool Valid()
        {
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }
            // An empty list means no row was checked. This check runs before the list is cleared
            // for the all case, so it still sees the collected values.
            if (assets == "")
            {
                TxMessageDialog.Show("At least one asset must be selected", "Asset Required", MessageBoxButtons.OK);
                return false;
            }

            // if we are not using all the assets and we have more characters than the 8000 byte limit we need to warn the user:
            if (!_all && (assets.Length > 8000))
            {
                TxMessageDialog.Show("Too many assets selected! Please either select all or narrow your selection.", "Asset Selection", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
    }
}
