using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MelveZo;

namespace TxInterface
{
	#region (class) ComboBox
    /// <summary>
    /// Summary description for ComboBox.
    /// </summary>
    public class ComboBox : ComboBoxBase
    {
        /// <summary>
        /// When set, this handler alone decides the font and brush for each item, and the
        /// InactiveField colouring is skipped entirely.
        /// </summary>
        private ComboItemFormatEventHandler _comboItemFormatHandler;

        /// <summary>
        /// GDI and user32 imports for measuring text with DrawText; GetTextSize now measures
        /// through TextRenderer.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int DrawText(IntPtr hdc, String lpString, int nCount, ref RECT lpRect, int uFormat);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern bool DeleteObject(IntPtr hObject);

        private Color comboBoxTextColor = SystemColors.MenuText;
        public Color ComboBoxTextColor
        {
            get { return comboBoxTextColor; }
            set { comboBoxTextColor = value; }
        }

        private Color comboBoxDisableTextColor = SystemColors.Control;
        public Color DisabledComboBoxTextColor
        {
            get { return comboBoxDisableTextColor; }
            set { comboBoxDisableTextColor = value; }
        }

        public ComboItemFormatEventHandler ComboItemFormatHandler
        {
            get { return _comboItemFormatHandler; }
            set { _comboItemFormatHandler = value; }
        }

        /// <summary>
        /// Win32 DrawText format flags. Measuring uses 32 | 1024, that is DT_SINGLELINE |
        /// DT_CALCRECT. DT_TOP and DT_LEFT both equal 0, so they cannot be told apart in a combined
        /// value.
        /// </summary>
        public enum DrawTextFormatFlags
        {
            DT_TOP = 0,
            DT_LEFT = 0,
            DT_CENTER = 1,
            DT_RIGHT = 2,
            DT_VCENTER = 4,
            DT_BOTTOM = 8,
            DT_WORDBREAK = 16,
            DT_SINGLELINE = 32,
            DT_EXPANDTABS = 64,
            DT_TABSTOP = 128,
            DT_NOCLIP = 256,
            DT_EXTERNALLEADING = 512,
            DT_CALCRECT = 1024,
            DT_NOPREFIX = 2048,
            DT_INTERNAL = 4096,
            DT_EDITCONTROL = 8192,
            DT_PATH_ELLIPSIS = 16384,
            DT_END_ELLIPSIS = 32768,
            DT_MODIFYSTRING = 65536,
            DT_RTLREADING = 131072,
            DT_WORD_ELLIPSIS = 262144
        }

        /// <summary>
        /// The field order must match the Win32 RECT layout of left, top, right, bottom, because
        /// the struct is passed by ref to DrawText.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        public ComboBox() : base()
        {
            // Clearing UserPaint, Opaque and AllPaintingInWmPaint means the control is not painted
            // through OnPaint.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.Opaque | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, false);
            _comboItemFormatHandler = null;
        }

