/*
 * Checks that the user may run the aged trial balance and that no inquiry is in progress for this
 * terminal, then has the owning control build the report. BuildPrintReport returns false after
 * showing a message if either check fails, and otherwise reports whether a report was produced.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Web.UI;

using TxReport;
using TxObjects;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;


namespace JalreRa.ReportCenter.AgedTrialBalance
{
    public class RC_AgedTrialBalance : ReportBase
    {

        public ucAgedTrialBalance ucParent;

        public RC_AgedTrialBalance(ucAgedTrialBalance Parent)
        {
            this.ucParent = Parent;
        }



        public override bool BuildPrintReport()
        {
            if (!User.bDisplayPricing)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Aged Trial Balance");
                return false;
            }

            // The check uses the Inquiry program lock for this terminal's ID, so billing on
            // another terminal does not block the report.
            TxPrgmRecLocks lock1 = new TxPrgmRecLocks(TxPrgmRecLocks.ProgramLock.Inquiry, User.sTerminalID);
            if (lock1.CheckLock())
            {
                TxMessageDialog.Show("A customer billing/inquiry is already in progress for this terminal! \n Please wait until it is completed to run the report.", "Security", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // CurrentReport is assigned even when null, so a failed build also clears any earlier
            // report before false is returned.
            CurrentReport = ucParent.CreateCReport();
            if (CurrentReport != null)
                return true;

            return false;
        }



    }
}
