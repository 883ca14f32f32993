/*
 * Builds the historical LEED report by storing its date range, customer choices and two flags at
 * construction, then building one parameterised SQL query in CustomizeReport. The query groups the
 * tickets' LEED breakdowns by customer, site and material and sums the ticket weight and the
 * diverted weight. The Crystal parameters are set first, and the query result then becomes
 * ReportDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportHistoricalLEED
{
	/// <summary>
	/// The LEED audit of past disposal tickets (lm02): per customer, site and LEED material of the
	/// tickets' breakdowns (leedw_breakdown), the ticket weight and the part of it diverted (the
	/// breakdown's percentage of the ticket's LEED weight).
	/// </summary>
	public class Report_HistoricalLEED : ReportBase.TxReport
	{
		DateTime dtFrom;
		DateTime dtTo;
		DataView dvCustomers;
		bool bPercent;
		bool bExcludeInactive;

		/// <param name="customers">rows CUST and SITE (site 0 for all of the customer's sites); none for all customers</param>
		/// <param name="percent">show the diverted percentage</param>
		/// <param name="excludeInactive">leave out the LEED materials that are not active</param>
		public Report_HistoricalLEED(DateTime from, DateTime to, DataView customers, bool percent, bool excludeInactive)
		{
			CrystalReport = new CrystalReport_HistoricalLEED();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_HistoricalLEED.rpt";
			bDefaultReport = CustReport.bDefault_ReportHistoricalLEED;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			// Only the date parts are kept, so the range covers whole days whatever times the
			// caller passes.
			dtFrom = from.Date;
			dtTo = to.Date;
			dvCustomers = customers;
			bPercent = percent;
			bExcludeInactive = excludeInactive;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtFrom.ToShortDateString() + " to " + dtTo.ToShortDateString());
			SetDiscreteParameterValue("showPercent", bPercent);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtFrom);
			// The end bound is exclusive: with to = 31 March, a ticket stamped 31 March 23:59 is
			// before 1 April 00:00 and is still included.
			cmd.Parameters.AddWithValue("@dayAfter", dtTo.AddDays(1));
			// DIVERTED_PERCENT is a weight-weighted average; for 100 at 50% and 300 at 10% it
			// gives (5000 + 300) / 400 = 13.25, and it gives 0 when the summed weight is 0.
			string strSQL = "SELECT LM02_CUST, CM03_NAME, LM02_SITE, CM04_NAME, M.LEEDW_MATLID, M.LEEDW_MATL, \r\n" +
				"SUM(ISNULL(LM02_LEEDWEIGHT,0)) AS TICKET_WEIGHT, SUM(ISNULL(LM02_LEEDWEIGHT,0) * ISNULL(LEEDW_PERCENT,0) / 100) AS DIVERTED_WEIGHT" +
				(bPercent ? ", \r\nCASE WHEN SUM(ISNULL(LM02_LEEDWEIGHT,0)) = 0 THEN 0 ELSE SUM(ISNULL(LM02_LEEDWEIGHT,0) * ISNULL(LEEDW_PERCENT,0)) / SUM(ISNULL(LM02_LEEDWEIGHT,0)) END AS DIVERTED_PERCENT" : "") + " \r\n" +
				"FROM LEEDW_BREAKDOWN \r\n" +
				"INNER JOIN LM02 ON LM02_ID = LEEDW_TICKETID \r\n" +
				"LEFT OUTER JOIN " + User.strDataBase_DATA + ".dbo.LEEDW_MATERIAL M ON M.LEEDW_MATLID = LEEDW_BREAKDOWN.LEEDW_MATLID \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = LM02_CUST \r\n" +
				"LEFT OUTER JOIN CM04 ON CM04_CUST = LM02_CUST AND CM04_SITE = LM02_SITE \r\n" +
				"WHERE LM02_DATE >= @start AND LM02_DATE < @dayAfter \r\n";
			if (bExcludeInactive)
			{
				// ISNULL with 1 keeps breakdowns whose material row has no active flag or has no
				// matching material row at all.
				strSQL += " AND ISNULL(M.LEEDW_ACTIVE,1) = 1 \r\n";
			}
			List<string> lAccounts = new List<string>();
			foreach (DataRowView drv in dvCustomers)
			{
				// A null customer is read as 0 and skipped, and a null site becomes 0, which
				// matches every site of that customer.
				int iCust = drv["CUST"] == DBNull.Value ? 0 : Convert.ToInt32(drv["CUST"]);
				int iSite = drv["SITE"] == DBNull.Value ? 0 : Convert.ToInt32(drv["SITE"]);
				if (iCust == 0)
				{
					continue;
				}
				// Parameter names take their number from the list count, so they stay unique and
				// consecutive even when rows are skipped.
				int i = lAccounts.Count;
				cmd.Parameters.AddWithValue("@cust" + i, iCust);
				cmd.Parameters.AddWithValue("@site" + i, iSite);
				lAccounts.Add("(LM02_CUST = @cust" + i + " AND (@site" + i + " = 0 OR LM02_SITE = @site" + i + "))");
			}
			// With no usable customer rows no account filter is added, so every customer is
			// reported.
			if (lAccounts.Count > 0)
			{
				strSQL += " AND (" + string.Join(" OR ", lAccounts.ToArray()) + ") \r\n";
			}
			cmd.CommandText = strSQL +
				"GROUP BY LM02_CUST, CM03_NAME, LM02_SITE, CM04_NAME, M.LEEDW_MATLID, M.LEEDW_MATL \r\n" +
				"ORDER BY LM02_CUST, LM02_SITE, M.LEEDW_MATL";

			ReportDataSet = _GetDataSet(cmd, "HistoricalLEED");

			return true;
		}
	}
}
