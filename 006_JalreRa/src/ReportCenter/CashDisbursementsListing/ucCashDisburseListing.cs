/*
 * A WinForms user control that collects the filters for a cash or adjustment listing report. The
 * filters are a date range, a customer range, summary or detail output with a sort choice, and
 * include-lists of customer types, payment or adjustment types, users and facilities. On load it
 * reads the hosting report-center form, two parent levels up, to pick adjustment mode and decide
 * which checkboxes show. It then fills each grid from a query whose rows carry an include flag
 * that starts true. Header checkboxes set that flag on every row at once. Cell format handlers
 * paint inactive rows red and the current row yellow, and Leave handlers put back out-of-order
 * customer numbers or dates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.CashDisbursementsListing
{
	public class ucCashDisburseListing : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.GroupBox gCustomers;
		public  TxInterface.TxNumericUpDown	udLastCustomer;
		private System.Windows.Forms.Label label3;
		public  TxInterface.TxNumericUpDown	udFirstCustomer;
		public  System.Windows.Forms.RadioButton radCustRange;
		public  System.Windows.Forms.RadioButton radAllCustomers;
		private System.Windows.Forms.GroupBox gReportType;
		public  System.Windows.Forms.RadioButton radDetail;
		public  System.Windows.Forms.RadioButton radSummary;
		private System.Windows.Forms.Label label6;
		public  System.Windows.Forms.DateTimePicker	dtEndDate;
		private System.Windows.Forms.Label label1;
        /// <summary>
        /// Customer-type rows read in _LoadBusiCodeToGrid; column 2 is the active flag and column 3
        /// is the added "_used" include flag.
        /// </summary>
        public System.Data.DataTable dtBusiCode;
		private System.Windows.Forms.CheckBox chkBusiCode;
		public  TxInterface.TxDataGrid dgBusinessCode;
		private GroupBox groupBox1;
		public RadioButton radDateSort;
		public RadioButton radCustSort;
		public CheckBox chkFreights;
        private CheckBox chkPayment;
		public TxInterface.TxDataGrid dgPaymentType;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Payment types, or adjustment types when IsAdjListing is set; column 2 is CD02_ACTIVE,
        /// which ColourGrid reads by index.
        /// </summary>
        public System.Data.DataView _dvCD02;
		public System.Data.DataView DvUser;
        public CheckBox chkMiscCash;
        public DateTimePicker dtStartDate;
        private TextBoxColumn colType;
        private BoolColumn colIncludeType;
        private TableStylesCollection tscPaymentType;
        private CheckBox chkUser;
        public TxDataGrid dgUsers;
        private TableStylesCollection tscUsers;
        private BoolColumn colIncludeUser;
        private TextBoxColumn colUser;
        private CheckBox chkFacility;
        public TxDataGrid dgFacility;
        private TableStylesCollection tscFacility;
        private BoolColumn col_IncludeF;
        private TextBoxColumn col_Facility;

        /// <summary>
        /// Set in Load before the payment grid is built, because it chooses the CD02 type filter,
        /// the column header and whether the user grid shows.
        /// </summary>
        public bool IsAdjListing = false;
		/// <summary>
		/// Guard: while false, chkFacility_CheckedChanged leaves the facility rows alone so
		/// clearing the header box does not change them.
		/// </summary>
		private bool _bFacility = true;
        public System.Data.DataView dvFacility;

		/// <summary>
		/// The control fills the given panel, so parent must not be null; components stays null, so
		/// Dispose only runs the base disposal.
		/// </summary>
		public ucCashDisburseListing(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null;
			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.gCustomers = new System.Windows.Forms.GroupBox();
			this.udLastCustomer = new TxInterface.TxNumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.udFirstCustomer = new TxInterface.TxNumericUpDown();
			this.radCustRange = new System.Windows.Forms.RadioButton();
			this.radAllCustomers = new System.Windows.Forms.RadioButton();
			this.chkFreights = new System.Windows.Forms.CheckBox();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.chkBusiCode = new System.Windows.Forms.CheckBox();
			this.dgBusinessCode = new TxInterface.TxDataGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radDateSort = new System.Windows.Forms.RadioButton();
			this.radCustSort = new System.Windows.Forms.RadioButton();
			this.chkPayment = new System.Windows.Forms.CheckBox();
			this.dgPaymentType = new TxInterface.TxDataGrid();
			this.tscPaymentType = new TxInterface.TableStylesCollection();
			this.colIncludeType = new TxInterface.BoolColumn();
			this.colType = new TxInterface.TextBoxColumn();
			this.chkMiscCash = new System.Windows.Forms.CheckBox();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.chkUser = new System.Windows.Forms.CheckBox();
			this.dgUsers = new TxInterface.TxDataGrid();
			this.tscUsers = new TxInterface.TableStylesCollection();
			this.colIncludeUser = new TxInterface.BoolColumn();
			this.colUser = new TxInterface.TextBoxColumn();
			this.chkFacility = new System.Windows.Forms.CheckBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_IncludeF = new TxInterface.BoolColumn();
			this.col_Facility = new TxInterface.TextBoxColumn();
			this.gCustomers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
			this.gReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgBusinessCode)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgPaymentType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
			this.SuspendLayout();
			// 
			// gCustomers
			// 
			this.gCustomers.Controls.Add(this.udLastCustomer);
			this.gCustomers.Controls.Add(this.label3);
			this.gCustomers.Controls.Add(this.udFirstCustomer);
			this.gCustomers.Controls.Add(this.radCustRange);
			this.gCustomers.Controls.Add(this.radAllCustomers);
            this.gCustomers.Location = new System.Drawing.Point(7, 44);
			this.gCustomers.Name = "gCustomers";
			this.gCustomers.Size = new System.Drawing.Size(344, 98);
			this.gCustomers.TabIndex = 4;
			this.gCustomers.TabStop = false;
			this.gCustomers.Text = "Customers to Include";
			// 
			// udLastCustomer
			// 
			this.udLastCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udLastCustomer.Location = new System.Drawing.Point(256, 62);
			this.udLastCustomer.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udLastCustomer.Name = "udLastCustomer";
			this.udLastCustomer.SelectAllOnFocus = true;
			this.udLastCustomer.Size = new System.Drawing.Size(80, 21);
			this.udLastCustomer.TabIndex = 4;
			this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udLastCustomer.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udLastCustomer.Leave += new System.EventHandler(this.udLastCustomer_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(228, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "to";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// udFirstCustomer
			// 
			this.udFirstCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udFirstCustomer.Location = new System.Drawing.Point(144, 62);
			this.udFirstCustomer.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.udFirstCustomer.Name = "udFirstCustomer";
			this.udFirstCustomer.SelectAllOnFocus = true;
			this.udFirstCustomer.Size = new System.Drawing.Size(80, 21);
			this.udFirstCustomer.TabIndex = 2;
			this.udFirstCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udFirstCustomer.Leave += new System.EventHandler(this.udFirstCustomer_Leave);
			// 
			// radCustRange
			// 
			this.radCustRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustRange.Location = new System.Drawing.Point(12, 60);
			this.radCustRange.Name = "radCustRange";
			this.radCustRange.Size = new System.Drawing.Size(132, 24);
			this.radCustRange.TabIndex = 1;
			this.radCustRange.Text = "Range of Customers:";
			this.radCustRange.CheckedChanged += new System.EventHandler(this.radCustRange_CheckedChanged);
			// 
			// radAllCustomers
			// 
			this.radAllCustomers.Checked = true;
			this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllCustomers.Location = new System.Drawing.Point(12, 28);
			this.radAllCustomers.Name = "radAllCustomers";
			this.radAllCustomers.Size = new System.Drawing.Size(132, 24);
			this.radAllCustomers.TabIndex = 0;
			this.radAllCustomers.TabStop = true;
			this.radAllCustomers.Text = "Include All Customers";
			this.radAllCustomers.CheckedChanged += new System.EventHandler(this.radAllCustomers_CheckedChanged);
			// 
			// chkFreights
			// 
			this.chkFreights.Checked = true;
			this.chkFreights.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFreights.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkFreights.Location = new System.Drawing.Point(21, 148);
			this.chkFreights.Name = "chkFreights";
			this.chkFreights.Size = new System.Drawing.Size(152, 24);
			this.chkFreights.TabIndex = 7;
			this.chkFreights.Text = "Include Freight Payments";
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.radDetail);
			this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(356, 44);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(168, 41);
			this.gReportType.TabIndex = 5;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(104, 15);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(58, 24);
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			// 
			// radSummary
			// 
			this.radSummary.Checked = true;
			this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSummary.Location = new System.Drawing.Point(12, 15);
			this.radSummary.Name = "radSummary";
			this.radSummary.Size = new System.Drawing.Size(74, 24);
			this.radSummary.TabIndex = 0;
			this.radSummary.TabStop = true;
			this.radSummary.Text = "Summary";
			this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(316, 11);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Report End Date:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(416, 12);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(192, 21);
			this.dtEndDate.TabIndex = 3;
			this.dtEndDate.Leave += new System.EventHandler(this.dtEndDate_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkBusiCode
			// 
			this.chkBusiCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkBusiCode.Location = new System.Drawing.Point(20, 198);
			this.chkBusiCode.Name = "chkBusiCode";
			this.chkBusiCode.Size = new System.Drawing.Size(16, 16);
			this.chkBusiCode.TabIndex = 10;
			this.chkBusiCode.UseVisualStyleBackColor = false;
			this.chkBusiCode.CheckedChanged += new System.EventHandler(this.chkBusiCode_CheckedChanged);
			// 
			// dgBusinessCode
			// 
			this.dgBusinessCode.AllowColumnMoving = false;
			this.dgBusinessCode.AllowColumnResizing = false;
			this.dgBusinessCode.AllowMouseWheelScroll = true;
			this.dgBusinessCode.AllowRowDelete = false;
			this.dgBusinessCode.AllowRowMoving = false;
			this.dgBusinessCode.AllowRowResizing = false;
			this.dgBusinessCode.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgBusinessCode.CannotMoveRowsBefore = -1;
			this.dgBusinessCode.CaptionVisible = false;
			this.dgBusinessCode.CatchCmdKeys = false;
			this.dgBusinessCode.DataMember = "";
			this.dgBusinessCode.FlatMode = true;
			this.dgBusinessCode.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgBusinessCode.HScrollPosition = 0;
			this.dgBusinessCode.IgnoreMiddleClick = false;
			this.dgBusinessCode.IntelligentContextMenu = null;
			this.dgBusinessCode.KeyboardComboBox = false;
			this.dgBusinessCode.Location = new System.Drawing.Point(7, 194);
			this.dgBusinessCode.Name = "dgBusinessCode";
			this.dgBusinessCode.OnlyDoubleClickOnCell = true;
			this.dgBusinessCode.OnlySelectEntireRow = false;
			this.dgBusinessCode.OnlySelectOneRow = false;
			this.dgBusinessCode.OnlySingleClickOnCell = false;
			this.dgBusinessCode.RequireMouseDownBeforeMouseUp = false;
			this.dgBusinessCode.RightMouseSelects = false;
			this.dgBusinessCode.SelectEntireRowOnCellClick = false;
			this.dgBusinessCode.Size = new System.Drawing.Size(259, 323);
			this.dgBusinessCode.TabIndex = 9;
			this.dgBusinessCode.VScrollPosition = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radDateSort);
			this.groupBox1.Controls.Add(this.radCustSort);
			this.groupBox1.Location = new System.Drawing.Point(357, 101);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(167, 41);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Sort";
			// 
			// radDateSort
			// 
			this.radDateSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDateSort.Location = new System.Drawing.Point(104, 14);
			this.radDateSort.Name = "radDateSort";
			this.radDateSort.Size = new System.Drawing.Size(52, 24);
			this.radDateSort.TabIndex = 1;
			this.radDateSort.Text = "Date";
			// 
			// radCustSort
			// 
			this.radCustSort.Checked = true;
			this.radCustSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustSort.Location = new System.Drawing.Point(12, 14);
			this.radCustSort.Name = "radCustSort";
			this.radCustSort.Size = new System.Drawing.Size(86, 24);
			this.radCustSort.TabIndex = 0;
			this.radCustSort.TabStop = true;
			this.radCustSort.Text = "Customer";
			// 
			// chkPayment
			// 
			this.chkPayment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkPayment.Location = new System.Drawing.Point(283, 198);
			this.chkPayment.Name = "chkPayment";
			this.chkPayment.Size = new System.Drawing.Size(16, 16);
			this.chkPayment.TabIndex = 12;
			this.chkPayment.UseVisualStyleBackColor = false;
			this.chkPayment.CheckedChanged += new System.EventHandler(this.chkPayment_CheckedChanged);
			// 
			// dgPaymentType
			// 
			this.dgPaymentType.AllowColumnMoving = false;
			this.dgPaymentType.AllowColumnResizing = false;
			this.dgPaymentType.AllowMouseWheelScroll = true;
			this.dgPaymentType.AllowRowDelete = false;
			this.dgPaymentType.AllowRowMoving = false;
			this.dgPaymentType.AllowRowResizing = false;
			this.dgPaymentType.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgPaymentType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgPaymentType.CannotMoveRowsBefore = -1;
			this.dgPaymentType.CaptionVisible = false;
			this.dgPaymentType.CatchCmdKeys = false;
			this.dgPaymentType.DataMember = "";
			this.dgPaymentType.FlatMode = true;
			this.dgPaymentType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPaymentType.HScrollPosition = 0;
			this.dgPaymentType.IgnoreMiddleClick = false;
			this.dgPaymentType.IntelligentContextMenu = null;
			this.dgPaymentType.KeyboardComboBox = false;
			this.dgPaymentType.Location = new System.Drawing.Point(272, 194);
			this.dgPaymentType.Name = "dgPaymentType";
			this.dgPaymentType.OnlyDoubleClickOnCell = true;
			this.dgPaymentType.OnlySelectEntireRow = false;
			this.dgPaymentType.OnlySelectOneRow = false;
			this.dgPaymentType.OnlySingleClickOnCell = false;
			this.dgPaymentType.RequireMouseDownBeforeMouseUp = false;
			this.dgPaymentType.RightMouseSelects = false;
			this.dgPaymentType.SelectEntireRowOnCellClick = false;
			this.dgPaymentType.Size = new System.Drawing.Size(259, 323);
			this.dgPaymentType.TabIndex = 11;
			this.dgPaymentType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscPaymentType});
			this.dgPaymentType.VScrollPosition = 0;
			// 
			// tscPaymentType
			// 
			this.tscPaymentType.DataGrid = this.dgPaymentType;
			this.tscPaymentType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeType,
            this.colType});
			this.tscPaymentType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscPaymentType.HeaderForeColor = System.Drawing.Color.White;
			this.tscPaymentType.MappingName = "CD02";
			this.tscPaymentType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscPaymentType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeType
			// 
			this.colIncludeType.CellFormatHandler = null;
			this.colIncludeType.ColumnNumber = 0;
			this.colIncludeType.MappingName = "INCLUDE";
			this.colIncludeType.PaintRed = false;
			this.colIncludeType.SingleClickCheckBoxChange = true;
			this.colIncludeType.Width = 75;
			// 
			// colType
			// 
			this.colType.CellFormatHandler = null;
			this.colType.ColumnNumber = 0;
			this.colType.Format = "";
			this.colType.FormatInfo = null;
			this.colType.HeaderText = "Payment Type";
			this.colType.IsPhoneNumber = false;
			this.colType.MakeCellsUnEditable = true;
            this.colType.NullText = "";
			this.colType.MappingName = "CD02_DESC";
			this.colType.MaxLength = 32767;
			this.colType.ReadOnly = true;
			this.colType.Width = 75;
			// 
			// chkMiscCash
			// 
			this.chkMiscCash.Checked = true;
			this.chkMiscCash.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMiscCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkMiscCash.Location = new System.Drawing.Point(368, 148);
			this.chkMiscCash.Name = "chkMiscCash";
			this.chkMiscCash.Size = new System.Drawing.Size(180, 24);
			this.chkMiscCash.TabIndex = 8;
			this.chkMiscCash.Text = "Include Miscellaneous Cash";
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(108, 12);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(189, 21);
			this.dtStartDate.TabIndex = 1;
			this.dtStartDate.Leave += new System.EventHandler(this.dtStartDate_Leave);
			// 
			// chkUser
			// 
			this.chkUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkUser.Checked = true;
			this.chkUser.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUser.Location = new System.Drawing.Point(549, 198);
			this.chkUser.Name = "chkUser";
			this.chkUser.Size = new System.Drawing.Size(16, 16);
			this.chkUser.TabIndex = 14;
			this.chkUser.UseVisualStyleBackColor = false;
			this.chkUser.CheckedChanged += new System.EventHandler(this.chkUser_CheckedChanged);
			// 
			// dgUsers
			// 
			this.dgUsers.AllowColumnMoving = false;
			this.dgUsers.AllowColumnResizing = false;
			this.dgUsers.AllowMouseWheelScroll = true;
			this.dgUsers.AllowRowDelete = false;
			this.dgUsers.AllowRowMoving = false;
			this.dgUsers.AllowRowResizing = false;
			this.dgUsers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgUsers.CannotMoveRowsBefore = -1;
			this.dgUsers.CaptionVisible = false;
			this.dgUsers.CatchCmdKeys = false;
			this.dgUsers.DataMember = "";
			this.dgUsers.FlatMode = true;
			this.dgUsers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUsers.HScrollPosition = 0;
			this.dgUsers.IgnoreMiddleClick = false;
			this.dgUsers.IntelligentContextMenu = null;
			this.dgUsers.KeyboardComboBox = false;
			this.dgUsers.Location = new System.Drawing.Point(537, 194);
			this.dgUsers.Name = "dgUsers";
			this.dgUsers.OnlyDoubleClickOnCell = true;
			this.dgUsers.OnlySelectEntireRow = false;
			this.dgUsers.OnlySelectOneRow = false;
			this.dgUsers.OnlySingleClickOnCell = false;
			this.dgUsers.RequireMouseDownBeforeMouseUp = false;
			this.dgUsers.RightMouseSelects = false;
			this.dgUsers.SelectEntireRowOnCellClick = false;
			this.dgUsers.Size = new System.Drawing.Size(259, 323);
			this.dgUsers.TabIndex = 13;
			this.dgUsers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscUsers});
			this.dgUsers.VScrollPosition = 0;
			// 
			// tscUsers
			// 
			this.tscUsers.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeUser,
            this.colUser});
			this.tscUsers.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscUsers.HeaderForeColor = System.Drawing.Color.White;
			this.tscUsers.MappingName = "USER";
			this.tscUsers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscUsers.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeUser
			// 
			this.colIncludeUser.CellFormatHandler = null;
			this.colIncludeUser.ColumnNumber = 0;
			this.colIncludeUser.MappingName = "USER_SELECTED";
			this.colIncludeUser.PaintRed = false;
			this.colIncludeUser.SingleClickCheckBoxChange = true;
			this.colIncludeUser.Width = 75;
			// 
			// colUser
			// 
			this.colUser.CellFormatHandler = null;
			this.colUser.ColumnNumber = 0;
			this.colUser.Format = "";
			this.colUser.FormatInfo = null;
			this.colUser.HeaderText = "User";
			this.colUser.IsPhoneNumber = false;
			this.colUser.MakeCellsUnEditable = false;
            this.colUser.NullText = "";
			this.colUser.MappingName = "USER_DESC";
			this.colUser.MaxLength = 32767;
			this.colUser.ReadOnly = true;
			this.colUser.Width = 75;
			// 
			// chkFacility
			// 
			this.chkFacility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkFacility.Checked = true;
			this.chkFacility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFacility.Location = new System.Drawing.Point(546, 48);
			this.chkFacility.Name = "chkFacility";
			this.chkFacility.Size = new System.Drawing.Size(16, 16);
			this.chkFacility.TabIndex = 27;
			this.chkFacility.UseVisualStyleBackColor = false;
			this.chkFacility.CheckedChanged += new System.EventHandler(this.chkFacility_CheckedChanged);
			// 
			// dgFacility
			// 
			this.dgFacility.AllowColumnMoving = false;
			this.dgFacility.AllowColumnResizing = false;
			this.dgFacility.AllowMouseWheelScroll = true;
			this.dgFacility.AllowRowDelete = false;
			this.dgFacility.AllowRowMoving = false;
			this.dgFacility.AllowRowResizing = false;
			this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgFacility.CannotMoveRowsBefore = -1;
			this.dgFacility.CaptionVisible = false;
			this.dgFacility.CatchCmdKeys = false;
			this.dgFacility.DataMember = "";
			this.dgFacility.FlatMode = true;
			this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFacility.HScrollPosition = 0;
			this.dgFacility.IgnoreMiddleClick = false;
			this.dgFacility.IntelligentContextMenu = null;
			this.dgFacility.KeyboardComboBox = false;
			this.dgFacility.Location = new System.Drawing.Point(536, 44);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = true;
			this.dgFacility.OnlySelectEntireRow = false;
			this.dgFacility.OnlySelectOneRow = false;
			this.dgFacility.OnlySingleClickOnCell = false;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = false;
			this.dgFacility.Size = new System.Drawing.Size(260, 128);
			this.dgFacility.TabIndex = 26;
			this.dgFacility.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscFacility});
			this.dgFacility.VScrollPosition = 0;
			// 
			// tscFacility
			// 
			this.tscFacility.DataGrid = this.dgFacility;
			this.tscFacility.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_IncludeF,
            this.col_Facility});
			this.tscFacility.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscFacility.HeaderForeColor = System.Drawing.Color.White;
			this.tscFacility.MappingName = "LM01";
			this.tscFacility.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscFacility.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_IncludeF
			// 
			this.col_IncludeF.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.col_IncludeF.CellFormatHandler = null;
			this.col_IncludeF.ColumnNumber = 0;
			this.col_IncludeF.MappingName = "INCLUDE";
			this.col_IncludeF.PaintRed = false;
			this.col_IncludeF.SingleClickCheckBoxChange = true;
			this.col_IncludeF.Width = 75;
			// 
			// col_Facility
			// 
			this.col_Facility.CellFormatHandler = null;
			this.col_Facility.ColumnNumber = 0;
			this.col_Facility.Format = "";
			this.col_Facility.FormatInfo = null;
			this.col_Facility.HeaderText = "Facility";
			this.col_Facility.IsPhoneNumber = false;
			this.col_Facility.MakeCellsUnEditable = true;
			this.col_Facility.NullText = "";
			this.col_Facility.MappingName = "LM01_NAME";
			this.col_Facility.MaxLength = 32767;
			this.col_Facility.ReadOnly = true;
			this.col_Facility.Width = 75;
			// 
			// ucCashDisburseListing
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.chkFacility);
			this.Controls.Add(this.dgFacility);
			this.Controls.Add(this.chkUser);
			this.Controls.Add(this.dgUsers);
			this.Controls.Add(this.chkMiscCash);
			this.Controls.Add(this.chkFreights);
			this.Controls.Add(this.chkPayment);
			this.Controls.Add(this.dgPaymentType);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.chkBusiCode);
			this.Controls.Add(this.dgBusinessCode);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gCustomers);
			this.Controls.Add(this.gReportType);
			this.Name = "ucCashDisburseListing";
			this.Size = new System.Drawing.Size(802, 532);            
			this.Load += new System.EventHandler(this.ucCashDisburseListing_Load);
			this.gCustomers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
			this.gReportType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgBusinessCode)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgPaymentType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

        private void ucCashDisburseListing_Load(object sender, EventArgs e)
        {
            // IndexOf must return more than 0, so a class name that starts with "RC_Adj" does not
            // count as an adjustment listing; the cast throws if the grandparent is not a
            // frmReportCenter.
            if (((ReportCenter.Common.frmReportCenter)Parent.Parent).currentClassName.IndexOf("RC_Adj") > 0)
            {
                IsAdjListing = true;
            }
            groupBox1.Enabled = false;
            radAllCustomers.Checked = true;
            udFirstCustomer.Enabled = false;
            udLastCustomer.Enabled = false;
            // The table style is built before the data is bound so that its mapping name "cd11"
            // matches the loaded table's name.
            this._InitBusiCodeGrid("cd11", "Customer Type");
            this._LoadBusiCodeToGrid("cd11");
            this.InitializeUsersGrid();
            this.InitializePaymentTypeGrid();
            // Both boxes start unchecked in the designer, so setting them here fires their
            // handlers, which mark every row included. This needs the grids already loaded above.
            chkPayment.Checked = true;
            chkBusiCode.Checked = true;

            // The second character of the company type turns freight off, as does a report name
            // without "Cash"; Substring throws if the type string is shorter than two characters.
            if (User.sCompanyType.Substring(1, 1) == "0" || !((ReportCenter.Common.frmReportCenter)this.Parent.Parent).lblReportName.Text.Contains("Cash"))
            {
                chkFreights.Checked = false;
                chkFreights.Hide();
            }
            if (!((ReportCenter.Common.frmReportCenter)this.Parent.Parent).lblReportName.Text.Contains("Cash"))
            {
                chkMiscCash.Checked = false;
                chkMiscCash.Hide();
            }
            // Facility filtering exists only for the Weigh_iT software type; otherwise its grid
            // and header box are hidden and dvFacility stays null.
            if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
            {
                this.InitializeDataGridFormatting();
                this.InitializeFacilityGrid();
            }
            else
            {
                chkFacility.Hide();
                dgFacility.Hide();
            }
            dgUsers.Visible = chkUser.Visible = !this.IsAdjListing;
        }

        private void InitializeFacilityGrid()
        {
            string sSQL;
            // A made-up first row with an empty LM01_DSTE stands for no or several facilities. Its
            // leading space sorts it ahead of other active names, because ORDER BY applies to the
            // whole UNION.
            sSQL = "SELECT '' AS LM01_DSTE, ' No Facility / Multi Facilities' AS LM01_NAME, cast(1 as bit) AS INCLUDE, CAST(1 AS BIT) AS LM01_ACTIVE UNION ALL ";
            sSQL += "SELECT LM01_DSTE, LM01_NAME, cast(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
            dvFacility = _m_dbCompany.GetDataView(sSQL, "LM01");
            dvFacility.AllowNew = false;
            dvFacility.AllowDelete = false;
            dgFacility.DataSource = dvFacility;
            dgFacility.Refresh();
            // CurrentRowIndex is only set when at least one row exists, since there is no row 0 to
            // select otherwise.
            if (dvFacility.Count > 0)
            {
                dgFacility.CurrentRowIndex = 0;
            }
        }
        /// <summary>
		/// sets up the facility grid's cell formatting, events and column sizes
		/// </summary>
		private void InitializeDataGridFormatting() 
		{
            // Called before InitializeFacilityGrid, so handlers and 15/85 column widths are in
            // place before data is bound.
            col_IncludeF.BoolValueChanged += new BoolValueChangedEventHandler(col_IncludeF_BoolValueChanged);
            col_Facility.CellFormatHandler += new CellFormatEventHandler(colourCells);
            col_IncludeF.CellFormatHandler += new CellFormatEventHandler(colourCells);
            dgFacility.PercentageSizeColumns(new int[] { 15, 85 });
		}

		private void col_IncludeF_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
		{		
			// Only unchecking a row that exists does anything. It clears the header box with the
			// guard off, so the other rows keep their flags. Re-checking rows never re-checks the
			// header.
			if (e.Row < dvFacility.Count && !e.BoolValue) 
			{
				_bFacility = false;
				chkFacility.Checked = false;
				_bFacility = true;
			}
		}

        private void chkFacility_CheckedChanged(object sender, EventArgs e)
		{
			if (_bFacility)
			{
				// Goes through the table rather than the view, so every row gets the header value;
				// AcceptChanges then marks the rows unchanged.
				foreach (DataRow row in this.dvFacility.Table.Rows)
					row["INCLUDE"] = chkFacility.Checked;
                this.dvFacility.Table.AcceptChanges();
			}
		}

        /// <summary>
        /// Used for both facility columns: the current row gets the yellow selection colour and
        /// others white, and a row whose LM01_ACTIVE is false gets red text.
        /// </summary>
        private void colourCells(object sender, CellFormatEventArgs e)
        {
            if (dgFacility.CurrentRowIndex != e.Row)
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }

            if (!(bool)(((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"]))
            {
                e.ForeBrush = Brushes.Red;
            }
            else
            {
                e.ForeBrush = Brushes.Black;
            }
        }

        private void InitializePaymentTypeGrid()
        {
            if (this.IsAdjListing)
            {
                colType.HeaderText = "Adjustment Type";
            }
            // The handler is attached to both columns so the include box and description colour
            // the same way.
            colType.CellFormatHandler += new CellFormatEventHandler(this.ColourGrid);
            colIncludeType.CellFormatHandler += new CellFormatEventHandler(this.ColourGrid);
            if (this.IsAdjListing)
            {
                // Adjustment listings read type 'A' rows, minus one code, and cash listings read
                // type 'P'. Both order active rows first and then by description, with INCLUDE
                // starting true.
                this._dvCD02 = _m_dbCompany.GetDataView("SELECT CD02_CODE, CD02_DESC, CD02_ACTIVE, CAST(1 AS BIT) AS INCLUDE FROM CD02 WHERE CD02_TYPE = 'A' AND CD02_CODE <> '~^' order by CD02_ACTIVE desc, CD02_DESC", "CD02");
            }
            else
            {
                this._dvCD02 = _m_dbCompany.GetDataView("SELECT CD02_CODE, CD02_DESC, CD02_ACTIVE, CAST(1 AS BIT) AS INCLUDE FROM CD02 WHERE CD02_TYPE = 'P' order by CD02_ACTIVE desc, CD02_DESC", "CD02");
            }
            _dvCD02.AllowDelete = false;
            _dvCD02.AllowNew = false;
            dgPaymentType.DataSource = this._dvCD02;
            // Column widths are set as 15% for the checkbox and 85% for the description.
            dgPaymentType.PercentageSizeColumns(0, new int[] { 15, 85 }, false);
        }

        private void InitializeUsersGrid()
        {
            colUser.CellFormatHandler += new CellFormatEventHandler(this.ColourUser);
            colIncludeUser.CellFormatHandler += new CellFormatEventHandler(this.ColourUser);
            // USER_ACTIVE is the bitwise NOT of USER_DISABLED, so disabled users sort last and
            // ColourUser shows them in red. Note this query goes through _m_dbData, not
            // _m_dbCompany.
            string sSQL = "select" +
                            "\t  USER_CODE, USER_LNAME + ', ' + USER_FNAME as USER_DESC, ~USER_DISABLED as USER_ACTIVE, convert(bit,1) as USER_SELECTED " +
                            "from" +
                            "\t\t  [USER]" +
                            "order by" +
                            "\t  USER_ACTIVE desc, USER_LNAME, USER_FNAME";
            this.DvUser = _m_dbData.GetDataView(sSQL, "USER");
            DvUser.AllowDelete = false;
            DvUser.AllowNew = false;
            dgUsers.DataSource = this.DvUser;
            dgUsers.PercentageSizeColumns(0, new int[] { 15, 85 }, false);
        }

        /// <summary>
        /// Initializes/sets up the datagrids appearence and items, busicode, billing, loads, ect...
        /// </summary>
        private void _InitBusiCodeGrid(string tableName, string title)
        {
            // Clearing first leaves exactly one table style, mapped to tableName, on the grid.
            dgBusinessCode.TableStyles.Clear();
            dgBusinessCode.CaptionVisible = false;
            BoolColumn colIncludeServiceType = new BoolColumn();
            colIncludeServiceType.MappingName = tableName + "_used";
            colIncludeServiceType.NullValue = DBNull.Value;
            colIncludeServiceType.FalseValue = false;
            colIncludeServiceType.TrueValue = true;
            colIncludeServiceType.AllowNull = false;
            // Widths come from the grid's current width; at the designer width of 259 this gives
            // (int)(38.85 - 1) = 37 for the checkbox and (int)212.38 = 212 for the description.
            colIncludeServiceType.Width = (int)((dgBusinessCode.Width * .15) - 1);
            colIncludeServiceType.HeaderText = "";
            colIncludeServiceType.Alignment = HorizontalAlignment.Left;
            colIncludeServiceType.SingleClickCheckBoxChange = true;
            colIncludeServiceType.CellFormatHandler += new CellFormatEventHandler(this.ColourServiceType);

            TextBoxColumn colServiceDescription = new TextBoxColumn();
            colServiceDescription.Format = "";
            colServiceDescription.FormatInfo = null;
            colServiceDescription.MappingName = tableName + "_desc";
            colServiceDescription.Width = (int)((double)dgBusinessCode.Width * 0.82);
            colServiceDescription.HeaderText = title;
            colServiceDescription.MakeCellsUnEditable = false;
            colServiceDescription.TextBox.MaxLength = 35;
            // The later assignment is the one that holds, so description cells cannot be edited.
            colServiceDescription.MakeCellsUnEditable = true;
            colServiceDescription.CellFormatHandler += new CellFormatEventHandler(this.ColourServiceType);

            TableStylesCollection tscServiceType = new TableStylesCollection();
            tscServiceType.GridColumnStyles.Add(colIncludeServiceType);
            tscServiceType.GridColumnStyles.Add(colServiceDescription);
            tscServiceType.MappingName = tableName;
            tscServiceType.RowHeadersVisible = false;
            tscServiceType.SelectionBackColor = Color.FromArgb(245, 247, 179);
            tscServiceType.SelectionForeColor = Color.Black;
            tscServiceType.AllowSorting = false;

            dgBusinessCode.TableStyles.Add(tscServiceType);
        }

        /// <summary>
        /// Loads the given table from the company database into the busicode grid
        /// </summary>
        private void _LoadBusiCodeToGrid(string tableName)
        {
            // Column order matters: index 0 is code, 1 description, 2 active. The colour handler
            // reads index 2, and the "_used" column added next becomes index 3.
            dtBusiCode = _m_dbCompany.GetDataSet("select " + tableName + "_code, " + tableName + "_desc, " + tableName + "_active from " + tableName + " order by " + tableName +
                "_ACTIVE DESC, " + tableName + "_DESC", tableName).Tables[0];
            dtBusiCode.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
            dtBusiCode.DefaultView.AllowNew = false;
            dtBusiCode.DefaultView.AllowDelete = false;
            this.dgBusinessCode.DataSource = dtBusiCode.DefaultView;

            // Every customer type starts included; dr[3] is the "_used" column just added.
            foreach (DataRow dr in dtBusiCode.Rows)
                dr[3] = true;
        }

        protected void ColourServiceType(object sender, CellFormatEventArgs e)
        {
            // The row is checked against the row count before indexing. ToString of a true bool
            // gives "True", so a false or null active value shows in red.
            if (e.Row < this.dtBusiCode.Rows.Count)
            {
                if (!dtBusiCode.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE"))
                {
                    e.ForeBrush = Brushes.Red;
                }
            }
            // The current row is painted in the same yellow as the style's SelectionBackColor and
            // all others in white.
            if (e.Row == dgBusinessCode.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
        }
      
        protected void ColourGrid(object sender, CellFormatEventArgs e)
        {
            // Same rule as ColourServiceType, applied to CD02_ACTIVE at index 2 of the payment or
            // adjustment view.
            if (e.Row < this._dvCD02.Count && !this._dvCD02[e.Row][2].ToString().ToUpper().Equals("TRUE"))
            {
                e.ForeBrush = Brushes.Red;
            }

            if (e.Row == dgPaymentType.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
        }

        protected void ColourUser(object sender, CellFormatEventArgs e)
        {
            // A user whose computed USER_ACTIVE is not true shows in red text.
            if (e.Row < this.DvUser.Count && !this.DvUser[e.Row]["USER_ACTIVE"].ToString().ToUpper().Equals("TRUE"))
            {
                e.ForeBrush = Brushes.Red;
            }
            e.BackBrush = e.Row == this.dgUsers.CurrentRowIndex ? new SolidBrush(Color.FromArgb(245, 247, 179)) :
                                                                                   new SolidBrush(Color.White);            
        }

        /// <summary>
        /// Sets every customer-type "_used" flag to the header box's new state; dtBusiCode must
        /// already be loaded.
        /// </summary>
        private void chkBusiCode_CheckedChanged(object sender, System.EventArgs e)
        {
            foreach (DataRow dr in dtBusiCode.Rows)
            {
                dr[3] = chkBusiCode.Checked;
            }
        }

        private void udFirstCustomer_Leave(object sender, System.EventArgs e)
        {
            // If the first number is above the last, for example 500 to 100, the first is reset to
            // 0 after the message, giving 0 to 100.
            if (udFirstCustomer.Value > udLastCustomer.Value)
            {
                string ListingType = "Cash Listing";
                // The message title follows the same "RC_Adj" rule as Load, so it reads
                // "Adjustment Listing" only for adjustment report classes.
                if (((ReportCenter.Common.frmReportCenter)this.Parent.Parent).currentClassName.IndexOf("RC_Adj") > 0)
                {
                    ListingType = "Adjustment Listing";
                }
                TxMessageDialog.Show("Invalid customer range!", ListingType);
                udFirstCustomer.Value = 0;
            }
        }

        private void udLastCustomer_Leave(object sender, System.EventArgs e)
        {
            // On an inverted range the last number goes back to its designer default and maximum,
            // 999999, rather than the first being changed.
            if (udFirstCustomer.Value > udLastCustomer.Value)
            {
                string ListingType = "Cash Listing";
                if (((ReportCenter.Common.frmReportCenter)this.Parent.Parent).currentClassName.IndexOf("RC_Adj") > 0)
                {
                    ListingType = "Adjustment Listing";
                }
                TxMessageDialog.Show("Invalid customer range!", ListingType);
                udLastCustomer.Value = 999999;
            }
        }

        private void radSummary_CheckedChanged(object sender, System.EventArgs e)
        {
            // With only two radios in the group, this fires on both check and uncheck of Summary;
            // sort choice is enabled only for Detail.
            if (radDetail.Checked == true)
            {
                groupBox1.Enabled = true;
            }
            else
            {
                groupBox1.Enabled = false;
            }
        }

        private void dtEndDate_Leave(object sender, System.EventArgs e)
        {
            // that the start date isn't after the end date
            DateTime myEndDateTime = dtEndDate.Value;
            // Only the date parts are compared, so times of day never cause a rejection. On
            // failure the end date is set equal to the start and focus returns to it.
            if (myEndDateTime.Date < dtStartDate.Value.Date)
            {
                TxMessageDialog.Show("The report end date cannot precede the report start date.", "Report");
                dtEndDate.Value = dtStartDate.Value;
                dtEndDate.Focus();
            }
        }

        private void radAllCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            // This fires whether the radio was checked or unchecked, so it ignores which way the
            // change went and always disables the range boxes.
            udFirstCustomer.Enabled = false;
            udLastCustomer.Enabled = false;
        }

        private void radCustRange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Like the handler above, this enables the range boxes on any change of this radio.
            udFirstCustomer.Enabled = true;
            udLastCustomer.Enabled = true;
        }

        private void chkPayment_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every row in the underlying table gets the header state, including rows hidden by a
            // view filter.
            foreach (DataRow dr in _dvCD02.Table.Rows)
            {
                dr["INCLUDE"] = chkPayment.Checked;
            }
        }

        private void dtStartDate_Leave(object sender, EventArgs e)
        {
            // that the start date isn't after the end date
            DateTime myEndDateTime = dtEndDate.Value;
            // Same date check as dtEndDate_Leave, but here the start date is moved to the end date
            // and gets focus back.
            if (myEndDateTime.Date < dtStartDate.Value.Date)
            {
                TxMessageDialog.Show("The report end date cannot precede the report start date.", "Report");
                dtStartDate.Value = dtEndDate.Value;
                dtStartDate.Focus();
            }
        }

        private void chkUser_CheckedChanged(object sender, EventArgs e)
        {
           // The user header box sets USER_SELECTED on every user row to its own state.
           foreach (DataRow dr in DvUser.Table.Rows)
                {
                    dr["USER_SELECTED"] = chkUser.Checked;
                }
        }

    }
}
