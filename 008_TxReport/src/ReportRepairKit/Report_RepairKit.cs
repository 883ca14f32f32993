/*
 * Lists each chosen kit with its parts under every chosen vehicle or container. The constructor
 * keeps the kit codes, the asset list and the asset kind; CustomizeReport then sets the header
 * parameters, builds one command whose asset subquery depends on that kind, and makes its result
 * the report's data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportRepairKit
{
	/// <summary>
	/// The chosen repair kits (KT01) with their parts (KT02) for each chosen vehicle or container.
	/// </summary>
	public class Report_RepairKit : ReportBase.TxReport
	{
		List<string> lstKits;
		List<string> lstAssets;
		bool bVehicle;

		/// <param name="kits">Quoted kit codes.</param>
		/// <param name="assets">Vehicle numbers, or quoted container units.</param>
		public Report_RepairKit(List<string> kits, List<string> assets, bool isVehicle)
		{
			CrystalReport = new CrystalReport_RepairKit();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_RepairKit.rpt";
			bDefaultReport = CustReport.bDefault_ReportRepairKit;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			lstKits = kits;
			lstAssets = assets;
			bVehicle = isVehicle;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("assetType", bVehicle ? "Vehicles" : "Containers");

			SqlCommand cmd = new SqlCommand();
			// Vehicle numbers are cast to varchar(20) so that either branch yields a text ASSET
			// column with ASSETDESC beside it.
			string strAssets = bVehicle
				? "SELECT CAST(TR01_NUMB AS varchar(20)) AS ASSET, TR01_DESC AS ASSETDESC FROM TR01 WHERE TR01_NUMB IN (" + _AddListParameters(cmd, "@asset", string.Join(",", lstAssets.ToArray())) + ")"
				: "SELECT CI01_UNIT AS ASSET, CI01_TYPE AS ASSETDESC FROM CI01 WHERE CI01_UNIT IN (" + _AddListParameters(cmd, "@asset", string.Join(",", lstAssets.ToArray())) + ")";
			// The cross join repeats every chosen kit under every chosen asset, so 2 assets and 3
			// kits give 6 asset-kit pairs, each spread over its KT02 part rows. Kits with no KT02
			// rows drop out, while the left join keeps parts that have no PT01 row, with no
			// description.
			cmd.CommandText = @"SELECT A.ASSET, A.ASSETDESC, KT01_CODE, KT01_DESC, KT02_PART, PT01_DESC, KT02_QTY
				FROM (" + strAssets + @") A
				CROSS JOIN KT01
				INNER JOIN KT02 ON KT02_KIT = KT01_CODE
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = KT02_PART
				WHERE KT01_CODE IN (" + _AddListParameters(cmd, "@kit", string.Join(",", lstKits.ToArray())) + @")
				ORDER BY A.ASSET, KT01_CODE, KT02_PART";
			ReportDataSet = _GetDataSet(cmd, "KT02");

			return true;
		}
	}
}
