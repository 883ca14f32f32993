/*
 * Validates the date range and part selection held by its ucPartTrending control and, when both
 * pass, builds the part-trending report into CurrentReport. The return value tells the caller
 * whether a report is ready.
 */
using System;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PartTrending
{
    public class RC_PartTrending : ReportCenter.Common.ReportBase
    {
        public ucPartTrending ucParent;

        public RC_PartTrending(ucPartTrending Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // Equal dates are refused as well, so no report is built while both pickers still hold
            // the same value, as they do right after load.
            if (ucParent.StartDate >= ucParent.EndDate)
            {
                TxMessageDialog.Show("Start Date must be less than End Date.", "Invalid Date Selection");
                return false;
            }

            if (ucParent.SelectedParts.Count == 0)
            {
                TxMessageDialog.Show("At least one part must be selected.", "Invalid Part Selection");
                return false;
            }

            try
            {
                CurrentReport = new TxReport.ReportPartTrending.Report_PartTrending(ucParent.StartDate, ucParent.EndDate, ucParent.SelectedParts);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
