/*
 * Sets up a portrait test report whose CustomizeReport swaps the typed dataset for a DataSet
 * holding one empty table named "Table" and sets no parameters.
 */
using System.Data;

using TxReport.ReportBase;

namespace TxReport.ReportPriceIncrease {
    public class Report_TestPriceIncrease : TxReport.ReportBase.TxReport {
        public Report_TestPriceIncrease() {
            CrystalReport = new CrystalReport1();
            // Replaced by the empty DataSet once CustomizeReport runs.
            ReportDataSet = new Dataset_PriceIncrease();
            ReportFileName = "CrystalReport1.rpt";
            bDefaultReport = true;
            TopMargin = 500;
            BottomMargin = 0;
            ReportOrientation = TxReportOrientation.Portrait;
        }

        public override bool CustomizeReport() {
            DataSet reportData = new DataSet();
            reportData.Tables.Add(new DataTable("Table"));
            ReportDataSet = reportData;
            return true;
        }
    }
}
