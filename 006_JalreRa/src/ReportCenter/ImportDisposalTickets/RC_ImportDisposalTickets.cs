/*
 * Builds the Import Disposal Tickets report for the batch currently selected in the parent
 * control's batch grid.
 */
using System.Data;
using System.Windows.Forms;
using TxReport.ReportImportDisposalTickets;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;
using TxInterface;

namespace JalreRa.ReportCenter.ImportDisposalTickets
{
    public class RC_ImportDisposalTickets: ReportBase
    {
        public ucImportDisposalTickets ucParent;
        public RC_ImportDisposalTickets(ucImportDisposalTickets Parent) 
		{
            ucParent = Parent;
		}
        public override bool BuildPrintReport()
        {
            DataView dv = (DataView) ucParent.dgBatch.DataSource;
            // Needs a non-empty view and a selected row; it passes that row's IT01_BATCHNUM, cast
            // to int, to the report, and otherwise shows a message and returns false.
            if (dv.Count > 0 && ucParent.dgBatch.CurrentRowIndex > -1)
            {
                CurrentReport = new Report_ImportDisposalTickets((int)dv[ucParent.dgBatch.CurrentRowIndex]["IT01_BATCHNUM"]);
                return true;
            }
            else
            {
                TxMessageDialog.Show("Please select a batch to view the report.", "IMport Disposal Ticket Log");
                return false;
            }
        }
    }
}
