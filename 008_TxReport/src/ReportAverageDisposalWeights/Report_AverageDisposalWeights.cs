/*
 * Builds the average-disposal-weight report. The constructor stores the choices, and
 * CustomizeReport sets the header parameters and builds one command. A shared FROM clause joins
 * the hauls per service to their converted ticket weights, with optional activity and type
 * filters. The summary or detail SELECT is then wrapped around it, and its result becomes
 * ReportDataSet. List filters put their parameters on the same command whose text they extend.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportAverageDisposalWeights
{
	/// <summary>
	/// The average disposal weight per haul: for each service of the chosen types and customers,
	/// the hauls (completed calls, sm01, of the chosen activities) in a date range and the weight of
	/// its disposal tickets (lm02) in the same range in one weight unit; per service, or totalled
	/// per service type.
	/// </summary>
	public class Report_AverageDisposalWeights : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		int iCustomerFrom;
		int iCustomerTo;
		bool bSummary;
		bool bAllActivities;
		bool bAllServiceTypes;
		/// <summary>
		/// These are read only when the matching "all" flag is false; each item becomes a string
		/// through ToString for the IN list.
		/// </summary>
		ArrayList aActivities;
		ArrayList aServiceTypes;
		string strWeightUOM;
		string strSortBy;

		/// <param name="sortBy">"Customer", "Weight Ascending" or "Weight Descending"</param>
		public Report_AverageDisposalWeights(DateTime start, DateTime end, int customerFrom, int customerTo, bool summary, bool allActivities,
			bool allServiceTypes, ArrayList activities, ArrayList serviceTypes, string weightUOM, string sortBy)
		{
			CrystalReport = new CrystalReport_AverageDisposalWeights();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_AverageDisposalWeights.rpt";
			bDefaultReport = CustReport.bDefault_AverageDisposalWeights;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dtStart = start.Date;
			dtEnd = end.Date;
			iCustomerFrom = customerFrom;
			iCustomerTo = customerTo;
			bSummary = summary;
			bAllActivities = allActivities;
			bAllServiceTypes = allServiceTypes;
			aActivities = activities;
			aServiceTypes = serviceTypes;
			strWeightUOM = weightUOM;
			strSortBy = sortBy;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("customerRange", iCustomerFrom + " to " + iCustomerTo);
			SetDiscreteParameterValue("weightUnit", strWeightUOM);
			SetDiscreteParameterValue("summary", bSummary);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			// The range end is exclusive at midnight after dtEnd, and the same bounds apply to
			// both hauls and tickets.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			cmd.Parameters.AddWithValue("@custFrom", iCustomerFrom);
			cmd.Parameters.AddWithValue("@custTo", iCustomerTo);
			// A ticket already in this unit counts with factor 1; any other is multiplied by its
			// LM06 factor, or by 0 if none exists. For example, 3 units at factor 2000 plus 1000
			// in @uom give 6000 + 1000 = 7000.
			cmd.Parameters.AddWithValue("@uom", strWeightUOM);

			// The hauls of each service, and the weight of its tickets (lm06 holds the factor from
			// a unit to another).
			string strFrom = "FROM (SELECT SM01_CUST, SM01_SITE, SM01_SERV, COUNT(*) AS HAULS FROM SM01 \r\n" +
				"  WHERE SM01_DATE >= @start AND SM01_DATE < @dayAfter AND SM01_CUST >= @custFrom AND SM01_CUST <= @custTo \r\n" +
				(bAllActivities ? "" : "  AND SM01_ACTV IN (" + _AddListParameters(cmd, "@actv", Array.ConvertAll(aActivities.ToArray(), o => o.ToString())) + ") \r\n") +
				"  GROUP BY SM01_CUST, SM01_SITE, SM01_SERV) H \r\n" +
				"INNER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV \r\n" +
				"LEFT OUTER JOIN (SELECT LM02_CUST, LM02_SITE, LM02_SERV, \r\n" +
				"  SUM(ISNULL(LM02_DQTY,0) * CASE WHEN LM02_DUOM = @uom THEN 1 ELSE ISNULL(LM06_FACT,0) END) AS WEIGHT FROM LM02 \r\n" +
				"  LEFT OUTER JOIN LM06 ON LM06_UOM1 = LM02_DUOM AND LM06_UOM2 = @uom \r\n" +
				"  WHERE LM02_DATE >= @start AND LM02_DATE < @dayAfter \r\n" +
				"  GROUP BY LM02_CUST, LM02_SITE, LM02_SERV) W ON LM02_CUST = SM01_CUST AND LM02_SITE = SM01_SITE AND LM02_SERV = SM01_SERV \r\n" +
				"LEFT OUTER JOIN CD05 ON CD05_CODE = CM05_TYPE \r\n";
			// It is empty when all types are chosen. In the detail query it comes after the CM03
			// and CM04 joins, because WHERE must follow every join.
			string strWhere = bAllServiceTypes ? "" : "WHERE CM05_TYPE IN (" + _AddListParameters(cmd, "@type", Array.ConvertAll(aServiceTypes.ToArray(), o => o.ToString())) + ") \r\n";
			// Any other sortBy, including "Customer", gives "" and the per-query default order.
			string strAverage = strSortBy == "Weight Ascending" ? "AVERAGE_WEIGHT" : strSortBy == "Weight Descending" ? "AVERAGE_WEIGHT DESC" : "";

			if (bSummary)
			{
				// Total weight is divided by total hauls, not averaged per service: 2 hauls
				// weighing 100 and 8 weighing 900 give 1000 / 10 = 100. Each row has at least one
				// haul, so the divisor is never zero.
				cmd.CommandText = "SELECT CM05_TYPE, CD05_DESC, SUM(HAULS) AS HAULS, SUM(ISNULL(WEIGHT,0)) AS WEIGHT, \r\n" +
					"SUM(ISNULL(WEIGHT,0)) / SUM(HAULS) AS AVERAGE_WEIGHT \r\n" +
					strFrom + strWhere +
					"GROUP BY CM05_TYPE, CD05_DESC \r\n" +
					"ORDER BY " + (strAverage == "" ? "CM05_TYPE" : strAverage);
			}
			else
			{
				// There is one row per service with hauls in the range. A service with no tickets
				// shows weight 0.
				cmd.CommandText = "SELECT CM05_CUST, CM03_NAME, CM05_SITE, CM04_NAME, CM05_SERV, CM05_TYPE, CD05_DESC, HAULS, ISNULL(WEIGHT,0) AS WEIGHT, \r\n" +
					"ISNULL(WEIGHT,0) / HAULS AS AVERAGE_WEIGHT \r\n" +
					strFrom +
					"LEFT OUTER JOIN CM03 ON CM03_CUST = CM05_CUST \r\n" +
					"LEFT OUTER JOIN CM04 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE \r\n" +
					strWhere +
					"ORDER BY " + (strAverage == "" ? "CM05_CUST, CM05_SITE, CM05_SERV" : strAverage);
			}

			ReportDataSet = _GetDataSet(cmd, "AverageDisposalWeights");

			return true;
		}
	}
}
