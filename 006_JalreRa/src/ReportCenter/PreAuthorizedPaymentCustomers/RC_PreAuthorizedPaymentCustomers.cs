/*
 * Validates and builds the printable report for the pre-authorized payment customer list. It reads
 * the DataView already bound to the parent control's grid and the state of its "Include Inactive"
 * checkbox. BuildPrintReport returns false after showing a message when there is nothing to print.
 * Otherwise it sets CurrentReport and returns true.
 */
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using TxObjects.Cryptography;
using TxReport.ReportPreAuthorizedPaymentCustomers;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.PreAuthorizedPaymentCustomers
{
    public class RC_PreAuthorizedPaymentCustomers : ReportBase
    {
        ucPreAuthorizedPaymentCustomers ucParent;

        public RC_PreAuthorizedPaymentCustomers(ucPreAuthorizedPaymentCustomers ucParent)
        {
            this.ucParent = ucParent;
        }

        bool isValid()
        {
            // A grid that was never bound and a bound view with zero rows are both treated as
            // empty, so the report is never built from an empty list.
            if (ucParent.dgPP.DataSource == null || ((DataView)ucParent.dgPP.DataSource).Count == 0)
            {
                TxMessageDialog.Show( "No customers found.","Pre-Authorized Payment Customers");
                return false;
            }

            return true;
        }

        public override bool BuildPrintReport()
        {
            DataView data = (DataView)ucParent.dgPP.DataSource;
            if (isValid())
            {
                // The report gets the same DataView object the grid shows, so sorting it here also
                // re-sorts the on-screen grid.
                data.Sort = "Account";
                Report_PreAuthorizedPaymentCustomers report = new Report_PreAuthorizedPaymentCustomers(data, ucParent.chkInactive.Checked);
                CurrentReport = report;

                return true;
            }

            return false;
        }
    }
}
