/*
 * Builds a revenue ranking report. The constructor stores the date range, the two sort flags, the
 * line limit and the caller's data set. CustomizeReport then turns these into named report
 * parameters and swaps in that data set.
 */
using System;

namespace TxReport.ReportRevenueRanking
{
	public class Report_RevenueRanking : TxReport.ReportBase.TxReport
	{
		private DateTime _FromDate, _ToDate;
		private bool _bSalesRep, _bCustomerType;
		private int _maxNumToPrint;

		private System.Data.DataSet _ds;

		public Report_RevenueRanking(System.Data.DataSet ds, DateTime dtFromDate, DateTime dtToDate, bool bSalesRep, bool bCustomerType, int iMaxNumb)
		{
			CrystalReport = new CrystalReport_RevenueRanking();
			// This empty typed data set stays in place until CustomizeReport replaces it with the
			// caller's set.
			ReportDataSet = new Dataset_RevenueRanking();

			ReportFileName = "CrystalReport_RevenueRanking.rpt";
			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportRevenueRanking;

			TopMargin = 500;

			_FromDate   = dtFromDate;
			_ToDate     = dtToDate;
			_ds         = ds;
			_bSalesRep  = bSalesRep;
			_bCustomerType = bCustomerType;			
			// The limit is passed unchanged as the MaxLines parameter, with no range check here.
			_maxNumToPrint = iMaxNumb;
		}

		public override bool CustomizeReport()
		{
			// The stamp is the user id, today's date as month/day/year, then the current short
			// time.
			string strLogin = MelveZo.User.strUserId
				+ " " + System.DateTime.Today.ToString("MM/dd/yyyy") + " " + System.DateTime.Now.ToShortTimeString();

			
			string dateRange ;
            dateRange = "Date Range: " + _FromDate.ToString("MMMM dd, yyyy")  + " To: " + _ToDate.ToString("MMMM dd, yyyy");

            // ShowSite is true only when the company type starts with "1"; Substring(0,1) needs a
            // non-empty company type.
            bool bSite = false;
            if (MelveZo.User.sCompanyType.Substring(0,1) == "1")
            {
                bSite = true;
            }
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            SetDiscreteParameterValue("LoginUser", strLogin);
            SetDiscreteParameterValue("DateRange", dateRange);
            SetDiscreteParameterValue("SortBySalesRep", _bSalesRep);
			SetDiscreteParameterValue("SortByCustType", _bCustomerType);
			SetDiscreteParameterValue("MaxLines", _maxNumToPrint);
            SetDiscreteParameterValue("ShowSite", bSite);

            ReportDataSet = _ds;

            return true;
		}

	}
}
