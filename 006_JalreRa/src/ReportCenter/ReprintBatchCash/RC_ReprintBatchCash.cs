/*
 * Builds the batch cash posting report from the batch number typed into the parent control.
 * BuildPrintReport refuses with a warning and returns false while that field is empty.
 */
using System;

namespace JalreRa.ReportCenter.ReprintBatchCash
{
    public class RC_ReprintBatchCash : ReportCenter.Common.ReportBase
    {
        public ucReprintBatchCash ucParent;

        public RC_ReprintBatchCash(ucReprintBatchCash Parent)
            : base()
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            if (ucParent.batch == "")
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Please enter a batch number.", "Warning");
                return false;
            }
            else
            {
                // The text box is masked to a non-negative integer of at most nine digits, so its
                // text fits in an Int32.
                int intBatch = Convert.ToInt32(ucParent.batch);
                CurrentReport = new TxReport.ReportBatchPostCash.Report_BatchPostCash(intBatch);
                
                return true;
            }
        }
    }
}
