/*
 * Builds the sales representative performance report from the selections on a parent control.
 * BuildPrintReport first requires pricing access, then reads the chosen sales people, commission
 * types and contract statuses as display and code strings, checks the selections and revenue
 * ranges, and sets CurrentReport to a contract-list or a period-based report. Each failed check
 * shows a message and returns false.
 */
using System;





namespace JalreRa.ReportCenter.SalesPersonPerformance
{
	class RC_SalesPersonPerformance : ReportCenter.Common.ReportBase
	{

        /// <summary>
        /// Parent control that supplies every selection and text box read while building; it is set
        /// only by the constructor.
        /// </summary>
        public ucSalesPersonPerformance ucParent;

		public RC_SalesPersonPerformance(ucSalesPersonPerformance Parent)
		{

			ucParent = Parent;

		}



		/// <summary>
		/// CurrentReport is left unchanged whenever this returns false.
		/// </summary>
		public override bool BuildPrintReport()
		{

            if (!MelveZo.User.bDisplayPricing)
            {

                MelveZo.MessageDialogs.TxMessageDialog.Show("You do not have access to display pricing!", "Sales Representative Performance");

                return false;

            }

			// A blank bound stays zero, so two blank boxes give the range 0 to 0, which passes the
			// order check.
			decimal dcContractFrom = 0;

			decimal dcContractTo = 0;

			decimal dcProspectFrom = 0;

			decimal dcProspectTo = 0;

			string strSalesPeople = ucParent.GetSalesPeople();

			string strSalesPeopleCodes = ucParent.GetSalesPeopleCodes();

			string strCommType = ucParent.GetCommTypes();

			string strCommTypeCodes = ucParent.GetCommTypesCodes();

			string strCStatus = ucParent.GetCStatuses();

			string strCStatusCodes = ucParent.GetCStatusesCodes();

			bool blAllSalesPeople = ucParent.GetAllSalesPeopleSelected();

			bool blAllCommissionTypes = ucParent.GetAllCommissionTypesSelected();

			bool blAllContractStatuses = ucParent.GetAllContractStatusesSelected();

			if (strSalesPeople.Length == 0)
			{

				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one sales representative must be selected.", "No sales representative selected.");

				return false;

			}

			if (strCommType.Length == 0)
			{

				MelveZo.MessageDialogs.TxMessageDialog.Show("At least one commission type must be selected.", "No commission type selected.");

				return false;

			}

			// Non-blank text goes straight to Convert.ToDecimal, which throws on text it cannot
			// parse.
			if (ucParent.txtCFrom.UnMaskedText.Trim() != "")
			{

				dcContractFrom = Convert.ToDecimal(ucParent.txtCFrom.UnMaskedText);

			}

			if (ucParent.txtCTo.UnMaskedText.Trim() != "")
			{

				dcContractTo = Convert.ToDecimal(ucParent.txtCTo.UnMaskedText);

			}

			// Example: From 5000 with To blank gives To 0, below 5000, so the report is refused; a
			// lower bound needs an upper bound too.
			if (dcContractTo < dcContractFrom)
			{

				MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid Contract Estimated Revenue range.", "Bad Estimated Revenue range.");

				return false;

			}

			if (ucParent.txtPFrom.UnMaskedText.Trim() != "")
			{

				dcProspectFrom = Convert.ToDecimal(ucParent.txtPFrom.UnMaskedText);

			}

			if (ucParent.txtPTo.UnMaskedText.Trim() != "")
			{

				dcProspectTo = Convert.ToDecimal(ucParent.txtPTo.UnMaskedText);

			}

			if (dcProspectTo < dcProspectFrom)
			{

				MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid Prospect Estimated Revenue range.", "Bad Estimated Revenue range.");

				return false;

			}


			// Only the contract list uses the revenue ranges and status filters; other report
			// types use the period type, periods and the ReportType itself.
			if (ucParent.ReportType == TxReport.ReportSalesPersonPerformance.ReportTypes.ContractList)
			{

				this.CurrentReport = new TxReport.ReportSalesPersonPerformance.Report_SalesPersonPerformance(dcContractFrom, dcContractTo, dcProspectFrom, dcProspectTo, strSalesPeople, strSalesPeopleCodes, strCommType, strCommTypeCodes, strCStatus, strCStatusCodes, blAllSalesPeople, blAllContractStatuses, blAllCommissionTypes);

			}

			else
			{

				string strPeriodType = ucParent.GetPeriodType();

				System.Collections.ArrayList arPeriods = ucParent.GetPeriods();

				this.CurrentReport = new TxReport.ReportSalesPersonPerformance.Report_SalesPersonPerformance(ucParent.ReportType, strSalesPeople, strSalesPeopleCodes, strPeriodType, ucParent.PeriodFrom, ucParent.PeriodTo, arPeriods, blAllSalesPeople);

			}
			

			return true;

		}

	}

}
