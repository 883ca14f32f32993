/*
 * Turns the choices on a ucServiceCallListing control into arguments for a service call listing
 * report. BuildPrintReport reads radios, dates, combo boxes and text boxes into strings, flags and
 * lists. It checks customer numbers against cm03 through the base class's _m_dbCompany, then
 * validates the user, customer type, specific customer and range choices. On a failed check it
 * shows a message and returns false; otherwise it stores a new Report_ServiceCallListing in
 * CurrentReport and returns true.
 */
#region Using directives

using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using MelveZo;
using TxInterface;
using MelveZo.MessageDialogs;

#endregion

namespace JalreRa.ReportCenter.ServiceCallListing
{
	public class RC_ServiceCallListing : JalreRa.ReportCenter.Common.ReportBase
	{
		/// <summary>
		/// The options control whose public controls are read on each build.
		/// </summary>
		public ucServiceCallListing ucParent;

		public RC_ServiceCallListing(ucServiceCallListing Parent)
		{
			ucParent = Parent;
		}

		/// <summary>
		/// Each radio group becomes a word tested in order, with the last branch as the default;
		/// when none of the number, urgency or type radios is checked, strSortBy becomes "Date".
		/// </summary>
		public override bool BuildPrintReport()
		{
			string strSummaryDetail="";
			string strSortBy="";
			string strCallDateRange = "";
			string strPromiseDateRange = "";
			string strCustomerRange = "";
			DateTime dtCallFrom;
			DateTime dtCallTo;
			DateTime dtPromiseFrom;
			DateTime dtPromiseTo;
			int intCustomerFrom;
			int intCustomerTo;
			// Collects distinct customer numbers from dgReportCustomers that exist in cm03,
			// skipping null cells and repeats with one query per number; grid rows 12, 12 and 99,
			// with 99 absent from cm03, give {12}.
			ArrayList arrCustRange = new ArrayList();
			// CD11_CODE values of the ticked customer types, filled only in customer type mode.
			ArrayList arrCustType = new ArrayList();
			bool bPrintSysNotes = false;
			string strCallTypes = "";
			// Combo index 0 gives "All Issues", 1 gives "Open Issues" and any other index gives
			// "Closed Issues".
			string strCallStatus = "";
			string strUrgencyStatus = "";
			string strUser = "";
			// Indexes 0 to 3 map to All Users, Received By, Modified By and Closed By; any higher
			// index becomes "Assigned To".
			string strUserType = "";
			// True only when the user type is Received By, index 1, and the driver radio is
			// checked.
			bool isDriver = false;
			string strKeywordSearch = "";

			// Summary or Detail
			if(ucParent.radSummary.Checked) strSummaryDetail += "Summary"; else strSummaryDetail += "Detail";

			// Sort by
			if(ucParent.radCallNumber.Checked) strSortBy += "Number"; else if(ucParent.radUrgency.Checked) strSortBy += "Urgency"; else if(ucParent.radCallType.Checked) strSortBy += "Type"; else strSortBy += "Date";

			// Call Date Range
			if(ucParent.radCallDateRange.Checked) strCallDateRange += "Range"; else strCallDateRange += "All";

			// Promise Date Range
			if(ucParent.radPromiseDateRange.Checked) strPromiseDateRange += "Range"; else strPromiseDateRange += "All";

			// Customer Range
			if(ucParent.radAllCustomers.Checked)
				strCustomerRange += "All";
			else if(ucParent.radCustomerRange.Checked)
				strCustomerRange += "Range";
			else if(ucParent.radCustType.Checked)
				strCustomerRange += "Customer Type";
			else
				strCustomerRange += "Specific";

			// System Notes
			bPrintSysNotes = ucParent.chkPrintSystemNotes.Checked;

			// Call Date From
			dtCallFrom = ucParent.dtCallDateFrom.Value;

			// Call Date To
			dtCallTo = ucParent.dtCallDateTo.Value;

			// Promise Date From
			dtPromiseFrom = ucParent.dtPromiseDateFrom.Value;

			// Promise Date To
			dtPromiseTo = ucParent.dtPromiseDateTo.Value;

			// Customer Range From
			intCustomerFrom = Convert.ToInt32(ucParent.txtCustomerFrom.Text);

			// Customer Range To
			intCustomerTo = Convert.ToInt32(ucParent.txtCustomerTo.Text);

			// Customer Range Customer List
			for(int i=0;i<((DataView)ucParent.dgReportCustomers.DataSource).Count;i++)
				if(ucParent.dgReportCustomers[i,0] != System.DBNull.Value)
					if(!arrCustRange.Contains(Convert.ToInt32(ucParent.dgReportCustomers[i,0])))
						if(_m_dbCompany.GetDataView("select * from cm03 where cm03_cust = " + Convert.ToInt32(ucParent.dgReportCustomers[i,0]),"cm03").Count>0)
							arrCustRange.Add(Convert.ToInt32(ucParent.dgReportCustomers[i,0]));

			// Call Type
			strCallTypes = ucParent.cmbCallType.SelectedValue.ToString();

			// Call Status
			if(ucParent.cmbCallStatus.SelectedIndex == 0) strCallStatus += "All Issues";
			else if(ucParent.cmbCallStatus.SelectedIndex == 1) strCallStatus += "Open Issues";
			else strCallStatus += "Closed Issues";

			// Urgency Status
			strUrgencyStatus = ucParent.cmbUrgency.SelectedValue.ToString();

			// User
			strUser = ucParent.cmbUser.SelectedValue.ToString();

			// User Type
			if(ucParent.cmbUserType.SelectedIndex == 0)
				strUserType += "All Users";
			else if(ucParent.cmbUserType.SelectedIndex == 1)
				strUserType += "Received By";
			else if(ucParent.cmbUserType.SelectedIndex == 2)
				strUserType += "Modified By";
			else if(ucParent.cmbUserType.SelectedIndex == 3)
				strUserType += "Closed By";
			else
				strUserType += "Assigned To";

			// Driver Check
			if(ucParent.cmbUserType.SelectedIndex == 1 && ucParent.radDriver.Checked) isDriver = true;

			// Search Keyword
			strKeywordSearch = ucParent.txtKeywords.Text;

			// Validation
			if(ucParent.cmbUserType.SelectedIndex==1 && ucParent.cmbUser.SelectedIndex==0)
				if(ucParent.radDriver.Checked)
				{
					// Reached only with Received By chosen and the first user entry still
					// selected; the message follows whichever of the driver or user radios is
					// checked, and with neither checked no check applies.
					TxMessageDialog.Show("Please select a driver.","Report");
					return false;
				}
				else if(ucParent.radUser.Checked)
				{
					TxMessageDialog.Show("Please select a user.","Report");
					return false;
				}

			// The customer type check runs only in customer type mode when CD11 has rows; an empty
			// table skips it instead of rejecting.
			bool blCustType = false;
            if (ucParent.radCustType.Checked && ucParent.dsCustType.Tables["CD11"].Rows.Count > 0)
            {
                foreach (DataRow dr in ucParent.dsCustType.Tables["CD11"].Rows)
                {
                    if ((bool)dr["INCLUDE"])
                    {
                        blCustType = true;
                        // Records each ticked type's code for the report.
                        arrCustType.Add(dr["CD11_CODE"].ToString());
                    }
                }

                if (blCustType == false)
                {
                    TxMessageDialog.Show("At least one customer type must be selected","Report");
                    return false;
                }
            }

			// Only the valid, de-duplicated numbers gathered above count, so a grid holding only
			// unknown customers fails here.
			if(arrCustRange.Count <= 0 && ucParent.radSpecificCustomers.Checked)
			{
				TxMessageDialog.Show("At least one valid specific customer must be selected","Report");
				return false;
			}

			// Counts cm03 customers between the two numbers inclusive; the query is evaluated
			// before the radio test, so it runs in every customer mode, and 100 to 200 with no
			// customers present fails only in range mode.
			if(_m_dbCompany.GetDataView("select * from cm03 where cm03_cust >= " + intCustomerFrom + " and cm03_cust <= " + intCustomerTo ,"cm03").Count<=0 && ucParent.radCustomerRange.Checked)
			{
				TxMessageDialog.Show("At least one valid customer must be present in range","Report");
				return false;
			}

			// Arguments follow the report constructor's order, with the keyword search before the
			// customer type list and the driver flag last.
			CurrentReport = 
				new TxReport.ReportServiceCallListing.Report_ServiceCallListing(strSummaryDetail, strSortBy, strCallDateRange, strPromiseDateRange, strCustomerRange, dtCallFrom, dtCallTo, dtPromiseFrom, dtPromiseTo, intCustomerFrom, intCustomerTo, arrCustRange, bPrintSysNotes, strCallTypes, strCallStatus, strUrgencyStatus, strUser, strUserType, strKeywordSearch,arrCustType, isDriver);

		return true;
		}



	}

}
