/*
 * Takes a customer, or one of its sites, off a non-payment suspension and off the global suspend
 * ('S') or close ('C') waiting lists, which are stored as GTMP rows linked to GLOB records. The
 * interactive overloads ask the user, check the GSC program lock and then act. The integer
 * overloads act without prompts, and only when the account balance is zero or less. The
 * six-argument RemoveFromSuspend is the shared worker: it writes an event-log entry for each CA01
 * field it clears, then sends all updates and deletes as one SQL batch. A site number of zero or
 * less means customer level throughout.
 */
using System;
using System.Data;
using MelveZo;
using TxObjects;
using TxReport;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;

namespace JalreRa.PostPayments
{
	/// <summary>
	/// All members are static and the class holds no state; each method opens its own Database with
	/// the static User credentials.
	/// </summary>
	public class CommonAccountingMethods
	{
		#region Suspend/Reinstate from/to Suspend Waiting list methods 

		/// <summary>
		/// Returns 0 when nothing applies or the user answers No, 1 for the suspension only, 2 for
		/// the waiting list only, and 3 for both. dvCA01 may be null; it is then loaded with the
		/// logged CA01 fields.
		/// </summary>
		public static int RemoveFromSuspend(TxCustomer txCust, TxSite txSite, DataView dvCA01, string caption)
		{
			int iResult = 0;
			Database CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

			bool bGlobal = false;
			bool bReinstate = false;

			//check if there is a Suspend waiting list
			if ((txSite.Number <= 0 && CompDB.GetRecordCount(" GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GLOB_PTYPE = 'S'") > 0) ||
				CompDB.GetRecordCount(" GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GTMP_SITE = " + txSite.Number + " AND GLOB_PTYPE = 'S'") > 0)
			{
				// This is set if the customer has any 'S' entry when no site is given, or has one
				// for this particular site.
				bGlobal = true;
			}

			string strChangeReason = "";
			if (dvCA01 == null)
				dvCA01 = CompDB.GetDataView(@"SELECT ca01.*, SYSFIELDS_NAME FROM ca01 INNER JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID WHERE CA01_LOGGED = 1 ", "ca01");
			// Sorting on CA01_FNUM lets the worker overload look rows up with Find by field
			// number.
			dvCA01.Sort = "CA01_FNUM";

			//Question asked to the user if we remove th customer from indiviually/global suspend waiting list
			string strQuestion = "Do you want to remove the customer from ";
			// Only suspensions whose reason is flagged NonPay count. The customer's suspension is
			// checked when no site is given, the site's otherwise.
			if (((txSite.Number <= 0 && txCust.SuspendDate != DateTime.MinValue && new TxStopServiceReason(txCust.SuspendReason).NonPay) ||
				(txSite.Number > 0 && txSite.SuspendDate != DateTime.MinValue && txSite.SuspendReason.NonPay)))
			{
				bReinstate = true;
				if (txSite.Number <= 0 && txCust.SuspendDate != DateTime.MinValue)
				{
					strQuestion += "suspend ( non payment " + txCust.SuspendDate.ToShortDateString() + " ) ";
				}
				else
				{
					strQuestion += "suspend ( non payment " + txSite.SuspendDate.ToShortDateString() + " ) ";
				}
			}
			// Example: a non-payment suspension plus a global entry gives "Do you want to remove
			// the customer from suspend ( non payment <date> ) / global suspend waiting list ?"; a
			// global entry alone gives "...from global suspend waiting list ?".
			if (bGlobal)
			{
				if (strQuestion.Contains("suspend"))
					strQuestion += " / ";
				strQuestion += "global suspend waiting list ";
			}
			strQuestion += "?";

			if (bReinstate || bGlobal)
			{
				//if there is a NON PAYMENT reinstate or is on Global Suspend waiting list 
				if (DialogResult.Yes == TxMessageDialog.Show(strQuestion, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					if (bReinstate)
					{
						// These are the suspend date, suspend reason and reinstate date fields at
						// site or customer level, matching the Find lookups in the worker.
						string strCA01FNUMs = (txSite.Number > 0) ? "228, 229, 274" : "116, 117, 190";
						DataRow[] rowsCA01 = dvCA01.Table.Select("CA01_FNUM in (" + strCA01FNUMs + ")");
						foreach (DataRow rowCA01 in rowsCA01)
						{
							// The change reason is requested at most once, as soon as any of the
							// three fields requires one; the same text is reused for every log
							// entry that needs it.
							if ((bool)rowCA01["CA01_REQREASON"])
							{
								ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(ref strChangeReason);
								break;
							}
						}
					}

					//check global suspend/close process
					TxPrgmRecLocks locks = new TxPrgmRecLocks(TxPrgmRecLocks.ProgramLock.GSC);
					// With the GSC lock held, only the waiting-list removal is dropped and the
					// reinstatement still goes ahead, so a result of 3 becomes 1.
					if (bGlobal && locks.CheckLock())
					{
						TxMessageDialog.Show("A global suspend process is in progress.\n The customer cannot be removed automatically from the global suspend waiting list.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						bGlobal = false;
					}

					RemoveFromSuspend(txCust, txSite, dvCA01, strChangeReason, bGlobal, bReinstate);

					if (bGlobal && bReinstate != false)
					{
						iResult = 3;
					}
					else if (bGlobal)
					{
						iResult = 2;
					}
					else if (bReinstate)
					{
						iResult = 1;
					}
				}
			}
			return iResult;
		}


		/// <summary>
		/// Precondition: dvCA01 is not null and has CA01_FNUM, CA01_REQREASON and SYSFIELDS_NAME
		/// columns. A null txSite or a site number of zero or less selects customer level (CM03);
		/// otherwise site level (CM04) is used. Each log entry records the old value and an empty
		/// new value.
		/// </summary>
		public static void RemoveFromSuspend(TxCustomer txCust, TxSite txSite, DataView dvCA01, string changeReason, bool bGlobal, bool bReinstate)
		{
			Database CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
			dvCA01.Sort = "CA01_FNUM";
			if (txSite == null || txSite.Number <= 0)
			{
				#region CUSTOMER LEVEL
				// Logging depends on bReinstate and a suspend date being present. The CM03 update
				// below depends on bReinstate.
				if (bReinstate && txCust.SuspendDate != DateTime.MinValue)
				{
					//action Remove the institution from suspend waiting list - log in logging database
					//Suspend change date field
					if (dvCA01.Find(116) >= 0)
					{
						// A field missing from dvCA01 is not logged, and the change reason is
						// attached only where CA01_REQREASON is set for that field.
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(116))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(116)]["SYSFIELDS_NAME"] + "' has been changed from '" + txCust.SuspendDate.ToString() + "' to ''.";
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.CUST, strMessage, txCust.Number, -1, -1, 116, strChangeReason, txCust.SuspendDate.ToShortDateString(), "");
					}
					//Suspend Reason field
					if (dvCA01.Find(117) >= 0)
					{
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(117))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(117)]["SYSFIELDS_NAME"] + "' has been changed from '" + (new TxStopServiceReason(txCust.SuspendReason).Description) + "' to ''.";
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.CUST, strMessage, txCust.Number, -1, -1, 117, strChangeReason, txCust.SuspendReason, "");
					}
					//Reinstate change date
					if (txCust.ReinstateDate != DateTime.MinValue && dvCA01.Find(190) >= 0)
					{
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(190))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(190)]["SYSFIELDS_NAME"] + "' has been changed from '" + txCust.ReinstateDate + "' to ''.";
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.CUST, strMessage, txCust.Number, -1, -1, 190, strChangeReason, txCust.ReinstateDate.ToShortDateString(), "");
					}
					//End action Remove the institution from suspend waiting list - log in logging database
				}
				#endregion
			}
			else
			{
				#region SITE LEVEL
				if (bReinstate && txSite.SuspendDate != DateTime.MinValue)
				{
					//action Remove the site from suspend waiting list - log in logging database
					//Suspend change date field
					if (dvCA01.Find(228) >= 0)
					{
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(228))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(228)]["SYSFIELDS_NAME"] + "' has been changed from '" + txSite.SuspendDate.ToString() + "' to ''.";
						// Site log entries take the customer number from txSite.Customer, while
						// the GTMP delete below uses txCust.
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.SITE, strMessage, txSite.Customer.Number, txSite.Number, -1, 228, strChangeReason, txSite.SuspendDate.ToShortDateString(), "");
					}
					//Suspend Reason field
					if (dvCA01.Find(229) >= 0)
					{
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(229))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(229)]["SYSFIELDS_NAME"] + "' has been changed from '" + txSite.SuspendReason.Description + "' to ''.";
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.SITE, strMessage, txSite.Customer.Number, txSite.Number, -1, 229, strChangeReason, txSite.SuspendReason.Code, "");
					}
					//Reinstate change date
					if (txSite.ReinstateDate != DateTime.MinValue && dvCA01.Find(274) >= 0)
					{
						string strChangeReason = ((bool)dvCA01[(dvCA01.Find(274))]["CA01_REQREASON"]) ? changeReason : "";
						string strMessage = "The '" + (string)dvCA01[dvCA01.Find(274)]["SYSFIELDS_NAME"] + "' has been changed from '" + txSite.ReinstateDate + "' to ''.";
						MelveZo.TxLogging.TxLog.WriteEventLog(TxLog.LogTypes.SITE, strMessage, txSite.Customer.Number, txSite.Number, -1, 274, strChangeReason, txSite.ReinstateDate.ToShortDateString(), "");
					}
					//End action Remove the site from suspend waiting list - log in logging database
				}
				#endregion
			}

			// Statements are appended to one string so the update and the delete reach the
			// database in a single call. If neither flag is set, the string stays empty and
			// nothing executes.
			string strSql = "";
			if (txSite == null || txSite.Number <= 0)
			{
				if (bReinstate)
					strSql += " UPDATE CM03 SET CM03_SUSDATE = NULL, CM03_SUSREA = NULL, CM03_REINSDATE = NULL WHERE CM03_CUST = " + txCust.Number.ToString();
				// Without a site filter, this removes the customer's 'S' rows for every site; 'C'
				// close-list rows are kept.
				if (bGlobal)
					strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GLOB_PTYPE = 'S'";
			}
			else
			{
				if (bReinstate)
					strSql += " UPDATE CM04 SET CM04_SUSDATE = NULL, CM04_SUSREA = NULL, CM04_REINSDATE = NULL WHERE CM04_CUST = " + txSite.Customer.Number.ToString() + " AND CM04_SITE = " + txSite.Number.ToString();
				if (bGlobal)
					strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GTMP_SITE = " + txSite.Number.ToString() + " AND GLOB_PTYPE = 'S'";
			}
			if (strSql.Length > 0)
				CompDB.ExcuteSqlNonQuery(strSql);
		}

		/// <summary>
		/// Runs with no prompt, no lock check and no change-reason dialog, and acts only when the
		/// account balance is zero or less. dvCA01 must not be null, because the worker sorts it.
		/// </summary>
		public static void RemoveFromSuspend(int iCust, int iSite, DataView dvCA01, string changeReason, bool bGlobal)
		{
			TxCustomer txCust = new TxCustomer(iCust);
			TxSite txSite = new TxSite(iCust, iSite);
			// The customer-level flag is computed even when a site is given; then it only helps
			// decide whether to go on to the balance test.
			bool bReinstate = (txCust.SuspendDate != DateTime.MinValue) ? new TxStopServiceReason(txCust.SuspendReason).NonPay : false;
			bool bSiteReinstate = (txSite.Number > 0 && txSite.SuspendDate != DateTime.MinValue) ? txSite.SuspendReason.NonPay : false;

			if (bReinstate || bSiteReinstate || bGlobal)
			{
				//TEST THE ACCOUNT BALANCE
				TxAccount txAccount = new TxAccount(txCust, txSite);
				if (txAccount.AccountBalance() <= 0.00m)
				{
					// Example: for site 5, with the customer suspended for non-payment but the
					// site not suspended, bReinstate is true and bSiteReinstate is false. Here
					// bReinstate becomes false, so CM04 is not updated and only a global entry, if
					// any, is removed.
					if (txSite.Number > 0)
						bReinstate = bSiteReinstate;
					RemoveFromSuspend(txCust, txSite, dvCA01, changeReason, bGlobal, bReinstate);
				}
			}
		}


		#endregion

		#region Close/Reopen from/to Connection/Disconnection Waiting list methods

		/// <summary>
		/// Returns true only when the delete ran. It returns false when there is no 'C' entry, when
		/// the user answers No, or when the GSC lock is held.
		/// </summary>
		public static bool RemoveFromGlobalCloseWaitingList(TxCustomer txCust, TxSite txSite, string caption)
		{
			bool bResult = false;
			Database CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

			bool bGlobal = false;

			//check if there is a global close waiting list
			if ((txSite.Number <= 0 && CompDB.GetRecordCount(" GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GLOB_PTYPE = 'C'") > 0) ||
				CompDB.GetRecordCount(" GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GTMP_SITE = " + txSite.Number + " AND GLOB_PTYPE = 'C'") > 0)
			{
				bGlobal = true;
			}

			//Question asked to the user if we remove the customer from the global close waiting list
			string strQuestion = "Do you want to remove the customer from global close waiting list ?";

			if (bGlobal && DialogResult.Yes == TxMessageDialog.Show(strQuestion, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				//check global suspend/close process
				TxPrgmRecLocks locks = new TxPrgmRecLocks(TxPrgmRecLocks.ProgramLock.GSC);
				// Removing the list entry is the only action here, so a held lock cancels the
				// whole operation.
				if (locks.CheckLock())
				{
					TxMessageDialog.Show("A global suspend / close process is in progress.\n The customer cannot be removed automatically from the global close waiting list.", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{

					string strSql = "";
					if (txSite == null || txSite.Number <= 0)
					{
						strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GLOB_PTYPE = 'C'";
					}
					else
					{
						strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GTMP_SITE = " + txSite.Number.ToString() + " AND GLOB_PTYPE = 'C'";
					}
					if (strSql.Length > 0)
						CompDB.ExcuteSqlNonQuery(strSql);
					bResult = true;
				}
			}
			return bResult;
		}

		/// <summary>
		/// Deletes the customer's or site's 'C' waiting-list rows with no prompt and no GSC lock
		/// check.
		/// </summary>
		public static void RemoveFromGlobalCloseWaitingList(int iCust, int iSite)
		{
			TxCustomer txCust = new TxCustomer(iCust);
			TxSite txSite = new TxSite(iCust, iSite);
			Database CompDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

			//TEST THE ACCOUNT BALANCE
			TxAccount txAccount = new TxAccount(txCust, txSite);
			// A positive balance leaves the waiting-list entry in place.
			if (txAccount.AccountBalance() <= 0.00m)
			{
				string strSql = "";
				if (txSite == null || txSite.Number <= 0)
				{
					strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GLOB_PTYPE = 'C'";
				}
				else
				{
					strSql += " DELETE GTMP FROM GTMP LEFT OUTER JOIN GLOB ON GLOB_ID = GTMP_LINK WHERE GTMP_CUST = " + txCust.Number.ToString() + " AND GTMP_SITE = " + txSite.Number.ToString() + " AND GLOB_PTYPE = 'C'";
				}
				if (strSql.Length > 0)
					CompDB.ExcuteSqlNonQuery(strSql);
			}
		}

		#endregion
	}
}
