/*
 * Compares each service's revenue over two date ranges and totals it by service type.
 * CustomizeReport sets the header parameters and reads both ranges in one grouped query. It builds
 * a Summary table of per-type totals from every returned row, then labels each service with its
 * kind of change and, when the detail is printed, keeps only the services that pass the change
 * filters. With no detail, the services table is removed and the layout gets the Summary table
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportRevenueByPeriod
{
	/// <summary>
	/// Revenue of each service in two periods side by side: its service charges (by the route stop
	/// they were billed for) and period charges (by their rate) on the invoices dated in each
	/// period, summed by service type. The detail lists the services whose revenue changed by more
	/// than the amount given, with the kind of change, for the kinds ticked.
	/// </summary>
	public class Report_RevenueByPeriod : ReportBase.TxReport
	{
		/// <summary>The kinds of change, as the options' CHANGE table numbers them.</summary>
		private enum ChangeType { NewBusiness = 0, LostBusiness = 1, PriceIncrease = 4, PriceDecrease = 5, NoChange = 6 }

		private DateTime _dtStart1, _dtEnd1, _dtStart2, _dtEnd2;
		private bool _bPrintDetail, _bSortByServiceType, _bSortBySalesRep, _bAllServices, _bOnlyShowGraphic;
		/// <summary>
		/// Compared with the absolute difference between the periods; a change equal to it is left
		/// out of the detail.
		/// </summary>
		private int _iChangesExceeding;
		private DataSet _dsOptions;
		private string _strUOM;

		/// <param name="options">the options' CD05 (service types, ticked by INCLUDE) and CHANGE (kinds of change, ticked by INCLUDE) tables</param>
		public Report_RevenueByPeriod(DateTime start1, DateTime end1, DateTime start2, DateTime end2, bool printDetail, bool sortByServiceType,
			bool sortBySalesRep, int changesExceeding, DataSet options, bool allServices, string uom, bool onlyShowGraphic)
		{
			CrystalReport = new CrystalReport_RevenueByPeriod();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_RevenueByPeriod.rpt";
			bDefaultReport = CustReport.bDefault_ReportRevenueByPeriod;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_dtStart1 = start1;
			_dtEnd1 = end1;
			_dtStart2 = start2;
			_dtEnd2 = end2;
			_bPrintDetail = printDetail;
			_bSortByServiceType = sortByServiceType;
			_bSortBySalesRep = sortBySalesRep;
			_iChangesExceeding = changesExceeding;
			_dsOptions = options;
			_bAllServices = allServices;
			_strUOM = uom;
			_bOnlyShowGraphic = onlyShowGraphic;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("Period1", _dtStart1.ToShortDateString() + " - " + _dtEnd1.ToShortDateString());
			SetDiscreteParameterValue("Period2", _dtStart2.ToShortDateString() + " - " + _dtEnd2.ToShortDateString());
			SetDiscreteParameterValue("UOM", _strUOM);
			SetDiscreteParameterValue("ChangesExceeding", _iChangesExceeding);
			SetDiscreteParameterValue("ShowGraphicOnly", _bOnlyShowGraphic);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start1", _dtStart1.Date);
			cmd.Parameters.AddWithValue("@dayAfter1", _dtEnd1.Date.AddDays(1));
			cmd.Parameters.AddWithValue("@start2", _dtStart2.Date);
			cmd.Parameters.AddWithValue("@dayAfter2", _dtEnd2.Date.AddDays(1));
			// Service charges reach their service through the route stop (SM01, by date, route and
			// sequence) and period charges through their rate (CM19). The inner join to CM05 drops
			// charges with no matching service row. The CASE sums split each service's amounts
			// between the two ranges in one pass; an invoice dated where the ranges overlap counts
			// in both.
			string strSQL = "SELECT CM05_CUST, CM03_NAME, CM05_SITE, CM04_NAME, CM05_SERV, CD05_DESC, CD07_DESC, " +
				"CAST(SUM(CASE WHEN DM01_DATE >= @start1 AND DM01_DATE < @dayAfter1 THEN AMOUNT ELSE 0 END) AS decimal(18,2)) AS PERIOD1, " +
				"CAST(SUM(CASE WHEN DM01_DATE >= @start2 AND DM01_DATE < @dayAfter2 THEN AMOUNT ELSE 0 END) AS decimal(18,2)) AS PERIOD2 FROM (" +
				"SELECT DM05A_LINK AS DM05_LINK, SM01_CUST AS CUST, SM01_SITE AS SITE, SM01_SERV AS SERV, ISNULL(DM05A_AMNT, 0) AS AMOUNT " +
				"FROM DM05A INNER JOIN SM01 ON DM05A_TDTE = SM01_DATE AND DM05A_ROUT = SM01_ROUT AND DM05A_SEQU = SM01_SEQU " +
				"UNION ALL SELECT DM05B_LINK, CM19_CUST, CM19_SITE, CM19_SERV, ISNULL(DM05B_AMNT, 0) FROM DM05B INNER JOIN CM19 ON DM05B_ARATEID = CM19_ID) DM05 " +
				"INNER JOIN DM01 ON DM05_LINK = DM01_ID " +
				"INNER JOIN CM05 ON CUST = CM05_CUST AND SITE = CM05_SITE AND SERV = CM05_SERV " +
				"INNER JOIN CM03 ON CM05_CUST = CM03_CUST " +
				"LEFT OUTER JOIN CM04 ON CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE " +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
				"LEFT OUTER JOIN CD07 ON CM04_SREP = CD07_CODE " +
				"WHERE ((DM01_DATE >= @start1 AND DM01_DATE < @dayAfter1) OR (DM01_DATE >= @start2 AND DM01_DATE < @dayAfter2)) ";
			// This type filter also narrows the Summary totals, since both tables come from the
			// same rows.
			if (!_bAllServices)
				strSQL += "AND CM05_TYPE IN (" + _AddListParameters(cmd, "@type", _Ticked(_dsOptions.Tables["CD05"], "INCLUDE", "CD05_CODE")) + ") ";
			string strGroup = "CM05_CUST, CM03_NAME, CM05_SITE, CM04_NAME, CM05_SERV, CD05_DESC, CD07_DESC";
			// Sales rep sorts ahead of service type when both are chosen; customer, site and
			// service always end the order.
			cmd.CommandText = strSQL + "GROUP BY " + strGroup + " ORDER BY " + (_bSortBySalesRep ? "CD07_DESC, " : "") + (_bSortByServiceType ? "CD05_DESC, " : "") + "CM05_CUST, CM05_SITE, CM05_SERV";
			DataSet ds = _GetDataSet(cmd, "Services");
			DataTable dtServices = ds.Tables["Services"];

			// The totals per service type of all the services asked for.
			DataTable dtSummary = new DataTable("Summary");
			dtSummary.Columns.Add("CD05_DESC", typeof(string));
			dtSummary.Columns.Add("PERIOD1", typeof(decimal));
			dtSummary.Columns.Add("PERIOD2", typeof(decimal));
			// The Summary adds up every returned service before the detail filter below deletes
			// any, so the type totals do not depend on the change filters. Apostrophes are doubled
			// so the Select filter string stays valid.
			foreach (DataRow row in dtServices.Rows)
			{
				DataRow[] found = dtSummary.Select("CD05_DESC = '" + row["CD05_DESC"].ToString().Replace("'", "''") + "'");
				DataRow total = found.Length > 0 ? found[0] : dtSummary.Rows.Add(row["CD05_DESC"], 0m, 0m);
				total["PERIOD1"] = (decimal)total["PERIOD1"] + Convert.ToDecimal(row["PERIOD1"]);
				total["PERIOD2"] = (decimal)total["PERIOD2"] + Convert.ToDecimal(row["PERIOD2"]);
			}

			// Each service's change from the first period to the second.
			dtServices.Columns.Add("CHANGE", typeof(string));
			dtServices.Columns.Add("DIFFERENCE", typeof(decimal));
			List<string> lKinds = _Ticked(_dsOptions.Tables["CHANGE"], "INCLUDE", "CODE");
			// Select() returns a separate array of rows, so rows can be deleted inside the loop;
			// they stay marked as deleted until AcceptChanges removes them.
			foreach (DataRow row in dtServices.Select())
			{
				decimal dPeriod1 = Convert.ToDecimal(row["PERIOD1"]), dPeriod2 = Convert.ToDecimal(row["PERIOD2"]);
				// The tests run in order: a zero first period is new business even if the second
				// is also zero. For 100 then 120 the kind is a price increase with DIFFERENCE 20;
				// with ChangesExceeding 20 the row leaves the detail, as 20 is not above 20.
				ChangeType change = dPeriod1 == 0 ? ChangeType.NewBusiness : dPeriod2 == 0 ? ChangeType.LostBusiness
					: dPeriod2 > dPeriod1 ? ChangeType.PriceIncrease : dPeriod2 < dPeriod1 ? ChangeType.PriceDecrease : ChangeType.NoChange;
				// The CHANGE options table needs a row for each code this classification can give,
				// or indexing [0] throws; its TYPE column supplies the label.
				row["CHANGE"] = _dsOptions.Tables["CHANGE"].Select("CODE = " + (int)change)[0]["TYPE"];
				row["DIFFERENCE"] = dPeriod2 - dPeriod1;
				if (_bPrintDetail && (!lKinds.Contains(((int)change).ToString()) || Math.Abs(dPeriod2 - dPeriod1) <= _iChangesExceeding))
					row.Delete();
			}
			dtServices.AcceptChanges();
			if (!_bPrintDetail)
				ds.Tables.Remove(dtServices);
			ds.Tables.Add(dtSummary);
			ReportDataSet = ds;

			return true;
		}
	}
}
