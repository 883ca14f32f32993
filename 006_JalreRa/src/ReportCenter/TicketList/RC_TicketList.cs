/*
 * Checks the ticket list options entered on its parent panel and, if they are valid, creates the
 * ticket list report from them.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using JalreRa.ReportCenter.Common;
using MelveZo;
using TxReport;
using TxReport.ReportTicketList;
using MelveZo.MessageDialogs;

#endregion Using Directives

namespace JalreRa.ReportCenter.TicketList
{
    public class RC_TicketList : ReportBase
    {
        #region Public member variables

        #endregion Public member variables
        public ucTicketList ucParent = null;

        public RC_TicketList(ucTicketList Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Each failed check shows a warning and returns false, and most also move focus to the
        /// field at fault. The checks run in order: dates first, then whether both ticket bounds
        /// parse, then the range.
        /// </summary>
        public override bool BuildPrintReport()
        {
            // Run some validations
            if (ucParent.dtStartDate.Value > ucParent.dtEndDate.Value)
            {
                TxMessageDialog.Show("End Date cannot precede the Start Date ", "Warning");
                ucParent.dtEndDate.Focus();
                return false;
            }
            // Both bounds must parse as long, so empty or non-numeric text is rejected. For
            // example, From "120" and To "95" both parse, but 120 > 95 fails the range check. The
            // report still receives the unmasked text, not the parsed numbers.
            long ticketFrom, ticketTo;
            if (!long.TryParse(ucParent.txtTicketFrom.UnMaskedText, out ticketFrom) || !long.TryParse(ucParent.txtTicketTo.UnMaskedText, out ticketTo))
            {
                TxMessageDialog.Show("'Ticket From' and 'Ticket To' must be numbers ", "Warning");
                return false;
            }
            if (ticketFrom > ticketTo)
            {
                TxMessageDialog.Show("'Ticket To' cannot precede the 'Ticket From' value ", "Warning");
                ucParent.txtTicketTo.Focus();
                ucParent.txtTicketTo.SelectAll();
                return false;
            }

            // Build the report
            CurrentReport = new Report_TicketList(ucParent.dtStartDate.Value, ucParent.dtEndDate.Value, ucParent.txtTicketFrom.UnMaskedText, ucParent.txtTicketTo.UnMaskedText, ucParent.facility, ucParent.chkVoidTickets.Checked);
            // Returns true once a report object has been assigned to CurrentReport.
            if (CurrentReport != null)
            {
                return true;
            }
            return false;
        }
    }
}
