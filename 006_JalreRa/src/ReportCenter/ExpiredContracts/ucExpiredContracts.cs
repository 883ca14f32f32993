/*
 * A Windows Forms user control that gathers the filter settings for an expired-contracts report:
 * the expiry date range, the contract number range, the start date range, the contract status,
 * which customers to include and which sales representatives to include. When the control loads,
 * _Initialize sets the default values, builds the customer grid's column styles in code and binds
 * two data views. The customer view begins with no rows, and the user fills it by typing numbers
 * or by using the search dialog. Radio button handlers turn inputs on or off or show and hide
 * them, so only the controls for the chosen mode can be edited. Customer rows get their names in
 * checkBox when the user leaves a number cell or presses a navigation key.
 * dgReportCustomers_CurrentCellChanged then checks the cell the user just left for duplicates and
 * unknown customers, using _lastRow and _lastColumn to remember that cell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using JalreRa.ReportCenter.Common;
using TxInterface;
using TxObjects;
using MelveZo;
using JalreRa.SearchDialog;
using System.Drawing.Printing;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ExpiredContracts
{
    public class ucExpiredContracts : ucBase
    {
        #region Custom Variables

        /// <summary>
        /// Holds the customers the user picks. It starts empty, and rows are added when typed into
        /// dgReportCustomers or inserted at the top of the table by Search.
        /// </summary>
        public System.Data.DataView dvReportCustomers;
        /// <summary>
        /// Lists the sales representatives plus one extra 'None' row, and each row carries an
        /// include flag that starts as false.
        /// </summary>
        public System.Data.DataView dvSalesReps;
        /// <summary>
        /// The grid cell that was current before the latest CurrentCellChanged. The handler checks
        /// that cell and then moves these values to the new current cell. ValidateCustomer can also
        /// change _lastRow to point at a duplicate row.
        /// </summary>
        private int _lastRow = 0;
        private int _lastColumn = 0;

        #endregion

        #region Attributes for Dynamic Update of Controls

        public RadioButton radAllCustomers;
        public RadioButton radCustomerRange;
        public RadioButton radSpecificCustomers;
        public RadioButton radContractRange;
        public RadioButton radAllContracts;
        public TxDataGrid dgReportCustomers;
        public TxMaskedTextBox txtCustomerFrom;
        public TxMaskedTextBox txtCustomerTo;

        #endregion

        #region Windows Objects

        private GroupBox gCustomers;
        private GroupBox gPromiseDate;
        private Label label1;
        private Label label2;
        private Label label10;
        private Label label11;
        private Button btnSearch;
        private MaskedTextBoxColumn col1;
        public DateTimePicker dtContractDateTo;
        public DateTimePicker dtContractDateFrom;
        private Label label9;
        private Label label8;
        public TxMaskedTextBox ContractTo;
        public TxMaskedTextBox txtContractFrom;
        public TxMaskedTextBox txtContractTo;
        public CheckBox chkNoExpiry;
        private GroupBox gSalesRep;
        public RadioButton radAllSalesReps;
        public RadioButton radSpecificSalesReps;
        public TxDataGrid dgSalesReps;
        private TableStylesCollection tscSalesReps;
        private TextBoxColumn colID;
        private TextBoxColumn colName;
        private BoolColumn colInclude;
        public CheckBox chkClosed;
        private Label label3;
        public TxInterface.ComboBox cmbContractStatus;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        public DateTimePicker dtpStartDateTo;
        public DateTimePicker dtpStartDateFrom;
        private Label label5;
        private Label label4;
        private RadioButton radStartDateRange;
        public RadioButton radAllStartDates;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the controls and sizes the control to fill the parent panel. Default values and
        /// data binding wait until the Load event calls _Initialize.
        /// </summary>
        public ucExpiredContracts(Panel parent)
        {
            InitializeComponent();
            // InitializeComponent never assigns components, so it stays null and Dispose skips
            // disposing the container.
            components = null;

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        /// <summary>
        /// Initialize any default variables
        /// </summary>
        private void _Initialize()
        {
            // These defaults set the widest range that fits in the 10 integer places the mask
            // allows. 9999999999 is larger than an int can hold, so the Leave handlers compare the
            // values as Int64.
            this.txtCustomerFrom.Text = "0";
            this.txtCustomerTo.Text = "9999999999";
            this.txtContractFrom.Enabled = false;
            this.txtContractTo.Enabled = false;
            this.txtCustomerFrom.Enabled = false;
            this.txtCustomerTo.Enabled = false;
            // The start date pickers default to today and stay disabled until radStartDateRange is
            // checked.
            dtpStartDateTo.Value = DateTime.Today;
            dtpStartDateFrom.Value = DateTime.Today;
            dtpStartDateFrom.Enabled = false;
            dtpStartDateTo.Enabled = false;

            // Replaces the column styles with ones built here. col1 is switched from the
            // designer's currency decimal setup to a whole number of up to 10 digits, and its
            // "$0.00" format is cleared.
            this.dgReportCustomers.TableStyles.Clear();
            this.dgReportCustomers.CaptionVisible = false;
            this.col1.Format = "";
            this.col1.FormatInfo = null;
            this.col1.MappingName = "cm03_cust";
            // Column widths are fractions of the grid width. With the designer width of 296, the
            // number column gets 296 × 0.25 = 74 and the name column gets 296 × 0.59 = 174.64,
            // which rounds to 175.
            this.col1.Width = Convert.ToInt32(this.dgReportCustomers.Width * 0.25);
            this.col1.HeaderText = "#";
            this.col1.MakeCellsUnEditable = false;
            this.col1.MaskType = TxInterface.ColumnMaskTypes.WholeNumber;
            this.col1.MaxWholeNumbers = 10;
            // These events fire on the number cell's edit box. Enter clears the name on a row that
            // has no number yet, and Leave looks up the name.
            this.col1.TextBox.Leave += new EventHandler(TextBox_Leave);
            this.col1.TextBox.Enter += new EventHandler(TextBox_Enter);
            this.col1.TextBox.TabStop = false;
            TextBoxColumn coloumn = new TextBoxColumn();
            coloumn.Format = "";
            coloumn.FormatInfo = null;
            coloumn.MappingName = "cm03_name";
            coloumn.Width = Convert.ToInt32(this.dgReportCustomers.Width * 0.59);
            coloumn.HeaderText = "Name";
            // The name column is read-only in the grid because checkBox and the cell-change
            // handler fill it in.
            coloumn.MakeCellsUnEditable = true;
            TableStylesCollection tsList = new TableStylesCollection();
            tsList.GridColumnStyles.Add(this.col1);
            tsList.GridColumnStyles.Add(coloumn);
            // This mapping name must match the table name passed to GetDataView below, or the grid
            // will not use this style.
            tsList.MappingName = "cm03";
            tsList.RowHeadersVisible = true;
            tsList.RowHeaderWidth = 6;
            tsList.SelectionBackColor = Color.FromArgb(245, 247, 179);
            tsList.SelectionForeColor = Color.Black;
            tsList.AllowSorting = false;

            this.dgReportCustomers.TableStyles.Add(tsList);

            // The query only matches cm03_cust = -1, so it returns the cm03 columns with no rows
            // for the user to fill. AllowNew and AllowDelete let the grid add and remove rows.
            dvReportCustomers = _m_dbCompany.GetDataView("select cm03_cust, cm03_name from cm03 where cm03_cust = -1", "cm03");
            dvReportCustomers.AllowNew = true;
            dvReportCustomers.AllowDelete = true;
            this.dgReportCustomers.DataSource = dvReportCustomers;
            this.dgReportCustomers.TabStop = false;
            // The grid stays disabled and hidden until radSpecificCustomers_Click shows it.
            this.dgReportCustomers.Enabled = false;
            this.dgReportCustomers.Visible = false;

            // The sales rep columns are also sized from the customer grid width. At 296 pixels,
            // 0.15 gives 44 and 0.65 gives 192.
            colID.Width = Convert.ToInt32(this.dgReportCustomers.Width * 0.15);
            colName.Width = Convert.ToInt32(this.dgReportCustomers.Width * 0.65);
            colInclude.Width = Convert.ToInt32(this.dgReportCustomers.Width * 0.15);

            // The code is cast to varchar so the 'None' row can be joined to the list by UNION.
            // Every row's include flag starts as 0. The 'None' row is marked active, so
            // ColourCells leaves it black.
            dvSalesReps = _m_dbCompany.GetDataView("SELECT CAST(cd07_code as varchar(10)) AS cd07_code, cd07_desc, cd07_active, CAST(0 as bit) AS cd07_include FROM cd07 UNION SELECT 'None' AS cd07_code, '- None -' AS cd07_desc, CAST(1 as bit) AS cd07_active, CAST(0 as bit) AS cd07_include ORDER BY cd07_desc", "cd07");

            dvSalesReps.AllowDelete = false;

            dvSalesReps.AllowNew = false;

            this.dgSalesReps.DataSource = dvSalesReps;

            tscSalesReps.MappingName = "cd07";
            colID.MappingName = "cd07_code";
            colName.MappingName = "cd07_desc";
            colInclude.MappingName = "cd07_include";

            // Only the ID and Name cells are coloured; the include check box column is not hooked.
            colID.CellFormatHandler += new CellFormatEventHandler(ColourCells);
            colName.CellFormatHandler += new CellFormatEventHandler(ColourCells);
        }
        #endregion

        #region Cleanup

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
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gCustomers = new System.Windows.Forms.GroupBox();
            this.txtCustomerTo = new TxInterface.TxMaskedTextBox();
            this.txtCustomerFrom = new TxInterface.TxMaskedTextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgReportCustomers = new TxInterface.TxDataGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radSpecificCustomers = new System.Windows.Forms.RadioButton();
            this.radCustomerRange = new System.Windows.Forms.RadioButton();
            this.radAllCustomers = new System.Windows.Forms.RadioButton();
            this.gPromiseDate = new System.Windows.Forms.GroupBox();
            this.txtContractTo = new TxInterface.TxMaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.radContractRange = new System.Windows.Forms.RadioButton();
            this.radAllContracts = new System.Windows.Forms.RadioButton();
            this.txtContractFrom = new TxInterface.TxMaskedTextBox();
            this.ContractTo = new TxInterface.TxMaskedTextBox();
            this.col1 = new TxInterface.MaskedTextBoxColumn();
            this.dtContractDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtContractDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkNoExpiry = new System.Windows.Forms.CheckBox();
            this.gSalesRep = new System.Windows.Forms.GroupBox();
            this.radSpecificSalesReps = new System.Windows.Forms.RadioButton();
            this.radAllSalesReps = new System.Windows.Forms.RadioButton();
            this.dgSalesReps = new TxInterface.TxDataGrid();
            this.tscSalesReps = new TxInterface.TableStylesCollection();
            this.colID = new TxInterface.TextBoxColumn();
            this.colName = new TxInterface.TextBoxColumn();
            this.colInclude = new TxInterface.BoolColumn();
            this.chkClosed = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbContractStatus = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpStartDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radStartDateRange = new System.Windows.Forms.RadioButton();
            this.radAllStartDates = new System.Windows.Forms.RadioButton();
            this.gCustomers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReportCustomers)).BeginInit();
            this.gPromiseDate.SuspendLayout();
            this.gSalesRep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSalesReps)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gCustomers
            // 
            this.gCustomers.Controls.Add(this.txtCustomerTo);
            this.gCustomers.Controls.Add(this.txtCustomerFrom);
            this.gCustomers.Controls.Add(this.btnSearch);
            this.gCustomers.Controls.Add(this.dgReportCustomers);
            this.gCustomers.Controls.Add(this.label2);
            this.gCustomers.Controls.Add(this.label1);
            this.gCustomers.Controls.Add(this.radSpecificCustomers);
            this.gCustomers.Controls.Add(this.radCustomerRange);
            this.gCustomers.Controls.Add(this.radAllCustomers);
            this.gCustomers.Location = new System.Drawing.Point(4, 157);
            this.gCustomers.Name = "gCustomers";
            this.gCustomers.Size = new System.Drawing.Size(336, 188);
            this.gCustomers.TabIndex = 7;
            this.gCustomers.TabStop = false;
            this.gCustomers.Text = "Customers";
            // 
            // txtCustomerTo
            // 
            this.txtCustomerTo.AllowNegetives = false;
            this.txtCustomerTo.AllowNullValue = false;
            this.txtCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCustomerTo.DefaultMeridiem = "AM";
            this.txtCustomerTo.Location = new System.Drawing.Point(252, 46);
            this.txtCustomerTo.Masked = TxInterface.Mask.PositiveWholeNumber;
            this.txtCustomerTo.MaxDecimalPlaces = 0;
            this.txtCustomerTo.MaxIntegerPlaces = 10;
            this.txtCustomerTo.Name = "txtCustomerTo";
            this.txtCustomerTo.Size = new System.Drawing.Size(76, 21);
            this.txtCustomerTo.TabIndex = 5;
            this.txtCustomerTo.Text = "0";
            this.txtCustomerTo.UnMaskedText = "0";
            this.txtCustomerTo.UseErrorNotification = true;
            this.txtCustomerTo.Leave += new System.EventHandler(this.txtCustomerTo_Leave);
            // 
            // txtCustomerFrom
            // 
            this.txtCustomerFrom.AllowNegetives = false;
            this.txtCustomerFrom.AllowNullValue = false;
            this.txtCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCustomerFrom.DefaultMeridiem = "AM";
            this.txtCustomerFrom.Location = new System.Drawing.Point(148, 46);
            this.txtCustomerFrom.Masked = TxInterface.Mask.PositiveWholeNumber;
            this.txtCustomerFrom.MaxDecimalPlaces = 0;
            this.txtCustomerFrom.MaxIntegerPlaces = 10;
            this.txtCustomerFrom.Name = "txtCustomerFrom";
            this.txtCustomerFrom.Size = new System.Drawing.Size(76, 21);
            this.txtCustomerFrom.TabIndex = 3;
            this.txtCustomerFrom.Text = "0";
            this.txtCustomerFrom.UnMaskedText = "0";
            this.txtCustomerFrom.UseErrorNotification = true;
            this.txtCustomerFrom.Leave += new System.EventHandler(this.txtCustomerFrom_Leave);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(253, 72);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgReportCustomers
            // 
            this.dgReportCustomers.AllowColumnMoving = false;
            this.dgReportCustomers.AllowColumnResizing = false;
            this.dgReportCustomers.AllowMouseWheelScroll = true;
            this.dgReportCustomers.AllowRowDelete = true;
            this.dgReportCustomers.AllowRowMoving = false;
            this.dgReportCustomers.AllowRowResizing = false;
            this.dgReportCustomers.AllowSorting = false;
            this.dgReportCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgReportCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgReportCustomers.CannotMoveRowsBefore = -1;
            this.dgReportCustomers.CaptionVisible = false;
            this.dgReportCustomers.CatchCmdKeys = false;
            this.dgReportCustomers.DataMember = "";
            this.dgReportCustomers.FlatMode = true;
            this.dgReportCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgReportCustomers.HScrollPosition = 0;
            this.dgReportCustomers.IgnoreMiddleClick = false;
            this.dgReportCustomers.IntelligentContextMenu = null;
            this.dgReportCustomers.KeyboardComboBox = false;
            this.dgReportCustomers.Location = new System.Drawing.Point(8, 100);
            this.dgReportCustomers.Name = "dgReportCustomers";
            this.dgReportCustomers.OnlyDoubleClickOnCell = true;
            this.dgReportCustomers.OnlySelectEntireRow = false;
            this.dgReportCustomers.OnlySelectOneRow = false;
            this.dgReportCustomers.OnlySingleClickOnCell = false;
            this.dgReportCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgReportCustomers.RightMouseSelects = false;
            this.dgReportCustomers.SelectEntireRowOnCellClick = false;
            this.dgReportCustomers.Size = new System.Drawing.Size(296, 80);
            this.dgReportCustomers.TabIndex = 8;
            this.dgReportCustomers.TabStop = false;
            this.dgReportCustomers.VScrollPosition = 0;
            this.dgReportCustomers.CurrentCellChanged += new System.EventHandler(this.dgReportCustomers_CurrentCellChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(228, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radSpecificCustomers
            // 
            this.radSpecificCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSpecificCustomers.Location = new System.Drawing.Point(8, 72);
            this.radSpecificCustomers.Name = "radSpecificCustomers";
            this.radSpecificCustomers.Size = new System.Drawing.Size(124, 24);
            this.radSpecificCustomers.TabIndex = 6;
            this.radSpecificCustomers.Text = "Specific Customers";
            this.radSpecificCustomers.Click += new System.EventHandler(this.radSpecificCustomers_Click);
            // 
            // radCustomerRange
            // 
            this.radCustomerRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomerRange.Location = new System.Drawing.Point(8, 44);
            this.radCustomerRange.Name = "radCustomerRange";
            this.radCustomerRange.Size = new System.Drawing.Size(124, 24);
            this.radCustomerRange.TabIndex = 1;
            this.radCustomerRange.Text = "Customer Range";
            this.radCustomerRange.Click += new System.EventHandler(this.radCustomerRange_Click);
            // 
            // radAllCustomers
            // 
            this.radAllCustomers.Checked = true;
            this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllCustomers.Location = new System.Drawing.Point(8, 20);
            this.radAllCustomers.Name = "radAllCustomers";
            this.radAllCustomers.Size = new System.Drawing.Size(124, 24);
            this.radAllCustomers.TabIndex = 0;
            this.radAllCustomers.TabStop = true;
            this.radAllCustomers.Text = "All Customers";
            this.radAllCustomers.Click += new System.EventHandler(this.radAllCustomers_Click);
            // 
            // gPromiseDate
            // 
            this.gPromiseDate.Controls.Add(this.txtContractTo);
            this.gPromiseDate.Controls.Add(this.label10);
            this.gPromiseDate.Controls.Add(this.label11);
            this.gPromiseDate.Controls.Add(this.radContractRange);
            this.gPromiseDate.Controls.Add(this.radAllContracts);
            this.gPromiseDate.Controls.Add(this.txtContractFrom);
            this.gPromiseDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gPromiseDate.Location = new System.Drawing.Point(4, 82);
            this.gPromiseDate.Name = "gPromiseDate";
            this.gPromiseDate.Size = new System.Drawing.Size(336, 72);
            this.gPromiseDate.TabIndex = 6;
            this.gPromiseDate.TabStop = false;
            this.gPromiseDate.Text = "Contract Number";
            // 
            // txtContractTo
            // 
            this.txtContractTo.AllowNegetives = false;
            this.txtContractTo.AllowNullValue = false;
            this.txtContractTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContractTo.DefaultMeridiem = "AM";
            this.txtContractTo.Location = new System.Drawing.Point(252, 42);
            this.txtContractTo.Masked = TxInterface.Mask.Currency;
            this.txtContractTo.MaxDecimalPlaces = 2;
            this.txtContractTo.MaxIntegerPlaces = 16;
            this.txtContractTo.Name = "txtContractTo";
            this.txtContractTo.Size = new System.Drawing.Size(76, 21);
            this.txtContractTo.TabIndex = 5;
            this.txtContractTo.Text = "0";
            this.txtContractTo.UnMaskedText = "0";
            this.txtContractTo.UseErrorNotification = true;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(228, 41);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 23);
            this.label10.TabIndex = 4;
            this.label10.Text = "To:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(112, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 23);
            this.label11.TabIndex = 2;
            this.label11.Text = "From:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radContractRange
            // 
            this.radContractRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radContractRange.Location = new System.Drawing.Point(8, 40);
            this.radContractRange.Name = "radContractRange";
            this.radContractRange.Size = new System.Drawing.Size(100, 24);
            this.radContractRange.TabIndex = 1;
            this.radContractRange.Text = "Contract Range";
            this.radContractRange.Click += new System.EventHandler(this.radPromiseDateRange_Click);
            // 
            // radAllContracts
            // 
            this.radAllContracts.Checked = true;
            this.radAllContracts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllContracts.Location = new System.Drawing.Point(8, 16);
            this.radAllContracts.Name = "radAllContracts";
            this.radAllContracts.Size = new System.Drawing.Size(92, 24);
            this.radAllContracts.TabIndex = 0;
            this.radAllContracts.TabStop = true;
            this.radAllContracts.Text = "All Contracts";
            this.radAllContracts.Click += new System.EventHandler(this.radAllPromiseDates_Click);
            // 
            // txtContractFrom
            // 
            this.txtContractFrom.AllowNegetives = false;
            this.txtContractFrom.AllowNullValue = false;
            this.txtContractFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContractFrom.DefaultMeridiem = "AM";
            this.txtContractFrom.Location = new System.Drawing.Point(148, 42);
            this.txtContractFrom.Masked = TxInterface.Mask.Currency;
            this.txtContractFrom.MaxDecimalPlaces = 2;
            this.txtContractFrom.MaxIntegerPlaces = 16;
            this.txtContractFrom.Name = "txtContractFrom";
            this.txtContractFrom.Size = new System.Drawing.Size(76, 21);
            this.txtContractFrom.TabIndex = 3;
            this.txtContractFrom.Text = "0";
            this.txtContractFrom.UnMaskedText = "0";
            this.txtContractFrom.UseErrorNotification = true;
            // 
            // ContractTo
            // 
            this.ContractTo.AllowNegetives = false;
            this.ContractTo.AllowNullValue = false;
            this.ContractTo.DefaultMeridiem = "AM";
            this.ContractTo.Location = new System.Drawing.Point(0, 0);
            this.ContractTo.Masked = TxInterface.Mask.Currency;
            this.ContractTo.MaxDecimalPlaces = 2;
            this.ContractTo.MaxIntegerPlaces = 16;
            this.ContractTo.Name = "ContractTo";
            this.ContractTo.Size = new System.Drawing.Size(100, 20);
            this.ContractTo.TabIndex = 0;
            this.ContractTo.UnMaskedText = null;
            this.ContractTo.UseErrorNotification = true;
            // 
            // col1
            // 
            this.col1.AllowNegetives = true;
            this.col1.CellFormatHandler = null;
            this.col1.ColumnNumber = 0;
            this.col1.Format = "$0.00";
            this.col1.FormatInfo = null;
            this.col1.IsPhoneNumber = false;
            this.col1.MakeCellsUnEditable = false;
            this.col1.MaskType = TxInterface.ColumnMaskTypes.Decimal;
            this.col1.MaxDecimalNumbers = 2;
            this.col1.MaxLength = 32767;
            this.col1.MaxWholeNumbers = 3;
            this.col1.NullText = "";
            this.col1.Width = -1;
            // 
            // dtContractDateTo
            // 
            this.dtContractDateTo.Location = new System.Drawing.Point(140, 28);
            this.dtContractDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtContractDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtContractDateTo.Name = "dtContractDateTo";
            this.dtContractDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtContractDateTo.TabIndex = 3;
            this.dtContractDateTo.Leave += new System.EventHandler(this.dtCallDateTo_Leave);
            // 
            // dtContractDateFrom
            // 
            this.dtContractDateFrom.Location = new System.Drawing.Point(140, 4);
            this.dtContractDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtContractDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtContractDateFrom.Name = "dtContractDateFrom";
            this.dtContractDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtContractDateFrom.TabIndex = 1;
            this.dtContractDateFrom.Leave += new System.EventHandler(this.dtCallDateFrom_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(128, 23);
            this.label9.TabIndex = 2;
            this.label9.Text = "Expired Contracts To:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "Expired Contracts From:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkNoExpiry
            // 
            this.chkNoExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkNoExpiry.Location = new System.Drawing.Point(364, 6);
            this.chkNoExpiry.Name = "chkNoExpiry";
            this.chkNoExpiry.Size = new System.Drawing.Size(232, 20);
            this.chkNoExpiry.TabIndex = 9;
            this.chkNoExpiry.Text = "Include Contracts with No Expiry Date";
            // 
            // gSalesRep
            // 
            this.gSalesRep.Controls.Add(this.radSpecificSalesReps);
            this.gSalesRep.Controls.Add(this.radAllSalesReps);
            this.gSalesRep.Controls.Add(this.dgSalesReps);
            this.gSalesRep.Location = new System.Drawing.Point(4, 348);
            this.gSalesRep.Name = "gSalesRep";
            this.gSalesRep.Size = new System.Drawing.Size(336, 169);
            this.gSalesRep.TabIndex = 8;
            this.gSalesRep.TabStop = false;
            this.gSalesRep.Text = "Sales Representatives";
            // 
            // radSpecificSalesReps
            // 
            this.radSpecificSalesReps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSpecificSalesReps.Location = new System.Drawing.Point(8, 44);
            this.radSpecificSalesReps.Name = "radSpecificSalesReps";
            this.radSpecificSalesReps.Size = new System.Drawing.Size(172, 24);
            this.radSpecificSalesReps.TabIndex = 1;
            this.radSpecificSalesReps.Text = "Specific Sales Representatives";
            this.radSpecificSalesReps.CheckedChanged += new System.EventHandler(this.radSpecificSalesReps_CheckedChanged);
            // 
            // radAllSalesReps
            // 
            this.radAllSalesReps.Checked = true;
            this.radAllSalesReps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllSalesReps.Location = new System.Drawing.Point(8, 20);
            this.radAllSalesReps.Name = "radAllSalesReps";
            this.radAllSalesReps.Size = new System.Drawing.Size(148, 24);
            this.radAllSalesReps.TabIndex = 0;
            this.radAllSalesReps.TabStop = true;
            this.radAllSalesReps.Text = "All Sales Representatives";
            this.radAllSalesReps.CheckedChanged += new System.EventHandler(this.radAllSalesReps_CheckedChanged);
            // 
            // dgSalesReps
            // 
            this.dgSalesReps.AllowColumnMoving = false;
            this.dgSalesReps.AllowColumnResizing = false;
            this.dgSalesReps.AllowMouseWheelScroll = true;
            this.dgSalesReps.AllowRowDelete = true;
            this.dgSalesReps.AllowRowMoving = false;
            this.dgSalesReps.AllowRowResizing = false;
            this.dgSalesReps.AllowSorting = false;
            this.dgSalesReps.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSalesReps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSalesReps.CannotMoveRowsBefore = -1;
            this.dgSalesReps.CaptionVisible = false;
            this.dgSalesReps.CatchCmdKeys = false;
            this.dgSalesReps.DataMember = "";
            this.dgSalesReps.FlatMode = true;
            this.dgSalesReps.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSalesReps.HScrollPosition = 0;
            this.dgSalesReps.IgnoreMiddleClick = false;
            this.dgSalesReps.IntelligentContextMenu = null;
            this.dgSalesReps.KeyboardComboBox = false;
            this.dgSalesReps.Location = new System.Drawing.Point(8, 72);
            this.dgSalesReps.Name = "dgSalesReps";
            this.dgSalesReps.OnlyDoubleClickOnCell = true;
            this.dgSalesReps.OnlySelectEntireRow = false;
            this.dgSalesReps.OnlySelectOneRow = false;
            this.dgSalesReps.OnlySingleClickOnCell = false;
            this.dgSalesReps.RequireMouseDownBeforeMouseUp = false;
            this.dgSalesReps.RightMouseSelects = false;
            this.dgSalesReps.SelectEntireRowOnCellClick = false;
            this.dgSalesReps.Size = new System.Drawing.Size(310, 88);
            this.dgSalesReps.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscSalesReps});
            this.dgSalesReps.TabIndex = 7;
            this.dgSalesReps.Visible = false;
            this.dgSalesReps.VScrollPosition = 0;
            // 
            // tscSalesReps
            // 
            this.tscSalesReps.DataGrid = this.dgSalesReps;
            this.tscSalesReps.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colID,
            this.colName,
            this.colInclude});
            this.tscSalesReps.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscSalesReps.HeaderForeColor = System.Drawing.Color.White;
            this.tscSalesReps.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscSalesReps.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colID
            // 
            this.colID.CellFormatHandler = null;
            this.colID.ColumnNumber = 0;
            this.colID.Format = "";
            this.colID.FormatInfo = null;
            this.colID.HeaderText = "ID";
            this.colID.IsPhoneNumber = false;
            this.colID.MakeCellsUnEditable = true;
            this.colID.MaxLength = 32767;
            this.colID.NullText = "";
            this.colID.ReadOnly = true;
            this.colID.Width = 50;
            // 
            // colName
            // 
            this.colName.CellFormatHandler = null;
            this.colName.ColumnNumber = 0;
            this.colName.Format = "";
            this.colName.FormatInfo = null;
            this.colName.HeaderText = "Name";
            this.colName.IsPhoneNumber = false;
            this.colName.MakeCellsUnEditable = true;
            this.colName.MaxLength = 32767;
            this.colName.NullText = "";
            this.colName.ReadOnly = true;
            this.colName.Width = 75;
            // 
            // colInclude
            // 
            this.colInclude.AllowNull = false;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // chkClosed
            // 
            this.chkClosed.AutoSize = true;
            this.chkClosed.Checked = true;
            this.chkClosed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkClosed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkClosed.Location = new System.Drawing.Point(364, 32);
            this.chkClosed.Name = "chkClosed";
            this.chkClosed.Size = new System.Drawing.Size(235, 17);
            this.chkClosed.TabIndex = 10;
            this.chkClosed.Text = "Include Closed Customers Within This Period";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(125, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Contract Status:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbContractStatus
            // 
            this.cmbContractStatus.AllowDropListBoundChange = false;
            this.cmbContractStatus.AutoDropDownWidthSizing = true;
            this.cmbContractStatus.AutoSort = false;
            this.cmbContractStatus.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContractStatus.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContractStatus.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContractStatus.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContractStatus.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContractStatus.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbContractStatus.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContractStatus.ComboItemFormatHandler = null;
            this.cmbContractStatus.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContractStatus.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbContractStatus.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContractStatus.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContractStatus.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbContractStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContractStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContractStatus.DropDownWithSpace = true;
            this.cmbContractStatus.EmptyDisplayMember = null;
            this.cmbContractStatus.EmptyValue = false;
            this.cmbContractStatus.EmptyValueMember = null;
            this.cmbContractStatus.FormattingEnabled = true;
            this.cmbContractStatus.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContractStatus.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContractStatus.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContractStatus.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbContractStatus.InactiveField = null;
            this.cmbContractStatus.Items.AddRange(new object[] {
            "All",
            "Signed",
            "Unsigned"});
            this.cmbContractStatus.Location = new System.Drawing.Point(140, 53);
            this.cmbContractStatus.Name = "cmbContractStatus";
            this.cmbContractStatus.Size = new System.Drawing.Size(121, 22);
            this.cmbContractStatus.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpStartDateTo);
            this.groupBox1.Controls.Add(this.dtpStartDateFrom);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radStartDateRange);
            this.groupBox1.Controls.Add(this.radAllStartDates);
            this.groupBox1.Location = new System.Drawing.Point(346, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 143);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Start Date";
            // 
            // dtpStartDateTo
            // 
            this.dtpStartDateTo.Enabled = false;
            this.dtpStartDateTo.Location = new System.Drawing.Point(53, 98);
            this.dtpStartDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpStartDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStartDateTo.Name = "dtpStartDateTo";
            this.dtpStartDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtpStartDateTo.TabIndex = 7;
            // 
            // dtpStartDateFrom
            // 
            this.dtpStartDateFrom.Enabled = false;
            this.dtpStartDateFrom.Location = new System.Drawing.Point(53, 65);
            this.dtpStartDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpStartDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStartDateFrom.Name = "dtpStartDateFrom";
            this.dtpStartDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtpStartDateFrom.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(23, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 23);
            this.label5.TabIndex = 5;
            this.label5.Text = "To:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "From:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radStartDateRange
            // 
            this.radStartDateRange.AutoSize = true;
            this.radStartDateRange.Location = new System.Drawing.Point(6, 44);
            this.radStartDateRange.Name = "radStartDateRange";
            this.radStartDateRange.Size = new System.Drawing.Size(109, 17);
            this.radStartDateRange.TabIndex = 1;
            this.radStartDateRange.Text = "Start Date Range";
            this.radStartDateRange.UseVisualStyleBackColor = true;
            this.radStartDateRange.CheckedChanged += new System.EventHandler(this.radStartDateRange_CheckedChanged);
            // 
            // radAllStartDates
            // 
            this.radAllStartDates.AutoSize = true;
            this.radAllStartDates.Checked = true;
            this.radAllStartDates.Location = new System.Drawing.Point(6, 20);
            this.radAllStartDates.Name = "radAllStartDates";
            this.radAllStartDates.Size = new System.Drawing.Size(94, 17);
            this.radAllStartDates.TabIndex = 0;
            this.radAllStartDates.TabStop = true;
            this.radAllStartDates.Text = "All Start Dates";
            this.radAllStartDates.UseVisualStyleBackColor = true;
            // 
            // ucExpiredContracts
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbContractStatus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkClosed);
            this.Controls.Add(this.gSalesRep);
            this.Controls.Add(this.chkNoExpiry);
            this.Controls.Add(this.dtContractDateTo);
            this.Controls.Add(this.dtContractDateFrom);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.gCustomers);
            this.Controls.Add(this.gPromiseDate);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucExpiredContracts";
            this.Size = new System.Drawing.Size(636, 568);
            this.Load += new System.EventHandler(this.ucExpiredContracts_Load);
            this.gCustomers.ResumeLayout(false);
            this.gCustomers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReportCustomers)).EndInit();
            this.gPromiseDate.ResumeLayout(false);
            this.gPromiseDate.PerformLayout();
            this.gSalesRep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSalesReps)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Events



        /// <summary>
        /// All the defaults and data binding happen here rather than in the constructor.
        /// </summary>
        private void ucExpiredContracts_Load(object sender, System.EventArgs e)
        {
            _Initialize();
        }

        /// <summary>
        /// Resets From to 0 when it is empty, negative or larger than To. For example, From 500
        /// with To 100 becomes From 0.
        /// </summary>
        private void txtCustomerFrom_Leave(object sender, System.EventArgs e)
        {
            // Set default, to protect from bad inputs
            if (this.txtCustomerFrom.Text.Length == 0 ||
                Convert.ToInt64(this.txtCustomerFrom.Text) > Convert.ToInt64(this.txtCustomerTo.Text) ||
                Convert.ToInt64(this.txtCustomerFrom.Text) < 0)
            {
                this.txtCustomerFrom.Text = "0";
            }
        }

        /// <summary>
        /// Resets To to 9999999999 when it is empty, negative or smaller than From. For example, To
        /// 100 with From 500 becomes To 9999999999.
        /// </summary>
        private void txtCustomerTo_Leave(object sender, System.EventArgs e)
        {
            // Set default, to protect from bad inputs
            if (this.txtCustomerTo.Text.Length == 0 ||
                Convert.ToInt64(this.txtCustomerTo.Text) < Convert.ToInt64(this.txtCustomerFrom.Text) ||
                Convert.ToInt64(this.txtCustomerTo.Text) < 0)
            {
                this.txtCustomerTo.Text = "9999999999";
            }
        }

        /// <summary>
        /// This handler is wired to radContractRange's Click event and enables the contract number
        /// range boxes.
        /// </summary>
        private void radPromiseDateRange_Click(object sender, System.EventArgs e)
        {
            this.txtContractFrom.Enabled = true;
            this.txtContractTo.Enabled = true;
        }

        /// <summary>
        /// This handler is wired to radAllContracts' Click event.
        /// </summary>
        private void radAllPromiseDates_Click(object sender, System.EventArgs e)
        {
            this.txtContractFrom.Enabled = false;
            this.txtContractTo.Enabled = false;
        }

        private void radAllCustomers_Click(object sender, System.EventArgs e)
        {
            // Disable the textboxes
            this.txtCustomerFrom.Enabled = false;
            this.txtCustomerTo.Enabled = false;

            // Also make sure that the Specific customers grid is disabled
            this.dgReportCustomers.Enabled = false;
            this.dgReportCustomers.Visible = false;

            // Ensure the included closed and no-expiry-check-boxes are editable
            SetNoExpiryAndClosedCheckBoxesUpdatable(true);
        }

        private void radCustomerRange_Click(object sender, System.EventArgs e)
        {
            // Disable the data-grid
            this.dgReportCustomers.Enabled = false;
            this.dgReportCustomers.Visible = false;

            // Enable the textboxes
            this.txtCustomerFrom.Enabled = true;
            this.txtCustomerTo.Enabled = true;

            // Ensure the included closed and no-expiry-check-boxes are editable
            SetNoExpiryAndClosedCheckBoxesUpdatable(true);
        }

        /// <summary>
        /// Choosing specific customers forces both include check boxes on and locks them. The other
        /// two customer radios unlock the boxes again but leave them checked.
        /// </summary>
        private void radSpecificCustomers_Click(object sender, System.EventArgs e)
        {
            // Enable the data-grid
            this.dgReportCustomers.Enabled = true;
            this.dgReportCustomers.Visible = true;


            // Disable the textboxes
            this.txtCustomerFrom.Enabled = false;
            this.txtCustomerTo.Enabled = false;

            // Force the include no-expiry-check-box
            SetNoExpiryAndClosedCheckBoxesUpdatable(false);
            this.chkNoExpiry.Checked = true;
            this.chkClosed.Checked = true;
        }

        #region Search

        /// <summary>
        /// Clears the last search text so the dialog opens without a previous query.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            SearchDialog.frmSearchDlg.SearchString = "";
            Search();
        }

        #endregion

        /// <summary>
        /// Only the date parts are compared, so the time of day is ignored. When From is later than
        /// To, the user is warned and From is set to To.
        /// </summary>
        private void dtCallDateFrom_Leave(object sender, EventArgs e)
        {
            DateTime callDateFrom = this.dtContractDateFrom.Value;
            if (callDateFrom.Date > this.dtContractDateTo.Value.Date)
            {
                TxMessageDialog.Show("'Expired Contracts From' date must be less than or equal to the 'Expired Contracts To' date.","Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dtContractDateFrom.Value = this.dtContractDateTo.Value;
                this.dtContractDateFrom.Refresh();
            }
        }

        /// <summary>
        /// This mirrors the From check: when To is earlier than From, the user is warned and To is
        /// set to From.
        /// </summary>
        private void dtCallDateTo_Leave(object sender, EventArgs e)
        {
            DateTime callDateTo = this.dtContractDateTo.Value;
            if (callDateTo.Date < this.dtContractDateFrom.Value.Date)
            {
                TxMessageDialog.Show("'Expired Contracts To' date must be greater than or equal to the 'Expired Contracts From' date.", "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dtContractDateTo.Value = this.dtContractDateFrom.Value;
                this.dtContractDateTo.Refresh();
            }
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            checkBox();
        }

        /// <summary>
        /// A row with a null number is a new row, so its name cell is cleared before the user types
        /// a number.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            if (dgReportCustomers[dgReportCustomers.CurrentRowIndex, 0] == DBNull.Value)
            {
                dgReportCustomers[dgReportCustomers.CurrentRowIndex, 1] = "";
            }
        }

        /// <summary>
        /// First, _lastRow is clamped to the current row count, which can shrink after a delete.
        /// For example, with 3 rows and _lastRow = 5, it becomes 2. The handler returns early when
        /// the view is empty, and a null number is stored as 0 before the cast to int.
        /// </summary>
        private  void dgReportCustomers_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (dvReportCustomers.Count - 1 < _lastRow)
            {
                _lastRow = dvReportCustomers.Count - 1;
            }

            if (_lastRow < 0)
            {
                _lastRow = 0;
            }

            if (dvReportCustomers.Count == 0)
            {
                return;
            }

            if (this.dvReportCustomers[_lastRow]["CM03_CUST"] == DBNull.Value)
            {
                this.dvReportCustomers[_lastRow]["CM03_CUST"] = 0;
            }

            int iCust = (int) this.dvReportCustomers[_lastRow]["CM03_CUST"];

            // The duplicate scan stops at the first repeated number and points _lastRow at the
            // second row of the pair. For example, if rows 0 and 2 both hold 123, row 2 is reset
            // to 0 with a blank name and becomes the current cell.
            if (!ValidateCustomer() && _lastRow > 0)
            {
                if (_lastRow < dvReportCustomers.Count)
                {
                    this.dvReportCustomers[_lastRow]["CM03_CUST"] = 0;
                    this.dvReportCustomers[_lastRow]["CM03_NAME"] = "";
                    this.dgReportCustomers.CurrentCell = new DataGridCell(_lastRow, 0);
                }
            }

            if (_lastRow >= 0 && dvReportCustomers.Count > 0)
            {
                TxCustomer objCustomer;
                // For the number column, a nonzero number is looked up only when the user has
                // moved to a different cell. If the customer is not found, the name is blanked,
                // focus goes back to the cell, and the method returns without updating _lastRow or
                // _lastColumn, so the same cell is checked again on the next change.
                switch (_lastColumn)
                {
                    case 0:
                        iCust = (int) this.dvReportCustomers[_lastRow]["CM03_CUST"];
                        if (iCust != 0)
                        {
                            if (_lastRow != this.dgReportCustomers.CurrentCell.RowNumber || _lastColumn != this.dgReportCustomers.CurrentCell.ColumnNumber)
                            {
                                objCustomer = new TxCustomer(iCust);
                                if (objCustomer.Number == -1)
                                {
                                    TxMessageDialog.Show("Customer not found!", "Customer Activity");
                                    if (_lastRow < dvReportCustomers.Count)
                                    {
                                        this.dvReportCustomers[_lastRow]["CM03_NAME"] = "";
                                        this.dgReportCustomers.CurrentCell = new DataGridCell(_lastRow, _lastColumn);
                                    }
                                    return;
                                }
                                else
                                {
                                    this.dvReportCustomers[_lastRow]["CM03_NAME"] = objCustomer.Name;
                                    _lastRow = this.dgReportCustomers.CurrentCell.RowNumber;
                                    _lastColumn = this.dgReportCustomers.CurrentCell.ColumnNumber;
                                }
                            }
                        }

                        // A number of 0 means no customer, so the name is blanked.
                        if (iCust == 0)
                        {
                            this.dvReportCustomers[_lastRow]["CM03_NAME"] = "";
                        }

                        _lastRow = this.dgReportCustomers.CurrentCell.RowNumber;
                        _lastColumn = this.dgReportCustomers.CurrentCell.ColumnNumber;

                        break;

                    // Changes in other columns only record the new current cell.
                    default:
                        _lastRow = this.dgReportCustomers.CurrentCell.RowNumber;
                        _lastColumn = this.dgReportCustomers.CurrentCell.ColumnNumber;

                        break;
                }
            }
        }

        private void radAllSalesReps_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dgSalesReps.Visible = false;
        }

        private void radSpecificSalesReps_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dgSalesReps.Visible = true;
        }

        /// <summary>
        /// e.Row is used as an index into dvSalesReps, and reps whose cd07_active is false are
        /// drawn in red.
        /// </summary>
        protected void ColourCells(object sender, CellFormatEventArgs e)
        {
            if ((bool)dvSalesReps[e.Row]["cd07_active"] == false)
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        #endregion

        /// <summary>
        /// radAllStartDates has no handler of its own. Checking it unchecks radStartDateRange in
        /// the same group box, which raises this event and disables the pickers.
        /// </summary>
        private void radStartDateRange_CheckedChanged(object sender, EventArgs e)
        {
            dtpStartDateFrom.Enabled = radStartDateRange.Checked;
            dtpStartDateTo.Enabled = radStartDateRange.Checked;
        }

        #region Search

        /// <summary>
        /// Sets the search dialog to return customers only, then sends a command message to the
        /// handle of the parent's parent. The result is read after that call returns. A null result
        /// adds nothing; otherwise the chosen customer is inserted as the first row of the table.
        /// </summary>
        private void Search()
        {
            // Clear the properties
            SearchDialog.frmSearchDlg.ReturnType = SearchDialog.SearchResult.ReturnTypes.Customer;
            SearchDialog.frmSearchDlg.DisplayCustomer = true;
            SearchDialog.frmSearchDlg.DisplayService = false;
            SearchDialog.frmSearchDlg.DisplaySite = false;
            SearchDialog.frmSearchDlg.DoSearch = false;

            // Send a message to the dialog to show
            MelveZo.WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, MelveZo.WMessage.WIN_WPARAM_TYPE.CM_CALLINGDESK);

            // Fetch the record the user wanted from the dialog.
            SearchDialog.SearchResult result = SearchDialog.frmSearchDlg.SearchResult;

            if (result != null)
            {
                DataTable dt = ((DataView)this.dgReportCustomers.DataSource).Table;
                DataRow dr = dt.NewRow();
                dr["cm03_cust"] = result.CustomerID;
                dr["cm03_name"] = result.Customer.Name;
                ((DataView)this.dgReportCustomers.DataSource).Table.Rows.InsertAt(dr, 0);
            }

        }

        #endregion



        #region Private Functions

        /// <summary>
        /// First blanks the current row's name. If the edit box holds a number (not empty and not
        /// "(null)"), it is parsed as Int64 and used in a cm03 query, and the name from the first
        /// match is written. When nothing matches, the name stays blank.
        /// </summary>
        private void checkBox()
        {
            int pos = dgReportCustomers.CurrentCell.RowNumber;
            dgReportCustomers[pos, 1] = "";
            if (!col1.TextBox.Text.Equals("") && !col1.TextBox.Text.Equals("(null)"))
            {
                DataView custView =
                    _m_dbCompany.GetDataView("select * from cm03 where cm03_cust = " +
                                             Convert.ToInt64(col1.TextBox.Text).ToString(), "cm03");
                if (custView.Count > 0)
                {
                    dgReportCustomers[pos, 1] = custView[0]["cm03_name"].ToString();
                }
            }
        }

        /// <summary>
        /// Draws combo items in red when the bound row's ACTIVE value, ignoring case, is "FALSE".
        /// </summary>
        private void ColourDisabledRed(object sender, ComboItemFormatEventArgs e)
        {
            if ("FALSE" == ((DataView) ((TxInterface.ComboBox) sender).DataSource)[e.Index]["ACTIVE"].ToString().ToUpper())
            {
                e.ForeBrush = Brushes.Red;
            }

        }

        /// <summary>
        /// Checks every row that is neither detached nor deleted against all the others and stops
        /// at the first duplicate, so the user sees at most one message.
        /// </summary>
        private bool ValidateCustomer()
        {
            bool isGood = true;

            for (int i = 0; i < dvReportCustomers.Count; i++)
            {
                if (dvReportCustomers[i].Row.RowState != DataRowState.Detached
                    && dvReportCustomers[i].Row.RowState != DataRowState.Deleted)
                {
                    if (!ValidateCustomer((int)dvReportCustomers[i]["CM03_CUST"], i))
                    {
                        isGood = false;
                        break;
                    }
                }
            }

            return isGood;
        }

        /// <summary>
        /// The row being checked is skipped. Numbers of 0 or less never count as duplicates, so
        /// several empty rows are allowed. When a match is found, _lastRow is set to that row's
        /// index, and the cell-change handler relies on this.
        /// </summary>
        private bool ValidateCustomer(int nCustomer, int iRow)
        {
            bool isGood = true;

            for (int i = 0; i < dvReportCustomers.Count; i++)
            {
                if (iRow == i) continue;
                if (dvReportCustomers[i].Row.RowState != DataRowState.Detached
                    && dvReportCustomers[i].Row.RowState != DataRowState.Deleted)
                {
                    if (nCustomer > 0 && ((int)dvReportCustomers[i]["CM03_CUST"]) == nCustomer)
                    {
                        _lastRow = i;
                        isGood = false;
                        break;
                    }
                }
            }

            if (!isGood)
            {
                TxMessageDialog.Show("Duplicate entry detected. Please revise!", "Customer Activity");
            }

            return isGood;
        }

        /// <summary>
        /// Both include check boxes are always locked or unlocked together.
        /// </summary>
        private void SetNoExpiryAndClosedCheckBoxesUpdatable(bool bEnable)
        {
            this.chkClosed.Enabled = bEnable;
            this.chkNoExpiry.Enabled = bEnable;
        }

        #endregion

        /// <summary>
        /// While the number cell's editor has focus, Tab, Enter and the arrow keys run the name
        /// lookup before the grid handles the key. All keys are then passed on to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.col1.TextBox.ContainsFocus)
            {
                switch (keyData)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                        checkBox();
                        break;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
