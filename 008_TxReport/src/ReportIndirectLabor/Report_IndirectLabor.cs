using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportIndirectLabor
{
	/// <summary>
	/// The time the chosen mechanics spent off repair orders (RO07) between two dates on the chosen
	/// labour types (CD37), with its hours and its cost at the mechanic's rate of the day, grouped
	/// by mechanic or by labour type.
	/// </summary>
	public class Report_IndirectLabor : ReportBase.TxReport
	{
		string strMechanics;
		string strLaborTypes;
		DateTime dtStart;
		DateTime dtEnd;
		string strGroupBy;

		/// <param name="mechanics">Mechanic numbers (4,12).</param>
		/// <param name="laborTypes">Quoted labour type codes ('A','B').</param>
		/// <param name="groupBy">"Group by Mechanics" or "Group by Labor Types".</param>
		public Report_IndirectLabor(string mechanics, string laborTypes, DateTime startDate, DateTime endDate, string groupBy)
		{
			CrystalReport = new CrystalReport_IndirectLabor();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_IndirectLabor.rpt";
			bDefaultReport = CustReport.bdefault_ReportIndirectLabor;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			strMechanics = mechanics;
			strLaborTypes = laborTypes;
			dtStart = startDate;
			dtEnd = endDate;
			strGroupBy = groupBy;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("groupby", strGroupBy);

			bool bByMechanic = strGroupBy == "Group by Mechanics";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = @"SELECT " + (bByMechanic ? "RM04_LNAM + ', ' + RM04_FNAM" : "CD37_DESC") + @" AS GROUPNAME,
				RM04_LNAM + ', ' + RM04_FNAM AS MECHANIC, CD37_DESC AS LABORTYPE, RO07_STIM, RO07_ETIM,
				CAST(DATEDIFF(minute, RO07_STIM, RO07_ETIM) / 60.00 AS decimal(12,2)) AS HOURS,
				CAST(DATEDIFF(minute, RO07_STIM, RO07_ETIM) / 60.00 * ISNULL(dbo.fn_GetCost('EC01', RO07_MECH, RO07_STIM), 0) AS decimal(12,2)) AS COST,
				RO07_NOTE
				FROM RO07
				LEFT OUTER JOIN RM04 ON RM04_NUMB = RO07_MECH
				LEFT OUTER JOIN CD37 ON CD37_CODE = RO07_LCODE
				WHERE RO07_STIM >= @start AND RO07_STIM < @dayAfter
				AND RO07_MECH IN (" + _AddListParameters(cmd, "@mech", strMechanics) + @")
				AND RO07_LCODE IN (" + _AddListParameters(cmd, "@ltype", strLaborTypes) + @")
				ORDER BY GROUPNAME, RO07_STIM";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RO07");

			return true;
		}
	}
}
