/*
 * Checks the user's rights and the inputs on the ucARRanking control, works out a report type and
 * a day count from the chosen radio button, and then builds the collection ranking report from
 * those values. BuildPrintReport shows a message and returns false when a check fails. It returns
 * true only after CurrentReport is set, so the caller should print only on true. All values are
 * read from public controls and tables of the parent control passed to the constructor.
 */
using System;
using System.Linq;

using TxReport;
using MelveZo;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ARRanking
{
    public class RC_ARRanking : JalreRa.ReportCenter.Common.ReportBase
    {
        public ucARRanking ucParent;

        public RC_ARRanking(ucARRanking Parent) { ucParent = Parent; }

        public override bool BuildPrintReport()
        {
            // Users without pricing display rights are stopped before any input is read.
            if (!User.bDisplayPricing)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Account Receivable Ranking Report");
                return false;
            }

            int intDays = 0;
            // The days box is read only when neither All Customers nor Over Credit is chosen. A
            // non-numeric entry leaves intDays at 0, because TryParse writes 0 on failure.
            if ((ucParent.radAllCustomers.Checked == false) && (ucParent.radOverCredit.Checked == false) && (ucParent.txtOverDays.Text.Trim().Equals("") == false))
                int.TryParse(ucParent.txtOverDays.Text, out intDays);

            int intReportType = 1; //All customers

            // Over Credit gives type 3 with days -1, and Aging Range gives type 4 with days 0.
            // Otherwise the type stays 1 unless the days came out positive.
            if (ucParent.radOverCredit.Checked) //Over credit limit
            {
                intDays = -1;
                intReportType = 3;
            }
            else if (ucParent.radAgingRange.Checked) //Aging Range
            {
                intDays = 0;
                intReportType = 4;
            }

            // This runs after the branches above set days to -1 or 0, so types 3 and 4 are never
            // turned into 2. For example, 30 in the days box with neither Over Credit nor Aging
            // Range chosen gives type 2 and 30 days, while 0 keeps type 1.
            if (intDays > 0)
                intReportType = 2; //Over due

            //Selected customer types
            bool blIncludeBlank = false;
            string strCustTypes = _CurrentSelectedArray(ucParent.dtService, 4, ref blIncludeBlank);

            if (strCustTypes.Trim().Length == 0)
            {
                TxMessageDialog.Show("At least one customer type must be selected to run report", "Report");
                return false;
            }

            //Collection Agents
            bool blAgentIncludeBlank = false;
            string strAgents = "";

            //If no rows on collection agents means don't contain any agent in customer. So don't need get custom selected agents
            if (ucParent.dtCollectionAgents.Rows.Count > 0)
            {
                strAgents = _CurrentSelectedArray(ucParent.dtCollectionAgents, 3, ref blAgentIncludeBlank); //Collection agent field is at 4th column
                
                //If Customer has Collection Agent but don't select any agents
                if (strAgents.Trim().Length == 0)
                {
                    TxMessageDialog.Show("At least one Collection Agent must be selected to run report", "Report");
                    return false;
                }
            }

            //Amount "From" must not be greater than "To"
            if (intReportType == 4)
                if (Convert.ToDecimal(ucParent.txtAmountFrom.UnMaskedText) >
                    Convert.ToDecimal(ucParent.txtAmountTo.UnMaskedText))
                {
                    TxMessageDialog.Show("'Amount From' must be less than 'Amount To'.", "Report");
                    return false;
                }

            //Max Number To Print
            int intMaxNumToPrint = 999999;
            // A blank or non-numeric entry falls back to 999999.
            try { intMaxNumToPrint = int.Parse(ucParent.txtMaxNumToPrint.Text); }
            catch (Exception) { intMaxNumToPrint = 999999; }

            //Sort by Aging Balance desc
            bool blSort = ucParent.chkSort.Checked;

            // SelectedValue is cast straight to int, so the sales rep combo must hold a selected
            // value here.
            int intSalesRepID = (int)ucParent.cmbSalesRep.SelectedValue;
            string strSalesRepName = ucParent.cmbSalesRep.Text;

            CurrentReport =
                new TxReport.ReportCollectionRanking.Report_CollectionRanking(
                    ucParent.dtAgedDate.Value,
                    intReportType,
                    intDays,
                    strCustTypes,
                    strAgents,
                    intSalesRepID,
                    strSalesRepName,
                    intMaxNumToPrint,
                    blIncludeBlank,
                    blAgentIncludeBlank,
                    blSort,
                    ucParent.cmbAgingDays1.SelectedIndex,  //Age Balance Range
                    Convert.ToDecimal(ucParent.txtAmountFrom.UnMaskedText), //Amount from
                    Convert.ToDecimal(ucParent.txtAmountTo.UnMaskedText) //Amount To
                     );

            return true;
        }
    }
}
