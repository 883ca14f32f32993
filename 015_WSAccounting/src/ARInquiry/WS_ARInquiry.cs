/*
 * Serves the accounts receivable look-ups of the customer portal as web methods. Each method first
 * checks IsAuthorized for the company code and returns null, 0 or 0.00 when that fails. Methods
 * that read the database point db_Company at the company through InitalizeCompDB. The
 * invoice-based methods share GetInvoices, which runs InvoiceAmountsSql for one customer and site,
 * and Query, which fills a DataTable. Aging uses the bucket limits in MelveZo.User.AgingBuckets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using TxWebService.TxWebBase;

namespace WSAccounting.ARInquiry
{
	/// <summary>
	/// Accounts receivable look-ups of the customer portal (bills and payments, account overview,
	/// tickets and work orders pages).
	/// </summary>
	[WebService(Namespace = "http://www.melteren.com/", Description = "AR Inquiry Web Service", Name = "WS_ARInquiry")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[System.ComponentModel.ToolboxItem(false)]
	public class WS_ARInquiry : TxWebService.TxWebBase.TxWebBase
	{
		public WS_ARInquiry()
		{
			// The group is set in the constructor, so it is in place before any web method of this
			// service runs.
			this.melterenMethodGroup = TxWebService.TxWebBase.TxWebBase.MethodGroup.Reports_Query;
		}

		#region Invoice amounts
		// Invoice total = its detail lines; balance = total - payments (P) + adjustments (A), as
		// in WS_PayByCC.GetOutstandingInvoicesList.
		private const string InvoiceAmountsSql = @"
			SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, INVAMNT, PAYMTS, ADJMTS, INVAMNT - PAYMTS + ADJMTS AS DM01_AMNT
			FROM (
				SELECT DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE,
				(SELECT ISNULL(SUM(DM05A_AMNT), 0.00) FROM dm05a WHERE DM05A_LINK = DM01_ID) +
				(SELECT ISNULL(SUM(DM05B_AMNT), 0.00) FROM dm05b WHERE DM05B_LINK = DM01_ID) +
				(SELECT ISNULL(SUM(DM05FT_AMNT), 0.00) FROM dm05ft WHERE DM05FT_LINK = DM01_ID) +
				(SELECT ISNULL(SUM(DM05L_AMNT), 0.00) FROM dm05l WHERE DM05L_LINK = DM01_ID) +
				(SELECT ISNULL(SUM(DM05Z_AMNT), 0.00) FROM dm05z WHERE DM05Z_LINK = DM01_ID) AS INVAMNT,
				(SELECT ISNULL(SUM(DM01P_AMNT), 0.00) FROM dm01p WHERE DM01P_LINK = DM01_ID AND DM01P_TYPE = 'P') AS PAYMTS,
				(SELECT ISNULL(SUM(DM01P_AMNT), 0.00) FROM dm01p WHERE DM01P_LINK = DM01_ID AND DM01P_TYPE = 'A') AS ADJMTS
				FROM dm01
				WHERE DM01_CUST = @cust AND DM01_SITE = @site
			) AS INVOICES";

		/// <summary>
		/// The command and the connection from db_Company are disposed when the filled table is
		/// returned or when Fill throws; the table itself stays usable.
		/// </summary>
		private DataTable Query(string sql, string table, params SqlParameter[] parameters)
		{
			using (SqlConnection conn = db_Company.GetConnection())
			using (SqlCommand cmd = new SqlCommand(sql, conn))
			{
				cmd.Parameters.AddRange(parameters);
				DataTable dt = new DataTable(table);
				new SqlDataAdapter(cmd).Fill(dt);
				return dt;
			}
		}

		/// <summary>
		/// sCust must parse as an int or int.Parse throws, while a null or empty sSite means site
		/// 0, the customer's own account.
		/// </summary>
		private DataTable GetInvoices(string sCompCode, string sCust, string sSite)
		{
			InitalizeCompDB(sCompCode);
			return Query(InvoiceAmountsSql, "INVOICES",
				new SqlParameter("@cust", int.Parse(sCust)),
				new SqlParameter("@site", string.IsNullOrEmpty(sSite) ? 0 : int.Parse(sSite)));
		}
		#endregion

		#region Web methods
		[WebMethod(Description = "Number of months of paid invoices and tickets the portal shows (company setting InvoicePeriod, else the web.config value).")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public int GetInvoicePeriod(string sCompCode, string sLoginUser)
		{
			if (!IsAuthorized(sCompCode))
				return 0;

			InitalizeCompDB(sCompCode);
			int months;
			// The company's InvoicePeriod row is used first. A missing row, NULL or non-numeric
			// value falls through to web.config, and if that is also missing or non-numeric the
			// result is 12 months.
			object value = db_Company.ExecuteScalar("SELECT ONLINEPAYMENT_VALUE FROM ONLINEPAYMENT WHERE ONLINEPAYMENT_NAME = 'InvoicePeriod'");
			if (value != null && value != DBNull.Value && int.TryParse(value.ToString(), out months))
				return months;

			var setting = WebConfigurationManager.OpenWebConfiguration("~").AppSettings.Settings["InvoicePeriod"];
			if (setting != null && int.TryParse(setting.Value, out months))
				return months;
			return 12;
		}

		[WebMethod(Description = "Invoices of one customer account (the customer's own at site 0, a location's at its site) with invoice amount (INVAMNT), payments (PAYMTS), adjustments (ADJMTS) and balance (DM01_AMNT).")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetInvoiceList(string sCompCode, string sCust, string sSite)
		{
			if (!IsAuthorized(sCompCode))
				return null;

			DataTable dt = GetInvoices(sCompCode, sCust, sSite);
			// Sorting the default view and copying it with ToTable gives the invoices oldest
			// first, in a new table named INVOICES.
			dt.DefaultView.Sort = "DM01_DATE";
			return dt.DefaultView.ToTable("INVOICES");
		}

		[WebMethod(Description = "Payments and adjustments applied to the given invoices (DM01_ID, DM01P_TYPE, DM01P_DATE, DM01P_AMNT, DM01P_REFN, CD02_DESC).")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetInvoicePayments(string sCompCode, int[] invoiceIds)
		{
			if (!IsAuthorized(sCompCode))
				return null;

			InitalizeCompDB(sCompCode);
			// An empty or null list returns a table with no columns instead of running SQL with an
			// empty IN list.
			if (invoiceIds == null || invoiceIds.Length == 0)
				return new DataTable("PAYMENTS");

			// Each id gets its own parameter, @id0, @id1 and so on. Only those names go into the
			// SQL text, and the ids travel as parameter values.
			SqlParameter[] parameters = invoiceIds.Select((id, i) => new SqlParameter("@id" + i, id)).ToArray();
			string sql = @"SELECT DM01P_LINK AS DM01_ID, DM01P_TYPE, DM01P_DATE, DM01P_AMNT, DM01P_REFN, CD02_DESC
				FROM dm01p LEFT OUTER JOIN cd02 ON DM01P_TYPE = CD02_TYPE AND DM01P_ADJR = CD02_CODE
				WHERE DM01P_LINK IN (" + string.Join(",", parameters.Select(p => p.ParameterName)) + @")
				ORDER BY DM01P_DATE";
			return Query(sql, "PAYMENTS", parameters);
		}

		[WebMethod(Description = "Amount of the latest payment of a customer account, or 0.00.")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string GetLastPayment(string sCompCode, string sCust, string sSite)
		{
			if (!IsAuthorized(sCompCode))
				return null;

			InitalizeCompDB(sCompCode);
			DataTable dt = Query(@"SELECT CM11_CAMT FROM cm11 WHERE CM11_CUST = @cust AND ISNULL(CM11_SITE,0) = @site", "LASTPAYMENT",
				new SqlParameter("@cust", int.Parse(sCust)),
				new SqlParameter("@site", string.IsNullOrEmpty(sSite) ? 0 : int.Parse(sSite)));
			// The first row returned is read, and no row gives 0.00; the text uses two decimals in
			// the server's current culture.
			decimal amount = dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0][0]) : 0.00M;
			return amount.ToString("0.00");
		}

		[WebMethod(Description = "Sum of the positive invoice balances of a customer account (credits and on-account amounts left out).")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public decimal GetOutstandingNonCreditInvoiceBalance(string sCompCode, string sCust, string sSite)
		{
			if (!IsAuthorized(sCompCode))
				return 0.00M;

			// Example: balances of 100.00, -20.00 and 50.00 plus an "O A" row of 30.00 give
			// 150.00. The on-account row is dropped by its invoice number, and the credit is
			// dropped by the positive filter.
			return GetInvoices(sCompCode, sCust, sSite).AsEnumerable()
				.Where(row => row["DM01_INVC"].ToString().Trim() != "O A")
				.Select(row => Convert.ToDecimal(row["DM01_AMNT"]))
				.Where(balance => balance > 0.00M)
				.Sum();
		}

		[WebMethod(Description = "The five aging buckets: VALUE is the last day of buckets 1-4, the fifth is everything older.")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetAgingBuckets(string sCompCode)
		{
			if (!IsAuthorized(sCompCode))
				return null;

			// This needs at least four limits or indexing throws. With the default 30, 60, 90, 120
			// the rows read 0 - 30, 31 - 60, 61 - 90, 91 - 120 and Over 120, and the last row's
			// VALUE is DBNull.
			int[] buckets = MelveZo.User.AgingBuckets;
			DataTable dt = new DataTable("AGINGBUCKETS");
			dt.Columns.Add("BUCKET", typeof(int));
			dt.Columns.Add("DESCRIPTION", typeof(string));
			dt.Columns.Add("VALUE", typeof(int));
			dt.Rows.Add(1, "0 - " + buckets[0], buckets[0]);
			for (int i = 1; i < 4; i++)
				dt.Rows.Add(i + 1, (buckets[i - 1] + 1) + " - " + buckets[i], buckets[i]);
			dt.Rows.Add(5, "Over " + buckets[3], DBNull.Value);
			return dt;
		}

		[WebMethod(Description = "Balance of a customer account by age of invoice (to30, to60, to90, to120, over120, Totals); on-account amounts count in the first bucket.")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetAccountAging(string sCompCode, string sLoginUser, string sCust, string sSite)
		{
			if (!IsAuthorized(sCompCode))
				return null;

			int[] buckets = MelveZo.User.AgingBuckets;
			decimal[] bins = new decimal[5];
			foreach (DataRow row in GetInvoices(sCompCode, sCust, sSite).Rows)
			{
				decimal balance = Convert.ToDecimal(row["DM01_AMNT"]);
				// Settled invoices are skipped, so they add nothing to any bucket.
				if (balance == 0.00M)
					continue;
				// Age counts whole days from the invoice date to today. A future-dated invoice has
				// negative days and lands in the first bucket.
				int days = (DateTime.Today - Convert.ToDateTime(row["DM01_DATE"]).Date).Days;
				int bin = 4;
				if (row["DM01_INVC"].ToString().Trim() == "O A")
					bin = 0;
				else
				{
					// This picks the first limit the age is below. With limits 30, 60, 90, 120, an
					// invoice 45 days old goes to bucket 1 (to60), one exactly 30 days old also
					// goes to to60, and one 120 days or older stays in bucket 4 (over120).
					for (int i = 0; i < 4; i++)
					{
						if (days < buckets[i])
						{
							bin = i;
							break;
						}
					}
				}
				bins[bin] += balance;
			}

			DataTable dt = new DataTable("AGING");
			foreach (string column in new[] { "to30", "to60", "to90", "to120", "over120", "Totals" })
				dt.Columns.Add(column, typeof(decimal));
			// Totals sums all five buckets with credits included, so a negative balance lowers
			// both its bucket and the total.
			dt.Rows.Add(bins[0], bins[1], bins[2], bins[3], bins[4], bins.Sum());
			return dt;
		}
		#endregion
	}
}
