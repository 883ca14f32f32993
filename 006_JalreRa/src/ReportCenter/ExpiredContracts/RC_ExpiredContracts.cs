/*
 * Checks the options chosen on a parent expired-contracts control and, if they pass, builds the
 * expired-contracts report from them. BuildPrintReport reads the parent's radio buttons, date
 * pickers, text boxes and grids. It gathers the specific customers and the checked sales reps, and
 * checks the customer choices against the cm03 table through the inherited company database. On
 * the first failed check it shows a dialog and returns false; only after all checks pass does it
 * set CurrentReport and return true.
 */
using System;
using MelveZo.MessageDialogs;
using TxReport.ReportExpiredContracts;
using System.Collections;
using System.Data;

namespace JalreRa.ReportCenter.ExpiredContracts
{
	public class RC_ExpiredContracts : JalreRa.ReportCenter.Common.ReportBase
	{
		public ucExpiredContracts ucParent;
		
		public RC_ExpiredContracts(ucExpiredContracts Parent)
		{
			this.ucParent = Parent;
		}
		
		public override bool BuildPrintReport()
		{
			// The start-date order is checked only when a start-date range is chosen; equal dates
			// pass.
			if(!this.ucParent.radAllStartDates.Checked)
			{
				if(this.ucParent.dtpStartDateFrom.Value > this.ucParent.dtpStartDateTo.Value)
				{
					TxMessageDialog.Show("Contract Start From date must be less than or equal to Contract Start To date.", "Report");
					return false;
				}
			}
			// build variables
			string contracts = "", customers = "";
			DateTime contractDateFrom, contractDateTo;
			string contractFrom, contractTo;
			long customerFrom, customerTo;
			ArrayList custs = new ArrayList();
			ArrayList slsreps = new ArrayList();
			int statusIndex;
			// These mode strings, "Range" or "All" for contracts and "All", "Range" or "Specific"
			// for customers, go to the report constructor.
			if(this.ucParent.radContractRange.Checked)
				contracts += "Range";
			else
				contracts += "All";
			if(this.ucParent.radAllCustomers.Checked)
				customers += "All";
			else
				if(this.ucParent.radCustomerRange.Checked)
				customers += "Range";
			else
				customers += "Specific";
			contractDateFrom = this.ucParent.dtContractDateFrom.Value;
			contractDateTo = this.ucParent.dtContractDateTo.Value;
			contractFrom = this.ucParent.txtContractFrom.Text;
			contractTo = this.ucParent.txtContractTo.Text;
			statusIndex = this.ucParent.cmbContractStatus.SelectedIndex;
			// Both customer bounds are converted only when the range option is selected;
			// otherwise they are left at zero.
			customerFrom = this.ucParent.radCustomerRange.Checked ? Convert.ToInt64(this.ucParent.txtCustomerFrom.Text) : 0;
			customerTo = this.ucParent.radCustomerRange.Checked ? Convert.ToInt64(this.ucParent.txtCustomerTo.Text) : 0;
			// This runs for every customer mode and casts the grid's DataSource to a DataView.
			// Null cells, duplicates and numbers with no cm03 row are skipped, so each valid
			// customer is added once.
			for(int i=0; i<((DataView)this.ucParent.dgReportCustomers.DataSource).Count; i++)
				if((this.ucParent.dgReportCustomers[i, 0] != DBNull.Value)
				   && !custs.Contains(Convert.ToUInt32(this.ucParent.dgReportCustomers[i, 0]))
				   && (_m_dbCompany.GetDataView("select * from cm03 where cm03_cust = " + Convert.ToUInt32(this.ucParent.dgReportCustomers[i, 0]), "cm03").Count > 0))
					custs.Add(Convert.ToUInt32(this.ucParent.dgReportCustomers[i, 0]));
			// Column 2 of the sales-rep grid holds the checked flag, and column 0 holds the value
			// that is collected.
			if(!this.ucParent.radAllSalesReps.Checked)
			{
				for(int i=0; i<((DataView)this.ucParent.dgSalesReps.DataSource).Count; i++)
					if(Convert.ToBoolean(this.ucParent.dgSalesReps[i, 2]))
					slsreps.Add(this.ucParent.dgSalesReps[i, 0].ToString());
			}
			// Because custs holds only numbers found in cm03, a grid containing only unknown
			// customers fails here.
			if((custs.Count <= 0) && this.ucParent.radSpecificCustomers.Checked)
			{
				TxMessageDialog.Show("At least one valid specific customer must be selected", "Report");
				return false;
			}
			// The query runs in every mode, but its result counts only for the range option. For
			// example, with bounds 10 and 20 there must be a cm03_cust from 10 through 20
			// inclusive.
			if((_m_dbCompany.GetDataView("select * from cm03 where cm03_cust >= " + customerFrom + " and cm03_cust <= " + customerTo, "cm03").Count <= 0) && this.ucParent.radCustomerRange.Checked)
			{
				TxMessageDialog.Show("At least one valid customer must be present in range", "Report");
				return false;
			}
			if((!this.ucParent.radAllSalesReps.Checked) && (slsreps.Count <= 0))
			{
				TxMessageDialog.Show("At least one Sales Representative must be selected", "Report");
				return false;
			}
			this.CurrentReport = new Report_ExpiredContracts(contracts, customers, contractDateFrom, contractDateTo, contractFrom, contractTo, customerFrom, customerTo, custs, ucParent.chkNoExpiry.Checked, ucParent.radAllSalesReps.Checked, slsreps, ucParent.chkClosed.Checked, statusIndex, ucParent.radAllStartDates.Checked, ucParent.dtpStartDateFrom.Value, ucParent.dtpStartDateTo.Value);
			return true;
		}
	}
}
