/*
 * Builds the assigned-hauls report. The constructor picks the layout and stores the date range cut
 * to whole days. CustomizeReport then sets the header parameters and runs one grouped query, and
 * its rows become the report's data set. Each route row in the range is matched to its service and
 * counted per container size and unit.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportAssignedHaulsByContainerSize
{
	/// <summary>
	/// Counts the hauls assigned to routes (rm03) in a date range by the container size and unit
	/// of measure of their services.
	/// </summary>
	public class Report_AssignedHaulsByContainerSize : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;

		public Report_AssignedHaulsByContainerSize(DateTime start, DateTime end)
		{
			CrystalReport = new CrystalReport_AssignedHaulsByContainerSize();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_AssignedHaulsByContainerSize.rpt";
			bDefaultReport = CustReport.bDefault_AssignedHaulsByContainerSize;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			// Dropping the time of day makes the range cover whole days, which the exclusive end
			// below relies on.
			dtStart = start.Date;
			dtEnd = end.Date;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());

			// The inner join drops route rows with no matching service. A row with no quantity
			// still counts as a haul but adds 0 to QUANTITY.
			SqlCommand cmd = new SqlCommand("SELECT CM05_SIZE, CM05_UOM, COUNT(*) AS HAULS, SUM(ISNULL(RM03_QTY,0)) AS QUANTITY \r\n" +
				"FROM RM03 \r\n" +
				"INNER JOIN CM05 ON CM05_CUST = RM03_CUST AND CM05_SITE = RM03_SITE AND CM05_SERV = RM03_SERV \r\n" +
				"WHERE RM03_DATE >= @start AND RM03_DATE < @dayAfter \r\n" +
				"GROUP BY CM05_SIZE, CM05_UOM \r\n" +
				"ORDER BY CM05_UOM, CM05_SIZE");
			cmd.Parameters.AddWithValue("@start", dtStart);
			// The end is exclusive at midnight after dtEnd, so rows timed during the last day
			// still count: 1/1 to 1/31 selects dates from 1/1 00:00 up to but not including 2/1
			// 00:00.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));

			ReportDataSet = _GetDataSet(cmd, "AssignedHauls");

			return true;
		}
	}
}
