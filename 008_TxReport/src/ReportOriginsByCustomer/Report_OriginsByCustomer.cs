/*
 * Builds the origins by customer report. The constructor keeps the date range, cut to whole days,
 * and the customer number range. CustomizeReport sets the header parameters and runs one grouped
 * query, whose rows go into the table OriginsByCustomer of ReportDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportOriginsByCustomer
{
	/// <summary>
	/// Where the customers' loads came from: for each customer of a range and each origin (cd24)
	/// given on the lines of its scale tickets (lf05o) in a date range, the tickets and the net
	/// weight by the origin's percentage.
	/// </summary>
	public class Report_OriginsByCustomer : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		int iCustomerFrom;
		int iCustomerTo;

		public Report_OriginsByCustomer(DateTime start, DateTime end, int customerFrom, int customerTo)
		{
			CrystalReport = new CrystalReport_OriginsByCustomer();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_OriginsByCustomer.rpt";
			bDefaultReport = CustReport.bDefault_ReportOriginsByCustomer;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			// Times are dropped here, so the header text and the query both work in whole days.
			dtStart = start.Date;
			dtEnd = end.Date;
			iCustomerFrom = customerFrom;
			iCustomerTo = customerTo;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("DateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("CustomerRange", iCustomerFrom + " to " + iCustomerTo);
			SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

			// Each origin line carries a percentage of its ticket line's net weight, which is
			// weight in minus weight out minus adjustment. Summing weight × percentage / 100
			// therefore splits a ticket between its origins. For example, a line of 20000 in and
			// 8000 out, with no adjustment, at 25 percent adds 3000. Void tickets are skipped.
			// COUNT DISTINCT counts a ticket once per customer and origin, even when several of
			// its lines name that origin.
			SqlCommand cmd = new SqlCommand("SELECT LF05H_CUST, CM03_NAME, LF05O_ORIG, CD24_DESC, COUNT(DISTINCT LF05H_ID) AS TICKETS, \r\n" +
				"SUM((ISNULL(LF05D_WEII,0) - ISNULL(LF05D_WEIO,0) - ISNULL(LF05D_ADJQTY,0)) * ISNULL(LF05O_PERC,0) / 100) AS NET_WEIGHT \r\n" +
				"FROM LF05O \r\n" +
				"INNER JOIN LF05D ON LF05D_ID = LF05O_LINK \r\n" +
				"INNER JOIN LF05H ON LF05H_ID = LF05D_LINK \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST \r\n" +
				"LEFT OUTER JOIN CD24 ON CD24_CODE = LF05O_ORIG \r\n" +
				"WHERE ISNULL(LF05H_VOID,0) = 0 AND LF05H_DTEI >= @start AND LF05H_DTEI < @dayAfter AND LF05H_CUST >= @custFrom AND LF05H_CUST <= @custTo \r\n" +
				"GROUP BY LF05H_CUST, CM03_NAME, LF05O_ORIG, CD24_DESC \r\n" +
				"ORDER BY LF05H_CUST, LF05O_ORIG");
			cmd.Parameters.AddWithValue("@start", dtStart);
			// dtEnd has no time part, so adding one day makes the whole end date count. The
			// customer range is inclusive at both ends.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			cmd.Parameters.AddWithValue("@custFrom", iCustomerFrom);
			cmd.Parameters.AddWithValue("@custTo", iCustomerTo);

			ReportDataSet = _GetDataSet(cmd, "OriginsByCustomer");

			return true;
		}
	}
}
