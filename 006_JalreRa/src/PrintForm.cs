/*
 * Prints either a Windows Forms window or the nodes of a tree view by redrawing each control with
 * GDI+ calls. A caller builds a PrintForm in form mode or data mode, can add extra labels and
 * excluded colours, then calls Print or printData. Those methods hook the PrintDocument's
 * BeginPrint and PrintPage events and then either print at once or show a preview. Each PrintPage
 * call recomputes the page grid, clips to the margins, and then either walks the control tree
 * through the type-specific Draw methods or lists tree nodes. The page index and the node where
 * the last page stopped carry over between calls. PrintPreviewDialogSelectPrinter swaps the
 * preview's print button for one that opens a printer dialog first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace JalreRa
{
    /// <summary>
    /// Keeps one PrintDocument for its whole lifetime, so page settings made through the properties
    /// apply to every later print. Only the Control constructor turns data mode on, and nothing
    /// turns it off again.
    /// </summary>
    public class PrintForm
    {
        #region Private Fields...
        /// <summary>
        /// The form whose controls are drawn. DrawLabel, DrawGroupBox and the short AddExtraLabel
        /// overload read its colours or font, so it must be set before those run in form mode.
        /// </summary>
        private Form _frm;
        /// <summary>
        /// Zero-based index of the page PrintPage is producing. BeginPrint sets it to zero, and
        /// PrintPage uses it to pick this page's slot in the offsets array and then increments it.
        /// </summary>
        private int _iCurrentPageIndex;
        private bool _showPreview;
        private bool _printFormBorder;
        /// <summary>
        /// On by default, so FixedSingle labels get a rectangle unless the caller turns this off.
        /// </summary>
        private bool _drawLabelBorders = true;
        /// <summary>
        /// Labels made by AddExtraLabel that belong to no form. Form mode draws them after the
        /// form's controls, and data mode draws them on every page, each placed by its own Left and
        /// Top.
        /// </summary>
        private ArrayList _extraLabels;
        private PrintDocument pd;
        /// <summary>
        /// In data mode, the tree node that did not fit on the previous page. While it is set,
        /// DrawNode skips nodes until it reaches this one, which then heads the new page. The value
        /// persists between PrintPage calls.
        /// </summary>
        private TreeNode _lastNode;

        /// <summary>
        /// Set only by the Control constructor; it makes PrintPage and GeneratePrintingOffsets use
        /// the tree-listing path instead of the form drawing path.
        /// </summary>
        private bool _printData;
        private Control _dataControl;
        /// <summary>
        /// Label background colours that DrawLabel leaves unfilled even when they differ from the
        /// form's colour.
        /// </summary>
        private List<Color> excludedColours;
        #endregion

        #region Public Properties...
        public bool ShowPreview
        {
            get { return _showPreview; }
            set { _showPreview = value; }
        }
        /// <summary>
        /// Orientation and margins live directly in the PrintDocument's default page settings, with
        /// margins in hundredths of an inch. They therefore shape e.MarginBounds, and through it
        /// the page grid of every later print.
        /// </summary>
        public bool Landscape
        {
            get { return pd.DefaultPageSettings.Landscape; }
            set { pd.DefaultPageSettings.Landscape = value; }
        }

        public int LeftMargin
        {
            get { return pd.DefaultPageSettings.Margins.Left; }
            set { pd.DefaultPageSettings.Margins.Left = value; }
        }

        public int RightMargin
        {
            get { return pd.DefaultPageSettings.Margins.Right; }
            set { pd.DefaultPageSettings.Margins.Right = value; }
        }

        public int TopMargin
        {
            get { return pd.DefaultPageSettings.Margins.Top; }
            set { pd.DefaultPageSettings.Margins.Top = value; }
        }

        public int BottomMargin
        {
            get { return pd.DefaultPageSettings.Margins.Bottom; }
            set { pd.DefaultPageSettings.Margins.Bottom = value; }
        }

        public bool PrintFormBorder
        {
            get { return _printFormBorder; }
            set { _printFormBorder = value; }
        }

        public bool DrawLabelBorders
        {
            get { return _drawLabelBorders; }
            set { _drawLabelBorders = value; }
        }

        public List<Color> ExcludedColours
        {
            get { return excludedColours; }
            set { excludedColours = value; }
        }
        #endregion

        #region Constructor...
        /// <summary>
        /// Leaves _frm null, so Print() returns at once until a form is supplied through
        /// Print(Form).
        /// </summary>
        public PrintForm()
        {
            pd = new PrintDocument();
            _extraLabels = new ArrayList();
            excludedColours = new List<Color>();
        }

        public PrintForm(Form frm)
        {
            pd = new PrintDocument();
            _frm = frm;
            _extraLabels = new ArrayList();
            excludedColours = new List<Color>();
        }

        /// <summary>
        /// Data mode: pages list the nodes of this control if it is a TreeView; otherwise only
        /// extra labels and the page header are drawn.
        /// </summary>
        public PrintForm(Control dataControl)
        {
            _printData = true;
            pd = new PrintDocument();
            _extraLabels = new ArrayList();
            _dataControl = dataControl;
            excludedColours = new List<Color>();
        }
        #endregion

        #region Public Method...
        public void Print()
        {
            // Uses the stored form; when it is null, Print(Form) returns without printing.
            Print(_frm);
        }
        public void Print(Form frm)
        {
            if (frm == null) return;
            // Replaces the stored form, so a later Print() call prints this one.
            _frm = frm;
            // Handlers are removed before being added again, so repeated calls on one instance
            // never attach a handler twice. Removing a handler that is not attached does nothing.
            pd.BeginPrint -= new PrintEventHandler(this.PrintDocument_BeginPrint);
            pd.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            pd.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            // In preview, the dialog renders the document itself and its own button prints it, so
            // pd.Print is skipped.
            if (_showPreview)
            {
                PrintPreviewDialogSelectPrinter dlg = new PrintPreviewDialogSelectPrinter();
                dlg.Document = pd;
                dlg.ShowDialog();
                return;
            }
            pd.Print();
        }
        public void printData(Control containingControl)
        {
            // Uses the same event wiring as Print(Form), but previews with the standard
            // PrintPreviewDialog. What gets drawn comes from _dataControl, set by the constructor.
            pd.BeginPrint -= new PrintEventHandler(this.PrintDocument_BeginPrint);
            pd.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            pd.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            if (_showPreview)
            {
                PrintPreviewDialog dlg = new PrintPreviewDialog();
                dlg.Document = pd;
                dlg.ShowDialog();
                return;
            }
            pd.Print();
        }
        public void AddExtraLabel(Point pt, Size size, String text, Font font, ContentAlignment alignment)
        {
            // The label is never added to a form; it only holds the position, size, text and style
            // that DrawLabel reads later.
            Label lbl = new Label();
            lbl.Size = size;
            lbl.Location = pt;
            lbl.Font = font;
            lbl.Text = text;

            // Without a form the label keeps the Label default background. DrawLabel fills no
            // background at all when _frm is null.
            if (_frm != null)
                lbl.BackColor = _frm.BackColor;

            lbl.TextAlign = alignment;
            _extraLabels.Add(lbl);
        }
        public void AddExtraLabel(Point pt, Size size, String text, ContentAlignment alignment)
        {
            // Reads _frm.Font, so a form must already be set through the Form constructor or an
            // earlier Print(Form).
            AddExtraLabel(pt, size, text, _frm.Font, alignment);
        }
        public void ExcludeColor(Color colour)
        {
            // The ExcludedColours setter can store null, so the list is recreated before adding.
            if (excludedColours == null)
            {
                excludedColours = new List<Color>();
            }
            excludedColours.Add(colour);
        }
        #endregion

        #region Private methods...
        //Method to generate a coordinate for each page
        private Point[] GeneratePrintingOffsets(Rectangle rMargins)
        {
            int iHPageCount;
            int iVPageCount;

            // Data mode always uses a single column of pages. For a TreeView the row count is
            // ceil(all nodes including descendants / rows per page); for example, 120 nodes at 49
            // per page gives 3 pages.
            if (_printData)
            {
                iHPageCount = 1;
                if (_dataControl is TreeView)
                {
                    TreeView tv = (TreeView)_dataControl;
                    iVPageCount = (int)Math.Ceiling((double)tv.GetNodeCount(true) / (double)RecordsPerPage(rMargins));
                }
                else
                {
                    iVPageCount = 1;
                }
            }
            else
            {
                // Form mode tiles the form into margin-sized slices. A 1000×700 form on a 650×900
                // margin area gives ceil(1000/650)=2 columns and ceil(700/900)=1 row, so 2 pages.
                iHPageCount = (int)Math.Ceiling((double)_frm.Width / (double)rMargins.Width);
                iVPageCount = (int)Math.Ceiling((double)_frm.Height / (double)rMargins.Height);
            }

            // Offsets are stored row by row, i * columns + j, so pages print left to right and
            // then downward. The example above yields (0,0) and (650,0).
            Point[] pages = new Point[iHPageCount * iVPageCount];

            for (int i = 0; i < iVPageCount; i++)
            {
                for (int j = 0; j < iHPageCount; j++)
                {
                    pages[i * iHPageCount + j] = new Point(j * rMargins.Width, i * rMargins.Height);
                }
            }
            return pages;
        }

        private int RecordsPerPage(Rectangle rMargins)
        {
            // Returns the first row index whose bottom edge, shifted by TopMargin plus the 65-unit
            // header band, passes the margin height. With font height 15, TopMargin 100 and height
            // 900, row 48 ends at 900 and row 49 at 915, so the result is 49. DrawNode uses the
            // same formula to break pages, so the two must stay in step.
            int nodeCount = ((TreeView)_dataControl).GetNodeCount(true);
            for (int i = 0; i < nodeCount; i++)
            {
                if ((i * ((TreeView)_dataControl).Font.Height) + ((TreeView)_dataControl).Font.Height + TopMargin + 65 > rMargins.Height)
                {
                    return i;
                }
            }
            return nodeCount;
        }

        private void DrawForm(Graphics g, Point ptOffset)
        {
            // With the border option on, the window caption is drawn on top of the page and the
            // client area is pushed down below it.
            int captionHeight = 0;
            Rectangle formBounds = new Rectangle();
            if (PrintFormBorder)
            {
                // The caption bar is the caption text height plus 2 units, spanning the full form
                // width.
                SizeF size = g.MeasureString(_frm.Text, _frm.Font);
                captionHeight = (int)size.Height;

                formBounds = new Rectangle(ptOffset.X, ptOffset.Y,
                                            _frm.Width, captionHeight + 2);
                // Moves the origin below the caption bar, so controls and labels draw in the
                // client area. The caption code further down subtracts this height again to reach
                // the bar.
                ptOffset.Offset(0, formBounds.Height);

                // The form background is filled only when the border is printed. Otherwise the
                // paper colour stands in for it, which is why labels and group boxes skip fills
                // that match the form's colour.
                g.FillRectangle(new SolidBrush(_frm.BackColor), ptOffset.X, ptOffset.Y, _frm.Width, _frm.Height);
            }
            DrawControl(_frm, ptOffset, g);

            // Extra labels are drawn after the controls, so they appear on top of them at their
            // own coordinates relative to the client origin.
            foreach (Label lbl in _extraLabels)
            {
                Point p = new Point(lbl.Left, lbl.Top);
                p.Offset(ptOffset.X, ptOffset.Y);
                DrawLabel(lbl, p, g);
            }

            // The caption is painted last, over anything that spilled into the bar area.
            if (PrintFormBorder)
            {
                Bitmap b = Bitmap.FromHicon(_frm.Icon.Handle);
                g.FillRectangle(new SolidBrush(SystemColors.ActiveCaption), formBounds);
                // The icon is scaled to a square the height of the bar, and the caption text
                // starts just to its right, centred vertically in the bar.
                g.DrawImage(b, formBounds.X, formBounds.Y, formBounds.Height, formBounds.Height);
                g.DrawString(_frm.Text, _frm.Font, new SolidBrush(SystemColors.ActiveCaptionText), formBounds.X + formBounds.Height, formBounds.Y + formBounds.Height / 2 - g.MeasureString(_frm.Text, _frm.Font).Height / 2);

                Size bitmapSize = new Size(16, 14);

                // The caption buttons are 16×14 and stacked from the right edge. Close sits at
                // width−16, maximize or restore at width−33, and minimize at width−47. The Y value
                // subtracts the bar height because ptOffset was moved below the bar.
                ControlPaint.DrawCaptionButton(g, ptOffset.X + _frm.Width - bitmapSize.Width, ptOffset.Y + formBounds.Height / 2 - bitmapSize.Height / 2 - formBounds.Height, bitmapSize.Width, bitmapSize.Height, CaptionButton.Close, ButtonState.Normal);
                ControlPaint.DrawCaptionButton(g, ptOffset.X + _frm.Width - bitmapSize.Width * 2 - 1, ptOffset.Y + formBounds.Height / 2 - bitmapSize.Height / 2 - formBounds.Height, bitmapSize.Width, bitmapSize.Height, _frm.WindowState == FormWindowState.Maximized ? CaptionButton.Restore : CaptionButton.Maximize, ButtonState.Normal);
                ControlPaint.DrawCaptionButton(g, ptOffset.X + _frm.Width - (bitmapSize.Width * 3 - 1), ptOffset.Y + formBounds.Height / 2 - bitmapSize.Height / 2 - formBounds.Height, bitmapSize.Width, bitmapSize.Height, CaptionButton.Minimize, ButtonState.Normal);

                // The outline starts at the top of the caption bar and covers the bar plus the
                // full form height.
                g.DrawRectangle(Pens.Black, ptOffset.X, ptOffset.Y - formBounds.Height, _frm.Width, _frm.Height + formBounds.Height);
            }
        }

        /// <summary>
        /// Walks the control tree depth-first. Each child is placed at its parent's printed
        /// position plus its own Left and Top, so nested controls land correctly inside group boxes
        /// and panels.
        /// </summary>
        private void DrawControl(Control ctl, Point ptOffset, Graphics g)
        {
            foreach (Control child in ctl.Controls)
            {
                // Hidden or disabled controls are skipped together with all their children.
                if (child.Visible && child.Enabled)
                {
                    Point p = new Point(child.Left, child.Top);
               
                    p.Offset(ptOffset.X, ptOffset.Y);

                    // Only these types get a drawing of their own. Any other control is not drawn
                    // itself, but its children are still visited.
                    if (child is GroupBox)
                    {
                        DrawGroupBox((GroupBox)child, p, g);
                    }
                    else if (child is Button)
                    {
                        DrawButton((Button)child, p, g);
                    }
                    else if (child is TextBox)
                    {
                        DrawTextBox((TextBox)child, p, g);
                    }
                    else if (child is CheckBox)
                    {
                        DrawCheckBox((CheckBox)child, p, g);
                    }
                    else if (child is Label)
                    {
                        DrawLabel((Label)child, p, g);
                    }
                    else if (child is TxInterface.ComboBox)
                    {
                        DrawComboBox((TxInterface.ComboBox)child, p, g);
                    }
                    else if (child is RadioButton)
                    {
                        DrawRadioButton((RadioButton)child, p, g);
                    }
                    // Recurses into every visited child, including those drawn above, so a group
                    // box's contents draw after its frame.
                    DrawControl(child, p, g);
                }

            }
        }

        /// <summary>
        /// Draws a group box frame with a gap in the top edge where the caption text sits.
        /// </summary>
        private void DrawGroupBox(GroupBox grp, Point p, Graphics g)
        {
            // The fill is skipped when the colour matches the form's and no form background was
            // painted, leaving white paper instead.
            if (grp.BackColor != _frm.BackColor || PrintFormBorder)
                g.FillRectangle(new SolidBrush(grp.BackColor), p.X, p.Y, grp.Width, grp.Height);

            //Get text size
            SizeF size = g.MeasureString(grp.Text, grp.Font);
            int h = (int)size.Height;
            // The six points trace a path from just right of the left corner at half the text
            // height, down the left side, across the bottom, up the right side, and back along the
            // top to 12 units past the text's end. That leaves the gap for the caption.
            Point[] pts = new Point[6];
            pts[0].X = p.X + 10;
            pts[0].Y = p.Y + h / 2;
            pts[1].X = p.X;
            pts[1].Y = p.Y + h / 2;
            pts[2].X = p.X;
            pts[2].Y = p.Y + grp.Height;
            pts[3].X = p.X + grp.Width;
            pts[3].Y = p.Y + grp.Height;
            pts[4].X = p.X + grp.Width;
            pts[4].Y = p.Y + h / 2;
            pts[5].X = p.X + (int)g.MeasureString(grp.Text, grp.Font).Width + 10 + 2;
            if (pts[5].X < p.X)
                pts[5].X = p.X;
            pts[5].Y = p.Y + h / 2;

            g.DrawLines(new Pen(new SolidBrush(grp.ForeColor), 1), pts);
            g.DrawString(grp.Text, grp.Font, new SolidBrush(grp.ForeColor), p.X + 10 + 2, p.Y, new StringFormat());
        }

        private void DrawTextBox(TextBox txt, Point p, Graphics g)
        {
            int iBorder = 2;
            // Draws a 2-unit inset border in the system control colour, then fills the inside,
            // leaving the border visible.
            ControlPaint.DrawBorder(g, new Rectangle(p.X, p.Y, txt.Width, txt.Height), SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset);

            g.FillRectangle(new SolidBrush(txt.BackColor), p.X + iBorder, p.Y + iBorder, txt.Width - 4, txt.Height - 5);
            // Only one line is drawn, starting at the border and centred vertically by the
            // measured text height.
            g.DrawString(txt.Text, txt.Font, new SolidBrush(txt.ForeColor), p.X + iBorder, p.Y + txt.Height / 2 - g.MeasureString(txt.Text, txt.Font).Height / 2);
        }

        private void DrawComboBox(TxInterface.ComboBox cbo, Point p, Graphics g)
        {
            int iBorder = 2;
            ControlPaint.DrawBorder(g, new Rectangle(p.X, p.Y, cbo.Width, cbo.Height), SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset, SystemColors.Control, iBorder, ButtonBorderStyle.Inset);

            g.FillRectangle(new SolidBrush(cbo.BackColor), p.X + iBorder, p.Y + iBorder, cbo.Width - 4, cbo.Height - 4);
            g.DrawString(cbo.Text, cbo.Font, new SolidBrush(cbo.ForeColor), p.X + iBorder, p.Y + cbo.Height / 2 - g.MeasureString(cbo.Text, cbo.Font).Height / 2);
            // A 16×17 drop-down arrow is placed inside the right border and centred vertically on
            // the box.
            ControlPaint.DrawComboButton(g, p.X + cbo.Width - 16 - iBorder, p.Y + cbo.Height / 2 - 8, 16, 17, ButtonState.Normal);
        }

        private void DrawLabel(Label lbl, Point p, Graphics g)
        {
            // Draw the background colour only if it is different to that of the form
            if (_frm != null)
            {
                // A background is filled only when a form is known, the colour differs from the
                // form's or the border option painted a form background, and the colour is not
                // excluded.
                if (lbl.BackColor != _frm.BackColor || PrintFormBorder)
                {
                    if (!ExcludedColours.Contains(lbl.BackColor))
                        g.FillRectangle(new SolidBrush(lbl.BackColor), p.X + 1, p.Y + 1, lbl.ClientRectangle.Width, lbl.ClientRectangle.Height);
                }
            }

            // The border needs both the class option and the label's own FixedSingle style.
            if (_drawLabelBorders && lbl.BorderStyle == BorderStyle.FixedSingle)
            {
                Color clr = lbl.ForeColor;
                // White text gets a black border so the outline shows on white paper.
                if (lbl.ForeColor == Color.White)
                    clr = Color.Black;
                g.DrawRectangle(new Pen(clr), p.X, p.Y, lbl.Width, lbl.Height);
            }

            if (lbl.Image != null)
            {
                // The image is stretched to the client area, not drawn at its own size or
                // alignment.
                g.DrawImage(lbl.Image, new Rectangle(p.X + 1, p.Y + 1, lbl.ClientRectangle.Width, lbl.ClientRectangle.Height));
            }

            // Alignment only decides the horizontal position: centre variants centre the text,
            // left variants start at the left edge, and all others are right-aligned. Text is
            // always centred vertically, whatever its Top or Bottom setting.
            if (lbl.TextAlign == ContentAlignment.MiddleCenter || lbl.TextAlign == ContentAlignment.BottomCenter || lbl.TextAlign == ContentAlignment.TopCenter)
            {
                g.DrawString(lbl.Text, lbl.Font, new SolidBrush(lbl.ForeColor), p.X + lbl.Width / 2 - g.MeasureString(lbl.Text, lbl.Font).Width / 2, p.Y + lbl.Height / 2 - g.MeasureString(lbl.Text, lbl.Font).Height / 2);
            }
            else if (lbl.TextAlign == ContentAlignment.MiddleLeft || lbl.TextAlign == ContentAlignment.TopLeft || lbl.TextAlign == ContentAlignment.BottomLeft)
            {
                g.DrawString(lbl.Text, lbl.Font, new SolidBrush(lbl.ForeColor), p.X, p.Y + (lbl.Height / 2 - g.MeasureString(lbl.Text, lbl.Font).Height / 2));

            }
            else
            {
                // The right-aligned case puts the text's measured end on the label's right edge.
                g.DrawString(lbl.Text, lbl.Font, new SolidBrush(lbl.ForeColor), p.X + (lbl.Width - g.MeasureString(lbl.Text, lbl.Font).Width), p.Y + (lbl.Height / 2 - g.MeasureString(lbl.Text, lbl.Font).Height / 2));

            }
        }

        private void DrawButton(Button btn, Point p, Graphics g)
        {
            // Always draws the button in its normal, unpressed state, with the text centred both
            // ways.
            ControlPaint.DrawButton(g, p.X, p.Y, btn.Width, btn.Height, ButtonState.Normal);
            g.DrawString(btn.Text, btn.Font, new SolidBrush(btn.ForeColor), p.X + btn.Width / 2 - g.MeasureString(btn.Text, btn.Font).Width / 2, p.Y + btn.Height / 2 - g.MeasureString(btn.Text, btn.Font).Height / 2);
        }

        private void DrawCheckBox(CheckBox chk, Point p, Graphics g)
        {
            // The 13×13 box is centred vertically on the control's height, and the text starts 1
            // unit to its right.
            Rectangle box = new Rectangle(p.X, p.Y, 13, 13);
            ControlPaint.DrawCheckBox(g, p.X, p.Y + chk.Height / 2 - box.Height / 2, box.Width, box.Height, chk.Checked ? ButtonState.Checked : ButtonState.Normal);
            g.DrawString(chk.Text, chk.Font, new SolidBrush(chk.ForeColor), box.Right + 1, p.Y + chk.Height / 2 - g.MeasureString(chk.Text, chk.Font).Height / 2);

        }

        private void DrawRadioButton(RadioButton rdo, Point p, Graphics g)
        {
            // Same layout as the check box, but with a 12×12 glyph.
            Rectangle box = new Rectangle(p.X, p.Y, 12, 12);
            ControlPaint.DrawRadioButton(g, p.X, p.Y + rdo.Height / 2 - box.Height / 2, box.Width, box.Height, rdo.Checked ? ButtonState.Checked : ButtonState.Normal);
            g.DrawString(rdo.Text, rdo.Font, new SolidBrush(rdo.ForeColor), box.Right + 1, p.Y + rdo.Height / 2 - g.MeasureString(rdo.Text, rdo.Font).Height / 2);

        }

        private void DrawData(Graphics g, Point ptOffset, int pages, Rectangle rPageMargins)
        {
            // Extra labels are placed from the page margins instead of the page offset, so every
            // page repeats them at the same spot.
            foreach (Label lbl in _extraLabels)
            {
                Point p = new Point(lbl.Left, lbl.Top);
                p.Offset(LeftMargin, TopMargin);
                DrawLabel(lbl, p, g);
            }

            Font FontBold = new Font(_dataControl.Font, FontStyle.Bold);
            // Writes "Page n of m" in bold, ending at the margin-area width measured from the
            // page's left edge and sitting at the top margin. The value n is the zero-based index
            // plus one.
            g.DrawString("Page " + Convert.ToString(_iCurrentPageIndex + 1) + " of " + pages.ToString(), FontBold, Brushes.Black, new Point(Convert.ToInt32(rPageMargins.Width - (g.MeasureString("Page " + Convert.ToString(_iCurrentPageIndex + 1) + " of " + pages.ToString(), FontBold).Width)), TopMargin));
      
            // Draw the data. Recursive function that iterates through all nodes in nodes...
            int iRecordNumber = 0;

            // The record counter restarts at 0 on every page, and DrawNode walks the whole tree
            // each time, using _lastNode to skip rows already printed.
            if (_dataControl != null)
            {
                if (_dataControl is TreeView)
                {
                    DrawNode(((TreeView)_dataControl).Nodes, ref iRecordNumber, ptOffset, g);
                }

            }
        }

        private void DrawNode(TreeNodeCollection nodes, ref int recordNumber, Point ptOffset, Graphics g)
        {
            foreach (TreeNode curNode in nodes)
            {
                // Each depth level indents by 35 units, and each printed row moves down one font
                // height. The 65-unit band under the top margin leaves room for the header.
                Point p = new Point(curNode.Level * 35, recordNumber * ((TreeView)_dataControl).Font.Height);
                p.Offset(LeftMargin, TopMargin + 65);

                SolidBrush s;

                // An unset ForeColor is Color.Empty, whose Name is "0", so nodes without their own
                // colour print in black.
                if (curNode.ForeColor.Name != "0")
                {
                    s = new SolidBrush(curNode.ForeColor);
                }
                else
                {
                    s = new SolidBrush(Color.Black);
                }
                ImageList il = ((TreeView)_dataControl).ImageList;
                // The node's selected-state image is used only if its index is valid for the
                // tree's ImageList. The text is then shifted right by the image width plus 3.
                Image img = (il != null && curNode.SelectedImageIndex >= 0 && curNode.SelectedImageIndex < il.Images.Count) ? il.Images[curNode.SelectedImageIndex] : null;
                int w = img != null ? img.Width : 0;

                // The first row that would cross the clip height becomes the stop point, and this
                // level returns. Outer levels keep looping, but with _lastNode set they draw
                // nothing and do not advance the counter. On the next page, rows before the stop
                // node are skipped the same way.
                if (p.Y + ((TreeView)_dataControl).Font.Height > g.ClipBounds.Height && _lastNode == null)
                {
                    _lastNode = curNode;
                    return;
                }
                else if (curNode == _lastNode)
                {
                    // Reaching the stop node on a new page clears it, so this node is drawn at row
                    // 0 and normal drawing resumes.
                    _lastNode = null;
                }

                if (_lastNode == null)
                {
                    if (img != null)
                        g.DrawImage(img, new Point(p.X, p.Y));
                    g.DrawString(curNode.Text, ((TreeView)_dataControl).Font, s, new PointF(p.X + w + 3, p.Y), new StringFormat(StringFormatFlags.LineLimit));
                    recordNumber++;
                }
                // Children are visited even while rows are being skipped, so the search for the
                // stop node covers the whole tree.
                if (curNode.Nodes.Count > 0)
                {
                    DrawNode(curNode.Nodes, ref recordNumber, ptOffset, g);
                }
            }
        }
        #endregion

        #region Events...
        #region PrintDocument_BeginPrint...
        private void PrintDocument_BeginPrint(Object sender, PrintEventArgs e)
        {
            // Runs at the start of every print job, including each preview render and the print
            // that follows it, so each pass starts again from page one.
            _iCurrentPageIndex = 0;
        }
        #endregion
        #region PrintDocument_PrintPage...
        private void PrintDocument_PrintPage(Object sender, PrintPageEventArgs e)
        {
            Rectangle r = e.MarginBounds;          
            // The margin rectangle bounds what is drawn on this page and sets the slice size for
            // the page grid.
            Rectangle rPageMargins = new Rectangle(r.Location, e.MarginBounds.Size);

            // The grid is recomputed on every page from the current margins, and its length is the
            // total page count.
            Point[] ptOffsetArr = GeneratePrintingOffsets(rPageMargins);
            
            // Clipping to the margins stops neighbouring slices of the form from spilling into the
            // margins.
            e.Graphics.SetClip(rPageMargins);
            // Moves this page's slice to the margin corner. With a left and top margin of 100 and
            // slice (650,0), the offset is (−550,100), so form x=700 prints at x=150.
            Point ptOffset = new Point(-ptOffsetArr[_iCurrentPageIndex].X, -ptOffsetArr[_iCurrentPageIndex].Y);
            ptOffset.Offset(rPageMargins.X, rPageMargins.Y);

            if (!_printData)
                DrawForm(e.Graphics, ptOffset);
            else
                DrawData(e.Graphics, ptOffset, ptOffsetArr.Length, rPageMargins);

            // The flag is set before the index advances. With 2 pages, index 0 reports more pages,
            // index 1 reports none, and the job ends.
            e.HasMorePages = _iCurrentPageIndex < ptOffsetArr.Length - 1;
            ++_iCurrentPageIndex;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// A print preview dialog whose print button opens a printer selection dialog before printing.
    /// </summary>
    public class PrintPreviewDialogSelectPrinter : PrintPreviewDialog
    {
        private ToolStripButton myPrintButton;

        public PrintPreviewDialogSelectPrinter()
        {
            // The toolbar and print button are private fields of PrintPreviewDialog, so they are
            // found by name through reflection.
            Type myType = typeof(PrintPreviewDialog);

            // Use Reflection to get access to the private toolbar strip
            System.Reflection.FieldInfo fieldInfo = myType.GetField("toolStrip1",
                                                    System.Reflection.BindingFlags.Instance |
                                                    System.Reflection.BindingFlags.NonPublic);

            System.Reflection.FieldInfo fieldInfo2 = myType.GetField("printToolStripButton",
                                                    System.Reflection.BindingFlags.Instance |
                                                    System.Reflection.BindingFlags.NonPublic);

            // The GetValue calls run in the constructor, after the base constructor has created
            // these controls.
            ToolStrip toolStrip = (ToolStrip)fieldInfo.GetValue(this);
            ToolStripButton printButton = (ToolStripButton)fieldInfo2.GetValue(this);

            // Hide it
            printButton.Visible = false;

            // Create a new button with the same display and tooltip
            myPrintButton = new ToolStripButton();
            myPrintButton.ToolTipText = printButton.ToolTipText;
            // Image index 0 refers to the toolbar's own image list.
            myPrintButton.ImageIndex = 0;

            // The existing items are copied out first, because Clear empties the collection they
            // are read from.
            ToolStripItem[] oldButtons = new ToolStripItem[toolStrip.Items.Count];
            for (int i = 0; i < oldButtons.Length; i++)
            {
                oldButtons[i] = toolStrip.Items[i];
            }

            // Rebuilding the toolbar puts the new button in front of all the original items,
            // including the hidden one.
            toolStrip.Items.Clear();
            // Add in this new button at the top of the toolbar
            toolStrip.Items.Add(myPrintButton);
            for (int i = 0; i < oldButtons.Length; i++)
            {
                toolStrip.Items.Add(oldButtons[i]);
            }

            // Add our event handler
            toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(toolStrip_ItemClicked);
        }

        /// <summary>
        /// Displays the Print dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventargs"></param>
        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs eventargs)
        {
            // Test if clicked button was our button
            if (eventargs.ClickedItem == myPrintButton)
            {
                // Display the print dialog
                PrintDialog printDialog = new PrintDialog();
                // The dialog is bound to the same document, so the chosen printer and its settings
                // go into that document's PrinterSettings before printing.
                printDialog.Document = Document;

                DialogResult result = printDialog.ShowDialog();

                // If the result is OK then print the document.
                if (result == DialogResult.OK)
                {
                    // Printing raises BeginPrint again, which resets the page index left over from
                    // the preview.
                    Document.Print();
                }
            }
        }
    }
}
