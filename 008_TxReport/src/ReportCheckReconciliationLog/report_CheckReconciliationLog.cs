/*
 * Prepares the check reconciliation log report. The constructor sets the page layout and keeps the
 * caller's view, currency and date range. CustomizeReport later passes those values to the report
 * as parameters. It counts the rows in cd08 to decide whether to show the currency. It then copies
 * every row of the view into a new mp07 table and swaps that dataset in as the report data.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using TxObjects;
using MelveZo;



namespace TxReport.ReportCheckReconciliationLog
{
	public class Report_CheckReconciliationLog : TxReport.ReportBase.TxReport
	{
		// Private data members
		DataView _dv = null;
		string _currency;
		DateTime _startDate;
		DateTime _endDate;

		public Report_CheckReconciliationLog(DataView dv, string currency, DateTime startDate, DateTime endDate)
		{
			// Set top margin
			TopMargin = 500;

			// Create report object
			CrystalReport = new CrystalReport_CheckReconciliationLog();

			// Set report data set (necessary for compiling)
			this.ReportDataSet = new Dataset_CheckReconciliationLog();

			// Set other report properties
			ReportFileName = "CrystalReport_CheckReconciliationLog.rpt";
			bDefaultReport = CustReport.bDefault_ReportReconciliationLog;
			ReportOrientation = TxReportOrientation.Portrait;

			// The view and the three filter values are only stored here; nothing is read from them
			// until CustomizeReport runs.
			this._dv = dv;
			this._currency = currency;
			this._startDate = startDate;
			this._endDate = endDate;

		}


		public override bool CustomizeReport()
		{
			// Set parameters
			SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("Currency", this._currency);
			SetDiscreteParameterValue("StartDate", this._startDate);
			SetDiscreteParameterValue("EndDate", this._endDate);

			// If cd08 has more than one row, DisplayCurrency is set to true; a count of 0 or 1
			// sets it to false.
			string sCheckCount = "select count(*) from cd08"; // Returns number of different currencies in database
			DataTable dt = this.dbCompany.GetDataSet(sCheckCount, "cd08").Tables[0];
			// This is an unboxing cast, so the scalar must come back as a boxed Int32; any other
			// numeric type throws InvalidCastException.
			int iCurrencies = (System.Int32)dt.Rows[0][0];
			if (iCurrencies > 1)
			{
				SetDiscreteParameterValue("DisplayCurrency", true);
			}
			else
			{
				SetDiscreteParameterValue("DisplayCurrency", false);
			}

			// Create report data set
			Dataset_CheckReconciliationLog dsReport = new Dataset_CheckReconciliationLog();
			// Rows are copied in the view's current sort and filter order; each of the nine column
			// names must exist in both the view and the mp07 table.
			foreach ( DataRowView dvr in this._dv )
			{
				
				DataRow dr = dsReport.Tables["mp07"].NewRow();

				dr["mp07_date"] = dvr["mp07_date"];
				dr["MP07_CHEK"] = dvr["MP07_CHEK"];
				dr["MP07_CURR"] = dvr["MP07_CURR"];
				dr["MP07_SEQ"] = dvr["MP07_SEQ"];
				dr["MP07_CUST"] = dvr["MP07_CUST"];
				dr["MP07_SITE"] = dvr["MP07_SITE"];
				dr["MP07_AMNT"] = dvr["MP07_AMNT"];
				dr["MP07_CLR"] = dvr["MP07_CLR"];
				dr["cust_name"] = dvr["cust_name"];
				
				// Add new row to datatable
				dsReport.Tables["mp07"].Rows.Add(dr);
			}

			// Save report data set
			this.ReportDataSet = dsReport;

			// There is no path that returns false; a failure in the query or the copy surfaces as
			// an exception instead.
			return true;
		}
	}
}
