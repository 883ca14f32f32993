/*
 * Builds and runs the options panel for a sales listing report: a date range, all customers or a
 * numbered range, summary or detail, a receivables/rebates option, a customer-type grid and, for
 * Weigh_iT installs only, a facility grid. On load the customer-type grid is filled from cd11 with
 * every row ticked. Each grid's small header checkbox ticks or clears all its rows. Unticking one
 * row clears that header checkbox, and a guard flag stops that change from clearing every row.
 * Leave handlers keep the start date no later than the end date and the first customer no higher
 * than the last.
 */
using JalreRa.ReportCenter.Common;
using MelveZo;
using TxInterface;
using MelveZo.MessageDialogs;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.SalesListing
{
	public class ucSalesListing : ucBase
	{
		#region "Member Variables"
		private System.Windows.Forms.GroupBox gCustomers;
		public TxNumericUpDown udLastCustomer;
		private System.Windows.Forms.Label label3;
		public TxNumericUpDown udFirstCustomer;
		public System.Windows.Forms.RadioButton radCustRange;
		public System.Windows.Forms.RadioButton radAllCustomers;
		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radDetail;
		public System.Windows.Forms.RadioButton radSummary;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.Label label1;
		public DataTable dtCustType;
		private CheckBox chkCustType;
		public TxDataGrid dgCustomerType;
		public System.Windows.Forms.CheckBox chkSeparate;
		public System.Windows.Forms.CheckBox chkInvAdj;
		private System.Windows.Forms.GroupBox gbOptions;
		private CheckBox chkFacility;
		public TxDataGrid dgFacility;
		private TableStylesCollection tscFacility;
		private BoolColumn col_IncludeF;
		private TextBoxColumn col_Facility;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public DataView dvFacility;
		/// <summary>
		/// Guard flags for the two header checkboxes: while false, their CheckedChanged handlers
		/// leave the rows alone. They are false only for the moment a single-row untick clears the
		/// header box.
		/// </summary>
		private bool _bFacility = true;
		private bool _bType = true;
		#endregion

		#region "Constructor & Dispose"
		public ucSalesListing(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			components = null;
			Parent = parent;
			// Sizes the control to fill the parent panel from its top-left corner.
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region "Component Designer generated code"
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
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.chkInvAdj = new System.Windows.Forms.CheckBox();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.chkCustType = new System.Windows.Forms.CheckBox();
			this.dgCustomerType = new TxInterface.TxDataGrid();
			this.gbOptions = new System.Windows.Forms.GroupBox();
			this.chkSeparate = new System.Windows.Forms.CheckBox();
			this.chkFacility = new System.Windows.Forms.CheckBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_IncludeF = new TxInterface.BoolColumn();
			this.col_Facility = new TxInterface.TextBoxColumn();
			this.gCustomers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
			this.gReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).BeginInit();
			this.gbOptions.SuspendLayout();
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
			this.udLastCustomer.Maximum = new decimal(new int[] { 999999, 0, 0, 0});
			this.udLastCustomer.Name = "udLastCustomer";
			this.udLastCustomer.SelectAllOnFocus = true;
			this.udLastCustomer.Size = new System.Drawing.Size(80, 21);
			this.udLastCustomer.TabIndex = 4;
			this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udLastCustomer.Value = new decimal(new int[] { 999999, 0, 0, 0});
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
			this.udFirstCustomer.Maximum = new decimal(new int[] { 99999999, 0, 0, 0});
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
			// gReportType
			// 
			this.gReportType.Controls.Add(this.chkInvAdj);
			this.gReportType.Controls.Add(this.radDetail);
			this.gReportType.Controls.Add(this.radSummary);
			this.gReportType.Location = new System.Drawing.Point(356, 44);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(236, 98);
			this.gReportType.TabIndex = 5;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// chkInvAdj
			// 
			this.chkInvAdj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkInvAdj.Location = new System.Drawing.Point(12, 60);
			this.chkInvAdj.Name = "chkInvAdj";
			this.chkInvAdj.Size = new System.Drawing.Size(196, 24);
			this.chkInvAdj.TabIndex = 3;
			this.chkInvAdj.Text = "Only invoices with corrections";
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(124, 28);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(84, 24);
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			this.radDetail.CheckedChanged += new System.EventHandler(this.radDetail_CheckedChanged);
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
			this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(308, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(92, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Report End Date:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(404, 12);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(200, 21);
			this.dtEndDate.TabIndex = 3;
			this.dtEndDate.Leave += new System.EventHandler(this.dtEndDate_Leave);
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(108, 12);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(200, 21);
			this.dtStartDate.TabIndex = 1;
			this.dtStartDate.Leave += new System.EventHandler(this.dtStartDate_Leave);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCustType
			// 
			this.chkCustType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkCustType.Location = new System.Drawing.Point(29, 215);
			this.chkCustType.Name = "chkCustType";
			this.chkCustType.Size = new System.Drawing.Size(16, 16);
			this.chkCustType.TabIndex = 21;
			this.chkCustType.UseVisualStyleBackColor = false;
			this.chkCustType.CheckedChanged += new System.EventHandler(this.chkCustType_CheckedChanged);
			// 
			// dgCustomerType
			// 
			this.dgCustomerType.AllowColumnMoving = false;
			this.dgCustomerType.AllowColumnResizing = false;
			this.dgCustomerType.AllowMouseWheelScroll = true;
			this.dgCustomerType.AllowRowDelete = false;
			this.dgCustomerType.AllowRowMoving = false;
			this.dgCustomerType.AllowRowResizing = false;
			this.dgCustomerType.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgCustomerType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgCustomerType.CannotMoveRowsBefore = -1;
			this.dgCustomerType.CaptionVisible = false;
			this.dgCustomerType.CatchCmdKeys = false;
			this.dgCustomerType.DataMember = "";
			this.dgCustomerType.FlatMode = true;
			this.dgCustomerType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCustomerType.HScrollPosition = 0;
			this.dgCustomerType.IgnoreMiddleClick = false;
			this.dgCustomerType.IntelligentContextMenu = null;
			this.dgCustomerType.KeyboardComboBox = false;
			this.dgCustomerType.Location = new System.Drawing.Point(19, 214);
			this.dgCustomerType.Name = "dgCustomerType";
			this.dgCustomerType.OnlyDoubleClickOnCell = true;
			this.dgCustomerType.OnlySelectEntireRow = false;
			this.dgCustomerType.OnlySelectOneRow = false;
			this.dgCustomerType.OnlySingleClickOnCell = false;
			this.dgCustomerType.RequireMouseDownBeforeMouseUp = false;
			this.dgCustomerType.RightMouseSelects = false;
			this.dgCustomerType.SelectEntireRowOnCellClick = false;
			this.dgCustomerType.Size = new System.Drawing.Size(304, 294);
			this.dgCustomerType.TabIndex = 20;
			this.dgCustomerType.VScrollPosition = 0;
			// 
			// gbOptions
			// 
			this.gbOptions.Controls.Add(this.chkSeparate);
			this.gbOptions.Location = new System.Drawing.Point(8, 148);
			this.gbOptions.Name = "gbOptions";
			this.gbOptions.Size = new System.Drawing.Size(344, 61);
			this.gbOptions.TabIndex = 23;
			this.gbOptions.TabStop = false;
			this.gbOptions.Text = "Report Options";
			// 
			// chkSeparate
			// 
			this.chkSeparate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkSeparate.Location = new System.Drawing.Point(6, 20);
			this.chkSeparate.Name = "chkSeparate";
			this.chkSeparate.Size = new System.Drawing.Size(228, 24);
			this.chkSeparate.TabIndex = 3;
			this.chkSeparate.Text = "Separate Receivables and Rebates";
			// 
			// chkFacility
			// 
			this.chkFacility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkFacility.Checked = true;
			this.chkFacility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFacility.Location = new System.Drawing.Point(345, 218);
			this.chkFacility.Name = "chkFacility";
			this.chkFacility.Size = new System.Drawing.Size(16, 16);
			this.chkFacility.TabIndex = 25;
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
			this.dgFacility.Location = new System.Drawing.Point(335, 214);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = true;
			this.dgFacility.OnlySelectEntireRow = false;
			this.dgFacility.OnlySelectOneRow = false;
			this.dgFacility.OnlySingleClickOnCell = false;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = false;
			this.dgFacility.Size = new System.Drawing.Size(304, 294);
			this.dgFacility.TabIndex = 24;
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
			this.col_Facility.MappingName = "LM01_NAME";
			this.col_Facility.MaxLength = 32767;
			this.col_Facility.NullText = "";
			this.col_Facility.ReadOnly = true;
			this.col_Facility.Width = 75;
			// 
			// ucSalesListing
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.chkFacility);
			this.Controls.Add(this.dgFacility);
			this.Controls.Add(this.gbOptions);
			this.Controls.Add(this.chkCustType);
			this.Controls.Add(this.dgCustomerType);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gCustomers);
			this.Controls.Add(this.gReportType);
			this.Name = "ucSalesListing";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucSalesListing_Load);
			this.gCustomers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
			this.gReportType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).EndInit();
			this.gbOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region "Event Handlers"
		private void ucSalesListing_Load(object sender, System.EventArgs e)
		{
			// Setting Checked to a value it already holds raises no CheckedChanged, so the range
			// spinners are disabled here directly.
			radAllCustomers.Checked = true;
			udFirstCustomer.Enabled = false;
			udLastCustomer.Enabled = false;

			// The table style must exist before the data is bound: it maps table "cd11" with
			// columns cd11_used and cd11_desc, and _LoadCustCodeToGrid adds the cd11_used column.
			_InitCustCodeGrid("cd11", "Customer Type");
			_LoadCustCodeToGrid("cd11");
			if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
			{
				InitializeDataGridFormatting();
				InitializeFacilityGrid();
			}
			else
			{
				chkFacility.Hide();
				dgFacility.Hide();
			}
			// The designer leaves this box unchecked, so this raises CheckedChanged, which sets
			// column 3 on every row to true.
			chkCustType.Checked = true;
		}
		#endregion

		#region "Facility Functions"
		private void InitializeFacilityGrid()
		{
			// Adds a leading row with an empty code that is included and active. The ORDER BY
			// applies to the whole UNION, so this row is sorted by name together with the other
			// active facilities.
			string sql = "SELECT '' AS LM01_DSTE, ' No Facility / Multi Facilities' AS LM01_NAME, cast(1 as bit) AS INCLUDE, CAST(1 AS BIT) AS LM01_ACTIVE UNION ALL ";
			sql += "SELECT LM01_DSTE, LM01_NAME, cast(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
			// The view's table name LM01 matches tscFacility.MappingName, so the designer column
			// styles apply to it.
			dvFacility = _m_dbCompany.GetDataView(sql, "LM01");
			dvFacility.AllowNew = false;
			dvFacility.AllowDelete = false;
			dgFacility.DataSource = dvFacility;
			dgFacility.Refresh();
			if (dvFacility.Count > 0)
			{
				dgFacility.CurrentRowIndex = 0;
			}
		}

		private void InitializeDataGridFormatting()
		{
			col_IncludeF.BoolValueChanged += new BoolValueChangedEventHandler(col_IncludeF_BoolValueChanged);
			col_Facility.CellFormatHandler += new CellFormatEventHandler(colourCells);
			col_IncludeF.CellFormatHandler += new CellFormatEventHandler(colourCells);
			// Splits the grid width 15% / 85% between the include and name columns.
			dgFacility.PercentageSizeColumns(new int[] { 15, 85 });
		}

		private void col_IncludeF_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
		{
			// Only an untick of a real row clears the header box. Ticking a row never re-ticks it.
			if (e.Row < dvFacility.Count && !e.BoolValue)
			{
				_bFacility = false;
				chkFacility.Checked = false;
				_bFacility = true;
			}
		}

		private void col1_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
		{
			if (e.Row < ((DataView)dgCustomerType.DataSource).Count && !e.BoolValue)
			{
				_bType = false;
				chkCustType.Checked = false;
				_bType = true;
			}
		}

		private void colourCells(object sender, CellFormatEventArgs e)
		{
			// The current row gets the same pale yellow as the style's selection colour, and all
			// other rows get white.
			if (dgFacility.CurrentRowIndex != e.Row)
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			// Inactive facilities are drawn in red.
			if (!(bool)((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"])
			{
				e.ForeBrush = Brushes.Red;
			}
			else
			{
				e.ForeBrush = Brushes.Black;
			}
		}

		private void chkCustType_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bType)
			{
				foreach (DataRow drRow in this.dtCustType.Rows)
				{
					// Index 3 is the cd11_used column appended after code, desc and active.
					drRow[3] = this.chkCustType.Checked;
				}
			}
		}
		#endregion

		#region "Private Functions"
		private void udFirstCustomer_Leave(object sender, System.EventArgs e)
		{
			if ((int)udFirstCustomer.Value > (int)udLastCustomer.Value)
			{
				string msg = "Invalid customer range!";
				TxMessageDialog.Show(msg, "Sales Listing");
				// Resets only the field just left: the first customer drops to 0, the last goes
				// back to its 999999 default.
				udFirstCustomer.Value = 0;
			}
		}

		private void udLastCustomer_Leave(object sender, System.EventArgs e)
		{
			if ((int)udFirstCustomer.Value > (int)udLastCustomer.Value)
			{
				string msg = "Invalid customer range!";
				TxMessageDialog.Show(msg, "Sales Listing");
				udLastCustomer.Value = 999999;
			}
		}

		private void radSummary_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radSummary.Checked)
			{
				chkInvAdj.Enabled = false;
			}
			else
			{
				chkInvAdj.Enabled = true;
			}
		}

		private void dtEndDate_Leave(object sender, System.EventArgs e)
		{
			DateTime endDate;
			endDate = dtEndDate.Value;
			// Compares dates only, ignoring time of day. A start of 10 Mar 15:00 and an end of 10
			// Mar 09:00 pass.
			if (endDate.Date < dtStartDate.Value.Date)
			{
				string msg = "The report end date cannot precede the report start date.";
				TxMessageDialog.Show(msg, "Report");
				// Snaps the end date to the start date and returns focus so the user sees the
				// corrected field.
				dtEndDate.Value = dtStartDate.Value;
				dtEndDate.Focus();
			}
		}

		private void radAllCustomers_CheckedChanged(object sender, System.EventArgs e)
		{
			udFirstCustomer.Enabled = false;
			udLastCustomer.Enabled = false;
		}

		private void radCustRange_CheckedChanged(object sender, System.EventArgs e)
		{
			udFirstCustomer.Enabled = true;
			udLastCustomer.Enabled = true;
		}

		/// <summary>
		/// Reads radSummary rather than radDetail, giving the same result as
		/// radSummary_CheckedChanged. Switching radios raises both handlers.
		/// </summary>
		private void radDetail_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radSummary.Checked)
			{
				chkInvAdj.Enabled = false;
			}
			else
			{
				chkInvAdj.Enabled = true;
			}
		}

		private void _InitCustCodeGrid(string tableName, string title)
		{
			dgCustomerType.TableStyles.Clear();
			dgCustomerType.CaptionVisible = false;

			TxInterface.BoolColumn col1 = new TxInterface.BoolColumn();
			col1.MappingName = tableName + "_used";
			col1.NullValue = System.DBNull.Value;
			col1.FalseValue = false;
			col1.TrueValue = true;
			col1.AllowNull = false;
			// Column widths are 10% minus 1 and 87% of the grid width. With the designer width of
			// 304 that gives 29 and 264.
			col1.Width = (int)(dgCustomerType.Width * 0.1) - 1;
			col1.HeaderText = "";
			col1.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
			col1.SingleClickCheckBoxChange = true;
			col1.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCustType);

			TxInterface.TextBoxColumn col5 = new TxInterface.TextBoxColumn();
			col5.Format = "";
			col5.FormatInfo = null;
			col5.MappingName = tableName + "_desc";
			col5.Width = (int)(dgCustomerType.Width * 0.87);
			col5.HeaderText = title;
			col5.MakeCellsUnEditable = false;
			col5.TextBox.MaxLength = 35;
			// The second assignment wins, so description cells end up uneditable.
			col5.MakeCellsUnEditable = true;
			col5.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCustType);

			TxInterface.TableStylesCollection style = new TxInterface.TableStylesCollection();
			style.GridColumnStyles.Add(col1);
			style.GridColumnStyles.Add(col5);
			style.MappingName = tableName;
			style.RowHeadersVisible = false;
			style.SelectionBackColor = Color.FromArgb(245, 247, 179);
			style.SelectionForeColor = Color.Black;
			style.AllowSorting = false;
			dgCustomerType.TableStyles.Add(style);
			col1.BoolValueChanged += new BoolValueChangedEventHandler(col1_BoolValueChanged);
		}

		private void _LoadCustCodeToGrid(string tableName)
		{
			// The select order (code, desc, active) fixes column indices 0–2. ColourCustType reads
			// index 2, and the appended _used column becomes index 3.
			dtCustType = _m_dbCompany.GetDataSet(
				"select " + tableName + "_code, " + tableName + "_desc, " + tableName + "_active from " + tableName + " order by " + tableName + "_ACTIVE DESC, " + tableName + "_DESC",
				tableName).Tables[0];
			dtCustType.Columns.Add(new DataColumn(tableName + "_used", typeof(System.Boolean)));
			dtCustType.DefaultView.AllowNew = false;
			dtCustType.DefaultView.AllowDelete = false;

			dgCustomerType.DataSource = dtCustType.DefaultView;

			foreach (DataRow drRow in this.dtCustType.Rows)
			{
				drRow[3] = true;
			}
		}

		protected void ColourCustType(object sender, TxInterface.CellFormatEventArgs e)
		{
			// Active is tested by its text, so any value other than true, DBNull included, turns
			// the row red. Rows are indexed through DefaultView but bounded by Rows.Count, which
			// is the same count while the view is unfiltered.
			if (e.Row < this.dtCustType.Rows.Count && !dtCustType.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE"))
			{
				e.ForeBrush = Brushes.Red;
			}
			if (e.Row == this.dgCustomerType.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
		}
		#endregion

		private void dtStartDate_Leave(object sender, System.EventArgs e)
		{
			DateTime endDate;
			endDate = dtEndDate.Value;
			if (endDate.Date < dtStartDate.Value.Date)
			{
				string msg = "The report end date cannot precede the report start date.";
				TxMessageDialog.Show(msg, "Report");
				// Mirror of dtEndDate_Leave: here the start date is pulled back to the end date.
				dtStartDate.Value = dtEndDate.Value;
				dtStartDate.Focus();
			}
		}

		private void chkFacility_CheckedChanged(object sender, EventArgs e)
		{
			if (_bFacility)
			{
				// Walks the underlying table rather than the view, so every row is set whatever
				// the view shows.
				foreach (DataRow drRow in dvFacility.Table.Rows)
				{
					drRow["INCLUDE"] = chkFacility.Checked;
				}
				// Marks the bulk update as unchanged rows, so these ticks do not remain as pending
				// edits.
				dvFacility.Table.AcceptChanges();
			}
		}
	}
}
