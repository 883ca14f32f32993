/*
 * Builds the parts used report. Two public constructors choose how lines are picked: by assets and
 * parts, or by subsystems. Both share a private constructor that sets the layout, dates and status
 * flags. CustomizeReport builds a WHERE over repair order parts from whichever selection was given
 * and keeps only the chosen statuses. It then selects either detail lines or sums per part into
 * the table RO03 of ReportDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPartUsage
{
	/// <summary>
	/// The parts used on repair orders of vehicles or containers started between two dates, of the
	/// chosen assets and parts (no parts: every part) or of the chosen subsystems, in detail or
	/// summed per part. A line's status is direct (bought for the order, RO03_PT03ID), non
	/// inventory (taken from a non-inventory location, CD38_NONINV) or inventory.
	/// </summary>
	public class Report_PartUsage : ReportBase.TxReport
	{
		DateTime dtStart;
		DateTime dtEnd;
		bool bSummary;
		bool bVehicle;
		string strAssets;
		string strParts;
		/// <summary>
		/// Stays null when the asset and part constructor is used. CustomizeReport treats a
		/// non-null value as the sign to filter by subsystem instead of by asset and part.
		/// </summary>
		string strSubsystems;
		bool bDirect;
		bool bInventory;
		bool bNonInventory;

		/// <param name="assets">Vehicle numbers (1,2) or quoted container units ('A','B').</param>
		/// <param name="parts">Quoted part numbers; empty for every part.</param>
		public Report_PartUsage(DateTime startDate, DateTime endDate, bool summary, bool isVehicle, string assets, string parts,
			bool direct, bool inventory, bool nonInventory)
			: this(startDate, endDate, summary, isVehicle, direct, inventory, nonInventory)
		{
			strAssets = assets;
			strParts = parts;
		}

		/// <param name="subsystems">Quoted subsystem codes (CD44).</param>
		public Report_PartUsage(DateTime startDate, DateTime endDate, bool summary, bool isVehicle, string subsystems,
			bool direct, bool inventory, bool nonInventory)
			: this(startDate, endDate, summary, isVehicle, direct, inventory, nonInventory)
		{
			strSubsystems = subsystems;
		}

		private Report_PartUsage(DateTime startDate, DateTime endDate, bool summary, bool isVehicle, bool direct, bool inventory, bool nonInventory)
		{
			CrystalReport = new CrystalReport_PartUsage();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PartUsage.rpt";
			bDefaultReport = CustReport.bDefault_ReportPartUsage;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dtStart = startDate;
			dtEnd = endDate;
			bSummary = summary;
			bVehicle = isVehicle;
			bDirect = direct;
			bInventory = inventory;
			bNonInventory = nonInventory;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("summary", bSummary);

			string strAsset = bVehicle ? "RO01_TRUK" : "RO01_CONT";
			// The same expression is used in the filter, the select and the summary's GROUP BY, so
			// each line gets exactly one status. A direct purchase link wins over a non-inventory
			// location: a line with RO03_PT03ID set that was taken from a non-inventory location
			// is Direct.
			string strStatus = "CASE WHEN RO03_PT03ID IS NOT NULL THEN 'Direct' WHEN ISNULL(CD38_NONINV, 0) = 1 THEN 'Non Inventory' ELSE 'Inventory' END";
			SqlCommand cmd = new SqlCommand();
			// Void repair orders and orders with no asset of the chosen kind are left out. The end
			// date counts in full because the filter stops before @dayAfter.
			string strWhere = " WHERE RO01_VDATE IS NULL AND " + strAsset + " IS NOT NULL AND RO01_SDTE >= @start AND RO01_SDTE < @dayAfter";
			if (strSubsystems != null)
				strWhere += " AND RO03_REPID IN (" + _AddListParameters(cmd, "@sub", strSubsystems) + ")";
			else
			{
				strWhere += " AND " + strAsset + " IN (" + _AddListParameters(cmd, "@asset", strAssets) + ")";
				if (strParts != "")
					strWhere += " AND RO03_PART IN (" + _AddListParameters(cmd, "@part", strParts) + ")";
			}
			// Builds a quoted list such as 'Direct','Inventory' and trims the trailing comma.
			// These labels must match the ones strStatus produces.
			string strStatuses = (bDirect ? "'Direct'," : "") + (bInventory ? "'Inventory'," : "") + (bNonInventory ? "'Non Inventory'," : "");
			strWhere += " AND " + strStatus + " IN (" + strStatuses.TrimEnd(',') + ")";

			string strFrom = @" FROM RO03
				INNER JOIN RO01 ON RO01_ID = RO03_ROID
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = RO03_PART
				LEFT OUTER JOIN CD44 ON CD44_CODE = RO03_REPID
				LEFT OUTER JOIN CD38 ON CD38_CODE = RO03_LOC";
			// The summary groups by part and status, so a part used both from stock and as a
			// direct purchase shows on two rows. The detail query lists each line, sorted by
			// asset, start date and part.
			if (bSummary)
				cmd.CommandText = "SELECT RO03_PART, PT01_DESC, " + strStatus + " AS STATUS, SUM(RO03_QTY) AS QTY, SUM(RO03_TCOST) AS COST" + strFrom + strWhere +
					" GROUP BY RO03_PART, PT01_DESC, " + strStatus + " ORDER BY RO03_PART";
			else
				cmd.CommandText = "SELECT CAST(" + strAsset + " AS varchar(20)) AS ASSET, RO01_NUMBER, RO01_SDTE, CD44_DESC, RO03_PART, PT01_DESC, " + strStatus + " AS STATUS, RO03_QTY, RO03_TCOST" +
					strFrom + strWhere + " ORDER BY ASSET, RO01_SDTE, RO03_PART";
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "RO03");

			return true;
		}
	}
}
