/*
 * Builds the filter panel for a customer service analysis report: date range, customer number
 * range, service active state, optional service size and unit, customer-owned bin choice, sort and
 * display options, and a grid of service types to pick. On load it fills the unit combo and the
 * grid from the company database. Check changes in the grid and the select-all box are kept in
 * step with each other. The public properties read the chosen filters back from the controls.
 */
namespace JalreRa.ReportCenter.CustomerServiceAnalysis
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using JalreRa.ReportCenter.Common;
    using TxInterface;

    public class ucCustServiceAnalysis : ucBase
    {
        private Label label6;
        private DateTimePicker dtEndDate;
        private DateTimePicker dtStartDate;
        private Label label1;
        private Label label2;
        private Label label3;
        private TxNumericUpDown udCustomerFrom;
        private TxNumericUpDown udCustomerTo;
        private CheckBox chkDisplayNoService;
        private CheckBox chkSortByMapCode;
        private TxDataGrid dgServiceTypes;
        private SqlDataAdapter sqlDA_cd05;
        private SqlConnection sqlCon_MELTEREN_COMP;
        private DataSet_ucCustServiceAnalysis dsCustServiceAnalysis;
        private DataView dataView_cd05;
        private TableStylesCollection tableStyle_cd05;
        private BoolColumn col_Selected;
        private TextBoxColumn col_Service;
        private SqlCommand sqlSelect_cd05;
        private CheckBox chkSelectAll;
        private CheckBox chkZeroQty;
        private GroupBox gbDates;
        private GroupBox groupBox1;
        private RadioButton radActive;
        private RadioButton radInactive;
        private GroupBox gbActive;
        private RadioButton radBoth;
        private TxMaskedTextBox txtServiceSize;
        private TxInterface.ComboBox cmbServiceUOM;
        private CheckBox chkServiceSize;
        private GroupBox groupBox2;
        private RadioButton radNotOwned;
        private RadioButton radOwned;
        private RadioButton radAllOwned;
        private IContainer components;

        public ucCustServiceAnalysis()
        {
            this.InitializeComponent();
            this.components = null;
        }

        /// <summary>
        /// Fits the control to the whole host panel and points its grid query at the company
        /// database's connection.
        /// </summary>
        public ucCustServiceAnalysis(Panel parent)
        {
            this.InitializeComponent();
            this.components = null;
            // Replaces the design-time connection string with the company database's, so the grid
            // query runs against that database; this must happen before Load fills the grid,
            // which joining the host panel raises.
            this.sqlCon_MELTEREN_COMP.ConnectionString = base._m_dbCompany.GetConnection().ConnectionString;
            // Setting Parent adds this control to the panel; SetBounds then sizes it to fill the
            // panel from its top-left corner.
            base.Parent = parent;
            base.SetBounds(0, 0, base.Parent.Width, base.Parent.Height);
        }

        /// <summary>
        /// Click is used rather than CheckedChanged, so it runs only on a user click. When the grid
        /// handler sets Checked, every row's flag is not overwritten.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (this.chkSelectAll.Checked)
            {
                foreach (DataRow row in this.dsCustServiceAnalysis.cd05.Rows)
                {
                    row["CD05_SELECTED"] = true;
                }
            }
            else
            {
                foreach (DataRow row in this.dsCustServiceAnalysis.cd05.Rows)
                {
                    row["CD05_SELECTED"] = false;
                }
            }
        }

        private void chkServiceSize_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkServiceSize.Checked)
            {
                this.txtServiceSize.Visible = true;
                this.cmbServiceUOM.Visible = true;
            }
            else
            {
                this.txtServiceSize.Visible = false;
                // Resetting to zero means ServiceSize reports 0 while the size fields are hidden.
                this.txtServiceSize.UnMaskedText = "0.00";
                this.cmbServiceUOM.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the select-all box in step after one grid cell changes. The changed row e.Row is
        /// skipped because its stored value may not be updated yet. Example: with three rows where
        /// rows 0 and 2 are already ticked, ticking row 1 finds no other unticked row, so
        /// select-all becomes checked.
        /// </summary>
        private void col_Selected_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (e.BoolValue)
            {
                for (int i = 0; i < this.dataView_cd05.Count; i++)
                {
                    // Indexes the view, which is sorted by description, so e.Row matches grid
                    // order rather than table order.
                    if ((i != e.Row) && !((bool)this.dataView_cd05[i]["CD05_SELECTED"]))
                    {
                        this.chkSelectAll.Checked = false;
                        return;
                    }
                }
                this.chkSelectAll.Checked = true;
            }
            else
            {
                this.chkSelectAll.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void FillServiceTypesGrid()
        {
            // Clearing first means a refill replaces the rows instead of appending duplicates.
            this.dsCustServiceAnalysis.cd05.Clear();
            this.sqlDA_cd05.Fill(this.dsCustServiceAnalysis, "cd05");

            // The handlers are attached after the fill.
            this.col_Selected.BoolValueChanged += this.col_Selected_BoolValueChanged;
            this.col_Selected.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(this.col_Selected.CellFormatHandler, new CellFormatEventHandler(this.HighlightRows));
            this.col_Service.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(this.col_Service.CellFormatHandler, new CellFormatEventHandler(this.HighlightRows));
        }

        /// <summary>
        /// Formats grid cells in two ways. The current row gets the same yellow as the table
        /// style's selection colour. Rows whose service is inactive are drawn with red text.
        /// </summary>
        private void HighlightRows(object sender, CellFormatEventArgs e)
        {
            if (e.Row == this.dgServiceTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(0xf5, 0xf7, 0xb3));
            }
            if (!((bool)this.dataView_cd05[e.Row]["CD05_ACTIVE"]))
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// The select query returns every cd05 row, each with a selected flag of 0, ordered active
        /// first and then by code. The view shown in the grid re-sorts them by description. Both
        /// customer spinners allow 1 to 999999, and the To spinner starts at the maximum.
        /// </summary>
        private void InitializeComponent()
        {
            this.label6 = new Label();
            this.dtEndDate = new DateTimePicker();
            this.dtStartDate = new DateTimePicker();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.udCustomerFrom = new TxNumericUpDown();
            this.udCustomerTo = new TxNumericUpDown();
            this.chkDisplayNoService = new CheckBox();
            this.chkSortByMapCode = new CheckBox();
            this.dgServiceTypes = new TxDataGrid();
            this.dataView_cd05 = new DataView();
            this.dsCustServiceAnalysis = new DataSet_ucCustServiceAnalysis();
            this.tableStyle_cd05 = new TableStylesCollection();
            this.col_Selected = new BoolColumn();
            this.col_Service = new TextBoxColumn();
            this.sqlDA_cd05 = new SqlDataAdapter();
            this.sqlSelect_cd05 = new SqlCommand();
            this.sqlCon_MELTEREN_COMP = new SqlConnection();
            this.chkSelectAll = new CheckBox();
            this.chkZeroQty = new CheckBox();
            this.gbDates = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.radActive = new RadioButton();
            this.radInactive = new RadioButton();
            this.gbActive = new GroupBox();
            this.radBoth = new RadioButton();
            this.txtServiceSize = new TxMaskedTextBox();
            this.cmbServiceUOM = new TxInterface.ComboBox();
            this.chkServiceSize = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.radAllOwned = new RadioButton();
            this.radOwned = new RadioButton();
            this.radNotOwned = new RadioButton();
            this.udCustomerFrom.BeginInit();
            this.udCustomerTo.BeginInit();
            this.dgServiceTypes.BeginInit();
            this.dataView_cd05.BeginInit();
            this.dsCustServiceAnalysis.BeginInit();
            this.gbDates.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbActive.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.label6.Location = new Point(8, 0x2b);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x60, 0x17);
            this.label6.TabIndex = 2;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            this.dtEndDate.Location = new Point(0x6c, 0x2c);
            this.dtEndDate.MaxDate = new DateTime(0x81f, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new DateTime(0x76c, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(200, 0x15);
            this.dtEndDate.TabIndex = 3;
            this.dtStartDate.Location = new Point(0x6c, 20);
            this.dtStartDate.MaxDate = new DateTime(0x81f, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new DateTime(0x76c, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(200, 0x15);
            this.dtStartDate.TabIndex = 1;
            this.label1.Location = new Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x60, 0x17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label2.Location = new Point(0x1c, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x60, 0x17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Customer From:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.label3.Location = new Point(0x1c, 0x2b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x60, 0x17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Customer To:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.udCustomerFrom.BorderStyle = BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new Point(0x7c, 20);
            this.udCustomerFrom.Maximum = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.udCustomerFrom.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udCustomerFrom.Name = "udCustomerFrom";
            this.udCustomerFrom.SelectAllOnFocus = true;
            this.udCustomerFrom.Size = new Size(0x54, 0x15);
            this.udCustomerFrom.TabIndex = 1;
            this.udCustomerFrom.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.udCustomerTo.BorderStyle = BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new Point(0x7c, 0x2c);
            this.udCustomerTo.Maximum = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.udCustomerTo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udCustomerTo.Name = "udCustomerTo";
            this.udCustomerTo.SelectAllOnFocus = true;
            this.udCustomerTo.Size = new Size(0x54, 0x15);
            this.udCustomerTo.TabIndex = 3;
            this.udCustomerTo.Value = new decimal(new int[] { 0xf423f, 0, 0, 0 });
            this.chkDisplayNoService.FlatStyle = FlatStyle.Flat;
            this.chkDisplayNoService.Location = new Point(0x169, 0xe4);
            this.chkDisplayNoService.Name = "chkDisplayNoService";
            this.chkDisplayNoService.Size = new Size(0xd4, 0x18);
            this.chkDisplayNoService.TabIndex = 10;
            this.chkDisplayNoService.Text = "Display records with no service only?";
            this.chkSortByMapCode.FlatStyle = FlatStyle.Flat;
            this.chkSortByMapCode.Location = new Point(0x169, 0xfc);
            this.chkSortByMapCode.Name = "chkSortByMapCode";
            this.chkSortByMapCode.Size = new Size(0xd4, 0x18);
            this.chkSortByMapCode.TabIndex = 11;
            this.chkSortByMapCode.Text = "Sort Report by Map Code Sequence?";
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = Color.FromArgb(0xf8, 0xf8, 0xf3);
            this.dgServiceTypes.BorderStyle = BorderStyle.None;
            this.dgServiceTypes.CannotMoveRowsBefore = -1;
            this.dgServiceTypes.CaptionVisible = false;
            this.dgServiceTypes.CatchCmdKeys = false;
            this.dgServiceTypes.DataMember = "";
            this.dgServiceTypes.DataSource = this.dataView_cd05;
            this.dgServiceTypes.FlatMode = true;
            this.dgServiceTypes.HeaderForeColor = SystemColors.ControlText;
            this.dgServiceTypes.HScrollPosition = 0;
            this.dgServiceTypes.IgnoreMiddleClick = false;
            this.dgServiceTypes.IntelligentContextMenu = null;
            this.dgServiceTypes.KeyboardComboBox = false;
            this.dgServiceTypes.Location = new Point(8, 0x83);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new Size(0x143, 0x158);
            this.dgServiceTypes.TabIndex = 5;
            this.dgServiceTypes.TableStyles.AddRange(new DataGridTableStyle[] { this.tableStyle_cd05 });
            this.dgServiceTypes.VScrollPosition = 0;
            this.dataView_cd05.AllowDelete = false;
            this.dataView_cd05.AllowNew = false;
            this.dataView_cd05.Sort = "cd05_desc";
            this.dataView_cd05.Table = this.dsCustServiceAnalysis.cd05;
            this.dsCustServiceAnalysis.DataSetName = "DataSet_ucCustServiceAnalysis";
            this.dsCustServiceAnalysis.Locale = new CultureInfo("en-US");
            this.dsCustServiceAnalysis.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableStyle_cd05.AllowSorting = false;
            this.tableStyle_cd05.DataGrid = this.dgServiceTypes;
            this.tableStyle_cd05.GridColumnStyles.AddRange(new DataGridColumnStyle[] { this.col_Selected, this.col_Service });
            this.tableStyle_cd05.HeaderBackColor = Color.FromArgb(0x67, 0x90, 0x75);
            this.tableStyle_cd05.HeaderForeColor = Color.White;
            this.tableStyle_cd05.MappingName = "cd05";
            this.tableStyle_cd05.SelectionBackColor = Color.FromArgb(0xf5, 0xf7, 0xb3);
            this.tableStyle_cd05.SelectionForeColor = SystemColors.WindowText;
            this.col_Selected.AllowNull = false;
            this.col_Selected.CellFormatHandler = null;
            this.col_Selected.ColumnNumber = 1;
            this.col_Selected.MappingName = "CD05_SELECTED";
            this.col_Selected.PaintRed = false;
            this.col_Selected.SingleClickCheckBoxChange = true;
            this.col_Selected.Width = 0x4b;
            this.col_Service.CellFormatHandler = null;
            this.col_Service.ColumnNumber = 2;
            this.col_Service.Format = "";
            this.col_Service.FormatInfo = null;
            this.col_Service.HeaderText = "Service";
            this.col_Service.IsPhoneNumber = false;
            this.col_Service.MakeCellsUnEditable = true;
            this.col_Service.MappingName = "CD05_DESC";
            this.col_Service.MaxLength = 0x7fff;
            this.col_Service.NullText = "";
            this.col_Service.ReadOnly = true;
            this.col_Service.Width = 230;
            this.sqlDA_cd05.SelectCommand = this.sqlSelect_cd05;
            this.sqlDA_cd05.TableMappings.AddRange(new DataTableMapping[] { new DataTableMapping("Table", "cd05", new DataColumnMapping[] { new DataColumnMapping("CD05_SELECTED", "CD05_SELECTED"), new DataColumnMapping("CD05_CODE", "CD05_CODE"), new DataColumnMapping("CD05_DESC", "CD05_DESC"), new DataColumnMapping("CD05_ACTIVE", "CD05_ACTIVE"), new DataColumnMapping("CD05_UOM", "CD05_UOM") }) });
            this.sqlSelect_cd05.CommandText = "SELECT 0 AS CD05_SELECTED, CD05_CODE, CD05_DESC, CD05_ACTIVE, CD05_UOM FROM cd05 ORDER BY CD05_ACTIVE DESC, CD05_CODE";
            this.sqlSelect_cd05.Connection = this.sqlCon_MELTEREN_COMP;
            this.sqlCon_MELTEREN_COMP.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;integrated security=SSPI;data source=dbserver.example;persist security info=False;initial catalog=SAMPLE_COMP";
            this.sqlCon_MELTEREN_COMP.FireInfoMessageEventOnUserErrors = false;
            this.chkSelectAll.FlatStyle = FlatStyle.Flat;
            this.chkSelectAll.Location = new Point(40, 0x87);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.RightToLeft = RightToLeft.Yes;
            this.chkSelectAll.Size = new Size(11, 11);
            this.chkSelectAll.TabIndex = 6;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            this.chkZeroQty.FlatStyle = FlatStyle.Flat;
            this.chkZeroQty.Location = new Point(0x169, 0xcc);
            this.chkZeroQty.Name = "chkZeroQty";
            this.chkZeroQty.Size = new Size(0xd4, 0x18);
            this.chkZeroQty.TabIndex = 9;
            this.chkZeroQty.Text = "Include Services with Qty of 0?";
            this.gbDates.Controls.Add(this.label6);
            this.gbDates.Controls.Add(this.dtEndDate);
            this.gbDates.Controls.Add(this.dtStartDate);
            this.gbDates.Controls.Add(this.label1);
            this.gbDates.Location = new Point(12, 8);
            this.gbDates.Name = "gbDates";
            this.gbDates.Size = new Size(0x144, 80);
            this.gbDates.TabIndex = 0;
            this.gbDates.TabStop = false;
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.udCustomerFrom);
            this.groupBox1.Controls.Add(this.udCustomerTo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(340, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(240, 80);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.radActive.AutoSize = true;
            this.radActive.Location = new Point(0x15, 0x10);
            this.radActive.Name = "radActive";
            this.radActive.Size = new Size(0x62, 0x11);
            this.radActive.TabIndex = 0;
            this.radActive.TabStop = true;
            this.radActive.Text = "Active Services";
            this.radActive.UseVisualStyleBackColor = true;
            this.radInactive.AutoSize = true;
            this.radInactive.Location = new Point(0x15, 0x26);
            this.radInactive.Name = "radInactive";
            this.radInactive.Size = new Size(0x6b, 0x11);
            this.radInactive.TabIndex = 1;
            this.radInactive.TabStop = true;
            this.radInactive.Text = "Inactive Services";
            this.radInactive.UseVisualStyleBackColor = true;
            this.gbActive.Controls.Add(this.radBoth);
            this.gbActive.Controls.Add(this.radActive);
            this.gbActive.Controls.Add(this.radInactive);
            this.gbActive.Location = new Point(340, 0x59);
            this.gbActive.Name = "gbActive";
            this.gbActive.Size = new Size(0xf1, 0x62);
            this.gbActive.TabIndex = 8;
            this.gbActive.TabStop = false;
            this.radBoth.AutoSize = true;
            this.radBoth.Location = new Point(0x15, 0x3d);
            this.radBoth.Name = "radBoth";
            this.radBoth.Size = new Size(0x2f, 0x11);
            this.radBoth.TabIndex = 9;
            this.radBoth.TabStop = true;
            this.radBoth.Text = "Both";
            this.radBoth.UseVisualStyleBackColor = true;
            this.txtServiceSize.AllowNegetives = false;
            this.txtServiceSize.AllowNullValue = false;
            this.txtServiceSize.BorderStyle = BorderStyle.FixedSingle;
            this.txtServiceSize.DefaultMeridiem = "AM";
            this.txtServiceSize.Location = new Point(140, 0x60);
            this.txtServiceSize.Masked = Mask.Decimal;
            this.txtServiceSize.MaxDecimalPlaces = 2;
            this.txtServiceSize.MaxIntegerPlaces = 5;
            this.txtServiceSize.MaxLength = 8;
            this.txtServiceSize.Name = "txtServiceSize";
            this.txtServiceSize.Size = new Size(0x34, 0x15);
            this.txtServiceSize.TabIndex = 3;
            this.txtServiceSize.Text = "0.00";
            this.txtServiceSize.TextAlign = HorizontalAlignment.Right;
            this.txtServiceSize.UnMaskedText = "0.00";
            this.txtServiceSize.UseErrorNotification = true;
            this.txtServiceSize.Visible = false;
            this.txtServiceSize.Leave += new EventHandler(this.txtServiceSize_Leave);
            this.cmbServiceUOM.AllowDropListBoundChange = false;
            this.cmbServiceUOM.AutoDropDownWidthSizing = true;
            this.cmbServiceUOM.ComboBoxArrow = Color.Black;
            this.cmbServiceUOM.ComboBoxBackground = Color.White;
            this.cmbServiceUOM.ComboBoxBorder = Color.Black;
            this.cmbServiceUOM.ComboBoxButton = Color.LightGray;
            this.cmbServiceUOM.ComboBoxItemBorder = Color.FromArgb(0, 0x40, 0);
            this.cmbServiceUOM.ComboBoxSelection = Color.FromArgb(0xf5, 0xf7, 0xb3);
            this.cmbServiceUOM.ComboBoxTextColor = SystemColors.MenuText;
            this.cmbServiceUOM.ComboItemFormatHandler = null;
            this.cmbServiceUOM.DisabledComboBoxArrow = Color.Black;
            this.cmbServiceUOM.DisabledComboBoxBackground = SystemColors.Control;
            this.cmbServiceUOM.DisabledComboBoxBorder = Color.Black;
            this.cmbServiceUOM.DisabledComboBoxButton = Color.LightGray;
            this.cmbServiceUOM.DisabledComboBoxTextColor = SystemColors.Control;
            this.cmbServiceUOM.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbServiceUOM.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbServiceUOM.DropDownWithSpace = true;
            this.cmbServiceUOM.EmptyDisplayMember = null;
            this.cmbServiceUOM.EmptyValue = false;
            this.cmbServiceUOM.EmptyValueMember = null;
            this.cmbServiceUOM.HighlightComboBoxArrow = Color.Black;
            this.cmbServiceUOM.HighlightComboBoxBackground = Color.White;
            this.cmbServiceUOM.HighlightComboBoxBorder = Color.FromArgb(0, 0x40, 0);
            this.cmbServiceUOM.HighlightComboBoxButton = Color.FromArgb(0xa2, 0xc6, 0xac);
            this.cmbServiceUOM.InactiveField = null;
            this.cmbServiceUOM.Location = new Point(0xc6, 0x5f);
            this.cmbServiceUOM.Name = "cmbServiceUOM";
            this.cmbServiceUOM.Size = new Size(0x79, 0x16);
            this.cmbServiceUOM.TabIndex = 4;
            this.cmbServiceUOM.Visible = false;
            this.chkServiceSize.FlatStyle = FlatStyle.Flat;
            this.chkServiceSize.Location = new Point(12, 0x5e);
            this.chkServiceSize.Name = "chkServiceSize";
            this.chkServiceSize.Size = new Size(0x80, 0x18);
            this.chkServiceSize.TabIndex = 2;
            this.chkServiceSize.Text = "Specific Service Size";
            this.chkServiceSize.CheckedChanged += new EventHandler(this.chkServiceSize_CheckedChanged);
            this.groupBox2.Controls.Add(this.radNotOwned);
            this.groupBox2.Controls.Add(this.radOwned);
            this.groupBox2.Controls.Add(this.radAllOwned);
            this.groupBox2.Location = new Point(340, 0x126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(240, 95);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Customer Owned Bins";
            this.radAllOwned.AutoSize = true;
            this.radAllOwned.Checked = true;
            this.radAllOwned.Location = new Point(0x15, 20);
            this.radAllOwned.Name = "radAllOwned";
            this.radAllOwned.Size = new Size(0x24, 0x11);
            this.radAllOwned.TabIndex = 0;
            this.radAllOwned.TabStop = true;
            this.radAllOwned.Text = "All";
            this.radAllOwned.UseVisualStyleBackColor = true;
            this.radOwned.AutoSize = true;
            this.radOwned.Location = new Point(0x15, 0x2b);
            this.radOwned.Name = "radOwned";
            this.radOwned.Size = new Size(0x9b, 0x11);
            this.radOwned.TabIndex = 1;
            this.radOwned.Text = "Customer Owned Bins Only";
            this.radOwned.UseVisualStyleBackColor = true;
            this.radNotOwned.AutoSize = true;
            this.radNotOwned.Location = new Point(0x15, 0x42);
            this.radNotOwned.Name = "radNotOwned";
            this.radNotOwned.Size = new Size(170, 0x11);
            this.radNotOwned.TabIndex = 2;
            this.radNotOwned.Text = "Exclude Customer Owned Bins";
            this.radNotOwned.UseVisualStyleBackColor = true;
            this.BackColor = Color.FromArgb(0xf8, 0xf8, 0xf3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.chkServiceSize);
            base.Controls.Add(this.cmbServiceUOM);
            base.Controls.Add(this.txtServiceSize);
            base.Controls.Add(this.gbActive);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.gbDates);
            base.Controls.Add(this.chkZeroQty);
            base.Controls.Add(this.chkSelectAll);
            base.Controls.Add(this.dgServiceTypes);
            base.Controls.Add(this.chkSortByMapCode);
            base.Controls.Add(this.chkDisplayNoService);
            this.ForeColor = Color.Black;
            base.Name = "ucCustServiceAnalysis";
            base.Size = new Size(0x282, 0x214);
            base.Load += new EventHandler(this.ucCustServiceAnalysis_Load);
            this.udCustomerFrom.EndInit();
            this.udCustomerTo.EndInit();
            this.dgServiceTypes.EndInit();
            this.dataView_cd05.EndInit();
            this.dsCustServiceAnalysis.EndInit();
            this.gbDates.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbActive.ResumeLayout(false);
            this.gbActive.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void ucCustServiceAnalysis_Load(object sender, EventArgs e)
        {
            // Sets the default service filter to active services only.
            this.radActive.Checked = true;
            // The leading blank row lets the user choose no unit. Only CD04 rows with a type of 3
            // or less are offered, and CD04_ACTIVE marks which entries are inactive.
            this.cmbServiceUOM.DataSource = this._m_dbCompany.GetDataView("SELECT '' as CD04_CODE, '' as CD04_DESC, cast (1 as bit) as CD04_ACTIVE union all SELECT CD04_CODE, CD04_DESC, CD04_ACTIVE FROM CD04 WHERE CD04_TYPE <= 3", "CD04");
            this.cmbServiceUOM.DisplayMember = "CD04_DESC";
            this.cmbServiceUOM.ValueMember = "CD04_CODE";
            this.cmbServiceUOM.InactiveField = "CD04_ACTIVE";
            this.FillServiceTypesGrid();
        }

        private void txtServiceSize_Leave(object sender, EventArgs e)
        {
            // Restores "0.00" to a blank box, so ServiceSize's decimal.Parse does not receive
            // empty text.
            if (this.txtServiceSize.Text.Trim().Length == 0)
            {
                this.txtServiceSize.Text = "0.00";
                this.txtServiceSize.UnMaskedText = "0.00";
            }
        }

        public bool AllSelected => 
            this.chkSelectAll.Checked;

        public int CustomerFrom
        {
            get => 
                Convert.ToInt32(this.udCustomerFrom.Value);
            set => 
                this.udCustomerFrom.Value = Convert.ToDecimal(value);
        }

        /// <summary>
        /// Returns 2 to exclude customer-owned bins, 1 for customer-owned bins only, and 0 for all.
        /// </summary>
        public int CustomerOwned
        {
            get
            {
                if (this.radNotOwned.Checked)
                {
                    return 2;
                }
                return (this.radOwned.Checked ? 1 : 0);
            }
        }

        public int CustomerTo
        {
            get => 
                Convert.ToInt32(this.udCustomerTo.Value);
            set => 
                this.udCustomerTo.Value = Convert.ToDecimal(value);
        }

        /// <summary>
        /// Returns 1 for active services, 2 for inactive services, and 3 for both.
        /// </summary>
        public int CustType
        {
            get
            {
                if (this.radActive.Checked)
                {
                    return 1;
                }
                return (this.radInactive.Checked ? 2 : 3);
            }
        }

        public bool DisplayNoServices =>
            this.chkDisplayNoService.Checked;

        public DateTime EndDate
        {
            get => 
                this.dtEndDate.Value;
            set => 
                this.dtEndDate.Value = value;
        }

        public bool IncludeZero =>
            this.chkZeroQty.Checked;

        /// <summary>
        /// Parses the unmasked text, which is "0.00" by default, giving 0.
        /// </summary>
        public decimal ServiceSize =>
            decimal.Parse(this.txtServiceSize.UnMaskedText);

        /// <summary>
        /// Returns an empty string when the blank unit entry is chosen.
        /// </summary>
        public string ServiceUOM =>
            this.cmbServiceUOM.SelectedValue.ToString();

        /// <summary>
        /// Walks the table rather than the sorted view. The codes therefore come back in table
        /// order, which is the query's order of active first and then by code. An empty list means
        /// no service is ticked.
        /// </summary>
        public ArrayList SelectedServices
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (DataRow row in this.dsCustServiceAnalysis.cd05)
                {
                    if ((bool)row["CD05_SELECTED"])
                    {
                        list.Add(row["CD05_CODE"]);
                    }
                }
                return list;
            }
        }

        public bool SortByMapCode =>
            this.chkSortByMapCode.Checked;

        public bool SpecificServiceSize =>
            this.chkServiceSize.Checked;

        public DateTime StartDate
        {
            get => 
                this.dtStartDate.Value;
            set => 
                this.dtStartDate.Value = value;
        }
    }
}
