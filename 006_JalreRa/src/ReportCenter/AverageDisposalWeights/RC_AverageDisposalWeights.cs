/*
 * Checks the date, customer, activity and service-type choices made on the parent control, and
 * builds the Average Disposal Weights report from them. BuildPrintReport shows a message and
 * returns false at the first bad input, so CurrentReport is only set when every check passes.
 * Checked activity codes and service types are gathered into lists, along with flags saying
 * whether every row was checked.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxReport.ReportAverageDisposalWeights;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.AverageDisposalWeights
{
    class RC_AverageDisposalWeights : ReportBase
    {
        /// <summary>
        /// Parent control whose dates, customer range, grids, options and combo boxes are read by
        /// BuildPrintReport.
        /// </summary>
        public ucAverageDisposalWeights ucParent;

        public RC_AverageDisposalWeights(ucAverageDisposalWeights Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // Check the Date Range
            DateTime dtStartDate = ucParent.dtStartDate.Value.Date;
            // Taking .Date drops the time of day, so a start of 9:00 and an end of 8:00 on the
            // same day both become midnight and pass the check.
            DateTime dtEndDate = ucParent.dtEndDate.Value.Date;

            if (dtStartDate > dtEndDate)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }

            // Check Customers
            int iCustomerFrom = (int)ucParent.udCustomerFrom.Value;
            int iCustomerTo = (int)ucParent.udCustomerTo.Value;

            // Equal values are allowed, so From 5 and To 5 selects a single customer.
            if (iCustomerFrom > iCustomerTo)
            {
                TxMessageDialog.Show("Start Customer cannot be greater than End Customer", "Invalid Customer Range", MessageBoxButtons.OK);
                return false;
            }

            bool radSummary = ucParent.radSummary.Checked;

            // Get All the Activities selected
            ArrayList arySelectedActivityCodes = new ArrayList();
            ArrayList arySelectedServiceTypes = new ArrayList();

            // Check the Activities.
            bool bActivityCodeUsed = false;
            // Stays true only if every activity row is checked, so the report can tell "all
            // activities" apart from a partial list.
            bool actAll = true;
            foreach (DataRow dr in ucParent.dtActivityCodes.Rows)
            {
                if ((bool)dr["cm12_used"])
                {
                    arySelectedActivityCodes.Add(dr["cm12_code"].ToString());
                    bActivityCodeUsed = true;
                }
                else
                {
                    actAll = false;
                }
            }

            // Also hit when the activity table has no rows, because the flag is only set inside
            // the loop.
            if (!bActivityCodeUsed)
            {
                TxMessageDialog.Show("No activities selected.", "Average Disposal Weights");
                return false;
            }

            // Check the Service Type
            bool bServiceTypeUsed = false;
            // Same pattern as the activities: serAll is cleared by any unchecked service-type row.
            bool serAll = true;
            foreach (DataRow dsty in ucParent.dtServiceTypes.Rows)
            {
                if ((bool)dsty["cd05_used"])
                {
                    arySelectedServiceTypes.Add(dsty["cd05_code"].ToString());
                    bServiceTypeUsed = true;
                }
                else
                {
                    serAll = false;
                }
            }

            if (!bServiceTypeUsed)
            {
                TxMessageDialog.Show("No service types selected.", "Average Disposal Weights");
                return false;
            }
            // Check the weight
            string sWeightCode = ucParent.cmbWeightUnits.SelectedValue.ToString();

            // Set Report Header
            CurrentReport = new Report_AverageDisposalWeights(
                dtStartDate, dtEndDate, iCustomerFrom, iCustomerTo,
                radSummary, actAll, serAll, arySelectedActivityCodes, arySelectedServiceTypes,
                sWeightCode, ucParent.cmbSortBy.Text);

            // Success means CurrentReport now holds the new report object.
            return true;
        }
    }
}
