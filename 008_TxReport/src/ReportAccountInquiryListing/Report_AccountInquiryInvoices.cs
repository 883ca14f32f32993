/*
 * Prepares the account inquiry invoices report. The constructor stores a caller-supplied data set,
 * a name and five aging balances. CustomizeReport later pushes them into the report's named
 * parameters, along with the company, a user stamp and the bucket labels. It then hands the stored
 * data set over as the report data.
 */
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Windows.Forms;
using MelveZo;

namespace TxReport.ReportAccountInquiryListing
{
    public class Report_AccountInquiryInvoices : TxReport.ReportBase.TxReport
    {
        DataSet ds = new DataSet();
        string _name;

        decimal dBalance0030;
        decimal dBalance3160;
        decimal dBalance6190;
        decimal dBalance91120;
        decimal dBalance120;

        /// <summary>
        /// The five balances are stored unchanged and are read only in CustomizeReport. Nothing
        /// checks their sum or sign.
        /// </summary>
        public Report_AccountInquiryInvoices(DataSet dset, string sName, decimal balance0030, decimal balance3160, decimal balance6190, decimal balance91120, decimal balance120)
        {
            CrystalReport = new CrystalReport_AccountInquiryInvoices();
            ReportDataSet = new DataSet_AccountInquiryInvoices();

            ReportFileName = "CrystalReport_AccountInquiryInvoices.rpt";
            bDefaultReport = CustReport.bdefault_ReportAccountInquiryInvoices;

            TopMargin = 500;
            BottomMargin = 0;

            ReportOrientation = TxReport.ReportBase.TxReportOrientation.Portrait;

            ds = dset;
            _name = sName;

            dBalance0030 = balance0030;
            dBalance3160 = balance3160;
            dBalance6190 = balance6190;
            dBalance91120 = balance91120;
            dBalance120 = balance120;

        }
        //***************************************
        public override bool CustomizeReport()
        //***************************************
        {
            string userid;
            // Stamps the run with the user id, the short date and the short time, separated by
            // spaces.
            userid = MelveZo.User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("company", MelveZo.User.strLoggedInCompanyName);
            SetDiscreteParameterValue("user", userid);

            SetDiscreteParameterValue("name", _name);

            SetDiscreteParameterValue("Balance0030", dBalance0030);
            SetDiscreteParameterValue("Balance3160", dBalance3160);
            SetDiscreteParameterValue("Balance6190", dBalance6190);
            // The 91-120 balance goes to the parameter named Balance9100. The string has to match
            // the report's parameter name, not this field's name.
            SetDiscreteParameterValue("Balance9100", dBalance91120);
            SetDiscreteParameterValue("Balance120", dBalance120);


            // Each range label starts one past the previous limit and uses the first four
            // AgingBuckets entries. With limits 30, 60, 90, 120 the labels read 0 - 30, 31 - 60,
            // 61 - 90, 91 - 120 and Over 120.
            SetDiscreteParameterValue("s0030", "0 - " + MelveZo.User.AgingBuckets[0].ToString());
            SetDiscreteParameterValue("s3160", (MelveZo.User.AgingBuckets[0] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[1].ToString());
            SetDiscreteParameterValue("s6190", (MelveZo.User.AgingBuckets[1] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[2].ToString());
            SetDiscreteParameterValue("Over90", (MelveZo.User.AgingBuckets[2] + 1).ToString() + " - " + MelveZo.User.AgingBuckets[3].ToString());
            SetDiscreteParameterValue("Over120", "Over " + MelveZo.User.AgingBuckets[3].ToString());


            // Replaces the typed data set assigned in the constructor with the caller's data set,
            // so the report binds to that data.
            ReportDataSet = ds;

            return true;
        }

    }
}
