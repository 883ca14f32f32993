using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportServicesNoActivity
{
	/// <summary>
	/// Lists the services that have no activity (no service history row in sm01), of the customers
	/// and services in the status asked for ("All", "Active" or "Inactive"): a customer is active
	/// while it has no close date, a service while it has no end date.
	/// </summary>
	public class Report_ServicesNoActivity : ReportBase.TxReport
	{
		private string _strCustomersStatus;
		private string _strServicesStatus;

		public Report_ServicesNoActivity(string strCustomersStatus, string strServicesStatus)
		{
			CrystalReport = new CrystalReport_ServicesNoActivity();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ServicesNoActivity.rpt";
			bDefaultReport = CustReport.bDefault_ReportServicesNoActivity;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			_strCustomersStatus = strCustomersStatus;
			_strServicesStatus = strServicesStatus;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("User", User.strUserId);
			SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("Status", _strCustomersStatus + " Customers, " + _strServicesStatus + " Services");

			string strSQL = "SELECT CM05_CUST, CM03_NAME, CM05_SITE, CM04_NAME, CM05_SERV, CD05_DESC, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_SDTE, CM05_EDTE " +
				"FROM CM05 INNER JOIN CM03 ON CM05_CUST = CM03_CUST " +
				"LEFT OUTER JOIN CM04 ON CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE " +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
				"WHERE NOT EXISTS (SELECT SM01_CUST FROM SM01 WHERE SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV) ";
			if (_strCustomersStatus == "Active")
				strSQL += "AND CM03_CDTE IS NULL ";
			else if (_strCustomersStatus == "Inactive")
				strSQL += "AND CM03_CDTE IS NOT NULL ";
			if (_strServicesStatus == "Active")
				strSQL += "AND CM05_EDTE IS NULL ";
			else if (_strServicesStatus == "Inactive")
				strSQL += "AND CM05_EDTE IS NOT NULL ";
			strSQL += "ORDER BY CM05_CUST, CM05_SITE, CM05_SERV";
			ReportDataSet = dbCompany.GetDataSet(strSQL, "CM05");

			return true;
		}
	}
}
