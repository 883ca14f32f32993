/*
 * Builds the parameter panel for a fuel or oil consumption report: a date range, distance and
 * consumable units, and a grid of vehicles, each with a tick box. The constructor lays out the
 * controls and then calls _Initialize, which loads the unit lists, picks the company's default
 * units, and styles and fills the vehicle grid. The table dtVehicle is shared by the grid, the row
 * colouring handler, the select-all box and the company selector, which swaps in a list merged
 * across the chosen companies. Both loaders append the tr01_used flag as column index 4, and the
 * tick loops write that column by position.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.FuelConsumption
{
    public class ucFuelConsumption : JalreRa.ReportCenter.Common.ucBase
    {
        private Label label1;
        private Label label3;
        private Label lblFuom;
        public TxInterface.ComboBox cmbDistanceUOM;
        public TxInterface.ComboBox cmbFuelUOM;
        public TxDataGrid dgVehicles;
        private Label label6;
        public DateTimePicker dtStartDate;
        public DateTimePicker dtEndDate;
        /// <summary>
        /// Vehicle rows currently behind the grid; the company selector replaces this table
        /// whenever companies are chosen.
        /// </summary>
        public DataTable dtVehicle;
        private CheckBox checkBox1;
        private GroupBox gReportType;
        public RadioButton radDetail;
        public RadioButton radSummary;
        /// <summary>
        /// Company settings, read in _Initialize and again when the consumable switches between
        /// fuel and oil.
        /// </summary>
        private TxCompany myComp;
        public TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private RadioButton radOil;
        public RadioButton radFuel;

        public ucFuelConsumption(Panel parent)
        {
            InitializeComponent();

            // With components null, Dispose skips the container and only calls the base Dispose.
            components = null;

            this.Parent = parent;
            // The panel fills its host from the origin, so the host's size sets the panel's size.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            this._Initialize();
        }


        private void _Initialize()
        {
            myComp = new TxCompany(true);
            // Compares everything from the third character onward with "1". A type "XY1" shows the
            // Fuel/Oil choice, while "XY10" or "XY2" hides it.
            if (myComp.CompanyType.Substring(2) == "1")
            {
                this.groupBox1.Visible = true;
            }
            else
            {
                this.groupBox1.Visible = false;
            }
            // Distance units are the CD04 rows of type 4. The fuel and oil list below comes from
            // type 2 rows through the company database.
            this.cmbDistanceUOM.DataSource = TxGlobalDataView.GetDataView("CD04", "CD04_TYPE = 4", "");
            this.cmbDistanceUOM.ValueMember = "CD04_CODE";
            this.cmbDistanceUOM.DisplayMember = "CD04_DESC";
            this.cmbDistanceUOM.InactiveField = "CD04_ACTIVE";

            // Show Fuel as the default value.
            string Query = "SELECT distinct CD04.* from cd04 where cd04_type=2";
            this.cmbFuelUOM.DataSource = this._m_dbCompany.GetDataView(Query, "CD04");
            this.cmbFuelUOM.ValueMember = "CD04_CODE";
            this.cmbFuelUOM.DisplayMember = "CD04_DESC";
            this.cmbFuelUOM.InactiveField = "CD04_ACTIVE";
            // An empty standard unit falls back to the first entry in the list.
            if (myComp.StandardDistanceUnit != "")
            {
                this.cmbDistanceUOM.SelectedValue = myComp.StandardDistanceUnit;
            }
            else
            {
                this.cmbDistanceUOM.SelectedIndex = 0;
            }
            if (myComp.StandardFuelUnit != "")
            {
                this.cmbFuelUOM.SelectedValue = myComp.StandardFuelUnit;
            }
            else
            {
                this.cmbFuelUOM.SelectedIndex = 0;
            }
            this._InitVehicleGrid();
            this._LoadVehicleToGrid();
        }


        private void _InitVehicleGrid()
        {
            dgVehicles.TableStyles.Clear();
            dgVehicles.CaptionVisible = false;
            // Create three columns style
            BoolColumn ColCheck = new BoolColumn();
            // Binds to tr01_used, the flag column both loaders append after reading the vehicle
            // table.
            ColCheck.MappingName = "tr01_used";
            ColCheck.NullValue = DBNull.Value;
            ColCheck.FalseValue = false;
            ColCheck.TrueValue = true;
            ColCheck.AllowNull = false;
            // The widths are 9%, 12% and 79% of the grid. For a 526-pixel grid they truncate to
            // 47, 63 and 415 pixels.
            ColCheck.Width = (int)(dgVehicles.Width * 0.09);
            ColCheck.HeaderText = "";
            ColCheck.Alignment = HorizontalAlignment.Left;
            ColCheck.SingleClickCheckBoxChange = true;
            // All three columns share this handler, so the highlight and the red inactive text
            // cover the whole row.
            ColCheck.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourVehicle);

            TextBoxColumn ColNumber = new TextBoxColumn();
            ColNumber.Format = "";
            ColNumber.FormatInfo = null;
            ColNumber.MappingName = "tr01_numb";
            ColNumber.Width = (int)(dgVehicles.Width * 0.12);
            ColNumber.HeaderText = "Vehicle";
            ColNumber.MakeCellsUnEditable = true;
            ColNumber.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourVehicle);

            TextBoxColumn ColName = new TextBoxColumn();
            ColName.Format = "";
            ColName.FormatInfo = null;
            ColName.MappingName = "tr01_desc";
            ColName.Width = (int)(dgVehicles.Width * 0.79);
            ColName.HeaderText = "Vehicle Name";
            ColName.MakeCellsUnEditable = true;
            ColName.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourVehicle);

            TableStylesCollection TableStyleCers = new TableStylesCollection();
            TableStyleCers.GridColumnStyles.Add(ColCheck);
            TableStyleCers.GridColumnStyles.Add(ColNumber);
            TableStyleCers.GridColumnStyles.Add(ColName);

            // The style applies only to a table named "tr01", which is the name both loaders pass.
            TableStyleCers.MappingName = "tr01";
            TableStyleCers.RowHeadersVisible = false;
            TableStyleCers.SelectionBackColor = Color.FromArgb(245, 247, 179);
            TableStyleCers.SelectionForeColor = Color.Black;
            TableStyleCers.AllowSorting = true;

            dgVehicles.TableStyles.Add(TableStyleCers);
    
            
        }


        private void _LoadVehicleToGrid()
        {
            // For the Manage_iT software type, tr01_active is filled by fn_AssetRepairable instead
            // of the stored flag. Active vehicles sort first, then by number.
            this.dtVehicle = this._m_dbCompany.GetDataSet("select tr01_numb, tr01_type, tr01_desc,  " + (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT ? "dbo.fn_AssetRepairable(TR01_NUMB,'') as " : "") + "tr01_active from tr01 order by tr01_active desc, tr01_numb", "tr01").Tables[0];
            // Appended after the four queried columns, so it sits at index 4.
            this.dtVehicle.Columns.Add(new DataColumn("tr01_used", Type.GetType("System.Boolean")));
            this.dtVehicle.DefaultView.AllowNew = false;
            this.dtVehicle.DefaultView.AllowDelete = false;
            // The grid binds to DefaultView, and ColourVehicle indexes that same view by row.
            this.dgVehicles.DataSource = this.dtVehicle.DefaultView;

            // Turn it on by default
            foreach (DataRow r in this.dtVehicle.Rows)
            {
                r[4] = true;
            }
        }

        /// <summary>
        /// Paints the grid's current row in the selection colour and every other row white. It
        /// reads row e.Row of dtVehicle's DefaultView.
        /// </summary>
        protected void ColourVehicle(Object sender, TxInterface.CellFormatEventArgs e)
        {
            // set the background colour of the selected row
            if (e.Row == dgVehicles.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            // Inactive vehicles keep their background but get red text.
            if (!(bool)dtVehicle.DefaultView[e.Row]["tr01_active"])
            {
                e.ForeBrush = Brushes.Red;
            }
        }


        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// checkBox1 sits at (24,174), just inside the grid's top-left corner at (8,174), so it
        /// overlays the header of the tick column.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFuom = new System.Windows.Forms.Label();
            this.cmbDistanceUOM = new TxInterface.ComboBox();
            this.cmbFuelUOM = new TxInterface.ComboBox();
            this.dgVehicles = new TxInterface.TxDataGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radOil = new System.Windows.Forms.RadioButton();
            this.radFuel = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).BeginInit();
            this.gReportType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(140, 54);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 1;
            this.dtStartDate.Leave += new System.EventHandler(this.dtStartDate_Leave);
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(140, 82);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 3;
            this.dtEndDate.Leave += new System.EventHandler(this.dtEndDate_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Distance Unit of Measure:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFuom
            // 
            this.lblFuom.Location = new System.Drawing.Point(4, 139);
            this.lblFuom.Name = "lblFuom";
            this.lblFuom.Size = new System.Drawing.Size(133, 23);
            this.lblFuom.TabIndex = 5;
            this.lblFuom.Text = "Fuel Unit of Measure:";
            this.lblFuom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.cmbDistanceUOM.Location = new System.Drawing.Point(140, 111);
            this.cmbDistanceUOM.Name = "cmbDistanceUOM";
            this.cmbDistanceUOM.Size = new System.Drawing.Size(200, 22);
            this.cmbDistanceUOM.TabIndex = 6;
            // 
            // cmbFuelUOM
            // 
            this.cmbFuelUOM.AllowDropListBoundChange = false;
            this.cmbFuelUOM.AutoDropDownWidthSizing = true;
            this.cmbFuelUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFuelUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbFuelUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFuelUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFuelUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFuelUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbFuelUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbFuelUOM.ComboItemFormatHandler = null;
            this.cmbFuelUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFuelUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbFuelUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbFuelUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbFuelUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbFuelUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFuelUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFuelUOM.DropDownWithSpace = true;
            this.cmbFuelUOM.EmptyDisplayMember = null;
            this.cmbFuelUOM.EmptyValue = false;
            this.cmbFuelUOM.EmptyValueMember = null;
            this.cmbFuelUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbFuelUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbFuelUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbFuelUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbFuelUOM.InactiveField = null;
            this.cmbFuelUOM.Location = new System.Drawing.Point(140, 139);
            this.cmbFuelUOM.Name = "cmbFuelUOM";
            this.cmbFuelUOM.Size = new System.Drawing.Size(200, 22);
            this.cmbFuelUOM.TabIndex = 7;
            // 
            // dgVehicles
            // 
            this.dgVehicles.AllowColumnMoving = false;
            this.dgVehicles.AllowColumnResizing = false;
            this.dgVehicles.AllowMouseWheelScroll = true;
            this.dgVehicles.AllowRowDelete = false;
            this.dgVehicles.AllowRowMoving = false;
            this.dgVehicles.AllowRowResizing = false;
            this.dgVehicles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgVehicles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgVehicles.CannotMoveRowsBefore = -1;
            this.dgVehicles.CaptionVisible = false;
            this.dgVehicles.CatchCmdKeys = false;
            this.dgVehicles.DataMember = "";
            this.dgVehicles.FlatMode = true;
            this.dgVehicles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgVehicles.HScrollPosition = 0;
            this.dgVehicles.IgnoreMiddleClick = false;
            this.dgVehicles.IntelligentContextMenu = null;
            this.dgVehicles.KeyboardComboBox = false;
            this.dgVehicles.Location = new System.Drawing.Point(8, 174);
            this.dgVehicles.Name = "dgVehicles";
            this.dgVehicles.OnlyDoubleClickOnCell = true;
            this.dgVehicles.OnlySelectEntireRow = false;
            this.dgVehicles.OnlySelectOneRow = false;
            this.dgVehicles.OnlySingleClickOnCell = false;
            this.dgVehicles.RequireMouseDownBeforeMouseUp = false;
            this.dgVehicles.RightMouseSelects = false;
            this.dgVehicles.RowHeadersVisible = false;
            this.dgVehicles.SelectEntireRowOnCellClick = false;
            this.dgVehicles.Size = new System.Drawing.Size(526, 195);
            this.dgVehicles.TabIndex = 10;
            this.dgVehicles.VScrollPosition = 0;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 23);
            this.label6.TabIndex = 11;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(24, 174);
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
            this.gReportType.Location = new System.Drawing.Point(378, 57);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(124, 98);
            this.gReportType.TabIndex = 13;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(12, 60);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 28);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(0, 375);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(534, 155);
            this.ucTransferableCompany1.TabIndex = 14;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radOil);
            this.groupBox1.Controls.Add(this.radFuel);
            this.groupBox1.Location = new System.Drawing.Point(140, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Type of Consumable";
            // 
            // radOil
            // 
            this.radOil.AutoSize = true;
            this.radOil.Location = new System.Drawing.Point(111, 18);
            this.radOil.Name = "radOil";
            this.radOil.Size = new System.Drawing.Size(37, 17);
            this.radOil.TabIndex = 1;
            this.radOil.Text = "Oil";
            this.radOil.UseVisualStyleBackColor = true;
            // 
            // radFuel
            // 
            this.radFuel.AutoSize = true;
            this.radFuel.Checked = true;
            this.radFuel.Location = new System.Drawing.Point(26, 18);
            this.radFuel.Name = "radFuel";
            this.radFuel.Size = new System.Drawing.Size(45, 17);
            this.radFuel.TabIndex = 0;
            this.radFuel.TabStop = true;
            this.radFuel.Text = "Fuel";
            this.radFuel.UseVisualStyleBackColor = true;
            this.radFuel.CheckedChanged += new System.EventHandler(this.radFuel_CheckedChanged);
            // 
            // ucFuelConsumption
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgVehicles);
            this.Controls.Add(this.cmbFuelUOM);
            this.Controls.Add(this.cmbDistanceUOM);
            this.Controls.Add(this.lblFuom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucFuelConsumption";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.dgVehicles)).EndInit();
            this.gReportType.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void dtStartDate_Leave(object sender, EventArgs e)
        {
            DateTime CheckDate = this.dtStartDate.Value;
            // Only the calendar dates are compared, so differing times on the same day pass.
            if (CheckDate.Date > this.dtEndDate.Value.Date)
            {
                TxMessageDialog.Show("Invalid report start date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // A start of the 5th against an end of the 3rd is reset to the end picker's value
                // after the warning.
                this.dtStartDate.Value = this.dtEndDate.Value;
                this.dtStartDate.Refresh();
            }
        }

        private void dtEndDate_Leave(object sender, EventArgs e)
        {
            DateTime CheckDate = this.dtEndDate.Value;
            if (CheckDate.Date < this.dtStartDate.Value.Date)
            {
                TxMessageDialog.Show("Invalid report end date", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The same rule in reverse: an end before the start is pulled up to the start
                // value.
                this.dtEndDate.Value = this.dtStartDate.Value;
                this.dtEndDate.Refresh();
            }
        }

        /// <summary>
        /// Acts as a select-all: every row's tr01_used (index 4) follows the header box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow r in this.dtVehicle.Rows)
            {
                r[4] = checkBox1.Checked;
            }
        }

        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            // With no company chosen, the grid shows an empty, non-editable view and the
            // select-all box hides. dtVehicle keeps its previous table.
            if (this.ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                this.checkBox1.Visible = false;
                this.dgVehicles.DataSource = new DataView() { AllowNew = false, AllowDelete = false };
                return;
            }

            // The merged table replaces dtVehicle, so the tick loops and ColourVehicle then work
            // on it.
            this.dtVehicle = GetEnterpriseAssets(this.ucTransferableCompany1.SelectedCompanies());

            this.dgVehicles.DataSource = this.dtVehicle.DefaultView;

            foreach (DataRow r in this.dtVehicle.Rows)
            {
                r[4] = true;
            }
        }

        private DataTable GetEnterpriseAssets(String[] selectedCompanies)
        {
            String query1 = "";
            String _queryMelteren = "";
            String _queryLCD = "";
            
            // The outer query collapses rows that share a vehicle number. Type and description
            // take MAX, and the vehicle counts as active if any row has 1. For example, T1
            // returned as 1 in one row and 0 in another becomes active.
            query1 = @"SELECT 
	                tr01_numb, 
	                MAX(tr01_type) as tr01_type, 
	                MAX(tr01_desc) as tr01_desc,  
	                CAST(MAX(CASE WHEN tr01_active = 1 THEN 1 ELSE 0 END) as BIT) as TR01_ACTIVE
                FROM
                ( ";

            // Unlike _LoadVehicleToGrid, this query always takes tr01_active from
            // fn_AssetRepairable. Its tables are named through the @TRUXDB placeholder, and this
            // piece is handed to UnionQuery with the selected companies.
            _queryMelteren = @" select 
		            tr01_numb, 
		            tr01_type, 
		            tr01_desc,  
		            @TRUXDB.dbo.fn_AssetRepairable(TR01_NUMB,'') as tr01_active 
	            from 
		            @TRUXDB.dbo.tr01 ";

            _queryLCD = @" )a
                GROUP BY
	                TR01_NUMB
                order by 
	                tr01_active desc, 
	                tr01_numb";

            // The prefix, per-company select and suffix are passed in that order with the company
            // list.
            DataTable dtTxTemp = this._m_dbCompany.GetDataView(MelveZo.CommonUtility.UnionQuery(
                   query1, _queryMelteren, _queryLCD,
                   selectedCompanies, true), "tr01").Table;
            dtTxTemp.DefaultView.AllowNew = false;
            dtTxTemp.DefaultView.AllowDelete = false;


            // An empty result hides the select-all box and returns a blank table with no columns.
            if (dtTxTemp.Rows.Count <= 0)
            {
                this.checkBox1.Visible = false;
                return new DataTable() { DefaultView = { AllowNew = false, AllowDelete = false } }; 
            }

            // Added after the four result columns, so index 4 matches the tick loops.
            dtTxTemp.Columns.Add(new DataColumn("tr01_used", Type.GetType("System.Boolean")));
            this.checkBox1.Visible = true;

            foreach (DataRow r in this.dtVehicle.Rows)
            {
                r[4] = true;
            }

            return dtTxTemp;
        }

        private void radFuel_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck. Unchecked Fuel means Oil is chosen,
            // so the label and default unit switch to oil.
            if (!radFuel.Checked)
            {
                lblFuom.Text = "Oil Unit of Measure:";
                // With no standard oil unit set, the current selection stays as it is.
                if (myComp.StandardOilUnit != "")
                {
                    this.cmbFuelUOM.SelectedValue = myComp.StandardOilUnit;
                }
            }
            else
            {
                lblFuom.Text = "Fuel Unit of Measure:";
                if (myComp.StandardFuelUnit != "")
                {
                    this.cmbFuelUOM.SelectedValue = myComp.StandardFuelUnit;
                }
            }
        }
    }
}
