/*
 * Builds a one-customer account inquiry listing on a Crystal Reports template. The constructor
 * picks the template, an empty typed dataset, the file name, the default-report flag, the margins
 * and portrait layout, then keeps the customer header values and five aged balances it is given.
 * CustomizeReport passes those values as discrete parameters and adds column headings derived from
 * the user's aging buckets. Only at its end does it replace the typed dataset with the caller's
 * dataset.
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
    public class Report_AccountInquiryListing:TxReport.ReportBase.TxReport
    {
        string strCustomerName = "";
        string strAddress = "";
        string strPhone = "";
        string strFax = "";
        string strContact = "";
        string strAvgDaysToPay = "";
        DateTime dtClosedDate = new DateTime();
        string strLastPaymentDate = "";
        /// <summary>
        /// Balances for the five aging columns; their headings come from User.AgingBuckets in
        /// CustomizeReport, not from these field names.
        /// </summary>
        Decimal dBalance0030 = 0; 
        Decimal dBalance3160 = 0;
        Decimal dBalance6190 = 0;
        Decimal dBalance91120 = 0;
        Decimal dBalance120 = 0;
        Boolean bIndividual = false;
        
        /// <summary>
        /// Holds the caller's dataset; the base ReportDataSet keeps the empty typed dataset until
        /// CustomizeReport assigns this one.
        /// </summary>
        DataSet ds = new DataSet();

        public Report_AccountInquiryListing(  DataSet dset,
                                              string customerName,
                                              string address,
                                              string phone,
                                              string fax,
                                              string contact,
                                              DateTime closedDate,
                                              string lastPaymentDate,
                                              string averageDaysToPay,
                                              decimal balance0030,
                                              decimal balance3160,
                                              decimal balance6190,
                                              decimal balance91120,
                                              decimal balance120,
                                              Boolean individual
                                           )
        {
            CrystalReport = new CrystalReport_AccountInquiryListing();
            ReportDataSet = new Dataset_AccountInquiryListing();
            ReportFileName = "CrystalReport_AccountInquiryListing.rpt";
            bDefaultReport = CustReport.bdefault_ReportAccountInquiryListing;

            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;

            // Only references are kept here; nothing in the dataset is read or checked, so
            // whatever is passed, null included, goes to the report as is.
            ds = dset;
            strCustomerName = customerName;
            strAddress = address;
            strPhone = phone;
            strFax = fax;
            strContact = contact;
            strAvgDaysToPay = averageDaysToPay;
            dtClosedDate = closedDate;
            strLastPaymentDate = lastPaymentDate;
            dBalance0030 = balance0030;
            dBalance3160 = balance3160;
            dBalance6190 = balance6190;
            dBalance91120 = balance91120;
            dBalance120 = balance120;
            bIndividual = individual;
        }
        /// <summary>
        /// Returns true on every path. Apart from the company name from a new TxCompany and the
        /// user/date/time stamp taken when this runs, every value sent was captured by the
        /// constructor.
        /// </summary>
        public override bool CustomizeReport()
        {
            //report footer
            string strUserIdDateTime = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            //set parameters
            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name);
            SetDiscreteParameterValue("UserIdField", strUserIdDateTime);
            SetDiscreteParameterValue("Customer", strCustomerName);
            SetDiscreteParameterValue("Address", strAddress);
            SetDiscreteParameterValue("Phone", strPhone);
            SetDiscreteParameterValue("Fax", strFax);
            // The closed date goes out as a DateTime, while the last payment date and average days
            // to pay stay as caller-formatted strings.
            SetDiscreteParameterValue("ClosedDate",dtClosedDate);
            SetDiscreteParameterValue("Contact", strContact);
            SetDiscreteParameterValue("LastPaymentDate", strLastPaymentDate);
            SetDiscreteParameterValue("AverageDaysToPay", strAvgDaysToPay);
            SetDiscreteParameterValue("Balance0030", dBalance0030);
            SetDiscreteParameterValue("Balance3160", dBalance3160);
            SetDiscreteParameterValue("Balance6190", dBalance6190);
            // The 91–120 balance is bound to the parameter named Balance9100.
            SetDiscreteParameterValue("Balance9100", dBalance91120);
            SetDiscreteParameterValue("Balance120", dBalance120);
            SetDiscreteParameterValue("Individual", bIndividual);

            // ageing bucket headings for(0030, 3160, 6190, 91120, >120)
            SetDiscreteParameterValue ("s0030", "0 - " + User.AgingBuckets[0].ToString());
            // Each heading starts one past the previous bucket's upper limit, so buckets {30, 60,
            // 90, 120} give "0 - 30", "31 - 60", "61 - 90", "91 - 120" and "Over 120";
            // AgingBuckets needs at least four entries.
            SetDiscreteParameterValue("s3160", (User.AgingBuckets[0] + 1).ToString() + " - " + User.AgingBuckets[1].ToString());
            SetDiscreteParameterValue("s6190", (User.AgingBuckets[1] + 1).ToString() + " - " + User.AgingBuckets[2].ToString());
            SetDiscreteParameterValue("Over90", (User.AgingBuckets[2] + 1).ToString() + " - " + User.AgingBuckets[3].ToString());
            SetDiscreteParameterValue("Over120", "Over " + User.AgingBuckets[3].ToString());

            // Swapped in last so the report gets the caller's rows rather than the empty typed
            // dataset set in the constructor.
            ReportDataSet = ds;
            return true;
        }
    }
}
