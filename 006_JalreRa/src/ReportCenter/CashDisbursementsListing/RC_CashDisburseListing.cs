/*
 * Builds the cash listing report from the options on a ucCashDisburseListing panel.
 * BuildPrintReport checks the pricing right and then requires at least one selected user, customer
 * type, payment type and, for Weigh_iT, facility; any failure shows a message and returns false.
 * Selected users and facilities become quoted, comma-ready code lists. Radio buttons and
 * checkboxes become flags passed to Report_CashDisbursementJournal, which is stored in
 * CurrentReport before it returns true.
 */
using System;
using System.Data;
using System.Linq;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.CashDisbursementsListing
{
    public class RC_CashDisburseListing : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucCashDisburseListing ucParent;

        /// <summary>
        /// The panel must be non-null; its controls and views are read on every BuildPrintReport
        /// call.
        /// </summary>
        public RC_CashDisburseListing(ucCashDisburseListing Parent) { ucParent = Parent; }

        public override bool BuildPrintReport()
        {
            if (User.bDisplayPricing != true)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Cash Listing");
                return false;
            }
            DateTime dtStartDate = ucParent.dtStartDate.Value;
            DateTime dtEndDate = ucParent.dtEndDate.Value;

            bool bBusiness = false, bPayments = false;
            int icBusiLen = 0, icPayLen = 0;
            string szBusiCode = "", szPayments = "";
            // USER_SELECTED is read with Convert.ToBoolean on every row of the table behind
            // DvUser, so a row filter on the view does not affect this check.
            if (!ucParent.DvUser.Table.AsEnumerable().Any(datarow => Convert.ToBoolean(datarow["USER_SELECTED"])))
            {
                TxMessageDialog.Show("At least one User must be selected to run report", "Cash Listing");
                return false;
            }

            // The three business ref values are filled by the call. A result that is blank after
            // trimming means no customer type is selected.
            string szSelectedCode = _CurrentSelectedArray(ucParent.dtBusiCode, 3, ref bBusiness, ref szBusiCode, ref icBusiLen);
            if (szSelectedCode.Trim().Length == 0)
            {
                TxMessageDialog.Show("At least one Customer Type must be selected to run report", "Cash Listing");
                return false;
            }

            // Payment types come from _dvCD02's table, and the three payment ref values are filled
            // the same way.
            string szPayType = _CurrentSelectedArray(ucParent._dvCD02.Table, 3, ref bPayments, ref szPayments, ref icPayLen);
            if (szPayType.Length == 0)
            {
                TxMessageDialog.Show("At least one Payment Type must be selected to run report", "Cash Listing");
                return false;
            }

            int iCustOption = 0;
            // 0 means all customers and 1 means a range. It stays 0 if neither button is checked.
            if (ucParent.radAllCustomers.Checked == true) { iCustOption = 0; }
            else if (ucParent.radCustRange.Checked == true) { iCustOption = 1; }

            bool bGrouped = true;
            if (ucParent.radSummary.Checked == true) { bGrouped = false; }

            bool bCustomerSort = true;
            if (ucParent.radDateSort.Checked == true) { bCustomerSort = false; }

            // Quotes each selected USER_CODE with single quotes doubled. For example, users AB and
            // O'N give { "'AB'", "'O''N'" }.
            string[] szaUser = ucParent.DvUser.Table.AsEnumerable().Where(datarow => Convert.ToBoolean(datarow["USER_SELECTED"])).Select(field => "'" + field["USER_CODE"].ToString().Replace("'", "''") + "'").ToArray();
            // When every user row is selected, the array becomes null, so null stands for all
            // users. For example, 3 of 3 selected gives null, and 2 of 3 keeps the array.
            if (szaUser.Length == ucParent.DvUser.Table.Rows.Count) { szaUser = null; }

            string sFacility = "";
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                // Builds the facility list the same way as the adjustment listing. Checked codes X
                // and Y give "'X','Y',".
                foreach (System.Data.DataRowView drv in ucParent.dvFacility)
                {
                    if ((bool)drv["INCLUDE"] == true)
                    {
                        sFacility += "'" + drv["LM01_DSTE"].ToString().Replace("'", "''") + "',";
                    }
                }
            }
            if (sFacility.Length > 0)
            {
                // Removes the trailing comma, giving "'X','Y'".
                sFacility = sFacility.Substring(0, sFacility.Length - 1);
            }
            else if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                TxMessageDialog.Show("At least one Facility must be selected to run report", "Cash Listing");
                return false;
            }

            #region reporting
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                // The freight and miscellaneous-cash checkboxes are passed as flags. Only this
                // overload takes the facility list.
                CurrentReport = new TxReport.ReportCashDisbursementJournal.Report_CashDisbursementJournal(
                        iCustOption, (int)ucParent.udFirstCustomer.Value,
                        (int)ucParent.udLastCustomer.Value, dtStartDate, dtEndDate,
                        szSelectedCode, bGrouped, bBusiness, szBusiCode, icBusiLen,
                        bCustomerSort, ucParent.chkFreights.Checked, szPayType, szaUser, bPayments,
                        szPayments, icPayLen, ucParent.chkMiscCash.Checked, sFacility);
            }
            else
            {
                CurrentReport = new TxReport.ReportCashDisbursementJournal.Report_CashDisbursementJournal(
                        iCustOption, (int)ucParent.udFirstCustomer.Value,
                        (int)ucParent.udLastCustomer.Value, dtStartDate, dtEndDate,
                        szSelectedCode, bGrouped, bBusiness, szBusiCode, icBusiLen,
                        bCustomerSort, ucParent.chkFreights.Checked, szPayType, szaUser, bPayments,
                        szPayments, icPayLen, ucParent.chkMiscCash.Checked);
            }
            #endregion

            return true;
        }

    }
}
