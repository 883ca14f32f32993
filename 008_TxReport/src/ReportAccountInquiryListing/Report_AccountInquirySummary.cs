/*
 * Builds a customer account inquiry summary on its own Crystal Reports template, reusing the
 * listing's default-report flag. The constructor stores the caller's dataset, customer number and
 * name. CustomizeReport sends the company name, a user/date/time stamp, the customer and the name
 * as parameters, then installs the dataset.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using System.Windows.Forms;
using TxObjects;
using System.Data.SqlClient;
using MelveZo;

namespace TxReport.ReportAccountInquiryListing
{
    public class Report_AccountInquirySummary : TxReport.ReportBase.TxReport
    {
    	int _cust = 0;
    	string _name = string.Empty;
        DataSet ds = new DataSet();

        public Report_AccountInquirySummary(DataSet dset, int iCust, string sName)
        {
            CrystalReport = new CrystalReport_AccountInquirySummary();
            ReportDataSet = new DataSet_AccountInquirySummary();
            ReportFileName = "CrystalReport_AccountInquirySummary.rpt";
            bDefaultReport = CustReport.bdefault_ReportAccountInquiryListing;

            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            ds = dset;
            _cust = iCust;
            _name = sName;
        }
        public override bool CustomizeReport()
        {
            //report footer
			string strUserIdDateTime = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            //set parameters
            SetDiscreteParameterValue("company", User.strLoggedInCompanyName);
            SetDiscreteParameterValue("userId", strUserIdDateTime);
            // The customer number goes out as an int, unlike the listing, which sends the customer
            // name under Customer.
            SetDiscreteParameterValue("customer", _cust);
            SetDiscreteParameterValue("name", _name);

            // Replaces the empty typed summary dataset from the constructor with the caller's.
            ReportDataSet = ds;
            return true;
        }
    }
}
