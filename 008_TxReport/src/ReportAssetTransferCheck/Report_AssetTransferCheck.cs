/*
 * Prepares an asset transfer check report: the constructor sets the report object, file, margins
 * and portrait layout and keeps the caller's data and title, which CustomizeReport later passes as
 * the "Title" parameter and report data.
 */
using System.Data;
using TxReport.ReportBase;

namespace TxReport.ReportAssetTransferCheck
{
    public class Report_AssetTransferCheck : ReportBase.TxReport
    {
        private readonly DataSet _ds;
        private readonly string _title;

        public Report_AssetTransferCheck(DataSet ds, string title)
        {
            CrystalReport = new CrystalReport_AssetTransferCheck();
            ReportDataSet = new DataSet_AssetTransferCheck();
            ReportFileName = "CrystalReport_AssetTransferCheck.rpt";

            TopMargin = 500;
            BottomMargin = 0;

            ReportOrientation = TxReportOrientation.Portrait;

            _ds        = ds;
            _title     = title;
        }

        public override bool CustomizeReport()
        {
            SetDiscreteParameterValue("Title", _title);
            // Replaces the typed data set assigned in the constructor with the caller's data.
            ReportDataSet = _ds;
            return true;
        }
    }
}
