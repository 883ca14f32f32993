/*
 * Checks the options on a ucCustomerStatement control and, if all are valid, builds a
 * Report_CustStatement from them. BuildPrintReport first requires the user's display-pricing
 * permission and then calls BuildReport. BuildReport validates the customer range or current cell,
 * the over days, the service types, the selected customers, the collection agents and the
 * suspension reasons, in that order. Each failed check shows a message and returns false before
 * the report is created. The parent control and the e-mail flag are set once in the constructor
 * and read on every build.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using TxReport.ReportBase;
using TxReport.ReportCustomerStatement;
using JalreRa.ReportCenter.Common;
using System.Linq;

namespace JalreRa.ReportCenter.CustomerStatement
{
    /// <summary>
    /// Display the Customer Statement Report
    /// </summary>
    public class RC_CustomerStatement : ReportBase
    {

        /// <summary>
        /// Passed unchanged to the report constructor as its e-mail flag.
        /// </summary>
        bool _bIncludeEmail;

        public ucCustomerStatement ucParent;


        #region Constructors
        //Cons
        public RC_CustomerStatement(ucCustomerStatement Parent, bool bIncludeEmail)
        {
            ucParent = Parent;
            _bIncludeEmail = bIncludeEmail;
        }

        // The Report Center creates its reports from the options control alone; like the invoice
        // print, its statements keep the customers who take them by e-mail.
        public RC_CustomerStatement(ucCustomerStatement Parent) : this(Parent, true)
        {
        }

        #endregion


        /// <summary>
        /// Build Print Report
        /// </summary>
        /// <returns></returns>
        public override bool BuildPrintReport()
        {
            // This permission is checked before any option, so a user without pricing sees only
            // this message.
            if (!User.bDisplayPricing)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Display pricing is required.", "Security", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return BuildReport(ref CurrentReport);
        }

        /// <summary>
        /// Build Report
        /// </summary>
        /// <param name="CurrentReport"></param>
        /// <returns></returns>
        public bool BuildReport(ref TxReport.ReportBase.TxReport CurrentReport)
        {
            bool bHasErr = false;

            // In account-over mode, checkCust checks the customer range; in any other mode
            // CurrentCellChanged(true) must return true. Either failure stops the build before any
            // option is read.
            if (this.ucParent.radAccountOver.Checked)
            {
                if (!checkCust())
                {
                    bHasErr = true;
                }
            }
            else if (!this.ucParent.CurrentCellChanged(true))
            {
                bHasErr = true;
            }

            if (bHasErr)
            {
                return false;
            }

            DateTime StatementDate = this.ucParent.dtStatementDate.Value;
            int Over = 0;

            if (!this.ucParent.txtOverDays.Text.Trim().Equals(""))
            {
                // Blank text leaves Over at 0; text that is not a whole number within the int range
                // is rejected with a message.
                if (!int.TryParse(this.ucParent.txtOverDays.Text, out Over))
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Over days must be a whole number.", "Print Statement");
                    return false;
                }
            }

            int FirstAccountCustomer = 0;
            int LastAccountCustomer = 0;

            // Both numbers stay 0 unless account-over mode is chosen, so the range is passed as 0
            // to 0 in other modes.
            if (this.ucParent.radAccountOver.Checked)
            {
                FirstAccountCustomer = (int)this.ucParent.udFirstCustomer.Value;
                LastAccountCustomer = (int)this.ucParent.udLastCustomer.Value;
            }





            //All Service Code is selected or unselected
            string service_type = _CurrentSelectedArray(this.ucParent.dtService, 3);

            // A blank or whitespace-only result from _CurrentSelectedArray is taken to mean that
            // no service type is ticked.
            if (service_type.Trim().Length == 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one customer type must be selected to run report",
                    "Report");
                return false;
            }

            ArrayList Selected = null;
            // Selected stays null unless customer/site mode is chosen, so in other modes the
            // report receives null instead of a list.
            if (this.ucParent.radCustSite.Checked)
            {
                Selected = BuildList(ucParent.dvSelectCustomers);
                if (Selected.Count == 0)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Please select customer first!", "Print Statement");
                    return false;
                }

            }

            //collection_agent_code
            string[] collection_agent_code = ((DataView)this.ucParent.dgCollectionAgents.DataSource)
                    .Cast<DataRowView>().Where(row => (bool)row["CD52_USED"])
                    .Select(row => row["CD52_CODE"].ToString()).ToArray();

            if (collection_agent_code.Length < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one collection agent must be selected to run report",
                    "Report");
                return false;
            }

            // When every agent is ticked, the list is emptied, so an empty array stands for all
            // agents. For example, 5 ticked of 5 gives no codes, while 4 ticked of 5 gives those
            // four codes. No ticks at all were already rejected above, so an empty array cannot
            // also mean none.
            if (collection_agent_code.Length == ((DataView)this.ucParent.dgCollectionAgents.DataSource).Count)
            {
                collection_agent_code = new string[0];
            }




            //suspend_reason_code
            string[] suspend_reason_code = ((DataView)this.ucParent.dgSuspendReasons.DataSource)
                    .Cast<DataRowView>().Where(row => (bool)row["CD03_USED"])
                    .Select(row => row["CD03_CODE"].ToString()).ToArray();

            if (suspend_reason_code.Length < 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("At least one suspension reason must be selected to run report",
                    "Report");
                return false;
            }

            // The same rule applies here: all reasons ticked are passed as an empty array.
            if (suspend_reason_code.Length == ((DataView)this.ucParent.dgSuspendReasons.DataSource).Count)
            {
                suspend_reason_code = new string[0];
            }

            // A blank balance is written back to the control as "0.00", so the user sees it
            // afterwards and the report always receives a value.
            if (this.ucParent.txtBalanceOver.UnMaskedText == "")
                this.ucParent.txtBalanceOver.UnMaskedText = "0.00";

            // The report is assigned only after every check has passed, so any earlier false
            // return leaves the caller's report unchanged.
            CurrentReport = new Report_CustStatement
                (StatementDate, ucParent.radAccountOver.Checked, Over,
                FirstAccountCustomer, LastAccountCustomer,
                this.ucParent.radCommercial.Checked,
                this.ucParent.chkOneStatementPerCust.Checked, this.ucParent.chkOnlyClosedAccount.Checked,
                this.ucParent.chkAccount30Days.Checked, service_type, Selected,
                this.ucParent.radNumeric.Checked, _bIncludeEmail,
                this.ucParent.txtBalanceOver.UnMaskedText, collection_agent_code, suspend_reason_code);
            return true;
        }


        /// <summary>
        /// Get Selected Customer and Site
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public ArrayList BuildList(System.Data.DataView dv)
        {
            // Each row with a non-blank first column adds one "customer,site" string. The site is
            // the second column only when the company type starts with "1" and that column is not
            // blank; otherwise it is "0". For example, row ("1234","7") gives "1234,7" for company
            // type "1…" and "1234,0" for company type "2…". Rows with a blank first column are
            // skipped.
            ArrayList Selected = new ArrayList();
            foreach (DataRowView rv in dv)
            {
                if (!rv[0].ToString().Trim().Equals(""))
                {
                    String siteno = "0";
                    if (User.sCompanyType.Substring(0, 1) == "1" && !rv[1].ToString().Trim().Equals(""))
                    {
                        siteno = rv[1].ToString();
                    }

                    string record = rv[0].ToString() + "," + siteno;
                    Selected.Add(record);
                }
            }

            return Selected;

        }

        /// <summary>
        /// Customer Check
        /// </summary>
        /// <returns></returns>
        private bool checkCust()
        {
            // Only a first number greater than the last fails; equal numbers pass. On failure,
            // focus moves to the last-customer box so it can be corrected.
            if (this.ucParent.udFirstCustomer.Value > this.ucParent.udLastCustomer.Value)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("First Customer Number must be less than Last Customer Number!",
                    "Print Statement");
                this.ucParent.udLastCustomer.Focus();
                return false;
            }
            return true;
        }


    }
}
