/*
 * Builds two journal reports from choices read off the parent ucCashDisburseJournal control. Each
 * BuildPrintReport first checks the user's pricing right and that a period is chosen. It then
 * looks up that period's start and end dates, turns the radio buttons into flags and, under the
 * HaulIt program type, gathers the included facility codes. On success it stores a new report
 * object in CurrentReport and returns true; otherwise it shows a message and returns false without
 * touching CurrentReport.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MelveZo;
using tx_message_d = MelveZo.MessageDialogs.TxMessageDialog;

using TxReport.ReportARRebateAdjutJournal;
using TxReport.ReportCashDisbursementJournal;


namespace JalreRa.ReportCenter.CashDisbursementsJournal
{
	/// <summary>
	/// Builds the rebate adjustment journal report from the parent control's period, radio and
	/// facility choices.
	/// </summary>
	public class RC_Adj : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucCashDisburseJournal ucParent;

		#region Constructor
		public RC_Adj(ucCashDisburseJournal Parent) : base()
		{
			ucParent = Parent;
		}
		#endregion

		#region Report Methodss
		public override bool BuildPrintReport()
		{
			if (!User.bDisplayPricing)	{ tx_message_d.Show("You don't have right to run this report!", "Adjustment Journal");	return false; }
			if (ucParent.cmbPeriod.SelectedValue == null) { tx_message_d.Show("Report period is not valid!", "Adjustment Journal");	return false; }

			int iPeriodID			= (int)ucParent.cmbPeriod.SelectedValue;
			DataTable dtPeriodDate	= _m_dbCompany.GetDataSet("select pett_sdate, pett_edate from pett where pett_id=" + iPeriodID, "pett").Tables[0];
			// Column 0 is pett_sdate and column 1 is pett_edate, both taken from the first row
			// returned for the chosen period.
			DateTime dtStartDate	= (DateTime)dtPeriodDate.Rows[0][0];
			DateTime dtEndDate		= (DateTime)dtPeriodDate.Rows[0][1];

			int iCompnum			= 0;
			string sAdmin			= "";
			string sAccType			= "";
			int lrpn				= 0;
			bool bAllPays			= true;
			bool bSummaryOnly		= true;
			// A checked radSummary turns bSummaryOnly off; otherwise the report is summary only.
			// The same inversion maps a checked radDateSort to bDateSort false.
			if (ucParent.radSummary.Checked)	{ bSummaryOnly	= false; }
			bool bDateSort			= true;
			if (ucParent.radDateSort.Checked)	{ bDateSort		= false; }
			string sFacilityCode	= "";
			if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT)
			{
				foreach (DataRowView row in ucParent.dvFacility)
				{
					if ((bool)row["INCLUDE"])
					{
						// Builds a quoted, comma-separated list: included facilities A and B give
						// 'A','B', and the trailing comma is cut below.
						sFacilityCode			+= "'" + row["LM01_DSTE"] + "',";
					}
				}
			}
			// An empty list stops the run only under HaulIt; other program types never build a
			// list and pass no facility filter.
			if (sFacilityCode.Length > 0)
			{
				sFacilityCode					= sFacilityCode.Substring(0, sFacilityCode.Length - 1);
			} 
			else if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT) 
			{
				tx_message_d.Show("At least one Facility must be selected to run report", "Adjustment Listing"); 
				return false;
			}

			if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT)
			{
				// Only this call passes the facility list; every other argument, including the
				// fixed values, is the same as in the non-HaulIt call.
				CurrentReport				= new Report_ARRebateAdjustJournal(iPeriodID, lrpn, 1, 99999, 
					dtStartDate, dtEndDate, sAccType, bSummaryOnly, bAllPays, sAdmin, iCompnum, 
					bDateSort, sFacilityCode);
			}
			else
			{
				CurrentReport				= new Report_ARRebateAdjustJournal(iPeriodID, lrpn, 1, 99999, 
					dtStartDate, dtEndDate, sAccType, bSummaryOnly, bAllPays, sAdmin, iCompnum, 
					bDateSort);
			}

			return true;
		}
		#endregion
	}



	public class RC_CashDisburseJournal : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucCashDisburseJournal ucParent;
		public RC_CashDisburseJournal(ucCashDisburseJournal Parent) : base()
		{
			ucParent = Parent;
		}

		/// <summary>
		/// Follows the same steps as RC_Adj.BuildPrintReport, but builds the cash disbursement
		/// report and uses its own message titles.
		/// </summary>
		public override bool BuildPrintReport()
		{
			if (!User.bDisplayPricing)	{ tx_message_d.Show("You don't have right to run this report!", "Cash Journal");	return false; }
			if (ucParent.cmbPeriod.SelectedValue == null) { tx_message_d.Show("Report period is not valid!", "Cash Journal");	return false; }

			int iPeriodID		= (int) ucParent.cmbPeriod.SelectedValue;
			DataTable dtPeriodDate = _m_dbCompany.GetDataSet("select pett_sdate, pett_edate from pett where pett_id=" + iPeriodID, "pett").Tables[0];
			DateTime dtStartDate	= (DateTime)dtPeriodDate.Rows[0][0];
			DateTime dtEndDate	= (DateTime)dtPeriodDate.Rows[0][1];

			bool bSummaryOnly	= true;
			if (ucParent.radSummary.Checked)	{ bSummaryOnly = false; }
			bool bDateSort		= true;
			if (ucParent.radDateSort.Checked) { bDateSort = false; }
			string sFacilityCode = "";
			if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT)
			{
				foreach (System.Data.DataRowView row in ucParent.dvFacility)
				{
					if ((bool)row["INCLUDE"])
					{
						sFacilityCode			+= "'" + row["LM01_DSTE"] + "',";
					}
				}
			}
			if (sFacilityCode.Length > 0)
			{
				sFacilityCode					= sFacilityCode.Substring(0, sFacilityCode.Length - 1);
			} 
			else if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT) 
			{
				tx_message_d.Show("At least one Facility must be selected to run report", "Cash Listing"); 
				return false;
			}
			
			if (User.iHaulIt == (int) PROGRAM_TYPE.PT_HAULIT)
			{
				CurrentReport	= new Report_CashDisbursementJournal(iPeriodID,	dtStartDate, dtEndDate, bSummaryOnly, bDateSort, sFacilityCode);
			}
			else
			{
				CurrentReport	= new Report_CashDisbursementJournal(iPeriodID,	dtStartDate, dtEndDate, bSummaryOnly, bDateSort);
			}
			return true;
		}
	}
}