        /// <summary>
        /// Draws one item's text. The base call comes first, so the text is drawn over whatever it
        /// paints.
        /// </summary>
        protected override void DrawComboBoxItem(Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
        {
            base.DrawComboBoxItem(g, bounds, Index, selected, editSel);

            // An index of -1 means there is no item to draw, so only the base drawing is done.
            if (Items.Count == 0 || Index == -1)
                return;
            
            // Only this brush is disposed at the end. A replacement brush, such as the stock
            // Brushes.Red used as InactiveItemColor, is never disposed here.
            SolidBrush r = new SolidBrush(this.comboBoxTextColor);
            ComboItemFormatEventArgs args = new ComboItemFormatEventArgs(Index, this.Font, r);
            DataView dataView;

            if (_comboItemFormatHandler != null)
                _comboItemFormatHandler(this, args);
            else
            {
                // Inactive colouring needs both a bound DataSource and a non-empty InactiveField.
                if ((this.InactiveField != null && this.InactiveField != "") && this.DataSource != null)
                {
                    dataView = this.DataSource as DataView;
                    try
                    {
                        // Source types other than DataView get a message dialog instead of
                        // colouring.
                        if (!(this.DataSource is DataView))
                        {
                            MelveZo.MessageDialogs.TxMessageDialog.Show("Change the data source to a dataview.", "Data Source Invalid");
                        }
                        else
                        {
                            // A null value counts as active. Any value that Convert.ToBoolean
                            // reads as false marks the item inactive: 0 or false is drawn red,
                            // while 1 or true is drawn normally.
                            if (!(dataView[Index][this.InactiveField] == DBNull.Value) && !Convert.ToBoolean(dataView[Index][this.InactiveField]))
                            {
                                args.ForeBrush = this.InactiveItemColor;
                            }
                        }
                    }
                    catch (Exception localException)
                    {
                        // Errors from the row lookup or the conversion are shown in a dialog
                        // rather than thrown out of the draw call.
                        MelveZo.MessageDialogs.TxMessageDialog.Show(localException.Message);
                    }
                }
            }

            Size obj = GetTextSize(g, this.Items[Index].ToString(), args.ItemFont);
            // This centres the text vertically, using integer division. Top 20, height 17 and text
            // height 13 give y = 20 + 2 = 22.
            int y = bounds.Top + ((bounds.Height - obj.Height) / 2);

            // if the ComboBox is DataBound then get the Text from the DisplayMember property in the DataSource
            if (this.DataSource != null)
            {
                // Bound items take their text from DisplayMember and are drawn 1 px in from the
                // left edge.
                this.DrawDataBoundMember(g, args.ForeBrush, args.ItemFont, Index, new Point(bounds.Left + 1, y));
            }
            else
            {
                g.DrawString(this.Items[Index].ToString(), args.ItemFont, args.ForeBrush, new Point(bounds.Left + 1, y));
            }
            r.Dispose();
        }

        /// <summary>
        /// A variant that draws into a clipped text rectangle. When InactiveField is set,
        /// DataSource must be a DataView, because the cast below has no fallback.
        /// </summary>
        protected override void DrawComboBoxItemEx(Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
        {
            base.DrawComboBoxItemEx(g, bounds, Index, selected, editSel);

            if (Index == -1)
                return;

            SolidBrush r = new SolidBrush(this.comboBoxTextColor);

            ComboItemFormatEventArgs args = new ComboItemFormatEventArgs(Index, this.Font, r);
            DataView dataView;

            if (_comboItemFormatHandler != null)
                _comboItemFormatHandler(this, args);
            else
            {
                if ((this.InactiveField != null && this.InactiveField != "") && this.DataSource != null)
                {
                    dataView = (DataView)this.DataSource;
                    // Only a Boolean false or an Int32 0 marks an item inactive. Columns of any
                    // other type never turn red here.
                    if (dataView[Index][this.InactiveField] != DBNull.Value)
                    {
                        if ((((dataView.Table.Columns[this.InactiveField].DataType == typeof(System.Boolean)) && !((bool)dataView[Index][this.InactiveField])) || ((dataView.Table.Columns[this.InactiveField].DataType == typeof(System.Int32)) && ((int)dataView[Index][this.InactiveField] == 0))))
                        {
                            args.ForeBrush = this.InactiveItemColor;
                        }
                    }
                }
            }

            Size obj = GetTextSize(g, this.Items[Index].ToString(), args.ItemFont);
            int y = bounds.Top + ((bounds.Height - obj.Height) / 2);
            // The text starts 4 px in and stops 12 px short of the right edge. A width of 120
            // gives a box 104 px wide.
            Rectangle rcText = new Rectangle(bounds.Left + 4, y, (bounds.Width - 12) - 4, (y + obj.Height));

            // The DataView row is used only when Index is within the view and DisplayMember names
            // a column. Otherwise the Items text is drawn.
            if (this.DataSource is DataView && this.DataSource != null && ((((DataView)this.DataSource).Count > Index) && (((DataView)this.DataSource).Table.Columns.Contains(this.DisplayMember))))
            {
                object obj2 = ((DataView)this.DataSource)[Index][this.DisplayMember];
                string displayedItem = obj2.ToString();
                g.DrawString(displayedItem, args.ItemFont, args.ForeBrush, rcText);
            }
            else if (this.DataSource is DataTable && ((DataTable)this.DataSource).Columns.Contains(this.DisplayMember))
            {
                // A DataTable is read through Rows, so Index follows table order and not any view
                // sort.
                object obj2 = ((DataTable)this.DataSource).Rows[Index][this.DisplayMember];
                string displayedItem = obj2.ToString();
                g.DrawString(displayedItem, args.ItemFont, args.ForeBrush, rcText);
            }
            else
            {
                g.DrawString(this.Items[Index].ToString(), args.ItemFont, args.ForeBrush, rcText);
            }

            r.Dispose();
        }

        /// <summary>
        /// Redraws the selected item's text in DisabledComboBoxTextColor after the base disabled
        /// drawing.
        /// </summary>
        protected override void DrawDisableState()
        {
            base.DrawDisableState();
            var selectedIndex = this.SelectedIndex;
            
            if (this.Items.Count == 0 || selectedIndex == -1)
                return;

            using (Graphics g = this.CreateGraphics())
            {
                using (Brush b = new SolidBrush(comboBoxDisableTextColor))
                {
                    Rectangle client = this.ClientRectangle;
                    Size obj = GetTextSize(g, this.Items[selectedIndex].ToString(), this.Font);
                    int y = client.Top + ((client.Height - obj.Height) / 2);
                    // The box here is 4 px narrower than in DrawComboBoxItemEx. A client width of
                    // 120 gives 100 px.
                    Rectangle rcText = new Rectangle(client.Left + 4, y, (client.Width - 4 - 12) - 4, (y + obj.Height));

                    // Only a DataView source uses DisplayMember here. The row and column are read
                    // without a range or name check, and every other source draws the Items text.
                    if (this.DataSource is DataView)
                    {
                        // if the ComboBox is DataBound then get the Text from the DisplayMember property in the DataSource
                        object obj2 = ((DataView)this.DataSource)[selectedIndex][this.DisplayMember];
                        string displayedItem = obj2.ToString();
                        g.DrawString(displayedItem, this.Font, b, rcText);
                    }
                    else
                        g.DrawString(this.Items[selectedIndex].ToString(), this.Font, b, rcText);
                }
                g.Dispose();
            }
        }

        /// <summary>
        /// Draws the DisplayMember text of the item at Index, taken from the DataSource.
        /// </summary>
        protected void DrawDataBoundMember(Graphics g, System.Drawing.Brush brush, Font font, int Index, Point point)
        {
            // If no branch below produces text, an empty string is drawn.
            string itemText = string.Empty;

            if (this.DataSource != null)
            {
                IList list = null;

                // DataView and DataTable are tested first. DataView is also an IList and DataTable
                // is an IListSource, so reordering these tests would send them down the reflection
                // or DataRowView paths.
                if (this.DataSource is DataView)
                {
                    // An empty DisplayMember or an index past the view's end leaves the text
                    // empty.
                    if (this.DisplayMember.Length > 0 && (((DataView)this.DataSource).Count > Index))
                    {
                        object obj = ((DataView)this.DataSource)[Index][this.DisplayMember];
                        itemText = obj.ToString();
                    }
                }
                else if (this.DataSource is DataTable)
                {
                    if (this.DisplayMember.Length > 0)
                    {
                        object obj = ((DataTable)this.DataSource).Rows[Index][this.DisplayMember];
                        itemText = obj.ToString();
                    }
                }
                else if (this.DataSource is IList)
                {
                    list = (IList)this.DataSource;
                    object o = list[Index];
                    Type t = o.GetType();
                    // The DisplayMember property is looked up by name on each list item, and its
                    // value must be a string because of the direct cast.
                    PropertyInfo pi = t.GetProperty(this.DisplayMember);
                    itemText = (string)pi.GetValue(o, null);
                }
                else if (this.DataSource is IListSource)
                {
                    IListSource ls = (IListSource)this.DataSource;
                    list = ls.GetList();
                    // Items from GetList must be DataRowView for this cast.
                    DataRowView drv = (DataRowView)list[Index];
                    DataRow row = drv.Row;
                    object obj = row[this.DisplayMember];
                    itemText = obj.ToString();
                }
                g.DrawString(itemText, font, brush, point);
            }
        }

        /// <summary>
        /// Measures single-line text with GDI, as DrawText with DT_SINGLELINE | DT_CALCRECT does,
        /// so nothing is drawn. TextRenderer does the GDI call itself, which also works where
        /// gdi32/user32 are not at hand (Mono).
        /// </summary>
        private Size GetTextSize(Graphics graphics, string text, Font font)
        {
            return TextRenderer.MeasureText(graphics, text, font, Size.Empty, TextFormatFlags.SingleLine);
        }


        /// <summary>
        /// ComboBox Design Time Source, Display, and Value Member Settings for a Weekly Code
        /// </summary>
        /// <param name="withBlank"></param>
		public void SetAsWeekCodeCombo(bool withBlank)
		{
			DataView dataView = TxGlobalDataView.GetDataView("WEEKCODE", "", "");

			this.DataSource = dataView;

			this.ValueMember = "WEEKCODE_CODE";
			this.DisplayMember = "WEEKCODE_DESC";

			if(withBlank)
			{
				DataTable dataTable = dataView.Table;
				DataRow dataRow = dataTable.NewRow();

				// The blank row uses -1 as its code and shows "None".
				dataRow["WEEKCODE_CODE"] = -1;
				dataRow["WEEKCODE_DESC"] = "None";

				// InsertAt(0) puts the row first in the table; its place in the list still follows
				// the view's sort. Any other view over this table also sees the row.
				dataTable.Rows.InsertAt(dataRow, 0);
			}
		}

        /// <summary>
        /// Combo Box Sourced from SY03 with only Company Codes
        /// </summary>
        /// <param name="withBlank"></param>
		public void SetAsCompanyCombo(bool withBlank)
		{
			// The query builds the display text from the code and the name, so code 01 with name
			// Main shows as "01 - Main".
			DataView dataView = TxGlobalDataView.GetDataView("SY03", "SY03_CODE, SY03_CODE + ' - ' + SY03_NAME AS SY03_NAME", "SUBSTRING( SY03_HWR, 1, 1) = '1'", "");

			this.DataSource = dataView;

			this.ValueMember = "SY03_CODE";
			this.DisplayMember = "SY03_NAME";

			if (withBlank)
			{
				DataTable dataTable = dataView.Table;
				DataRow dataRow = dataTable.NewRow();

				dataRow["SY03_CODE"] = DBNull.Value;
				dataRow["SY03_NAME"] = "- None -";

				dataTable.Rows.InsertAt(dataRow, 0);
			}
		}

        /// <summary>
        /// Combo Box Sourced from LM04
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: LM04_CODE Narrow and LM04_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsMaterialsCombo(bool withBlank, bool activeFilter)
        {
            // Sorting on LM04_ACTIVE DESC lists active rows (1) before inactive ones (0).
            DataView dataView = TxGlobalDataView.GetDataView("LM04", activeFilter ? "LM04_ACTIVE = 1" : "", "LM04_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "LM04_CODE";
            this.DisplayMember = "LM04_DESC";
            // InactiveField drives both the red drawing and IsCurrentSelectionActive.
            this.InactiveField = "LM04_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["LM04_CODE"] = "";
                dataRow["LM04_DESC"] = "None";
                dataRow["LM04_UOM"] = "";
                dataRow["LM04_ACTIVE"] = 1;  //set to active to avoid any database exceptions while filtering the list

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }

        /// <summary>
        /// Combo Box Sourced from Directions
        /// No Active flag filter
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 1 columns: DIRECTIONS_CODE 
        /// </summary>
        /// <param name="withBlank"></param>
        public void SetAsDirectionsCombo(bool withBlank)
        {
            DataView dataView = TxGlobalDataView.DIRECTIONS;
            this.DataSource = dataView;
            this.ValueMember = "DIRECTIONS_CODE";
            this.DisplayMember = "DIRECTIONS_CODE";

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                // The blank row has a null code, and since the code is also the display member, it
                // shows as empty text.
                dataRow["DIRECTIONS_CODE"] = DBNull.Value;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }
        /// <summary>
        /// Combo Box Sourced from CM12
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CM12_CODE Narrow and CM12_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsActivityCombo(bool withBlank, bool activeFilter)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CM12", activeFilter ? "CM12_ACTIVE = 1" : "",  "CM12_ACTIVE DESC");
            dataView.RowFilter = "CM12_STAGED = 0";
            this.DataSource = dataView;
            this.ValueMember = "CM12_CODE";
            this.DisplayMember = "CM12_DESC";
            this.InactiveField = "CM12_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                // The code is the string "-1" here, not null.
                dataRow["CM12_CODE"] = "-1";
                dataRow["CM12_DESC"] = "None";
                dataRow["CM12_UNIT"] = DBNull.Value;
                // The blank row is marked active, so it is never drawn red.
                dataRow["CM12_ACTIVE"] = 1;
                dataRow["CM12_STAGED"] = 0;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }

        /// <summary>
        /// Combo Box Sourced from CD35; Invoice actions
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD35_CODE Narrow and CD35_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsInvoiceActionCombo(bool withBlank, bool activeFilter)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD35", activeFilter ? "CD35_ACTIVE = 1" : "", "CD35_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD35_CODE";
            this.DisplayMember = "CD35_DESC";
            this.InactiveField = "CD35_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD35_CODE"] = DBNull.Value;
                dataRow["CD35_DESC"] = "- None -";
                dataRow["CD35_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }

        /// <summary>
        /// Combo Box Sourced from CD04
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD04_CODE Narrow and CD04_DESC Wide
        /// </summary>
        /// <param name="activeFilter"></param>
        /// <param name="withBlank"></param>
        public void SetAsUOMCombo(bool activeFilter, bool withBlank)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD04", activeFilter ? "CD04_ACTIVE = 1" : "", "CD04_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD04_CODE";
            this.DisplayMember = "CD04_DESC";
            this.InactiveField = "CD04_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD04_CODE"] = DBNull.Value;
                dataRow["CD04_DESC"] = "- None -";
                dataRow["CD04_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }
        /// <summary>
        /// Combo Box Sourced from CD29; Competitors
        /// Blank Row is inserted if withBlank==true
        /// Combo Created With 1 columns: CD29_DESC Wide
        /// </summary>
        /// <param name="activeFilter"></param>
        /// <param name="withBlank"></param>
        public void SetAsCompetitorCombo(bool activeFilter, bool withBlank)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD29", activeFilter ? "CD29_ACTIVE = 1" : "", "CD29_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD29_CODE";
            this.DisplayMember = "CD29_DESC";
            this.InactiveField = "CD29_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD29_CODE"] = DBNull.Value;
                dataRow["CD29_DESC"] = "";
                dataRow["CD29_ACTIVE"] = 1;
                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }

