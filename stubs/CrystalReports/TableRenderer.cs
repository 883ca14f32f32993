// Stand-in for the Crystal Reports runtime: the generic layout. With no .rpt layouts, every
// report is drawn as its title, its parameter values and one table per bound DataTable.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal class TextItem
    {
        public float X, Y, Size;
        public string Text;
    }

    internal static class TableRenderer
    {
        #region model

        internal static List<KeyValuePair<string, string>> Parameters(ReportDocument rpt)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (ParameterFieldDefinition p in rpt.DataDefinition.ParameterFields)
                list.Add(new KeyValuePair<string, string>(p.Name, Format(p.CurrentValue)));
            return list;
        }

        /// <summary>The bound tables that have columns, each ordered by the report's sort field.</summary>
        internal static List<DataTable> Tables(ReportDocument rpt)
        {
            List<DataTable> list = new List<DataTable>();
            if (rpt.DataSource == null)
                return list;
            // Only the first sort field is applied, always ascending, and only when it names a
            // column of that table; the real engine applies every sort field in its own direction.
            SortField sort = rpt.DataDefinition.SortFields.Count > 0 ? rpt.DataDefinition.SortFields[0] : null;
            for (int i = 0; i < rpt.DataSource.Tables.Count; i++)
            {
                DataTable t = rpt.DataSource.Tables[i];
                if (t.Columns.Count == 0)
                    continue;
                if (sort != null && sort.Field != null && sort.Field.TableIndex == i && t.Columns.Contains(sort.Field.Name))
                {
                    DataView dv = new DataView(t);
                    dv.Sort = "[" + sort.Field.Name + "]";
                    list.Add(dv.ToTable(t.TableName));
                }
                else
                    list.Add(t);
            }
            return list;
        }

        internal static string Format(object value)
        {
            if (value == null || value is DBNull)
                return "";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        #endregion

        internal static void Write(ReportDocument rpt, ExportFormatType format, Stream output)
        {
            switch (format)
            {
                case ExportFormatType.PortableDocFormat:
                    WritePdf(rpt, output);
                    break;
                case ExportFormatType.Excel:
                case ExportFormatType.ExcelRecord:
                    // Both Excel choices give the same XML Spreadsheet text workbook here, where
                    // the real engine writes a binary Excel file.
                    WriteSpreadsheet(rpt, output);
                    break;
                case ExportFormatType.RichText:
                case ExportFormatType.WordForWindows:
                    // A Word export is the same RTF as RichText in this stub, whereas the real
                    // engine produces a Word document.
                    WriteRtf(rpt, output);
                    break;
                case ExportFormatType.Text:
                case ExportFormatType.TabSeperatedText:
                case ExportFormatType.CharacterSeparatedValues:
                    // Text and tab-separated exports give the same tab-joined lines here; the real
                    // Text export lays the report out as paged plain text.
                    WriteText(rpt, output, format == ExportFormatType.CharacterSeparatedValues ? "," : "\t");
                    break;
                default:
                    // Any other format throws here, although the real engine also exports formats
                    // such as HTML and its own report file.
                    throw new InvalidArgumentException("Export format not supported: " + format, EngineExceptionErrorID.InvalidExportOptions);
            }
        }

        #region pages (PDF and printer)

        /// <summary>Lays the report out on pages of the given size in points (1/72 inch).</summary>
        internal static List<List<TextItem>> Layout(ReportDocument rpt, float width, float height)
        {
            const float margin = 36f, size = 8f, line = 11f;
            List<List<TextItem>> pages = new List<List<TextItem>>();
            List<TextItem> page = null;
            float y = 0;
            Action newPage = () => { page = new List<TextItem>(); pages.Add(page); y = margin; };
            Action<float> need = h => { if (page == null || y + h > height - margin) newPage(); };

            need(line);
            page.Add(new TextItem { X = margin, Y = y, Size = 12f, Text = rpt.Title });
            y += 18f;
            foreach (KeyValuePair<string, string> p in Parameters(rpt))
            {
                need(line);
                page.Add(new TextItem { X = margin, Y = y, Size = size, Text = p.Key + ": " + p.Value });
                y += line;
            }
            foreach (DataTable t in Tables(rpt))
            {
                float colWidth = (width - 2 * margin) / t.Columns.Count;
                int maxChars = Math.Max(1, (int)(colWidth / (size * 0.6f)) - 1);
                List<DataRow> rows = t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                // A table whose names or values do not fit its columns is drawn record by record,
                // each "name: value" flowing along the line, so no value is cut.
                bool grid = t.Columns.Cast<DataColumn>().All(c => c.ColumnName.Length <= maxChars
                    && rows.All(r => Format(r[c]).Length <= maxChars));
                y += line / 2;
                need(2 * line);
                page.Add(new TextItem { X = margin, Y = y, Size = 10f, Text = t.TableName });
                y += line + 2;
                if (grid)
                {
                    Action<IEnumerable<string>> row = cells =>
                    {
                        need(line);
                        int i = 0;
                        foreach (string c in cells)
                            page.Add(new TextItem { X = margin + (i++) * colWidth, Y = y, Size = size, Text = c });
                        y += line;
                    };
                    row(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                    foreach (DataRow r in rows)
                        row(t.Columns.Cast<DataColumn>().Select(c => Format(r[c])));
                }
                else
                {
                    foreach (DataRow r in rows)
                    {
                        need(line);
                        float x = margin;
                        foreach (DataColumn c in t.Columns)
                        {
                            string name = c.ColumnName + ":", value = Format(r[c]);
                            float w = (name.Length + value.Length + 3) * size * 0.6f;
                            if (x > margin && x + w > width - margin)
                            {
                                y += line;
                                need(line);
                                x = margin;
                            }
                            page.Add(new TextItem { X = x, Y = y, Size = size, Text = name });
                            page.Add(new TextItem { X = x + (name.Length + 1) * size * 0.6f, Y = y, Size = size, Text = value });
                            x += w;
                        }
                        y += line * 1.5f;
                    }
                }
            }
            return pages;
        }

        private static bool Landscape(ReportDocument rpt)
        {
            if (rpt.PrintOptions.PaperOrientation == PaperOrientation.Landscape)
                return true;
            // With the default orientation, the paper turns landscape only when some bound table
            // has more than 8 columns; the real engine takes the orientation from the report's
            // design.
            return rpt.PrintOptions.PaperOrientation == PaperOrientation.DefaultPaperOrientation
                && Tables(rpt).Any(t => t.Columns.Count > 8);
        }

        private static void WritePdf(ReportDocument rpt, Stream output)
        {
            float w = 612, h = 792;
            if (Landscape(rpt)) { w = 792; h = 612; }
            List<List<TextItem>> pages = Layout(rpt, w, h);
            Encoding latin = Encoding.GetEncoding(28591);
            List<long> offsets = new List<long>();
            MemoryStream ms = new MemoryStream();
            Action<string> raw = s => { byte[] b = latin.GetBytes(s); ms.Write(b, 0, b.Length); };
            int pageCount = pages.Count;
            // objects: 1 catalog, 2 pages, 3 font, then per page: page object, content stream
            raw("%PDF-1.4\n");
            Action<int, string> obj = (n, body) => { offsets.Add(ms.Position); raw(n + " 0 obj\n" + body + "\nendobj\n"); };
            obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            obj(2, "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pageCount).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + pageCount + " >>");
            obj(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pageCount; i++)
            {
                StringBuilder sb = new StringBuilder();
                foreach (TextItem t in pages[i])
                    sb.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1:0.##} {2:0.##} Td ({3}) Tj ET\n", t.Size, t.X, h - t.Y - t.Size, PdfEscape(t.Text));
                string content = sb.ToString();
                obj(4 + 2 * i, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                obj(5 + 2 * i, "<< /Length " + latin.GetByteCount(content) + " >>\nstream\n" + content + "endstream");
            }
            long xref = ms.Position;
            StringBuilder x = new StringBuilder();
            x.Append("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets)
                x.Append(o.ToString("0000000000") + " 00000 n \n");
            x.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            raw(x.ToString());
            ms.Position = 0;
            ms.CopyTo(output);
        }

        private static string PdfEscape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", " ").Replace("\n", " ");
        }

        internal static void Print(ReportDocument rpt, int nCopies, bool collated, int startPageN, int endPageN)
        {
            PrintDocument doc = new PrintDocument();
            if (!string.IsNullOrEmpty(rpt.PrintOptions.PrinterName))
                doc.PrinterSettings.PrinterName = rpt.PrintOptions.PrinterName;
            if (!doc.PrinterSettings.IsValid)
                throw new InvalidArgumentException("Invalid printer: " + rpt.PrintOptions.PrinterName, EngineExceptionErrorID.InvalidPrintOptions);
            doc.PrinterSettings.Copies = (short)Math.Max(1, nCopies);
            doc.PrinterSettings.Collate = collated;
            doc.DefaultPageSettings.Landscape = Landscape(rpt);
            doc.DocumentName = rpt.Title;
            List<List<TextItem>> pages = null;
            int index = 0, last = 0;
            doc.PrintPage += (s, e) =>
            {
                if (pages == null)
                {
                    // page bounds are in 1/100 inch, the layout in points
                    pages = Layout(rpt, e.PageBounds.Width * 0.72f, e.PageBounds.Height * 0.72f);
                    index = startPageN > 0 ? Math.Min(startPageN, pages.Count) - 1 : 0;
                    last = endPageN > 0 ? Math.Min(endPageN, pages.Count) - 1 : pages.Count - 1;
                }
                e.Graphics.PageUnit = GraphicsUnit.Point;
                foreach (TextItem t in pages[index])
                    using (Font f = new Font(FontFamily.GenericSansSerif, t.Size, GraphicsUnit.Point))
                        e.Graphics.DrawString(t.Text, f, Brushes.Black, t.X, t.Y);
                index++;
                e.HasMorePages = index <= last;
            };
            try
            {
                doc.Print();
            }
            catch (InvalidPrinterException ex)
            {
                throw new InvalidArgumentException(ex.Message, EngineExceptionErrorID.InvalidPrintOptions);
            }
        }

        #endregion

        #region text formats

        private static void WriteSpreadsheet(ReportDocument rpt, Stream output)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            int n = 0;
            foreach (DataTable t in Tables(rpt))
            {
                sb.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(string.IsNullOrEmpty(t.TableName) ? "Sheet" + (n + 1) : t.TableName) + "\"><Table>\n");
                if (n++ == 0)
                    foreach (KeyValuePair<string, string> p in Parameters(rpt))
                        sb.Append(XmlRow(new[] { p.Key, p.Value }));
                sb.Append(XmlRow(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in t.Rows)
                    if (r.RowState != DataRowState.Deleted)
                        sb.Append(XmlRow(t.Columns.Cast<DataColumn>().Select(c => Format(r[c]))));
                sb.Append("</Table></Worksheet>\n");
            }
            if (n == 0)
                sb.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(rpt.Title) + "\"><Table/></Worksheet>\n");
            sb.Append("</Workbook>\n");
            byte[] b = Encoding.UTF8.GetBytes(sb.ToString());
            output.Write(b, 0, b.Length);
        }

        private static string XmlRow(IEnumerable<string> cells)
        {
            return "<Row>" + string.Concat(cells.Select(c => "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(c) + "</Data></Cell>")) + "</Row>\n";
        }

        private static void WriteRtf(ReportDocument rpt, Stream output)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs16\n");
            sb.Append("{\\b\\fs24 " + RtfEscape(rpt.Title) + "}\\par\n");
            foreach (KeyValuePair<string, string> p in Parameters(rpt))
                sb.Append(RtfEscape(p.Key + ": " + p.Value) + "\\par\n");
            foreach (DataTable t in Tables(rpt))
            {
                sb.Append("\\par{\\b " + RtfEscape(t.TableName) + "}\\par\n");
                int width = 10000 / t.Columns.Count;
                Action<IEnumerable<string>> row = cells =>
                {
                    sb.Append("\\trowd");
                    for (int i = 1; i <= t.Columns.Count; i++)
                        sb.Append("\\cellx" + (i * width));
                    foreach (string c in cells)
                        sb.Append("\\intbl " + RtfEscape(c) + "\\cell");
                    sb.Append("\\row\n");
                };
                row(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                foreach (DataRow r in t.Rows)
                    if (r.RowState != DataRowState.Deleted)
                        row(t.Columns.Cast<DataColumn>().Select(c => Format(r[c])));
            }
            sb.Append("}\n");
            byte[] b = Encoding.ASCII.GetBytes(sb.ToString());
            output.Write(b, 0, b.Length);
        }

        private static string RtfEscape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c > 127)
                    sb.Append("\\u" + (int)(short)c + "?");
                else if (c == '\n')
                    sb.Append("\\line ");
                else if (c != '\r')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private static void WriteText(ReportDocument rpt, Stream output, string sep)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(rpt.Title);
            foreach (KeyValuePair<string, string> p in Parameters(rpt))
                sw.WriteLine(p.Key + sep + p.Value);
            foreach (DataTable t in Tables(rpt))
            {
                sw.WriteLine(string.Join(sep, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in t.Rows)
                    if (r.RowState != DataRowState.Deleted)
                        sw.WriteLine(string.Join(sep, t.Columns.Cast<DataColumn>().Select(c => Format(r[c]))));
            }
            byte[] b = Encoding.UTF8.GetBytes(sw.ToString());
            output.Write(b, 0, b.Length);
        }

        #endregion
    }
}
