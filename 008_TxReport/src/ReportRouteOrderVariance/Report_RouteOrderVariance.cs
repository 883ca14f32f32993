using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportRouteOrderVariance
{
	/// <summary>
	/// How far the routes' stops (rm03) were done out of their order: for each finished stop of
	/// the chosen routes in a date range, its place in the route's order (the original sequence,
	/// or the sequence as it stands), its place by finish time, and the difference.
	/// </summary>
	public class Report_RouteOrderVariance : ReportBase.TxReport
	{
		bool bOriginal;
		DateTime dtStart;
		DateTime dtEnd;
		List<string> lRoutes;

		/// <param name="original">against the original sequence; else against the sequence as it stands</param>
		public Report_RouteOrderVariance(bool original, DateTime start, DateTime end, List<string> routes)
		{
			CrystalReport = new CrystalReport_RouteOrderVariance();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_RouteOrderVariance.rpt";
			bDefaultReport = CustReport.bdefault_ReportRouteOrderVariance;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			bOriginal = original;
			dtStart = start.Date;
			dtEnd = end.Date;
			lRoutes = routes;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("baseline", bOriginal ? "Original Sequence" : "Current Sequence");

			// The order a stop was planned in, and the order it was finished in, among the finished
			// stops of its route and day.
			string strPlanned = bOriginal ? "ISNULL(RM03_ORIG_SEQU,RM03_SEQU)" : "RM03_SEQU";
			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			cmd.CommandText = "SELECT RM03_DATE, RM03_ROUT, RM03_CUST, CM03_NAME, RM03_SITE, RM03_SERV, " + strPlanned + " AS PLANNED_SEQU, RM03_TFIN, \r\n" +
				"PLANNED_ORDER, FINISHED_ORDER, FINISHED_ORDER - PLANNED_ORDER AS VARIANCE \r\n" +
				"FROM (SELECT R.*, \r\n" +
				"  (SELECT COUNT(*) FROM RM03 O WHERE O.RM03_DATE = R.RM03_DATE AND O.RM03_ROUT = R.RM03_ROUT AND O.RM03_TFIN IS NOT NULL \r\n" +
				"    AND " + strPlanned.Replace("RM03_", "O.RM03_") + " <= " + strPlanned.Replace("RM03_", "R.RM03_") + ") AS PLANNED_ORDER, \r\n" +
				"  (SELECT COUNT(*) FROM RM03 O WHERE O.RM03_DATE = R.RM03_DATE AND O.RM03_ROUT = R.RM03_ROUT AND O.RM03_TFIN IS NOT NULL \r\n" +
				"    AND O.RM03_TFIN <= R.RM03_TFIN) AS FINISHED_ORDER \r\n" +
				"  FROM RM03 R \r\n" +
				"  WHERE R.RM03_TFIN IS NOT NULL AND R.RM03_DATE >= @start AND R.RM03_DATE < @dayAfter \r\n" +
				"   AND R.RM03_ROUT IN (" + _AddListParameters(cmd, "@route", lRoutes) + ")) STOPS \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = RM03_CUST \r\n" +
				"ORDER BY RM03_DATE, RM03_ROUT, FINISHED_ORDER";

			ReportDataSet = _GetDataSet(cmd, "RouteOrderVariance");

			return true;
		}
	}
}
