/*
 * User control that collects report criteria: a date range, a vehicle or container choice, an
 * asset grid filtered by asset type, and a parts grid, each grid with a tick column. LoadAsset
 * fills the type combo and asset grid from the tables for the current choice. It runs from the
 * Panel constructor and on every change of the Vehicle radio. The Load handler fills the parts
 * grid. SelectedAssets and SelectedParts read the ticked rows back as comma-separated lists, with
 * text codes quoted SQL-style.
 */
namespace JalreRa.ReportCenter.PartEfficiency
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using JalreRa.ReportCenter.Common;
    using TxInterface;
    using MelveZo;

    /// <summary>
    /// Summary description for ucPartEfficiency.
    /// </summary>
    public class ucPartEfficiency : ucBase
    {
        /// <summary>
        /// Asset-type rows bound to cmbAssetType, including a leading '- ALL -' row with an empty
        /// code; replaced on each LoadAsset call.
        /// </summary>
        private DataView assetTypeDV;
        /// <summary>
        /// Asset rows bound to dgAssets; its RowFilter is set by the type combo, and its INCLUDE
        /// column holds the ticks read by SelectedAssets.
        /// </summary>
        private DataView assetDV;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Label label2;
        private Label label1;
        public DateTimePicker dtpEnd;
        public DateTimePicker dtpStart;
        private GroupBox groupBox2;
        public RadioButton radVehicle;
        public RadioButton radContainer;
        public TxDataGrid dgAssets;
        private TableStylesCollection tableStylesCollection2;
        private TextBoxColumn col_DESCAsset;
        private BoolColumn col_USEAsset;
        private Label label5;
        public TxInterface.ComboBox cmbAssetType;
        public TxDataGrid dgParts;
        private TableStylesCollection tableStylesCollection1;
        private TextBoxColumn col_DESC;
        private BoolColumn col_USE;
        private CheckBox chkAsset;
        private CheckBox chkAll;
        private Panel pnlPart;

        /// <summary>
        /// Enumerates the asset grid's view, so only rows passing the current type filter count.
        /// Codes of rows whose INCLUDE is true are joined with commas. Vehicle codes are added
        /// bare; container codes are quoted with embedded quotes doubled, e.g. A1 and O'B give
        /// 'A1','O''B'. Returns an empty string when nothing is ticked.
        /// </summary>
        public string SelectedAssets
        {
            get
            {
                string assets = "";
                foreach (DataRowView dr in (DataView)dgAssets.DataSource)
                {
                    if (Convert.ToBoolean(dr["INCLUDE"]))
                    {
                        if (assets != "")
                        {
                            assets += ",";
                        }

                        if (radVehicle.Checked)
                        {
                            assets += dr["code"].ToString();
                        }
                        else
                        {
                            assets += "'" + dr["code"].ToString().Replace("'", "''") + "'";
                        }
                    }
                }

                return assets;
            }
        }

        /// <summary>
        /// Same join over the parts view using USE, with every code quoted, e.g. P1 and P2 give
        /// 'P1','P2'. USE is cast directly, so every row must hold a bool, as the Load handler
        /// ensures.
        /// </summary>
        public string SelectedParts
        {
            get
            {
                string parts = "";
                foreach (DataRowView dr in (DataView)dgParts.DataSource)
                {
                    if ((bool) dr["USE"])
                    {
                        if (parts != "")
                        {
                            parts += ",";
                        }

                        parts += "'" + dr["CODE"].ToString().Replace("'", "''") + "'";
                    }
                }

                return parts;
            }
        }

        /// <summary>
        /// Runs only the designer setup; unlike the Panel overload it does not call LoadAsset, so
        /// the asset combo and grid stay unbound until the Vehicle radio changes.
        /// </summary>
        public ucPartEfficiency()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sizes itself to fill the given panel and loads assets at once; parent must be non-null
        /// because its size is read.
        /// </summary>
        public ucPartEfficiency(Panel parent)
        {
            this.InitializeComponent();
            this.components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
            this.LoadAsset();
        }

        /// <summary>
        /// Sets both dates to today and loads active parts. It adds an in-memory USE column, all
        /// false, blocks adding or deleting rows, and binds the view. Setting chkAll last raises
        /// its handler, because it starts unchecked, and that handler ticks every part.
        /// </summary>
        private void ucPartEfficiency_Load(object sender, EventArgs e)
        {
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            dgParts.PercentageSizeColumns(new int[] { 20, 80 });

            DataView dv = _m_dbCompany.GetDataView(
                @"SELECT PT01_NUMBER as CODE, PT01_NUMBER + ' - ' + PT01_DESC as [DESC], PT01_ACTIVE as ACTIVE 
                                                     FROM PT01 
                                                     WHERE PT01_ACTIVE = 1
                                                     ORDER BY PT01_NUMBER",
                "PARTS");
            // USE is added to the fetched table, not selected in the query, so each row is
            // initialised before the grid or SelectedParts reads it.
            dv.Table.Columns.Add(new DataColumn("USE", typeof(bool)));
            foreach (DataRowView dr in dv)
            {
                dr["USE"] = false;
            }

            dv.AllowNew = false;
            dv.AllowDelete = false;
            dgParts.DataSource = dv;
            dgParts.PercentageSizeColumns(new int[] { 20, 80 });

            chkAll.Checked = true;
        }

        /// <summary>
        /// Sets USE on every part row to the header box's state and repaints; it relies on the Load
        /// handler having bound dgParts first.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView dr in (DataView)dgParts.DataSource)
            {
                dr["USE"] = chkAll.Checked;
            }

            dgParts.Refresh();
        }

        /// <summary>
        /// Vehicle reads types from CD13 and assets from TR01; Container uses CD16 and CI01. Each
        /// type query unions in an '- ALL -' row with an empty code, marked active so it sorts
        /// among the active types.
        /// </summary>
        private void LoadAsset()
        {
            string query = "";

            if (radVehicle.Checked)
            {
                query =
                    @"SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active 
                    union
                    SELECT CD13_CODE as AssetType_code,CD13_DESC as AssetType_desc,CD13_ACTIVE as AssetType_active 
                    FROM CD13 
                    ORDER BY AssetType_active DESC, AssetType_code";
            }
            else
            {
                query =
                    @"SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active 
                    union
                    SELECT CD16_CODE as AssetType_code,CD16_DESC as AssetType_desc,CD16_ACTIVE as AssetType_active 
                    FROM CD16 
                    ORDER BY AssetType_active DESC, AssetType_code";
            }

            assetTypeDV = _m_dbCompany.GetDataView(query, "AssetType");
            // assetDV is replaced only further down, so any SelectedIndexChanged raised by this
            // binding acts on the previous asset view, or does nothing on the first load while
            // assetDV is null.
            cmbAssetType.DataSource = assetTypeDV;
            cmbAssetType.InactiveField = "AssetType_ACTIVE";
            cmbAssetType.DisplayMember = "AssetType_DESC";
            cmbAssetType.ValueMember = "AssetType_CODE";

            // The handler is removed before it is added, so toggling the asset kind keeps a
            // single copy.
            col_DESCAsset.CellFormatHandler -=
                new CellFormatEventHandler(FormatCell);
            col_DESCAsset.CellFormatHandler +=
                new CellFormatEventHandler(FormatCell);

            if (radVehicle.Checked)
            {
                query = @"SELECT TR01_NUMB as code, cast(TR01_NUMB as varchar) + ' ' + TR01_DESC as [desc],  dbo.fn_AssetRepairable(TR01_NUMB,'')  as Asset_ACTIVE, tr01_type as Asset_Type,cast(0 as bit) as [INCLUDE]
                FROM TR01
                WHERE TR01_MI=1
                ORDER BY Asset_ACTIVE DESC, code";
            }
            else
            {
                query = @"SELECT CI01_UNIT as code, cast(CI01_UNIT as varchar) + ' ' + CI01_TYPE as [desc],  dbo.fn_AssetRepairable(0, CI01_UNIT) as Asset_ACTIVE, CI01_type as Asset_Type,cast(0 as bit) as [INCLUDE]
                FROM CI01
                WHERE CI01_MI=1
                ORDER BY Asset_ACTIVE DESC, code";
            }

            assetDV = _m_dbCompany.GetDataView(query, "Asset");
            // Rows arrive with INCLUDE 0; only assets whose Asset_ACTIVE from
            // dbo.fn_AssetRepairable is true start ticked, and the rest are painted red by
            // FormatCell.
            foreach (DataRowView dr in assetDV)
            {
                dr["INCLUDE"] = Convert.ToBoolean(dr["Asset_ACTIVE"]);
            }

            assetDV.AllowNew = false;
            assetDV.AllowDelete = false;
            // The table style maps to the table name Asset given to GetDataView above, so the
            // custom columns and FormatCell apply to this view.
            dgAssets.DataSource = assetDV;

            dgAssets.PercentageSizeColumns(new int[] { 20, 80 });
        }

        /// <summary>
        /// Filters assetDV to the chosen type, or clears the filter for the '- ALL -' row's empty
        /// code, doubling quotes, e.g. V'X gives Asset_Type='V''X'. A null or DBNull selection
        /// keeps the previous filter.
        /// </summary>
        private void cmbAssetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (assetDV != null)
            {
                if (cmbAssetType.SelectedValue != null &&
                    cmbAssetType.SelectedValue != System.DBNull.Value)
                {
                    string assetType = cmbAssetType.SelectedValue.ToString();

                    if (assetType == "")
                    {
                        assetDV.RowFilter = "";
                    }
                    else
                    {
                        assetDV.RowFilter = "Asset_Type='" + assetType.Replace("'", "''") + "'";
                    }
                }
            }

            // Unchecking chkAsset raises its handler when it was checked, clearing the visible
            // rows first. This loop then ticks every visible asset, overriding LoadAsset's
            // active-only default, and leaves the header box unchecked.
            if (assetDV != null)
            {
                chkAsset.Checked = false;

                // Default all assets to be retrieved
                foreach (DataRowView dr in assetDV)
                {
                    dr["INCLUDE"] = true;
                }
            }
        }

        /// <summary>
        /// Paints the asset description black when the row's Asset_ACTIVE is true and red
        /// otherwise, looking the row up by cfe.Row in the bound view.
        /// </summary>
        private void FormatCell(object sender, CellFormatEventArgs cfe)
        {
            if (Convert.ToBoolean(((DataView)dgAssets.DataSource)[cfe.Row]["Asset_ACTIVE"]))
            {
                cfe.ForeBrush = Brushes.Black;
            }
            else
            {
                cfe.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// Fires on both checking and unchecking, so selecting Container also reloads; the combo
        /// and asset view are rebuilt, dropping earlier ticks and filters.
        /// </summary>
        private void radVehicle_CheckedChanged(object sender, EventArgs e)
        {
            LoadAsset();
        }

        /// <summary>
        /// Sets INCLUDE on every asset row the filter shows to the header box's state; hidden rows
        /// keep their value. Invalidate(true) repaints the grid and its children.
        /// </summary>
        private void chkAsset_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView dr in (DataView)dgAssets.DataSource)
            {
                dr["INCLUDE"] = chkAsset.Checked;
            }
            dgAssets.Invalidate(true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: Vehicle starts checked, the date pickers get fixed minimum and maximum
        /// dates, and the two table styles map to the table names Asset and PARTS.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.label1 = new Label();
            this.dtpEnd = new DateTimePicker();
            this.dtpStart = new DateTimePicker();
            this.groupBox2 = new GroupBox();
            this.radVehicle = new RadioButton();
            this.radContainer = new RadioButton();
            this.dgAssets = new TxDataGrid();
            this.tableStylesCollection2 = new TableStylesCollection();
            this.col_USEAsset = new BoolColumn();
            this.col_DESCAsset = new TextBoxColumn();
            this.label5 = new Label();
            this.cmbAssetType = new TxInterface.ComboBox();
            this.dgParts = new TxDataGrid();
            this.tableStylesCollection1 = new TableStylesCollection();
            this.col_USE = new BoolColumn();
            this.col_DESC = new TextBoxColumn();
            this.chkAsset = new CheckBox();
            this.chkAll = new CheckBox();
            this.pnlPart = new Panel();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.dgAssets).BeginInit();
            ((ISupportInitialize)this.dgParts).BeginInit();
            this.pnlPart.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new Point(-31, 63);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new Point(-31, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new Point(75, 64);
            this.dtpEnd.MaxDate = new DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(200, 21);
            this.dtpEnd.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new Point(75, 29);
            this.dtpStart.MaxDate = new DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new Size(200, 21);
            this.dtpStart.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radVehicle);
            this.groupBox2.Controls.Add(this.radContainer);
            this.groupBox2.Location = new Point(316, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(91, 65);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Asset Type";
            // 
            // radVehicle
            // 
            this.radVehicle.AutoSize = true;
            this.radVehicle.Checked = true;
            this.radVehicle.Location = new Point(7, 18);
            this.radVehicle.Name = "radVehicle";
            this.radVehicle.Size = new Size(58, 17);
            this.radVehicle.TabIndex = 0;
            this.radVehicle.TabStop = true;
            this.radVehicle.Text = "Vehicle";
            this.radVehicle.UseVisualStyleBackColor = true;
            this.radVehicle.CheckedChanged += new EventHandler(this.radVehicle_CheckedChanged);
            // 
            // radContainer
            // 
            this.radContainer.AutoSize = true;
            this.radContainer.Location = new Point(7, 41);
            this.radContainer.Name = "radContainer";
            this.radContainer.Size = new Size(72, 17);
            this.radContainer.TabIndex = 1;
            this.radContainer.Text = "Container";
            this.radContainer.UseVisualStyleBackColor = true;
            // 
            // dgAssets
            // 
            this.dgAssets.AllowColumnMoving = false;
            this.dgAssets.AllowColumnResizing = false;
            this.dgAssets.AllowMouseWheelScroll = true;
            this.dgAssets.AllowRowDelete = false;
            this.dgAssets.AllowRowMoving = false;
            this.dgAssets.AllowRowResizing = false;
            this.dgAssets.BackgroundColor = Color.FromArgb(248, 248, 243);
            this.dgAssets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgAssets.CannotMoveRowsBefore = -1;
            this.dgAssets.CaptionVisible = false;
            this.dgAssets.CatchCmdKeys = false;
            this.dgAssets.DataMember = "";
            this.dgAssets.FlatMode = true;
            this.dgAssets.HeaderForeColor = SystemColors.ControlText;
            this.dgAssets.HScrollPosition = 0;
            this.dgAssets.IgnoreMiddleClick = false;
            this.dgAssets.IntelligentContextMenu = null;
            this.dgAssets.KeyboardComboBox = false;
            this.dgAssets.Location = new Point(109, 55);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new Size(365, 178);
            this.dgAssets.TabIndex = 12;
            this.dgAssets.TableStyles.AddRange(new DataGridTableStyle[] { this.tableStylesCollection2 });
            this.dgAssets.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgAssets;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new DataGridColumnStyle[] { this.col_USEAsset, this.col_DESCAsset });
            this.tableStylesCollection2.HeaderBackColor = Color.FromArgb(103, 144, 117);
            this.tableStylesCollection2.HeaderForeColor = Color.White;
            this.tableStylesCollection2.MappingName = "Asset";
            this.tableStylesCollection2.SelectionBackColor = Color.FromArgb(245, 247, 179);
            this.tableStylesCollection2.SelectionForeColor = SystemColors.WindowText;
            // 
            // col_USEAsset
            // 
            this.col_USEAsset.CellFormatHandler = null;
            this.col_USEAsset.ColumnNumber = 0;
            this.col_USEAsset.MappingName = "INCLUDE";
            this.col_USEAsset.PaintRed = false;
            this.col_USEAsset.ReadOnly = true;
            this.col_USEAsset.SingleClickCheckBoxChange = true;
            this.col_USEAsset.Width = 75;
            // 
            // col_DESCAsset
            // 
            this.col_DESCAsset.CellFormatHandler = null;
            this.col_DESCAsset.ColumnNumber = 0;
            this.col_DESCAsset.Format = "";
            this.col_DESCAsset.FormatInfo = null;
            this.col_DESCAsset.HeaderText = "Asset";
            this.col_DESCAsset.IsPhoneNumber = false;
            this.col_DESCAsset.MakeCellsUnEditable = false;
            this.col_DESCAsset.MappingName = "desc";
            this.col_DESCAsset.MaxLength = 32767;
            this.col_DESCAsset.NullText = "";
            this.col_DESCAsset.ReadOnly = true;
            this.col_DESCAsset.Width = 75;
            // 
            // label5
            // 
            this.label5.Location = new Point(28, 11);
            this.label5.Name = "label5";
            this.label5.Size = new Size(75, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "Asset Type:";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbAssetType
            // 
            this.cmbAssetType.AllowDropListBoundChange = false;
            this.cmbAssetType.AutoDropDownWidthSizing = true;
            this.cmbAssetType.ComboBoxArrow = Color.Black;
            this.cmbAssetType.ComboBoxBackground = Color.White;
            this.cmbAssetType.ComboBoxBorder = Color.Black;
            this.cmbAssetType.ComboBoxButton = Color.LightGray;
            this.cmbAssetType.ComboBoxItemBorder = Color.FromArgb(0, 64, 0);
            this.cmbAssetType.ComboBoxSelection = Color.FromArgb(245, 247, 179);
            this.cmbAssetType.ComboBoxTextColor = SystemColors.MenuText;
            this.cmbAssetType.ComboItemFormatHandler = null;
            this.cmbAssetType.DisabledComboBoxArrow = Color.Black;
            this.cmbAssetType.DisabledComboBoxBackground = SystemColors.Control;
            this.cmbAssetType.DisabledComboBoxBorder = Color.Black;
            this.cmbAssetType.DisabledComboBoxButton = Color.LightGray;
            this.cmbAssetType.DisabledComboBoxTextColor = SystemColors.Control;
            this.cmbAssetType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbAssetType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAssetType.DropDownWithSpace = true;
            this.cmbAssetType.EmptyDisplayMember = null;
            this.cmbAssetType.EmptyValue = false;
            this.cmbAssetType.EmptyValueMember = null;
            this.cmbAssetType.FormattingEnabled = true;
            this.cmbAssetType.HighlightComboBoxArrow = Color.Black;
            this.cmbAssetType.HighlightComboBoxBackground = Color.White;
            this.cmbAssetType.HighlightComboBoxBorder = Color.FromArgb(0, 64, 0);
            this.cmbAssetType.HighlightComboBoxButton = Color.FromArgb(162, 198, 172);
            this.cmbAssetType.InactiveField = null;
            this.cmbAssetType.Location = new Point(109, 11);
            this.cmbAssetType.Name = "cmbAssetType";
            this.cmbAssetType.Size = new Size(200, 22);
            this.cmbAssetType.TabIndex = 10;
            this.cmbAssetType.SelectedIndexChanged += new EventHandler(this.cmbAssetType_SelectedIndexChanged);
            // 
            // dgParts
            // 
            this.dgParts.AllowColumnMoving = false;
            this.dgParts.AllowColumnResizing = false;
            this.dgParts.AllowMouseWheelScroll = true;
            this.dgParts.AllowRowDelete = false;
            this.dgParts.AllowRowMoving = false;
            this.dgParts.AllowRowResizing = false;
            this.dgParts.BackgroundColor = Color.FromArgb(248, 248, 243);
            this.dgParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgParts.CannotMoveRowsBefore = -1;
            this.dgParts.CaptionVisible = false;
            this.dgParts.CatchCmdKeys = false;
            this.dgParts.DataMember = "";
            this.dgParts.FlatMode = true;
            this.dgParts.HeaderForeColor = SystemColors.ControlText;
            this.dgParts.HScrollPosition = 0;
            this.dgParts.IgnoreMiddleClick = false;
            this.dgParts.IntelligentContextMenu = null;
            this.dgParts.KeyboardComboBox = false;
            this.dgParts.Location = new Point(109, 239);
            this.dgParts.Name = "dgParts";
            this.dgParts.OnlyDoubleClickOnCell = true;
            this.dgParts.OnlySelectEntireRow = false;
            this.dgParts.OnlySelectOneRow = true;
            this.dgParts.OnlySingleClickOnCell = false;
            this.dgParts.RequireMouseDownBeforeMouseUp = false;
            this.dgParts.RightMouseSelects = false;
            this.dgParts.RowHeadersVisible = false;
            this.dgParts.SelectEntireRowOnCellClick = true;
            this.dgParts.Size = new Size(365, 169);
            this.dgParts.TabIndex = 4;
            this.dgParts.TableStyles.AddRange(new DataGridTableStyle[] { this.tableStylesCollection1 });
            this.dgParts.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgParts;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new DataGridColumnStyle[] { this.col_USE, this.col_DESC });
            this.tableStylesCollection1.HeaderBackColor = Color.FromArgb(103, 144, 117);
            this.tableStylesCollection1.HeaderForeColor = Color.White;
            this.tableStylesCollection1.MappingName = "PARTS";
            this.tableStylesCollection1.SelectionBackColor = Color.FromArgb(245, 247, 179);
            this.tableStylesCollection1.SelectionForeColor = SystemColors.WindowText;
            // 
            // col_USE
            // 
            this.col_USE.CellFormatHandler = null;
            this.col_USE.ColumnNumber = 0;
            this.col_USE.MappingName = "USE";
            this.col_USE.PaintRed = false;
            this.col_USE.SingleClickCheckBoxChange = true;
            this.col_USE.Width = 75;
            // 
            // col_DESC
            // 
            this.col_DESC.CellFormatHandler = null;
            this.col_DESC.ColumnNumber = 0;
            this.col_DESC.Format = "";
            this.col_DESC.FormatInfo = null;
            this.col_DESC.HeaderText = "Part";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // chkAsset
            // 
            this.chkAsset.BackColor = Color.FromArgb(103, 144, 117);
            this.chkAsset.Location = new Point(135, 58);
            this.chkAsset.Name = "chkAsset";
            this.chkAsset.Size = new Size(13, 13);
            this.chkAsset.TabIndex = 13;
            this.chkAsset.UseVisualStyleBackColor = false;
            this.chkAsset.CheckedChanged += new EventHandler(this.chkAsset_CheckedChanged);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = Color.SeaGreen;
            this.chkAll.Location = new Point(135, 242);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new Size(15, 14);
            this.chkAll.TabIndex = 5;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // pnlPart
            // 
            this.pnlPart.Controls.Add(this.chkAll);
            this.pnlPart.Controls.Add(this.chkAsset);
            this.pnlPart.Controls.Add(this.dgParts);
            this.pnlPart.Controls.Add(this.cmbAssetType);
            this.pnlPart.Controls.Add(this.label5);
            this.pnlPart.Controls.Add(this.dgAssets);
            this.pnlPart.Location = new Point(-33, 94);
            this.pnlPart.Name = "pnlPart";
            this.pnlPart.Size = new Size(497, 470);
            this.pnlPart.TabIndex = 15;
            // 
            // ucPartEfficiency
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.pnlPart);
            this.Name = "ucPartEfficiency";
            this.Size = new Size(584, 620);
            this.Load += new EventHandler(this.ucPartEfficiency_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.dgAssets).EndInit();
            ((ISupportInitialize)this.dgParts).EndInit();
            this.pnlPart.ResumeLayout(false);
            this.pnlPart.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
