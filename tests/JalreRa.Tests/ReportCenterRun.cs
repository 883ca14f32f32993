using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo;

namespace JalreRa.Tests
{
    /// <summary>
    /// A report as the user runs it: the Report Center opened at the report's tree entry (as the
    /// company's logged-in user with the right to it), its options set on the options control, the
    /// report built by its report class and exported to PDF.
    /// </summary>
    internal static class ReportCenterRun
    {
        /// <summary>Gives the test user (profile 71) the right to the report with the tree id.</summary>
        public static void Allow(InstalledFixture fx, int id)
        {
            fx.Run("MELTEREN_DATA", "INSERT INTO USERCOMP (USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE) SELECT 'jtuser', 'TX', 71 WHERE NOT EXISTS (SELECT * FROM USERCOMP WHERE USERCOMP_USER = 'jtuser')");
            fx.Run("MELTEREN_DATA", "INSERT INTO PGMACC (PGMACC_PROFILE, PGMACC_MENUID) SELECT 71, @p0 WHERE NOT EXISTS (SELECT * FROM PGMACC WHERE PGMACC_PROFILE = 71 AND PGMACC_MENUID = @p0)",
                id + CommonUtility.GetReportIdIncrement());
        }

        /// <summary>
        /// Opens the report (tree id) in the Report Center, lets the test set its options on the
        /// options control, and returns the strings of the exported PDF, or null when the report
        /// class refuses to build. Messages go to the trace (no window context).
        /// </summary>
        public static List<string> Export(InstalledFixture fx, int id, Action<UserControl> setOptions)
        {
            Allow(fx, id);
            string cwd = Directory.GetCurrentDirectory();
            SynchronizationContext context = SynchronizationContext.Current;
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            StringWriter messages = new StringWriter();
            System.Diagnostics.TextWriterTraceListener listener = new System.Diagnostics.TextWriterTraceListener(messages);
            System.Diagnostics.Trace.Listeners.Add(listener);
            try
            {
                using (fx.Login())
                {
                    User.bDisplayPricing = true;
                    // The Report Center loads JalreRa.dll from the working folder, as the start runs it.
                    Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    SynchronizationContext.SetSynchronizationContext(null);
                    using (frmReportCenter center = new frmReportCenter(id))
                    {
                        center.Show();
                        UserControl uc = center.Controls.Find("pnlReport", true).Single().Controls.OfType<UserControl>().SingleOrDefault();
                        Xunit.Assert.True(uc != null, "The options did not open: " + messages);
                        setOptions(uc);
                        ReportBase report = center.ReportCenterReport;
                        if (!report.BuildPrintReport())
                            return null;
                        return PdfText(report.CurrentReport);
                    }
                }
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(listener);
                Directory.SetCurrentDirectory(cwd);
                WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>The strings of the report's PDF; the report must build.</summary>
        public static List<string> Pdf(InstalledFixture fx, int id, Action<Control> setOptions)
        {
            List<string> text = Export(fx, id, setOptions);
            Xunit.Assert.NotNull(text);
            return text;
        }

        /// <summary>The strings of the report exported to PDF, or null when the export fails.</summary>
        public static List<string> PdfText(TxReport.ReportBase.TxReport report)
        {
            string file = Path.Combine(Path.GetTempPath(), "jalrera_report_" + Guid.NewGuid().ToString("N") + ".pdf");
            if (!report.ExportReportToDiskPDF(file))
                return null;
            List<string> text = ReportCenterDesk.PdfText(File.ReadAllBytes(file));
            File.Delete(file);
            return text;
        }

        /// <summary>Runs the step on a workstation whose culture is the one named (dates, decimals).</summary>
        public static T OnWorkstation<T>(string culture, Func<T> run)
        {
            System.Globalization.CultureInfo current = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                return run();
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = current;
            }
        }

        /// <summary>The named control of the report's options.</summary>
        public static T Find<T>(this Control options, string name) where T : Control
        {
            return (T)options.Controls.Find(name, true).Single();
        }
    }
}
