using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.ErrorLogging;
using TxObjects;

namespace JalreRa.PostPayments
{
	/// <summary>
	/// Posts receipts to the cash log without any dialog, so the web services can use it. Each
	/// payment line writes a payment (DM01P, type 'P') on the invoice and a line in the user's open
	/// cash log (CASH, log number from the POSTCASH counter), and the account's last payment (CM11)
	/// is updated. One call is one transaction: either every line is written or none.
	/// </summary>
	public class CashLogBase
	{
		#region Members

		/// <summary>Invoice number of the account's on-account (unapplied cash) invoice.</summary>
		public const string OnAccountInvoice = " O A      ";

		/// <summary>Terminal id written on the cash log lines posted by the web services.</summary>
		private const string WebTerminal = "WEB";

		private Database CompDB;

		#endregion

		#region Constructor

		public CashLogBase()
		{
			CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
		}

		#endregion

		#region Web service methods

		/// <summary>
		/// Applies a receipt to invoices. Every row of dtInvoices (DM01_ID, DM01_CUST, DM01_SITE,
		/// DM01_INVC, APPLIED) whose APPLIED is not zero gets a payment of that amount; rows with
		/// nothing applied are skipped. dUnapplied, when not zero, goes on account of the first
		/// row's customer/site. sType is the posting type ("R" = customer receipt, the only one the
		/// web services post). Returns the number of cash log lines written; 0 when nothing was to
		/// be posted or the posting failed (then nothing is written).
		/// </summary>
		public int SaveCashWS(string sType, DataTable dtInvoices, DateTime dtDate, string sPaymentMethod, string sMemo, decimal dUnapplied, string sAccountingPeriodID)
		{
			List<DataRow> rowsApplied = new List<DataRow>();
			if (dtInvoices != null)
			{
				foreach (DataRow dr in dtInvoices.Rows)
				{
					if (dr.RowState != DataRowState.Deleted && dr["APPLIED"] != DBNull.Value && Convert.ToDecimal(dr["APPLIED"]) != 0.00M)
						rowsApplied.Add(dr);
				}
			}
			// The unapplied part needs an account to go to; without invoice rows there is none.
			if (rowsApplied.Count == 0 && (dUnapplied == 0.00M || dtInvoices == null || dtInvoices.Rows.Count == 0))
				return 0;

			int iCount = 0;
			Dictionary<string, decimal> dicAccounts = new Dictionary<string, decimal>();
			using (SqlConnection conn = CompDB.GetConnection())
			{
				conn.Open();
				SqlTransaction trans = conn.BeginTransaction();
				try
				{
					int iLogNumber = GetLogNumber(conn, trans);
					foreach (DataRow dr in rowsApplied)
					{
						int iCust = Convert.ToInt32(dr["DM01_CUST"]);
						int iSite = Convert.ToInt32(dr["DM01_SITE"]);
						decimal dAmount = Convert.ToDecimal(dr["APPLIED"]);
						InsertPayment(conn, trans, iLogNumber, Convert.ToInt32(dr["DM01_ID"]), iCust, iSite, dr["DM01_INVC"].ToString(), dtDate, sPaymentMethod, sMemo, dAmount, sAccountingPeriodID);
						AddToAccount(dicAccounts, iCust, iSite, dAmount);
						iCount++;
					}
					if (dUnapplied != 0.00M)
					{
						DataRow drFirst = dtInvoices.Rows[0];
						int iCust = Convert.ToInt32(drFirst["DM01_CUST"]);
						int iSite = Convert.ToInt32(drFirst["DM01_SITE"]);
						InsertPayment(conn, trans, iLogNumber, GetOnAccountInvoiceID(conn, trans, iCust, iSite, dtDate), iCust, iSite, OnAccountInvoice, dtDate, sPaymentMethod, sMemo, dUnapplied, sAccountingPeriodID);
						AddToAccount(dicAccounts, iCust, iSite, dUnapplied);
						iCount++;
					}
					foreach (KeyValuePair<string, decimal> kvAccount in dicAccounts)
					{
						string[] sAccount = kvAccount.Key.Split('-');
						UpdateLastPayment(conn, trans, int.Parse(sAccount[0]), int.Parse(sAccount[1]), dtDate, sMemo, kvAccount.Value);
					}
					trans.Commit();
				}
				catch (SqlException ex)
				{
					trans.Rollback();
					new ErrorLogger(ex).Write("Cash log posting failed (" + sType + ").");
					return 0;
				}
			}
			foreach (string sKey in dicAccounts.Keys)
			{
				string[] sAccount = sKey.Split('-');
				RemoveFromWaitingLists(int.Parse(sAccount[0]), int.Parse(sAccount[1]));
			}
			return iCount;
		}

