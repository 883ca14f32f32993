/*
 * Turns the parent control's selections into a sales rebate journal report. It checks in turn the
 * pricing permission, the customer types and, for Weigh_iT, the facility list. If any check fails,
 * it shows a message and returns false. Otherwise it sets CurrentReport and returns true.
 */
using System;
using TxReport;
using TxReport.ReportSalesRebateJournal;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.SalesListing
{
	public class RC_SalesListing:ReportBase
	{
		public ucSalesListing		ucParent;

		public RC_SalesListing(ucSalesListing Parent)
		{
			ucParent = Parent;			
		}

		public override bool BuildPrintReport()
		{
            // The permission check runs first, so no other selection is read for users without
            // pricing display.
            if (User.bDisplayPricing == false)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Sales Listing");
                return false;
            }

			DateTime dtStartDate	= ucParent.dtStartDate.Value;
			DateTime dtEndDate		= ucParent.dtEndDate.Value;

			bool bSelected 			= false;
			int iNumberSelected 	= 0;
			string strSelected 		= "";

			string strCustomerTypes	= _CurrentSelectedArray(ucParent.dtCustType, 3, ref bSelected, ref strSelected, ref iNumberSelected);

			// An empty or whitespace-only customer-type list stops the report.
			if (strCustomerTypes.Trim().Length == 0 ) { 
                TxMessageDialog.Show("At least one Customer Type must be selected to run report", "Sales Listing");
				return false;
			}

			string strFacility = "";

			if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
			{
				foreach(System.Data.DataRowView drv in ucParent.dvFacility)
				{
					if ((bool)drv["INCLUDE"])	
					{
						// Builds a quoted, comma-separated list with embedded quotes doubled. For
						// codes A and O'B the loop yields 'A','O''B', and the trailing comma is
						// removed below.
						strFacility = strFacility + "'" + Convert.ToString(drv["LM01_DSTE"]).Replace("'", "''") + "',";
					}
				}
			}

			// Outside Weigh_iT strFacility stays empty, and that case is allowed to pass.
			if (strFacility.Length > 0)
			{
				strFacility = strFacility.Substring(0, strFacility.Length - 1);
			}
			else if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
			{
				TxMessageDialog.Show("At least one Facility must be selected to run report", "Sales Listing");
				return false;
			}


			// If neither customer radio is checked, iCust stays 0 and the report covers all
			// customers.
			int iCust = 0;
			if ( ucParent.radAllCustomers.Checked == true )
			{
				iCust = 0;
			}
			else if ( ucParent.radCustRange.Checked == true )
			{
				iCust = 1;
			}

			//-- Sales Journal											
			bool bSumDetail = true;
			
			// bSumDetail is true for Detail and false for Summary.
			if (ucParent.radSummary.Checked == true)					
				bSumDetail = false;
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                if (iCust == 1)
                {
					CurrentReport = new Report_SalesRebateJournalcs(dtStartDate, dtEndDate, bSumDetail, ucParent.chkInvAdj.Checked, ucParent.chkSeparate.Checked, 
                        strCustomerTypes, Convert.ToInt32(ucParent.udFirstCustomer.Value), Convert.ToInt32(ucParent.udLastCustomer.Value), strFacility, true);
                }
                else
                {
					// "All customers" is expressed as the range 1 to 999999.
					CurrentReport = new Report_SalesRebateJournalcs(dtStartDate, dtEndDate, bSumDetail, ucParent.chkInvAdj.Checked, ucParent.chkSeparate.Checked, 
                        strCustomerTypes, 1, 999999, strFacility, true);
                }
            }
            else
            {
                // The non-Weigh_iT calls pass false in the fourth position and no facility list.
                // When all customers are chosen, the customer range is omitted.
                if (iCust == 1)
                {
                    CurrentReport = new Report_SalesRebateJournalcs(dtStartDate, dtEndDate, bSumDetail, false, ucParent.chkInvAdj.Checked, ucParent.chkSeparate.Checked,
                        strCustomerTypes, Convert.ToInt32(ucParent.udFirstCustomer.Value), Convert.ToInt32(ucParent.udLastCustomer.Value));
                }
                else
                {
                    CurrentReport = new Report_SalesRebateJournalcs(dtStartDate, dtEndDate, bSumDetail, false, ucParent.chkInvAdj.Checked, ucParent.chkSeparate.Checked,
                        strCustomerTypes);
                }
            }
			return true;			
		}
	}
}
