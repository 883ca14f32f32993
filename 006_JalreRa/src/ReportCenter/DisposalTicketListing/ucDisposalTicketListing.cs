/*
 * A report-parameter panel for a disposal ticket listing. It loads four lookup tables into one
 * shared DataSet: facilities, materials, units of measure and customer types. It binds them to two
 * checkbox grids and two combo boxes. The user picks customers either as a numeric range or as a
 * hand-built list of customer/site/service rows, which is checked against a unique constraint and
 * looked up as it changes. CreateCReport validates every choice, copies the selection tables and
 * builds a Report_DisposalTicket from the form state. Load must run before CreateCReport, because
 * validation reads the LM01 and LM04 tables that Load fills.
 */
namespace JalreRa.ReportCenter.DisposalTicketListing
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using TxInterface;
    using TxObjects;
    using TxReport.ReportDisposalTicket;
    using MelveZo;
    using MelveZo.MessageDialogs;

    public class ucDisposalTicketListing : JalreRa.ReportCenter.Common.ucBase
    {

        /// <summary>
        /// Shared store for the LM01, LM04, CD04 and CD11 tables. The grids, the combo boxes, the
        /// select-all handlers and VerifyEntry all read these tables by name.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Caption used on every validation and duplicate-entry dialog.
        /// </summary>
        private const string WINDOW_TITLE = "Disposal Ticket Listing";
        /// <summary>
        /// Holds the user's specific customer/site/service rows in its own DataSet, built by
        /// CreateDataTable, so HasDoubles can toggle constraint checking for this table alone.
        /// </summary>
        private DataTable tblSpecificCustomers;
        private Label label1;
        private Label label2;
        private Label label5;
        private DateTimePicker dtStartDate;
        private DateTimePicker dtEndDate;
        private GroupBox gReportType;
        private RadioButton radSummaryReport;
        private RadioButton radDetailReport;
        private TxInterface.ComboBox cmbSummaryUOM;
        private TxDataGrid dgDisposalFacilities;
        private TableStylesCollection tscFacilty;
        private TextBoxColumn txtDste;
        private TextBoxColumn txtFacility;
        private BoolColumn colSelected;
        private CheckBox chkInclude;
        private IContainer components;
        /// <summary>
        /// When false, chkInclude_CheckedChanged skips its loop. This lets a row being unticked
        /// clear the facility select-all box without clearing every row.
        /// </summary>
        private bool bCheckFlag;
        /// <summary>
        /// Same guard as bCheckFlag, for the material grid and chkIncludeMaterial.
        /// </summary>
        private bool bCheckMaterialFlag;
        private Label label6;
        private TxInterface.ComboBox cmbCustomerType;
        private TxDataGrid dgMaterials;
        private TableStylesCollection tscMaterial;
        private TextBoxColumn txtCode;
        private TextBoxColumn txtMaterial;
        private BoolColumn colSelectedMaterial;
        private CheckBox chkIncludeMaterial;
        private GroupBox groupBox1;
        private NumericUpDown udCustomerTo;
        private Label label4;
        private NumericUpDown udCustomerFrom;
        private Label label3;
        private RadioButton radSelectNumeric;
        private Button btnSearch;
        private TxDataGrid dgSpecificCustomers;
        private RadioButton radSelectSpecific;
        private TableStylesCollection tableStyle_SpecificCustomer;
        private MaskedTextBoxColumn col_CustomerNumber;
        private MaskedTextBoxColumn col_SiteNumber;
        private GroupBox groupBox2;
        private RadioButton radioButton1;
        private RadioButton radioButton2;

        private GroupBox gSortType;
        private RadioButton radCustomerOrder;
        private RadioButton radTicketOrder;
        private CheckBox chkGroupBy;
        private RadioButton radDateOrder;
        private GroupBox gbTickType;
        private RadioButton radBoth;
        private RadioButton rabNB;
        private RadioButton radBill;
        private CheckBox chkDispbyRoute;
        private GroupBox groupBox3;
        private Label label8;
        private Label label7;
        private TextBox txtTicketTo;
        private TextBox txtTicketFrom;
        private MaskedTextBoxColumn col_ServiceNumber;
        private CheckBox chkReconciled;
        /// <summary>
        /// Builds the controls only. The Panel overload below also creates the specific-customer
        /// table.
        /// </summary>
        public ucDisposalTicketListing()
        {
            InitializeComponent();
            this.components = null;
        }

        /// <summary>
        /// Docks the control to fill the given panel, then creates tblSpecificCustomers.
        /// CreateDataTable needs the grid that InitializeComponent has already made.
        /// </summary>
        public ucDisposalTicketListing(Panel parent)
        {
            InitializeComponent();
            this.components = null;

            this.Parent = parent;
            SetBounds(0, 0, this.Parent.Width, this.Parent.Height);

            this.CreateDataTable();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout of every control, with event wiring for the select-all boxes, the
        /// customer range boxes, the search button and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radDetailReport = new System.Windows.Forms.RadioButton();
            this.radSummaryReport = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSummaryUOM = new TxInterface.ComboBox();
            this.dgDisposalFacilities = new TxInterface.TxDataGrid();
            this.tscFacilty = new TxInterface.TableStylesCollection();
            this.txtFacility = new TxInterface.TextBoxColumn();
            this.colSelected = new TxInterface.BoolColumn();
            this.txtDste = new TxInterface.TextBoxColumn();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.dgMaterials = new TxInterface.TxDataGrid();
            this.tscMaterial = new TxInterface.TableStylesCollection();
            this.txtMaterial = new TxInterface.TextBoxColumn();
            this.colSelectedMaterial = new TxInterface.BoolColumn();
            this.txtCode = new TxInterface.TextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbCustomerType = new TxInterface.ComboBox();
            this.chkIncludeMaterial = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSpecificCustomers = new TxInterface.TxDataGrid();
            this.tableStyle_SpecificCustomer = new TxInterface.TableStylesCollection();
            this.col_CustomerNumber = new TxInterface.MaskedTextBoxColumn();
            this.col_SiteNumber = new TxInterface.MaskedTextBoxColumn();
            this.col_ServiceNumber = new MaskedTextBoxColumn();
            this.radSelectSpecific = new System.Windows.Forms.RadioButton();
            this.radSelectNumeric = new System.Windows.Forms.RadioButton();
            this.udCustomerTo = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.udCustomerFrom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.gSortType = new System.Windows.Forms.GroupBox();
            this.radDateOrder = new System.Windows.Forms.RadioButton();
            this.radCustomerOrder = new System.Windows.Forms.RadioButton();
            this.radTicketOrder = new System.Windows.Forms.RadioButton();
            this.chkGroupBy = new System.Windows.Forms.CheckBox();
            this.gbTickType = new System.Windows.Forms.GroupBox();
            this.radBoth = new System.Windows.Forms.RadioButton();
            this.rabNB = new System.Windows.Forms.RadioButton();
            this.radBill = new System.Windows.Forms.RadioButton();
            this.chkDispbyRoute = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtTicketTo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTicketFrom = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkReconciled = new System.Windows.Forms.CheckBox();
            this.gReportType.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDisposalFacilities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMaterials)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).BeginInit();
            this.gSortType.SuspendLayout();
            this.gbTickType.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Report End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(144, 5);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 1;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(144, 33);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 3;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.groupBox2);
            this.gReportType.Controls.Add(this.radDetailReport);
            this.gReportType.Controls.Add(this.radSummaryReport);
            this.gReportType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gReportType.Location = new System.Drawing.Point(360, 4);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(117, 82);
            this.gReportType.TabIndex = 5;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(364, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 76);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            // 
            // radioButton1
            // 
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(12, 44);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(104, 24);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "Detail";
            // 
            // radioButton2
            // 
            this.radioButton2.Checked = true;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(12, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 24);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Summary";
            // 
            // radDetailReport
            // 
            this.radDetailReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetailReport.Location = new System.Drawing.Point(12, 35);
            this.radDetailReport.Name = "radDetailReport";
            this.radDetailReport.Size = new System.Drawing.Size(81, 19);
            this.radDetailReport.TabIndex = 1;
            this.radDetailReport.Text = "Detail";
            // 
            // radSummaryReport
            // 
            this.radSummaryReport.Checked = true;
            this.radSummaryReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummaryReport.Location = new System.Drawing.Point(12, 16);
            this.radSummaryReport.Name = "radSummaryReport";
            this.radSummaryReport.Size = new System.Drawing.Size(81, 19);
            this.radSummaryReport.TabIndex = 0;
            this.radSummaryReport.TabStop = true;
            this.radSummaryReport.Text = "Summary";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 291);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = "Summary Unit of Measure:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSummaryUOM
            // 
            this.cmbSummaryUOM.AllowDropListBoundChange = false;
            this.cmbSummaryUOM.AutoDropDownWidthSizing = true;
            this.cmbSummaryUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSummaryUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSummaryUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSummaryUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSummaryUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSummaryUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbSummaryUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSummaryUOM.ComboItemFormatHandler = null;
            this.cmbSummaryUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSummaryUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSummaryUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSummaryUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSummaryUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSummaryUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSummaryUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSummaryUOM.DropDownWithSpace = true;
            this.cmbSummaryUOM.EmptyDisplayMember = null;
            this.cmbSummaryUOM.EmptyValue = false;
            this.cmbSummaryUOM.EmptyValueMember = null;
            this.cmbSummaryUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSummaryUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSummaryUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSummaryUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbSummaryUOM.InactiveField = null;
            this.cmbSummaryUOM.Location = new System.Drawing.Point(144, 291);
            this.cmbSummaryUOM.Name = "cmbSummaryUOM";
            this.cmbSummaryUOM.Size = new System.Drawing.Size(196, 22);
            this.cmbSummaryUOM.TabIndex = 11;
            // 
            // dgDisposalFacilities
            // 
            this.dgDisposalFacilities.AllowColumnMoving = false;
            this.dgDisposalFacilities.AllowColumnResizing = false;
            this.dgDisposalFacilities.AllowMouseWheelScroll = true;
            this.dgDisposalFacilities.AllowRowDelete = false;
            this.dgDisposalFacilities.AllowRowMoving = false;
            this.dgDisposalFacilities.AllowRowResizing = false;
            this.dgDisposalFacilities.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgDisposalFacilities.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDisposalFacilities.CannotMoveRowsBefore = -1;
            this.dgDisposalFacilities.CaptionVisible = false;
            this.dgDisposalFacilities.CatchCmdKeys = false;
            this.dgDisposalFacilities.DataMember = "";
            this.dgDisposalFacilities.FlatMode = true;
            this.dgDisposalFacilities.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDisposalFacilities.HScrollPosition = 0;
            this.dgDisposalFacilities.IgnoreMiddleClick = false;
            this.dgDisposalFacilities.IntelligentContextMenu = null;
            this.dgDisposalFacilities.KeyboardComboBox = false;
            this.dgDisposalFacilities.Location = new System.Drawing.Point(8, 341);
            this.dgDisposalFacilities.Name = "dgDisposalFacilities";
            this.dgDisposalFacilities.OnlyDoubleClickOnCell = true;
            this.dgDisposalFacilities.OnlySelectEntireRow = false;
            this.dgDisposalFacilities.OnlySelectOneRow = false;
            this.dgDisposalFacilities.OnlySingleClickOnCell = false;
            this.dgDisposalFacilities.RequireMouseDownBeforeMouseUp = false;
            this.dgDisposalFacilities.RightMouseSelects = false;
            this.dgDisposalFacilities.SelectEntireRowOnCellClick = false;
            this.dgDisposalFacilities.Size = new System.Drawing.Size(594, 100);
            this.dgDisposalFacilities.TabIndex = 15;
            this.dgDisposalFacilities.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscFacilty});
            this.dgDisposalFacilities.VScrollPosition = 0;
            // 
            // tscFacilty
            // 
            this.tscFacilty.AllowSorting = false;
            this.tscFacilty.DataGrid = this.dgDisposalFacilities;
            this.tscFacilty.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.txtFacility,
            this.colSelected});
            this.tscFacilty.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscFacilty.HeaderForeColor = System.Drawing.Color.White;
            this.tscFacilty.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscFacilty.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // txtFacility
            // 
            this.txtFacility.CellFormatHandler = null;
            this.txtFacility.ColumnNumber = 0;
            this.txtFacility.Format = "";
            this.txtFacility.FormatInfo = null;
            this.txtFacility.HeaderText = "Facility";
            this.txtFacility.IsPhoneNumber = false;
            this.txtFacility.MakeCellsUnEditable = true;
            this.txtFacility.MappingName = "LM01_NAME";
            this.txtFacility.MaxLength = 32767;
            this.txtFacility.NullText = "";
            this.txtFacility.ReadOnly = true;
            this.txtFacility.Width = 75;
            // 
            // colSelected
            // 
            this.colSelected.AllowNull = false;
            this.colSelected.CellFormatHandler = null;
            this.colSelected.ColumnNumber = 0;
            this.colSelected.MappingName = "INCLUDE";
            this.colSelected.PaintRed = false;
            this.colSelected.SingleClickCheckBoxChange = true;
            this.colSelected.Width = 75;
            // 
            // txtDste
            // 
            this.txtDste.CellFormatHandler = null;
            this.txtDste.ColumnNumber = 0;
            this.txtDste.Format = "";
            this.txtDste.FormatInfo = null;
            this.txtDste.HeaderText = "Code";
            this.txtDste.IsPhoneNumber = false;
            this.txtDste.MakeCellsUnEditable = true;
            this.txtDste.MappingName = "LM01_DSTE";
            this.txtDste.MaxLength = 32767;
            this.txtDste.NullText = "";
            this.txtDste.ReadOnly = true;
            this.txtDste.Width = 75;
            // 
            // chkInclude
            // 
            this.chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkInclude.Location = new System.Drawing.Point(534, 343);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(13, 13);
            this.chkInclude.TabIndex = 14;
            this.chkInclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // dgMaterials
            // 
            this.dgMaterials.AllowColumnMoving = false;
            this.dgMaterials.AllowColumnResizing = false;
            this.dgMaterials.AllowMouseWheelScroll = true;
            this.dgMaterials.AllowRowDelete = false;
            this.dgMaterials.AllowRowMoving = false;
            this.dgMaterials.AllowRowResizing = false;
            this.dgMaterials.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgMaterials.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgMaterials.CannotMoveRowsBefore = -1;
            this.dgMaterials.CaptionVisible = false;
            this.dgMaterials.CatchCmdKeys = false;
            this.dgMaterials.DataMember = "";
            this.dgMaterials.FlatMode = true;
            this.dgMaterials.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgMaterials.HScrollPosition = 0;
            this.dgMaterials.IgnoreMiddleClick = false;
            this.dgMaterials.IntelligentContextMenu = null;
            this.dgMaterials.KeyboardComboBox = false;
            this.dgMaterials.Location = new System.Drawing.Point(8, 449);
            this.dgMaterials.Name = "dgMaterials";
            this.dgMaterials.OnlyDoubleClickOnCell = true;
            this.dgMaterials.OnlySelectEntireRow = false;
            this.dgMaterials.OnlySelectOneRow = false;
            this.dgMaterials.OnlySingleClickOnCell = false;
            this.dgMaterials.RequireMouseDownBeforeMouseUp = false;
            this.dgMaterials.RightMouseSelects = false;
            this.dgMaterials.SelectEntireRowOnCellClick = false;
            this.dgMaterials.Size = new System.Drawing.Size(594, 100);
            this.dgMaterials.TabIndex = 17;
            this.dgMaterials.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscMaterial});
            this.dgMaterials.VScrollPosition = 0;
            // 
            // tscMaterial
            // 
            this.tscMaterial.AllowSorting = false;
            this.tscMaterial.DataGrid = this.dgMaterials;
            this.tscMaterial.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.txtMaterial,
            this.colSelectedMaterial});
            this.tscMaterial.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscMaterial.HeaderForeColor = System.Drawing.Color.White;
            this.tscMaterial.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscMaterial.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // txtMaterial
            // 
            this.txtMaterial.CellFormatHandler = null;
            this.txtMaterial.ColumnNumber = 0;
            this.txtMaterial.Format = "";
            this.txtMaterial.FormatInfo = null;
            this.txtMaterial.HeaderText = "Material Name";
            this.txtMaterial.IsPhoneNumber = false;
            this.txtMaterial.MakeCellsUnEditable = true;
            this.txtMaterial.MappingName = "LM04_DESC";
            this.txtMaterial.MaxLength = 32767;
            this.txtMaterial.NullText = "";
            this.txtMaterial.ReadOnly = true;
            this.txtMaterial.Width = 75;
            // 
            // colSelectedMaterial
            // 
            this.colSelectedMaterial.AllowNull = false;
            this.colSelectedMaterial.CellFormatHandler = null;
            this.colSelectedMaterial.ColumnNumber = 0;
            this.colSelectedMaterial.MappingName = "INCLUDE";
            this.colSelectedMaterial.PaintRed = false;
            this.colSelectedMaterial.SingleClickCheckBoxChange = true;
            this.colSelectedMaterial.Width = 75;
            // 
            // txtCode
            // 
            this.txtCode.CellFormatHandler = null;
            this.txtCode.ColumnNumber = 0;
            this.txtCode.Format = "";
            this.txtCode.FormatInfo = null;
            this.txtCode.HeaderText = "Code";
            this.txtCode.IsPhoneNumber = false;
            this.txtCode.MakeCellsUnEditable = true;
            this.txtCode.MappingName = "LM04_CODE";
            this.txtCode.MaxLength = 32767;
            this.txtCode.NullText = "";
            this.txtCode.ReadOnly = true;
            this.txtCode.Width = 70;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 23);
            this.label6.TabIndex = 8;
            this.label6.Text = "Customer Type:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCustomerType
            // 
            this.cmbCustomerType.AllowDropListBoundChange = false;
            this.cmbCustomerType.AutoDropDownWidthSizing = true;
            this.cmbCustomerType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbCustomerType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbCustomerType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbCustomerType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbCustomerType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbCustomerType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbCustomerType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbCustomerType.ComboItemFormatHandler = null;
            this.cmbCustomerType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbCustomerType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbCustomerType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbCustomerType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbCustomerType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbCustomerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCustomerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomerType.DropDownWithSpace = true;
            this.cmbCustomerType.EmptyDisplayMember = null;
            this.cmbCustomerType.EmptyValue = false;
            this.cmbCustomerType.EmptyValueMember = null;
            this.cmbCustomerType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbCustomerType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbCustomerType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbCustomerType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbCustomerType.InactiveField = null;
            this.cmbCustomerType.Location = new System.Drawing.Point(144, 257);
            this.cmbCustomerType.Name = "cmbCustomerType";
            this.cmbCustomerType.Size = new System.Drawing.Size(196, 22);
            this.cmbCustomerType.TabIndex = 9;
            // 
            // chkIncludeMaterial
            // 
            this.chkIncludeMaterial.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeMaterial.Location = new System.Drawing.Point(534, 451);
            this.chkIncludeMaterial.Name = "chkIncludeMaterial";
            this.chkIncludeMaterial.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeMaterial.TabIndex = 16;
            this.chkIncludeMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeMaterial.CheckedChanged += new System.EventHandler(this.chkIncludeMaterial_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.dgSpecificCustomers);
            this.groupBox1.Controls.Add(this.radSelectSpecific);
            this.groupBox1.Controls.Add(this.radSelectNumeric);
            this.groupBox1.Controls.Add(this.udCustomerTo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.udCustomerFrom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(4, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 180);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Customer Selection";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(256, 24);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSpecificCustomers
            // 
            this.dgSpecificCustomers.AllowColumnMoving = false;
            this.dgSpecificCustomers.AllowColumnResizing = false;
            this.dgSpecificCustomers.AllowMouseWheelScroll = true;
            this.dgSpecificCustomers.AllowRowDelete = false;
            this.dgSpecificCustomers.AllowRowMoving = false;
            this.dgSpecificCustomers.AllowRowResizing = false;
            this.dgSpecificCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSpecificCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSpecificCustomers.CannotMoveRowsBefore = -1;
            this.dgSpecificCustomers.CaptionVisible = false;
            this.dgSpecificCustomers.CatchCmdKeys = false;
            this.dgSpecificCustomers.DataMember = "";
            this.dgSpecificCustomers.FlatMode = true;
            this.dgSpecificCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSpecificCustomers.HScrollPosition = 0;
            this.dgSpecificCustomers.IgnoreMiddleClick = false;
            this.dgSpecificCustomers.IntelligentContextMenu = null;
            this.dgSpecificCustomers.KeyboardComboBox = false;
            this.dgSpecificCustomers.Location = new System.Drawing.Point(140, 52);
            this.dgSpecificCustomers.Name = "dgSpecificCustomers";
            this.dgSpecificCustomers.OnlyDoubleClickOnCell = true;
            this.dgSpecificCustomers.OnlySelectEntireRow = false;
            this.dgSpecificCustomers.OnlySelectOneRow = false;
            this.dgSpecificCustomers.OnlySingleClickOnCell = false;
            this.dgSpecificCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgSpecificCustomers.RightMouseSelects = false;
            this.dgSpecificCustomers.SelectEntireRowOnCellClick = false;
            this.dgSpecificCustomers.Size = new System.Drawing.Size(192, 120);
            this.dgSpecificCustomers.TabIndex = 7;
            this.dgSpecificCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_SpecificCustomer});
            this.dgSpecificCustomers.VScrollPosition = 0;
            // 
            // tableStyle_SpecificCustomer
            // 
            this.tableStyle_SpecificCustomer.DataGrid = this.dgSpecificCustomers;
            this.tableStyle_SpecificCustomer.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_CustomerNumber,
            this.col_SiteNumber,
            this.col_ServiceNumber});
            this.tableStyle_SpecificCustomer.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStyle_SpecificCustomer.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyle_SpecificCustomer.MappingName = "tblSpecificCustomer";
            this.tableStyle_SpecificCustomer.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStyle_SpecificCustomer.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_CustomerNumber
            // 
            this.col_CustomerNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_CustomerNumber.AllowNegetives = false;
            this.col_CustomerNumber.CellFormatHandler = null;
            this.col_CustomerNumber.ColumnNumber = 0;
            this.col_CustomerNumber.Format = "";
            this.col_CustomerNumber.FormatInfo = null;
            this.col_CustomerNumber.HeaderText = "Customer";
            this.col_CustomerNumber.IsPhoneNumber = false;
            this.col_CustomerNumber.MakeCellsUnEditable = false;
            this.col_CustomerNumber.MappingName = "Customer Number";
            this.col_CustomerNumber.MaskType = TxInterface.ColumnMaskTypes.DecimalNumber4Whole0Decimal;
            this.col_CustomerNumber.MaxDecimalNumbers = 0;
            this.col_CustomerNumber.MaxLength = 32767;
            this.col_CustomerNumber.MaxWholeNumbers = 6;
            this.col_CustomerNumber.NullText = "";
            this.col_CustomerNumber.Width = 53;
            // 
            // col_SiteNumber
            // 
            this.col_SiteNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_SiteNumber.AllowNegetives = false;
            this.col_SiteNumber.CellFormatHandler = null;
            this.col_SiteNumber.ColumnNumber = 0;
            this.col_SiteNumber.Format = "";
            this.col_SiteNumber.FormatInfo = null;
            this.col_SiteNumber.HeaderText = "Site";
            this.col_SiteNumber.IsPhoneNumber = false;
            this.col_SiteNumber.MakeCellsUnEditable = false;
            this.col_SiteNumber.MappingName = "Site Number";
            this.col_SiteNumber.MaskType = TxInterface.ColumnMaskTypes.DecimalNumber4Whole0Decimal;
            this.col_SiteNumber.MaxDecimalNumbers = 0;
            this.col_SiteNumber.MaxLength = 32767;
            this.col_SiteNumber.MaxWholeNumbers = 4;
            this.col_SiteNumber.NullText = "";
            this.col_SiteNumber.Width = 53;
            // 
            // col_ServiceNumber
            // 
            this.col_ServiceNumber.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_ServiceNumber.AllowNegetives = false;
            this.col_ServiceNumber.CellFormatHandler = null;
            this.col_ServiceNumber.ColumnNumber = 0;
            this.col_ServiceNumber.Format = "";
            this.col_ServiceNumber.FormatInfo = null;
            this.col_ServiceNumber.HeaderText = "Service";
            this.col_ServiceNumber.IsPhoneNumber = false;
            this.col_ServiceNumber.MakeCellsUnEditable = false;
            this.col_ServiceNumber.MappingName = "Service Number";
            this.col_ServiceNumber.MaskType = TxInterface.ColumnMaskTypes.DecimalNumber4Whole0Decimal;
            this.col_ServiceNumber.MaxDecimalNumbers = 0;
            this.col_ServiceNumber.MaxLength = 32767;
            this.col_ServiceNumber.MaxWholeNumbers = 6;
            this.col_ServiceNumber.NullText = "";
            this.col_ServiceNumber.Width = 53;
            // 
            // radSelectSpecific
            // 
            this.radSelectSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectSpecific.Location = new System.Drawing.Point(140, 24);
            this.radSelectSpecific.Name = "radSelectSpecific";
            this.radSelectSpecific.Size = new System.Drawing.Size(104, 24);
            this.radSelectSpecific.TabIndex = 5;
            this.radSelectSpecific.Text = "Specific";
            // 
            // radSelectNumeric
            // 
            this.radSelectNumeric.Checked = true;
            this.radSelectNumeric.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectNumeric.Location = new System.Drawing.Point(12, 24);
            this.radSelectNumeric.Name = "radSelectNumeric";
            this.radSelectNumeric.Size = new System.Drawing.Size(104, 24);
            this.radSelectNumeric.TabIndex = 0;
            this.radSelectNumeric.TabStop = true;
            this.radSelectNumeric.Text = "Numeric";
            this.radSelectNumeric.CheckedChanged += new System.EventHandler(this.radSelectNumeric_CheckedChanged);
            // 
            // udCustomerTo
            // 
            this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new System.Drawing.Point(48, 80);
            this.udCustomerTo.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udCustomerTo.Name = "udCustomerTo";
            this.udCustomerTo.Size = new System.Drawing.Size(76, 21);
            this.udCustomerTo.TabIndex = 4;
            this.udCustomerTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udCustomerTo.Leave += new System.EventHandler(this.udCustomerTo_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "To:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udCustomerFrom
            // 
            this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new System.Drawing.Point(48, 52);
            this.udCustomerFrom.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udCustomerFrom.Name = "udCustomerFrom";
            this.udCustomerFrom.Size = new System.Drawing.Size(76, 21);
            this.udCustomerFrom.TabIndex = 2;
            this.udCustomerFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udCustomerFrom.Leave += new System.EventHandler(this.udCustomerFrom_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 23);
            this.label3.TabIndex = 1;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gSortType
            // 
            this.gSortType.Controls.Add(this.radDateOrder);
            this.gSortType.Controls.Add(this.radCustomerOrder);
            this.gSortType.Controls.Add(this.radTicketOrder);
            this.gSortType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gSortType.Location = new System.Drawing.Point(360, 157);
            this.gSortType.Name = "gSortType";
            this.gSortType.Size = new System.Drawing.Size(137, 88);
            this.gSortType.TabIndex = 8;
            this.gSortType.TabStop = false;
            this.gSortType.Text = "Sort By";
            // 
            // radDateOrder
            // 
            this.radDateOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDateOrder.Location = new System.Drawing.Point(12, 64);
            this.radDateOrder.Name = "radDateOrder";
            this.radDateOrder.Size = new System.Drawing.Size(116, 19);
            this.radDateOrder.TabIndex = 2;
            this.radDateOrder.Text = "Date";
            // 
            // radCustomerOrder
            // 
            this.radCustomerOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomerOrder.Location = new System.Drawing.Point(12, 38);
            this.radCustomerOrder.Name = "radCustomerOrder";
            this.radCustomerOrder.Size = new System.Drawing.Size(116, 19);
            this.radCustomerOrder.TabIndex = 1;
            this.radCustomerOrder.Text = "Customer Number";
            // 
            // radTicketOrder
            // 
            this.radTicketOrder.Checked = true;
            this.radTicketOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radTicketOrder.Location = new System.Drawing.Point(12, 14);
            this.radTicketOrder.Name = "radTicketOrder";
            this.radTicketOrder.Size = new System.Drawing.Size(104, 19);
            this.radTicketOrder.TabIndex = 0;
            this.radTicketOrder.TabStop = true;
            this.radTicketOrder.Text = "Ticket Number";
            // 
            // chkGroupBy
            // 
            this.chkGroupBy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGroupBy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkGroupBy.Location = new System.Drawing.Point(352, 250);
            this.chkGroupBy.Name = "chkGroupBy";
            this.chkGroupBy.Size = new System.Drawing.Size(164, 21);
            this.chkGroupBy.TabIndex = 12;
            this.chkGroupBy.Text = "Group by Facility";
            this.chkGroupBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbTickType
            // 
            this.gbTickType.Controls.Add(this.radBoth);
            this.gbTickType.Controls.Add(this.rabNB);
            this.gbTickType.Controls.Add(this.radBill);
            this.gbTickType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbTickType.Location = new System.Drawing.Point(480, 4);
            this.gbTickType.Name = "gbTickType";
            this.gbTickType.Size = new System.Drawing.Size(122, 82);
            this.gbTickType.TabIndex = 6;
            this.gbTickType.TabStop = false;
            this.gbTickType.Text = "Ticket Type";
            // 
            // radBoth
            // 
            this.radBoth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radBoth.Location = new System.Drawing.Point(12, 58);
            this.radBoth.Name = "radBoth";
            this.radBoth.Size = new System.Drawing.Size(88, 19);
            this.radBoth.TabIndex = 2;
            this.radBoth.Text = "Both";
            // 
            // rabNB
            // 
            this.rabNB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rabNB.Location = new System.Drawing.Point(12, 37);
            this.rabNB.Name = "rabNB";
            this.rabNB.Size = new System.Drawing.Size(88, 19);
            this.rabNB.TabIndex = 1;
            this.rabNB.Text = "Non-Billable";
            // 
            // radBill
            // 
            this.radBill.Checked = true;
            this.radBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radBill.Location = new System.Drawing.Point(12, 14);
            this.radBill.Name = "radBill";
            this.radBill.Size = new System.Drawing.Size(88, 19);
            this.radBill.TabIndex = 0;
            this.radBill.TabStop = true;
            this.radBill.Text = "Billable";
            // 
            // chkDispbyRoute
            // 
            this.chkDispbyRoute.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDispbyRoute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDispbyRoute.Location = new System.Drawing.Point(352, 271);
            this.chkDispbyRoute.Name = "chkDispbyRoute";
            this.chkDispbyRoute.Size = new System.Drawing.Size(164, 21);
            this.chkDispbyRoute.TabIndex = 13;
            this.chkDispbyRoute.Text = "Include Disposal by Route";
            this.chkDispbyRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtTicketTo);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtTicketFrom);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(359, 87);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(243, 68);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Ticket Selection";
            // 
            // txtTicketTo
            // 
            this.txtTicketTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTicketTo.Location = new System.Drawing.Point(152, 29);
            this.txtTicketTo.MaxLength = 12;
            this.txtTicketTo.Name = "txtTicketTo";
            this.txtTicketTo.Size = new System.Drawing.Size(84, 21);
            this.txtTicketTo.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(131, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 23);
            this.label8.TabIndex = 5;
            this.label8.Text = "To:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTicketFrom
            // 
            this.txtTicketFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTicketFrom.Location = new System.Drawing.Point(39, 29);
            this.txtTicketFrom.MaxLength = 12;
            this.txtTicketFrom.Name = "txtTicketFrom";
            this.txtTicketFrom.Size = new System.Drawing.Size(84, 21);
            this.txtTicketFrom.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 23);
            this.label7.TabIndex = 3;
            this.label7.Text = "From:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkReconciled
            // 
            this.chkReconciled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReconciled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkReconciled.Location = new System.Drawing.Point(352, 292);
            this.chkReconciled.Name = "chkReconciled";
            this.chkReconciled.Size = new System.Drawing.Size(164, 21);
            this.chkReconciled.TabIndex = 18;
            this.chkReconciled.Text = "Include Reconciled Tickets";
            this.chkReconciled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucDisposalTicketListing
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkReconciled);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkDispbyRoute);
            this.Controls.Add(this.gbTickType);
            this.Controls.Add(this.chkGroupBy);
            this.Controls.Add(this.gSortType);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkIncludeMaterial);
            this.Controls.Add(this.cmbCustomerType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgMaterials);
            this.Controls.Add(this.chkInclude);
            this.Controls.Add(this.dgDisposalFacilities);
            this.Controls.Add(this.cmbSummaryUOM);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucDisposalTicketListing";
            this.Size = new System.Drawing.Size(642, 567);
            this.Load += new System.EventHandler(this.ucDisposalTicketListing_Load);
            this.gReportType.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDisposalFacilities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMaterials)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpecificCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).EndInit();
            this.gSortType.ResumeLayout(false);
            this.gbTickType.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Database loading waits for Load rather than the constructor, so the lookups run once the
        /// control is live.
        /// </summary>
        private void ucDisposalTicketListing_Load(object sender, EventArgs e)
        {
            InitializeControls();
        }

        /// <summary>
        /// The grids and combo boxes are filled first. Setting the select-all boxes afterwards
        /// fires handlers that loop over the LM01 and LM04 rows, and those rows must already exist.
        /// </summary>
        private void InitializeControls()
        {
            this.InitializeFacilityGrid();
            this.InitializeMaterialGrid();
            this.InitializeUOMComboBox();
            this.InitializeCustomerTypeComboBox();
            // Both guards start true so the select-all boxes drive their grids from the start.
            bCheckFlag = true;
            bCheckMaterialFlag = true;
            // chkInclude starts unchecked, matching the INCLUDE value of 0 that every facility row
            // is loaded with.
            chkInclude.Checked = false;
            // Checking this box fires chkIncludeMaterial_CheckedChanged, which marks every
            // material row as included by default.
            chkIncludeMaterial.Checked = true;
            chkGroupBy.Checked = true;
            udCustomerTo.Value = 999999;
            chkDispbyRoute.Checked = true;
            chkReconciled.Checked = true;
            
        }

        /// <summary>
        /// Loads facilities where LM01_OWN = 1, with an INCLUDE column that starts false on every
        /// row. Active facilities come first in the list.
        /// </summary>
        private void InitializeFacilityGrid()
        {
            this.InitializeDataGridFacilityFormatting();
            string strSQL = "SELECT LM01_DSTE, LM01_NAME, CAST(0 as bit) AS INCLUDE, LM01_ACTIVE " +
                    "FROM LM01 WHERE LM01_OWN = 1 " +
                    "ORDER BY LM01_ACTIVE DESC, LM01_DSTE";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "LM01", strSQL);
            // Blocks adding and deleting rows in the grid, so the row set stays exactly what the
            // query returned.
            ds.Tables["LM01"].DefaultView.AllowNew = false;
            ds.Tables["LM01"].DefaultView.AllowDelete = false;
            dgDisposalFacilities.DataSource = ds.Tables["LM01"].DefaultView;
            dgDisposalFacilities.PercentageSizeColumns(new int[] { 85, 5 });
            // The table style's mapping name must match the bound table's name, or the Facility
            // and INCLUDE column styles would not apply.
            tscFacilty.MappingName = "LM01";
            // Unticking any row's INCLUDE box raises this event and clears the select-all box.
            colSelected.BoolValueChanged += new BoolValueChangedEventHandler(colSelected_BoolValueChanged);
        }

        private void InitializeDataGridFacilityFormatting()
        {
            this.txtDste.CellFormatHandler += ColourRowFacility;
            this.txtFacility.CellFormatHandler += ColourRowFacility;
            this.colSelected .CellFormatHandler += ColourRowFacility;
        }

        /// <summary>
        /// Paints the grid's current row in a highlight colour and every other row white. Text
        /// turns red when LM01_ACTIVE is false. e.Row indexes the DefaultView, which keeps the
        /// query's order because no sort is set. LM01_ACTIVE must be a non-null bit for the cast to
        /// work.
        /// </summary>
        private void ColourRowFacility(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgDisposalFacilities.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (!(bool)ds.Tables["LM01"].DefaultView[e.Row]["LM01_ACTIVE"])
                e.ForeBrush = Brushes.Red;
        }

        /// <summary>
        /// Material counterpart of InitializeFacilityGrid, with no ownership filter. Active
        /// materials come first, then they are ordered by code.
        /// </summary>
        private void InitializeMaterialGrid()
        {
            this.InitializeDataGridMaterialFormatting();
            string strSQL = "SELECT LM04_CODE, LM04_DESC, CAST(0 as bit) AS INCLUDE, LM04_ACTIVE " +
                "FROM LM04 ORDER BY LM04_ACTIVE DESC, LM04_CODE";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "LM04" ,strSQL);
            ds.Tables["LM04"].DefaultView.AllowNew = false;
            ds.Tables["LM04"].DefaultView.AllowDelete = false;
            dgMaterials.DataSource = ds.Tables["LM04"].DefaultView;
            dgMaterials.PercentageSizeColumns(new int[] { 85, 5 });
            tscMaterial.MappingName = "LM04";
            colSelectedMaterial.BoolValueChanged += new BoolValueChangedEventHandler(colSelectedMaterial_BoolValueChanged);

        }

        private void InitializeDataGridMaterialFormatting()
        {
            this.txtCode.CellFormatHandler += ColourRowMaterial;
            this.txtMaterial.CellFormatHandler += ColourRowMaterial; ;
            this.colSelectedMaterial .CellFormatHandler += ColourRowMaterial;
        }

        /// <summary>
        /// Same colouring rule as ColourRowFacility, applied to materials through LM04_ACTIVE.
        /// </summary>
        private void ColourRowMaterial(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgMaterials.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (!(bool)ds.Tables["LM04"].DefaultView[e.Row]["LM04_ACTIVE"])
                e.ForeBrush = Brushes.Red;

        }

        /// <summary>
        /// Loads units of measure as "code - description" entries. A "- No Conversion -" row is
        /// inserted at index 0, so it appears first in the list.
        /// </summary>
        private void InitializeUOMComboBox()
        {
            string strSQL = "SELECT CD04_CODE, CD04_CODE + ' - ' + CD04_DESC AS DESCRIPTION, CD04_ACTIVE " +
                "FROM CD04";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CD04", strSQL);
            DataRow row = ds.Tables["CD04"].NewRow();
            row.ItemArray = new object[] { "  ", "- No Conversion -", true };
            ds.Tables["CD04"].Rows.InsertAt(row, 0);
            cmbSummaryUOM.DataSource = ds.Tables["CD04"].DefaultView;
            cmbSummaryUOM.DisplayMember = "DESCRIPTION";
            cmbSummaryUOM.ValueMember = "CD04_CODE";
            cmbSummaryUOM.InactiveField = "CD04_ACTIVE";
            // Selecting index 0 makes the inserted no-conversion row the default, and
            // CreateCReport passes its code when nothing else is chosen.
            cmbSummaryUOM.SelectedIndex = 0;
        }
        /// <summary>
        /// Same pattern as the UOM list, for customer types. The inserted first row, "- All
        /// Customer Types -", is the default selection.
        /// </summary>
        private void InitializeCustomerTypeComboBox()
        {
            string strSQL = "SELECT CD11_CODE, CD11_CODE + ' - ' + CD11_DESC AS DESCRIPTION, CD11_ACTIVE " +
                "FROM CD11";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CD11", strSQL);
            DataRow row = ds.Tables["CD11"].NewRow();
            row.ItemArray = new object[] { "  ", "- All Customer Types -", true };
            ds.Tables["CD11"].Rows.InsertAt(row, 0);
            cmbCustomerType.DataSource = ds.Tables["CD11"].DefaultView;
            cmbCustomerType.DisplayMember = "DESCRIPTION";
            cmbCustomerType.ValueMember = "CD11_CODE";
            cmbCustomerType.InactiveField = "CD11_ACTIVE";
            cmbCustomerType.SelectedIndex = 0;
        }

        /// <summary>
        /// Only an untick matters here: one excluded facility means "all facilities" can no longer
        /// be true. Ticking a row leaves the select-all box as it is.
        /// </summary>
        private void colSelected_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
        {
            try
            {
                // Skips row indexes beyond the table's row count.
                if (e.Row < ds.Tables["LM01"].Rows.Count)
                {
                    if (e.BoolValue == false)
                    {
                        // Example: the user unticks row 3. The flag drops to false, the box is
                        // unchecked, and its CheckedChanged handler sees the false flag and leaves
                        // the other rows alone. The flag is then restored.
                        bCheckFlag = false;
                        chkInclude.Checked = false;
                        bCheckFlag = true;
                    } 
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Material counterpart of colSelected_BoolValueChanged, using bCheckMaterialFlag and
        /// chkIncludeMaterial.
        /// </summary>
        private void colSelectedMaterial_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                if (e.Row < ds.Tables["LM04"].Rows.Count)
                {
                    if (e.BoolValue == false)
                    {
                        bCheckMaterialFlag = false;
                        chkIncludeMaterial.Checked = false;
                        bCheckMaterialFlag = true;
                    } 
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the select-all state into every LM01 INCLUDE cell, unless a row-level untick is
        /// in progress.
        /// </summary>
        private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bCheckFlag)
            {
                foreach (DataRow dr in ds.Tables["LM01"].Rows)
                {
                    dr["INCLUDE"] = chkInclude.Checked;
                }
            }
        }

        /// <summary>
        /// Copies the select-all state into every LM04 INCLUDE cell, unless a row-level untick is
        /// in progress.
        /// </summary>
        private void chkIncludeMaterial_CheckedChanged(object sender, EventArgs e)
        {
            if (bCheckMaterialFlag)
            {
                foreach (DataRow dr in ds.Tables["LM04"].Rows)
                {
                    dr["INCLUDE"] = chkIncludeMaterial.Checked;
                }
            }
        }

        /// <summary>
        /// If the range box is left blank, its value is reset to 0 so the range comparison in
        /// VerifyEntry has a number.
        /// </summary>
        private void udCustomerFrom_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(udCustomerFrom.Text))
                udCustomerFrom.Value = 0;
            if (udCustomerFrom.Value > 999999)
                udCustomerFrom.Value = 909090;
        }

        /// <summary>
        /// A blank "to" box resets to 0. With a non-zero "from" value, VerifyEntry will then reject
        /// the range.
        /// </summary>
        private void udCustomerTo_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(udCustomerTo.Text))
                udCustomerTo.Value = 0;
            if (udCustomerTo.Value > 999999)
                udCustomerTo.Value = 899899;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure after showing an error dialog. The
        /// date check compares calendar dates only, so a same-day range with any times passes.
        /// </summary>
        private bool VerifyEntry()
        {
            if (this.dtStartDate.Value.Date > this.dtEndDate.Value.Date)
            {

                TxMessageDialog.Show("End Date must be equal or greater than Start Date!", WINDOW_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // This check applies even in specific-customer mode. There, EnableNumericSelection has
            // reset the range to 1..999999, so it always passes.
            if (udCustomerFrom.Value > udCustomerTo.Value)
            {
                TxMessageDialog.Show("Customer To must be equal or greater than Customer From!", WINDOW_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            // At least one facility row must be ticked. Checking the select-all box ticks every
            // row, so it satisfies this check.
            bool includesOneFacility = false;
            foreach(DataRow dr in ds.Tables["LM01"].Rows)
            {
                if ((bool)dr["INCLUDE"])
                {
                    includesOneFacility = true;
                    break;
                }
            }
            if (!includesOneFacility)
            {
                TxMessageDialog.Show("You must select at least one facility!", WINDOW_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool includesOneMaterial = false;
            foreach (DataRow dr in ds.Tables["LM04"].Rows)
            {
                if ((bool)dr["INCLUDE"])
                {
                    includesOneMaterial = true;
                    break;
                }
            }
            if (!includesOneMaterial)
            {
                TxMessageDialog.Show("You must select at least one material!", WINDOW_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
            
        }

        /// <summary>
        /// Returns null when VerifyEntry fails. Otherwise it chooses the constructor overload from
        /// the customer-selection mode.
        /// </summary>
        public Report_DisposalTicket CreateCReport()
        {
            Report_DisposalTicket report = null;
            if (this.VerifyEntry())
            {
                // Copy gives report-owned tables, so clearing rows leaves the grid data alone. A
                // DataTable also cannot join a second DataSet.
                DataTable FacilityTable = ds.Tables["LM01"].Copy();
                // When "select all facilities" is checked, the report gets an empty facility table
                // instead of every row.
                if (chkInclude.Checked)
                    FacilityTable.Rows.Clear();
                DataSet reportTables = new DataSet();
                reportTables.Tables.Add(FacilityTable);

                DataTable materialTable = ds.Tables["LM04"].Copy();
                if (chkIncludeMaterial.Checked)
                    materialTable.Rows.Clear();
                reportTables.Tables.Add(materialTable);                

                // Sort code passed to the report: 1 = ticket number, 2 = customer number, 3 =
                // date.
                int orderBy;
                if (radTicketOrder.Checked)
                    orderBy = 1;
                else if (radCustomerOrder.Checked)
                    orderBy = 2;
                else
                    orderBy = 3;

                // Ticket type code: 1 = billable, 2 = non-billable, 3 = both.
                int TickType = 1;
                if (radBill.Checked)
                {
                    TickType = 1;
                }
                else if (rabNB.Checked)
                {
                    TickType = 2;
                }
                else
                {
                    TickType = 3;
                }

                // The ticket range is passed as raw text, up to 12 characters, without being
                // checked here.
                string fromTicket = txtTicketFrom.Text;
                string toTicket = txtTicketTo.Text;

                if (radSelectNumeric.Checked)
                {
                    int customerFrom = Convert.ToInt32(udCustomerFrom.Value);
                    int customerTo = Convert.ToInt32(udCustomerTo.Value);
                    report = new Report_DisposalTicket(customerFrom, customerTo,
                        dtStartDate.Value, dtEndDate.Value, TickType, cmbSummaryUOM.SelectedValue.ToString(),
                        reportTables, radSummaryReport.Checked, cmbCustomerType.SelectedValue.ToString(),  orderBy,
                        this.chkGroupBy.Checked, this.chkDispbyRoute.Checked, fromTicket, toTicket, this.chkReconciled.Checked);
                }
                else if (radSelectSpecific.Checked)
                {
                    // Each entry is {customer, site, service}, with -1 for a blank site or
                    // service.
                    int[][] specificCustSites = this.SpecificCustomersSites;
                    report = new Report_DisposalTicket(specificCustSites,
                        dtStartDate.Value, dtEndDate.Value, TickType, cmbSummaryUOM.SelectedValue.ToString(),
                        reportTables, radSummaryReport.Checked, cmbCustomerType.SelectedValue.ToString(), orderBy,
                        this.chkGroupBy.Checked, this.chkDispbyRoute.Checked, fromTicket, toTicket, this.chkReconciled.Checked);
                }
            }
            return report;
        }

        /// <summary>
        /// Wired only to the Numeric button. Because the two buttons share a group, this event
        /// fires whenever either one changes, so both panels are updated here.
        /// </summary>
        private void radSelectNumeric_CheckedChanged(object sender, EventArgs e)
        {
            EnableNumericSelection(radSelectNumeric.Checked);
            EnableSpecificSelection(radSelectSpecific.Checked);
        }

        /// <summary>
        /// On disable, the range resets to 1..999999 so a switch back starts from the full range.
        /// </summary>
        private void EnableNumericSelection(bool enabled)
        {
            if (!enabled)
            {
                this.udCustomerFrom.Value = 1;
                this.udCustomerTo.Value = 999999;
            }
            this.udCustomerFrom.Enabled = enabled;
            this.udCustomerTo.Enabled = enabled;
        }

        /// <summary>
        /// On disable, the hand-built list is emptied so old entries cannot reach a later report.
        /// </summary>
        private void EnableSpecificSelection(bool enabled)
        {
            if (!enabled)
            {
                this.tblSpecificCustomers.Clear();
            }
            this.dgSpecificCustomers.Enabled = enabled;
            this.btnSearch.Enabled = enabled;
        }

        #region Specific and Numeric Searching

        /// <summary>
        /// Converts the visible rows of tblSpecificCustomers into a jagged array. Rows deleted in
        /// the view are left out.
        /// </summary>
        public int[][] SpecificCustomersSites
        {
            get
            {
                int[][] SpecificCustSites = new int[tblSpecificCustomers.DefaultView.Count][];
                for (int i = 0; i < SpecificCustSites.Length; i++)
                {
                    SpecificCustSites[i] = new int[3];
                    SpecificCustSites[i][0] = (int)tblSpecificCustomers.DefaultView[i][0];
                    // Example: a row (1234, null, 5) becomes {1234, -1, 5}.
                    SpecificCustSites[i][1] = tblSpecificCustomers.DefaultView[i][1] == DBNull.Value ? -1 : (int)tblSpecificCustomers.DefaultView[i][1];
                    SpecificCustSites[i][2] = tblSpecificCustomers.DefaultView[i][2] == DBNull.Value ? -1 : (int)tblSpecificCustomers.DefaultView[i][2];
                }
                return SpecificCustSites;
            }
        }

        /// <summary>
        /// Returns true, after removing one offending row, when the table breaks its unique
        /// customer/site/service constraint. Constraint checking is switched off again on every
        /// path.
        /// </summary>
        private bool HasDoubles()
        {
            try
            {
                DataRow[] errors;
                try
                {
                    // Turning enforcement on validates all existing rows and throws a
                    // ConstraintException if any break the unique constraint.
                    this.tblSpecificCustomers.DataSet.EnforceConstraints = true;
                    return false;
                }
                catch (ConstraintException)
                {
                    // The rows that fail are marked with errors. Only the first is deleted; the
                    // errors are then cleared on all of them so the grid shows no error marks.
                    errors = this.tblSpecificCustomers.GetErrors();
                    errors[0].Delete();
                    foreach (DataRow dr in errors)
                        dr.ClearErrors();
                    TxMessageDialog.Show("You can not enter the same customer/site/service multiple times.", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;
                }
            }
            finally
            {
                // Enforcement stays off between checks so the grid can hold partly entered rows.
                this.tblSpecificCustomers.DataSet.EnforceConstraints = false;

            }
        }

        /// <summary>
        /// Validates a row after each add or change. Rows with no customer are deleted, then
        /// duplicates are checked. The customer must exist, and the site must exist if one was
        /// given. An added row is taken to be the last row; otherwise the grid's current row is
        /// used.
        /// </summary>
        private void tblSpecificCustomers_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            // Get row index
            int rowIndex = e.Row.RowState == DataRowState.Added ? tblSpecificCustomers.Rows.Count - 1 : dgSpecificCustomers.CurrentRowIndex;
            // A negative index means the grid has no current row, so there is nothing to check.
            if (rowIndex < 0)
                return;
            // Is it a new row
            if (tblSpecificCustomers.DefaultView[rowIndex][0] == DBNull.Value)
            {
                tblSpecificCustomers.DefaultView.Delete(rowIndex);
                return;
            }
            // Removes only the first other row with no customer number, then stops.
            foreach (DataRowView dr in tblSpecificCustomers.DefaultView)
            {
                if (dr[0] == DBNull.Value)
                {
                    dr.Delete();
                    return;
                }
            }

            // Check it doesn't exist as a double yet
            if (HasDoubles())
                return;

            // Check it is a valid customer number entered
            if (new TxCustomer(((int)tblSpecificCustomers.DefaultView[rowIndex][0])).Number == -1)
            {
                // TxCustomer reports a missing customer with Number == -1, and the entered row is
                // removed.
                this.tblSpecificCustomers.DefaultView.Delete(rowIndex);
                TxMessageDialog.Show("The customer number you entered does not exist.", "Customer Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Check it is a valid site number entered
            if (tblSpecificCustomers.DefaultView[rowIndex][1] != DBNull.Value && new TxSite((int)tblSpecificCustomers.DefaultView[rowIndex][0], ((int)tblSpecificCustomers.DefaultView[rowIndex][1])).Number == -1)
            {
                // The site is checked only when given, as a pair with its customer. The service
                // number is not checked here.
                this.tblSpecificCustomers.DefaultView.Delete(rowIndex);
                TxMessageDialog.Show("The site number you entered does not exist.", "Site Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Configures the shared search dialog's static settings, shows it through a window
        /// message, then reads its result. The result adds one, two or three values depending on
        /// how deep the user's selection went.
        /// </summary>
        private void SearchCustomerDialog()
        {
            JalreRa.SearchDialog.frmSearchDlg.SearchString = "";
            JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;
            JalreRa.SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.CustomerOrSiteOrService;
            JalreRa.SearchDialog.frmSearchDlg.DisplayCustomer = true;
            JalreRa.SearchDialog.frmSearchDlg.DisplaySite = true;
            JalreRa.SearchDialog.frmSearchDlg.DisplayService = true;

            // The dialog's static SearchResult is read straight after this call returns.
            WMessage.SendCommandMessage((int)this.Handle, WMessage.WIN_WPARAM_TYPE.ID_SHOWFORM);
            // Moves the grid to the position where the new row will appear.
            this.dgSpecificCustomers.CurrentRowIndex = tblSpecificCustomers.Rows.Count;
            if (JalreRa.SearchDialog.frmSearchDlg.SearchResult != null &&
                JalreRa.SearchDialog.frmSearchDlg.SearchResult.CustomerID > 0)
            {
                // A result with no site adds a customer-only row; one with a site but no service
                // adds customer and site. Rows.Add raises RowChanged, so the added row is
                // validated there.
                if (JalreRa.SearchDialog.frmSearchDlg.SearchResult.Site == null)
                {
                    this.tblSpecificCustomers.Rows.Add(new object[] { JalreRa.SearchDialog.frmSearchDlg.SearchResult.Customer.Number });
                }
                else if (JalreRa.SearchDialog.frmSearchDlg.SearchResult.Service == null)
                {
                    this.tblSpecificCustomers.Rows.Add(new object[] { 
                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Customer.Number,
                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Site.Number });
                }
                else
                {
                    this.tblSpecificCustomers.Rows.Add(new object[] {
                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Customer.Number,
                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Site.Number,
                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Service.Number});
                }
                // Repeats the duplicate check after the row is added.
                HasDoubles();
            }
        }

        /// <summary>
        /// Builds tblSpecificCustomers as three nullable int columns, binds it to the grid and
        /// starts in numeric mode.
        /// </summary>
        private void CreateDataTable()
        {
            // This local DataSet hides the field ds. The list's constraint settings therefore
            // cannot affect the lookup tables.
            DataSet ds = new DataSet();
            this.tblSpecificCustomers = new DataTable("tblSpecificCustomer");
            this.tblSpecificCustomers.Columns.Add("Customer Number", typeof(int));
            this.tblSpecificCustomers.Columns.Add("Site Number", typeof(int));
            this.tblSpecificCustomers.Columns.Add("Service Number", typeof(int));
            ds.Tables.Add(this.tblSpecificCustomers);
            // One row may repeat a customer only with a different site or service. HasDoubles
            // enforces this when it runs.
            UniqueConstraint unique = new UniqueConstraint(new DataColumn[] { 
                this.tblSpecificCustomers.Columns["Customer Number"], 
                this.tblSpecificCustomers.Columns["Site Number"], 
                this.tblSpecificCustomers.Columns["Service Number"]});
            this.tblSpecificCustomers.Constraints.Add(unique);
            // Enforcement starts off; HasDoubles switches it on only for the moment of a check.
            ds.EnforceConstraints = false;
            dgSpecificCustomers.DataSource = this.tblSpecificCustomers;
            this.col_CustomerNumber.NullText = "";
            this.col_SiteNumber.NullText = "";

            // Every add or edit to the list is routed to tblSpecificCustomers_RowChanged for
            // validation.
            this.tblSpecificCustomers.RowChanged += new System.Data.DataRowChangeEventHandler(this.tblSpecificCustomers_RowChanged);

            // Numeric range mode is the starting state. This matches radSelectNumeric being
            // checked in InitializeComponent.
            EnableNumericSelection(true);
            EnableSpecificSelection(false);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchCustomerDialog();            
        }

        #endregion Specific and Numeric Searching

    }

}
