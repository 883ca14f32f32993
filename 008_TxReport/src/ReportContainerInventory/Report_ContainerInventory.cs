using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportContainerInventory
{
	/// <summary>
	/// Lists the inventory units (ci01) of the chosen container types with where each stands now:
	/// the customer, site and service of its open placement (ci02 without an unassign date), or
	/// its yard.
	/// </summary>
	public class Report_ContainerInventory : ReportBase.TxReport
	{
		bool bAssigned;
		bool bUnassigned;
		bool bIncludeUnusable;
		decimal dSize;
		ArrayList aContainerTypes;
		bool bGroupByStyle;
		bool bInactiveServicesOnly;
		string strYard;
		bool bSortByContainer;

		/// <param name="all">every unit; else only the assigned or the unassigned ones</param>
		/// <param name="size">one size, or -1 for all sizes</param>
		/// <param name="containerTypes">the cd16 codes to list</param>
		/// <param name="inactiveServicesOnly">only units still placed at closed services</param>
		/// <param name="yard">one yard's cd30 code, or "" for all yards</param>
		/// <param name="sortByContainer">by unit; else by customer, site and service</param>
		public Report_ContainerInventory(bool all, bool assigned, bool unassigned, bool includeUnusable, decimal size, ArrayList containerTypes,
			bool groupByStyle, bool inactiveServicesOnly, string yard, bool sortByContainer)
		{
			CrystalReport = new CrystalReport_ContainerInventory();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ContainerInventory.rpt";
			bDefaultReport = CustReport.bDefault_ReportContainerInventory;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			bAssigned = assigned;
			bUnassigned = unassigned;
			bIncludeUnusable = includeUnusable;
			dSize = size;
			aContainerTypes = containerTypes;
			bGroupByStyle = groupByStyle;
			bInactiveServicesOnly = inactiveServicesOnly;
			strYard = yard;
			bSortByContainer = sortByContainer;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			SetDiscreteParameterValue("reportType", bAssigned ? "Assigned Containers" : bUnassigned ? "Unassigned Containers" : "All Containers");
			SetDiscreteParameterValue("size", dSize == -1 ? "All Sizes" : dSize.ToString());
			SetDiscreteParameterValue("groupByStyle", bGroupByStyle);

			SqlCommand cmd = new SqlCommand();
			string strSQL = "SELECT CI01_UNIT, CI01_TYPE, CD16_DESC, CI01_SIZE, CI01_UOM, CD32_DESC AS CI01_STYLE, CD30_DESC AS CI01_YARD, CD15_DESC AS CI01_STATUS, \r\n" +
				"CI02_CUST, CM03_NAME, CI02_SITE, CM04_NAME, CI02_SERV, CI02_ADATE, CM05_EDTE \r\n" +
				"FROM CI01 \r\n" +
				"LEFT OUTER JOIN CI02 ON CI02_UNIT = CI01_UNIT AND CI02_UDATE IS NULL \r\n" +
				"LEFT OUTER JOIN CM05 ON CM05_CUST = CI02_CUST AND CM05_SITE = CI02_SITE AND CM05_SERV = CI02_SERV \r\n" +
				"LEFT OUTER JOIN CM03 ON CM03_CUST = CI02_CUST \r\n" +
				"LEFT OUTER JOIN CM04 ON CM04_CUST = CI02_CUST AND CM04_SITE = CI02_SITE \r\n" +
				"LEFT OUTER JOIN CD16 ON CD16_CODE = CI01_TYPE \r\n" +
				"LEFT OUTER JOIN CD15 ON CD15_CODE = CI01_CODE \r\n" +
				"LEFT OUTER JOIN CD32 ON CD32_CODE = CI01_STYLE \r\n" +
				"LEFT OUTER JOIN CD30 ON CD30_CODE = CI01_YARD \r\n" +
				"WHERE CI01_TYPE IN (" + _AddListParameters(cmd, "@type", Array.ConvertAll(aContainerTypes.ToArray(), o => o.ToString())) + ") \r\n";
			if (dSize != -1)
			{
				strSQL += " AND CI01_SIZE = @size \r\n";
				cmd.Parameters.AddWithValue("@size", dSize);
			}
			if (strYard != "")
			{
				strSQL += " AND CI01_YARD = @yard \r\n";
				cmd.Parameters.AddWithValue("@yard", strYard);
			}
			if (bAssigned)
			{
				strSQL += " AND CI02_UNIT IS NOT NULL \r\n";
			}
			else if (bUnassigned)
			{
				strSQL += " AND CI02_UNIT IS NULL \r\n";
			}
			if (!bIncludeUnusable)
			{
				strSQL += " AND ISNULL(CD15_REPAIR,1) = 1 \r\n";
			}
			if (bInactiveServicesOnly)
			{
				strSQL += " AND CM05_EDTE IS NOT NULL \r\n";
			}
			strSQL += "ORDER BY " + (bGroupByStyle ? "CD32_DESC, " : "") + (bSortByContainer ? "CI01_UNIT" : "CI02_CUST, CI02_SITE, CI02_SERV, CI01_UNIT");
			cmd.CommandText = strSQL;

			ReportDataSet = _GetDataSet(cmd, "ContainerInventory");

			return true;
		}
	}
}
