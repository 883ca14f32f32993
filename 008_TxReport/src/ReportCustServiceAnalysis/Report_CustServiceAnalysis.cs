/*
 * Builds the customer service analysis report. The constructor stores the filter choices and sets
 * the layout. CustomizeReport reads those fields, sets the header parameters and runs one
 * parameterized query into ReportDataSet. The query joins customers to their sites and left-joins
 * the services that pass the filters, so a site with no matching service still gives a row with
 * null service columns. The no-services flag then keeps either only those rows or only the matched
 * ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCustServiceAnalysis
{
	/// <summary>
	/// The services of the customers in the range, of the chosen service types, that run in the
	/// report dates, with the number of times each was serviced (service history) in them; or,
	/// asked for, the sites that have no such service.
	/// </summary>
	public class Report_CustServiceAnalysis : ReportBase.TxReport
	{
		private int _iCustomerFrom, _iCustomerTo, _iCustType, _iCustomerOwned;
		private DateTime _dtStart, _dtEnd;
		private bool _bAllSelected, _bSortByMapCode, _bDisplayNoServices, _bIncludeZero, _bSpecificServiceSize;
		/// <summary>
		/// Type codes, each turned into text with ToString; read only when _bAllSelected is false.
		/// </summary>
		private ArrayList _alServices;
		private decimal _dServiceSize;
		private string _strServiceUOM;

		/// <param name="custType">1 active customers, 2 inactive, 3 both</param>
		/// <param name="customerOwned">0 all containers, 1 customer-owned only, 2 not customer-owned</param>
		public Report_CustServiceAnalysis(int customerFrom, int customerTo, DateTime startDate, DateTime endDate, bool allSelected,
			ArrayList selectedServices, bool sortByMapCode, bool displayNoServices, bool includeZero, int custType,
			bool specificServiceSize, decimal serviceSize, string serviceUOM, int customerOwned)
		{
			CrystalReport = new CrystalReport_CustServiceAnalysis();
			// Starts as an empty set; CustomizeReport replaces it with the query result.
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_CustServiceAnalysis.rpt";
			bDefaultReport = CustReport.bDefault_ReportCustServiceAnalysis;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_iCustomerFrom = customerFrom;
			_iCustomerTo = customerTo;
			_dtStart = startDate;
			_dtEnd = endDate;
			_bAllSelected = allSelected;
			_alServices = selectedServices;
			_bSortByMapCode = sortByMapCode;
			_bDisplayNoServices = displayNoServices;
			_bIncludeZero = includeZero;
			_iCustType = custType;
			_bSpecificServiceSize = specificServiceSize;
			_dServiceSize = serviceSize;
			_strServiceUOM = serviceUOM;
			_iCustomerOwned = customerOwned;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("DateRange", _dtStart.ToShortDateString() + " - " + _dtEnd.ToShortDateString());
			SetDiscreteParameterValue("CustomerRange", _iCustomerFrom + " - " + _iCustomerTo);
			// A custType other than 1 or 2 shows "All Customers", and further down it adds no
			// customer filter.
			SetDiscreteParameterValue("Customers", _iCustType == 1 ? "Active Customers" : _iCustType == 2 ? "Inactive Customers" : "All Customers");
			SetDiscreteParameterValue("NoServicesOnly", _bDisplayNoServices);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@start", _dtStart.Date);
			// The end date plus one day is compared with <, so all of the end day counts whatever
			// its time. For example, an end of 3/31 gives @dayAfter 4/1 00:00, so a visit at 3/31
			// 23:59 is included.
			cmd.Parameters.AddWithValue("@dayAfter", _dtEnd.Date.AddDays(1));
			cmd.Parameters.AddWithValue("@customerFrom", _iCustomerFrom);
			cmd.Parameters.AddWithValue("@customerTo", _iCustomerTo);
			// The services that count: of the chosen types (all types: any), running in the dates.
			string strService = "(CM05_SDTE IS NULL OR CM05_SDTE < @dayAfter) AND (CM05_EDTE IS NULL OR CM05_EDTE >= @start)";
			if (!_bAllSelected)
			{
				List<string> lTypes = new List<string>();
				foreach (object code in _alServices)
					lTypes.Add(code.ToString());
				strService += " AND CM05_TYPE IN (" + _AddListParameters(cmd, "@type", lTypes) + ")";
			}
			if (_bSpecificServiceSize)
			{
				strService += " AND CM05_SIZE = @size AND CM05_UOM = @uom";
				cmd.Parameters.AddWithValue("@size", _dServiceSize);
				cmd.Parameters.AddWithValue("@uom", _strServiceUOM);
			}
			if (!_bIncludeZero)
				strService += " AND ISNULL(CM05_QTY, 0) <> 0";
			if (_iCustomerOwned == 1)
				strService += " AND ISNULL(CM05_COWN, 0) = 1";
			else if (_iCustomerOwned == 2)
				strService += " AND ISNULL(CM05_COWN, 0) = 0";

			string strSQL = "SELECT CM03_CUST, CM03_NAME, CM04_SITE, CM04_NAME, CM04_MAP, CM05_SERV, CD05_DESC, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_SDTE, CM05_EDTE, " +
				"(SELECT COUNT(*) FROM SM01 WHERE SM01_CUST = CM05_CUST AND SM01_SITE = CM05_SITE AND SM01_SERV = CM05_SERV AND SM01_DATE >= @start AND SM01_DATE < @dayAfter) AS SERVICED " +
				"FROM CM03 INNER JOIN CM04 ON CM03_CUST = CM04_CUST " +
				"LEFT OUTER JOIN CM05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE AND " + strService + " " +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
				"WHERE CM03_CUST BETWEEN @customerFrom AND @customerTo ";
			if (_iCustType == 1)
				strSQL += "AND CM03_CDTE IS NULL ";
			else if (_iCustType == 2)
				strSQL += "AND CM03_CDTE IS NOT NULL ";
			// CM05_CUST is null only when no service of the site passed the filters.
			strSQL += _bDisplayNoServices ? "AND CM05_CUST IS NULL " : "AND CM05_CUST IS NOT NULL ";
			cmd.CommandText = strSQL + "ORDER BY CM03_CUST, " + (_bSortByMapCode ? "CM04_MAP, " : "") + "CM04_SITE, CM05_SERV";
			ReportDataSet = _GetDataSet(cmd, "CM05");

			return true;
		}
	}
}
