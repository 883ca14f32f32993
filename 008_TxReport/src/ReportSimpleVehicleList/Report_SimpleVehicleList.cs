/*
 * Loads the TR01 vehicles whose numbers were passed to the constructor, with each type's
 * description from CD13. CustomizeReport sets the company name and a user and time stamp, then
 * runs one parameterised query into table "TR01", sorted by vehicle number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportSimpleVehicleList
{
	/// <summary>
	/// Lists the chosen vehicles (TR01) by number: description, type, licence, make, model, year,
	/// VIN and whether they are active.
	/// </summary>
	public class Report_SimpleVehicleList : ReportBase.TxReport
	{
		List<int> lstVehicles;

		public Report_SimpleVehicleList(List<int> vehicles)
		{
			CrystalReport = new CrystalReport_SimpleVehicleList();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_SimpleVehicleList.rpt";
			bDefaultReport = CustReport.bDefault_ReportSimpleVehicleList;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			lstVehicles = vehicles;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);
			// The stamp uses the custom pattern: two-digit month and day, four-digit year, then a
			// 12-hour time with AM or PM.
			SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));

			SqlCommand cmd = new SqlCommand();
			// The numbers become strings for the list helper, whose text fills the IN list. The
			// left join keeps vehicles with no type or an unknown type, and their CD13_DESC is
			// null.
			cmd.CommandText = @"SELECT TR01_NUMB, TR01_DESC, CD13_DESC, TR01_LICN, TR01_MAKE, TR01_MODL, TR01_YEAR, TR01_VIN, TR01_ACTIVE
				FROM TR01 LEFT OUTER JOIN CD13 ON CD13_CODE = TR01_TYPE
				WHERE TR01_NUMB IN (" + _AddListParameters(cmd, "@v", lstVehicles.ConvertAll(v => v.ToString())) + @")
				ORDER BY TR01_NUMB";
			ReportDataSet = _GetDataSet(cmd, "TR01");

			return true;
		}
	}
}
