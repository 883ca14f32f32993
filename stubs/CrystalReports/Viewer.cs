// Stand-in for the Crystal Reports runtime (CrystalDecisions.Windows.Forms): a viewer control
// that shows the report's title, parameters and bound tables in grids, with print and export.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(int newZoomFactor) { NewZoomFactor = newZoomFactor; }
        public int NewZoomFactor { get; private set; }
    }

    public delegate void ZoomEventHandler(object source, ZoomEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ExceptionEventHandler(object source, ExceptionEventArgs e);

    public class CrystalReportViewer : UserControl
    {
        private readonly ToolStrip _tools = new ToolStrip();
        private readonly ToolStripButton _print = new ToolStripButton("Print");
        private readonly ToolStripButton _export = new ToolStripButton("Export");
        private readonly ToolStripButton _close = new ToolStripButton("Close");
        private readonly Label _header = new Label();
        private readonly TabControl _tabs = new TabControl();
        private object _source;
        private int _zoom = 100;

        public event ZoomEventHandler ViewZoom;
        public event ExceptionEventHandler HandleException;

        public CrystalReportViewer()
        {
            _tools.Items.AddRange(new ToolStripItem[] { _close, _print, _export });
            _print.Click += (s, e) => PrintReport();
            _export.Click += (s, e) => ExportReport();
            _close.Click += (s, e) => { Form f = FindForm(); if (f != null) f.Close(); };
            _header.Dock = DockStyle.Top;
            _header.AutoSize = true;
            _header.Padding = new Padding(4);
            _tabs.Dock = DockStyle.Fill;
            _tools.Dock = DockStyle.Top;
            // the host form's layout has no size for the viewer, so it fills its parent
            Dock = DockStyle.Fill;
            Controls.Add(_tabs);
            Controls.Add(_header);
            Controls.Add(_tools);
        }

        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get { return _close.Visible; } set { _close.Visible = value; } }
        public bool ShowPrintButton { get { return _print.Visible; } set { _print.Visible = value; } }
        public bool ShowExportButton { get { return _export.Visible; } set { _export.Visible = value; } }
        /// <summary>
        /// These flags are only stored and change no toolbar button or panel, unlike the real
        /// viewer, which shows or hides the matching buttons and tool panel by them.
        /// </summary>
        public bool ShowRefreshButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowPageNavigateButtons { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool ShowZoomButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return _source; }
            // Only a ReportDocument is displayed; any other source, such as a report file path,
            // leaves the view empty here, while the real viewer loads a report from a path.
            set { _source = value; Bind(); }
        }

        private ReportDocument Report { get { return _source as ReportDocument; } }

        private void Bind()
        {
            _tabs.TabPages.Clear();
            ReportDocument rpt = Report;
            if (rpt == null)
            {
                _header.Text = "";
                return;
            }
            List<string> lines = new List<string> { rpt.Title };
            foreach (KeyValuePair<string, string> p in TableRenderer.Parameters(rpt))
                lines.Add(p.Key + ": " + p.Value);
            _header.Text = string.Join(Environment.NewLine, lines);
            foreach (DataTable t in TableRenderer.Tables(rpt))
            {
                TabPage page = new TabPage(t.TableName);
                // Every row of the table, as the report reads it: its DefaultView may keep a filter the report set.
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = new DataView(t) };
                page.Controls.Add(grid);
                _tabs.TabPages.Add(page);
            }
            ApplyZoom();
        }

        private void Raise(Exception ex)
        {
            ExceptionEventArgs args = new ExceptionEventArgs(ex);
            if (HandleException != null)
                HandleException(this, args);
            if (!args.Handled)
                MessageBox.Show(ex.Message);
        }

        public void PrintReport()
        {
            if (Report == null)
                return;
            try
            {
                using (PrintDialog dlg = new PrintDialog { UseEXDialog = true })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    Report.PrintOptions.PrinterName = dlg.PrinterSettings.PrinterName;
                    Report.PrintToPrinter(dlg.PrinterSettings.Copies, dlg.PrinterSettings.Collate, 0, 0);
                }
            }
            catch (Exception ex)
            {
                Raise(ex);
            }
        }

        public void ExportReport()
        {
            if (Report == null)
                return;
            try
            {
                // The dialog offers four formats, fewer than the real viewer's export dialog.
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf|Excel (*.xls)|*.xls|Rich Text (*.rtf)|*.rtf|Word (*.doc)|*.doc", FileName = Report.Title })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    ExportFormatType[] formats = { ExportFormatType.PortableDocFormat, ExportFormatType.Excel, ExportFormatType.RichText, ExportFormatType.WordForWindows };
                    using (Stream s = Report.ExportToStream(formats[dlg.FilterIndex - 1]))
                    using (FileStream fs = File.Create(dlg.FileName))
                        s.CopyTo(fs);
                }
            }
            catch (Exception ex)
            {
                Raise(ex);
            }
        }

        /// <summary>
        /// Pages here are the tabs, one per bound table, so the page navigation methods switch
        /// tables rather than report pages.
        /// </summary>
        private void ShowPage(int index)
        {
            if (_tabs.TabPages.Count > 0)
                _tabs.SelectedIndex = Math.Max(0, Math.Min(index, _tabs.TabPages.Count - 1));
        }

        public void ShowFirstPage() { ShowPage(0); }
        public void ShowLastPage() { ShowPage(_tabs.TabPages.Count - 1); }
        public void ShowNextPage() { ShowPage(_tabs.SelectedIndex + 1); }
        public void ShowPreviousPage() { ShowPage(_tabs.SelectedIndex - 1); }

        /// <summary>1 = page width, 2 = whole page (both shown at 100%), otherwise a percentage.</summary>
        public void Zoom(int zoomLevel)
        {
            int z = zoomLevel <= 2 ? 100 : zoomLevel;
            if (z == _zoom)
                return;
            _zoom = z;
            ApplyZoom();
            if (ViewZoom != null)
                ViewZoom(this, new ZoomEventArgs(zoomLevel));
        }

        private void ApplyZoom()
        {
            float size = 8.25f * _zoom / 100f;
            foreach (TabPage p in _tabs.TabPages)
                foreach (Control c in p.Controls)
                    c.Font = new Font(Font.FontFamily, size);
        }
    }
}
