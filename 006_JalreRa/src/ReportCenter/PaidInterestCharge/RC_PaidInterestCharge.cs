/*
 * Builds the paid interest charges report after three checks, each of which shows a message and
 * returns false when it fails. The first check is the user's pricing permission. The other two
 * require both a miscellaneous transaction code and an A/R adjustment code to be selected. The
 * report receives the payment date range and, for each code, its value plus a "value - text"
 * label.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

using TxInterface;

using TxReport.ReportPaidInterestCharges;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.PaidInterestCharge
{
    public class RC_PaidInterestCharge : ReportBase
    {
        public ucPaidInterestCharge ucParent = null;
        public RC_PaidInterestCharge(ucPaidInterestCharge Parent)
		{
            ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
            // The permission check runs before the field checks, so a user without pricing access
            // sees only this message.
            if (!User.bDisplayPricing)
            {
                TxMessageDialog.Show("You do not have access to display pricing!", "Paid Interest Charges Report");
                return false;
            }

            // SelectedValue is null when nothing is selected in the combo.
            if (ucParent.cmbMiscTransCode.SelectedValue == null)
            {
                TxMessageDialog.Show("Miscellaneous Transaction Code is required!", "Paid Interest Charges Report");
                return false;
            }

            if (ucParent.cmbARAdjustCode.SelectedValue == null)
            {
                TxMessageDialog.Show("A/R Adjustment Code is required!", "Paid Interest Charges Report");
                return false;
            }

            // Any exception while constructing the report is swallowed and returns false with no
            // message. CurrentReport then keeps whatever value it had before.
            try
            {
                // Each code is passed twice: first as its raw value, then as a label. For example,
                // value INT with text Interest becomes "INT - Interest".
                CurrentReport = new Report_PaidInterestCharges(	ucParent.dtPaymentFrom.Value, 
                                                                ucParent.dtPaymentTo.Value, 
                                                                ucParent.cmbMiscTransCode.SelectedValue.ToString(), ucParent.cmbMiscTransCode.SelectedValue.ToString() + " - " + ucParent.cmbMiscTransCode.Text.ToString(),
                                                                ucParent.cmbARAdjustCode.SelectedValue.ToString(), ucParent.cmbARAdjustCode.SelectedValue.ToString() + " - " + ucParent.cmbARAdjustCode.Text.ToString());
            }
            catch (Exception)
            {
                return false;
            }

			return true;
		}
    }
}
