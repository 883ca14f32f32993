/*
 * Produces a vehicle driving history report: the constructor stores the date range and vehicle
 * choice and sets up the report definition, then CustomizeReport builds a SQL query, fills the
 * report data set from the company database and sets the header parameters. When specific vehicles
 * are chosen, the supplied list is re-parsed by BuildValueList into numeric or quoted SQL literals
 * before it is placed in the query's IN clauses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MelveZo;

namespace TxReport.ReportVehicleDrivingHistory
{
	public class Report_VehicleDrivingHistory : ReportBase.TxReport
	{
		private DateTime _dtStartDate;
		private DateTime _dtEndDate;
		private bool _bAll;
		private string _strSelected;


		public Report_VehicleDrivingHistory(DateTime dtStartDate, DateTime dtEndDate,
			 bool bAllVehicles, string strSelectedVehicles) 
		{

            CrystalReport = new CrystalReport_VehicleDrivingHistory();
            ReportDataSet = new DataSet_VehicleDrivingHistory();

			ReportFileName = "CrystalReport_VehicleDrivingHistory.rpt";
			bDefaultReport = ReportBase.CustReport.bdefault_ReportVehicleDrivingHistory;

			TopMargin = 500;

			this._dtStartDate = dtStartDate;
			this._dtEndDate = dtEndDate;
			this._bAll = bAllVehicles;
			this._strSelected = strSelectedVehicles;

		}	// end constructor

		/// <summary>
		/// Parses a comma-separated list of numbers or single-quoted strings (optionally
		/// N-prefixed) and rebuilds it, throwing ArgumentException on any other shape. Example: "
		/// 12, N'O''Brien' " yields "12,N'O''Brien'".
		/// </summary>
		private static string BuildValueList(string strList)
		{
			var values = new List<string>();
			int i = 0;
			while (i < strList.Length)
			{
				while (i < strList.Length && char.IsWhiteSpace(strList[i])) i++;
				if (i >= strList.Length) break;
				string prefix = "";
				// N counts as a prefix only when a quote follows; a bare N goes to the numeric
				// branch and fails parsing.
				if ((strList[i] == 'N' || strList[i] == 'n') && i + 1 < strList.Length && strList[i + 1] == '\'')
				{
					prefix = "N";
					i++;
				}
				if (strList[i] == '\'')
				{
					var sb = new StringBuilder();
					i++;
					while (true)
					{
						if (i >= strList.Length) throw new ArgumentException("Invalid vehicle list.");
						if (strList[i] == '\'')
						{
							// A doubled quote inside a string is an escaped quote and is stored
							// once; a lone quote closes the string.
							if (i + 1 < strList.Length && strList[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
							i++;
							break;
						}
						sb.Append(strList[i++]);
					}
					// Doubling quotes again restores the escaping removed while reading, so the
					// literal cannot end early.
					values.Add(prefix + "'" + sb.ToString().Replace("'", "''") + "'");
				}
				else
				{
					int start = i;
					while (i < strList.Length && strList[i] != ',') i++;
					string token = strList.Substring(start, i - start).Trim();
					decimal d;
					// Only a sign and decimal point are allowed, so tokens like 1e5 are rejected.
					if (prefix.Length > 0 || !decimal.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
						throw new ArgumentException("Invalid vehicle list.");
					values.Add(token);
				}
				while (i < strList.Length && char.IsWhiteSpace(strList[i])) i++;
				if (i < strList.Length)
				{
					// Text after an item that is not a comma, such as characters after a closing
					// quote, makes the list invalid.
					if (strList[i] != ',') throw new ArgumentException("Invalid vehicle list.");
					i++;
				}
			}
			return string.Join(",", values);
		}

		public override bool CustomizeReport()
		{
			// A null selection is parsed as empty, and no list is built when all vehicles are
			// reported.
			string strVehicleList = !_bAll ? BuildValueList(_strSelected ?? "") : "";
			// Dates are written as yyyyMMdd, which SQL Server reads the same under any language
			// setting; the time is dropped and BETWEEN includes both end days. UNION merges routes
			// from RM05 and from RM03 joined to TR03, removing duplicates.
			string strSql = @"
declare @startDte datetime, @endDte datetime
set @startDte = '" + _dtStartDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
set @endDte = '" + _dtEndDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'
select RTE_DATE, VEH_ID, ltrim(rtrim(D.RM04_FNAM + ' ' + D.RM04_LNAM)) as DriverName, ltrim(rtrim(H.RM04_FNAM + ' ' + H.RM04_LNAM)) as HelperName, RTE_NUMB, RM01_DESC
from (	select distinct RM05_DATE as RTE_DATE, RM05_TRUK as VEH_ID, RM05_DRIV as DRIV_ID, RM05_HELP as HELP_ID, RM05_ROUT as RTE_NUMB 
		from RM05
		where RM05_DATE between @startDte and @endDte " + (!_bAll ? "and RM05_TRUK in (" + strVehicleList + ")" : "") + @"

		union

		select distinct RM03_DATE as RTE_DATE, TR03_TRUK as VEH_ID, TR03_DRIV as DRIV_ID, TR03_HELP as HELP_ID, RM03_ROUT as RTE_NUMB
		from RM03 
		inner join TR03 on RM03_DATE = TR03_DATE and RM03_ROUT = TR03_NUMB" + (!_bAll ? " and TR03_TRUK in (" + strVehicleList + ")" : "") + @"
		left outer join RM09 on RM09_DATE = RM03_DATE and RM09_ROUT = RM03_ROUT
		left outer join RM01 on RM03_ROUT = RM01_NUMB
		left outer join CD14 on RM01_TYPE = CD14_CODE
		where RM03_DATE between @startDte and @endDte and (RM09_DATE is not null or CD14_ROUTESHEETID = 3)
)R
left outer join RM04 D on DRIV_ID = D.RM04_NUMB
left outer join RM04 H on HELP_ID = H.RM04_NUMB
left outer join RM01 on RTE_NUMB = RM01_NUMB
order by VEH_ID, RTE_DATE";

			// The query result replaces the data set created in the constructor.
			ReportDataSet = dbCompany.GetDataSet(strSql, "VehHist");
			SetDiscreteParameterValue("Company", MelveZo.User.strLoggedInCompanyName);
			SetDiscreteParameterValue("User", MelveZo.User.strUserId + " " + System.DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("DateRange", _dtStartDate.ToShortDateString() + " to " + _dtEndDate.ToShortDateString());
			SetDiscreteParameterValue("SelectedVehicles", _bAll ? "All Vehicles" : "Selected Vehicles");

			return true;
		}	// end customizeReport

	}	// end class
}