		/// <summary>
		/// Puts a receipt on account: the payment goes on the customer/site's on-account invoice,
		/// which is created when the account has none yet. Returns the number of cash log lines
		/// written (1), or 0 when the amount is zero or the posting failed.
		/// </summary>
		public int SaveOnAccountWS(string sType, int iCust, int iSite, DateTime dtDate, string sPaymentMethod, string sMemo, decimal dAmount, string sAccountingPeriodID)
		{
			if (dAmount == 0.00M)
				return 0;

			using (SqlConnection conn = CompDB.GetConnection())
			{
				conn.Open();
				SqlTransaction trans = conn.BeginTransaction();
				try
				{
					int iLogNumber = GetLogNumber(conn, trans);
					int iOnAccountID = GetOnAccountInvoiceID(conn, trans, iCust, iSite, dtDate);
					InsertPayment(conn, trans, iLogNumber, iOnAccountID, iCust, iSite, OnAccountInvoice, dtDate, sPaymentMethod, sMemo, dAmount, sAccountingPeriodID);
					UpdateLastPayment(conn, trans, iCust, iSite, dtDate, sMemo, dAmount);
					trans.Commit();
				}
				catch (SqlException ex)
				{
					trans.Rollback();
					new ErrorLogger(ex).Write("On account posting failed (" + sType + ").");
					return 0;
				}
			}
			RemoveFromWaitingLists(iCust, iSite);
			return 1;
		}

		#endregion

		#region Support methods

