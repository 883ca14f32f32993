using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.ErrorLogging;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;
using TxObjects;
using TxObjects.CreditCardProcessing;

namespace JalreRa.PostPayments
{
	/// <summary>
	/// Charges a customer's credit card and posts the payment.
	/// </summary>
	public class CreditCard
	{
		#region On-line processing

		/// <summary>
		/// Charges dAmount to the card in info through the company's gateway (TxCharge) and, when
		/// the charge is approved, posts it: the processing fee adjustments in dtAdjustments (REFR,
		/// GLNU, DM01_ID, DM01_CUST, DM01_SITE, DM01_INVC, APPLIED) are added to their invoices,
		/// each invoice of dtInvoices is paid its APPLIED amount plus its fee, and whatever is left
		/// of dAmount (dUnapplied included) goes on account. sMemo is the charge description.
		/// Returns the credit card log id of the approved charge, or 0 when nothing was charged.
		/// The charge stands even if the posting fails; that failure is written to the error log.
		/// </summary>
		public static int OnLineProcessing(TxCreditCardInfo info, decimal dAmount, string sAccountingPeriodID, bool bShowMessages, DataTable dtInvoices, string sMemo, DataTable dtAdjustments, decimal dUnapplied)
		{
			const string strCaption = "Credit Card Payment";
			Database CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

			//Get Payment Method of the card type
			object oPaymentMethod = ExecuteScalar(CompDB, "SELECT CD21_PMT FROM CD21 WHERE CD21_CODE = @p0", info.CardType ?? "");
			if (oPaymentMethod == null || oPaymentMethod == DBNull.Value)
			{
				if (bShowMessages)
					TxMessageDialog.Show("Credit card type is not associated with a payment type!", strCaption);
				return 0;
			}
			string sPaymentMethod = oPaymentMethod.ToString();

			//Invoices to charge: the applied amount plus the fee adjustment of each invoice
			DataTable dtPaid = (dtInvoices != null) ? dtInvoices.Copy() : new DataTable("INVOICES");
			if (!dtPaid.Columns.Contains("APPLIED"))
				dtPaid.Columns.Add("APPLIED", typeof(decimal));
			List<TxCharge.Invoice> lstInvoices = new List<TxCharge.Invoice>();
			decimal dInvoiced = 0.00M;
			foreach (DataRow dr in dtPaid.Rows)
			{
				decimal dApplied = (dr["APPLIED"] == DBNull.Value) ? 0.00M : Convert.ToDecimal(dr["APPLIED"]);
				decimal dFee = 0.00M;
				if (dtAdjustments != null)
				{
					foreach (DataRow drAdj in dtAdjustments.Rows)
					{
						if (Convert.ToInt32(drAdj["DM01_ID"]) == Convert.ToInt32(dr["DM01_ID"]))
							dFee += Convert.ToDecimal(drAdj["APPLIED"]);
					}
				}
				if (dApplied + dFee == 0.00M)
					continue;
				dr["APPLIED"] = dApplied + dFee;
				lstInvoices.Add(new TxCharge.Invoice(dr["DM01_INVC"].ToString(), dApplied + dFee, dFee));
				dInvoiced += dApplied + dFee;
			}
			decimal dOnAccount = dAmount - dInvoiced;
			if (dOnAccount > 0.00M)
				lstInvoices.Add(new TxCharge.Invoice(CashLogBase.OnAccountInvoice, dOnAccount, 0.00M));
			if (lstInvoices.Count == 0)
				return 0;

			//Charge the card
			TxCharge objTxCharge = new TxCharge();
			string sAuthorization = "";
			if (!objTxCharge.Authorize(info, lstInvoices, sMemo, ref sAuthorization))
			{
				if (bShowMessages)
					TxMessageDialog.Show("The credit card was not charged.\n" + objTxCharge.ErrorMessage, strCaption);
				return 0;
			}

			//Reference of the payment: masked card number and the gateway's answer
			string sCard = info.CardNumber ?? "";
			string sReference = "************" + (sCard.Length > 4 ? sCard.Substring(sCard.Length - 4, 4) : sCard) + ":" + sAuthorization.Replace("TransactionID: ", "");
			if (sReference.Length > 40)
				sReference = sReference.Substring(0, 40);

			//Post the payment
			bool bPosted;
			try
			{
				SaveAdjustments(CompDB, dtAdjustments, DateTime.Today, sAccountingPeriodID);
				CashLogBase objCashLogBase = new CashLogBase();
				bPosted = true;
				if (dInvoiced != 0.00M)
					bPosted = objCashLogBase.SaveCashWS("R", dtPaid, DateTime.Today, sPaymentMethod, sReference, 0.00M, sAccountingPeriodID) > 0;
				if (dOnAccount > 0.00M)
					bPosted = objCashLogBase.SaveOnAccountWS("R", info.Customer, info.Site, DateTime.Today, sPaymentMethod, sReference, dOnAccount, sAccountingPeriodID) > 0 && bPosted;
			}
			catch (Exception ex)
			{
				new ErrorLogger(ex).Write("Credit card payment " + objTxCharge.LogID.ToString() + " failed to post.");
				bPosted = false;
			}

			if (bPosted)
			{
				foreach (TxCharge.Invoice objInvoice in lstInvoices)
				{
					//Log the transaction event in Event Log table
					TxLog.WriteEventLog(TxLog.LogTypes.PaymentApplied, "Invoice '" + objInvoice.invoice.Trim() + "' has been paid on " + DateTime.Now.ToString(), info.Customer, info.Site == 0 ? -1 : info.Site, -1, -1, User.strUserId);
				}
			}
			else
			{
				new ErrorLogger().Write("Payment processed but failed to post: credit card log " + objTxCharge.LogID.ToString() + ", customer " + info.Customer.ToString() + "-" + info.Site.ToString() + ", amount " + dAmount.ToString("0.00") + ", " + sReference);
				if (bShowMessages)
					TxMessageDialog.Show("The credit card was charged but the payment could not be posted. Please post it manually (" + sReference + ").", strCaption);
			}
			return objTxCharge.LogID;
		}