        /// <summary>
        /// Combo Box Sourced from CD08; Currency
        /// Combo Created With 2 columns: CD08_CODE Narrow and CD08_DESC Wide
        /// </summary>
        /// <param name="activeFilter"></param>
        public void SetAsCurrencyCombo(bool activeFilter)
        {

            DataView dataView = TxGlobalDataView.GetDataView("CD08", activeFilter ? "CD08_ACTIVE = 1" : "", "CD08_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD08_CODE";
            this.DisplayMember = "CD08_DESC";
            this.InactiveField = "CD08_ACTIVE";
            this.InactiveItemColor = Brushes.Red;
        }

        /// <summary>
        /// Combo Box Sourced from CD05; Service Type
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD05_Code Narrow and CD05_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsServiceTypeCombo(bool withBlank, bool activeFilter)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD05", activeFilter ? "CD05_ACTIVE = 1" : "", "CD05_ACTIVE DESC");
            this.ValueMember = "CD05_CODE";
            this.DisplayMember = "CD05_DESC";
            this.InactiveField = "CD05_ACTIVE";
            this.InactiveItemColor = Brushes.Red;
            this.DataSource = dataView;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD05_CODE"] = DBNull.Value;
                dataRow["CD05_DESC"] = "- None -";
                dataRow["CD05_UOM"] = DBNull.Value;
                dataRow["CD05_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }
        /// <summary>
        /// Combo Box Sourced from CD50; Service Categories
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD50_CODE Narrow and CD50_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsServiceCategoryCombo(bool withBlank, bool activeFilter)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD50", activeFilter ? "CD50_ACTIVE = 1" : "", "CD50_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD50_CODE";
            this.DisplayMember = "CD50_DESC";
            this.InactiveField = "CD50_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD50_CODE"] = DBNull.Value;
                dataRow["CD50_DESC"] = "- None -";
                dataRow["CD50_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }
        /// <summary>
        /// Combo Box Sourced from CD01; Business Codes
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD01_CODE Narrow and CD01_DESC Wide        
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="activeFilter"></param>
        public void SetAsBusinessCodeCombo(bool withBlank, bool activeFilter) 
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD01", activeFilter ? "CD01_ACTIVE = 1" : "", "CD01_ACTIVE DESC");
            this.DataSource = dataView;
            this.ValueMember = "CD01_CODE";
            this.DisplayMember = "CD01_DESC";
            this.InactiveField = "CD01_ACTIVE";
            this.InactiveItemColor = Brushes.Red;

            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD01_CODE"] = DBNull.Value;
                dataRow["CD01_DESC"] = "- None -";
                dataRow["CD01_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }
        }

        /// <summary>
        /// Combo Box Sourced from CD03; Customer Stop Reasons
        /// No Null Row is added.
        /// Combo Created With 2 columns: CD03_CODE Narrow and CD03_DESC Wide        
        /// </summary>
        /// <param name="activeFilter"></param>
        public void SetAsStopReasonCombo(bool activeFilter)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD03", activeFilter ? "CD03_ACTIVE = 1" : "", "");
            this.DataSource = dataView;
            this.ValueMember = "CD03_CODE";
            this.DisplayMember = "CD03_DESC";
            this.InactiveField = "CD03_ACTIVE";
            this.InactiveItemColor = Brushes.Red;
        }

        /// <summary>
        /// Combo Box Sourced from CD11; Customer Types
        /// Active filter is NOT used for this combo.
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD11_CODE Narrow and CD11_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        
        public void SetAsCustomerTypeCombo(bool withBlank)
        {
            // No filter is applied, and active rows are listed first.
            SetAsCustomerTypeCombo(withBlank, "", "CD11_ACTIVE DESC");
        }
        /// <summary>
        /// Combo Box Sourced from CD11; Customer Types
        /// Null Row is inserted if withBlank==true
        /// Combo Created With 2 columns: CD11_CODE Narrow and CD11_DESC Wide
        /// </summary>
        /// <param name="withBlank"></param>
        /// <param name="filter"></param>
        /// <param name="sortOrder"></param>
        public void SetAsCustomerTypeCombo(bool withBlank, string filter, string sortOrder)
        {
            DataView dataView = TxGlobalDataView.GetDataView("CD11", filter, sortOrder);

            // Here the blank row is added before binding, unlike the other setters.
            if (withBlank)
            {
                DataTable dataTable = dataView.Table;
                DataRow dataRow = dataTable.NewRow();

                dataRow["CD11_CODE"] = "-1";
                dataRow["CD11_DESC"] = "- None -";
                dataRow["CD11_ACTIVE"] = 1;

                dataTable.Rows.InsertAt(dataRow, 0);
            }

            this.DataSource = dataView;

            this.ValueMember = "CD11_CODE";
            this.DisplayMember = "CD11_DESC";

            this.InactiveField = "CD11_ACTIVE";
            this.InactiveItemColor = Brushes.Red;
        }

        /// <summary>
        /// ComboBox for a State Province Code Assuming SY03 and SY08
        /// </summary>
        public void SetAsStateProvinceCombo()
        {
            SetAsStateProvinceCombo(false);
        }

        /// <summary>
        /// ComboBox for a State Province Code Assuming SY08
        /// If useSeparator is false the default combobox behavior is used
        /// like this:

        ///     A-State
        ///     B-State
        ///     Other-Country
        /// 
        /// If useSeparator is true it looke like this:

        ///     A-State
        ///     B-State
        ///     --------_
        ///     Other-Country


        /// </summary>
        /// <param name="useSeparator"></param>
        public void SetAsStateProvinceCombo(bool useSeparator)
		{
			// Single quotes are doubled so the code can sit inside the filter literal: A'B becomes
			// A''B.
			string companyCode = Convert.ToString(User.strLoggedInCompanyCode).Replace("'", "''");
			DataView dataView = TxGlobalDataView.GetDataView("SY03", "SY03_CODE='" + companyCode + "' ", "");

			DataView sy08dataView = TxGlobalDataView.SY08;

			// Row 0 must exist, so the logged-in company has to be in SY03. SY03_PRTSTATCAP must
			// hold a non-null bool, because of the direct cast.
			if ((bool)dataView[0]["SY03_PRTSTATCAP"] == true)
			{
				foreach(DataRowView view in sy08dataView)
				{
					// This edits the table behind SY08, so every view of that table sees the
					// upper-case names.
					view["SY08_NAME"] = view["SY08_NAME"].ToString().ToUpper();
				}
				// AcceptChanges keeps the case change from showing as a pending row edit.
				sy08dataView.Table.AcceptChanges();
			}

			if(useSeparator)
			{
				// The table must not already have an SY08_ORDER column; Columns.Add throws a
				// DuplicateNameException otherwise.
				sy08dataView.Table.Columns.Add("SY08_ORDER", typeof(Int32));
			
				foreach(DataRowView view in sy08dataView)
				{
					// Rows with SY08_COUN equal to 1 get order 1 and all others get 3, which
					// leaves order 2 free for the separator.
					if((int)(view["SY08_COUN"]) == 1)
						view["SY08_ORDER"] = 1;
					else
						view["SY08_ORDER"] = 3;
				}
				
				// The values fill columns in table order: code "-1", the dashed name, SY08_COUN
				// -1, then 2 in the fourth column. With the sort below, the list shows the order-1
				// names alphabetically, then the separator, then the order-3 names.
				sy08dataView.Table.Rows.Add(new object[] {"-1","--------------------------",-1,2});
				sy08dataView.Table.AcceptChanges();

				sy08dataView.Sort = "SY08_ORDER, SY08_NAME";
			}
			else
				sy08dataView.Sort = "SY08_COUN DESC, SY08_NAME";

			this.AutoSort = false;

			this.DataSource = sy08dataView;
			this.ValueMember = "SY08_CODE";
			this.DisplayMember = "SY08_NAME";
		}

        /// <summary>
        /// ComboBox for a State Province Code Assuming SY08
        /// 
        /// bCapitalStates - capitalises the state names.
        /// 
        /// If useSeparator is false the default combobox behavior is used
        /// like this:

        ///     A-State
        ///     B-State
        ///     Other-Country
        /// 
        /// If useSeparator is true it looke like this:

        ///     A-State
        ///     B-State
        ///     --------_
        ///     Other-Country


        /// </summary>
        /// <param name="useSeparator"></param>
        /// <param name="bCapitalStates"></param>
        public void SetAsStateProvinceCombo(bool useSeparator, bool bCapitalStates)
        {
            SetAsStateProvinceCombo(useSeparator, bCapitalStates, false);
        }

        public void SetAsStateProvinceCombo(bool useSeparator, bool bCapitalStates, bool bInsertNullItem)
        {
            // This overload does not read SY03. Upper-casing happens only when bCapitalStates is
            // true.
            DataView sy08dataView = TxGlobalDataView.SY08;

            if (bCapitalStates)
            {
                foreach (DataRowView view in sy08dataView)
                {
                    view["SY08_NAME"] = view["SY08_NAME"].ToString().ToUpper();
                }
                sy08dataView.Table.AcceptChanges();
            }

            if (useSeparator)
            {
                // The same rule applies: SY08_ORDER must not already exist.
                sy08dataView.Table.Columns.Add("SY08_ORDER", typeof(Int32));

                foreach (DataRowView view in sy08dataView)
                {
                    if ((int)(view["SY08_COUN"]) == 1)
                        view["SY08_ORDER"] = 1;
                    else
                        view["SY08_ORDER"] = 3;
                }

                if (bInsertNullItem)
                {
                    // With bInsertNullItem, the separator row's code is null instead of "-1".
                    sy08dataView.Table.Rows.Add(new Object[] { DBNull.Value, "--------------------------", -1, 2 });
                }
                else
                {
                    sy08dataView.Table.Rows.Add(new Object[] { "-1", "--------------------------", -1, 2 });
                }
                sy08dataView.Table.AcceptChanges();

                sy08dataView.Sort = "SY08_ORDER, SY08_NAME";
            }
            else
            { 
                sy08dataView.Sort = "SY08_COUN DESC, SY08_NAME";
            }

            this.DataSource = sy08dataView;
            this.ValueMember = "SY08_CODE";
            this.DisplayMember = "SY08_NAME";
        }


        /// <summary>
        /// Checks to see if the user is allowed to insert/update the currently selected ComboBox item.  
        /// </summary>
        /// <returns></returns>
		public bool IsCurrentSelectionActive()
		{
            // Returns true when nothing is selected, no InactiveField is set, or the control is
            // unbound.
            if(this.SelectedIndex >= 0 && ((this.InactiveField != "") && (this.InactiveField != null) && (this.DataSource != null)))
			{
                // DataSource must be a DataView here. A null value counts as active; otherwise the
                // field must hold a bool, because of the direct cast.
                if(((DataView)this.DataSource)[this.SelectedIndex][this.InactiveField] == DBNull.Value ||
                    ((bool)((DataView)this.DataSource)[this.SelectedIndex][this.InactiveField]) == true)
					return true;
				else
					return false;
			}
            return true;
		}
	}
	#endregion
}
