using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;

namespace JalreRa.RoutePlans
{
	/// <summary>
	/// Keeps the route plans (RPLANH, their calls in RPLAND: an order of a route's calls of its
	/// own) in step with the calls of their route (RM02).
	/// </summary>
	public static class ValidateRoutePlans
	{
		/// <summary>
		/// Puts the calls of the route record that an active plan of the route (one not of a route
		/// model) lacks at the end of that plan, in their route order.
		/// </summary>
		public static void AddCallsToRoutePlans(int routeRecord)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			SqlCommand cmd = new SqlCommand(@"SELECT RPLANH_ID, RM02_ID, (SELECT ISNULL(MAX(RPLAND_SEQU), 0) FROM RPLAND WHERE RPLAND_LINK = RPLANH_ID) AS LASTSEQU
				FROM RPLANH
				INNER JOIN RM02 ON RM02_NUMB = RPLANH_ROUTE
				WHERE RPLANH_ROUTE = @route AND RPLANH_ACTIVE = 1 AND RPLANH_RMODHID IS NULL
					AND NOT EXISTS (SELECT * FROM RPLAND WHERE RPLAND_LINK = RPLANH_ID AND RPLAND_RM02ID = RM02_ID)
				ORDER BY RPLANH_ID, RM02_SEQU");
			cmd.Parameters.AddWithValue("@route", routeRecord);
			DataSet ds = new DataSet();
			db.GetTableIntoDataSet(ds, "RPLAND", cmd);

			int nPlan = -1;
			decimal dSequ = 0;
			foreach (DataRow row in ds.Tables["RPLAND"].Rows)
			{
				if (Convert.ToInt32(row["RPLANH_ID"]) != nPlan)
				{
					nPlan = Convert.ToInt32(row["RPLANH_ID"]);
					dSequ = Convert.ToDecimal(row["LASTSEQU"]);
				}
				dSequ += 1.00M;
				db.ExecuteSqlNonQuery("INSERT INTO RPLAND (RPLAND_LINK, RPLAND_RM02ID, RPLAND_SEQU) VALUES (?, ?, ?)", nPlan, Convert.ToInt32(row["RM02_ID"]), dSequ);
			}
		}
	}
}
