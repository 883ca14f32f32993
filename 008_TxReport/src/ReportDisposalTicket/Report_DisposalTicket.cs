/*
 * Lists disposal tickets for a date range, either one line per ticket or totalled per facility and
 * material, with quantities optionally converted to one unit. The constructor taking a customer
 * range chains to the list constructor with a null list, so a null aSpecificCustSites is what
 * selects range mode. CustomizeReport sets the heading parameters, builds one parameterised WHERE
 * clause from every filter, then picks a grouped or a detail SELECT around it and gives the
 * command to _GetDataSet, whose result becomes ReportDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportDisposalTicket
{
	/// <summary>
	/// Lists the disposal tickets (lm02) of a date range, ticket by ticket or totalled per facility
	/// and material, for a range or a list of customers. A ticket of customer 0 is non-billable.
	/// </summary>
	public class Report_DisposalTicket : ReportBase.TxReport
	{
		int iCustomerFrom;
		int iCustomerTo;
		int[][] aSpecificCustSites;
		DateTime dtStart;
		DateTime dtEnd;
		int iTicketType;
		string strSummaryUOM;
		DataSet dsSelections;
		bool bSummary;
		string strCustomerType;
		int iOrderBy;
		bool bGroupByFacility;
		bool bDisposalByRoute;
		string strTicketFrom;
		string strTicketTo;
		bool bIncludeReconciled;

		/// <param name="ticketType">1 billable, 2 non-billable, 3 both</param>
		/// <param name="summaryUOM">the unit the summary converts to; blank for none</param>
		/// <param name="selections">tables LM01 and LM04: the facilities and materials whose INCLUDE is set; an empty table for all</param>
		/// <param name="customerType">a customer type; blank for all</param>
		/// <param name="orderBy">1 ticket, 2 customer, 3 date</param>
		/// <param name="disposalByRoute">with the non-billable tickets of routes</param>
		public Report_DisposalTicket(int customerFrom, int customerTo, DateTime start, DateTime end, int ticketType, string summaryUOM,
			DataSet selections, bool summary, string customerType, int orderBy, bool groupByFacility, bool disposalByRoute,
			string ticketFrom, string ticketTo, bool includeReconciled)
			: this(null, start, end, ticketType, summaryUOM, selections, summary, customerType, orderBy, groupByFacility, disposalByRoute, ticketFrom, ticketTo, includeReconciled)
		{
			// Set after the chained constructor has run; in list mode both stay 0 and are still
			// sent as report parameters.
			iCustomerFrom = customerFrom;
			iCustomerTo = customerTo;
		}

		/// <param name="specificCustSites">customer, site, service of each chosen account; -1 for any site or service</param>
		public Report_DisposalTicket(int[][] specificCustSites, DateTime start, DateTime end, int ticketType, string summaryUOM,
			DataSet selections, bool summary, string customerType, int orderBy, bool groupByFacility, bool disposalByRoute,
			string ticketFrom, string ticketTo, bool includeReconciled)
		{
			CrystalReport = new CrystalReport_DisposalTicket();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_DisposalTicket.rpt";
			bDefaultReport = CustReport.bDefault_ReportDisposalTicketListing;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			aSpecificCustSites = specificCustSites;
			dtStart = start.Date;
			dtEnd = end.Date;
			iTicketType = ticketType;
			// summaryUOM, customerType, ticketFrom and ticketTo must not be null, because each is
			// trimmed here.
			strSummaryUOM = summaryUOM.Trim();
			dsSelections = selections;
			bSummary = summary;
			strCustomerType = customerType.Trim();
			iOrderBy = orderBy;
			bGroupByFacility = groupByFacility;
			bDisposalByRoute = disposalByRoute;
			strTicketFrom = ticketFrom.Trim();
			strTicketTo = ticketTo.Trim();
			bIncludeReconciled = includeReconciled;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("UserIdField", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("SummaryReport", bSummary);
			SetDiscreteParameterValue("DateFrom", dtStart);
			SetDiscreteParameterValue("DateTo", dtEnd);
			SetDiscreteParameterValue("CustomerFrom", iCustomerFrom);
			SetDiscreteParameterValue("CustomerTo", iCustomerTo);
			// True for types 2 and 3, the choices that take in non-billable tickets.
			SetDiscreteParameterValue("NBIncluded", iTicketType != 1);
			SetDiscreteParameterValue("SpecificCustomers", aSpecificCustSites != null);
			SetDiscreteParameterValue("SortBy", iOrderBy);
			SetDiscreteParameterValue("GroupBy", bGroupByFacility);
			SetDiscreteParameterValue("ShowRoutSumm", bDisposalByRoute);
			SetDiscreteParameterValue("TicketFrom", strTicketFrom);
			SetDiscreteParameterValue("TicketTo", strTicketTo);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			// Adding a day and comparing with "<" keeps tickets stamped at any time on the end
			// date.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			string strWhere = "WHERE LM02_DATE >= @start AND LM02_DATE < @dayAfter \r\n";
			// Table 0 is treated as facilities and table 1 as materials; each adds numbered
			// parameters such as @facility0.
			strWhere += _Included(cmd, dsSelections.Tables[0], "LM01_DSTE", "LM02_DSTE", "@facility");
			strWhere += _Included(cmd, dsSelections.Tables[1], "LM04_CODE", "LM02_MATL", "@material");
			if (iTicketType == 1)
			{
				// A null customer counts as 0, so it is treated as non-billable.
				strWhere += " AND ISNULL(LM02_CUST,0) <> 0 \r\n";
			}
			else if (iTicketType == 2)
			{
				strWhere += " AND ISNULL(LM02_CUST,0) = 0 \r\n";
			}
			if (aSpecificCustSites == null)
			{
				// Non-billable tickets pass the range test: with 100 to 200, customers 0 and 150
				// are kept and 250 is dropped.
				strWhere += " AND (ISNULL(LM02_CUST,0) = 0 OR (LM02_CUST >= @custFrom AND LM02_CUST <= @custTo)) \r\n";
				cmd.Parameters.AddWithValue("@custFrom", iCustomerFrom);
				cmd.Parameters.AddWithValue("@custTo", iCustomerTo);
			}
			else
			{
				List<string> lAccounts = new List<string>();
				for (int i = 0; i < aSpecificCustSites.Length; i++)
				{
					// An entry {1200, -1, 4} gives "(LM02_CUST = @cust0 AND LM02_SERV = @serv0)";
					// non-billable tickets appear only if an entry names customer 0.
					string strAccount = "LM02_CUST = @cust" + i;
					cmd.Parameters.AddWithValue("@cust" + i, aSpecificCustSites[i][0]);
					if (aSpecificCustSites[i][1] != -1)
					{
						strAccount += " AND LM02_SITE = @site" + i;
						cmd.Parameters.AddWithValue("@site" + i, aSpecificCustSites[i][1]);
					}
					if (aSpecificCustSites[i][2] != -1)
					{
						strAccount += " AND LM02_SERV = @serv" + i;
						cmd.Parameters.AddWithValue("@serv" + i, aSpecificCustSites[i][2]);
					}
					lAccounts.Add("(" + strAccount + ")");
				}
				// An empty account list becomes "1 = 0", so nothing is listed.
				strWhere += " AND (" + (lAccounts.Count == 0 ? "1 = 0" : string.Join(" OR ", lAccounts.ToArray())) + ") \r\n";
			}
			if (strCustomerType != "")
			{
				// CM03 is a left join, so a ticket whose customer has no CM03 row has a null type
				// and fails this test.
				strWhere += " AND CM03_CUSTTYPE = @custType \r\n";
				cmd.Parameters.AddWithValue("@custType", strCustomerType);
			}
			if (!bDisposalByRoute)
			{
				// Without this option, non-billable tickets that carry a route are left out;
				// non-billable tickets with no route stay.
				strWhere += " AND NOT (ISNULL(LM02_CUST,0) = 0 AND ISNULL(LM02_ROUT,0) <> 0) \r\n";
			}
			if (!bIncludeReconciled)
			{
				// A ticket with a reconcile date counts as reconciled.
				strWhere += " AND LM02_RDATE IS NULL \r\n";
			}
			if (strTicketFrom != "")
			{
				strWhere += " AND LM02_NUMB >= @ticketFrom \r\n";
				cmd.Parameters.AddWithValue("@ticketFrom", strTicketFrom);
			}
			if (strTicketTo != "")
			{
				strWhere += " AND LM02_NUMB <= @ticketTo \r\n";
				cmd.Parameters.AddWithValue("@ticketTo", strTicketTo);
			}

			string strFrom = "FROM LM02 \r\n" +
				"LEFT OUTER JOIN LM01 ON LM01_DSTE = LM02_DSTE \r\n" +
				"LEFT OUTER JOIN LM04 ON LM04_CODE = LM02_MATL \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = LM02_CUST \r\n";
			if (bSummary)
			{
				// Quantities in the summary unit (lm06 holds the factor from a unit to another), or
				// in each ticket's own unit when none is asked for.
				string strQuantity = "ISNULL(LM02_DQTY,0)";
				string strUOM = "LM02_DUOM";
				if (strSummaryUOM != "")
				{
					strFrom += "LEFT OUTER JOIN LM06 ON LM06_UOM1 = LM02_DUOM AND LM06_UOM2 = @uom \r\n";
					// A ticket already in the asked unit keeps its quantity; otherwise it is
					// multiplied by the LM06 factor, e.g. 5 at factor 2 gives 10, and with no
					// conversion row the factor is 0, so the quantity counts as nothing.
					strQuantity = "ISNULL(LM02_DQTY,0) * CASE WHEN LM02_DUOM = @uom THEN 1 ELSE ISNULL(LM06_FACT,0) END";
					strUOM = "@uom";
					cmd.Parameters.AddWithValue("@uom", strSummaryUOM);
				}
				cmd.CommandText = "SELECT LM02_DSTE, LM01_NAME, LM02_MATL, LM04_DESC, " + strUOM + " AS UOM, COUNT(*) AS TICKETS, SUM(" + strQuantity + ") AS QUANTITY, \r\n" +
					"SUM(ISNULL(LM02_DAMT,0)) AS DISPOSAL_AMOUNT, SUM(ISNULL(LM02_BAMT,0)) AS BILLED_AMOUNT \r\n" +
					strFrom + strWhere +
					"GROUP BY LM02_DSTE, LM01_NAME, LM02_MATL, LM04_DESC" + (strSummaryUOM != "" ? "" : ", LM02_DUOM") + " \r\n" +
					"ORDER BY LM02_DSTE, LM02_MATL";
			}
			else
			{
				// orderBy 1 sorts by ticket, 2 by customer and site, and any other value by date.
				string strOrder = iOrderBy == 1 ? "LM02_NUMB" : iOrderBy == 2 ? "LM02_CUST, LM02_SITE, LM02_NUMB" : "LM02_DATE, LM02_NUMB";
				cmd.CommandText = "SELECT LM02_NUMB, LM02_DATE, LM02_DSTE, LM01_NAME, LM02_CUST, LM02_SITE, LM02_SERV, CM03_NAME, LM02_ROUT, LM02_MATL, LM04_DESC, \r\n" +
					"LM02_DQTY, LM02_DUOM, LM02_DAMT, LM02_BQTY, LM02_BUOM, LM02_BAMT \r\n" +
					strFrom + strWhere +
					"ORDER BY " + (bGroupByFacility ? "LM02_DSTE, " : "") + strOrder;
			}

			ReportDataSet = _GetDataSet(cmd, "DisposalTicket");

			return true;
		}

		/// <summary>
		/// The filter to the codes of the selection table whose INCLUDE is set; none for an empty
		/// table (all of them).
		/// </summary>
		private static string _Included(SqlCommand cmd, DataTable dtSelection, string strCode, string strColumn, string strPrefix)
		{
			// An empty selection table adds no filter, so every code passes.
			if (dtSelection.Rows.Count == 0)
			{
				return "";
			}
			return " AND " + strColumn + " IN (" + _AddListParameters(cmd, strPrefix, _Ticked(dtSelection, "INCLUDE", strCode)) + ") \r\n";
		}
	}
}
