/*
 * Builds the OA invoices report. The constructor picks the report definition and portrait layout,
 * and turns the caller's selection options into caption strings kept in fields. CustomizeReport
 * reads those fields, so it depends on the constructor having run. It passes the captions, the
 * company name, a user and time stamp and a site flag to the report as parameters, then puts the
 * caller's data set in place of the empty typed one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportOAInvoices
{
	public class Report_OAInvoices : TxReport.ReportBase.TxReport
	{
		private DataSet ds = new DataSet();
		private string strCustTypes;
		private string strCustRange;
		private string strSortOrder;
		private string strExcludeOAOnly = "";
		
		public Report_OAInvoices(DataSet dSet, string custTypes, string customerRange, string sortOrder, int nCustSelect, 
			bool bAllSelect, bool ExcludeOAOnly, string collectionAgents)
		{
			CrystalReport = new CrystalReport_OAInvoices();
			ReportDataSet = new Dataset_OAInvoices();
			ReportFileName = "CrystalReport_OAInvoices.rpt";
			bDefaultReport = true;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;

			ds = dSet;

			if(bAllSelect)
				strCustTypes = "All Customer Types";
			else
				strCustTypes = "Selected Customer Types: " + custTypes;

			// Only the value 1 gives a range caption. 0, 2 or any other value reads All Customers.
			if(nCustSelect == 1) // user selected search criteria
				strCustRange = "Customer Range: " + customerRange;
			else
				strCustRange = "All Customers";

			// When the flag is false, the field keeps its empty initial value, so the exclude
			// parameter gets an empty string.
			if(ExcludeOAOnly)
				strExcludeOAOnly = "Accounts with OA items only excluded";

			strSortOrder = sortOrder;
		}
		
		public override bool CustomizeReport()
		{
			bool bShowSite = true;

			// Company types whose first two characters are 01 hide the site column. sCompanyType
			// needs at least two characters, or Substring throws.
			if(User.sCompanyType.Substring(0,2) == "01")
				bShowSite = false;

			string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() 
				+ " " + DateTime.Now.ToShortTimeString();

			SetDiscreteParameterValue("companyName",new TxCompany(true).Name);
			SetDiscreteParameterValue("userIdField",strUserInfo);
			SetDiscreteParameterValue("customerRange",strCustRange);
			SetDiscreteParameterValue("customerType",strCustTypes);	
			SetDiscreteParameterValue("sortOrder",strSortOrder);
			SetDiscreteParameterValue("showSite",bShowSite);
			SetDiscreteParameterValue("exclude",strExcludeOAOnly);
	
			ReportDataSet = ds;

			return true;
		}
	}
}
