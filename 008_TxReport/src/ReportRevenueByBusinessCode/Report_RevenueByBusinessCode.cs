/*
 * Totals the charges of the invoices dated in a range by the business code of each invoice's site,
 * optionally broken down by customer and site. The constructor stores the range and the summary
 * flag; CustomizeReport sets the header parameters, builds one grouped query whose columns depend
 * on that flag, and makes its result the report's data.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportRevenueByBusinessCode
{
	/// <summary>
	/// Revenue of the invoices dated in one accounting period, by the business code of the billed
	/// site: the service, period, disposal, miscellaneous and flat tax charges of the invoices.
	/// The summary has one line per business code, the detail one per customer and site.
	/// </summary>
	public class Report_RevenueByBusinessCode : ReportBase.TxReport
	{
		private int _iPeriodId;
		private DateTime _dtStart;
		private DateTime _dtEnd;
		private bool _bSummary;

		public Report_RevenueByBusinessCode(int iPeriodId, DateTime dtStart, DateTime dtEnd, bool bSummary)
		{
			CrystalReport = new CrystalReport_RevenueByBusinessCode();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_RevenueByBusinessCode.rpt";
			bDefaultReport = CustReport.bDefault_ReportRevenueByBusinessCode;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_iPeriodId = iPeriodId;
			_dtStart = dtStart;
			_dtEnd = dtEnd;
			_bSummary = bSummary;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("Period", _dtStart.ToShortDateString() + " - " + _dtEnd.ToShortDateString());
			SetDiscreteParameterValue("ReportType", _bSummary ? "Summary" : "Detail");

			// One column list serves SELECT, GROUP BY and ORDER BY, so the summary gets one row
			// per business code and the detail one per customer and site within it.
			string strGroup = _bSummary ? "CM04_BUCD, CD01_DESC" : "CM04_BUCD, CD01_DESC, DM01_CUST, CM03_NAME, DM01_SITE, CM04_NAME";
			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", _dtStart.Date);
			// The end bound is the day after the end date and is compared with <, so invoices
			// stamped at any time on the last day still count: an end of 3/31 gives DM01_DATE <
			// 4/1.
			cmd.Parameters.AddWithValue("@dayAfter", _dtEnd.Date.AddDays(1));
			// Each charge table is unioned in with its amount in its own column and zeros in the
			// others, so one SUM per column totals each kind and TOTAL adds all five. ISNULL keeps
			// a null amount from making a row's TOTAL term null. The left joins keep invoices
			// whose site has no CM04 row or whose code has no CD01 row, grouped under an empty
			// code or description.
			cmd.CommandText = "SELECT " + strGroup + ", CAST(SUM(AMOUNTA) AS decimal(18,2)) AS SERVICE, CAST(SUM(AMOUNTB) AS decimal(18,2)) AS PERIOD, " +
				"CAST(SUM(AMOUNTL) AS decimal(18,2)) AS DISPOSAL, CAST(SUM(AMOUNTZ) AS decimal(18,2)) AS MISC, CAST(SUM(AMOUNTFT) AS decimal(18,2)) AS TAXES, " +
				"CAST(SUM(AMOUNTA + AMOUNTB + AMOUNTL + AMOUNTZ + AMOUNTFT) AS decimal(18,2)) AS TOTAL FROM (" +
				"SELECT DM05A_LINK AS DM05_LINK, ISNULL(DM05A_AMNT, 0) AS AMOUNTA, 0.00 AS AMOUNTB, 0.00 AS AMOUNTL, 0.00 AS AMOUNTZ, 0.00 AS AMOUNTFT FROM DM05A " +
				"UNION ALL SELECT DM05B_LINK, 0.00, ISNULL(DM05B_AMNT, 0), 0.00, 0.00, 0.00 FROM DM05B " +
				"UNION ALL SELECT DM05L_LINK, 0.00, 0.00, ISNULL(DM05L_AMNT, 0), 0.00, 0.00 FROM DM05L " +
				"UNION ALL SELECT DM05Z_LINK, 0.00, 0.00, 0.00, ISNULL(DM05Z_AMNT, 0), 0.00 FROM DM05Z " +
				"UNION ALL SELECT DM05FT_LINK, 0.00, 0.00, 0.00, 0.00, ISNULL(DM05FT_AMNT, 0) FROM DM05FT) DM05 " +
				"INNER JOIN DM01 ON DM05_LINK = DM01_ID " +
				"INNER JOIN CM03 ON DM01_CUST = CM03_CUST " +
				"LEFT OUTER JOIN CM04 ON DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE " +
				"LEFT OUTER JOIN CD01 ON CM04_BUCD = CD01_CODE " +
				"WHERE DM01_DATE >= @start AND DM01_DATE < @dayAfter " +
				"GROUP BY " + strGroup + " ORDER BY " + strGroup;
			ReportDataSet = _GetDataSet(cmd, "DM01");

			return true;
		}
	}
}
