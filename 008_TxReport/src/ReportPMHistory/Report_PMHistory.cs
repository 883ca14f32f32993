using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPMHistory
{
	/// <summary>
	/// The preventive maintenance done on the chosen vehicles or containers between two dates: the
	/// repair orders started then for a PM schedule (RO01_PM, PM01), of each chosen company (the
	/// logged-in one when none is chosen).
	/// </summary>
	public class Report_PMHistory : ReportBase.TxReport
	{
		string[] aCompanies;
		string strAssets;
		DateTime dtStart;
		DateTime dtEnd;
		bool bVehicle;

		/// <param name="assets">Vehicle numbers (1,2) or quoted container units ('A','B').</param>
		public Report_PMHistory(string[] companies, string assets, DateTime startDate, DateTime endDate, bool isVehicle)
		{
			CrystalReport = new CrystalReport_PMHistory();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PMHistory.rpt";
			bDefaultReport = CustReport.bDefault_ReportPMHistory;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			aCompanies = companies.Length > 0 ? companies : new string[] { User.strLoggedInCompanyCode };
			strAssets = assets;
			dtStart = startDate;
			dtEnd = endDate;
			bVehicle = isVehicle;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("companies", string.Join(", ", aCompanies));

			string strAsset = bVehicle ? "RO01_TRUK" : "RO01_CONT";
			SqlCommand cmd = new SqlCommand();
			string strCompanyQuery = @"SELECT @COMPANYCODE AS COMPANY, CAST(" + strAsset + @" AS varchar(20)) AS ASSET, PM01_NAME, RO01_NUMBER, RO01_SDTE, RO01_EDTE, RO01_ODOM, RO01_HOUR
				FROM @TRUXDB.dbo.RO01 INNER JOIN @TRUXDB.dbo.PM01 ON PM01_ID = RO01_PM
				WHERE RO01_VDATE IS NULL AND RO01_SDTE >= @start AND RO01_SDTE < @dayAfter
				AND " + strAsset + " IN (" + _AddListParameters(cmd, "@asset", strAssets) + ")";
			cmd.CommandText = CommonUtility.UnionQuery("", strCompanyQuery, " ORDER BY COMPANY, ASSET, RO01_SDTE", aCompanies, true);
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RO01");

			return true;
		}
	}
}
