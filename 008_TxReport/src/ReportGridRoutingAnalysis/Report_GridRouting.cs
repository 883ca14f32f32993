using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportGridRoutingAnalysis
{
	/// <summary>
	/// How the routes cover the map grid: per map code (rm06) of the sites and per route of the
	/// services' master routes (rm02; route 1 for a service on none), the open services of the
	/// chosen types and their containers.
	/// </summary>
	public class Report_GridRouting : ReportBase.TxReport
	{
		string strRoutes;
		string strServiceTypes;
		string strMapCodes;

		/// <param name="routes">route numbers, e.g. "12,0,1" (0 on-call, 1 not routed)</param>
		/// <param name="serviceTypes">quoted service types, e.g. "'FL','RO'"</param>
		/// <param name="mapCodes">quoted map codes, e.g. "'A1','B2'"</param>
		public Report_GridRouting(string routes, string serviceTypes, string mapCodes)
		{
			CrystalReport = new CrystalReport_GridRouting();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_GridRouting.rpt";
			bDefaultReport = CustReport.bDefault_ReportGridRouting;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			strRoutes = routes;
			strServiceTypes = serviceTypes;
			strMapCodes = mapCodes;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

			// The lists come as text; the route is compared as text with them.
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "SELECT CM04_MAP, RM06_DESC, ISNULL(RM02_NUMB,1) AS ROUTE, COUNT(*) AS SERVICES, SUM(ISNULL(CM05_QTY,0)) AS CONTAINERS \r\n" +
				"FROM CM05 \r\n" +
				"INNER JOIN CM04 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE \r\n" +
				"LEFT OUTER JOIN (SELECT DISTINCT RM02_NUMB, RM02_CUST, RM02_SITE, RM02_SERV FROM RM02) R ON RM02_CUST = CM05_CUST AND RM02_SITE = CM05_SITE AND RM02_SERV = CM05_SERV \r\n" +
				"LEFT OUTER JOIN RM06 ON RM06_CODE = CM04_MAP \r\n" +
				"WHERE CM05_EDTE IS NULL AND CM05_TYPE IN (" + _AddListParameters(cmd, "@type", strServiceTypes) + ") \r\n" +
				" AND CM04_MAP IN (" + _AddListParameters(cmd, "@map", strMapCodes) + ") \r\n" +
				" AND CAST(ISNULL(RM02_NUMB,1) AS varchar(10)) IN (" + _AddListParameters(cmd, "@route", strRoutes) + ") \r\n" +
				"GROUP BY CM04_MAP, RM06_DESC, ISNULL(RM02_NUMB,1) \r\n" +
				"ORDER BY CM04_MAP, ROUTE";

			ReportDataSet = _GetDataSet(cmd, "GridRouting");

			return true;
		}
	}
}
