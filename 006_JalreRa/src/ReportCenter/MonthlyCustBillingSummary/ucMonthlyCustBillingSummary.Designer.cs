using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalreRa.SearchDialog;
using TxInterface;
using TxObjects;
using TxReport;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.MonthlyCustBillingSummary
{
    /// <summary>
    /// Parameter panel for the Monthly Customer Billing Summary report: date range, customer selection,
    /// sort options and the service types and service categories to include.
    /// </summary>
    public class ucMonthlyCustBillingSummary : JalreRa.ReportCenter.Common.ucBase
    {
        /// <summary>
        /// Monthly Customer Billing Summary
        /// </summary>
        private const string WINDOW_TITLE = "Monthly Customer Billing Summary";
        /// <summary>
        /// If Boolean value is true, the include check boxes update every row of their grid.
        /// </summary>
        private bool bCheckServiceFlag = false;
        /// <summary>
        /// If Boolean value is true, current cell changes of the customer grid are handled.
        /// </summary>
        private bool bCurrentCellChanged = false;
        /// <summary>
        /// Private member variable that stores the last row viewed.
        /// </summary>
        private int _lastRow = 0;
        /// <summary>
        /// Private member variable that stores the last column viewed.
        /// </summary>
        private int _lastColumn = 0;

        #region Windows.Forms
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gCustomerSelection;
        private System.Windows.Forms.Button btnSearch;
        private TxDataGrid dgSelectCustomers;
        private TableStylesCollection tscCustomers;
        private MaskedTextBoxColumn colCustomer;
        private TextBoxColumn colName;
        private RadioButton radSelectCustomers;
        public RadioButton radAllCustomers;
        public CheckBox chkSortByService;
        public CheckBox chkSortBySalesRep;
        public CheckBox chkIncludeService;
        private TxDataGrid dgServiceTypes;
        private TableStylesCollection tscServiceType;
        private TextBoxColumn colDescription;
        private BoolColumn colIncludeService;
        private TxDataGrid dgServCat;
        private TableStylesCollection tscServCat;
        private TextBoxColumn colServCat;
        private BoolColumn colInclude;
        public CheckBox chkInclude;
        public CheckBox chkCategory;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Contains the data set object.
        /// </summary>
        public System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Contains the data table object.
        /// </summary>
        public System.Data.DataTable dt = new System.Data.DataTable();

        #region Methods
        /// <summary>
        /// Constructor for ucMonthlyCustBillingSummary object.
        /// </summary>
        public ucMonthlyCustBillingSummary()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            components = null;
        }

        /// <summary>
        /// Constructor for ucMonthlyCustBillingSummary object.
        /// </summary>
        /// <param name="parent">Parent panel</param>
        public ucMonthlyCustBillingSummary(Panel parent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>		
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label6 = new System.Windows.Forms.Label();
            dtEndDate = new System.Windows.Forms.DateTimePicker();
            dtStartDate = new System.Windows.Forms.DateTimePicker();
            label1 = new System.Windows.Forms.Label();
            chkSortByService = new System.Windows.Forms.CheckBox();
            gCustomerSelection = new System.Windows.Forms.GroupBox();
            btnSearch = new System.Windows.Forms.Button();
            dgSelectCustomers = new TxInterface.TxDataGrid();
            tscCustomers = new TxInterface.TableStylesCollection();
            colCustomer = new TxInterface.MaskedTextBoxColumn();
            colName = new TxInterface.TextBoxColumn();
            radSelectCustomers = new System.Windows.Forms.RadioButton();
            radAllCustomers = new System.Windows.Forms.RadioButton();
            chkSortBySalesRep = new System.Windows.Forms.CheckBox();
            chkIncludeService = new System.Windows.Forms.CheckBox();
            dgServiceTypes = new TxInterface.TxDataGrid();
            tscServiceType = new TxInterface.TableStylesCollection();
            colDescription = new TxInterface.TextBoxColumn();
            colIncludeService = new TxInterface.BoolColumn();
            dgServCat = new TxInterface.TxDataGrid();
            tscServCat = new TxInterface.TableStylesCollection();
            colServCat = new TxInterface.TextBoxColumn();
            colInclude = new TxInterface.BoolColumn();
            chkInclude = new System.Windows.Forms.CheckBox();
            chkCategory = new System.Windows.Forms.CheckBox();
            gCustomerSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgSelectCustomers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgServiceTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgServCat)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(9, 37);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(96, 23);
            label6.TabIndex = 2;
            label6.Text = "Report End Date:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            dtEndDate.Location = new System.Drawing.Point(113, 38);
            dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtEndDate.Name = "dtEndDate";
            dtEndDate.Size = new System.Drawing.Size(215, 21);
            dtEndDate.TabIndex = 3;
            // 
            // dtStartDate
            // 
            dtStartDate.Location = new System.Drawing.Point(113, 10);
            dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtStartDate.Name = "dtStartDate";
            dtStartDate.Size = new System.Drawing.Size(215, 21);
            dtStartDate.TabIndex = 1;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(-6, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(111, 23);
            label1.TabIndex = 0;
            label1.Text = "Report Start Date:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSortByService
            // 
            chkSortByService.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkSortByService.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkSortByService.Location = new System.Drawing.Point(441, 33);
            chkSortByService.Name = "chkSortByService";
            chkSortByService.Size = new System.Drawing.Size(152, 24);
            chkSortByService.TabIndex = 6;
            chkSortByService.Text = "Sort by Service Type?";
            chkSortByService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gCustomerSelection
            // 
            gCustomerSelection.Controls.Add(btnSearch);
            gCustomerSelection.Controls.Add(dgSelectCustomers);
            gCustomerSelection.Controls.Add(radSelectCustomers);
            gCustomerSelection.Controls.Add(radAllCustomers);
            gCustomerSelection.Location = new System.Drawing.Point(8, 104);
            gCustomerSelection.Name = "gCustomerSelection";
            gCustomerSelection.Size = new System.Drawing.Size(316, 180);
            gCustomerSelection.TabIndex = 4;
            gCustomerSelection.TabStop = false;
            gCustomerSelection.Text = "Customer Selection";
            // 
            // btnSearch
            // 
            btnSearch.BackColor = System.Drawing.SystemColors.Control;
            btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSearch.Location = new System.Drawing.Point(216, 48);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(75, 23);
            btnSearch.TabIndex = 2;
            btnSearch.Text = "Search";
            btnSearch.UseVisualStyleBackColor = false;
            btnSearch.Click += new EventHandler(btnSearch_Click);
            // 
            // dgSelectCustomers
            // 
            dgSelectCustomers.AllowColumnMoving = false;
            dgSelectCustomers.AllowColumnResizing = false;
            dgSelectCustomers.AllowMouseWheelScroll = true;
            dgSelectCustomers.AllowRowDelete = false;
            dgSelectCustomers.AllowRowMoving = false;
            dgSelectCustomers.AllowRowResizing = false;
            dgSelectCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dgSelectCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgSelectCustomers.CannotMoveRowsBefore = -1;
            dgSelectCustomers.CaptionVisible = false;
            dgSelectCustomers.CatchCmdKeys = false;
            dgSelectCustomers.DataMember = "";
            dgSelectCustomers.FlatMode = true;
            dgSelectCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            dgSelectCustomers.HScrollPosition = 0;
            dgSelectCustomers.IgnoreMiddleClick = false;
            dgSelectCustomers.IntelligentContextMenu = null;
            dgSelectCustomers.KeyboardComboBox = false;
            dgSelectCustomers.Location = new System.Drawing.Point(12, 76);
            dgSelectCustomers.Name = "dgSelectCustomers";
            dgSelectCustomers.OnlyDoubleClickOnCell = true;
            dgSelectCustomers.OnlySelectEntireRow = false;
            dgSelectCustomers.OnlySelectOneRow = false;
            dgSelectCustomers.OnlySingleClickOnCell = false;
            dgSelectCustomers.RequireMouseDownBeforeMouseUp = false;
            dgSelectCustomers.RightMouseSelects = false;
            dgSelectCustomers.SelectEntireRowOnCellClick = false;
            dgSelectCustomers.Size = new System.Drawing.Size(300, 96);
            dgSelectCustomers.TabIndex = 3;
            // DataGridTableStyle instances
            dgSelectCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            tscCustomers});
            dgSelectCustomers.VScrollPosition = 0;
            dgSelectCustomers.CurrentCellChanged += new EventHandler(dgSelectCustomers_CurrentCellChanged);
            dgSelectCustomers.Enter += new EventHandler(dgSelectCustomers_Enter);
            dgSelectCustomers.Leave += new EventHandler(dgSelectCustomers_Leave);
            // 
            // tscCustomers
            // 
            tscCustomers.AllowSorting = false;
            tscCustomers.DataGrid = dgSelectCustomers;
            tscCustomers.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            colCustomer,
            colName});
            tscCustomers.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            tscCustomers.HeaderForeColor = System.Drawing.Color.White;
            tscCustomers.RowHeadersVisible = false;
            tscCustomers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            tscCustomers.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCustomer
            // 
            colCustomer.AllowNegetives = false;
            colCustomer.CellFormatHandler = null;
            colCustomer.ColumnNumber = 0;
            colCustomer.Format = "";
            colCustomer.FormatInfo = null;
            colCustomer.HeaderText = "Customer";
            colCustomer.IsPhoneNumber = false;
            colCustomer.MakeCellsUnEditable = false;
            colCustomer.MappingName = "CUST";
            colCustomer.MaskType = TxInterface.ColumnMaskTypes.Numeric;
            colCustomer.MaxDecimalNumbers = 0;
            colCustomer.MaxLength = 32767;
            colCustomer.MaxWholeNumbers = 6;
            colCustomer.NullText = "";
            colCustomer.Width = 60;
            // 
            // colName
            // 
            colName.CellFormatHandler = null;
            colName.ColumnNumber = 0;
            colName.Format = "";
            colName.FormatInfo = null;
            colName.HeaderText = "Name";
            colName.IsPhoneNumber = false;
            colName.MakeCellsUnEditable = true;
            colName.MappingName = "NAME";
            colName.MaxLength = 32767;
            colName.NullText = "";
            colName.ReadOnly = true;
            colName.Width = 185;
            // 
            // radSelectCustomers
            // 
            radSelectCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radSelectCustomers.Location = new System.Drawing.Point(12, 48);
            radSelectCustomers.Name = "radSelectCustomers";
            radSelectCustomers.Size = new System.Drawing.Size(112, 24);
            radSelectCustomers.TabIndex = 1;
            radSelectCustomers.Text = "Select Customers";
            radSelectCustomers.CheckedChanged += new EventHandler(radSelectCustomers_CheckedChanged);
            // 
            // radAllCustomers
            // 
            radAllCustomers.Checked = true;
            radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            radAllCustomers.Location = new System.Drawing.Point(12, 20);
            radAllCustomers.Name = "radAllCustomers";
            radAllCustomers.Size = new System.Drawing.Size(112, 24);
            radAllCustomers.TabIndex = 0;
            radAllCustomers.TabStop = true;
            radAllCustomers.Text = "All Customers";
            radAllCustomers.CheckedChanged += new EventHandler(radAllCustomers_CheckedChanged);
            // 
            // chkSortBySalesRep
            // 
            chkSortBySalesRep.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkSortBySalesRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkSortBySalesRep.Location = new System.Drawing.Point(441, 9);
            chkSortBySalesRep.Name = "chkSortBySalesRep";
            chkSortBySalesRep.Size = new System.Drawing.Size(152, 24);
            chkSortBySalesRep.TabIndex = 5;
            chkSortBySalesRep.Text = "Sort by Sales Rep?";
            chkSortBySalesRep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkIncludeService
            // 
            chkIncludeService.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkIncludeService.Location = new System.Drawing.Point(524, 311);
            chkIncludeService.Name = "chkIncludeService";
            chkIncludeService.Size = new System.Drawing.Size(13, 13);
            chkIncludeService.TabIndex = 7;
            chkIncludeService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkIncludeService.CheckedChanged += new EventHandler(chkIncludeService_CheckedChanged);
            // 
            // dgServiceTypes
            // 
            dgServiceTypes.AllowColumnMoving = false;
            dgServiceTypes.AllowColumnResizing = false;
            dgServiceTypes.AllowMouseWheelScroll = true;
            dgServiceTypes.AllowRowDelete = false;
            dgServiceTypes.AllowRowMoving = false;
            dgServiceTypes.AllowRowResizing = false;
            dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgServiceTypes.CannotMoveRowsBefore = -1;
            dgServiceTypes.CaptionVisible = false;
            dgServiceTypes.CatchCmdKeys = false;
            dgServiceTypes.DataMember = "";
            dgServiceTypes.FlatMode = true;
            dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            dgServiceTypes.HScrollPosition = 0;
            dgServiceTypes.IgnoreMiddleClick = false;
            dgServiceTypes.IntelligentContextMenu = null;
            dgServiceTypes.KeyboardComboBox = false;
            dgServiceTypes.Location = new System.Drawing.Point(12, 310);
            dgServiceTypes.Name = "dgServiceTypes";
            dgServiceTypes.OnlyDoubleClickOnCell = true;
            dgServiceTypes.OnlySelectEntireRow = false;
            dgServiceTypes.OnlySelectOneRow = false;
            dgServiceTypes.OnlySingleClickOnCell = false;
            dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            dgServiceTypes.RightMouseSelects = false;
            dgServiceTypes.SelectEntireRowOnCellClick = false;
            dgServiceTypes.Size = new System.Drawing.Size(581, 192);
            dgServiceTypes.TabIndex = 8;
            // DataGridTableStyle instances
            dgServiceTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            tscServiceType});
            dgServiceTypes.VScrollPosition = 0;
            // 
            // tscServiceType
            // 
            tscServiceType.AllowSorting = false;
            tscServiceType.DataGrid = dgServiceTypes;
            tscServiceType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            colDescription,
            colIncludeService});
            tscServiceType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            tscServiceType.HeaderForeColor = System.Drawing.Color.White;
            tscServiceType.RowHeadersVisible = false;
            tscServiceType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            tscServiceType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colDescription
            // 
            colDescription.CellFormatHandler = null;
            colDescription.ColumnNumber = 0;
            colDescription.Format = "";
            colDescription.FormatInfo = null;
            colDescription.HeaderText = "Service Type";
            colDescription.IsPhoneNumber = false;
            colDescription.MakeCellsUnEditable = true;
            colDescription.MappingName = "CD05_DESC";
            colDescription.MaxLength = 32767;
            colDescription.NullText = "";
            colDescription.ReadOnly = true;
            colDescription.Width = 75;
            // 
            // colIncludeService
            // 
            colIncludeService.CellFormatHandler = null;
            colIncludeService.ColumnNumber = 0;
            colIncludeService.MappingName = "INCLUDE";
            colIncludeService.PaintRed = false;
            colIncludeService.SingleClickCheckBoxChange = true;
            colIncludeService.Width = 75;
            // 
            // dgServCat
            // 
            dgServCat.AllowColumnMoving = false;
            dgServCat.AllowColumnResizing = false;
            dgServCat.AllowMouseWheelScroll = true;
            dgServCat.AllowRowDelete = false;
            dgServCat.AllowRowMoving = false;
            dgServCat.AllowRowResizing = false;
            dgServCat.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dgServCat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgServCat.CannotMoveRowsBefore = -1;
            dgServCat.CaptionVisible = false;
            dgServCat.CatchCmdKeys = false;
            dgServCat.DataMember = "";
            dgServCat.FlatMode = true;
            dgServCat.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            dgServCat.HScrollPosition = 0;
            dgServCat.IgnoreMiddleClick = false;
            dgServCat.IntelligentContextMenu = null;
            dgServCat.KeyboardComboBox = false;
            dgServCat.Location = new System.Drawing.Point(333, 104);
            dgServCat.Name = "dgServCat";
            dgServCat.OnlyDoubleClickOnCell = true;
            dgServCat.OnlySelectEntireRow = false;
            dgServCat.OnlySelectOneRow = false;
            dgServCat.OnlySingleClickOnCell = false;
            dgServCat.RequireMouseDownBeforeMouseUp = false;
            dgServCat.RightMouseSelects = false;
            dgServCat.SelectEntireRowOnCellClick = false;
            dgServCat.Size = new System.Drawing.Size(260, 172);
            dgServCat.TabIndex = 9;
            // DataGridTableStyle instances
            dgServCat.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            tscServCat});
            dgServCat.VScrollPosition = 0;
            // 
            // tscServCat
            // 
            tscServCat.DataGrid = dgServCat;
            tscServCat.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            colServCat,
            colInclude});
            tscServCat.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            tscServCat.HeaderForeColor = System.Drawing.Color.White;
            tscServCat.MappingName = "CD50";
            tscServCat.RowHeadersVisible = false;
            tscServCat.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            tscServCat.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colServCat
            // 
            colServCat.CellFormatHandler = null;
            colServCat.ColumnNumber = 0;
            colServCat.Format = "";
            colServCat.FormatInfo = null;
            colServCat.HeaderText = "Service Category";
            colServCat.IsPhoneNumber = false;
            colServCat.MakeCellsUnEditable = true;
            colServCat.MappingName = "cd50_desc";
            colServCat.MaxLength = 32767;
            colServCat.NullText = "";
            colServCat.ReadOnly = true;
            colServCat.Width = 75;
            // 
            // colInclude
            // 
            colInclude.CellFormatHandler = null;
            colInclude.ColumnNumber = 0;
            colInclude.MappingName = "include";
            colInclude.PaintRed = false;
            colInclude.SingleClickCheckBoxChange = true;
            colInclude.Width = 75;
            // 
            // chkInclude
            // 
            chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkInclude.Location = new System.Drawing.Point(548, 108);
            chkInclude.Name = "chkInclude";
            chkInclude.Size = new System.Drawing.Size(13, 13);
            chkInclude.TabIndex = 10;
            chkInclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkInclude.CheckedChanged += new EventHandler(chkInclude_CheckedChanged);
            // 
            // chkCategory
            // 
            chkCategory.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chkCategory.Location = new System.Drawing.Point(441, 57);
            chkCategory.Name = "chkCategory";
            chkCategory.Size = new System.Drawing.Size(152, 24);
            chkCategory.TabIndex = 11;
            chkCategory.Text = "Sort by Service Category?";
            chkCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucMonthlyCustBillingSummary
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(chkCategory);
            this.Controls.Add(chkInclude);
            this.Controls.Add(dgServCat);
            this.Controls.Add(chkIncludeService);
            this.Controls.Add(dgServiceTypes);
            this.Controls.Add(chkSortBySalesRep);
            this.Controls.Add(gCustomerSelection);
            this.Controls.Add(chkSortByService);
            this.Controls.Add(label6);
            this.Controls.Add(dtEndDate);
            this.Controls.Add(dtStartDate);
            this.Controls.Add(label1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucMonthlyCustBillingSummary";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new EventHandler(ucMonthlyCustBillingSummary_Load);
            gCustomerSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgSelectCustomers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgServiceTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgServCat)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes the grids, applies the default settings and hides the service controls for company type "01". 
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs tied to the Load event.</param>
        private void ucMonthlyCustBillingSummary_Load(object sender, EventArgs e)
        {
            InitializeDataGridFormatting();
            InitializeServiceGrid();
            InitializeCustomerGrid();
            radAllCustomers.Checked = false;
            DefaultSettings();

            if (MelveZo.User.sCompanyType.Substring(0, 2) == "01")
            {
                chkSortByService.Checked = false;
                chkSortByService.Hide();
                chkCategory.Checked = false;
                chkCategory.Hide();
                dgServiceTypes.Hide();
                chkIncludeService.Hide();
                dgServCat.Hide();
                chkInclude.Hide();
            }
        }

        /// <summary>
        /// Initializes the service type and service category grids. 
        /// </summary>
        private void InitializeServiceGrid()
        {
            string sSQL;
            sSQL = "SELECT CD05_CODE, CD05_DESC, CAST(0 as bit) AS INCLUDE, CD05_ACTIVE " +
                         "FROM CD05 ORDER BY CD05_ACTIVE DESC, CD05_CODE";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CD05", sSQL);
            ds.Tables["CD05"].DefaultView.AllowNew = false;
            ds.Tables["CD05"].DefaultView.AllowDelete = false;

            dgServiceTypes.DataSource = ds.Tables["CD05"].DefaultView;
            dgServiceTypes.Visible = true;
            dgServiceTypes.PercentageSizeColumns(new Int32[] { 85, 5 });
            tscServiceType.MappingName = "CD05";
            colIncludeService.AllowNull = false;
            colIncludeService.BoolValueChanged += new BoolValueChangedEventHandler(colIncludeService_BoolValueChanged);

            sSQL = "SELECT '' as CD50_CODE, " +
                        "'No Service Category Assigned' as CD50_DESC, " +
                        "CAST (1 AS BIT) AS INCLUDE, " +
                        "CAST (1 AS BIT) AS CD50_ACTIVE " +
                        "UNION ALL " +
                        "SELECT CD50_CODE, CD50_DESC, CAST(1 as bit) AS INCLUDE, CD50_ACTIVE " +
                        "FROM CD50 ORDER BY CD50_ACTIVE DESC, CD50_CODE";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CD50", sSQL);
            ds.Tables["CD50"].DefaultView.AllowNew = false;
            ds.Tables["CD50"].DefaultView.AllowDelete = false;
            dgServCat.DataSource = ds.Tables["CD50"].DefaultView;
            dgServCat.Visible = true;
            dgServCat.PercentageSizeColumns(new Int32[] { 85, 5 });
            chkInclude.Checked = true;
            colInclude.BoolValueChanged += new BoolValueChangedEventHandler(colInclude_BoolValueChanged);
        }

        /// <summary>
        /// Initializes the customer grid. 
        /// </summary>
        private void InitializeCustomerGrid()
        {
            dt.Columns.Add("CUST", typeof(Int32));
            dt.Columns.Add("NAME", typeof(String));

            dt.TableName = "CUSTOMER";

            // Initialize the grid columns
            dt.Columns[0].DefaultValue = 0;		// Customer
            dt.Columns[1].DefaultValue = "";	// Customer's name

            dgSelectCustomers.DataSource = dt.DefaultView;

            tscCustomers.MappingName = "CUSTOMER";
            tscCustomers.RowHeadersVisible = true;
            dgSelectCustomers.Visible = true;

            _lastRow = 0;
            _lastColumn = 0;
            bCurrentCellChanged = true;
        }

        /// <summary>
        /// Initializes the data grid formatting.
        /// </summary>
        private void InitializeDataGridFormatting()
        {
            colDescription.CellFormatHandler += new CellFormatEventHandler(ColourRow);
            colIncludeService.CellFormatHandler += new CellFormatEventHandler(ColourRow);
            colServCat.CellFormatHandler += new CellFormatEventHandler(ColourRowCat);
            colInclude.CellFormatHandler += new CellFormatEventHandler(ColourRowCat);
        }

        /// <summary>
        /// Highlights the current service type row and paints inactive service types red. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">CellFormatEventArgs tied to the ColourRow event.</param>
        private void ColourRow(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgServiceTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (!(bool)ds.Tables["CD05"].DefaultView[e.Row]["CD05_ACTIVE"])
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }


        /// <summary>
        /// Highlights the current service category row and paints inactive service categories red. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">CellFormatEventArgs tied to the ColourRowCat event.</param>
        private void ColourRowCat(object sender, CellFormatEventArgs e)
        {

            if (e.Row == dgServCat.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (!(bool)ds.Tables["CD50"].DefaultView[e.Row]["CD50_ACTIVE"])
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }

        /// <summary>
        /// Validates the customer number. 
        /// </summary>
        /// <param name="iCust">Customer number</param>
        /// <returns>True if customer number is valid.</returns>
        private bool ValidateCustomer(Int32 iCust)
        {
            int iCountCustomer = 0;

            if (iCust != 0)
            {
                // This next loop is looking for duplicate entries
                // 0 is used to allow user to clear a number so it
                // has to be a special case
                for (int i = 0; i < dt.DefaultView.Count; i++)
                {
                    if ((int)dt.DefaultView[i]["CUST"] == iCust)
                    {
                        iCountCustomer++;
                    }
                }
            }
            if (iCountCustomer > 1)
            {
                TxMessageDialog.Show("Duplicate customer number!", WINDOW_TITLE);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Default the settings for start and end date and all customers.
        /// </summary>
        private void DefaultSettings()
        {
            bCheckServiceFlag = true;
            chkIncludeService.Checked = true;
            dt.Clear();
            radAllCustomers.Checked = true;

            dtEndDate.Value = DateTime.Today;
            dtStartDate.Value = DateTime.Today;
        }

        /// <summary>
        /// Method to verify entry to the start and end dates and need at least one selected customer. 
        /// </summary>
        /// <returns>True if entries were successful.</returns>
        public bool VerifyEntry()
        {
            if (dtStartDate.Value > dtEndDate.Value)
            {
                TxMessageDialog.Show("End Date must be greater than Start Date!", WINDOW_TITLE);
                return false;
            }
            dt.AcceptChanges();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                if (row["CUST"] == DBNull.Value || (Int32)row["CUST"] == 0)
                {
                    row.Delete();
                }
            }
            dt.AcceptChanges();
            if (radSelectCustomers.Checked && dt.Rows.Count == 0)
            {
                TxMessageDialog.Show("You have to enter at least one selected customer!", WINDOW_TITLE);
                return false;
            }
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
            {
                if ((int)ds.Tables["CD05"].Compute("count(CD05_CODE)", "INCLUDE = 1") == 0)
                {
                    TxMessageDialog.Show("You have to select at least one service type!", WINDOW_TITLE);
                    return false;
                }
                if ((int)ds.Tables["CD50"].Compute("count(CD50_CODE)", "INCLUDE = 1") == 0)
                {
                    TxMessageDialog.Show("You have to select at least one service category!", WINDOW_TITLE);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the include-all service type check box when a service type is excluded. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">BoolValueChangedEventArgs tied to the BoolValueChanged event.</param>
        private void colIncludeService_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                if (e.Row < ds.Tables["CD05"].Rows.Count && e.BoolValue == false)
                {
                    bCheckServiceFlag = false;
                    chkIncludeService.Checked = false;
                    bCheckServiceFlag = true;
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clears the include-all service category check box when a service category is excluded. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">BoolValueChangedEventArgs tied to the BoolValueChanged event.</param>
        private void colInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                if (e.Row < ds.Tables["CD50"].Rows.Count && e.BoolValue == false)
                {
                    bCheckServiceFlag = false;
                    chkInclude.Checked = false;
                    bCheckServiceFlag = true;
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets the include flag of all service types to the check box state. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the CheckChanged event.</param>
        private void chkIncludeService_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bCheckServiceFlag)
            {
                foreach (System.Data.DataRow row in ds.Tables["CD05"].Rows)
                {
                    row["INCLUDE"] = chkIncludeService.Checked;
                }
            }
        }

        /// <summary>
        /// Validates the customer entered in the row that was left and looks up its name.
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the CurrentCellChanged event.</param>
        private void dgSelectCustomers_CurrentCellChanged(object sender, System.EventArgs e)
        {
            int iCustomer;
            if (bCurrentCellChanged)
            {
                if (dt.DefaultView.Count - 1 < _lastRow && !btnSearch.Focused)
                {
                    _lastRow = dt.DefaultView.Count - 1;
                }
                if (_lastRow < 0)
                {
                    _lastRow = 0;
                }
                if (dt.DefaultView.Count > 0 && dt.DefaultView[_lastRow]["CUST"] == DBNull.Value)
                {
                    dt.DefaultView[_lastRow]["CUST"] = 0;
                }
                if (dt.DefaultView.Count > 0 && _lastRow != dgSelectCustomers.CurrentCell.RowNumber)
                {
                    iCustomer = (int)dt.DefaultView[_lastRow]["CUST"];
                    if (!ValidateCustomer(iCustomer) && _lastRow > 0 && _lastRow < dt.DefaultView.Count)
                    {
                        dt.DefaultView[_lastRow]["CUST"] = 0;
                        dt.DefaultView[_lastRow]["NAME"] = "";
                        dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow, 0);
                    }
                }
                if (_lastRow >= 0 && dt.DefaultView.Count > 0)
                {
                    switch (_lastColumn)
                    {
                        case 0:
                            iCustomer = (int)dt.DefaultView[_lastRow]["CUST"];
                            if (iCustomer != 0)
                            {
                                if (_lastRow != dgSelectCustomers.CurrentCell.RowNumber ||
                                _lastColumn != dgSelectCustomers.CurrentCell.ColumnNumber)
                                {
                                    TxCustomer Customer = new TxCustomer(iCustomer);
                                    if (Customer.Number == -1)
                                    {
                                        TxMessageDialog.Show("Customer not found!", WINDOW_TITLE);
                                        if (_lastRow < dt.DefaultView.Count)
                                        {
                                            dt.DefaultView[_lastRow]["NAME"] = "";
                                            dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow, _lastColumn);
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        dt.DefaultView[_lastRow]["NAME"] = Customer.Name;
                                        _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                                        _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                                        return;
                                    }
                                }
                            }
                            else if (iCustomer == 0)
                            {
                                dt.DefaultView[_lastRow].Delete();
                            }
                            _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                            _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            break;
                        default:
                            _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                            _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Update cell changed flag to true. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the Enter event.</param>
        private void dgSelectCustomers_Enter(object sender, System.EventArgs e)
        {
            bCurrentCellChanged = true;
        }

        /// <summary>
        /// Update cell changed flag to false. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the Leave event.</param>
        private void dgSelectCustomers_Leave(object sender, System.EventArgs e)
        {
            bCurrentCellChanged = false;
        }

        /// <summary>
        /// Update radio to all customers. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the CheckChanged event.</param>
        private void radAllCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radAllCustomers.Checked)
            {
                dgSelectCustomers.Enabled = false;
                dgSelectCustomers.Hide();

                btnSearch.Enabled = false;
                btnSearch.Hide();

                dt.Clear();
            }
        }
        /// <summary>
        /// Update radio to select customers. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the CheckChanged event.</param>
        private void radSelectCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radSelectCustomers.Checked)
            {
                dgSelectCustomers.Enabled = true;
                dgSelectCustomers.Show();

                btnSearch.Show();
                btnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the customer search dialog. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the Search button Click event.</param>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            int iCustomerID;

            bCurrentCellChanged = false;

            frmSearchDlg.DisplayCustomer = true;
            frmSearchDlg.DisplayService = false;
            frmSearchDlg.DisplaySite = false;
            frmSearchDlg.DoSearch = false;
            frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
            WMessage.SendCommandMessage((int)Parent.Parent.Handle, WMessage.WIN_WPARAM_TYPE.PSV_OPENSEARCH);

            SearchResult srResult = frmSearchDlg.SearchResult;

            if (srResult != null)
            {
                iCustomerID = srResult.CustomerID;

                if (dt.DefaultView.Count - 1 < _lastRow)
                {
                    dt.Rows.Add(new object[] { iCustomerID, "" });
                    dt.AcceptChanges();
                    _lastRow = dt.DefaultView.Count - 1;
                }

                dt.DefaultView[_lastRow]["CUST"] = iCustomerID;
                dt.DefaultView[_lastRow]["NAME"] = srResult.Customer.Name;
                dgSelectCustomers.Refresh();
                bCurrentCellChanged = true;
                dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow + 1, _lastColumn);
            }
        }

        /// <summary>
        /// Sets the include flag of all service categories to the check box state. 
        /// </summary>
        /// <param name="sender">Object sender.</param>
        /// <param name="e">EventArgs tied to the CheckChanged event.</param>
        private void chkInclude_CheckedChanged(object sender, EventArgs e)
        {
            if (bCheckServiceFlag)
            {
                foreach (System.Data.DataRow row in ds.Tables["CD50"].Rows)
                {
                    row["INCLUDE"] = chkInclude.Checked;
                }
            }
        }

        #endregion
    }
}
