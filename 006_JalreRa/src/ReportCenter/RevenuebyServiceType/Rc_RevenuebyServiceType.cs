/*
 * Builds the revenue by service type report for one period chosen in the parent control. After the
 * display-pricing check and a non-null period, it reads that period's start and end dates from
 * pett by ID. It passes these, the ID and the Detail flag to the sales rebate journal report
 * stored in CurrentReport.
 */
using System;
using System.Data;
namespace JalreRa.ReportCenter.RevenuebyServiceType{
	/// <summary>
	/// Summary description for RC_RevenuebyServiceType.
	/// </summary>
	public class RC_RevenuebyServiceType : JalreRa.ReportCenter.Common.ReportBase{
		
		
		public ucRevenuebyServiceType ucParent;  

		public RC_RevenuebyServiceType(ucRevenuebyServiceType Parent){
			ucParent = Parent;
		}
		public override bool BuildPrintReport(){
            int IntPETTID;
            DateTime SDate;
            DateTime EDate;

            if (!MelveZo.User.bDisplayPricing)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You do not have access to display pricing!", "Revenue by Service Type");
                return false;
            }

            if (ucParent.cmbPeriod.SelectedValue == null) 
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show ("Report period is not valid!", "Revenue by Service Type");
                return false;
            }
            // The combo's value member is pett_id, so the selected value unboxes to int.
            IntPETTID = (int) ucParent.cmbPeriod.SelectedValue;

            DataTable DtPETTInfo = _m_dbCompany.GetDataSet("select pett_sdate, pett_edate from pett where pett_id=" + IntPETTID, "pett").Tables[0];
            // Columns 0 and 1 follow the select list: start date, then end date.
            SDate = (DateTime) DtPETTInfo.Rows[0][0];
            EDate = (DateTime) DtPETTInfo.Rows[0][1];

            CurrentReport = new TxReport.ReportSalesRebateJournal.Report_SalesRebateJournalcs(IntPETTID,SDate,EDate,ucParent.radDetail.Checked,true,false,false);
            return true;
        }
	}
}
