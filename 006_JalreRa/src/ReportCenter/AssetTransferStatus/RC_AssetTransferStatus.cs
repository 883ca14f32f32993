/*
 * Turns the asset transfer screen's selections into a report object. It checks the date range,
 * gathers the included asset codes into a comma-separated list and builds either a current report
 * or a dated report. When a check fails, it shows a message, moves focus to the control at fault
 * and returns false without setting CurrentReport.
 */
using System;
using System.Windows.Forms;
using System.Data;
using JalreRa.ReportCenter.Common;
using TxReport.ReportAssetTransferStatus;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.AssetTransferStatus
{
    class RC_AssetTransferStatus : ReportBase
    {
        public ucAssetTransferStatus ucParent;
        public RC_AssetTransferStatus(ucAssetTransferStatus Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            bool vehicles = ucParent.rbVehicle.Checked;
            bool current = ucParent.rbCurrent.Checked;
            DataView dv = (DataView)ucParent.dgAssets.DataSource;
            int countChecked = 0;
            string set = "";

            // verify start and end dates are valid
            if(ucParent.dtpStart.Value > ucParent.dtpEnd.Value )
            {
                TxMessageDialog.Show("Start Date must be before End Date.", "Invalid Date Selection", MessageBoxButtons.OK);
                ucParent.dtpStart.Focus();
                return false;
            }

            // collect the assets included in the report
            foreach (DataRowView rowView in dv)
            {
                // Vehicle codes go in bare, as numbers, while other codes are quoted with any
                // embedded quote doubled; e.g. codes 12 and 40 give "12,40,", and O'B gives
                // "'O''B',".
                if( Convert.ToBoolean(rowView["INCLUDE"]))
                {
                    countChecked ++;
                    // for numbers, don't pass strings in set; for unit codes, pass strings
                    if( vehicles)
                        set += rowView["CODE"].ToString() + ",";
                    else
                        set += "'" + rowView["CODE"].ToString().Replace("'","''") + "',";
                }
            }

            if (countChecked == 0)
            {
                TxMessageDialog.Show("At least one asset must be selected.", "Asset's Current Location", MessageBoxButtons.OK);
                ucParent.dgAssets.Focus();
                return false;
            }

            // Removes the trailing comma that each appended code leaves, so "12,40," becomes
            // "12,40".
            set = set.TrimEnd(',');

            // The current report is built without dates; otherwise the start and end picker values
            // are passed as well.
            if(current == true)
                CurrentReport = new Report_AssetTransferStatus(vehicles, set);
            else
                CurrentReport = new Report_AssetTransferStatus(vehicles, set, ucParent.dtpStart.Value, ucParent.dtpEnd.Value);
            return true;
        }

    }
}
