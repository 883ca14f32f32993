/*
 * A user control that collects the inputs for a taxable and non-taxable revenue report and builds
 * the report from a SQL batch. The inputs are a date range, a customer number range, summary or
 * detail, and the ticked rows of a customer type grid and, when User.iHaulIt equals
 * SoftwareType.Haul_iT, a billing cycle grid. On load both grids are filled into one shared
 * DataSet, each with an INCLUDE bit column. A header check box sets every row of its grid, and
 * unticking a single row clears that box. CreateCReport first calls VerifyEntry, which checks the
 * inputs, fills _customerType and _billingCycle, and refuses the run while matching DM05FT rows
 * lack DM05FTD rows. CreateCReport then pastes those two fields into the main batch, so
 * VerifyEntry must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MelveZo;
using MessageDialogs = MelveZo.MessageDialogs;
using StatusDialog = MelveZo.StatusDialog;
using TxReport;
using TxReport.ReportTaxableNontaxableRevenue;
using TxInterface;
using JalreRa.ReportCenter.Common;


namespace JalreRa.ReportCenter.TaxableNontaxableRevenue
{
    /// <summary>
    /// Every query here goes through _m_dbCompany, and the User.iHaulIt check decides both whether
    /// the cycle grid is visible and whether cycles filter the SQL.
    /// </summary>
    public class ucTaxableNontaxableRevenue : ucBase
    {
        /// <summary>
        /// Caption of every error dialog shown by VerifyEntry.
        /// </summary>
        private const string WINDOW_TITLE = "Taxable / Non-taxable Revenue Report";
        
        /// <summary>
        /// While false, chkIncludeType_CheckedChanged leaves the rows alone.
        /// colIncludeType_BoolValueChanged lowers it around its own change to the box, so unticking
        /// one row does not untick all rows.
        /// </summary>
        private bool bCheckTypeFlag;
		/// <summary>
		/// Same role as bCheckTypeFlag, for chkIncludeCycle and the CD17 rows.
		/// </summary>
		private bool _bCycleFlag = false;
		
		private string _customerType;
        /// <summary>
        /// Quoted, comma-separated cycle codes for a SQL IN list, for example "'  ','M1'", with the
        /// last comma trimmed. It stays empty unless User.iHaulIt equals SoftwareType.Haul_iT.
        /// </summary>
        private string _billingCycle;

        /// <summary>
        /// Holds the tables "CD11" and "CD17". The grids bind to their DefaultViews, while the
        /// check handlers and VerifyEntry walk their Rows.
        /// </summary>
        private DataSet dsGrid = new DataSet();
        #region Uncontrolled components
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts at its Maximum of 999999, so the default range runs from udFirstCustomer up to
        /// that number; VerifyEntry rejects a first number above the last.
        /// </summary>
        public TxNumericUpDown udLastCustomer;
        public TxNumericUpDown udFirstCustomer;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Both pickers are reset to today on Load, and only their Date parts are compared in
        /// VerifyEntry.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private GroupBox gReportType;
        public RadioButton radDetail;
        /// <summary>
        /// Checked by default; CreateCReport passes radSummary.Checked to the report, so an
        /// unchecked box means the detail layout.
        /// </summary>
        public RadioButton radSummary;
        /// <summary>
        /// Its 13x13 box sits at the top edge of dgCustomerTypes and acts as a select-all switch
        /// for the INCLUDE column.
        /// </summary>
        private CheckBox chkIncludeType;
        private TxDataGrid dgCustomerTypes;
        /// <summary>
        /// Its MappingName "CD11" must equal the DataTable name loaded by
        /// InitializeCustomerTypeGrid, or the grid ignores these column styles.
        /// </summary>
        private TableStylesCollection tscCustomerType;
        private TextBoxColumn colCustomerType;
        private BoolColumn colIncludeType;
        private CheckBox chkIncludeCycle;
        private TxDataGrid dgBillingCycles;
        /// <summary>
        /// MappingName "CD17" must match the table name loaded by InitializeBillingCycleGrid for
        /// these column styles to apply.
        /// </summary>
        private TableStylesCollection tscBillingCycle;
        private TextBoxColumn colCycleDescription;
        private BoolColumn colCycleInclude;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Fills the given panel. parent must not be null, because its Size is read for the bounds.
        /// </summary>
        public ucTaxableNontaxableRevenue(Panel parent)
		{
			InitializeComponent();
			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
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

        #endregion

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.udLastCustomer = new TxInterface.TxNumericUpDown();
            this.udFirstCustomer = new TxInterface.TxNumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkIncludeType = new System.Windows.Forms.CheckBox();
            this.dgCustomerTypes = new TxInterface.TxDataGrid();
            this.tscCustomerType = new TxInterface.TableStylesCollection();
            this.colCustomerType = new TxInterface.TextBoxColumn();
            this.colIncludeType = new TxInterface.BoolColumn();
            this.chkIncludeCycle = new System.Windows.Forms.CheckBox();
            this.dgBillingCycles = new TxInterface.TxDataGrid();
            this.tscBillingCycle = new TxInterface.TableStylesCollection();
            this.colCycleDescription = new TxInterface.TextBoxColumn();
            this.colCycleInclude = new TxInterface.BoolColumn();
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
            this.gReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBillingCycles)).BeginInit();
            this.SuspendLayout();
            // 
            // udLastCustomer
            // 
            this.udLastCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udLastCustomer.Location = new System.Drawing.Point(103, 106);
            this.udLastCustomer.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udLastCustomer.Name = "udLastCustomer";
            this.udLastCustomer.SelectAllOnFocus = true;
            this.udLastCustomer.Size = new System.Drawing.Size(80, 21);
            this.udLastCustomer.TabIndex = 6;
            this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udLastCustomer.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // udFirstCustomer
            // 
            this.udFirstCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFirstCustomer.Location = new System.Drawing.Point(103, 79);
            this.udFirstCustomer.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.udFirstCustomer.Name = "udFirstCustomer";
            this.udFirstCustomer.SelectAllOnFocus = true;
            this.udFirstCustomer.Size = new System.Drawing.Size(80, 21);
            this.udFirstCustomer.TabIndex = 5;
            this.udFirstCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(311, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(411, 37);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(192, 21);
            this.dtEndDate.TabIndex = 10;
            this.dtEndDate.Value = new System.DateTime(2018, 7, 10, 0, 0, 0, 0);
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(103, 37);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(189, 21);
            this.dtStartDate.TabIndex = 8;
            this.dtStartDate.Value = new System.DateTime(2018, 7, 10, 0, 0, 0, 0);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 11;
            this.label2.Text = "Customer From:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 12;
            this.label3.Text = "Customer To:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(314, 76);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(289, 51);
            this.gReportType.TabIndex = 13;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(201, 17);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(82, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(97, 17);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(89, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // chkIncludeType
            // 
            this.chkIncludeType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeType.Location = new System.Drawing.Point(550, 189);
            this.chkIncludeType.Name = "chkIncludeType";
            this.chkIncludeType.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeType.TabIndex = 26;
            this.chkIncludeType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeType.CheckedChanged += new System.EventHandler(this.chkIncludeType_CheckedChanged);
            // 
            // dgCustomerTypes
            // 
            this.dgCustomerTypes.AllowColumnMoving = false;
            this.dgCustomerTypes.AllowColumnResizing = false;
            this.dgCustomerTypes.AllowMouseWheelScroll = true;
            this.dgCustomerTypes.AllowRowDelete = false;
            this.dgCustomerTypes.AllowRowMoving = false;
            this.dgCustomerTypes.AllowRowResizing = false;
            this.dgCustomerTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCustomerTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCustomerTypes.CannotMoveRowsBefore = -1;
            this.dgCustomerTypes.CaptionVisible = false;
            this.dgCustomerTypes.CatchCmdKeys = false;
            this.dgCustomerTypes.DataMember = "";
            this.dgCustomerTypes.FlatMode = true;
            this.dgCustomerTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustomerTypes.HScrollPosition = 0;
            this.dgCustomerTypes.IgnoreMiddleClick = false;
            this.dgCustomerTypes.IntelligentContextMenu = null;
            this.dgCustomerTypes.KeyboardComboBox = false;
            this.dgCustomerTypes.Location = new System.Drawing.Point(314, 185);
            this.dgCustomerTypes.Name = "dgCustomerTypes";
            this.dgCustomerTypes.OnlyDoubleClickOnCell = true;
            this.dgCustomerTypes.OnlySelectEntireRow = false;
            this.dgCustomerTypes.OnlySelectOneRow = false;
            this.dgCustomerTypes.OnlySingleClickOnCell = false;
            this.dgCustomerTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgCustomerTypes.RightMouseSelects = false;
            this.dgCustomerTypes.SelectEntireRowOnCellClick = false;
            this.dgCustomerTypes.Size = new System.Drawing.Size(283, 273);
            this.dgCustomerTypes.TabIndex = 25;
            this.dgCustomerTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCustomerType});
            this.dgCustomerTypes.VScrollPosition = 0;
            // 
            // tscCustomerType
            // 
            this.tscCustomerType.DataGrid = this.dgCustomerTypes;
            this.tscCustomerType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCustomerType,
            this.colIncludeType});
            this.tscCustomerType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCustomerType.HeaderForeColor = System.Drawing.Color.White;
            this.tscCustomerType.MappingName = "CD11";
            this.tscCustomerType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCustomerType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCustomerType
            // 
            this.colCustomerType.CellFormatHandler = null;
            this.colCustomerType.ColumnNumber = 0;
            this.colCustomerType.Format = "";
            this.colCustomerType.FormatInfo = null;
            this.colCustomerType.HeaderText = "Customer Type";
            this.colCustomerType.IsPhoneNumber = false;
            this.colCustomerType.MakeCellsUnEditable = true;
            this.colCustomerType.MappingName = "CD11_DESC";
            this.colCustomerType.MaxLength = 32767;
            this.colCustomerType.NullText = "";
            this.colCustomerType.ReadOnly = true;
            this.colCustomerType.Width = 75;
            // 
            // colIncludeType
            // 
            this.colIncludeType.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colIncludeType.CellFormatHandler = null;
            this.colIncludeType.ColumnNumber = 0;
            this.colIncludeType.MappingName = "INCLUDE";
            this.colIncludeType.PaintRed = false;
            this.colIncludeType.SingleClickCheckBoxChange = true;
            this.colIncludeType.Width = 75;
            // 
            // chkIncludeCycle
            // 
            this.chkIncludeCycle.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeCycle.Location = new System.Drawing.Point(244, 189);
            this.chkIncludeCycle.Name = "chkIncludeCycle";
            this.chkIncludeCycle.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeCycle.TabIndex = 28;
            this.chkIncludeCycle.CheckedChanged += new System.EventHandler(this.chkIncludeCycle_CheckedChanged);
            // 
            // dgBillingCycles
            // 
            this.dgBillingCycles.AllowColumnMoving = false;
            this.dgBillingCycles.AllowColumnResizing = false;
            this.dgBillingCycles.AllowMouseWheelScroll = true;
            this.dgBillingCycles.AllowRowDelete = false;
            this.dgBillingCycles.AllowRowMoving = false;
            this.dgBillingCycles.AllowRowResizing = false;
            this.dgBillingCycles.AllowSorting = false;
            this.dgBillingCycles.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgBillingCycles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgBillingCycles.CannotMoveRowsBefore = -1;
            this.dgBillingCycles.CaptionVisible = false;
            this.dgBillingCycles.CatchCmdKeys = false;
            this.dgBillingCycles.DataMember = "";
            this.dgBillingCycles.FlatMode = true;
            this.dgBillingCycles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgBillingCycles.HScrollPosition = 0;
            this.dgBillingCycles.IgnoreMiddleClick = false;
            this.dgBillingCycles.IntelligentContextMenu = null;
            this.dgBillingCycles.KeyboardComboBox = false;
            this.dgBillingCycles.Location = new System.Drawing.Point(0, 185);
            this.dgBillingCycles.Name = "dgBillingCycles";
            this.dgBillingCycles.OnlyDoubleClickOnCell = true;
            this.dgBillingCycles.OnlySelectEntireRow = false;
            this.dgBillingCycles.OnlySelectOneRow = false;
            this.dgBillingCycles.OnlySingleClickOnCell = false;
            this.dgBillingCycles.RequireMouseDownBeforeMouseUp = false;
            this.dgBillingCycles.RightMouseSelects = false;
            this.dgBillingCycles.SelectEntireRowOnCellClick = false;
            this.dgBillingCycles.Size = new System.Drawing.Size(292, 273);
            this.dgBillingCycles.TabIndex = 27;
            this.dgBillingCycles.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscBillingCycle});
            this.dgBillingCycles.VScrollPosition = 0;
            // 
            // tscBillingCycle
            // 
            this.tscBillingCycle.DataGrid = this.dgBillingCycles;
            this.tscBillingCycle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCycleDescription,
            this.colCycleInclude});
            this.tscBillingCycle.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscBillingCycle.HeaderForeColor = System.Drawing.Color.White;
            this.tscBillingCycle.MappingName = "CD17";
            this.tscBillingCycle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscBillingCycle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCycleDescription
            // 
            this.colCycleDescription.CellFormatHandler = null;
            this.colCycleDescription.ColumnNumber = 0;
            this.colCycleDescription.Format = "";
            this.colCycleDescription.FormatInfo = null;
            this.colCycleDescription.HeaderText = "Billing Cycle";
            this.colCycleDescription.IsPhoneNumber = false;
            this.colCycleDescription.MakeCellsUnEditable = true;
            this.colCycleDescription.MappingName = "CD17_DESC";
            this.colCycleDescription.MaxLength = 32767;
            this.colCycleDescription.NullText = "";
            this.colCycleDescription.ReadOnly = true;
            this.colCycleDescription.Width = 75;
            // 
            // colCycleInclude
            // 
            this.colCycleInclude.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCycleInclude.CellFormatHandler = null;
            this.colCycleInclude.ColumnNumber = 0;
            this.colCycleInclude.MappingName = "INCLUDE";
            this.colCycleInclude.PaintRed = false;
            this.colCycleInclude.SingleClickCheckBoxChange = true;
            this.colCycleInclude.Width = 75;
            // 
            // ucTaxableNontaxableRevenue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIncludeCycle);
            this.Controls.Add(this.dgBillingCycles);
            this.Controls.Add(this.chkIncludeType);
            this.Controls.Add(this.dgCustomerTypes);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.udLastCustomer);
            this.Controls.Add(this.udFirstCustomer);
            this.Name = "ucTaxableNontaxableRevenue";
            this.Load += new System.EventHandler(this.ucTaxableNontaxableRevenue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
            this.gReportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgBillingCycles)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Raises both flags before loading the grids. The Checked = true set at the end of each
        /// Init method then runs its handler against the table just loaded.
        /// </summary>
        private void ucTaxableNontaxableRevenue_Load(object sender, EventArgs e)
        {
            bCheckTypeFlag = true;
            _bCycleFlag = true;
            InitializeCustomerTypeGrid();
            InitializeBillingCycleGrid();

            // In other editions the cycle grid and its box are hidden, but CD17 is still loaded;
            // VerifyEntry and CreateCReport skip the cycle filter under the same test.
            if(User.iHaulIt != (int)User.SoftwareType.Haul_iT)
            {
                dgBillingCycles.Hide();
                chkIncludeCycle.Hide();
            }
            // Both pickers start at today, so the default report covers one day.
            dtStartDate.Value = DateTime.Today;
            dtEndDate.Value = DateTime.Today;

            if(User.iHaulIt != (int)User.SoftwareType.Haul_iT)
            {
                dgBillingCycles.Hide();
                chkIncludeCycle.Hide();
            }
        }

        /// <summary>
        /// Loads table CD11 into dsGrid, binds dgCustomerTypes to its view, and hooks the row,
        /// colour and header-box handlers. It is called once, from Load.
        /// </summary>
        private void InitializeCustomerTypeGrid()
        {
            // Every row starts with INCLUDE = 1, so all types are selected at first. Sorting by
            // CD11_ACTIVE DESC puts active types (bit 1) above inactive ones, then orders by code.
            string sqlc = "SELECT CD11_CODE, CD11_DESC, CAST(1 as bit) AS INCLUDE, CD11_ACTIVE FROM CD11 ORDER BY CD11_ACTIVE DESC, CD11_CODE";

            _m_dbCompany.GetTableIntoDataSet(ref dsGrid,"CD11",sqlc);
            // Stops the view from adding or deleting rows, so the table holds exactly the rows the
            // query returned.
            dsGrid.Tables["CD11"].DefaultView.AllowNew = false;
            dsGrid.Tables["CD11"].DefaultView.AllowDelete = false;

            dgCustomerTypes.DataSource = dsGrid.Tables["CD11"].DefaultView;

            dgCustomerTypes.PercentageSizeColumns(new int[]{85,15});
            // Handlers are added here rather than in the designer, so each extra call to this
            // method would add another subscription.
            this.colIncludeType.BoolValueChanged += new BoolValueChangedEventHandler(colIncludeType_BoolValueChanged);
            colCustomerType.CellFormatHandler += new CellFormatEventHandler(TypeCellColor);
            colIncludeType.CellFormatHandler += new CellFormatEventHandler(TypeCellColor);
            // The box starts unchecked, so this raises CheckedChanged. With bCheckTypeFlag already
            // true, the handler writes true into every INCLUDE cell.
            chkIncludeType.Checked = true;
        }
        /// <summary>
        /// Same steps as InitializeCustomerTypeGrid, for table CD17 and dgBillingCycles.
        /// </summary>
        private void InitializeBillingCycleGrid()
        {
            // The UNION adds a row with code '  ' (two spaces), INCLUDE 1 and ACTIVE 1. That code
            // equals the ISNULL(..., '  ') fallback in the cycle filters, so ticking this row
            // keeps sites that have no CM05 cycle.
            string sqlc = "SELECT * FROM (SELECT '  ' as CD17_CODE, 'No Billing Cycle Defined' AS CD17_DESC, CAST(1 as bit) AS INCLUDE, CAST(1 as bit) AS CD17_ACTIVE UNION ALL SELECT CD17_CODE, CD17_DESC, CAST(1 as bit) as INCLUDE, CD17_ACTIVE FROM CD17)XX ORDER BY CD17_ACTIVE DESC, CD17_CODE";

            _m_dbCompany.GetTableIntoDataSet(ref dsGrid,"CD17",sqlc);
            dsGrid.Tables["CD17"].DefaultView.AllowNew = false;
            dsGrid.Tables["CD17"].DefaultView.AllowDelete = false;

            dgBillingCycles.DataSource = dsGrid.Tables["CD17"].DefaultView;

            dgBillingCycles.PercentageSizeColumns(new int[]{85,15});
            this.colCycleInclude.BoolValueChanged += new BoolValueChangedEventHandler(colCycleInclude_BoolValueChanged);
            colCycleDescription.CellFormatHandler += new CellFormatEventHandler(CycleCellColor);
            colCycleInclude.CellFormatHandler += new CellFormatEventHandler(CycleCellColor);
            chkIncludeCycle.Checked = true;
        }
        /// <summary>
        /// Copies the box state into INCLUDE on every CD17 row, unless
        /// colCycleInclude_BoolValueChanged has lowered _bCycleFlag for its own change.
        /// </summary>
        private void chkIncludeCycle_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_bCycleFlag)
            {
                foreach(DataRow dr in dsGrid.Tables["CD17"].Rows)
                {
                    dr["INCLUDE"] = chkIncludeCycle.Checked;
                }
            }
        }

        /// <summary>
        /// When a row is unticked, the header box is cleared with _bCycleFlag lowered, so the other
        /// rows keep their ticks. Ticking rows never re-checks the box, even if all rows end up
        /// ticked. Row indexes at or past the table's row count are ignored.
        /// </summary>
        private void colCycleInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
	{
			if (e.Row < dsGrid.Tables["CD17"].Rows.Count)
			{
				if (!e.BoolValue)
				{
					_bCycleFlag = false;
					chkIncludeCycle.Checked = false;
					_bCycleFlag = true;
				}
			}
		}
        /// <summary>
        /// Runs for each painted cell. The current row gets the same yellow as the table style's
        /// selection colour. Text is red when CD17_ACTIVE is false and black when true, and any
        /// other value, such as an empty string from DBNull, keeps the default. The row is looked
        /// up in the DefaultView by e.Row.
        /// </summary>
        private void CycleCellColor(object sender, CellFormatEventArgs e)
		{
            if(e.Row == dgBillingCycles.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }                        
            
            switch(dsGrid.Tables["CD17"].DefaultView[e.Row]["CD17_ACTIVE"].ToString())
            {
                case "False" :
                    e.ForeBrush = Brushes.Red;
                    break;
                
                case "True" :
                    e.ForeBrush = Brushes.Black;
                    break;

                default :
                    break;              
            
            }              
		}
        /// <summary>
        /// Same rules as CycleCellColor, applied to dgCustomerTypes with CD11_ACTIVE.
        /// </summary>
        private void TypeCellColor(object sender, CellFormatEventArgs e)
        {
            if(e.Row == dgCustomerTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));    
            }   
                        
            
            switch(dsGrid.Tables["CD11"].DefaultView[e.Row]["CD11_ACTIVE"].ToString())
            {
                case "False" :
                    e.ForeBrush = Brushes.Red;
                    break;
                
                case "True" :
                    e.ForeBrush = Brushes.Black;
                    break;

                default :
                    break;              
            
            }              
        }

        /// <summary>
        /// Unticking a type row clears chkIncludeType with bCheckTypeFlag lowered, so the other
        /// rows keep their INCLUDE values; ticking a row leaves the box as it is.
        /// </summary>
        private void colIncludeType_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if ( e.Row < dsGrid.Tables["CD11"].Rows.Count )
            {
                if ( !e.BoolValue )
                {
                    bCheckTypeFlag = false;
                    chkIncludeType.Checked = false;
                    bCheckTypeFlag = true;
                }
            }
        }
        /// <summary>
        /// Writes the box state into INCLUDE on every CD11 row while bCheckTypeFlag is true.
        /// </summary>
        private void chkIncludeType_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( bCheckTypeFlag ) 
            {
                foreach ( DataRow dr in dsGrid.Tables["CD11"].Rows )
                {
                    dr["INCLUDE"] = chkIncludeType.Checked;
                }
            }
        }

        #region Events

        /// <summary>
        /// Shows one error dialog and returns false at the first failed check. Along the way it
        /// rebuilds _customerType and _billingCycle, which CreateCReport reads next.
        /// </summary>
        private bool VerifyEntry()
        {
            // Only the Date parts are compared, so equal days pass whatever the time of day.
            if (dtEndDate.Value.Date < dtStartDate.Value.Date)
            {
                MessageDialogs.TxMessageDialog.Show("Start Date cannot be greater than End Date!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // An equal first and last number is allowed, which picks one customer.
            if (udFirstCustomer.Value > udLastCustomer.Value)
            {
                MessageDialogs.TxMessageDialog.Show("First customer number cannot be greater than the last customer number!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Cleared on every call, so the list always reflects the current ticks.
            _customerType = "";

            foreach (DataRow drType in dsGrid.Tables["CD11"].Rows)
            {
                if ((bool)drType["INCLUDE"])
                {
                    // Each ticked code is followed by a comma, so the string always ends in one.
                    // For example, codes AB and CD give "AB,CD,".
                    _customerType += drType["CD11_CODE"].ToString().Replace("'", "''") + ",";
                }
            }
            // Empty only when no type row is ticked.
            if (_customerType.Length == 0)
            {
                MessageDialogs.TxMessageDialog.Show("You must select at least one customer type code!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            _billingCycle = "";
            // Outside this edition _billingCycle stays empty and no cycle test is made.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                foreach (DataRow drCycle in dsGrid.Tables["CD17"].Rows)
                {
                    if ((bool)drCycle["INCLUDE"])
                    {
                        // Each code is wrapped in quotes with inner quotes doubled, for example "'
                        // ','M1',".
                        _billingCycle += "'" + drCycle["CD17_CODE"].ToString().Replace("'", "''") + "',";
                    }
                }
                if (_billingCycle.Length == 0)
                {
                    MessageDialogs.TxMessageDialog.Show("You must select at least one billing cycle!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (_billingCycle.Length > 0)
                {
                    // Drops the trailing comma: "'  ','M1'," becomes "'  ','M1'", a valid IN list.
                    _billingCycle = _billingCycle.Substring(0, _billingCycle.Length - 1);
                }
            }

            // The batch splits @custtype into #CD11. The IF appends a comma when the last
            // character is not one. The loop then takes the text before each comma: "AB,CD,"
            // inserts AB and leaves "CD,", then inserts CD and leaves "", which ends the loop. The
            // count covers DM05FT rows of the chosen types where AND binds before OR, meaning
            // (RTYPE 'C' and invoice date in range) or (RTYPE 'A' and RDATE in range).
            string strSQL = " DECLARE @date1 smalldatetime, @date2 smalldatetime, @custtype varchar(2000), @temp varchar(2000)\r\n" +
                        " SET @date1 = '" + dtStartDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n" +
                        " SET @date2 = '" + dtEndDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n" +
                        " SET @custtype = '" + _customerType + "'                      \r\n" +
                        "CREATE TABLE #CD11 (ctype char(2), PRIMARY KEY(ctype))        \r\n\r\n" +

                        "if (charindex(',', @custtype, len(@custtype)) = 0)    \r\n" +
                        "begin    \r\n" +
                        "    set @custtype = @custtype + ','    \r\n" +
                        "end    \r\n\r\n" +

                        "set @temp = @custtype\r\n" +
                        "while (len(@temp) > 1)    \r\n" +
                        "begin    \r\n" +
                        "    insert into #cd11(ctype) values (substring(@temp, 1, charindex(',', @temp, 2) - 1))    \r\n"+
                        "    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    \r\n" +
				        "\t\tend\r\n" +
 						"\t\tSELECT DISTINCT COUNT(DM05_LINK) FROM (   \r\n" +
				        "SELECT DM05FTD_ID, DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV\r\n" +
				        "FROM dm05ft     \r\n" +
				        "LEFT OUTER JOIN DM05FTD ON DM05FTD_FTID = DM05FT_ID\r\n" +
				        "LEFT OUTER JOIN (SELECT * FROM DM01 WHERE DM01_DATE BETWEEN @date1 AND @date2 AND DM01_INVC != ' O A' )DM ON DM05FT_LINK = DM01_ID\r\n" +
				        "WHERE DM05FT_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05FT_RTYPE = 'A' AND CONVERT(varchar(10), DM05FT_RDATE, 101) BETWEEN @date1 AND @date2\r\n" +
				        ")DM05 \r\n" +
						"LEFT OUTER JOIN\tDM01 ON DM05_LINK = DM01_ID\r\n" +
						"LEFT OUTER JOIN CM04 C4 ON C4.CM04_CUST = DM01_CUST AND C4.CM04_SITE = ISNULL(DM05_SSIT, ISNULL(DM01_SSIT, DM01_SITE))\r\n" +
						"LEFT OUTER JOIN CM03 ON CM03_CUST = DM01_CUST\r\n" +
						"INNER JOIN #CD11 ON ctype = CM03_CUSTTYPE ";

            // Keeps only customer/site pairs whose cycle is in _billingCycle. Site 0 takes the
            // cycle from C5, joined on customer alone, and other sites take it from CC5, joined on
            // customer and site.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                strSQL = strSQL + " INNER JOIN (SELECT DISTINCT DM01_CUST AS CUST, DM01_SITE AS SITE from DM01\r\n" +
						"LEFT OUTER JOIN CM05 C5 ON C5.CM05_CUST = DM01_CUST\r\n" +
						"LEFT OUTER JOIN CM05 CC5 ON CC5.CM05_CUST = DM01_CUST AND CC5.CM05_SITE = DM01_SITE\r\n"+
                        "WHERE CASE WHEN DM01_SITE = 0 THEN ISNULL(c5.cm05_CYCL,'  ') ELSE ISNULL(cc5.CM05_CYCL,'  ') END IN (" + _billingCycle + "))CY ON CY.CUST = DM01_CUST AND CY.SITE = DM01_SITE ";
            }

            // Counts only rows with no DM05FTD row, so any count above zero means some matching
            // line has no tax detail.
            strSQL = strSQL + " WHERE DM05FTD_ID IS NULL \tDROP TABLE #CD11";

            // COUNT yields an int. The SELECT is the only statement in this batch that returns a
            // value; the DROP after it returns nothing.
            int iUncalculated = (int)_m_dbCompany.ExecuteScalar(strSQL);

            if (iUncalculated > 0)
            {
                MessageDialogs.TxMessageDialog.Show("All invoices that meet the criteria must have the tax details calculated to run this report!\n Please revise.", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns null when VerifyEntry fails, so callers must test the result before using it.
        /// </summary>
        public Report_TaxableNontaxableRevenue CreateCReport()
        {
            Report_TaxableNontaxableRevenue r = null;
            
            if (VerifyEntry())
            {
                string sqlC;

                // The batch splits @custtype into #CD11 as in VerifyEntry. It then fills #DM with
                // the customer/site pairs in the number range, and builds #T_INV_DET, #DM05FTD and
                // #TAXQTY. It ends with one SELECT per invoice and drops the temp tables.
                using (new StatusDialog.LaunchStatus("Preparing Data..."))
                {
                    // Dates are pasted into the SQL text as yyyyMMdd, which the server reads as
                    // smalldatetime whatever its date order.
                    // BETWEEN on a date at midnight includes the whole end day only if DM01_DATE
                    // has no time part.
                    sqlC = " DECLARE @date1 smalldatetime, @date2 smalldatetime, @custtype varchar(2000), @temp varchar(2000), @custfrom int, @custto int\r\n" +
                        " SET @date1 = '" + dtStartDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n" +
                        " SET @date2 = '" + dtEndDate.Value.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n" +
                        " SET @custfrom = " + udFirstCustomer.Value.ToString() + " SET @custto = " + udLastCustomer.Value.ToString() + "\r\n" +
                        " SET @custtype = '" + _customerType + "'\r\n" +
                        "CREATE TABLE #CD11 (ctype char(2), PRIMARY KEY(ctype))\r\n" +

                        "CREATE TABLE #T_INV_DET(I_STAT varchar(2), I_TXJU varchar(2), I_CITY varchar(50), DM05LINK int, TOT_INV decimal(18,2), SERV_SITE int)\r\n" +
						"\t\tCREATE INDEX IX_T_INV_DET ON #T_INV_DET(DM05LINK) \r\n" +

						"\t\tCREATE TABLE #DM (CUST int, SITE int, PRIMARY KEY(CUST, SITE))\r\n\r\n" +

                        "if (charindex(',', @custtype, len(@custtype)) = 0)    \r\n" +
                        "begin    \r\n" +
                        "    set @custtype = @custtype + ','    \r\n" +
                        "end    \r\n\r\n" +

                        "set @temp = @custtype\r\n" +
                        "while (len(@temp) > 1)    \r\n" +
                        "begin    \r\n" +
                        "    insert into #cd11(ctype) values (substring(@temp, 1, charindex(',', @temp, 2) - 1))    \r\n" +
                        "    set @temp = substring(@temp, charindex(',', @temp) + 1, len(@temp) - charindex(',', @temp))    \r\n" +
				        "end    \t\t\t\t\t\t"+

                        "\r\n INSERT INTO #DM(CUST, SITE)\r\n" +
						"SELECT DISTINCT DM01_CUST AS CUST, DM01_SITE AS SITE from DM01\r\n" +
						"LEFT OUTER JOIN CM05 C5 ON C5.CM05_CUST = DM01_CUST\r\n" +
						"LEFT OUTER JOIN CM05 CC5 ON CC5.CM05_CUST = DM01_CUST AND CC5.CM05_SITE = DM01_SITE\r\n"+
                        "WHERE DM01_CUST BETWEEN @custfrom AND @custto ";
                    
                    // Adds the same cycle test used in VerifyEntry to the #DM insert. A missing
                    // cycle becomes '  ', which matches the synthetic grid row.
                    if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
                    {
                        sqlC = sqlC + " AND CASE WHEN DM01_SITE = 0 THEN ISNULL(c5.cm05_CYCL,'  ') ELSE ISNULL(cc5.CM05_CYCL,'  ') END IN (" + _billingCycle + ")\r\n";
                    }
                    // #T_INV_DET sums amounts per invoice link and service site across DM05A,
                    // DM05B, DM05FT, DM05L and DM05Z, taking state, jurisdiction and city from
                    // CM04 or else CM03. DM05Z 'C' rows whose DM05Z_REFN starts with '~~' are
                    // skipped. The final SELECT computes NONTAXABLE as total minus taxable minus
                    // taxes: for example 100 - 60 - 5 = 35.
                    sqlC = sqlC + "\r\n" +
						"INSERT INTO #T_INV_DET(I_STAT, I_TXJU, I_CITY, DM05LINK, TOT_INV, SERV_SITE)\r\n" +
                        "SELECT ISNULL(CM04_STAT, CM03_STAT) AS I_STAT , ISNULL(CM04_TXJU, CM03_TXJU) AS I_TXJU, ISNULL(CM04_CITY, CM03_CITY) AS I_CITY, DM05_LINK AS DM05LINK, SUM(DM05_AMNT) AS TOT_INV, DM05_SSIT \r\n" +
						"FROM (\r\n" +
				        "SELECT DM05A_LINK AS DM05_LINK, DM05A_AMNT AS DM05_AMNT, SM01_SITE AS DM05_SSIT, SM01_SERV AS DM05_SERV \r\n" +
				        "FROM (SELECT dm05a.* FROM DM05A    \r\n" +
				        "LEFT OUTER JOIN DM01 ON DM05A_LINK = DM01_ID INNER JOIN #DM ON CUST = DM01_CUST AND SITE = DM01_SITE\r\n" +
						"WHERE DM05A_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05A_RTYPE = 'A' AND CONVERT(varchar(10), DM05A_RDATE, 101) BETWEEN @date1 AND @date2)DM\r\n" +
						"LEFT OUTER JOIN SM01 ON SM01_DATE = DM05A_TDTE AND SM01_ROUT = DM05A_ROUT AND SM01_SEQU = DM05A_SEQU\r\n" +
				        "UNION ALL     \r\n" +
				        "SELECT DM05B_LINK AS DM05_LINK, DM05B_AMNT AS DM05_AMNT, CM19_SITE AS DM05_SSIT, CM19_SERV AS DM05_SERV\r\n" +
				        "FROM (SELECT dm05b.* FROM dm05b     \r\n" +
				        "LEFT OUTER JOIN DM01 ON DM05B_LINK = DM01_ID INNER JOIN #DM ON CUST = DM01_CUST AND SITE = DM01_SITE\r\n" +
						"WHERE DM05B_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05B_RTYPE = 'A' AND CONVERT(varchar(10), DM05B_RDATE, 101) BETWEEN @date1 AND @date2)DM\r\n" +
						"LEFT OUTER JOIN CM19 ON CM19_ID = DM05B_ARATEID\r\n" +
				        "UNION ALL     \r\n" +
				        "SELECT DM05FT_LINK AS DM05_LINK, DM05FT_AMNT AS DM05_AMNT, DM05FT_SSIT AS DM05_SSIT, DM05FT_SERV AS DM05_SERV\r\n" +
				        "FROM dm05ft     \r\n" +
				        "LEFT OUTER JOIN DM01 ON DM05FT_LINK = DM01_ID INNER JOIN #DM ON CUST = DM01_CUST AND SITE = DM01_SITE\r\n" +
				        "WHERE DM05FT_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05FT_RTYPE = 'A' AND CONVERT(varchar(10), DM05FT_RDATE, 101) BETWEEN @date1 AND @date2\r\n" +
				        "UNION ALL     \r\n" +
				        "SELECT DM05L_LINK AS DM05_LINK, DM05L_AMNT AS DM05_AMNT, LM02_SITE AS DM05_SSIT, LM02_SERV AS DM05_SERV\r\n" +
				        "FROM (SELECT dm05l.* FROM dm05l     \r\n" +
				        "LEFT OUTER JOIN DM01 ON DM05L_LINK = DM01_ID INNER JOIN #DM ON CUST = DM01_CUST AND SITE = DM01_SITE\r\n" +
						"WHERE DM05L_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05L_RTYPE = 'A' AND CONVERT(varchar(10), DM05L_RDATE, 101) BETWEEN @date1 AND @date2)DM\r\n" +
						"LEFT OUTER JOIN LM02 ON LM02_ID = DM05L_DTID\r\n" +
				        "UNION ALL     \r\n" +
				        "SELECT DM05Z_LINK AS DM05_LINK, DM05Z_AMNT AS DM05_AMNT, MT02_SITE AS DM05_SSIT, MT02_SERV AS DM05_SERV\r\n" +
				        "FROM (SELECT dm05z.* FROM dm05z     \r\n" +
				        "LEFT OUTER JOIN DM01 ON DM05Z_LINK = DM01_ID INNER JOIN #DM ON CUST = DM01_CUST AND SITE = DM01_SITE\r\n" +
						"WHERE DM05Z_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 AND left(DM05Z_REFN,2) <> '~~' OR DM05Z_RTYPE = 'A' AND CONVERT(varchar(10), DM05Z_RDATE, 101) BETWEEN @date1 AND @date2 )DM\r\n" +
						"LEFT OUTER JOIN MT02 ON MT02_REFR = DM05Z_REFN\r\n" +
				        ")DM05 \r\n" +
						"LEFT OUTER JOIN\tDM01 ON DM05_LINK = DM01_ID\r\n" +
						"LEFT OUTER JOIN CM04 C4 ON C4.CM04_CUST = DM01_CUST AND C4.CM04_SITE = ISNULL(DM05_SSIT, ISNULL(DM01_SSIT, DM01_SITE))\r\n" +
						"LEFT OUTER JOIN CM03 ON CM03_CUST = DM01_CUST\r\n"+
                        "INNER JOIN #CD11 ON ctype = CM03_CUSTTYPE  \r\n" +
						"GROUP BY DM05_LINK, DM05_SSIT, ISNULL(CM04_STAT, CM03_STAT), ISNULL(CM04_TXJU, CM03_TXJU), ISNULL(CM04_CITY, CM03_CITY)\r\n" +

                        "SELECT DM05FTD.*, LEFT(DM05FTD_TRAN,1) AS DM05FTD_TYPE, substring(DM05FTD_TRAN, 2, len(DM05FTD_TRAN) -1) AS DM05FTD_TRANID, DM05FT_LINK, DM05FT_CODE, DM05FT_RTYPE, DM05FT_SSIT, DM05FT_ID INTO #DM05FTD \r\n" +
						"FROM  (SELECT DISTINCT DM05LINK AS DM05_LINK FROM #T_INV_DET)TT\r\n" +
						"INNER JOIN DM05FT ON DM05FT_LINK = DM05_LINK\r\n" +
						"LEFT OUTER JOIN DM05FTD ON DM05FTD_FTID = DM05FT_ID\r\n" +
						"LEFT OUTER JOIN DM01 ON DM05_LINK = DM01_ID\r\n" +
						"-- to not take adjustments to invoices (in the range) made in a different date range\r\n" +
						"WHERE DM05FT.DM05FT_RTYPE = 'C' AND DM01_DATE BETWEEN @date1 AND @date2 OR DM05FT.DM05FT_RTYPE = 'A' AND CONVERT(varchar(10), DM05FT_RDATE, 101) BETWEEN @date1 AND @date2\r\n" +

						"-- DISTINCT is needed because one transaction can have multiple taxes so you do not want the taxable amount TAXQTY duplicated.\r\n" +
                        "-- flat tax applies only to L and A records\r\n" +
						"SELECT DISTINCT DM05FT_LINK AS LNK, DM05FT_SSIT AS SIT, \r\n" +
                        "CASE WHEN CM20_TYPE = 'F' THEN CASE WHEN DM05FT_RTYPE = ISNULL(DM05L_RTYPE, DM05A_RTYPE) THEN ISNULL(DM05L_AMNT, DM05A_AMNT) ELSE 0.00 END \r\n" +
						"ELSE CASE WHEN DM05FT_RTYPE = ISNULL(DM05A_RTYPE, ISNULL(DM05B_RTYPE, ISNULL(DM05L_RTYPE, DM05Z_RTYPE))) THEN DM05FTD_QTY ELSE 0.00 END END AS QTY, DM05FTD_TRAN AS TRANS INTO #TAXQTY \r\n" +
                        "FROM (" +
						"SELECT DISTINCT DM05LINK AS DM05_LINK FROM #T_INV_DET)TT\r\n" +
						"INNER JOIN #DM05FTD ON DM05FT_LINK = DM05_LINK\r\n" +
						"LEFT OUTER JOIN CM20 ON CM20_CODE = DM05FT_CODE\r\n" +
						"LEFT OUTER JOIN DM05A ON DM05FTD_TYPE = 'A' AND DM05A_ID = DM05FTD_TRANID \r\n" +
						"LEFT OUTER JOIN DM05B ON DM05FTD_TYPE = 'B' AND DM05B_ID = DM05FTD_TRANID \r\n" +
						"LEFT OUTER JOIN DM05L ON DM05FTD_TYPE = 'L' AND DM05L_ID = DM05FTD_TRANID\r\n" +
						"LEFT OUTER JOIN DM05Z ON DM05FTD_TYPE = 'Z' AND DM05Z_ID = DM05FTD_TRANID \r\n" +

						"SELECT [STATE], TXJUR, CITY, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, SUM(TAXABLEAMNT) AS TAXABLE, SUM(NONTAXABLE) AS NONTAXABLE, SUM(TAXES) AS TAXES, SUM(TOTAL) AS TOTAL,\r\n" +
						"ACCNAME \r\n" +
						"FROM (\r\n" +
				        "SELECT SY08_NAME AS [STATE], TXJUR, CM04_CITY AS CITY, DM01_CUST, DM01_SITE, ACCNAME, DM01_INVC, DM01_DATE, TAXABLEAMNT, TOTAL - ISNULL(TAXABLEAMNT, 0) - ISNULL(TAXES, 0) AS NONTAXABLE, [Taxes], [Total]\r\n" +
				        "FROM (\r\n" +
                        "SELECT CM04_STAT, TXJUR, CM04_CITY, DM01_CUST, DM01_SITE, ACCNAME, DM01_INVC, DM01_DATE, ISNULL(TAXABLEAMNT, 0) AS TAXABLEAMNT, " +
                        "ISNULL(TAX, 0) AS [Taxes], TOT_INV AS [Total]\r\n" +
						"FROM (\r\n" +
						"SELECT DM05LINK, ISNULL(CM04_STAT, CM03_STAT) AS CM04_STAT , ISNULL(CM04_TXJU, CM03_TXJU) AS CM04_TXJU, CD09_DESC AS TXJUR, ISNULL(CM04_CITY, CM03_CITY) AS CM04_CITY, DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE,\r\n" +
						"TOT_INV, CASE WHEN DM01_SITE = 0 THEN CM03_NAME ELSE CM04_NAME END AS ACCNAME, TAXABLEAMNT, TAX, DM01_ID\r\n" +
						"FROM #T_INV_DET\r\n" +
						"LEFT OUTER JOIN DM01 ON DM05LINK = DM01_ID\r\n" +
						"LEFT OUTER JOIN (SELECT DM05FT_LINK AS LINK, DM05FT_SSIT AS SSIT, SUM(DM05FTD_AMNT) AS TAX FROM #DM05FTD GROUP BY DM05FT_LINK, DM05FT_SSIT)TT ON LINK = DM05LINK AND ISNULL(SSIT, 0) = ISNULL(SERV_SITE, 0)\r\n" +
						"LEFT OUTER JOIN (SELECT LNK, SIT, SUM(QTY) AS TAXABLEAMNT FROM #TAXQTY GROUP BY LNK, SIT)Q ON DM05LINK = LNK AND ISNULL(SERV_SITE, 0) = ISNULL(SIT, 0)\r\n" +
						"LEFT OUTER JOIN CM04 C4 ON C4.CM04_CUST = DM01_CUST AND C4.CM04_SITE = SERV_SITE\r\n" +
						"LEFT OUTER JOIN CM03 ON CM03_CUST = DM01_CUST\r\n" +
						"LEFT OUTER JOIN CD09 ON CD09_CODE = ISNULL(CM04_TXJU, CM03_TXJU)\r\n" +
                            ")REP\r\n" +
						")FIN\r\n" +
						"LEFT OUTER JOIN MELTEREN_DATA.dbo.SY08 ON SY08_CODE = CM04_STAT\r\n" +
						")FINAL "+

						" GROUP BY  [STATE], TXJUR, CITY, DM01_CUST, DM01_SITE, ACCNAME, DM01_INVC, DM01_DATE\r\n" +

                        "DROP TABLE #TAXQTY DROP TABLE #T_INV_DET DROP TABLE #DM05FTD DROP TABLE #CD11 ";

                    // SELECT INTO, INSERT and DROP return no rows, so the final SELECT is the only
                    // result set and lands in table "TBL".
                    DataSet ds = _m_dbCompany.GetDataSet(sqlC, "TBL");
                    // Gets the full DateTime values of both pickers and the summary flag; detail
                    // is implied when radSummary is unchecked.
                    r = new Report_TaxableNontaxableRevenue(ds,
                                                        dtStartDate.Value,
                                                        dtEndDate.Value,
                                                        radSummary.Checked);
                }
            }

            // Still null here when VerifyEntry returned false.
            return r;
        }

        #endregion
    }
}
