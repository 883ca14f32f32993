/*
 * Sets up a container availability report filter panel. On load it fills a size drop-down from the
 * distinct ci01 sizes plus an extra all-sizes entry. It binds cd16 container types to a grid with
 * an include checkbox on each row, and loads cd32 container styles into a table of the same shape
 * that is not bound here. Every type and style starts included, and the header checkbox sets the
 * include flag on all type rows at once. One shared cell handler paints the grid, highlighting the
 * current row and showing inactive types in red.
 */
namespace JalreRa.ReportCenter.ContainerAvailability
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using JalreRa.ReportCenter.Common;
    using TxInterface;

    public class ucContainerAvailability : ucBase
    {
        public System.Collections.ArrayList specificList;
        private System.Windows.Forms.Label label1;
        private IContainer components;
        public DataTable dtContainerTypes;
        public DataTable dtContainerStyles;
        private System.Windows.Forms.CheckBox chkAllContainerTypes;
        internal TxDataGrid dgContainerTypes;
        public ComboBox cmbContainerSize;
        private TableStylesCollection tscContainerTypes;
        private BoolColumn colContTypeInclude;
        private TextBoxColumn colContainerType;

        /// <summary>
        /// Makes the given panel the parent and sizes the control to fill it from its top-left
        /// corner.
        /// </summary>
        public ucContainerAvailability(System.Windows.Forms.Panel parent)
        {
            InitializeComponent();
            components = null;
            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.chkAllContainerTypes = new System.Windows.Forms.CheckBox();
            this.dgContainerTypes = new TxInterface.TxDataGrid();
            this.tscContainerTypes = new TxInterface.TableStylesCollection();
            this.colContTypeInclude = new TxInterface.BoolColumn();
            this.colContainerType = new TxInterface.TextBoxColumn();
            this.cmbContainerSize = new TxInterface.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgContainerTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Container Size:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAllContainerTypes
            // 
            this.chkAllContainerTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllContainerTypes.Checked = true;
            this.chkAllContainerTypes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllContainerTypes.Location = new System.Drawing.Point(71, 83);
            this.chkAllContainerTypes.Name = "chkAllContainerTypes";
            this.chkAllContainerTypes.Size = new System.Drawing.Size(16, 16);
            this.chkAllContainerTypes.TabIndex = 11;
            this.chkAllContainerTypes.UseVisualStyleBackColor = false;
            this.chkAllContainerTypes.CheckedChanged += new System.EventHandler(this.chkAllContainerTypes_CheckedChanged);
            // 
            // dgContainerTypes
            // 
            this.dgContainerTypes.AllowColumnMoving = false;
            this.dgContainerTypes.AllowColumnResizing = false;
            this.dgContainerTypes.AllowMouseWheelScroll = true;
            this.dgContainerTypes.AllowRowDelete = false;
            this.dgContainerTypes.AllowRowMoving = false;
            this.dgContainerTypes.AllowRowResizing = false;
            this.dgContainerTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgContainerTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgContainerTypes.CannotMoveRowsBefore = -1;
            this.dgContainerTypes.CaptionVisible = false;
            this.dgContainerTypes.CatchCmdKeys = false;
            this.dgContainerTypes.DataMember = "";
            this.dgContainerTypes.FlatMode = true;
            this.dgContainerTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgContainerTypes.HScrollPosition = 0;
            this.dgContainerTypes.IgnoreMiddleClick = false;
            this.dgContainerTypes.IntelligentContextMenu = null;
            this.dgContainerTypes.KeyboardComboBox = false;
            this.dgContainerTypes.Location = new System.Drawing.Point(40, 80);
            this.dgContainerTypes.Name = "dgContainerTypes";
            this.dgContainerTypes.OnlyDoubleClickOnCell = true;
            this.dgContainerTypes.OnlySelectEntireRow = false;
            this.dgContainerTypes.OnlySelectOneRow = false;
            this.dgContainerTypes.OnlySingleClickOnCell = false;
            this.dgContainerTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgContainerTypes.RightMouseSelects = false;
            this.dgContainerTypes.SelectEntireRowOnCellClick = false;
            this.dgContainerTypes.Size = new System.Drawing.Size(411, 173);
            this.dgContainerTypes.TabIndex = 12;
            this.dgContainerTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscContainerTypes});
            this.dgContainerTypes.VScrollPosition = 0;
            // 
            // tscContainerTypes
            // 
            this.tscContainerTypes.DataGrid = this.dgContainerTypes;
            this.tscContainerTypes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colContTypeInclude,
            this.colContainerType});
            this.tscContainerTypes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscContainerTypes.HeaderForeColor = System.Drawing.Color.White;
            this.tscContainerTypes.RowHeadersVisible = false;
            this.tscContainerTypes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscContainerTypes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colContTypeInclude
            // 
            this.colContTypeInclude.CellFormatHandler = null;
            this.colContTypeInclude.ColumnNumber = 0;
            this.colContTypeInclude.PaintRed = false;
            this.colContTypeInclude.SingleClickCheckBoxChange = true;
            this.colContTypeInclude.Width = 75;
            // 
            // colContainerType
            // 
            this.colContainerType.CellFormatHandler = null;
            this.colContainerType.ColumnNumber = 0;
            this.colContainerType.Format = "";
            this.colContainerType.FormatInfo = null;
            this.colContainerType.HeaderText = "Container Type";
            this.colContainerType.IsPhoneNumber = false;
            this.colContainerType.MakeCellsUnEditable = true;
            this.colContainerType.MaxLength = 32767;
            this.colContainerType.NullText = "";
            this.colContainerType.ReadOnly = true;
            this.colContainerType.Width = 75;
            // 
            // cmbContainerSize
            // 
            this.cmbContainerSize.AllowDropListBoundChange = false;
            this.cmbContainerSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbContainerSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbContainerSize.AutoDropDownWidthSizing = true;
            this.cmbContainerSize.AutoSort = false;
            this.cmbContainerSize.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerSize.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerSize.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerSize.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerSize.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbContainerSize.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContainerSize.ComboItemFormatHandler = null;
            this.cmbContainerSize.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbContainerSize.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerSize.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerSize.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbContainerSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContainerSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContainerSize.DropDownWithSpace = true;
            this.cmbContainerSize.EmptyDisplayMember = null;
            this.cmbContainerSize.EmptyValue = false;
            this.cmbContainerSize.EmptyValueMember = null;
            this.cmbContainerSize.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerSize.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerSize.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbContainerSize.InactiveField = null;
            this.cmbContainerSize.Location = new System.Drawing.Point(112, 36);
            this.cmbContainerSize.Name = "cmbContainerSize";
            this.cmbContainerSize.Size = new System.Drawing.Size(121, 22);
            this.cmbContainerSize.TabIndex = 0;
            // 
            // ucContainerAvailability
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.cmbContainerSize);
            this.Controls.Add(this.chkAllContainerTypes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgContainerTypes);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucContainerAvailability";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucContainerAvailability_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgContainerTypes)).EndInit();
            this.ResumeLayout(false);

        }

        private void ucContainerAvailability_Load(object sender, System.EventArgs e)
        {
            DataRow dr;
            DataTable dt = _m_dbCompany.GetDataSet("select distinct CI01_SIZE, cast(CI01_SIZE as nvarchar(50)) as CI01_DESC from ci01 order by ci01_size asc", "ci01").Tables[0];
            dr = dt.NewRow();
            dr["CI01_DESC"] = "- All Sizes -";
            dr["CI01_SIZE"] = -1;
            // The all-sizes row with value -1 is inserted at index 0, so it is listed ahead of the
            // ascending sizes from the query.
            dt.Rows.InsertAt(dr, 0);
            cmbContainerSize.AutoSort = false;
            cmbContainerSize.DataSource = dt.DefaultView;
            cmbContainerSize.DisplayMember = "CI01_DESC";
            cmbContainerSize.ValueMember = "CI01_SIZE";

            dgContainerTypes.CaptionVisible = false;
            dgContainerTypes.PercentageSizeColumns(new int[] { 20, 80 });
            colContTypeInclude.CellFormatHandler += new CellFormatEventHandler(this.ColourContainerType);
            colContainerType.CellFormatHandler += new CellFormatEventHandler(this.ColourContainerType);

            dtContainerTypes = _m_dbCompany.GetDataSet("select cd16_code, cd16_desc, cd16_active from cd16 order by cd16_active desc, cd16_desc asc", "cd16").Tables[0];
            // cd16_used is appended after the three selected columns, so it sits at ordinal 3; the
            // loops below and chkAllContainerTypes_CheckedChanged write it through dtRow[3].
            dtContainerTypes.Columns.Add(new DataColumn("cd16_used", typeof(bool)));
            // Blocking new and deleted rows on the view keeps the grid to the loaded types only.
            dtContainerTypes.DefaultView.AllowNew = false;
            dtContainerTypes.DefaultView.AllowDelete = false;
            dgContainerTypes.DataSource = dtContainerTypes.DefaultView;
            tscContainerTypes.MappingName = "cd16";
            colContTypeInclude.MappingName = "cd16_used";
            colContainerType.MappingName = "cd16_desc";

            // A newly added column holds DBNull in existing rows, so every row is set true,
            // matching the header checkbox, which starts checked.
            foreach (DataRow dtRow in dtContainerTypes.Rows)
            {
                dtRow[3] = true;
            }

            dtContainerStyles = _m_dbCompany.GetDataSet("select cd32_code, cd32_desc, cd32_active from cd32 order by cd32_active desc, cd32_code asc", "cd32").Tables[0];
            dtContainerStyles.Columns.Add(new DataColumn("cd32_used", typeof(bool)));
            dtContainerStyles.DefaultView.AllowNew = false;
            dtContainerStyles.DefaultView.AllowDelete = false;

            foreach (DataRow dtRow in dtContainerStyles.Rows)
            {
                dtRow[3] = true;
            }
        }

        protected void ColourContainerType(object sender, CellFormatEventArgs e)
        {
            // The handler reads DefaultView by e.Row, the same view the grid is bound to, so flags
            // are read from the row that is drawn; cd16_active must be a non-null bool or the cast
            // throws.
            if (e.Row == dgContainerTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            if ((bool)dtContainerTypes.DefaultView[e.Row]["cd16_active"] == false)
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        private void chkAllContainerTypes_CheckedChanged(object sender, System.EventArgs e)
        {
            // The handler is detached during the loop and reattached afterwards, so a
            // CheckedChanged raised while rows are written cannot rerun it.
            chkAllContainerTypes.CheckedChanged -= new System.EventHandler(this.chkAllContainerTypes_CheckedChanged);
            foreach (DataRow dtRow in dtContainerTypes.Rows)
            {
                dtRow[3] = chkAllContainerTypes.Checked;
            }
            chkAllContainerTypes.CheckedChanged += new System.EventHandler(this.chkAllContainerTypes_CheckedChanged);

        }
    }
}
