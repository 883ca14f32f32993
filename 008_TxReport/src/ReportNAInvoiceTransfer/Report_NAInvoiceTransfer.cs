/*
 * Sets up the NA invoice transfer report with the same layout settings as the code exceptions
 * report, and also keeps an invoice date string. CustomizeReport fills the company, user,
 * invoiceDate and showSite parameters and then puts the caller's dataset in as the report data.
 */
using System;
using System.Data;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportNAInvoiceTransfer
{
	public class Report_NAInvoiceTransfer : ReportBase.TxReport
	{
		string strDate;
		DataSet ds = new DataSet();

		public Report_NAInvoiceTransfer(string sDate, DataSet dSet)
		{
			CrystalReport = new CrystalReport_NAInvoiceTransfer();
			ReportDataSet = new DataSet_NAInvoiceTransfer();
			ReportFileName = "CrystalReport_NAInvoiceTransfer.rpt";
            bDefaultReport = CustReport.bDefault_ReportNAInvoiceTransfer;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			ds = dSet;
			strDate = sDate;
		}

		public override bool CustomizeReport()
		{
            bool showSite = true;
            // Only the first two characters of the company type are checked. A type starting with
            // "01" hides the site, and any other type shows it. A type shorter than two characters
            // makes Substring throw ArgumentOutOfRangeException.
            if (User.sCompanyType.Substring(0, 2) == "01")
            {
                showSite = false;
            }
			string strUserInfo = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			SetDiscreteParameterValue("company", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("user", strUserInfo);
			// The date is passed on exactly as the constructor received it, without parsing or
			// formatting.
			SetDiscreteParameterValue("invoiceDate", strDate);
            SetDiscreteParameterValue("showSite", showSite);            
            ReportDataSet = ds;

			return true;
		}
	}
}
