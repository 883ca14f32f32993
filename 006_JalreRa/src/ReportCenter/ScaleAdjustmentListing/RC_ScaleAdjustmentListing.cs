/*
 * Checks the filter choices on the scale adjustment listing control and, if they are valid, stores
 * a new report built from them in CurrentReport. BuildPrintReport reads the parent control's radio
 * buttons, customer boxes and date pickers, and it returns false after a warning when the range or
 * dates are reversed.
 */
using System;
using MelveZo;
using MelveZo.MessageDialogs;
using TxReport.ReportScaleAdjustments;

namespace JalreRa.ReportCenter.ScaleAdjustmentListing
{
	public class RC_ScaleAdjustmentListing : ReportCenter.Common.ReportBase
	{
		public ucScaleAdjustmentListing ucParent;

		public RC_ScaleAdjustmentListing(ucScaleAdjustmentListing Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			int iFirstCust;
			int iLastCust;
			bool bAllCustomers;

			// All Customers Included?
			bAllCustomers = ucParent.radAllCustomers.Checked;

			// Detailed Report Selected?
			bool bReportType = ucParent.radDetail.Checked;

			// Get/Check Customer Range
			if (bAllCustomers == false)
			{
				iFirstCust = Convert.ToInt32(ucParent.udFirstCustomer.Value);
				iLastCust = Convert.ToInt32(ucParent.udLastCustomer.Value);

				// Equal values pass, so a single customer can be chosen.
				if (iFirstCust > iLastCust)
				{
					TxMessageDialog.Show("The 'From' customer cannot be greater than the 'To' customer.", "Warning");
					return false;
				}
			}
			else
			{
				// With all customers, 0 to 999999 is passed, which spans the last-customer box's
				// maximum.
				iFirstCust = 0;
				iLastCust = 999999;
			}

			// Get Start and End Dates
			DateTime dStartDate = ucParent.dtStartDate.Value;
			DateTime dEndDate = ucParent.dtEndDate.Value;
			// Only the date parts are compared, so the same day with different times passes.
			if (dStartDate.Date > dEndDate.Date)
			{
				TxMessageDialog.Show("The start date must precede the end date", "Warning");
				return false;
			}

			CurrentReport = new Report_ScaleAdjustments(bAllCustomers, bReportType, iFirstCust, iLastCust, dStartDate, dEndDate);

			return true;
		}
	}
}
