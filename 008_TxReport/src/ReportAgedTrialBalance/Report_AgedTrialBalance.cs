/*
 * Builds the aged trial balance as of a date. The constructor stores the date, the customer range
 * and the summary flag. CustomizeReport passes these and the user's four aging limits to the
 * layout, then runs one query that works out each invoice's balance on that date and places it in
 * one of five age columns. The summary form wraps that query and totals each customer.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportAgedTrialBalance
{
	/// <summary>
	/// The aged trial balance as of a date: every invoice of the customers in the range dated up to
	/// that date with what is still owed on it then (its amount plus the adjustments less the
	/// payments posted up to the date), aged into the company's aging buckets by its days from the
	/// invoice date. The summary has one line per customer.
	/// </summary>
	public class Report_AgedTrialBalance : ReportBase.TxReport
	{
		private DateTime _dtUpTo;
		private int _iCustomerFrom, _iCustomerTo;
		private bool _bSummary;

		public Report_AgedTrialBalance(DateTime upToDate, int customerFrom, int customerTo, bool summary)
		{
			CrystalReport = new CrystalReport_AgedTrialBalance();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_AgedTrialBalance.rpt";
			bDefaultReport = CustReport.bDefault_ReportAgedTrialBalance;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_dtUpTo = upToDate;
			_iCustomerFrom = customerFrom;
			_iCustomerTo = customerTo;
			_bSummary = summary;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("companyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("userIdField", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("UpToDate", _dtUpTo.ToShortDateString());
			SetDiscreteParameterValue("customerRange", _iCustomerFrom + " - " + _iCustomerTo);
			SetDiscreteParameterValue("summary", _bSummary);
			// User.AgingBuckets needs at least four entries, because indexes 0 to 3 feed both the
			// layout and the query.
			SetDiscreteParameterValue("i30", User.AgingBuckets[0]);
			SetDiscreteParameterValue("i60", User.AgingBuckets[1]);
			SetDiscreteParameterValue("i90", User.AgingBuckets[2]);
			SetDiscreteParameterValue("i120", User.AgingBuckets[3]);

			SqlCommand cmd = new SqlCommand();
			// Postings and invoices are kept when dated before the day after the as-of date, which
			// includes any time on that date.
			cmd.Parameters.AddWithValue("@upTo", _dtUpTo.Date);
			cmd.Parameters.AddWithValue("@dayAfter", _dtUpTo.Date.AddDays(1));
			cmd.Parameters.AddWithValue("@customerFrom", _iCustomerFrom);
			cmd.Parameters.AddWithValue("@customerTo", _iCustomerTo);
			// These names must match the bucket limits used in the CASE columns below.
			string[] aBuckets = { "@i30", "@i60", "@i90", "@i120" };
			for (int i = 0; i < aBuckets.Length; i++)
				cmd.Parameters.AddWithValue(aBuckets[i], User.AgingBuckets[i]);
			// Balance is the amount plus type-A postings minus type-P postings, with nulls as 0.
			// With limits 30/60/90/120, an invoice of 1000 with an adjustment of -50 and a payment
			// of 400, dated 45 days back, puts 550 in BAL3160. Rows with a zero balance are
			// dropped, credits are kept, and the inner join leaves out customers with no CM03 row.
			string strInvoices = "SELECT DM01_CUST, CM03_NAME, DM01_SITE, DM01_INVC, DM01_DATE, BALANCE, " +
				"CASE WHEN AGE <= @i30 THEN BALANCE ELSE 0 END AS BAL0030, " +
				"CASE WHEN AGE > @i30 AND AGE <= @i60 THEN BALANCE ELSE 0 END AS BAL3160, " +
				"CASE WHEN AGE > @i60 AND AGE <= @i90 THEN BALANCE ELSE 0 END AS BAL6190, " +
				"CASE WHEN AGE > @i90 AND AGE <= @i120 THEN BALANCE ELSE 0 END AS BAL91120, " +
				"CASE WHEN AGE > @i120 THEN BALANCE ELSE 0 END AS BAL120 FROM (" +
				"SELECT DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DATEDIFF(day, DM01_DATE, @upTo) AS AGE, " +
				"ISNULL(DM01_AMOUNT, 0) + ISNULL((SELECT SUM(DM01P_AMNT) FROM DM01P WHERE DM01P_LINK = DM01_ID AND DM01P_TYPE = 'A' AND DM01P_DATE < @dayAfter), 0) " +
				"- ISNULL((SELECT SUM(DM01P_AMNT) FROM DM01P WHERE DM01P_LINK = DM01_ID AND DM01P_TYPE = 'P' AND DM01P_DATE < @dayAfter), 0) AS BALANCE " +
				"FROM DM01 WHERE DM01_DATE < @dayAfter AND DM01_CUST BETWEEN @customerFrom AND @customerTo) INVOICES " +
				"INNER JOIN CM03 ON DM01_CUST = CM03_CUST WHERE BALANCE <> 0";
			// The summary gives one line per customer with every column summed. The detail is
			// ordered by customer, site, date and invoice.
			cmd.CommandText = _bSummary
				? "SELECT DM01_CUST, CM03_NAME, CAST(SUM(BALANCE) AS decimal(18,2)) AS BALANCE, CAST(SUM(BAL0030) AS decimal(18,2)) AS BAL0030, " +
					"CAST(SUM(BAL3160) AS decimal(18,2)) AS BAL3160, CAST(SUM(BAL6190) AS decimal(18,2)) AS BAL6190, CAST(SUM(BAL91120) AS decimal(18,2)) AS BAL91120, " +
					"CAST(SUM(BAL120) AS decimal(18,2)) AS BAL120 FROM (" + strInvoices + ") AGED GROUP BY DM01_CUST, CM03_NAME ORDER BY DM01_CUST"
				: strInvoices + " ORDER BY DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC";
			ReportDataSet = _GetDataSet(cmd, "DM01");

			return true;
		}
	}
}
