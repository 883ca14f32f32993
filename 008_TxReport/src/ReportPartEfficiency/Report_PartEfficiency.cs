using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPartEfficiency
{
	/// <summary>
	/// How long the chosen parts last on the chosen vehicles or containers: each time a part was
	/// put on an asset by a repair order started between two dates, with the asset's odometer and
	/// hours then, and the days since the same part was last put on that asset.
	/// </summary>
	public class Report_PartEfficiency : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		bool bVehicle;
		string strAssets;
		string strParts;

		/// <param name="assets">Vehicle numbers (1,2) or quoted container units ('A','B').</param>
		/// <param name="parts">Quoted part numbers ('A','B').</param>
		public Report_PartEfficiency(DateTime startDate, DateTime endDate, bool isVehicle, string assets, string parts)
		{
			CrystalReport = new CrystalReport_PartEfficiency();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PartEfficiency.rpt";
			bDefaultReport = CustReport.bDefault_ReportPartEfficiency;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dtStart = startDate;
			dtEnd = endDate;
			bVehicle = isVehicle;
			strAssets = assets;
			strParts = parts;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));

			string strAsset = bVehicle ? "RO01_TRUK" : "RO01_CONT";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = @"SELECT CAST(R." + strAsset + @" AS varchar(20)) AS ASSET, P.RO03_PART, PT01_DESC, R.RO01_NUMBER, R.RO01_SDTE, R.RO01_ODOM, R.RO01_HOUR,
				P.RO03_QTY, P.RO03_TCOST,
				DATEDIFF(day, (SELECT MAX(R2.RO01_SDTE) FROM RO03 P2 INNER JOIN RO01 R2 ON R2.RO01_ID = P2.RO03_ROID
					WHERE P2.RO03_PART = P.RO03_PART AND R2." + strAsset + " = R." + strAsset + @" AND R2.RO01_VDATE IS NULL AND R2.RO01_SDTE < R.RO01_SDTE), R.RO01_SDTE) AS DAYSSINCELAST
				FROM RO03 P
				INNER JOIN RO01 R ON R.RO01_ID = P.RO03_ROID
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = P.RO03_PART
				WHERE R.RO01_VDATE IS NULL AND R.RO01_SDTE >= @start AND R.RO01_SDTE < @dayAfter
				AND R." + strAsset + " IN (" + _AddListParameters(cmd, "@asset", strAssets) + @")
				AND P.RO03_PART IN (" + _AddListParameters(cmd, "@part", strParts) + @")
				ORDER BY P.RO03_PART, ASSET, R.RO01_SDTE";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RO03");

			return true;
		}
	}
}
