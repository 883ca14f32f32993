using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPartTrending
{
	/// <summary>
	/// The month by month use of the chosen parts between two dates: the quantity and cost taken
	/// out of stock (PT03 adjustments, whose quantities are negative) in each month.
	/// </summary>
	public class Report_PartTrending : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		List<string> lstParts;

		/// <param name="parts">The part numbers, each quoted for an SQL list ('A','B''C').</param>
		public Report_PartTrending(DateTime startDate, DateTime endDate, List<string> parts)
		{
			CrystalReport = new CrystalReport_PartTrending();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PartTrending.rpt";
			bDefaultReport = CustReport.bDefault_ReportPartTrending;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dtStart = startDate;
			dtEnd = endDate;
			lstParts = parts;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("date1", dtStart.ToShortDateString());
			SetDiscreteParameterValue("date2", dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);

			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = @"SELECT PT03_PARTID, PT01_DESC, YEAR(PT03_DATE) AS [YEAR], MONTH(PT03_DATE) AS [MONTH],
				-SUM(PT03_QTY) AS QTYUSED, -SUM(PT03_QTY * PT03_COST) AS COSTUSED
				FROM PT03 LEFT OUTER JOIN PT01 ON PT01_NUMBER = PT03_PARTID
				WHERE PT03_TYPE = 'A' AND PT03_QTY < 0 AND PT03_DATE >= @start AND PT03_DATE < @dayAfter
				AND PT03_PARTID IN (" + _AddListParameters(cmd, "@part", string.Join(",", lstParts.ToArray())) + @")
				GROUP BY PT03_PARTID, PT01_DESC, YEAR(PT03_DATE), MONTH(PT03_DATE)
				ORDER BY PT03_PARTID, [YEAR], [MONTH]";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "PT03");

			return true;
		}
	}
}
