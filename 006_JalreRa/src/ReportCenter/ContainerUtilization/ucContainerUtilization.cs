/*
 * Provides the filter panel for a container utilization report: a start and end date, an
 * assignment choice, and three checkable lists of container types, yards and sizes. LoadGrids
 * fills each list from a company database query with a USE bit column that starts false. The Load
 * handler then ticks the three "all" boxes, and their CheckedChanged handlers copy that state into
 * every row's USE value. The public properties read the dates, the radio choice and the ticked
 * rows back out of the grids' DataViews. The "all" handlers cast and walk each grid's DataSource,
 * so they depend on LoadGrids having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TxInterface;
using MelveZo;

namespace JalreRa.ReportCenter.ContainerUtilization {
    public class ucContainerUtilization : JalreRa.ReportCenter.Common.ucBase {
        private System.ComponentModel.IContainer components;

        private TxDateTimePicker dtpStart;
        private TxDateTimePicker dtpEnd;
        private Label label1;
        private Label label2;
        private TxDataGrid dgType;
        private Label label3;
        private Label label4;
        private TxDataGrid dgYard;
        private Label label5;
        private TxDataGrid dgSize;
        private TableStylesCollection tableStylesCollection1;
        private BoolColumn col_USE_TYPE;
        private TextBoxColumn col_DESC_TYPE;
        private TableStylesCollection tableStylesCollection2;
        private BoolColumn col_USE_YARD;
        private TextBoxColumn col_DESC_YARD;
        private TableStylesCollection tableStylesCollection3;
        private BoolColumn col_USE_SIZE;
        private TextBoxColumn col_DESC_SIZE;
        private CheckBox chkAllType;
        private CheckBox chkAllYard;
        private CheckBox chkAllSize;
        private GroupBox groupBox1;
        private RadioButton radAll;
        private RadioButton radAssigned;
        private RadioButton radUnassigned;

        public DateTime StartDate {
            get { return dtpStart.Value; }
        }

        public DateTime EndDate {
            get { return dtpEnd.Value; }
        }

        /// <summary>
        /// Collects CD16_CODE from each row whose USE is true, in the view's order (active types
        /// first, then by description). Returns an empty list when the grid has no data source.
        /// </summary>
        public List<string> ContainerTypes {
            get {
                List<string> tTypes = new List<string>();

                if (dgType.DataSource != null) {
                    foreach (DataRowView drv in ((DataView)dgType.DataSource)) {
                        if (Convert.ToBoolean(drv["USE"])) {
                            tTypes.Add(drv["CD16_CODE"].ToString());
                        }
                    }
                }

                return tTypes;
            }
        }

        public List<string> ContainerYards {
            get {
                List<string> tYards = new List<string>();

                if (dgYard.DataSource != null) {                    
                    foreach (DataRowView drv in ((DataView)dgYard.DataSource)) {
                        if (Convert.ToBoolean(drv["USE"])) {
                            tYards.Add(drv["CD30_CODE"].ToString());
                        }
                    }
                }

                return tYards;
            }
        }


        /// <summary>
        /// Returns the SIZE text that the query builds from the number, a space and the unit, so a
        /// row with size 20 and unit FT yields "20 FT". The query aliases "use" and "size" in
        /// lowercase, and DataRow's case-insensitive column lookup still finds them here.
        /// </summary>
        public List<string> Sizes {
            get {
                List<string> tSizes = new List<string>();

                if (dgSize.DataSource != null) {
                    foreach (DataRowView drv in ((DataView)dgSize.DataSource)) {
                        if (Convert.ToBoolean(drv["USE"])) {
                            tSizes.Add(drv["SIZE"].ToString());
                        }
                    }
                }

                return tSizes;
            }
        }


        /// <summary>
        /// The checks run in a fixed order: Unassigned first, then Assigned, and "All" otherwise.
        /// radAll starts checked in InitializeComponent, so an untouched panel reports "All".
        /// </summary>
        public string ContainerAssignment {
            get {
                string containerAss = "";
                if (radUnassigned.Checked) {
                    containerAss = "Unassigned";
                }
                else if (radAssigned.Checked) {
                    containerAss = "Assigned";
                }
                else {
                    containerAss = "All";
                }

                return containerAss;
            }
        }

        /// <summary>
        /// Returns false as soon as one row is unticked. A loaded view with zero rows returns true,
        /// and a grid with no data source returns false.
        /// </summary>
        public bool AllTypes {
            get {
                if (dgType.DataSource != null) {
                    foreach (DataRowView drv in ((DataView)dgType.DataSource)) {
                        if (!Convert.ToBoolean(drv["USE"])) {
                            return false;                          
                        }
                    }
                    return true;
                }

                return false;
            }
        }

        public bool AllYards {
            get
            {
                if (dgYard.DataSource != null)
                {
                    foreach (DataRowView drv in ((DataView)dgYard.DataSource))
                    {
                        if (!Convert.ToBoolean(drv["USE"]))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        public bool AllSizes {
            get {
                if (dgSize.DataSource != null) {
                    foreach (DataRowView drv in ((DataView)dgSize.DataSource)) {
                        if (!Convert.ToBoolean(drv["USE"])) {
                            return false;
                        }
                    }
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// After InitializeComponent, components is set to null, so Dispose skips the
        /// components.Dispose call. The control docks itself at the origin of the given panel and
        /// takes the panel's size.
        /// </summary>
        public ucContainerUtilization(Panel parent)
            : base() {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        private void ucContainerUtilization_Load(object sender, EventArgs e) {
            // Replaces the fixed dates set at design time with today's date.
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            LoadGrids();

            // The boxes start unchecked, so setting them to true raises CheckedChanged. That marks
            // every row as selected, and the report therefore defaults to all types, yards and
            // sizes.
            chkAllType.Checked = true;
            chkAllYard.Checked = true;
            chkAllSize.Checked = true;
        }

        private void LoadGrids() {
            // "cast(0 as bit)" adds a boolean USE column, starting false, for the checkbox column
            // to bind to. Rows are sorted with active codes first. AllowNew and AllowDelete are
            // turned off so the grid cannot add or remove rows.
            string sql = @"SELECT cast(0 as bit) as [USE], CD16_CODE, CD16_DESC, CD16_ACTIVE as ACTIVE FROM CD16 ORDER BY CD16_ACTIVE DESC, CD16_DESC ASC";
            DataView tTypes = _m_dbCompany.GetDataView(sql, "CD16");
            tTypes.AllowNew = false;
            tTypes.AllowDelete = false;
            dgType.DataSource = tTypes;
            dgType.PercentageSizeColumns(new int[] { 20, 80 });

            sql = @"SELECT cast(0 as bit) as [USE], CD30_CODE,CD30_DESC,CD30_ACTIVE as ACTIVE FROM CD30 ORDER BY CD30_ACTIVE DESC, CD30_DESC ASC";
            DataView tYards = _m_dbCompany.GetDataView(sql, "CD30");
            tYards.AllowNew = false;
            tYards.AllowDelete = false;
            dgYard.DataSource = tYards;
            dgYard.PercentageSizeColumns(new int[] { 20, 80 });

            // DISTINCT keeps each size and unit pair only once, however many ci01 rows share it.
            sql = @"
                select distinct cast(0 as bit) as [use], ci01_size, ci01_uom, cast(ci01_size as varchar(10)) + ' ' + ci01_uom as size
                from ci01
                order by ci01_uom, ci01_size";
            DataView tSizes = _m_dbCompany.GetDataView(sql, "size");
            tSizes.AllowNew = false;
            tSizes.AllowDelete = false;
            dgSize.DataSource = tSizes;
            dgSize.PercentageSizeColumns(new int[] { 20, 80 });

            // The formatting handlers are attached only once the views exist, because they index
            // those views by row. The size list has no ACTIVE column, so it gets no handler.
            col_DESC_TYPE.CellFormatHandler += new CellFormatEventHandler(ColorTypeCells);
            col_DESC_YARD.CellFormatHandler += new CellFormatEventHandler(ColorYardCells);

        }
        /// <summary>
        /// Looks up the row being painted by e.Row in the bound view. When that row's ACTIVE value
        /// is false, the description is drawn in red.
        /// </summary>
        private void ColorTypeCells(object sender, CellFormatEventArgs e)
        {
            if (dgType.DataSource != null )
            {
                if (!Convert.ToBoolean(((DataView)dgType.DataSource)[e.Row]["ACTIVE"]))
                {
                    e.ForeBrush = Brushes.Red;
                }
            }
        }

        private void ColorYardCells(object sender, CellFormatEventArgs e)
        {
            if (dgYard.DataSource != null)
            {
                if (!Convert.ToBoolean(((DataView)dgYard.DataSource)[e.Row]["ACTIVE"]))
                {
                    e.ForeBrush = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Writes the box's state into every row, so unticking it also clears every row. Refresh
        /// repaints the grid so the changed checkboxes show.
        /// </summary>
        private void chkAllType_CheckedChanged(object sender, EventArgs e) {
            foreach (DataRowView drv in ((DataView)dgType.DataSource)) {
                drv["USE"] = chkAllType.Checked;
            }
            dgType.Refresh();
        }

        private void chkAllYard_CheckedChanged(object sender, EventArgs e) {
            foreach (DataRowView drv in ((DataView)dgYard.DataSource)) {
                drv["USE"] = chkAllYard.Checked;
            }
            dgYard.Refresh();
        }

        private void chkAllSize_CheckedChanged(object sender, EventArgs e) {
            foreach (DataRowView drv in ((DataView)dgSize.DataSource)) {
                drv["USE"] = chkAllSize.Checked;
            }
            dgSize.Refresh();
        }

        /// <summary>
        /// Releases components only when disposing from code and the container exists; the base
        /// class always gets the call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The date pickers' design-time values are overwritten in the Load
        /// handler. Each table style's MappingName and column MappingNames tie the grid columns to
        /// the query's table and column names.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAllType = new System.Windows.Forms.CheckBox();
            this.chkAllYard = new System.Windows.Forms.CheckBox();
            this.chkAllSize = new System.Windows.Forms.CheckBox();
            this.dgSize = new TxInterface.TxDataGrid();
            this.tableStylesCollection3 = new TxInterface.TableStylesCollection();
            this.col_USE_SIZE = new TxInterface.BoolColumn();
            this.col_DESC_SIZE = new TxInterface.TextBoxColumn();
            this.dgYard = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USE_YARD = new TxInterface.BoolColumn();
            this.col_DESC_YARD = new TxInterface.TextBoxColumn();
            this.dgType = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE_TYPE = new TxInterface.BoolColumn();
            this.col_DESC_TYPE = new TxInterface.TextBoxColumn();
            this.dtpEnd = new TxInterface.TxDateTimePicker();
            this.dtpStart = new TxInterface.TxDateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radAssigned = new System.Windows.Forms.RadioButton();
            this.radUnassigned = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgYard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgType)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(21, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(21, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(21, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Container Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(260, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 23);
            this.label4.TabIndex = 7;
            this.label4.Text = "Container Yard:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(500, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "Container Size:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAllType
            // 
            this.chkAllType.AutoSize = true;
            this.chkAllType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllType.Location = new System.Drawing.Point(35, 142);
            this.chkAllType.Name = "chkAllType";
            this.chkAllType.Size = new System.Drawing.Size(15, 14);
            this.chkAllType.TabIndex = 3;
            this.chkAllType.UseVisualStyleBackColor = false;
            this.chkAllType.CheckedChanged += new System.EventHandler(this.chkAllType_CheckedChanged);
            // 
            // chkAllYard
            // 
            this.chkAllYard.AutoSize = true;
            this.chkAllYard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllYard.Location = new System.Drawing.Point(274, 142);
            this.chkAllYard.Name = "chkAllYard";
            this.chkAllYard.Size = new System.Drawing.Size(15, 14);
            this.chkAllYard.TabIndex = 5;
            this.chkAllYard.UseVisualStyleBackColor = false;
            this.chkAllYard.CheckedChanged += new System.EventHandler(this.chkAllYard_CheckedChanged);
            // 
            // chkAllSize
            // 
            this.chkAllSize.AutoSize = true;
            this.chkAllSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllSize.Location = new System.Drawing.Point(514, 141);
            this.chkAllSize.Name = "chkAllSize";
            this.chkAllSize.Size = new System.Drawing.Size(15, 14);
            this.chkAllSize.TabIndex = 7;
            this.chkAllSize.UseVisualStyleBackColor = false;
            this.chkAllSize.CheckedChanged += new System.EventHandler(this.chkAllSize_CheckedChanged);
            // 
            // dgSize
            // 
            this.dgSize.AllowColumnMoving = false;
            this.dgSize.AllowColumnResizing = false;
            this.dgSize.AllowMouseWheelScroll = true;
            this.dgSize.AllowRowDelete = false;
            this.dgSize.AllowRowMoving = false;
            this.dgSize.AllowRowResizing = false;
            this.dgSize.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSize.CannotMoveRowsBefore = -1;
            this.dgSize.CaptionVisible = false;
            this.dgSize.CatchCmdKeys = false;
            this.dgSize.DataMember = "";
            this.dgSize.FlatMode = true;
            this.dgSize.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSize.HScrollPosition = 0;
            this.dgSize.IgnoreMiddleClick = false;
            this.dgSize.IntelligentContextMenu = null;
            this.dgSize.KeyboardComboBox = false;
            this.dgSize.Location = new System.Drawing.Point(503, 138);
            this.dgSize.Name = "dgSize";
            this.dgSize.OnlyDoubleClickOnCell = true;
            this.dgSize.OnlySelectEntireRow = false;
            this.dgSize.OnlySelectOneRow = false;
            this.dgSize.OnlySingleClickOnCell = false;
            this.dgSize.RequireMouseDownBeforeMouseUp = false;
            this.dgSize.RightMouseSelects = false;
            this.dgSize.SelectEntireRowOnCellClick = true;
            this.dgSize.Size = new System.Drawing.Size(221, 209);
            this.dgSize.TabIndex = 8;
            this.dgSize.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection3});
            this.dgSize.VScrollPosition = 0;
            // 
            // tableStylesCollection3
            // 
            this.tableStylesCollection3.DataGrid = this.dgSize;
            this.tableStylesCollection3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_SIZE,
            this.col_DESC_SIZE});
            this.tableStylesCollection3.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection3.MappingName = "SIZE";
            this.tableStylesCollection3.ReadOnly = true;
            this.tableStylesCollection3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_SIZE
            // 
            this.col_USE_SIZE.AllowNull = false;
            this.col_USE_SIZE.CellFormatHandler = null;
            this.col_USE_SIZE.ColumnNumber = 0;
            this.col_USE_SIZE.MappingName = "USE";
            this.col_USE_SIZE.PaintRed = false;
            this.col_USE_SIZE.SingleClickCheckBoxChange = true;
            this.col_USE_SIZE.Width = 75;
            // 
            // col_DESC_SIZE
            // 
            this.col_DESC_SIZE.CellFormatHandler = null;
            this.col_DESC_SIZE.ColumnNumber = 0;
            this.col_DESC_SIZE.Format = "";
            this.col_DESC_SIZE.FormatInfo = null;
            this.col_DESC_SIZE.HeaderText = "Size";
            this.col_DESC_SIZE.IsPhoneNumber = false;
            this.col_DESC_SIZE.MakeCellsUnEditable = false;
            this.col_DESC_SIZE.MappingName = "SIZE";
            this.col_DESC_SIZE.MaxLength = 32767;
            this.col_DESC_SIZE.NullText = "";
            this.col_DESC_SIZE.Width = 75;
            // 
            // dgYard
            // 
            this.dgYard.AllowColumnMoving = false;
            this.dgYard.AllowColumnResizing = false;
            this.dgYard.AllowMouseWheelScroll = true;
            this.dgYard.AllowRowDelete = false;
            this.dgYard.AllowRowMoving = false;
            this.dgYard.AllowRowResizing = false;
            this.dgYard.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgYard.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgYard.CannotMoveRowsBefore = -1;
            this.dgYard.CaptionVisible = false;
            this.dgYard.CatchCmdKeys = false;
            this.dgYard.DataMember = "";
            this.dgYard.FlatMode = true;
            this.dgYard.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgYard.HScrollPosition = 0;
            this.dgYard.IgnoreMiddleClick = false;
            this.dgYard.IntelligentContextMenu = null;
            this.dgYard.KeyboardComboBox = false;
            this.dgYard.Location = new System.Drawing.Point(263, 138);
            this.dgYard.Name = "dgYard";
            this.dgYard.OnlyDoubleClickOnCell = true;
            this.dgYard.OnlySelectEntireRow = false;
            this.dgYard.OnlySelectOneRow = false;
            this.dgYard.OnlySingleClickOnCell = false;
            this.dgYard.RequireMouseDownBeforeMouseUp = false;
            this.dgYard.RightMouseSelects = false;
            this.dgYard.SelectEntireRowOnCellClick = true;
            this.dgYard.Size = new System.Drawing.Size(221, 209);
            this.dgYard.TabIndex = 6;
            this.dgYard.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgYard.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgYard;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_YARD,
            this.col_DESC_YARD});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "CD30";
            this.tableStylesCollection2.ReadOnly = true;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_YARD
            // 
            this.col_USE_YARD.AllowNull = false;
            this.col_USE_YARD.CellFormatHandler = null;
            this.col_USE_YARD.ColumnNumber = 0;
            this.col_USE_YARD.MappingName = "USE";
            this.col_USE_YARD.PaintRed = false;
            this.col_USE_YARD.SingleClickCheckBoxChange = true;
            this.col_USE_YARD.Width = 75;
            // 
            // col_DESC_YARD
            // 
            this.col_DESC_YARD.CellFormatHandler = null;
            this.col_DESC_YARD.ColumnNumber = 0;
            this.col_DESC_YARD.Format = "";
            this.col_DESC_YARD.FormatInfo = null;
            this.col_DESC_YARD.HeaderText = "Container Yard";
            this.col_DESC_YARD.IsPhoneNumber = false;
            this.col_DESC_YARD.MakeCellsUnEditable = false;
            this.col_DESC_YARD.MappingName = "CD30_DESC";
            this.col_DESC_YARD.MaxLength = 32767;
            this.col_DESC_YARD.NullText = "";
            this.col_DESC_YARD.Width = 75;
            // 
            // dgType
            // 
            this.dgType.AllowColumnMoving = false;
            this.dgType.AllowColumnResizing = false;
            this.dgType.AllowMouseWheelScroll = true;
            this.dgType.AllowRowDelete = false;
            this.dgType.AllowRowMoving = false;
            this.dgType.AllowRowResizing = false;
            this.dgType.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgType.CannotMoveRowsBefore = -1;
            this.dgType.CaptionVisible = false;
            this.dgType.CatchCmdKeys = false;
            this.dgType.DataMember = "";
            this.dgType.FlatMode = true;
            this.dgType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgType.HScrollPosition = 0;
            this.dgType.IgnoreMiddleClick = false;
            this.dgType.IntelligentContextMenu = null;
            this.dgType.KeyboardComboBox = false;
            this.dgType.Location = new System.Drawing.Point(24, 138);
            this.dgType.Name = "dgType";
            this.dgType.OnlyDoubleClickOnCell = true;
            this.dgType.OnlySelectEntireRow = false;
            this.dgType.OnlySelectOneRow = false;
            this.dgType.OnlySingleClickOnCell = false;
            this.dgType.RequireMouseDownBeforeMouseUp = false;
            this.dgType.RightMouseSelects = false;
            this.dgType.SelectEntireRowOnCellClick = true;
            this.dgType.Size = new System.Drawing.Size(221, 209);
            this.dgType.TabIndex = 4;
            this.dgType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgType.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgType;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_TYPE,
            this.col_DESC_TYPE});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "CD16";
            this.tableStylesCollection1.ReadOnly = true;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_TYPE
            // 
            this.col_USE_TYPE.AllowNull = false;
            this.col_USE_TYPE.CellFormatHandler = null;
            this.col_USE_TYPE.ColumnNumber = 0;
            this.col_USE_TYPE.MappingName = "USE";
            this.col_USE_TYPE.PaintRed = false;
            this.col_USE_TYPE.SingleClickCheckBoxChange = true;
            this.col_USE_TYPE.Width = 75;
            // 
            // col_DESC_TYPE
            // 
            this.col_DESC_TYPE.CellFormatHandler = null;
            this.col_DESC_TYPE.ColumnNumber = 0;
            this.col_DESC_TYPE.Format = "";
            this.col_DESC_TYPE.FormatInfo = null;
            this.col_DESC_TYPE.HeaderText = "Container Type";
            this.col_DESC_TYPE.IsPhoneNumber = false;
            this.col_DESC_TYPE.MakeCellsUnEditable = false;
            this.col_DESC_TYPE.MappingName = "CD16_DESC";
            this.col_DESC_TYPE.MaxLength = 32767;
            this.col_DESC_TYPE.NullText = "";
            this.col_DESC_TYPE.Width = 75;
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllignedToRight = false;
            this.dtpEnd.AllowNoDate = false;
            this.dtpEnd.DateText = "Wed., July 18, 2018";
            this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEnd.Format = TxInterface.DateFormats.Long;
            this.dtpEnd.Location = new System.Drawing.Point(95, 54);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(196, 20);
            this.dtpEnd.TabIndex = 1;
            this.dtpEnd.Value = new System.DateTime(2018, 7, 18, 0, 0, 0, 0);
            // 
            // dtpStart
            // 
            this.dtpStart.AllignedToRight = false;
            this.dtpStart.AllowNoDate = false;
            this.dtpStart.DateText = "Wed., July 18, 2018";
            this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.Format = TxInterface.DateFormats.Long;
            this.dtpStart.Location = new System.Drawing.Point(95, 28);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(196, 20);
            this.dtpStart.TabIndex = 0;
            this.dtpStart.Value = new System.DateTime(2018, 7, 18, 0, 0, 0, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radAll);
            this.groupBox1.Controls.Add(this.radAssigned);
            this.groupBox1.Controls.Add(this.radUnassigned);
            this.groupBox1.Location = new System.Drawing.Point(332, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(275, 47);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Container Assignments";
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Checked = true;
            this.radAll.Location = new System.Drawing.Point(212, 20);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(36, 17);
            this.radAll.TabIndex = 2;
            this.radAll.TabStop = true;
            this.radAll.Text = "All";
            this.radAll.UseVisualStyleBackColor = true;
            // 
            // radAssigned
            // 
            this.radAssigned.AutoSize = true;
            this.radAssigned.Location = new System.Drawing.Point(112, 20);
            this.radAssigned.Name = "radAssigned";
            this.radAssigned.Size = new System.Drawing.Size(68, 17);
            this.radAssigned.TabIndex = 1;
            this.radAssigned.Text = "Assigned";
            this.radAssigned.UseVisualStyleBackColor = true;
            // 
            // radUnassigned
            // 
            this.radUnassigned.AutoSize = true;
            this.radUnassigned.Location = new System.Drawing.Point(7, 21);
            this.radUnassigned.Name = "radUnassigned";
            this.radUnassigned.Size = new System.Drawing.Size(80, 17);
            this.radUnassigned.TabIndex = 0;
            this.radUnassigned.Text = "Unassigned";
            this.radUnassigned.UseVisualStyleBackColor = true;
            // 
            // ucContainerUtilization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkAllSize);
            this.Controls.Add(this.chkAllYard);
            this.Controls.Add(this.chkAllType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgYard);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dgType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Name = "ucContainerUtilization";
            this.Size = new System.Drawing.Size(752, 532);
            this.Load += new System.EventHandler(this.ucContainerUtilization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgYard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgType)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
