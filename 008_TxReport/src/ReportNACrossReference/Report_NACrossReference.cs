/*
 * Builds a landscape Crystal report from a DataSet supplied by the caller, with the current user,
 * the company name and a show-inactive flag as parameters. The constructor fixes the layout, file
 * name and margins and keeps the flag and data. CustomizeReport then sets the parameters and swaps
 * in the caller's data.
 */
using System.Data;


using MelveZo;
using TxObjects;
using TxReport.ReportBase;

namespace TxReport.ReportNACrossReference
{
    public class Report_NACrossReference : TxReport.ReportBase.TxReport
    {
        private bool _showInactive = false;
        private DataSet _ds = new DataSet();

        public Report_NACrossReference(bool bShowInactive, DataSet ds)
        {
            this.CrystalReport = new CrystalReport_NACrossReference();
            this.ReportDataSet = new DataSet_NACrossReference();
            this.ReportFileName = "CrystalReport_NACrossReference.rpt";
            this.bDefaultReport = CustReport.bDefault_ReportNACrossReference;
            this.TopMargin = 500;
            this.ReportOrientation = TxReportOrientation.Landscape;
            _showInactive = bShowInactive;
            _ds = ds;
        }

        public override bool CustomizeReport()
        {
            TxCompany txCompany = new TxCompany(true);

            this.SetDiscreteParameterValue("CurrUser", User.strUserId);
            this.SetDiscreteParameterValue("CompanyName", txCompany.Name);
            this.SetDiscreteParameterValue("ShowInactive", _showInactive);

            // Replaces the typed DataSet assigned in the constructor, so the report renders the
            // caller's data instead.
            ReportDataSet = _ds;

            return true;
        }
    }
}
