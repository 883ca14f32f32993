/*
 * Prepares a Crystal follow-up report over customer notes. The constructor picks the report
 * object, an empty dataset, the file name and the margin, and keeps the caller's view and header
 * strings. CustomizeReport then sends those strings and login details as parameters, and copies
 * each row of the view into a new dataset that replaces the empty one.
 */
using TxReport.ReportBase;
using System.Data;
using TxReport.ReportCustNoteListing;
using CrystalDecisions.ReportSource;
using MelveZo;
using TxObjects;

namespace TxReport.ReportCustNoteFollowUpReport
{
    public class Report_CustNoteFollowUp : ReportBase.TxReport
    {
        private DataView dvNote;
        private string _sDateRange;
        private string _sCustomerRange;
        private string _sUser;

        public Report_CustNoteFollowUp(DataView dv, string sDateRange, string sCustomerRange, string sUser)
        {
            // assign base

            CrystalReport = new CrystalReport_CustNoteFollowUp();
            ReportDataSet = new Dataset_CustNoteFollowUp();
            ReportFileName = "CrystalReport_CustNoteFollowUp.rpt";
            bDefaultReport = CustReport.bDefault_ReportCustNoteFollowUp;
            TopMargin = 500;


            // The view is kept by reference and read only in CustomizeReport, so rows or filters
            // changed in between show up in the report.
            dvNote = dv;

            _sDateRange = sDateRange;
            _sCustomerRange = sCustomerRange;

            _sUser = sUser;
        }


        public override bool CustomizeReport()
        {

            bool bShowSite = true;

            // Only the first character of the company type matters: a value starting with "0"
            // hides the site and anything else shows it. An empty or null value throws here.
            if (User.sCompanyType.Substring(0, 1) == "0")
            {
                bShowSite = false;
            }


            SetDiscreteParameterValue("DateRange", _sDateRange);
            SetDiscreteParameterValue("CustomerRange", _sCustomerRange);
            SetDiscreteParameterValue("UserSelected", _sUser);

            // A fresh dataset on each call keeps repeated calls from piling up rows; an empty view
            // leaves its note table empty.
            Dataset_CustNoteFollowUp dsNote = new Dataset_CustNoteFollowUp();


            //	Add TxCompany data

            SetDiscreteParameterValue("CompanyName", new TxCompany(true).Name);

            // Add User and show site

            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("ShowSite", bShowSite);


            foreach (DataRowView drv in dvNote)
            {
                DataRow drFollowUp = dsNote.Tables["note"].NewRow();

               
                // Copies fourteen named columns. A name absent from either side throws, and any
                // other columns of the table keep the defaults NewRow gave them.
                drFollowUp["NOTE_CUST"] = drv["NOTE_CUST"];
                drFollowUp["NOTE_SITE"] = drv["NOTE_SITE"];
                drFollowUp["NOTE_DATE"] = drv["NOTE_DATE"];
                drFollowUp["NOTE_USER"] = drv["NOTE_USER"];
                drFollowUp["NOTE_TYPE"] = drv["NOTE_TYPE"];
                drFollowUp["NOTE_FWUP"] = drv["NOTE_FWUP"];
                drFollowUp["NOTE_PURG"] = drv["NOTE_PURG"];
                drFollowUp["NOTE_DATA"] = drv["NOTE_DATA"];
                drFollowUp["NOTE_SUBJ"] = drv["NOTE_SUBJ"];
                drFollowUp["NOTE_CUSTNAME"] = drv["NOTE_CUSTNAME"];
                drFollowUp["NOTE_SITENAME"] = drv["NOTE_SITENAME"];
                drFollowUp["NOTE_PURGEDATE"] = drv["NOTE_PURGEDATE"];
                drFollowUp["NOTE_PURGEFLAG"] = drv["NOTE_PURGEFLAG"];
                drFollowUp["notetypes_name"] = drv["notetypes_name"];

                dsNote.Tables["note"].Rows.Add(drFollowUp);
            }

            ReportDataSet = dsNote;
            return true;
        }

        }//end of class
}//end of namespace
