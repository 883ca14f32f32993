/*
 * Lists part orders not yet fully received. The constructor only stores the vendor and sort
 * choices; CustomizeReport sets the user and company parameters, builds one query from those
 * choices and binds its rows as table PT03.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportPartsNotReceived
{
	/// <summary>
	/// Lists the part orders (PT03 rows of type O) whose received quantity (the R rows pointing
	/// at them by PT03_OID) is still short of the ordered quantity, of one vendor or of all
	/// ("--"), sorted by order date, vendor or part.
	/// </summary>
	public class Report_PartsNotReceived : ReportBase.TxReport
	{
		string strVendor;
		bool bByDate;
		bool bByVendor;
		bool bByPart;

		public Report_PartsNotReceived(string vendor, bool byDate, bool byVendor, bool byPart)
		{
			CrystalReport = new CrystalReport_PartsNotReceived();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_PartsNotReceived.rpt";
			bDefaultReport = CustReport.bDefault_ReportPartsNotReceived;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			strVendor = vendor;
			bByDate = byDate;
			bByVendor = byVendor;
			bByPart = byPart;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("Company", (new TxCompany(true)).Name);

			SqlCommand cmd = new SqlCommand();
			// Receipts are summed per order through PT03_OID; ISNULL counts an order with no
			// receipts as 0 received, so ordered 10 and received 4 gives outstanding 6, while
			// received 10 drops the order.
			string strSQL = @"SELECT O.PT03_DATE, O.PT03_PO, O.PT03_PARTID, PT01_DESC, VE01_CODE, VE01_NAME, O.PT03_COST,
				O.PT03_QTY AS ORDERED, ISNULL(R.RECEIVED, 0) AS RECEIVED, O.PT03_QTY - ISNULL(R.RECEIVED, 0) AS OUTSTANDING
				FROM PT03 O
				LEFT OUTER JOIN (SELECT PT03_OID, SUM(PT03_QTY) AS RECEIVED FROM PT03 WHERE PT03_TYPE = 'R' AND PT03_OID IS NOT NULL GROUP BY PT03_OID) R ON R.PT03_OID = O.PT03_ID
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = O.PT03_PARTID
				LEFT OUTER JOIN VE02 ON VE02_ID = O.PT03_VENDPARTID
				LEFT OUTER JOIN VE01 ON VE01_CODE = VE02_VEND
				WHERE O.PT03_TYPE = 'O' AND O.PT03_QTY > ISNULL(R.RECEIVED, 0)";
			// Any value but "--" filters to one vendor; because VE01 is left-joined, that filter
			// also drops orders with no vendor link.
			if (strVendor != "--")
			{
				strSQL += " AND VE01_CODE = @vendor";
				cmd.Parameters.AddWithValue("@vendor", strVendor);
			}
			// Vendor order is checked before part order, so if both flags are true the vendor sort
			// wins.
			if (bByVendor)
				strSQL += " ORDER BY VE01_NAME, O.PT03_DATE";
			else if (bByPart)
				strSQL += " ORDER BY O.PT03_PARTID, O.PT03_DATE";
			else
				strSQL += " ORDER BY O.PT03_DATE, O.PT03_PARTID";
			cmd.CommandText = strSQL;
			ReportDataSet = _GetDataSet(cmd, "PT03");

			return true;
		}
	}
}
