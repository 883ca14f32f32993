/*
 * Builds the scale activity report from ticket headers (LF05H) and their lines (LF05D). The base
 * constructor stores every option, and the other three chain to it and then set the value their
 * filter needs: the named keys, the group ids or the range ends. The filter passed in has to match
 * the overload, since CustomizeReport reads only the field for that filter. CustomizeReport sends
 * the options to the layout, builds one lines query with the filters appended, and either runs it
 * as is or wraps it as a subquery for the per-key totals and the material totals.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportActivity
{
	/// <summary>
	/// The scale activity report: the ticket lines of the chosen facilities in the dates (void
	/// tickets left out), inbound, outbound or both, cash, charge or both, open, closed or both,
	/// of intercompany and/or other customers, by customer or by material: all of them, the ones
	/// named, those of the reporting groups chosen or those in a range. The summary totals each
	/// customer or material; the material summary totals the materials.
	/// </summary>
	public class Report_Activity : ReportBase.TxReport
	{
		/// <summary>
		/// Selects the clause CustomizeReport adds on the customer or material key; All adds none.
		/// </summary>
		public enum FilterType { All, Specific, Group, Range }

		public enum ReportType { ByCustomer, ByMaterial }

		private string _strCompanies, _strFacilities, _strFacilityDesc, _strTicketType, _strTicketTypeDesc, _strBound, _strTicketStatus;
		private DateTime _dtFrom, _dtTo;
		private bool _bDetail, _bMaterialSummary, _bReportSummary, _bIntercompany, _bNonIntercompany, _bPageBreak;
		private ReportType _type;
		private FilterType _filter;
		/// <summary>
		/// These start empty so that any overload which does not set them still leaves non-null
		/// values.
		/// </summary>
		private string _strSelected = "", _strRangeFrom = "", _strRangeTo = "";

		/// <param name="facilities">the quoted facility codes</param>
		/// <param name="ticketType">"Cash", "Charge" or all</param>
		/// <param name="bound">"Inbound", "Outbound" or both</param>
		/// <param name="ticketStatus">"Open", "Closed" or all</param>
		public Report_Activity(string companies, DateTime dateFrom, DateTime dateTo, string facilities, string facilityDesc, string ticketType, string ticketTypeDesc,
			bool detail, ReportType type, FilterType filter, bool materialSummary, string bound, string ticketStatus, bool reportSummary,
			bool includeIntercompany, bool includeNonIntercompany, bool pageBreak)
		{
			CrystalReport = new CrystalReport_Activity();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_Activity.rpt";
			bDefaultReport = CustReport.bDefault_ReportActivity;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_strCompanies = companies;
			_dtFrom = dateFrom;
			_dtTo = dateTo;
			_strFacilities = facilities;
			_strFacilityDesc = facilityDesc;
			_strTicketType = ticketType;
			_strTicketTypeDesc = ticketTypeDesc;
			_bDetail = detail;
			_type = type;
			_filter = filter;
			_bMaterialSummary = materialSummary;
			_strBound = bound;
			_strTicketStatus = ticketStatus;
			_bReportSummary = reportSummary;
			_bIntercompany = includeIntercompany;
			_bNonIntercompany = includeNonIntercompany;
			_bPageBreak = pageBreak;
		}

		/// <param name="specific">the customers or materials named (quoted)</param>
		public Report_Activity(string companies, DateTime dateFrom, DateTime dateTo, string facilities, string facilityDesc, string ticketType, string ticketTypeDesc,
			bool detail, ReportType type, FilterType filter, bool materialSummary, string bound, string specific, string ticketStatus, bool reportSummary,
			bool includeIntercompany, bool includeNonIntercompany, bool pageBreak)
			: this(companies, dateFrom, dateTo, facilities, facilityDesc, ticketType, ticketTypeDesc, detail, type, filter, materialSummary, bound, ticketStatus,
				reportSummary, includeIntercompany, includeNonIntercompany, pageBreak)
		{
			_strSelected = specific;
		}

		/// <param name="groups">the reporting group ids chosen, comma-separated</param>
		public Report_Activity(string companies, DateTime dateFrom, DateTime dateTo, string facilities, string facilityDesc, string ticketType, string ticketTypeDesc,
			bool detail, ReportType type, FilterType filter, bool materialSummary, string bound, string groups, string ticketStatus, bool reportSummary,
			bool includeIntercompany, bool includeNonIntercompany)
			: this(companies, dateFrom, dateTo, facilities, facilityDesc, ticketType, ticketTypeDesc, detail, type, filter, materialSummary, bound, ticketStatus,
				reportSummary, includeIntercompany, includeNonIntercompany, false)
		{
			// This overload passes false for page break, so group reports never break pages.
			_strSelected = groups;
		}

		/// <param name="rangeFrom">the first customer or material of the range</param>
		/// <param name="rangeTo">the last customer or material of the range</param>
		public Report_Activity(string companies, DateTime dateFrom, DateTime dateTo, string facilities, string facilityDesc, string ticketType, string ticketTypeDesc,
			bool detail, ReportType type, FilterType filter, bool materialSummary, string bound, string rangeFrom, string rangeTo, string ticketStatus, bool reportSummary,
			bool includeIntercompany, bool includeNonIntercompany, bool pageBreak)
			: this(companies, dateFrom, dateTo, facilities, facilityDesc, ticketType, ticketTypeDesc, detail, type, filter, materialSummary, bound, ticketStatus,
				reportSummary, includeIntercompany, includeNonIntercompany, pageBreak)
		{
			// BETWEEN includes both ends, so the first and last keys of the range are reported.
			_strRangeFrom = rangeFrom;
			_strRangeTo = rangeTo;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("Companies", _strCompanies);
			SetDiscreteParameterValue("DateRange", _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString());
			SetDiscreteParameterValue("Facility", _strFacilityDesc);
			SetDiscreteParameterValue("TicketType", _strTicketTypeDesc);
			SetDiscreteParameterValue("Bound", _strBound);
			SetDiscreteParameterValue("TicketStatus", _strTicketStatus);
			SetDiscreteParameterValue("Type", _type.ToString());
			SetDiscreteParameterValue("Filter", _filter.ToString());
			SetDiscreteParameterValue("Detail", _bDetail);
			SetDiscreteParameterValue("PageBreak", _bPageBreak);

			bool bByCustomer = _type == ReportType.ByCustomer;
			SqlCommand cmd = new SqlCommand();
			// The end bound is the day after the end date, used with a strict less-than, so
			// tickets at any time on the end date are kept: from 1 Mar to 31 Mar gives TICKETDATE
			// >= 1 Mar 00:00 and < 1 Apr 00:00.
			cmd.Parameters.AddWithValue("@from", _dtFrom.Date);
			cmd.Parameters.AddWithValue("@dayAfter", _dtTo.Date.AddDays(1));
			// Inbound tickets are dated by LF05H_DTEI and all others by LF05H_DTEO. The same
			// expression drives the date filter, the TICKETDATE column and the detail sort.
			string strTicketDate = "CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END";
			// WEIGHT is the gap between the in and out weights less the adjusted quantity, with
			// nulls as 0: in 12000, out 4000, adjustment 200 gives 7800. The CP01 join uses only
			// the customer row with no site, and supplies the intercompany flag.
			string strLines = "SELECT LF05H_NUMB, " + strTicketDate + " AS TICKETDATE, LF05H_FCTY, LM01_NAME, LF05H_CUST, CM03_NAME, LF05D_MATL, LM04_DESC, " +
				"CASE WHEN LF05H_INBOUND = 1 THEN 'In' ELSE 'Out' END AS BOUND, " +
				"ABS(ISNULL(LF05D_WEII, 0) - ISNULL(LF05D_WEIO, 0)) - ISNULL(LF05D_ADJQTY, 0) AS WEIGHT, ISNULL(LF05D_TQTY, 0) AS VOLUME, LF05D_TUOM, ISNULL(LF05D_TOT, 0) AS AMOUNT " +
				"FROM LF05H INNER JOIN LF05D ON LF05H_ID = LF05D_LINK " +
				"LEFT OUTER JOIN LM01 ON LF05H_FCTY = LM01_DSTE LEFT OUTER JOIN CM03 ON LF05H_CUST = CM03_CUST LEFT OUTER JOIN LM04 ON LF05D_MATL = LM04_CODE " +
				"LEFT OUTER JOIN CP01 ON LF05H_CUST = CP01_CUST AND CP01_SITE IS NULL " +
				"WHERE LF05H_VOID = 0 AND " + strTicketDate + " >= @from AND " + strTicketDate + " < @dayAfter " +
				"AND LF05H_FCTY IN (" + _AddListParameters(cmd, "@facility", _strFacilities) + ") ";
			// Any other bound value adds no clause, so both directions are kept.
			if (_strBound == "Inbound")
				strLines += "AND LF05H_INBOUND = 1 ";
			else if (_strBound == "Outbound")
				strLines += "AND LF05H_INBOUND = 0 ";
			// A null cash flag counts as charge, and a null closed flag below counts as open.
			if (_strTicketType == "Cash")
				strLines += "AND LF05H_CASH = 1 ";
			else if (_strTicketType == "Charge")
				strLines += "AND ISNULL(LF05H_CASH, 0) = 0 ";
			if (_strTicketStatus == "Open")
				strLines += "AND ISNULL(LF05H_CLOSED, 0) = 0 ";
			else if (_strTicketStatus == "Closed")
				strLines += "AND LF05H_CLOSED = 1 ";
			// A customer with no CP01 row counts as non-intercompany. If both flags are false, the
			// two clauses need the flag to be 0 and 1 at once, so no line is returned.
			if (!_bIntercompany)
				strLines += "AND ISNULL(CP01_INTERCO, 0) = 0 ";
			if (!_bNonIntercompany)
				strLines += "AND CP01_INTERCO = 1 ";
			// The key is the customer or the material, following the report type; the filter,
			// grouping and detail sort all use it.
			string strKey = bByCustomer ? "LF05H_CUST" : "LF05D_MATL";
			switch (_filter)
			{
				case FilterType.Specific:
					strLines += "AND " + strKey + " IN (" + _AddListParameters(cmd, "@selected", _strSelected) + ") ";
					break;
				case FilterType.Range:
					strLines += "AND " + strKey + " BETWEEN @rangeFrom AND @rangeTo ";
					cmd.Parameters.AddWithValue("@rangeFrom", _strRangeFrom);
					cmd.Parameters.AddWithValue("@rangeTo", _strRangeTo);
					break;
				case FilterType.Group:
					// A group filter keeps keys found in the membership table for any of the
					// chosen group ids: RG04 for customers, RG01 for materials.
					strLines += "AND " + strKey + " IN (SELECT " + (bByCustomer ? "RG04_CUST FROM RG04 WHERE RG04_GRPID" : "RG01_MATL FROM RG01 WHERE RG01_GRPID") +
						" IN (" + _AddListParameters(cmd, "@group", _strSelected) + ")) ";
					break;
			}

			// LINES counts the ticket lines behind each total, and the sums are rounded to two
			// decimals.
			string strTotals = "CAST(SUM(WEIGHT) AS decimal(18,2)) AS WEIGHT, CAST(SUM(VOLUME) AS decimal(18,2)) AS VOLUME, CAST(SUM(AMOUNT) AS decimal(18,2)) AS AMOUNT, COUNT(*) AS LINES";
			string strGroup = bByCustomer ? "LF05H_CUST, CM03_NAME" : "LF05D_MATL, LM04_DESC";
			// The summary groups the filtered lines by key and name. The detail keeps every line,
			// ordered by key, then date, then ticket number.
			cmd.CommandText = _bReportSummary
				? "SELECT " + strGroup + ", " + strTotals + " FROM (" + strLines + ") LINES GROUP BY " + strGroup + " ORDER BY " + strGroup
				: strLines + "ORDER BY " + strKey + ", TICKETDATE, LF05H_NUMB";
			DataSet ds = _GetDataSet(cmd, "Activity");
			if (_bMaterialSummary)
			{
				// Reuses the same command and its parameters, so the parameters added above must
				// stay on cmd. Only the text changes, and materials are grouped whatever the
				// report type is.
				cmd.CommandText = "SELECT LF05D_MATL, LM04_DESC, " + strTotals + " FROM (" + strLines + ") LINES GROUP BY LF05D_MATL, LM04_DESC ORDER BY LF05D_MATL";
				// The table is copied because a DataTable can belong to only one DataSet at a
				// time.
				ds.Tables.Add(_GetDataSet(cmd, "MaterialSummary").Tables[0].Copy());
			}
			ReportDataSet = ds;

			return true;
		}
	}
}
