/*
 * Reports the production export runs recorded in pdephist for the logged-in user and company
 * between two dates. The constructor only stores the dates and the parameter-set id.
 * CustomizeReport sets the header parameters and queries the runs joined to their parameter set.
 * It then replaces ReportDataSet with the result, ordered by set name and then run date.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportProductionExportHistory
{
	/// <summary>
	/// Lists the production exports the logged-in user ran for the logged-in company between two
	/// dates, grouped by their parameter set (pdeph); -1 is every parameter set.
	/// </summary>
	public class Report_ProductionExportHistory : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		int iParamId;

		public Report_ProductionExportHistory(DateTime startDate, DateTime endDate, int paramId)
		{
			CrystalReport = new CrystalReport_ProductionExportHistory();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ProductionExportHistory.rpt";
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dtStart = startDate;
			dtEnd = endDate;
			iParamId = paramId;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("User", User.strUserId);
			SetDiscreteParameterValue("Company", User.strLoggedInCompanyCode + " - " + User.strLoggedInCompanyName);
			SetDiscreteParameterValue("StartDate", dtStart.ToShortDateString());
			SetDiscreteParameterValue("EndDate", dtEnd.ToShortDateString());

			SqlCommand cmd = new SqlCommand(@"SELECT pdeph_name, pdephist_date, pdephist_file, pdephist_rows
				FROM pdephist INNER JOIN pdeph ON pdeph_id = pdephist_pdeph
				WHERE pdeph_user = @user AND pdeph_comp = @comp AND pdephist_date >= @start AND pdephist_date < @dayAfter
				AND (@paramId = -1 OR pdeph_id = @paramId)
				ORDER BY pdeph_name, pdephist_date");
			cmd.Parameters.AddWithValue("@user", User.strUserId ?? "");
			cmd.Parameters.AddWithValue("@comp", User.strLoggedInCompanyCode ?? "");
			// The start is cut to midnight. The end bound is the midnight after endDate, tested
			// with a strict less-than, so a run at any time on the end day is included. For
			// example, an endDate of 17:45 still takes a run at 23:59 that day.
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			// A paramId of -1 turns the last filter into true for every row; any other value keeps
			// only that parameter set.
			cmd.Parameters.AddWithValue("@paramId", iParamId);
			DataSet ds = new DataSet();
			dbDATA.GetTableIntoDataSet(ds, "pdephist", cmd);
			ReportDataSet = ds;

			return true;
		}
	}
}
