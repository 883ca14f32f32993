/*
 * Gates the check register report on the user's pricing right. BuildPrintReport shows a message
 * and returns false without that right, otherwise it creates the report object. After printing,
 * PostPrint checks the right again and, if the user answers Yes, deletes every row of mp12 and
 * resets the parent control's total.
 */
using JalreRa.ReportCenter.Common;
using TxReport;
using TxReport.ReportCheckRegister;
using System.Windows.Forms;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.CheckRegister
{
    // Customer Check Report Object
    public class RC_CheckRegister : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucCheckRegister ucParent;

        public RC_CheckRegister(ucCheckRegister Parent)
        {
            this.ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            if (!MelveZo.User.bDisplayPricing)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Check Register");
                return false;
            }
            this.CurrentReport = new Report_CheckRegister();
            return true;
        }

        public override void PostPrint()
        {
            if (MelveZo.User.bDisplayPricing)
            {
                if (MelveZo.MessageDialogs.TxMessageDialog.Show("Do you want to clear the Check Register?", "Check Register", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Clearing removes all rows of mp12, the table whose mp12_amnt sum fills the
                    // total field, so the field is set to 0 to match the emptied table.
                    string SQL = "delete from mp12";
                    _m_dbCompany.ExcuteSqlNonQuery(SQL);
                    ucParent.txtCheckRegisterTotal.UnMaskedText = "0";
                }
            }
        }
    }
}
