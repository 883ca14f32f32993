using System;
using System.Drawing.Printing;

namespace TxReport.ReportBase {
    public class TxPrinterSettings {
        /// <summary>
        /// The paper size the printer uses by default, as its raw paper kind (the same numbers as
        /// CrystalDecisions.Shared.PaperSize). 0, the report's default paper, when the printer is
        /// not installed.
        /// </summary>
        public static int RetriveDefaultPaperSize(string printerName) {
            PrinterSettings ps = new PrinterSettings();
            ps.PrinterName = printerName;
            if (!ps.IsValid)
                return 0;
            return ps.DefaultPageSettings.PaperSize.RawKind;
        }
    }
}
