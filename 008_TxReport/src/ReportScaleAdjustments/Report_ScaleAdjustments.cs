/*
 * Builds the scale adjustments report from the constructor's arguments. The constructor stores the
 * customer range, the date range and the detail flag, and CustomizeReport, which runs after it,
 * sets the header parameters and then runs one of two queries that share the same FROM and WHERE
 * text. In detail mode each adjusted line comes back with its net weight and material description.
 * In summary mode one row per customer gives the count of adjusted lines and the sum of their
 * adjustments.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportScaleAdjustments
{
	/// <summary>
	/// The weight adjustments made on the lines (lf05d) of scale tickets (lf05h) that are not void,
	/// in a date range, line by line or totalled per customer.
	/// </summary>
	public class Report_ScaleAdjustments : ReportBase.TxReport
	{
		bool bAllCustomers;
		bool bDetail;
		int iFirstCustomer;
		int iLastCustomer;
		DateTime dtStart;
		DateTime dtEnd;

		public Report_ScaleAdjustments(bool allCustomers, bool detail, int firstCustomer, int lastCustomer, DateTime start, DateTime end)
		{
			CrystalReport = new CrystalReport_ScaleAdjustments();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ScaleAdjustments.rpt";
			bDefaultReport = CustReport.bDefault_ReportScaleAdjustments;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			bAllCustomers = allCustomers;
			bDetail = detail;
			iFirstCustomer = firstCustomer;
			iLastCustomer = lastCustomer;
			// Both dates are cut to midnight, so the range covers whole days: a start of 9:30
			// still takes tickets from earlier that day.
			dtStart = start.Date;
			dtEnd = end.Date;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("dateRange", dtStart.ToShortDateString() + " to " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("customers", bAllCustomers ? "All Customers" : iFirstCustomer + " to " + iLastCustomer);
			SetDiscreteParameterValue("detail", bDetail);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", dtStart);
			// The date range is half-open. With an end of the 10th, @dayAfter is the 11th, so a
			// ticket at 23:59 on the 10th is kept and one at 00:00 on the 11th is not.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.AddDays(1));
			// The customer bounds are applied in both modes; bAllCustomers changes only the header
			// text, so the rows always come from this range.
			cmd.Parameters.AddWithValue("@custFrom", iFirstCustomer);
			cmd.Parameters.AddWithValue("@custTo", iLastCustomer);
			string strFrom = "FROM LF05D \r\n" +
				"INNER JOIN LF05H ON LF05H_ID = LF05D_LINK \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST \r\n" +
				"WHERE ISNULL(LF05D_ADJQTY,0) <> 0 AND ISNULL(LF05H_VOID,0) = 0 AND LF05H_DTEI >= @start AND LF05H_DTEI < @dayAfter \r\n" +
				" AND LF05H_CUST >= @custFrom AND LF05H_CUST <= @custTo \r\n";
			if (bDetail)
			{
				// Net weight is in minus out, with a missing side taken as 0: 12000 in and 4000
				// out give 8000.
				cmd.CommandText = "SELECT LF05H_CUST, CM03_NAME, LF05H_NUMB, LF05H_FCTY, LF05H_DTEI, LF05D_MATL, LM04_DESC, \r\n" +
					"ISNULL(LF05D_WEII,0) - ISNULL(LF05D_WEIO,0) AS NET_WEIGHT, LF05D_ADJQTY, LF05D_ADJR \r\n" +
					strFrom.Replace("WHERE", "LEFT OUTER JOIN LM04 ON LM04_CODE = LF05D_MATL \r\nWHERE") +
					"ORDER BY LF05H_CUST, LF05H_DTEI, LF05H_NUMB";
			}
			else
			{
				// CM03_NAME has to be in the GROUP BY to be selected. Lines adjusted by +50, -20
				// and +10 give ADJUSTMENTS 3 and ADJUSTED_WEIGHT 40.
				cmd.CommandText = "SELECT LF05H_CUST, CM03_NAME, COUNT(*) AS ADJUSTMENTS, SUM(LF05D_ADJQTY) AS ADJUSTED_WEIGHT \r\n" +
					strFrom +
					"GROUP BY LF05H_CUST, CM03_NAME \r\n" +
					"ORDER BY LF05H_CUST";
			}

			ReportDataSet = _GetDataSet(cmd, "ScaleAdjustments");

			return true;
		}
	}
}
