/*
 * Builds a listing of scale vehicles (TR01LF) with their type description, customer and carrier
 * names. CustomizeReport turns the constructor's filters into optional AND clauses after "WHERE 1
 * = 1". Each filter adds its clause only when it is not at its "all" value, and results are
 * ordered by vehicle number.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportVehicleList
{
	/// <summary>
	/// Lists the vehicles that come to the scale (TR01LF) of one kind: customer vehicles, carrier
	/// vehicles or vehicles of no customer, filtered by type ("" all, blank no type), size (-999
	/// all), unit of measure ("" all) and active status (-1 all, 0 inactive, 1 active).
	/// </summary>
	public class Report_VehicleList : ReportBase.TxReport
	{
		string strType;
		int iSize;
		string strUOM;
		bool bCustomer;
		bool bCarrier;
		bool bNoCustomer;
		int iActiveStatus;

		public Report_VehicleList(string type, int size, string uom, bool customer, bool carrier, bool noCustomer, int activeStatus)
		{
			CrystalReport = new CrystalReport_VehicleList();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_VehicleList.rpt";
			bDefaultReport = CustReport.bDefault_ReportVehicleList;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			strType = type;
			iSize = size;
			strUOM = uom;
			bCustomer = customer;
			bCarrier = carrier;
			bNoCustomer = noCustomer;
			iActiveStatus = activeStatus;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			// The label follows the same precedence as the filter below. When only noCustomer is
			// set, or no flag is set, it reads as the no-customer case.
			SetDiscreteParameterValue("ReportType", bCustomer ? "Customer Vehicles" : bCarrier ? "Carrier Vehicles" : "Vehicles Not Associated with a Customer");

			SqlCommand cmd = new SqlCommand();
			string strSQL = @"SELECT TR01LF_NUMB, TR01LF_DESC, TR01LF_LICN, CD13_DESC, TR01LF_SIZE, TR01LF_UOM, TR01LF_TARE,
				TR01LF_CUST, CM03_NAME, TR01LF_CARR, CR01_NAME, TR01LF_ACTIVE
				FROM TR01LF
				LEFT OUTER JOIN CD13 ON CD13_CODE = TR01LF_TYPE
				LEFT OUTER JOIN CM03 ON CM03_CUST = TR01LF_CUST
				LEFT OUTER JOIN CR01 ON CR01_ID = TR01LF_CARR
				WHERE 1 = 1";
			// Customer wins over carrier, which wins over no-customer. If no flag is set, no kind
			// filter is applied.
			if (bCustomer)
				strSQL += " AND TR01LF_CUST IS NOT NULL";
			else if (bCarrier)
				strSQL += " AND ISNULL(TR01LF_CARR, '') <> ''";
			else if (bNoCustomer)
				strSQL += " AND TR01LF_CUST IS NULL";
			// A blank type such as " " trims to "" and matches rows whose type is NULL or blank.
			if (strType.Length > 0)
			{
				strSQL += " AND RTRIM(ISNULL(TR01LF_TYPE, '')) = @type";
				cmd.Parameters.AddWithValue("@type", strType.Trim());
			}
			if (iSize != -999)
			{
				strSQL += " AND TR01LF_SIZE = @size";
				cmd.Parameters.AddWithValue("@size", iSize);
			}
			if (strUOM != "")
			{
				strSQL += " AND TR01LF_UOM = @uom";
				cmd.Parameters.AddWithValue("@uom", strUOM);
			}
			if (iActiveStatus != -1)
			{
				strSQL += " AND ISNULL(TR01LF_ACTIVE, 1) = @active";
				// Any status other than 1 binds false, so 0 selects inactive vehicles. A NULL
				// active flag counts as active.
				cmd.Parameters.AddWithValue("@active", iActiveStatus == 1);
			}
			cmd.CommandText = strSQL + " ORDER BY TR01LF_NUMB";
			ReportDataSet = _GetDataSet(cmd, "TR01LF");

			return true;
		}
	}
}
