/*
 * Builds the disposal ticket listing through the parent control. BuildPrintReport succeeds only
 * when CreateCReport returns a non-null report.
 */
using JalreRa.ReportCenter.Common;
using TxObjects;

namespace JalreRa.ReportCenter.DisposalTicketListing
{
    public class RC_DisposalTicketListing : ReportBase
    {
        public ucDisposalTicketListing ucParent;

        public RC_DisposalTicketListing(ucDisposalTicketListing Parent)
        {
            ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            CurrentReport = ucParent.CreateCReport();
            if (CurrentReport != null)
                return true;
            return false;
        }
    }
}
