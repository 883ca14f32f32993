/*
 * Checks that the unbilled-revenue report can run: the user needs the display-pricing right, and
 * the per-terminal table named dm01_tmp_ plus the terminal ID must hold rows. For the two
 * single-grouping choices, at least one code must also be selected. It reads customer bounds, a
 * fixed start date and the table's first stored date, and maps the parent's radio buttons to a
 * grouping code. It returns false after a message on any failed check, otherwise true.
 */
using System;

namespace JalreRa.ReportCenter.RevRebBillCycleBusCodeUnbilled
{
	/// <summary>
	/// Summary description for RC_RevRebBillCycleBusCodeUnbilled.
	/// </summary>
	public class RC_RevRebBillCycleBusCodeUnbilled : JalreRa.ReportCenter.Common.ReportBase
	{		
		public ucRevRebBillCycleBusCodeUnbilled ucParent;  

		public RC_RevRebBillCycleBusCodeUnbilled(ucRevRebBillCycleBusCodeUnbilled Parent)
		{
			ucParent = Parent;
		}



		public override bool BuildPrintReport()
		{
            int iSelectCode;
			if (!MelveZo.User.bDisplayPricing)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("You don't have display pricing right to run this report!", "G/L Revenue");
				return false;
			}
			MelveZo.CommonUtility.VerifyUpdateDatabase();
			// The row count is compared as text, so an empty table gives "0" and the user is told
			// to run the unbilled calculation first.
			if (((Object) _m_dbCompany.ExecuteScalar("select count(*) from " + "dm01_tmp_" + MelveZo.User.sTerminalID)).ToString().Equals("0"))
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("There is no unbilled revenue data, Please run Calculate Unbilled Revenue!", "G/L Revenue");
				return false;
			}
			int iFromCustomer = 0;
			int iToCustomer;
			int iCustNo;
			DateTime Date1;
			DateTime Date2;
			iCustNo = MelveZo.User.UnbilledCustFrom;
			iToCustomer = MelveZo.User.UnbilledCustTo;
			// A stored From value of -1 skips this step; otherwise the lower bound becomes the
			// table's highest customer number and the upper bound is raised to match, e.g. To 100
			// with a maximum of 250 gives 250 to 250.
			if (iCustNo != -1)
			{
                iFromCustomer = Int32.Parse(_m_dbCompany.ExecuteScalar("select max(dm01_cust) from " + "dm01_tmp_" + MelveZo.User.sTerminalID).ToString());
                if (iToCustomer < iFromCustomer)
				{
					iToCustomer = iFromCustomer;
				}
			}
			Date1 = DateTime.Parse("January 1, 1980");
			Date2 = DateTime.Parse(_m_dbCompany.ExecuteScalar("select top 1 dm01_date from " + "dm01_tmp_" + MelveZo.User.sTerminalID).ToString());
			iSelectCode = 0;
			if (ucParent.radBillingCycle.Checked)
			{
				iSelectCode = 0;
			}
			else if (ucParent.radBusinessCode.Checked)
			{
				iSelectCode = 1;
			}
			else if (ucParent.radBillingBusiness.Checked)
			{
				iSelectCode = 2;
			}
			else if (ucParent.radBusinessBilling.Checked)
			{
				iSelectCode = 3;
			}
            string strCode = "";
            bool ProfSrvc = false;
			// Only Billing Cycle (0) and Business Code (1) require a selected code; a selection
			// that trims to empty stops the run.
			if (iSelectCode == 0 || iSelectCode == 1)
			{
				strCode = _CurrentSelectedArray(ucParent.dtService, 3, ref ProfSrvc);
				if (strCode.Trim().Length == 0)
				{
					MelveZo.MessageDialogs.TxMessageDialog.Show("At least one code must be selected to run report", "G/L Revenue");
					return false;
				}
			}
			return true;
		}
    }
}
