/*
 * Builds the downtime report: the constructor stores the filter choices, and CustomizeReport sets
 * the layout's parameters, picks the grouping column and its display name from eGroup, builds one
 * SQL command and replaces ReportDataSet with its result table "RM07". The date filter is
 * half-open, from midnight of the start date up to midnight after the end date, so every time on
 * the end date counts. Summary mode returns one row per group and reason description with an entry
 * count and the summed RM07_TIME. Detail mode returns each entry, ordered by group, date and start
 * time.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportDowntime
{
	/// <summary>
	/// The downtime entered for routes (RM07) between two dates for the chosen reasons (CD22; every
	/// entry when all of them are chosen), of the chosen drivers, vehicles or routes, entry by entry
	/// or summed per reason.
	/// </summary>
	public class Report_Downtime : ReportBase.TxReport
	{
		public enum GroupTypes { Person, Vehicle, Route }

		DateTime dtStart;
		DateTime dtEnd;
		bool bSummary;
		string strReasons;
		GroupTypes eGroup;
		string strCodes;
		bool bAllReasons;

		/// <param name="reasons">Quoted reason codes ('A','B').</param>
		/// <param name="codes">Driver, vehicle or route numbers (1,2).</param>
		/// <param name="allCodes">Every reason code is chosen.</param>
		public Report_Downtime(DateTime startDate, DateTime endDate, bool summary, string reasons, GroupTypes group, string codes, bool allCodes)
		{
			CrystalReport = new CrystalReport_Downtime();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_Downtime.rpt";
			bDefaultReport = CustReport.bDefault_ReportDowntime;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dtStart = startDate;
			dtEnd = endDate;
			bSummary = summary;
			strReasons = reasons;
			eGroup = group;
			strCodes = codes;
			bAllReasons = allCodes;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			// Person is shown as "Driver"; Vehicle and Route show their enum name as it stands.
			SetDiscreteParameterValue("groupby", eGroup == GroupTypes.Person ? "Driver" : eGroup.ToString());
			SetDiscreteParameterValue("summary", bSummary);

			// strGroup is the RM07 column filtered by the codes list and returned as GROUPCODE;
			// strGroupName is the joined description returned as GROUPNAME. For example, Vehicle
			// gives RM07_TRUK and TR01_DESC.
			string strGroup, strGroupName;
			if (eGroup == GroupTypes.Person)
			{
				strGroup = "RM07_DRIV";
				strGroupName = "RM04_LNAM + ', ' + RM04_FNAM";
			}
			else if (eGroup == GroupTypes.Vehicle)
			{
				strGroup = "RM07_TRUK";
				strGroupName = "TR01_DESC";
			}
			else
			{
				strGroup = "RM07_ROUT";
				strGroupName = "RM01_DESC";
			}
			SqlCommand cmd = new SqlCommand();
			// Left joins keep an entry whose reason, driver, truck or route has no matching row,
			// and CD22_DESC or GROUPNAME then comes back NULL. The list parameters are added to
			// cmd while the text is built, so cmd must exist first.
			string strFrom = @" FROM RM07
				LEFT OUTER JOIN CD22 ON CD22_CODE = RM07_REASON
				LEFT OUTER JOIN RM04 ON RM04_NUMB = RM07_DRIV
				LEFT OUTER JOIN TR01 ON TR01_NUMB = RM07_TRUK
				LEFT OUTER JOIN RM01 ON RM01_NUMB = RM07_ROUT
				WHERE RM07_RDTE >= @start AND RM07_RDTE < @dayAfter
				AND " + strGroup + " IN (" + _AddListParameters(cmd, "@code", strCodes) + ")";
			// When every reason is chosen, no reason filter is added, so entries with any
			// RM07_REASON appear, including ones with no CD22 row.
			if (!bAllReasons)
				strFrom += " AND RM07_REASON IN (" + _AddListParameters(cmd, "@reason", strReasons) + ")";
			// GROUP BY repeats the name expression because SQL Server cannot group by the
			// GROUPNAME alias; ORDER BY may use the aliases.
			if (bSummary)
				cmd.CommandText = "SELECT " + strGroup + " AS GROUPCODE, " + strGroupName + " AS GROUPNAME, CD22_DESC, COUNT(*) AS ENTRIES, SUM(RM07_TIME) AS MINUTES" + strFrom +
					" GROUP BY " + strGroup + ", " + strGroupName + ", CD22_DESC ORDER BY GROUPCODE, CD22_DESC";
			else
				cmd.CommandText = "SELECT " + strGroup + " AS GROUPCODE, " + strGroupName + " AS GROUPNAME, RM07_RDTE, RM07_ROUT, RM07_TRUK, RM07_DRIV, CD22_DESC, RM07_STIME, RM07_ETIME, RM07_TIME AS MINUTES" +
					strFrom + " ORDER BY GROUPCODE, RM07_RDTE, RM07_STIME";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			// For example, an end date of 3/31 gives @dayAfter 4/1 00:00, so an entry at 3/31
			// 23:59 is included.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RM07");

			return true;
		}
	}
}
