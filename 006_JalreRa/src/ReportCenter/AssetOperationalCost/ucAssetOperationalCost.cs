/*
 * A report-parameter panel where the user picks a date range, distance unit, report type, asset
 * type, cost categories, companies and the individual assets or asset types to report on.
 * Construction fills the unit list, styles the grid and loads the first asset list. The asset list
 * is rebuilt whenever the report type, asset type or company selection changes. With the company
 * picker disabled, the list is read from the current company's tables; otherwise a grouped query
 * is built across the chosen companies. Both paths replace dtSelection, which the grid, the
 * select-all box and the row colouring all read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using TxInterface;
using TxObjects;
using TxReport;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.AssetOperationalCost
{
	/// <summary>
	/// Hosted inside a panel supplied by the caller and sized to fill it; the chosen parameters
	/// live in public controls and dtSelection, so they can be read from outside the class.
	/// </summary>
	public class ucAssetOperationalCost : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public TxInterface.ComboBox cmbDistanceUOM;
		public TxInterface.TxDataGrid dgAssetSelection;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Checkbox column bound to Selected; with col2 and col4 its width fraction adds up to the
		/// whole grid width (9%, 22%, 69%).
		/// </summary>
		private TxInterface.BoolColumn col1 = new BoolColumn();
		private TxInterface.TextBoxColumn col2 = new TextBoxColumn();
		private TxInterface.TextBoxColumn col4 = new TextBoxColumn();
		/// <summary>
		/// Its MappingName "Asset" matches the table name given to every asset query, which is how
		/// the grid applies this style when a table is bound.
		/// </summary>
		private TxInterface.TableStylesCollection tableStyle = new TableStylesCollection();
        public System.Windows.Forms.DateTimePicker dtStartDate;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        /// <summary>
        /// Replaced on every reload; the select-all box writes into it and the row colouring reads
        /// its default view, so it must stay the table the grid shows.
        /// </summary>
        public DataTable dtSelection;
        private CheckBox checkBox1;
        private GroupBox gReportType;
        public RadioButton radDetail;
        public RadioButton radSummary;
        public TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
        private Label label10;
        public CheckBox chkRepairLaborCost;
        private Label label8;
        public CheckBox chkFuelCost;
        private Label label7;
        public CheckBox chkDiverCost;
        private GroupBox gAssetType;
        public RadioButton radTrucks;
        public RadioButton radContainers;
        private Label label2;
        public CheckBox chkThirdPartyCost;
        private Label label4;
        public CheckBox chkRepairPartCost;
        private System.ComponentModel.IContainer components = null;

		public ucAssetOperationalCost(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Left null so Dispose skips disposing a container.
			components = null;

			this.Parent = parent;
			// Fills the whole parent panel from its top-left corner.
			this.SetBounds(0,0,parent.Size.Width,parent.Size.Height);
			
			// Runs after InitializeComponent because it overrides designer defaults, such as the
			// combo box InactiveField that the designer sets to null.
			_Initialize();
		}
        private void _Initialize()
        {
            TxObjects.TxCompany _m_tCompany = new TxObjects.TxCompany(true);
            // The unit list comes from the CD04 data view filtered to CD04_TYPE = 4, showing
            // CD04_DESC and storing CD04_CODE, with CD04_ACTIVE handed to the combo box as its
            // inactive field.
            cmbDistanceUOM.DataSource = MelveZo.TxGlobalDataView.GetDataView("CD04", "CD04_TYPE = 4", "");
            cmbDistanceUOM.ValueMember = "CD04_CODE";
            cmbDistanceUOM.DisplayMember = "CD04_DESC";
            cmbDistanceUOM.InactiveField = "CD04_ACTIVE";


            // The company's standard distance unit is preselected when set; an empty value falls
            // back to the first list entry.
            if (_m_tCompany.StandardDistanceUnit != "")
            {
                cmbDistanceUOM.SelectedValue = _m_tCompany.StandardDistanceUnit;
            }
            else
            {
                cmbDistanceUOM.SelectedIndex = 0;
            }

            // The grid style is built before any data is bound, so the first load already shows
            // the three styled columns.
            _InitVehicleGrid();

            _LoadAssetToGrid();
        }

        private void _InitVehicleGrid()
        {
            // Table Style Begin
            dgAssetSelection.TableStyles.Clear();

            dgAssetSelection.CaptionVisible = false;

            col1.MappingName = "Selected";
            col1.NullValue = System.DBNull.Value;
            col1.FalseValue = false;
            col1.TrueValue = true;
            col1.AllowNull = false;
            // Widths are fractions of the grid width at styling time; for the designer width of
            // 526 they truncate to 47, 115 and 362 pixels.
            col1.Width = (int)(dgAssetSelection.Width * 0.09);
            col1.HeaderText = "";
            col1.Alignment = HorizontalAlignment.Left;
            col1.SingleClickCheckBoxChange = true;
            // All three columns share one formatter, so a row is coloured the same way across its
            // cells.
            col1.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourAssetSelection);

            col2.Format = "";
            col2.FormatInfo = null;
            col2.MappingName = "Code";
            col2.Width = (int)(dgAssetSelection.Width * 0.22);
            col2.HeaderText = "Vehicle";
            col2.MakeCellsUnEditable = true;
            col2.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourAssetSelection);

            col4.Format = "";
            col4.FormatInfo = null;
            col4.MappingName = "Description";
            col4.Width = (int)(dgAssetSelection.Width * 0.69);
            col4.HeaderText = "Vehicle Name";
            col4.MakeCellsUnEditable = true;
            col4.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourAssetSelection);

            tableStyle.GridColumnStyles.Add(col1);
            tableStyle.GridColumnStyles.Add(col2);
            tableStyle.GridColumnStyles.Add(col4);
            tableStyle.MappingName = "Asset";
            tableStyle.RowHeadersVisible = false;
            tableStyle.SelectionBackColor = Color.FromArgb(245, 247, 179); // Yellow
            tableStyle.SelectionForeColor = Color.Black;
            tableStyle.AllowSorting = true;
            dgAssetSelection.TableStyles.Add(tableStyle);
        }
        /// <summary>
        /// Paints each cell: the current row gets the same pale yellow as the selection colour and
        /// every other row white, while rows whose ACTV flag is false get red text.
        /// </summary>
        protected void ColourAssetSelection(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (e.Row == this.dgAssetSelection.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            // The row number is looked up in dtSelection's default view, the same view bound to
            // the grid, so sorting keeps colours on the right rows; "actv" finds the ACTV column
            // because DataTable column lookup falls back to a case-insensitive match.
            if (!(bool)dtSelection.DefaultView[e.Row]["actv"])
                e.ForeBrush = Brushes.Red;
        }
		/// <summary>
		/// Disposes the designer container when one is present, then lets the base class clean up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDistanceUOM = new TxInterface.ComboBox();
            this.dgAssetSelection = new TxInterface.TxDataGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.label10 = new System.Windows.Forms.Label();
            this.chkRepairLaborCost = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkFuelCost = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkDiverCost = new System.Windows.Forms.CheckBox();
            this.gAssetType = new System.Windows.Forms.GroupBox();
            this.radTrucks = new System.Windows.Forms.RadioButton();
            this.radContainers = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.chkThirdPartyCost = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkRepairPartCost = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssetSelection)).BeginInit();
            this.gReportType.SuspendLayout();
            this.gAssetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(86, 5);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 1;
            this.dtStartDate.Leave += new System.EventHandler(this.dtStartDate_Leave);
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(86, 37);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 3;
            this.dtEndDate.Leave += new System.EventHandler(this.dtEndDate_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(379, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Distance Unit of Measure:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDistanceUOM
            // 
            this.cmbDistanceUOM.AllowDropListBoundChange = false;
            this.cmbDistanceUOM.AutoDropDownWidthSizing = true;
            this.cmbDistanceUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDistanceUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbDistanceUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbDistanceUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbDistanceUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbDistanceUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbDistanceUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbDistanceUOM.ComboItemFormatHandler = null;
            this.cmbDistanceUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDistanceUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbDistanceUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbDistanceUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbDistanceUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbDistanceUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDistanceUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistanceUOM.DropDownWithSpace = true;
            this.cmbDistanceUOM.EmptyDisplayMember = null;
            this.cmbDistanceUOM.EmptyValue = false;
            this.cmbDistanceUOM.EmptyValueMember = null;
            this.cmbDistanceUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDistanceUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbDistanceUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbDistanceUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbDistanceUOM.InactiveField = null;
            this.cmbDistanceUOM.Location = new System.Drawing.Point(515, 4);
            this.cmbDistanceUOM.Name = "cmbDistanceUOM";
            this.cmbDistanceUOM.Size = new System.Drawing.Size(200, 22);
            this.cmbDistanceUOM.TabIndex = 6;
            // 
            // dgAssetSelection
            // 
            this.dgAssetSelection.AllowColumnMoving = false;
            this.dgAssetSelection.AllowColumnResizing = false;
            this.dgAssetSelection.AllowMouseWheelScroll = true;
            this.dgAssetSelection.AllowRowDelete = false;
            this.dgAssetSelection.AllowRowMoving = false;
            this.dgAssetSelection.AllowRowResizing = false;
            this.dgAssetSelection.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgAssetSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgAssetSelection.CannotMoveRowsBefore = -1;
            this.dgAssetSelection.CaptionVisible = false;
            this.dgAssetSelection.CatchCmdKeys = false;
            this.dgAssetSelection.DataMember = "";
            this.dgAssetSelection.FlatMode = true;
            this.dgAssetSelection.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAssetSelection.HScrollPosition = 0;
            this.dgAssetSelection.IgnoreMiddleClick = false;
            this.dgAssetSelection.IntelligentContextMenu = null;
            this.dgAssetSelection.KeyboardComboBox = false;
            this.dgAssetSelection.Location = new System.Drawing.Point(8, 166);
            this.dgAssetSelection.Name = "dgAssetSelection";
            this.dgAssetSelection.OnlyDoubleClickOnCell = true;
            this.dgAssetSelection.OnlySelectEntireRow = false;
            this.dgAssetSelection.OnlySelectOneRow = false;
            this.dgAssetSelection.OnlySingleClickOnCell = false;
            this.dgAssetSelection.RequireMouseDownBeforeMouseUp = false;
            this.dgAssetSelection.RightMouseSelects = false;
            this.dgAssetSelection.RowHeadersVisible = false;
            this.dgAssetSelection.SelectEntireRowOnCellClick = false;
            this.dgAssetSelection.Size = new System.Drawing.Size(526, 195);
            this.dgAssetSelection.TabIndex = 10;
            this.dgAssetSelection.VScrollPosition = 0;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(1, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 23);
            this.label6.TabIndex = 11;
            this.label6.Text = "End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(24, 166);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(20, 16);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(177, 74);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(150, 71);
            this.gReportType.TabIndex = 13;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(26, 42);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(26, 16);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(13, 367);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(534, 200);
            this.ucTransferableCompany1.TabIndex = 14;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(590, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(180, 23);
            this.label10.TabIndex = 35;
            this.label10.Text = "Include Repair Labor Cost";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRepairLaborCost
            // 
            this.chkRepairLaborCost.Checked = true;
            this.chkRepairLaborCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRepairLaborCost.Location = new System.Drawing.Point(574, 77);
            this.chkRepairLaborCost.Name = "chkRepairLaborCost";
            this.chkRepairLaborCost.Size = new System.Drawing.Size(13, 13);
            this.chkRepairLaborCost.TabIndex = 34;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(395, 98);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(180, 23);
            this.label8.TabIndex = 33;
            this.label8.Text = "Include Fuel Cost";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkFuelCost
            // 
            this.chkFuelCost.Checked = true;
            this.chkFuelCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFuelCost.Location = new System.Drawing.Point(379, 103);
            this.chkFuelCost.Name = "chkFuelCost";
            this.chkFuelCost.Size = new System.Drawing.Size(13, 13);
            this.chkFuelCost.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(395, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(180, 23);
            this.label7.TabIndex = 31;
            this.label7.Text = "Include Driver/Helper Labor Cost";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDiverCost
            // 
            this.chkDiverCost.Checked = true;
            this.chkDiverCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDiverCost.Location = new System.Drawing.Point(379, 77);
            this.chkDiverCost.Name = "chkDiverCost";
            this.chkDiverCost.Size = new System.Drawing.Size(13, 13);
            this.chkDiverCost.TabIndex = 30;
            // 
            // gAssetType
            // 
            this.gAssetType.Controls.Add(this.radTrucks);
            this.gAssetType.Controls.Add(this.radContainers);
            this.gAssetType.Location = new System.Drawing.Point(21, 69);
            this.gAssetType.Name = "gAssetType";
            this.gAssetType.Size = new System.Drawing.Size(150, 76);
            this.gAssetType.TabIndex = 28;
            this.gAssetType.TabStop = false;
            this.gAssetType.Text = "Asset Type";
            // 
            // radTrucks
            // 
            this.radTrucks.AutoSize = true;
            this.radTrucks.Checked = true;
            this.radTrucks.Location = new System.Drawing.Point(28, 23);
            this.radTrucks.Name = "radTrucks";
            this.radTrucks.Size = new System.Drawing.Size(63, 17);
            this.radTrucks.TabIndex = 11;
            this.radTrucks.TabStop = true;
            this.radTrucks.Text = "Vehicles";
            this.radTrucks.UseVisualStyleBackColor = true;
            this.radTrucks.CheckedChanged += new System.EventHandler(this.rdoTrucks_CheckedChanged);
            // 
            // radContainers
            // 
            this.radContainers.AutoSize = true;
            this.radContainers.Location = new System.Drawing.Point(28, 49);
            this.radContainers.Name = "radContainers";
            this.radContainers.Size = new System.Drawing.Size(77, 17);
            this.radContainers.TabIndex = 10;
            this.radContainers.Text = "Containers";
            this.radContainers.UseVisualStyleBackColor = true;
            this.radContainers.CheckedChanged += new System.EventHandler(this.radContainers_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(590, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 23);
            this.label2.TabIndex = 37;
            this.label2.Text = "Include Third Party Repair Cost";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkThirdPartyCost
            // 
            this.chkThirdPartyCost.Checked = true;
            this.chkThirdPartyCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkThirdPartyCost.Location = new System.Drawing.Point(574, 127);
            this.chkThirdPartyCost.Name = "chkThirdPartyCost";
            this.chkThirdPartyCost.Size = new System.Drawing.Size(13, 13);
            this.chkThirdPartyCost.TabIndex = 36;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(590, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(180, 23);
            this.label4.TabIndex = 39;
            this.label4.Text = "Include Repair Part Cost";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkRepairPartCost
            // 
            this.chkRepairPartCost.Checked = true;
            this.chkRepairPartCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRepairPartCost.Location = new System.Drawing.Point(574, 103);
            this.chkRepairPartCost.Name = "chkRepairPartCost";
            this.chkRepairPartCost.Size = new System.Drawing.Size(13, 13);
            this.chkRepairPartCost.TabIndex = 38;
            // 
            // ucAssetOperationalCost
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkRepairPartCost);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkThirdPartyCost);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.chkRepairLaborCost);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chkFuelCost);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkDiverCost);
            this.Controls.Add(this.gAssetType);
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgAssetSelection);
            this.Controls.Add(this.cmbDistanceUOM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucAssetOperationalCost";
            this.Size = new System.Drawing.Size(817, 702);
            ((System.ComponentModel.ISupportInitialize)(this.dgAssetSelection)).EndInit();
            this.gReportType.ResumeLayout(false);
            this.gAssetType.ResumeLayout(false);
            this.gAssetType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void dtStartDate_Leave(object sender, System.EventArgs e)
        {
            // Only the date parts are compared, so a start later in the day than the end on the
            // same date is accepted.
            DateTime startdt = dtStartDate.Value.Date;
            if (startdt > dtEndDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid report start date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // A start after the end is snapped to the end value, for example start on day 10
                // and end on day 5 becomes day 5 to day 5.
                dtStartDate.Value = dtEndDate.Value;
                dtStartDate.Refresh();
                return;
            }
            

        }

        private void dtEndDate_Leave(object sender, System.EventArgs e)
        {
            DateTime enddt = dtEndDate.Value.Date;
            // Mirrors the start-date check: an end before the start is reset to the start value
            // after the warning.
            if (enddt < dtStartDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid report end date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                dtEndDate.Value = dtStartDate.Value;
                dtEndDate.Refresh();
                
            }
        }

        /// <summary>
        /// The header checkbox, placed over the grid's first column, ticks or clears every row at
        /// once.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (System.Data.DataRow _row in dtSelection.Rows)
            {
                // Column 0 is Selected in every asset query, so this writes the selection flag.
                _row[0] = checkBox1.Checked;
            }
        }
        /// <summary>
        /// Rebuilds the asset list for the companies chosen in the picker; _LoadAssetToGrid also
        /// calls it directly with null event args.
        /// </summary>
        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            
            // With no company chosen, the grid is bound to an empty, read-only view and the
            // select-all box is hidden, while dtSelection keeps its previous table.
            if (ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                checkBox1.Visible = false;
                dgAssetSelection.DataSource = new DataView()
                { AllowNew = false, AllowDelete = false };
                return;
            }
            dtSelection = GetEnterpriseAssets(ucTransferableCompany1.SelectedCompanies());
            dgAssetSelection.DataSource = dtSelection.DefaultView;

            // Every asset starts selected whenever the list is rebuilt, so earlier ticks are
            // discarded.
            foreach (DataRow _row in dtSelection.Rows)
            {
                _row["Selected"] = true;
            }



        }

        /// <summary>
        /// Builds a three-part query: an outer select that groups by code, an inner per-company
        /// select, and a closing GROUP BY/ORDER BY. These parts are passed with the company list to
        /// CommonUtility.UnionQuery.
        /// </summary>
        private DataTable GetEnterpriseAssets(string[] selectedCompanies)
        {
            string _melterenComp = "";
            string _assetReportQuery = "";

            string _sGroupBY = "";

            if (radSummary.Checked)
            {
                if (radTrucks.Checked)
                {
                    // Grouping by code merges the same code from several companies into one row:
                    // the description is the largest one, and ACTV is true if the code is active
                    // in any company. For example, a code active in one company and inactive in
                    // another gets ACTV true, and active rows sort first.
                    _melterenComp = " SELECT  cast(1 as bit) as Selected,CD13_CODE as Code, MAX(CD13_desc)  as Description,  CAST(MAX(CASE WHEN CD13_active = 1 THEN 1 ELSE 0 END) as BIT) as ACTV FROM ( ";

                    _assetReportQuery = " select Cd13_CODE, CD13_DESC, cd13_active  from  @TRUXDB.dbo.Cd13 ";
                    _sGroupBY = " )a GROUP BY CD13_CODE order by ACTV desc, Code,Description";

                    
                    // Header text is switched together with the query, so the grid labels match
                    // whether types or individual assets are listed.
                    col2.HeaderText = "Vehicle Type";
                    col4.HeaderText = "Vehicle Type Name";
                }
                else //Containers
                {
                    _melterenComp = " SELECT  cast(1 as bit) as Selected,CD16_CODE as Code, MAX(CD16_desc)  as Description,  CAST(MAX(CASE WHEN CD16_active = 1 THEN 1 ELSE 0 END) as BIT) as ACTV FROM ( ";

                    _assetReportQuery = " select Cd16_CODE, CD16_DESC, cd16_active  from  @TRUXDB.dbo.Cd16 ";
                    _sGroupBY = " )a GROUP BY CD16_CODE order by ACTV desc, Code,Description";
                    
                    col2.HeaderText = "Container Type";
                    col4.HeaderText = "Container TypeName";
                }
            }

            else //Detail
            {
                if (radTrucks.Checked)
                {
                    _melterenComp = " SELECT  cast(1 as bit) as Selected,tr01_numb as Code, MAX(tr01_desc)  as Description,  CAST(MAX(CASE WHEN tr01_active = 1 THEN 1 ELSE 0 END) as BIT) as ACTV FROM ( ";

                    // In detail mode the active flag comes from fn_AssetRepairable rather than a
                    // stored column; vehicles pass their number and an empty unit, containers pass
                    // 0 and their unit.
                    _assetReportQuery = " select tr01_numb, tr01_desc, @TRUXDB.dbo.fn_AssetRepairable(TR01_NUMB,'') as tr01_active  from  @TRUXDB.dbo.tr01 ";
                    _sGroupBY = " )a GROUP BY TR01_NUMB order by ACTV desc, Code,Description";
                    col2.HeaderText = "Vehicle";
                    col4.HeaderText = "Vehicle Name";
                }
                else //Containers
                {
                    _melterenComp = "SELECT  cast(1 as bit) as Selected,ci01_unit as Code, MAX(ci01_desc)  as Description,  CAST(MAX(CASE WHEN ci01_active = 1 THEN 1 ELSE 0 END) as BIT) as ACTV FROM ( ";

                    // Containers get a description built from type, hyphen and unit.
                    _assetReportQuery = " select ci01_unit, CI01_TYPE+'-'+CI01_UNIT as CI01_DESC, @TRUXDB.dbo.fn_AssetRepairable(0,CI01_UNIT) as ci01_active  from  @TRUXDB.dbo.CI01 ";
                    _sGroupBY = " )a GROUP BY ci01_unit order by ACTV desc, Code,Description";

                    col2.HeaderText = "Container";
                    col4.HeaderText = "Container Name";
                }


                
            }
           
            string _sQry = CommonUtility.UnionQuery(_melterenComp, _assetReportQuery, _sGroupBY, selectedCompanies, true);

            // The table is named Asset so the grid's table style applies.
            DataTable _dtAssets = _m_dbCompany.GetDataView(_sQry, "Asset").Table;
            _dtAssets.DefaultView.AllowNew = false;
            _dtAssets.DefaultView.AllowDelete = false;
            // Shown again because the empty-selection branch of the company handler hides it.
            checkBox1.Visible = true;
             return _dtAssets;
        }

        /// <summary>
        /// Fires when the Vehicles radio changes either way, so each switch of asset type reloads
        /// once; the Containers handler only adjusts the cost checkboxes.
        /// </summary>
        private void rdoTrucks_CheckedChanged(object sender, EventArgs e)
        {
            _LoadAssetToGrid();
        }

        /// <summary>
        /// Fires on both check and uncheck of Summary, which covers every switch between Summary
        /// and Detail.
        /// </summary>
        private void radSummary_CheckedChanged(object sender, EventArgs e)
        {
            _LoadAssetToGrid();
        }
        /// <summary>
        /// Chooses the source of the list: a disabled company picker means a single-company query
        /// against the local tables, otherwise the multi-company path.
        /// </summary>
        private void _LoadAssetToGrid()
        {
            if (!ucTransferableCompany1.Enabled)
                LoadAsset();
            else
                ucTransferableCompany1_SelectedCompaniesChanged(this,null);

        }
        /// <summary>
        /// Single-company version of the same four lists, queried without a database prefix or
        /// grouping, so each table row gives one grid row.
        /// </summary>
        private void LoadAsset()
        {

            string _sSql = "";
            if (radSummary.Checked)
            {

                if (radTrucks.Checked)
                {
                    _sSql = "Select cast(1 as bit) as Selected, CD13_Code as Code, CD13_DESC as Description,CD13_ACTIVE as ACTV from CD13 order by ACTV desc, Code,Description ";
                    col2.HeaderText = "Vehicle Type";
                    col4.HeaderText = "Vehicle Type Name";
                }
                else
                {
                    _sSql = "Select cast(1 as bit) as Selected, CD16_Code as Code, CD16_DESC as Description,CD16_ACTIVE as ACTV from CD16 order by ACTV desc, Code,Description ";
                    col2.HeaderText = "Container Type";
                    col4.HeaderText = "Container TypeName";
                }
            }

            else
            {
                if (radTrucks.Checked)
                {

                    _sSql = "Select cast(1 as bit) as Selected, cast(TR01_NUMB as varchar) as Code, TR01_DESC as Description,dbo.fn_AssetRepairable(TR01_NUMB,'')  as ACTV  from TR01  order by ACTV desc, Code,Description  ";
                    col2.HeaderText = "Vehicle";
                    col4.HeaderText = "Vehicle Name";
                }
                else
                {
                    _sSql = "Select cast(1 as bit) as Selected, CI01_UNIT as Code, CI01_TYPE+'-'+CI01_UNIT as Description, dbo.fn_AssetRepairable(0,CI01_UNIT) as ACTV from CI01 order by ACTV desc, Code,Description ";
                    col2.HeaderText = "Container";
                    col4.HeaderText = "Container Name";
                }
            }

            dtSelection = _m_dbCompany.GetDataView(_sSql, "Asset").Table;
            // Unlike the multi-company path, only adding rows is turned off here.
            dtSelection.DefaultView.AllowNew = false;

            this.dgAssetSelection.DataSource = dtSelection.DefaultView;
        }

        /// <summary>
        /// Driver/helper and fuel costs are cleared and locked for containers; switching back to
        /// vehicles re-ticks and unlocks them, overriding any earlier choice.
        /// </summary>
        private void radContainers_CheckedChanged(object sender, EventArgs e)
        {
            if (radContainers.Checked)
            {
                chkDiverCost.Checked = false;
                chkFuelCost.Checked = false;
                chkDiverCost.Enabled = false;
                chkFuelCost.Enabled = false;
            }
            else
            {
                chkDiverCost.Checked = true;
                chkFuelCost.Checked = true;
                chkDiverCost.Enabled = true;
                chkFuelCost.Enabled = true;
            }
        }
    }
}
