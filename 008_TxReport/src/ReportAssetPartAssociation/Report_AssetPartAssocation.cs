using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using CrystalDecisions.CrystalReports.Engine;

namespace TxReport.ReportAssetPartAssociation
{
	/// <summary>
	/// Which parts were put on which assets: the parts of the repair orders (RO03 on RO01) of
	/// vehicles or of containers, of the chosen assets or of the chosen parts (none chosen: all),
	/// grouped by asset or by part, with the times each part was fitted and when last.
	/// </summary>
	public abstract class Report_AssetPartAssocation : ReportBase.TxReport
	{
		public enum AssetType { Vehicle, Container }
		public enum ReportFilter { Asset, Part }
		public enum ReportGroup { Asset, Part }

		ReportFilter eFilter;
		string[] aFilterNames;
		ReportGroup eGroup;
		string strAssetColumn;

		protected Report_AssetPartAssocation(ReportDocument layout, string fileName, bool defaultReport, string assetColumn,
			ReportFilter filter, string[] filterNames, ReportGroup group)
		{
			CrystalReport = layout;
			ReportDataSet = new DataSet();
			ReportFileName = fileName;
			bDefaultReport = defaultReport;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			strAssetColumn = assetColumn;
			eFilter = filter;
			aFilterNames = filterNames;
			eGroup = group;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("groupby", eGroup.ToString());

			SqlCommand cmd = new SqlCommand();
			string strSQL = @"SELECT CAST(" + strAssetColumn + @" AS varchar(20)) AS ASSET, RO03_PART, PT01_DESC,
				COUNT(*) AS TIMESFITTED, SUM(RO03_QTY) AS QTY, MAX(RO01_SDTE) AS LASTFITTED
				FROM RO03
				INNER JOIN RO01 ON RO01_ID = RO03_ROID
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = RO03_PART
				WHERE RO01_VDATE IS NULL AND " + strAssetColumn + " IS NOT NULL";
			if (aFilterNames.Length > 0)
				strSQL += " AND " + (eFilter == ReportFilter.Asset ? "CAST(" + strAssetColumn + " AS varchar(20))" : "RO03_PART") +
					" IN (" + _AddListParameters(cmd, "@filter", aFilterNames) + ")";
			strSQL += " GROUP BY " + strAssetColumn + ", RO03_PART, PT01_DESC";
			strSQL += eGroup == ReportGroup.Asset ? " ORDER BY ASSET, RO03_PART" : " ORDER BY RO03_PART, ASSET";
			cmd.CommandText = strSQL;
			ReportDataSet = _GetDataSet(cmd, "RO03");

			return true;
		}
	}

	/// <summary>The parts put on vehicles.</summary>
	public class Report_VehiclePartAssociation : Report_AssetPartAssocation
	{
		public Report_VehiclePartAssociation(ReportFilter filter, string[] filterNames, ReportGroup group)
			: base(new CrystalReport_VehiclePartAssociation(), "CrystalReport_VehiclePartAssociation.rpt",
				CustReport.bDefault_ReportVehiclePartAssociation, "RO01_TRUK", filter, filterNames, group)
		{
		}
	}

	/// <summary>The parts put on containers.</summary>
	public class Report_ContainerPartAssociation : Report_AssetPartAssocation
	{
		public Report_ContainerPartAssociation(ReportFilter filter, string[] filterNames, ReportGroup group)
			: base(new CrystalReport_ContainerPartAssociation(), "CrystalReport_ContainerPartAssociation.rpt",
				CustReport.bDefault_ReportContainerPartAssociation, "RO01_CONT", filter, filterNames, group)
		{
		}
	}
}
