/*
 * Checks the date, customer, service and size settings held by the parent control and, once every
 * check passes, stores a new Report_CustServiceAnalysis built from them as the current report.
 * Each failed check shows a message and returns false, and the two range checks also swap their
 * ends on the parent so a retry starts ordered.
 */
using System;
using System.Windows.Forms;
using TxReport;
using TxReport.ReportCustServiceAnalysis;
using JalreRa.ReportCenter.Common;
using JalreRa.ReportCenter.CustomerServiceAnalysis;

namespace JalreRa.ReportCenter.CustomerServiceAnalysis {
	public class RC_CustServiceAnalysis: ReportBase {

		public ucCustServiceAnalysis ucParent;
		public RC_CustServiceAnalysis(ucCustServiceAnalysis Parent) {

			ucParent = Parent;
		}


		public override bool BuildPrintReport() {
			DateTime tDate;
			int tCustomer;

			// Only the date parts are compared, so a same-day range passes whatever the times.
			if (ucParent.StartDate.Date > ucParent.EndDate.Date) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("The 'Start Date' must be less than or equal to the 'End Date'.", "Invalid Date Range Range");

				tDate = ucParent.StartDate;
				ucParent.StartDate = ucParent.EndDate;
				ucParent.EndDate = tDate;
				return false;
			}


			if (ucParent.CustomerFrom > ucParent.CustomerTo) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("The 'Customer From' must be less than or equal to the 'Customer To'.", "Invalid Customer Range");

				tCustomer = ucParent.CustomerFrom;
				ucParent.CustomerFrom = ucParent.CustomerTo;
				ucParent.CustomerTo = tCustomer;
				return false;
			}

			if (ucParent.SelectedServices.Count <= 0) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one service type must be selected.", "Service Type Required");
				return false;
			}

			// This runs after the ordering check, so From 5 and To 0 are first swapped to 0 and 5;
			// only a To of zero with From also zero reaches here.
			if (ucParent.CustomerTo == 0) {
				MelveZo.MessageDialogs.TxMessageDialog.Show("At 'Customer To' field must be greater that zero.", "Invalid Customer Range");
				return false;
			}

			if (ucParent.SpecificServiceSize) {
				// Size and unit are required only when a specific service size is chosen.
				if (ucParent.ServiceSize == 0 || ucParent.ServiceUOM.Length == 0) {
					MelveZo.MessageDialogs.TxMessageDialog.Show("The Service Size and Unit of Measure are required.", "Customer Service Analysis Report");
					return false;
				}
			}

			CurrentReport = new Report_CustServiceAnalysis(ucParent.CustomerFrom, ucParent.CustomerTo,
														ucParent.StartDate, ucParent.EndDate, ucParent.AllSelected,
														ucParent.SelectedServices, ucParent.SortByMapCode,
														ucParent.DisplayNoServices, ucParent.IncludeZero, ucParent.CustType,
														ucParent.SpecificServiceSize, ucParent.ServiceSize, ucParent.ServiceUOM,
														ucParent.CustomerOwned);

			return true;
		}
	}
}
