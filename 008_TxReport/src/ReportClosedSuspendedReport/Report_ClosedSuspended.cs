using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportClosedSuspendedReport
{
	/// <summary>
	/// Closed and suspended customers: the services stopped (ended with one of the chosen stop
	/// reasons) and the services of customers or sites suspended for one of them, optionally only
	/// those whose stop or suspension date is in the range, of the chosen customer types,
	/// collection agents, sales reps and routes.
	/// </summary>
	public class Report_ClosedSuspended : ReportBase.TxReport
	{
		private string _strReasons, _strCustomerTypes, _strAgentClause, _strRoutes, _strSalesRepClause;
		private DateTime _dtFrom, _dtTo;
		private bool _bSuspended, _bStopped, _bDateRange, _bAllRoutes, _bGroupBySalesRep;

		/// <param name="reasons">quoted stop reason codes</param>
		/// <param name="customerTypes">quoted customer types</param>
		/// <param name="agentClause">the options' collection agent condition: quoted agents and/or "is null" for none</param>
		/// <param name="allRoutes">every route ticked: no route filter (but [0], no route, may be asked for)</param>
		/// <param name="routes">route numbers, [0] for the services on no route</param>
		/// <param name="salesRepClause">the options' sales rep condition: the rep codes, -1 for none</param>
		public Report_ClosedSuspended(string reasons, DateTime dateFrom, DateTime dateTo, bool suspended, bool stopped, bool dateRange,
			string customerTypes, string agentClause, bool allRoutes, string routes, string salesRepClause, bool groupBySalesRep)
		{
			CrystalReport = new CrystalReport_ClosedSuspended();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ClosedSuspended.rpt";
			bDefaultReport = CustReport.bDefault_ReportClosedServices;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_strReasons = reasons;
			_dtFrom = dateFrom;
			_dtTo = dateTo;
			_bSuspended = suspended;
			_bStopped = stopped;
			_bDateRange = dateRange;
			_strCustomerTypes = customerTypes;
			_strAgentClause = agentClause;
			_bAllRoutes = allRoutes;
			_strRoutes = routes;
			_strSalesRepClause = salesRepClause;
			_bGroupBySalesRep = groupBySalesRep;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("ReportType", _bStopped && _bSuspended ? "Stopped and Suspended" : _bStopped ? "Stopped" : "Suspended");
			SetDiscreteParameterValue("DateRange", _bDateRange ? _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString() : "All Dates");
			SetDiscreteParameterValue("GroupBySalesRep", _bGroupBySalesRep);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@from", _dtFrom.Date);
			cmd.Parameters.AddWithValue("@dayAfter", _dtTo.Date.AddDays(1));
			string strReasons = _AddListParameters(cmd, "@reason", _strReasons);
			string strDate = _bDateRange ? " BETWEEN @from AND @dayAfter" : " IS NOT NULL";

			List<string> lParts = new List<string>();
			if (_bStopped)
				lParts.Add("SELECT 'Stopped' AS STATUS, CM05_CUST AS CUST, CM05_SITE AS SITE, CM05_SERV AS SERV, CM05_EDTE AS STATUSDATE, CM05_ECOD AS REASON FROM CM05 " +
					"WHERE CM05_ECOD IN (" + strReasons + ") AND CM05_EDTE" + strDate);
			if (_bSuspended)
				lParts.Add("SELECT 'Suspended', CM05_CUST, CM05_SITE, CM05_SERV, ISNULL(CM04_SUSDATE, CM03_SUSDATE), ISNULL(CM04_SUSREA, CM03_SUSREA) " +
					"FROM CM05 INNER JOIN CM03 ON CM05_CUST = CM03_CUST LEFT OUTER JOIN CM04 ON CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE " +
					"WHERE ISNULL(CM04_SUSREA, CM03_SUSREA) IN (" + strReasons + ") AND ISNULL(CM04_SUSDATE, CM03_SUSDATE)" + strDate);

			string strSQL = "SELECT STATUS, CUST, CM03_NAME, SITE, CM04_NAME, SERV, CD05_DESC, STATUSDATE, REASON, CD03_DESC, CD07_DESC, CD52_DESC " +
				"FROM (" + string.Join(" UNION ALL ", lParts.ToArray()) + ") CLOSED " +
				"INNER JOIN CM03 ON CUST = CM03_CUST " +
				"LEFT OUTER JOIN CM04 ON CUST = CM04_CUST AND SITE = CM04_SITE " +
				"LEFT OUTER JOIN CM05 ON CUST = CM05_CUST AND SITE = CM05_SITE AND SERV = CM05_SERV " +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
				"LEFT OUTER JOIN CD03 ON REASON = CD03_CODE " +
				"LEFT OUTER JOIN CD07 ON CM03_SREP = CD07_CODE " +
				"LEFT OUTER JOIN CD52 ON CM03_COLLAGNT = CD52_CODE " +
				"WHERE CM03_CUSTTYPE IN (" + _AddListParameters(cmd, "@type", _strCustomerTypes) + ") ";

			// The collection agents: the quoted ones, and "is null" for the customers without one.
			List<string> lAgent = new List<string>();
			if (Regex.IsMatch(_strAgentClause, "'"))
				lAgent.Add("CM03_COLLAGNT IN (" + _AddListParameters(cmd, "@agent", _strAgentClause) + ")");
			if (_strAgentClause.ToLower().Contains("is null"))
				lAgent.Add("CM03_COLLAGNT IS NULL");
			strSQL += "AND (" + string.Join(" OR ", lAgent.ToArray()) + ") ";

			Match mReps = Regex.Match(_strSalesRepClause, @"in \(([^)]*)\)", RegexOptions.IgnoreCase);
			strSQL += "AND ISNULL(CD07_CODE, '-1') IN (" + _AddListParameters(cmd, "@rep", mReps.Groups[1].Value) + ") ";

			// [0] stands for the services on no route; every route and no route is no filter.
			bool bNoRoute = _strRoutes.Contains("[0]");
			if (!(_bAllRoutes && bNoRoute))
			{
				string strOnRoute = "SELECT RM02_NUMB FROM RM02 WHERE RM02_CUST = CUST AND RM02_SITE = SITE AND RM02_SERV = SERV";
				string strRoutes = _bAllRoutes ? "" : " AND RM02_NUMB IN (" + _AddListParameters(cmd, "@route", _strRoutes.Replace("[0]", "").Trim(',')) + ")";
				strSQL += "AND (EXISTS (" + strOnRoute + strRoutes + ")" + (bNoRoute ? " OR NOT EXISTS (" + strOnRoute + ")" : "") + ") ";
			}

			cmd.CommandText = strSQL + "ORDER BY " + (_bGroupBySalesRep ? "CD07_DESC, " : "") + "CUST, SITE, SERV, STATUS";
			ReportDataSet = _GetDataSet(cmd, "CLOSED");

			return true;
		}
	}
}
