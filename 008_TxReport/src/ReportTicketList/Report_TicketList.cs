/*
 * Builds a scale-ticket listing from the SQL Server tables queried below. The constructor stores
 * the filters, and CustomizeReport then sets the header parameters, builds one parameterised query
 * from those filters and replaces ReportDataSet with its result in a table named "TicketList".
 * Each result row is one ticket (LF05H) with its line totals (LF05D).
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportTicketList
{
	/// <summary>
	/// Lists the scale tickets (lf05h) of a date range and a range of ticket numbers, of one
	/// facility or all, with each ticket's net weight and total from its lines (lf05d).
	/// </summary>
	public class Report_TicketList : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		long lTicketFrom;
		long lTicketTo;
		string strFacility;
		bool bIncludeVoid;

		/// <param name="facility">a facility code, or "" for all</param>
		public Report_TicketList(DateTime start, DateTime end, string ticketFrom, string ticketTo, string facility, bool includeVoid)
		{
			CrystalReport = new CrystalReport_TicketList();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_TicketList.rpt";
			bDefaultReport = CustReport.bDefault_ReportTicketList;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			// Only the dates are kept, so the range covers whole days.
			dtStart = start.Date;
			dtEnd = end.Date;
			// A ticket bound that is not numeric throws here, before any query runs.
			lTicketFrom = Convert.ToInt64(ticketFrom);
			lTicketTo = Convert.ToInt64(ticketTo);
			strFacility = facility ?? "";
			bIncludeVoid = includeVoid;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("ticketRange", lTicketFrom + " to " + lTicketTo);
			SetDiscreteParameterValue("includeVoid", bIncludeVoid);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			// The end date is an exclusive bound on the next midnight, so every ticket weighed
			// during the end date is included: an end of 3/5 gives LF05H_DTEI < 3/6 00:00.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			cmd.Parameters.AddWithValue("@ticketFrom", lTicketFrom);
			cmd.Parameters.AddWithValue("@ticketTo", lTicketTo);
			// The left join keeps tickets that have no lines; their ISNULLs make both sums 0. Net
			// weight per line is the weight in, minus the weight out, minus the adjusted quantity.
			string strSQL = "SELECT LF05H_NUMB, LF05H_FCTY, LM01_NAME, LF05H_DTEI, LF05H_DTEO, LF05H_CUST, CM03_NAME, LF05H_TRUK, LF05H_VOID, \r\n" +
				"SUM(ISNULL(LF05D_WEII,0) - ISNULL(LF05D_WEIO,0) - ISNULL(LF05D_ADJQTY,0)) AS NET_WEIGHT, SUM(ISNULL(LF05D_TOT,0)) AS TOTAL \r\n" +
				"FROM LF05H \r\n" +
				"LEFT OUTER JOIN LF05D ON LF05D_LINK = LF05H_ID \r\n" +
				"LEFT OUTER JOIN LM01 ON LM01_DSTE = LF05H_FCTY \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST \r\n" +
				"WHERE LF05H_DTEI >= @start AND LF05H_DTEI < @dayAfter AND CAST(LF05H_NUMB AS bigint) >= @ticketFrom AND CAST(LF05H_NUMB AS bigint) <= @ticketTo \r\n";
			if (strFacility != "")
			{
				strSQL += " AND LF05H_FCTY = @facility \r\n";
				cmd.Parameters.AddWithValue("@facility", strFacility);
			}
			if (!bIncludeVoid)
			{
				// A NULL void flag counts as not void.
				strSQL += " AND ISNULL(LF05H_VOID,0) = 0 \r\n";
			}
			// The GROUP BY must repeat every non-aggregated column in the SELECT, or SQL Server
			// rejects the query.
			cmd.CommandText = strSQL +
				"GROUP BY LF05H_NUMB, LF05H_FCTY, LM01_NAME, LF05H_DTEI, LF05H_DTEO, LF05H_CUST, CM03_NAME, LF05H_TRUK, LF05H_VOID \r\n" +
				"ORDER BY LF05H_FCTY, LF05H_NUMB";

			ReportDataSet = _GetDataSet(cmd, "TicketList");

			return true;
		}
	}
}
