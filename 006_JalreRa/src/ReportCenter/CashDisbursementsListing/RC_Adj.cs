/*
 * Builds the adjustment listing report from the options on a ucCashDisburseListing panel.
 * BuildPrintReport first checks the user's pricing right. It then checks, in order, that a
 * customer type, an adjustment type and, for Weigh_iT, a facility are selected; any failed check
 * shows a message and returns false. The radio buttons become a customer option, a grouping flag
 * and a sort flag, and a Report_ARRebateAdjustJournal is stored in CurrentReport before it returns
 * true.
 */
using System;
using MelveZo;
using MelveZo.MessageDialogs;
namespace JalreRa.ReportCenter.CashDisbursementsListing
{
    public class RC_Adj : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucCashDisburseListing ucParent;

        /// <summary>
        /// The panel must be non-null, because every option is read from it when BuildPrintReport
        /// runs.
        /// </summary>
        public RC_Adj(ucCashDisburseListing Parent) { ucParent = Parent; }

        public override bool BuildPrintReport()
        {
            // Checked before any option is read, so users without pricing rights never reach the
            // validation messages.
            if (User.bDisplayPricing != true)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Adjustment Listing");
                return false;
            }
            DateTime dtStartDate = ucParent.dtStartDate.Value;
            DateTime dtEndDate = ucParent.dtEndDate.Value;

            bool bBusiness = false;
            int icBusiLen = 0;
            string szBusiCode = "";
            // The three ref values are filled by the call and passed straight to the report. An
            // all-whitespace result counts as no customer type selected.
            string szSelectedCode = _CurrentSelectedArray(ucParent.dtBusiCode, 3, ref bBusiness, ref szBusiCode, ref icBusiLen);
            if (szSelectedCode.Trim().Length == 0)
            {
                TxMessageDialog.Show("At least one Customer Type must be selected to run report", "Adjustment Listing");
                return false;
            }

            bool bAdjust=false;
			int iaAdjustLen=0;
            string szAdjust="";
            // The adjustment types come from the table behind _dvCD02. Here the result is tested
            // for length without trimming.
            string sz_strAdustments = _CurrentSelectedArray(ucParent._dvCD02.Table, 3, ref bAdjust, ref szAdjust, ref iaAdjustLen);
            if (sz_strAdustments.Length == 0)
            {
                TxMessageDialog.Show("At least one Adjustment Type must be selected to run report", "Adjustment Listing");
                return false;
            }

            // 0 means all customers and 1 means a range. If neither button is checked the value
            // stays 0, and the first and last customer values are passed either way.
            int iCustOption = 0;
            if (ucParent.radAllCustomers.Checked == true)
            {
                iCustOption = 0;
            }
            else if (ucParent.radCustRange.Checked == true)
            {
                iCustOption = 1;
            }

            // Summary gives bGrouped false; Detail leaves it true.
            bool bGrouped = true;
            if (ucParent.radSummary.Checked == true)
            {
                bGrouped = false;
            }

            bool bCustomerSort = true;
            if (ucParent.radDateSort.Checked == true)
            {
                bCustomerSort = false;
            }

            string sFacility = "";
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                // Builds a quoted list with single quotes doubled. For example, checked codes A
                // and O'B give "'A','O''B',". The made-up row contributes "''".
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
                // Drops the trailing comma, so the example becomes "'A','O''B'".
                sFacility = sFacility.Substring(0, sFacility.Length - 1);
            }
            else if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                TxMessageDialog.Show("At least one Facility must be selected to run report", "Adjustment Listing");
                return false;
            }

            #region reporting
            // Only the Weigh_iT call uses the overload that takes the facility list.
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                CurrentReport = new TxReport.ReportARRebateAdjutJournal.Report_ARRebateAdjustJournal(
                                                iCustOption, (int)ucParent.udFirstCustomer.Value,
                                                (int)ucParent.udLastCustomer.Value, dtStartDate, dtEndDate,
                                                szSelectedCode, bGrouped, bBusiness, szBusiCode, icBusiLen,
                                                bCustomerSort, sz_strAdustments, bAdjust,
                                                szAdjust, iaAdjustLen, sFacility);
            }
            else
            {
                CurrentReport = new TxReport.ReportARRebateAdjutJournal.Report_ARRebateAdjustJournal(
                                                iCustOption, (int)ucParent.udFirstCustomer.Value,
                                                (int)ucParent.udLastCustomer.Value, dtStartDate, dtEndDate,
                                                szSelectedCode, bGrouped, bBusiness, szBusiCode, icBusiLen,
                                                bCustomerSort, sz_strAdustments, bAdjust,
                                                szAdjust, iaAdjustLen);
            }
            #endregion

            return true;
        }

    }
}
