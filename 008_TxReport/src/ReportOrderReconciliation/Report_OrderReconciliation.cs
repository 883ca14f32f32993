/*
 * Sets up the order reconciliation Crystal report. The constructor picks the report template, its
 * dataset and a landscape layout, and stores the caller's view, date range and vendor.
 * CustomizeReport then fills the report parameters from those values and the logged-in user.
 */
using System;
using System.Data;
using TxReport.ReportBase;
using MelveZo;

namespace TxReport.ReportOrderReconciliation
{
    public class Report_OrderReconciliation: TxReport.ReportBase.TxReport
    {
        private DataView _dv;
        private string _strInvoice;
        private DateTime _startDate;
        private DateTime _endDate;
        private string _vendor;
        public Report_OrderReconciliation(DataView dv, string invoice, DateTime startDate, DateTime endDate, string vendor)
        {
            ReportFileName = "CrystalReport_OrderReconciliation.rpt";
            CrystalReport = new CrystalReport_OrderReconciliation();
            ReportDataSet = new DataSet_OrderReconciliation();
            bDefaultReport = CustReport.bDefault_ReportOrderReconciliation;
            ReportOrientation = TxReportOrientation.Landscape;
            _dv = dv;
            _strInvoice = invoice;
            _startDate = startDate;
            _endDate = endDate;
            _vendor = vendor;
        }
        public override bool CustomizeReport()
        {
            string strRange = _startDate.ToShortDateString() + " - " + _endDate.ToShortDateString();
            SetDiscreteParameterValue("DateRange", strRange);
            SetDiscreteParameterValue("vendor", _vendor);
            SetDiscreteParameterValue("Company", User.strLoggedInCompanyName);
            // The user stamp is built when CustomizeReport runs, not when the report object is
            // constructed.
            SetDiscreteParameterValue("User", User.strUserId + " " + DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            // This replaces the dataset assigned in the constructor with the one that owns the
            // caller's view table, so the report's rows come from the caller's data.
            ReportDataSet = _dv.Table.DataSet;
            return true;
        }
    }
}
