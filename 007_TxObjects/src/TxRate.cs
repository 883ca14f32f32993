using System;
using MelveZo;
using System.Data;

namespace TxObjects
{
	public class TxRate
	{
		public struct EFF
		{
			public Decimal Rate;
			public String Unit;
			public String Description;
			public Int32 IdentityField;
		}

		/// <summary>
		/// Returns the CM19 rate whose effective date is on or before dtDate and latest among
		/// those. With no such row it uses the activity's defaults.
		/// </summary>
		public static EFF Get(Int32 iCust, Int32 iSite, Int32 iServ, String strCode, DateTime dtDate)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

			DataSet ds;
			// Never new'd, so each branch must assign every field before the return, or C# rejects
			// the read.
			TxRate.EFF typOut;
			// The date is written as yyyyMMdd, which the server reads the same way whatever its
			// language or date order. Quotes in strCode are doubled, and a null code matches "".
			String strSQL =
				"DECLARE @date SMALLDATETIME" +
				" SET @date = '" + dtDate.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'" +
				" SELECT * FROM CM19" +
				" WHERE CM19_CUST = " + iCust.ToString() +
				" AND CM19_SITE = " + iSite.ToString() +
				" AND CM19_SERV = " + iServ.ToString() +
				" AND CM19_ACTV = '" + (strCode == null ? "" : strCode.Replace("'", "''")) + "'" +
				" AND CM19_EFFD <= @date" +
				" ORDER BY CM19_EFFD";

			ds = db.GetDataSet(strSQL, "CM19");

			//
			// If there is any row....
			//
			if (ds.Tables["CM19"].Rows.Count > 0)
			{
				//
				// Store the last one (most recent), because it is the one that is currently effective..
				//

				if (ds.Tables["CM19"].Rows[ds.Tables["CM19"].Rows.Count - 1]["CM19_RATE"] != System.DBNull.Value)
					typOut.Rate = (decimal)ds.Tables["CM19"].Rows[ds.Tables["CM19"].Rows.Count - 1]["CM19_RATE"];
				else
					typOut.Rate = 0;

				typOut.Unit = ds.Tables["CM19"].Rows[ds.Tables["CM19"].Rows.Count - 1]["CM19_UNIT"].ToString();
				typOut.Description = ds.Tables["CM19"].Rows[ds.Tables["CM19"].Rows.Count - 1]["CM19_DESC"].ToString();
				// Rows come sorted by effective date ascending, so the last row is the one now in
				// force. A NULL rate becomes 0.
				typOut.IdentityField = (Int32)ds.Tables["CM19"].Rows[ds.Tables["CM19"].Rows.Count - 1]["CM19_ID"];
			}
			else
			{
				TxActivityType act = new TxActivityType(strCode);

				typOut.Rate = act.DefRate;
				typOut.Unit = act.DefBillUnit;
				// -1 marks a rate that came from activity defaults rather than a CM19 row.
				typOut.IdentityField = -1;

				//
				// Learn the Service Activity Description from CM14
				//
				strSQL =
					"SELECT CM05_TYPE, CM14.* FROM CM05" +
					" INNER JOIN CM14 ON CM14_SERV = CM05_TYPE" +
					" WHERE CM05_CUST = " + iCust.ToString() +
					" AND CM05_SITE = " + iSite.ToString() +
					" AND CM05_SERV = " + iServ.ToString() +
					" AND CM14_ACTV = '" + (strCode == null ? "" : strCode.Replace("'", "''")) + "'";

				// Adds CM14 to the same DataSet. The description comes from the service type's
				// activity, and if none is found, from the activity itself.
				db.GetTableIntoDataSet(ref ds, "CM14", strSQL);

				if (ds.Tables["CM14"].Rows.Count > 0)
				{
					typOut.Description = ds.Tables["CM14"].Rows[0]["CM14_DESC"].ToString();
				}
				else
				{
					typOut.Description = act.Description;
				}
			}

			return typOut;
		}


	}
}
