using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportContainerAvailability
{
	/// <summary>
	/// Container availability as of today: for each type, size and unit of measure of the chosen
	/// container types, the stock (generic quantities and the inventory units not under repair),
	/// what is out at customers' services (a placed unit counts once at its own size, any other
	/// service by its quantity; customer-owned containers not at all) and what is left. The Report
	/// Center's options and the container availability calendar both print through it.
	/// </summary>
	public class Report_ContainerAvailability : ReportBase.TxReport
	{
		DataSet dsContainerTypes;
		decimal dSize;
		DataSet dsContainerStyles;
		bool bAllStyles;

		/// <param name="containerTypes">first table: the types, cd16_code ticked by cd16_used</param>
		/// <param name="size">one size, or -1 for all sizes</param>
		/// <param name="containerStyles">first table: the styles, cd32_code ticked by cd32_used; read only when not all are chosen</param>
		/// <param name="allStyles">every style, and the generic stock that has none</param>
		public Report_ContainerAvailability(DataSet containerTypes, decimal size, DataSet containerStyles, bool allStyles)
		{
			CrystalReport = new CrystalReport_ContainerAvailability();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ContainerAvailability.rpt";
			bDefaultReport = CustReport.bDefault_ReportContainerAvailability;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			dsContainerTypes = containerTypes;
			dSize = size;
			dsContainerStyles = containerStyles;
			bAllStyles = allStyles;
		}

		public override bool CustomizeReport()
		{
			List<string> lTypes = _Ticked(dsContainerTypes.Tables[0], "cd16_used", "cd16_code");
			List<string> lStyles = bAllStyles ? new List<string>() : _Ticked(dsContainerStyles.Tables[0], "cd32_used", "cd32_code");
			// A company without styles has none to tick: its containers are not narrowed by style.
			bool bStyleFilter = lStyles.Count > 0;

			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("size", dSize == -1 ? "All Sizes" : dSize.ToString());
			SetDiscreteParameterValue("styles", bStyleFilter ? string.Join(", ", lStyles.ToArray()) : "All Styles");

			SqlCommand cmd = new SqlCommand();
			string strTypes = _AddListParameters(cmd, "@type", lTypes);
			string strStyles = _AddListParameters(cmd, "@style", lStyles);
			cmd.Parameters.AddWithValue("@size", dSize);
			string strSize = dSize == -1 ? "" : " AND {0} = @size";

			string strSQL = "SELECT TYPE, CD16_DESC, SIZE, UOM, SUM(INVENTORY) AS INVENTORY, SUM(ASSIGNED) AS ASSIGNED, SUM(INVENTORY) - SUM(ASSIGNED) AS AVAILABLE \r\n" +
				"FROM ( \r\n";
			if (!bStyleFilter)
			{
				strSQL += "SELECT CD16I_TYPE AS TYPE, CD16I_SIZE AS SIZE, CD16I_UOM AS UOM, ISNULL(CD16I_QTY,0) AS INVENTORY, 0 AS ASSIGNED FROM CD16I \r\n" +
					"WHERE CD16I_GENERIC = 1 AND CD16I_TYPE IN (" + strTypes + ")" + string.Format(strSize, "CD16I_SIZE") + " \r\n" +
					"UNION ALL \r\n";
			}
			strSQL += "SELECT CI01_TYPE AS TYPE, CI01_SIZE AS SIZE, ISNULL(CI01_UOM,CD16_UOM) AS UOM, 1 AS INVENTORY, 0 AS ASSIGNED FROM CI01 \r\n" +
				"LEFT JOIN CD15 ON CD15_CODE = CI01_CODE \r\n" +
				"LEFT JOIN CD16 ON CI01_TYPE = CD16_CODE \r\n" +
				"WHERE ISNULL(CD15_REPAIR,1) = 1 AND CI01_TYPE IN (" + strTypes + ")" + string.Format(strSize, "CI01_SIZE") +
				(bStyleFilter ? " AND CI01_STYLE IN (" + strStyles + ")" : "") + " \r\n" +
				"UNION ALL \r\n" +
				"SELECT RM00B_CONT, ISNULL(CI01_SIZE,CM05_SIZE), ISNULL(CI01_UOM,CM05_UOM), 0, CASE WHEN CI01_SIZE IS NULL THEN ISNULL(CM05_QTY,0) ELSE 1 END FROM CM05 \r\n" +
				"JOIN RM00B ON RM00B_SERV = CM05_TYPE \r\n" +
				"LEFT OUTER JOIN CI02 ON CM05_CUST = CI02_CUST AND CM05_SITE = CI02_SITE AND CM05_SERV = CI02_SERV AND CI02_UDATE IS NULL \r\n" +
				"LEFT OUTER JOIN CI01 ON CI02_UNIT = CI01_UNIT \r\n" +
				"WHERE CM05_COWN = 0 AND RM00B_CONT IN (" + strTypes + ")" + string.Format(strSize, "ISNULL(CI01_SIZE,CM05_SIZE)") +
				(bStyleFilter ? " AND CI01_STYLE IN (" + strStyles + ")" : "") + " \r\n" +
				") AVAILABILITY \r\n" +
				"LEFT JOIN CD16 ON TYPE = CD16_CODE \r\n" +
				"GROUP BY TYPE, CD16_DESC, SIZE, UOM \r\n" +
				"ORDER BY TYPE, UOM, SIZE";
			cmd.CommandText = strSQL;

			ReportDataSet = _GetDataSet(cmd, "ContainerAvailability");

			return true;
		}
	}
}
