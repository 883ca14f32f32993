/*
 * Builds the part transactions report. The constructor turns the eight kind flags into a list of
 * status labels and stores the filters. CustomizeReport then sets the header parameters and builds
 * one parameterized query over PT03. Its inner select works out each row's status, asset and
 * filter date, and its outer select filters on those columns and sorts by the chosen grouping. The
 * rows go into the table PT03 of ReportDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportOrders
{
	/// <summary>
	/// The part transactions (PT03) of the chosen kinds between two dates, of the chosen parts and
	/// vendors and of the chosen vehicles and containers (or of no asset): orders outstanding,
	/// partly received, received or cancelled (PT03_CANCELLED), purchases received without an
	/// order, direct purchases for a repair order still open or finished, and adjustments; grouped
	/// by vendor, by reference (PO) number or by asset.
	/// </summary>
	public class Report_Orders : ReportBase.TxReport
	{
		public enum GroupBy { Vendor, RefNo, Asset }

		DateTime dtStart;
		DateTime dtEnd;
		/// <summary>
		/// The labels keep the order of the names array. Each label must match one that the STATUS
		/// CASE in the query produces, or rows of that kind are never selected.
		/// </summary>
		List<string> lstStatuses = new List<string>();
		string strParts;
		string strVendors;
		GroupBy eGroupBy;
		/// <summary>
		/// When false, an order is dated by its last receipt, or by its order date until something
		/// is received. Every other kind always uses its own date.
		/// </summary>
		bool bByOrderDate;
		List<string> lstVehicles;
		List<string> lstContainers;
		bool bIncludeNoAsset;

		/// <param name="parts">Quoted part numbers ('A','B').</param>
		/// <param name="vendors">Quoted vendor codes ('A','B').</param>
		/// <param name="filterByOrderDate">Orders by their order date rather than their last receipt.</param>
		public Report_Orders(DateTime startDate, DateTime endDate, bool outstanding, bool partiallyReceived, bool received, bool cancelled,
			bool purchased, bool directPurchase, bool finishedDirectPurchase, bool adjustment, string parts, string vendors,
			GroupBy groupBy, bool filterByOrderDate, List<string> vehicles, List<string> containers, bool includeNoAsset)
		{
			CrystalReport = new CrystalReport_Orders();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_Orders.rpt";
			bDefaultReport = CustReport.bDefault_ReportOrders;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			dtStart = startDate;
			dtEnd = endDate;
			// The two arrays are parallel: chosen[i] decides whether names[i] is added, so both
			// must keep the same order and length.
			string[] names = { "Outstanding", "Partially Received", "Received", "Cancelled", "Purchased", "Direct Purchase", "Finished Direct Purchase", "Adjustment" };
			bool[] chosen = { outstanding, partiallyReceived, received, cancelled, purchased, directPurchase, finishedDirectPurchase, adjustment };
			for (int i = 0; i < names.Length; i++)
				if (chosen[i])
					lstStatuses.Add(names[i]);
			strParts = parts;
			strVendors = vendors;
			eGroupBy = groupBy;
			bByOrderDate = filterByOrderDate;
			lstVehicles = vehicles;
			lstContainers = containers;
			bIncludeNoAsset = includeNoAsset;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("user", User.strUserId + " " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"));
			SetDiscreteParameterValue("daterange", dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString());
			SetDiscreteParameterValue("types", string.Join(", ", lstStatuses.ToArray()));
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			// Only RefNo gets a readable label; Vendor and Asset print their enum names.
			SetDiscreteParameterValue("ParaGroup", eGroupBy == GroupBy.RefNo ? "Reference No." : eGroupBy.ToString());

			SqlCommand cmd = new SqlCommand();
			// Receipts (type R) tied to an order are summed per order in R and are not listed
			// themselves; R rows with no order appear as Purchased. Cancelled is tested first, so
			// a cancelled order is Cancelled whatever was received. Example: an order of 10 with
			// receipts totalling 4 is Partially Received, and with receipts totalling 10 it is
			// Received. A row with no vendor passes the vendor filter only when it is an
			// adjustment.
			string strSQL = @"SELECT * FROM (
				SELECT T.PT03_ID, T.PT03_TYPE, T.PT03_PO, T.PT03_PARTID, PT01_DESC, VE01_CODE, VE01_NAME, T.PT03_DATE, T.PT03_QTY, T.PT03_COST,
					ISNULL(R.RECEIVED, 0) AS RECEIVED, R.LASTRECEIVED,
					CASE WHEN RO01_TRUK IS NOT NULL THEN CAST(RO01_TRUK AS varchar(20)) ELSE RO01_CONT END AS ASSET,
					CASE WHEN RO01_TRUK IS NOT NULL THEN 'Vehicle' WHEN RO01_CONT IS NOT NULL THEN 'Container' ELSE '' END AS ASSETTYPE,
					CASE
						WHEN T.PT03_TYPE = 'O' AND ISNULL(T.PT03_CANCELLED, 0) = 1 THEN 'Cancelled'
						WHEN T.PT03_TYPE = 'O' AND ISNULL(R.RECEIVED, 0) = 0 THEN 'Outstanding'
						WHEN T.PT03_TYPE = 'O' AND R.RECEIVED < T.PT03_QTY THEN 'Partially Received'
						WHEN T.PT03_TYPE = 'O' THEN 'Received'
						WHEN T.PT03_TYPE = 'R' THEN 'Purchased'
						WHEN T.PT03_TYPE = 'D' AND RO01_EDTE IS NOT NULL THEN 'Finished Direct Purchase'
						WHEN T.PT03_TYPE = 'D' THEN 'Direct Purchase'
						ELSE 'Adjustment' END AS STATUS,
					CASE WHEN T.PT03_TYPE = 'O' AND @byOrderDate = 0 THEN ISNULL(R.LASTRECEIVED, T.PT03_DATE) ELSE T.PT03_DATE END AS FILTERDATE
				FROM PT03 T
				LEFT OUTER JOIN (SELECT PT03_OID, SUM(PT03_QTY) AS RECEIVED, MAX(PT03_DATE) AS LASTRECEIVED FROM PT03 WHERE PT03_TYPE = 'R' AND PT03_OID IS NOT NULL GROUP BY PT03_OID) R ON R.PT03_OID = T.PT03_ID
				LEFT OUTER JOIN PT01 ON PT01_NUMBER = T.PT03_PARTID
				LEFT OUTER JOIN VE02 ON VE02_ID = T.PT03_VENDPARTID
				LEFT OUTER JOIN VE01 ON VE01_CODE = VE02_VEND
				LEFT OUTER JOIN RO03 ON RO03_ID = T.PT03_ROPARTSID OR RO03_PT03ID = T.PT03_ID
				LEFT OUTER JOIN RO01 ON RO01_ID = RO03_ROID
				WHERE T.PT03_TYPE IN ('O', 'D', 'A') OR (T.PT03_TYPE = 'R' AND T.PT03_OID IS NULL)
				) A
				WHERE FILTERDATE >= @start AND FILTERDATE < @dayAfter
				AND STATUS IN (" + _AddListParameters(cmd, "@status", lstStatuses) + @")
				AND PT03_PARTID IN (" + _AddListParameters(cmd, "@part", strParts) + @")
				AND (VE01_CODE IN (" + _AddListParameters(cmd, "@vendor", strVendors) + ") OR (VE01_CODE IS NULL AND PT03_TYPE = 'A'))";
			// ASSET holds either the vehicle number cast to text or the container unit, so both
			// lists are compared as text. ASSETTYPE decides which of the two lists applies.
			string strAssets = "(ASSETTYPE = 'Vehicle' AND ASSET IN (" + _AddListParameters(cmd, "@vehicle", lstVehicles) + "))" +
				" OR (ASSETTYPE = 'Container' AND ASSET IN (" + _AddListParameters(cmd, "@container", lstContainers) + "))";
			// Rows joined to no repair order have an empty ASSETTYPE and are kept only when this
			// flag is set.
			if (bIncludeNoAsset)
				strAssets += " OR ASSETTYPE = ''";
			strSQL += " AND (" + strAssets + ")";
			if (eGroupBy == GroupBy.Vendor)
				strSQL += " ORDER BY VE01_NAME, PT03_DATE";
			else if (eGroupBy == GroupBy.RefNo)
				strSQL += " ORDER BY PT03_PO, PT03_DATE";
			else
				strSQL += " ORDER BY ASSETTYPE, ASSET, PT03_DATE";
			cmd.CommandText = strSQL;
			cmd.Parameters.AddWithValue("@byOrderDate", bByOrderDate);
			cmd.Parameters.AddWithValue("@start", dtStart.Date);
			// The end date counts in full. With an end of March 31 the filter is FILTERDATE <
			// April 1 00:00, so any time on March 31 still matches.
			cmd.Parameters.AddWithValue("@dayAfter", dtEnd.Date.AddDays(1));
			ReportDataSet = _GetDataSet(cmd, "PT03");

			return true;
		}
	}
}
