/*
 * Prepares the summary-by-customer-type report. The constructor binds the Crystal report, its
 * typed dataset, file name, margin and orientation, and keeps the caller's DataView.
 * CustomizeReport later fills the report parameters and swaps in a dataset built from that view
 * plus a BreakDown table read from the company database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportSummaryByCustomerType
{
    public class Report_SummaryByCustomerType : TxReport.ReportBase.TxReport
    {
        private DataView _dvSource; // for summary data
        public Report_SummaryByCustomerType(DataView source)
        {
            CrystalReport = new CrystalReport_SummaryByCustomerType();
            ReportDataSet = new Dataset_SummaryByCustomerType();
            ReportFileName = "CrystalReport_SummaryByCustomerType.rpt";
            bDefaultReport = TxReport.ReportBase.CustReport.bdefault_ReportSummaryByCustomerType;
            TopMargin = 500;
            ReportOrientation = TxReportOrientation.Portrait;
            _dvSource = source;
        }

        public override bool CustomizeReport()
        {
            bool bweighitdefault = false;
            // Only the first character of sCompanyType decides the flag, so "1..." gives true. An
            // empty string makes Substring throw.
            if (MelveZo.User.sCompanyType.Substring(0,1) == "1")
                bweighitdefault = true;

            DataSet dsBreakDown = new DataSet();
        

            SetDiscreteParameterValue("LoginUser", User.strUserId);
            SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            // The parameter receives the inverse, so a company type starting with "1" sends
            // WeighIt = false.
            SetDiscreteParameterValue("WeighIt", !bweighitdefault);
            // Copy gives a detached table, because a DataTable that already belongs to another
            // DataSet cannot be added.
            dsBreakDown.Tables.Add(_dvSource.Table.Copy());
            dbCompany.GetTableIntoDataSet(ref dsBreakDown, "BreakDown", CommonUtility.GenerateSQLForBreakDown()); // get break down table from database
            // Replaces the typed dataset set in the constructor with this two-table set.
            this.ReportDataSet = dsBreakDown;
       
            return true;
        }
    }
}
