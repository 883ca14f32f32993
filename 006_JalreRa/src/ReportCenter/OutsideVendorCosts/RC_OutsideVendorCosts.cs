/*
 * Checks the outside vendor cost options on the parent control and, if they pass, creates the
 * report object. BuildPrintReport first has the control copy its widget values into public fields.
 * It then checks the date order and the company selection. On a failed check it shows a dialog and
 * returns false.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

using TxInterface;

using TxReport.ReportOutsideVendorCosts;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.OutsideVendorCosts
{
    public class RC_OutsideVendorCosts : ReportBase
	{
        public ucOutsideVendorCosts ucParent = null;
        public RC_OutsideVendorCosts(ucOutsideVendorCosts Parent)
		{
            this.ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
            // This call must come first: the date, vendor and part-only fields read below are set
            // only by UpdatePublicMembers, so without it they would hold default or older values.
            ucParent.UpdatePublicMembers();

            DateTime filterValueFrom = ucParent.dtFromDate;
            DateTime filterValueTo = ucParent.dtToDate;
            
            // Only the calendar dates are compared, so a start later in the day than the end on
            // the same date still passes.
            if (filterValueFrom.Date > filterValueTo.Date)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date.", "Outside Vendor Costs");
                return false;
            }
            
            // A disabled company picker skips this check, and its current selection is still
            // passed to the report.
            if (ucParent.ucTransferableCompany1.Enabled && ucParent.ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                TxMessageDialog.Show("You must select at least one company.", "Outside Vendor Costs");
                return false;
            }

            CurrentReport = new Report_OutsideVendorCosts(ucParent.dtFromDate, ucParent.dtToDate, ucParent.strVendorSelection, ucParent.bPartonly, ucParent.ucTransferableCompany1.SelectedCompanies()); 

            return true;
		}
	}
}