		/// <summary>
		/// The user's open cash log: the log number of the user's '~' header line, or a new number
		/// from the POSTCASH counter with its header line written.
		/// </summary>
		private int GetLogNumber(SqlConnection conn, SqlTransaction trans)
		{
			SqlCommand cmd = new SqlCommand("SELECT TOP 1 CASH_LOGNUM FROM CASH WHERE CASH_USERID = @user AND CASH_CHEK = '~'", conn, trans);
			cmd.Parameters.AddWithValue("@user", User.strUserId);
			object oLog = cmd.ExecuteScalar();
			if (oLog != null && oLog != DBNull.Value)
				return Convert.ToInt32(oLog);

			cmd = new SqlCommand("DECLARE @log int " +
				"IF NOT EXISTS (SELECT * FROM SY00 WHERE SY00_TYPE = 'POSTCASH') INSERT INTO SY00 (SY00_TYPE, SY00_LAST) VALUES ('POSTCASH', 1) " +
				"SELECT @log = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'POSTCASH' " +
				"UPDATE SY00 SET SY00_LAST = @log + 1 WHERE SY00_TYPE = 'POSTCASH' " +
				"INSERT INTO CASH (CASH_TERMID, CASH_CHEK, CASH_LOGNUM, CASH_USERID) VALUES (@term, '~', @log, @user) " +
				"SELECT @log", conn, trans);
			cmd.Parameters.AddWithValue("@term", WebTerminal);
			cmd.Parameters.AddWithValue("@user", User.strUserId);
			return Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// The DM01_ID of the account's on-account invoice; the invoice is added when missing.
		/// </summary>
		private int GetOnAccountInvoiceID(SqlConnection conn, SqlTransaction trans, int iCust, int iSite, DateTime dtDate)
		{
			SqlCommand cmd = new SqlCommand("SELECT TOP 1 DM01_ID FROM DM01 WHERE DM01_CUST = @cust AND DM01_SITE = @site AND RTRIM(DM01_INVC) = @invc", conn, trans);
			cmd.Parameters.AddWithValue("@cust", iCust);
			cmd.Parameters.AddWithValue("@site", iSite);
			cmd.Parameters.AddWithValue("@invc", OnAccountInvoice.TrimEnd());
			object oID = cmd.ExecuteScalar();
			if (oID != null && oID != DBNull.Value)
				return Convert.ToInt32(oID);

			cmd = new SqlCommand("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_DATE, DM01_INVC, DM01_PBLE) VALUES (@cust, @site, @date, @invc, ' ') SELECT CAST(SCOPE_IDENTITY() AS int)", conn, trans);
			cmd.Parameters.AddWithValue("@cust", iCust);
			cmd.Parameters.AddWithValue("@site", iSite);
			cmd.Parameters.AddWithValue("@date", dtDate.Date);
			cmd.Parameters.AddWithValue("@invc", OnAccountInvoice);
			return Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Writes the payment on the invoice (DM01P) and its line in the cash log (CASH).
		/// </summary>
		private void InsertPayment(SqlConnection conn, SqlTransaction trans, int iLogNumber, int iDM01ID, int iCust, int iSite, string sInvoice, DateTime dtDate, string sPaymentMethod, string sMemo, decimal dAmount, string sAccountingPeriodID)
		{
			int iPeriod;
			SqlCommand cmd = new SqlCommand("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT, DM01P_ADJR, DM01P_USER, DM01P_RDATE, DM01P_PERIODCLOSEID) " +
				"VALUES (@link, 'P', @date, @memo, @amnt, @pmt, @user, @rdate, @period) " +
				"INSERT INTO CASH (CASH_TERMID, CASH_LOGNUM, CASH_CUST, CASH_SITE, CASH_CHEK, CASH_DATE, CASH_INVC, CASH_AMNT, CASH_TYPE, CASH_EXC1, CASH_EXC2, CASH_USERID) " +
				"VALUES (@term, @log, @cust, @site, @memo, @date, @invc, @amnt, @pmt, 0, 0.00, @user)", conn, trans);
			cmd.Parameters.AddWithValue("@link", iDM01ID);
			cmd.Parameters.AddWithValue("@date", dtDate.Date);
			cmd.Parameters.AddWithValue("@memo", sMemo ?? "");
			cmd.Parameters.AddWithValue("@amnt", dAmount);
			cmd.Parameters.AddWithValue("@pmt", sPaymentMethod ?? "");
			cmd.Parameters.AddWithValue("@user", User.strUserId);
			cmd.Parameters.AddWithValue("@rdate", DateTime.Now);
			cmd.Parameters.AddWithValue("@period", int.TryParse(sAccountingPeriodID, out iPeriod) ? (object)iPeriod : DBNull.Value);
			cmd.Parameters.AddWithValue("@term", WebTerminal);
			cmd.Parameters.AddWithValue("@log", iLogNumber);
			cmd.Parameters.AddWithValue("@cust", iCust);
			cmd.Parameters.AddWithValue("@site", iSite);
			cmd.Parameters.AddWithValue("@invc", sInvoice);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Records the account's last payment (CM11): date, reference and amount of this receipt.
		/// </summary>
		private void UpdateLastPayment(SqlConnection conn, SqlTransaction trans, int iCust, int iSite, DateTime dtDate, string sMemo, decimal dAmount)
		{
			SqlCommand cmd = new SqlCommand("IF EXISTS (SELECT * FROM CM11 WHERE CM11_CUST = @cust AND ISNULL(CM11_SITE,0) = @site) " +
				"UPDATE CM11 SET CM11_DATE = @date, CM11_CHEQ = @memo, CM11_CAMT = @amnt WHERE CM11_CUST = @cust AND ISNULL(CM11_SITE,0) = @site " +
				"ELSE INSERT INTO CM11 (CM11_CUST, CM11_SITE, CM11_DATE, CM11_CHEQ, CM11_CAMT) VALUES (@cust, @newsite, @date, @memo, @amnt)", conn, trans);
			cmd.Parameters.AddWithValue("@cust", iCust);
			cmd.Parameters.AddWithValue("@site", iSite);
			// The whole customer's row (site 0) has no site, as its readers (GetLastPaymentDate_AR) take it.
			cmd.Parameters.AddWithValue("@newsite", iSite == 0 ? (object)DBNull.Value : iSite);
			cmd.Parameters.AddWithValue("@date", dtDate.Date);
			cmd.Parameters.AddWithValue("@memo", sMemo ?? "");
			cmd.Parameters.AddWithValue("@amnt", dAmount);
			cmd.ExecuteNonQuery();
		}

		private static void AddToAccount(Dictionary<string, decimal> dicAccounts, int iCust, int iSite, decimal dAmount)
		{
			string sKey = iCust.ToString() + "-" + iSite.ToString();
			dicAccounts[sKey] = (dicAccounts.ContainsKey(sKey) ? dicAccounts[sKey] : 0.00M) + dAmount;
		}

		/// <summary>
		/// Once paid, an account whose balance is zero or in credit comes off a non-payment
		/// suspension and the global suspend/close waiting lists (the prompt-less forms in
		/// CommonAccountingMethods). The payment stays posted if this fails.
		/// </summary>
		private void RemoveFromWaitingLists(int iCust, int iSite)
		{
			try
			{
				bool bGlobal;
				using (SqlConnection conn = CompDB.GetConnection())
				{
					SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = @cust AND GLOB_PTYPE = 'S'", conn);
					cmd.Parameters.AddWithValue("@cust", iCust);
					conn.Open();
					bGlobal = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
				}
				DataView dvCA01 = CompDB.GetDataView(@"SELECT ca01.*, SYSFIELDS_NAME FROM ca01 INNER JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID WHERE CA01_LOGGED = 1 ", "ca01");
				CommonAccountingMethods.RemoveFromSuspend(iCust, iSite, dvCA01, "", bGlobal);
				CommonAccountingMethods.RemoveFromGlobalCloseWaitingList(iCust, iSite);
			}
			catch (Exception ex)
			{
				new ErrorLogger(ex).Write("Removing account " + iCust.ToString() + "-" + iSite.ToString() + " from the suspend/close waiting lists failed.");
			}
		}

		#endregion
	}
}
