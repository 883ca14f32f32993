/*
 * Builds the pending ticket transfer batches report with no parameters; BuildPrintReport always
 * assigns a new Report_PendingTransferBatches and returns true.
 */
using TxInterface;
using JalreRa.ReportCenter.Common;
using TxObjects;

namespace JalreRa.ReportCenter.PendingTicketTransferBatches
{
    internal class RC_PendingTicketTransferBatches : ReportBase
    {
        public ucPendingTicketTransferBatches ucParent;

        public RC_PendingTicketTransferBatches(ucPendingTicketTransferBatches Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            CurrentReport = new TxReport.PendingTicketTransferBatches.Report_PendingTransferBatches();
            return true;
        }
    }
}
