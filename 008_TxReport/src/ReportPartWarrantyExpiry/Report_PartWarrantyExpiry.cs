using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPartWarrantyExpiry
{
	/// <summary>
	/// The chosen parts under warranty on the chosen vehicles or containers whose warranty ends
	/// between two dates: the part's warranty months (PT01_MONTHS) counted from the start of the
	/// repair order that put it on.
	/// </summary>
	public class Report_PartWarrantyExpiry : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		string strParts;
		string strAssets;
		bool bVehicle;

		/// <param name="parts">Quoted part numbers ('A','B').</param>
		/// <param name="assets">Quoted vehicle numbers or container units ('12','A1').</param>
		public Report_PartWarrantyExpiry(DateTime startDate, DateTime endDate, string parts, string assets, bool isVehicle)
		{
			CrystalReport = new CrystalReport_PartWarrantyExpiry();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PartWarrantyExpiry.rpt";
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dtStart = startDate;
			dtEnd = endDate;
			strParts = parts;
			strAssets = assets;
			bVehicle = isVehicle;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));

			string strAsset = bVehicle ? "CAST(RO01_TRUK AS varchar(20))" : "RO01_CONT";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = @"SELECT " + strAsset + @" AS ASSET, RO03_PART, PT01_DESC, RO01_NUMBER, RO01_SDTE AS INSTALLED, PT01_MONTHS,
				DATEADD(month, PT01_MONTHS, RO01_SDTE) AS EXPIRES, VE01_NAME AS VENDOR
				FROM RO03
				INNER JOIN RO01 ON RO01_ID = RO03_ROID
				INNER JOIN PT01 ON PT01_NUMBER = RO03_PART
				LEFT OUTER JOIN VE01 ON VE01_CODE = RO03_VEND
				WHERE RO01_VDATE IS NULL AND ISNULL(PT01_MONTHS, 0) > 0
				AND DATEADD(month, PT01_MONTHS, RO01_SDTE) >= @start AND DATEADD(month, PT01_MONTHS, RO01_SDTE) < @dayAfter
				AND RO03_PART IN (" + _AddListParameters(cmd, "@part", strParts) + @")
				AND " + strAsset + " IN (" + _AddListParameters(cmd, "@asset", strAssets) + @")
				ORDER BY EXPIRES, ASSET, RO03_PART";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RO03");

			return true;
		}
	}
}
