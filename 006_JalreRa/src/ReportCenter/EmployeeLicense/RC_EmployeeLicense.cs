/*
 * Checks the date range and staff options on the parent license renewal control, then builds the
 * renewal listing report into CurrentReport. If a check fails, it shows a warning, moves focus to
 * the offending control and returns false so nothing is printed.
 */
namespace JalreRa.ReportCenter.EmployeeLicense
{
    using JalreRa.ReportCenter.Common;
    using MelveZo.MessageDialogs;
    using TxReport.ReportEmployeeLicenseRenewal;

    /// <summary>
    /// ReportCenter
    /// Report - Employee License Renewal Listing
    /// </summary>
    public class RC_EmployeeLicense : ReportBase
    {
        private ucEmployeeLicense _ucParent;

        public RC_EmployeeLicense(ucEmployeeLicense Parent)
        {
            this._ucParent = Parent;
        }

        public override bool BuildPrintReport()
        {
            // An end date equal to the start date is accepted; only an earlier end date fails.
            if ((this._ucParent.dtEndDate.Value < this._ucParent.dtStartDate.Value))
            {
                TxMessageDialog.Show("Date range is not valid", "Employee License Renewal Listing");
                this._ucParent.dtEndDate.Focus();
                return false;
            }
            else if ((!this._ucParent.chkMStaff.Checked && !this._ucParent.chkNMStaff.Checked))
            {
                TxMessageDialog.Show("At least one option needs to be selected", "Employee License Renewal Listing");
                this._ucParent.chkMStaff.Focus();
                return false;
            }


            // Both staff flags and the inactive flag are passed straight through from the
            // checkboxes.
            this.CurrentReport = new Report_EmployeeLicenseRenewal(
                this._ucParent.dtStartDate.Value
                , this._ucParent.dtEndDate.Value
                , this._ucParent.chkMStaff.Checked
                , this._ucParent.chkNMStaff.Checked
                , this._ucParent.chkInactive.Checked);
            return true;
        }
    }
}
