/*
 * Builds the billing completion report by filling four report parameters: company name, a user and
 * time stamp, the invoice range given to the constructor, and the user's full name. It then sets
 * the report data set to null and returns true.
 */
using System;
using TxObjects;
using MelveZo;
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TxReport.ReportBillingParameters
{
    public class Report_BillingCompletion : TxReport.ReportBase.TxReport
    {
        string strInvoiceRange;

        public Report_BillingCompletion(string invoiceRange)
            : base()
        {
            CrystalReport = new CrystalReport_BillingCompletion();
            ReportDataSet = new Dataset_BillingCompletion();
            ReportFileName = "CrystalReport_BillingCompletion.rpt";
            bDefaultReport = CustReport.bdefault_ReportBillingCompletion;
            TopMargin = 500;
            strInvoiceRange = invoiceRange;
        }

        public override Boolean CustomizeReport()
        {
            TxUser user = new TxUser(User.strUserId);
            // The stamp is the user ID, today's short date and the current short time, joined by
            // single spaces in the current culture's formats.
            String sUserField = User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            SetDiscreteParameterValue("companyName", new TxCompany(true).Name);
            SetDiscreteParameterValue("userIdField", sUserField);
            SetDiscreteParameterValue("invoiceRange", strInvoiceRange);
            SetDiscreteParameterValue("userName", user.FullName());

            ReportDataSet = null;
            return true;
        }
    }
}
