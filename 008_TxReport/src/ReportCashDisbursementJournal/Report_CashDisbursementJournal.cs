using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCashDisbursementJournal
{
	/// <summary>
	/// The cash listing: the payments posted to invoices in the dates (dm01p type P), of the chosen
	/// customers, customer types, payment types, users and facilities; payments to payable
	/// (freight) invoices only when asked for, and the miscellaneous cash (receipts of no
	/// customer) when asked for. The detail lists each payment, the summary totals each payment
	/// type. The adjustment listing prints the adjustments (type A) the same way.
	/// </summary>
	public class Report_CashDisbursementJournal : ReportBase.TxReport
	{
		private string _strPostingType = "P";
		private int _iCustOption, _iFirstCustomer, _iLastCustomer;
		private DateTime _dtStart, _dtEnd;
		private string _strCustTypes, _strCustTypeDesc, _strCodes, _strCodeDesc, _strFacilities;
		private bool _bDetail, _bAllCustTypes, _bCustomerSort, _bFreights, _bAllCodes, _bMiscCash;
		private string[] _aUsers;

		/// <param name="custOption">0 all customers, 1 the range</param>
		/// <param name="custTypes">the customer types: ('A', 'B' )</param>
		/// <param name="payTypes">the payment types: ('A', 'B' )</param>
		/// <param name="users">the quoted user codes, or null for every user</param>
		public Report_CashDisbursementJournal(int custOption, int firstCustomer, int lastCustomer, DateTime startDate, DateTime endDate,
			string custTypes, bool detail, bool allCustTypes, string custTypeDesc, int custTypeCount, bool customerSort, bool freights,
			string payTypes, string[] users, bool allPayTypes, string payTypeDesc, int payTypeCount, bool miscCash)
			: this(custOption, firstCustomer, lastCustomer, startDate, endDate, custTypes, detail, allCustTypes, custTypeDesc, custTypeCount,
				customerSort, freights, payTypes, users, allPayTypes, payTypeDesc, payTypeCount, miscCash, null)
		{
		}

		/// <param name="facilities">the quoted facility codes ('' for none), or null for every facility</param>
		public Report_CashDisbursementJournal(int custOption, int firstCustomer, int lastCustomer, DateTime startDate, DateTime endDate,
			string custTypes, bool detail, bool allCustTypes, string custTypeDesc, int custTypeCount, bool customerSort, bool freights,
			string payTypes, string[] users, bool allPayTypes, string payTypeDesc, int payTypeCount, bool miscCash, string facilities)
		{
			CrystalReport = new CrystalReport_CashDisbursementJournal();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_CashDisbursementJournal.rpt";
			bDefaultReport = CustReport.bDefault_ReportCashDisbursementJournal;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Landscape;
			_iCustOption = custOption;
			_iFirstCustomer = firstCustomer;
			_iLastCustomer = lastCustomer;
			_dtStart = startDate;
			_dtEnd = endDate;
			_strCustTypes = custTypes;
			_bDetail = detail;
			_bAllCustTypes = allCustTypes;
			_strCustTypeDesc = custTypeDesc;
			_bCustomerSort = customerSort;
			_bFreights = freights;
			_strCodes = payTypes;
			_aUsers = users;
			_bAllCodes = allPayTypes;
			_strCodeDesc = payTypeDesc;
			_bMiscCash = miscCash;
			_strFacilities = facilities;
		}

		/// <summary>The adjustment listing: the same listing of the adjustments (type A).</summary>
		protected void SetAdjustments()
		{
			_strPostingType = "A";
			_aUsers = null;
			_bFreights = true;
			_bMiscCash = false;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("ReportTitle", _strPostingType == "P" ? "Cash Listing" : "Adjustment Listing");
			SetDiscreteParameterValue("StartDate", _dtStart.ToShortDateString());
			SetDiscreteParameterValue("EndDate", _dtEnd.ToShortDateString());
			SetDiscreteParameterValue("nCustomerSelect", _iCustOption);
			SetDiscreteParameterValue("StartCust", _iFirstCustomer);
			SetDiscreteParameterValue("EndCust", _iLastCustomer);
			SetDiscreteParameterValue("CustType", _bAllCustTypes ? "All Customer Types" : _strCustTypeDesc);
			SetDiscreteParameterValue(_strPostingType == "P" ? "PaymentTypes" : "AdjustmentTypes", _bAllCodes ? "All" : _strCodeDesc);
			SetDiscreteParameterValue("bDetail", _bDetail);
			SetDiscreteParameterValue("bCustSort", _bCustomerSort);
			SetDiscreteParameterValue("DisplayCurrency", User.bDisplayPricing);

			SqlCommand cmd = new SqlCommand();
			cmd.Parameters.AddWithValue("@type", _strPostingType);
			cmd.Parameters.AddWithValue("@start", _dtStart.Date);
			cmd.Parameters.AddWithValue("@dayAfter", _dtEnd.Date.AddDays(1));
			string strSQL = "SELECT DM01P_DATE AS POSTDATE, DM01_CUST AS CUST, DM01_SITE AS SITE, CM03_NAME AS NAME, DM01_INVC AS INVOICE, " +
				"DM01P_ADJR AS CODE, CD02_DESC AS CODEDESC, DM01P_REFN AS REFERENCE, DM01P_USER AS POSTUSER, DM01P_AMNT AS AMOUNT " +
				"FROM DM01P INNER JOIN DM01 ON DM01P_LINK = DM01_ID " +
				"INNER JOIN CM03 ON DM01_CUST = CM03_CUST " +
				"LEFT OUTER JOIN CD02 ON CD02_TYPE = @type AND DM01P_ADJR = CD02_CODE " +
				"WHERE DM01P_TYPE = @type AND DM01P_DATE >= @start AND DM01P_DATE < @dayAfter ";
			if (_iCustOption == 1)
			{
				strSQL += "AND DM01_CUST BETWEEN @firstCustomer AND @lastCustomer ";
				cmd.Parameters.AddWithValue("@firstCustomer", _iFirstCustomer);
				cmd.Parameters.AddWithValue("@lastCustomer", _iLastCustomer);
			}
			if (!_bAllCustTypes)
				strSQL += "AND CM03_CUSTTYPE IN (" + _AddListParameters(cmd, "@custType", _strCustTypes) + ") ";
			if (!_bAllCodes)
				strSQL += "AND DM01P_ADJR IN (" + _AddListParameters(cmd, "@code", _strCodes) + ") ";
			if (_aUsers != null)
				strSQL += "AND DM01P_USER IN (" + _AddListParameters(cmd, "@user", string.Join(",", _aUsers)) + ") ";
			if (!_bFreights)
				strSQL += "AND ISNULL(DM01_PBLE, '') = '' ";
			if (_strFacilities != null)
				strSQL += "AND ISNULL(DM01_FCTY, '') IN (" + _AddListParameters(cmd, "@facility", _strFacilities) + ") ";
			// Miscellaneous cash: the receipts taken for no customer.
			if (_bMiscCash)
				strSQL += "UNION ALL SELECT CASH_DATE, 0, 0, CASH_REFN, CASH_INVC, CASH_TYPE, CD02_DESC, CASH_CHEK, CASH_USERID, CASH_AMNT " +
					"FROM CASH LEFT OUTER JOIN CD02 ON CD02_TYPE = 'P' AND CASH_TYPE = CD02_CODE " +
					"WHERE ISNULL(CASH_CUST, 0) = 0 AND CASH_DATE >= @start AND CASH_DATE < @dayAfter ";
			cmd.CommandText = _bDetail ? strSQL + "ORDER BY " + (_bCustomerSort ? "CUST, SITE, POSTDATE" : "POSTDATE, CUST, SITE")
				: "SELECT CODE, CODEDESC, COUNT(*) AS POSTINGS, CAST(SUM(AMOUNT) AS decimal(18,2)) AS AMOUNT FROM (" + strSQL + ") POSTINGS GROUP BY CODE, CODEDESC ORDER BY CODE";
			ReportDataSet = _GetDataSet(cmd, _strPostingType == "P" ? "Payments" : "Adjustments");

			return true;
		}
	}
}
