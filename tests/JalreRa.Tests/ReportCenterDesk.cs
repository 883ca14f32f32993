using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center as the user works it: the start's login (the user's own settings from
    /// [USER]), the host's main window, the Report Center opened at a report's tree entry, and its
    /// Preview, Export PDF and EMail buttons. Messages the program shows go to the trace, which
    /// Messages collects.
    /// </summary>
    internal sealed class ReportCenterDesk : IDisposable
    {
        private readonly string _cwd;
        private readonly IDisposable _login;
        private readonly SynchronizationContext _context;
        private readonly bool _autoInstall;
        private readonly JalreRaHost.frmMain _host;
        private readonly TraceCollector _trace = new TraceCollector();
        public readonly frmReportCenter Center;

        public ReportCenterDesk(InstalledFixture fx, int id)
        {
            _cwd = Directory.GetCurrentDirectory();
            _context = SynchronizationContext.Current;
            _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            Trace.Listeners.Add(_trace);
            _login = fx.Login();
            // The Report Center loads JalreRa.dll from the working folder, as the start runs it.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
            _host = new JalreRaHost.frmMain();
            IntPtr hostWindow = _host.Handle;
            Center = new frmReportCenter(id);
            Center.Show();
        }

        /// <summary>The options control of the selected report.</summary>
        public UserControl Options
        {
            get { return Center.Controls.Find("pnlReport", true).Single().Controls.OfType<UserControl>().SingleOrDefault(); }
        }

        public bool CanPreview
        {
            get { return Field<Button>("btnPreview").Enabled; }
        }

        public List<string> Messages
        {
            get { return _trace.Lines; }
        }

        /// <summary>Preview: the rows the viewer's grids show, each row's cells joined by "|".</summary>
        public List<string> Preview()
        {
            Field<Button>("btnPreview").PerformClick();
            TxReport.ReportBase.ReportViewer viewer = null;
            for (int i = 0; i < 300 && viewer == null; i++)
            {
                viewer = Application.OpenForms.OfType<TxReport.ReportBase.ReportViewer>().FirstOrDefault();
                if (viewer == null)
                    Thread.Sleep(100);
            }
            if (viewer == null)
                return null;
            List<string> rows = new List<string>();
            viewer.Invoke(new Action(() =>
            {
                foreach (DataGridView grid in All(viewer).OfType<DataGridView>())
                    foreach (DataRowView row in (DataView)grid.DataSource)
                        rows.Add(string.Join("|", row.Row.ItemArray.Select(v => Convert.ToString(v).Trim())));
                viewer.Close();
            }));
            foreach (Thread t in User.ReportViewerThreads.ToArray())
                t.Join(10000);
            return rows;
        }

        /// <summary>Export, PDF: the strings drawn on the PDF's pages, or null when none was written.</summary>
        public List<string> ExportPdf()
        {
            string file = Path.Combine(Path.GetTempPath(), "jalrera_desk_" + Guid.NewGuid().ToString("N") + ".pdf");
            Center.ReportCenterReport.ExportFileName = file;
            Field<MenuItem>("menuItemPDF").PerformClick();
            Center.ReportCenterReport.ExportFileName = "";
            if (!File.Exists(file))
                return null;
            List<string> text = PdfText(File.ReadAllBytes(file));
            File.Delete(file);
            return text;
        }

        /// <summary>
        /// EMail: the host's send dialog is answered with the address, and the message the SMTP
        /// stand-in (port of the company's MAILSERVER row) received is returned, or null.
        /// </summary>
        public string Email(SmtpStandIn.SmtpServer smtp, string folder, string to)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<JalreRa.SendEmailDialog.dlgSendEmail>().FirstOrDefault();
                if (dialog == null)
                    return;
                answer.Stop();
                Field<TextBox>(dialog, "txtTo").Text = to;
                Field<Button>(dialog, "btnSend").PerformClick();
            };
            answer.Start();
            Field<Button>("btnEmail").PerformClick();
            answer.Dispose();
            string[] mails = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            return mails.Length == 0 ? null : File.ReadAllText(mails.Last());
        }

        /// <summary>The strings of a PDF attached to a mail (base64 part).</summary>
        public static List<string> AttachedPdfText(string mail)
        {
            Match part = Regex.Match(mail, @"Content-Type: application/pdf.*?\r?\n\r?\n(?<b64>[A-Za-z0-9+/=\r\n]+)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return part.Success ? PdfText(Convert.FromBase64String(part.Groups["b64"].Value)) : null;
        }

        /// <summary>
        /// Exports each report (tree id, its options, the strings its PDF must hold) as the Report
        /// Center runs it; gives the strings not found, each with the report's PDF text.
        /// </summary>
        public static List<string> Missing(InstalledFixture fx, IEnumerable<Tuple<int, Action<Control>, string[]>> reports)
        {
            List<string> missing = new List<string>();
            foreach (var report in reports)
            {
                TraceCollector trace = new TraceCollector();
                Trace.Listeners.Add(trace);
                List<string> text = null;
                try { text = ReportCenterRun.Export(fx, report.Item1, report.Item2); }
                catch (Exception e) { trace.Lines.Add(e.ToString()); }
                finally { Trace.Listeners.Remove(trace); }
                foreach (string expected in report.Item3)
                    if (text == null || !text.Contains(expected))
                        missing.Add(report.Item1 + ": " + expected + " in " + (text == null ? "(none) " + string.Join(" / ", trace.Lines.Where(l => l.Contains(": "))) : string.Join("|", text)));
            }
            return missing;
        }

        /// <summary>As the user ticks every row of the options' lists: the column's boxes of each grid.</summary>
        public static void TickAll(Control options, string column)
        {
            foreach (Control c in All(options))
            {
                object source = c is DataGrid ? ((DataGrid)c).DataSource : c is DataGridView ? ((DataGridView)c).DataSource : null;
                DataTable table = source is DataView ? ((DataView)source).Table : source as DataTable;
                if (table != null && table.Columns.Contains(column))
                    foreach (DataRow row in table.Rows)
                        row[column] = true;
            }
        }

        public static List<string> PdfText(byte[] pdf)
        {
            string text = Encoding.GetEncoding(28591).GetString(pdf);
            return Regex.Matches(text, @"\(((?:\\.|[^\\)])*)\) Tj").Cast<Match>()
                .Select(m => Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")).ToList();
        }

        private T Field<T>(string name)
        {
            return Field<T>(Center, name);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        public void Dispose()
        {
            Center.Dispose();
            _host.Dispose();
            Trace.Listeners.Remove(_trace);
            Directory.SetCurrentDirectory(_cwd);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            SynchronizationContext.SetSynchronizationContext(_context);
            _login.Dispose();
        }

        private sealed class TraceCollector : TraceListener
        {
            public readonly List<string> Lines = new List<string>();
            public override void Write(string message) { }
            public override void WriteLine(string message) { lock (Lines) Lines.Add(message); }
        }
    }
}