		#endregion

		#region Support methods

		/// <summary>
		/// Writes the processing fee adjustments (DM01P type 'A' and the user's adjustment log ADJ)
		/// with the company's processing fee adjustment reason.
		/// </summary>
		private static void SaveAdjustments(Database CompDB, DataTable dtAdjustments, DateTime dtDate, string sAccountingPeriodID)
		{
			if (dtAdjustments == null || dtAdjustments.Rows.Count == 0)
				return;

			object oReason = ExecuteScalar(CompDB, "SELECT SY03_CCPROCFEEADJREASON FROM MELTEREN_DATA.dbo.SY03 WHERE SY03_CODE = @p0", User.strLoggedInCompanyCode);
			string sReason = (oReason == null || oReason == DBNull.Value) ? "" : oReason.ToString();
			int iPeriod;

			using (SqlConnection conn = CompDB.GetConnection())
			{
				conn.Open();
				SqlTransaction trans = conn.BeginTransaction();
				try
				{
					//The user's open adjustment log, or a new one
					SqlCommand cmd = new SqlCommand("SELECT TOP 1 ADJ_LOGNUM FROM ADJ WHERE ADJ_USERID = @user", conn, trans);
					cmd.Parameters.AddWithValue("@user", User.strUserId);
					object oLog = cmd.ExecuteScalar();
					int iLogNumber;
					if (oLog != null && oLog != DBNull.Value)
					{
						iLogNumber = Convert.ToInt32(oLog);
					}
					else
					{
						cmd = new SqlCommand("DECLARE @log int " +
							"IF NOT EXISTS (SELECT * FROM SY00 WHERE SY00_TYPE = 'ADJLOGNUMBER') INSERT INTO SY00 (SY00_TYPE, SY00_LAST) VALUES ('ADJLOGNUMBER', 1) " +
							"SELECT @log = SY00_LAST FROM SY00 WHERE SY00_TYPE = 'ADJLOGNUMBER' " +
							"UPDATE SY00 SET SY00_LAST = @log + 1 WHERE SY00_TYPE = 'ADJLOGNUMBER' " +
							"INSERT INTO ADJ (ADJ_TERMID, ADJ_REFR, ADJ_LOGNUM, ADJ_USERID) VALUES (NULL, '~', @log, @user) " +
							"SELECT @log", conn, trans);
						cmd.Parameters.AddWithValue("@user", User.strUserId);
						iLogNumber = Convert.ToInt32(cmd.ExecuteScalar());
					}

					foreach (DataRow dr in dtAdjustments.Rows)
					{
						decimal dAmount = Convert.ToDecimal(dr["APPLIED"]);
						if (dAmount == 0.00M)
							continue;
						cmd = new SqlCommand("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT, DM01P_ADJR, DM01P_USER, DM01P_RDATE, DM01P_PERIODCLOSEID, DM01P_GLNU) " +
							"VALUES (@link, 'A', @date, @refr, @amnt, @code, @user, @rdate, @period, @glnu) " +
							"INSERT INTO ADJ (ADJ_TERMID, ADJ_LOGNUM, ADJ_CUST, ADJ_SITE, ADJ_REFR, ADJ_DATE, ADJ_INVC, ADJ_AMNT, ADJ_CODE, ADJ_USERID, ADJ_GLNU) " +
							"VALUES (NULL, @log, @cust, @site, @refr, @date, @invc, @amnt, @code, @user, @glnu)", conn, trans);
						cmd.Parameters.AddWithValue("@link", Convert.ToInt32(dr["DM01_ID"]));
						cmd.Parameters.AddWithValue("@date", dtDate.Date);
						cmd.Parameters.AddWithValue("@refr", dr["REFR"].ToString());
						cmd.Parameters.AddWithValue("@amnt", dAmount);
						cmd.Parameters.AddWithValue("@code", sReason);
						cmd.Parameters.AddWithValue("@user", User.strUserId);
						cmd.Parameters.AddWithValue("@rdate", DateTime.Now);
						cmd.Parameters.AddWithValue("@period", int.TryParse(sAccountingPeriodID, out iPeriod) ? (object)iPeriod : DBNull.Value);
						cmd.Parameters.AddWithValue("@glnu", dr["GLNU"].ToString() != "" ? (object)dr["GLNU"].ToString() : DBNull.Value);
						cmd.Parameters.AddWithValue("@log", iLogNumber);
						cmd.Parameters.AddWithValue("@cust", Convert.ToInt32(dr["DM01_CUST"]));
						cmd.Parameters.AddWithValue("@site", Convert.ToInt32(dr["DM01_SITE"]));
						cmd.Parameters.AddWithValue("@invc", dr["DM01_INVC"].ToString());
						cmd.ExecuteNonQuery();
					}
					trans.Commit();
				}
				catch
				{
					trans.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Runs a query with its values as the parameters @p0, @p1 … and returns the first column
		/// of the first row.
		/// </summary>
		private static object ExecuteScalar(Database db, string strSql, params object[] values)
		{
			using (SqlConnection conn = db.GetConnection())
			{
				SqlCommand cmd = new SqlCommand(strSql, conn);
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i]);
				conn.Open();
				return cmd.ExecuteScalar();
			}
		}

		#endregion
	}
}
