/*
 * Collects the filter and ordering choices for a service issue listing report: report type, sort
 * order, issue type, urgency and status, a user filter, a customer filter, issue and promise date
 * ranges, and keywords. The constructor builds the designer controls, and then _Initialize fills
 * the combo boxes from the company and data databases, sets defaults, and disables inputs whose
 * radio option starts unchecked. The Load event then fills the customer type grid. Click and
 * CheckedChanged handlers switch the matching inputs on and off, and Leave handlers keep each
 * from/to pair in order. Specific customers reach the grid either by typing a number, which is
 * looked up in cm03, or through the search dialog. _vUser holds a copy of the user list, and the
 * user-type combo builds its views from that copy.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using JalreRa.SearchDialog;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;


namespace JalreRa.ReportCenter.ServiceCallListing
{
	/// <summary>
	/// Built to sit inside a panel. Search sends its window message to that panel's parent, so the
	/// control needs two levels of parents.
	/// </summary>
	public class ucServiceCallListing : ucBase
	{

		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radSummary;
		public System.Windows.Forms.RadioButton radDetail;
		private System.Windows.Forms.GroupBox gCustomers;
		public System.Windows.Forms.RadioButton radAllCustomers;
		public System.Windows.Forms.RadioButton radCustomerRange;
		public System.Windows.Forms.RadioButton radSpecificCustomers;
		private System.Windows.Forms.GroupBox gOrderBy;
		public System.Windows.Forms.RadioButton radCallNumber;
		public System.Windows.Forms.RadioButton radUrgency;
		public System.Windows.Forms.RadioButton radCallType;
		public System.Windows.Forms.RadioButton radPromiseDate;
		private System.Windows.Forms.GroupBox gCallDate;
		public System.Windows.Forms.RadioButton radAllCallDates;
		public System.Windows.Forms.RadioButton radCallDateRange;
		public System.Windows.Forms.DateTimePicker dtCallDateFrom;
		public System.Windows.Forms.DateTimePicker dtCallDateTo;
		private System.Windows.Forms.GroupBox gPromiseDate;
		public System.Windows.Forms.RadioButton radPromiseDateRange;
		public System.Windows.Forms.RadioButton radAllPromiseDates;
		public System.Windows.Forms.DateTimePicker dtPromiseDateTo;
		public System.Windows.Forms.DateTimePicker dtPromiseDateFrom;
		public System.Data.DataView dvReportCustomers;
		public TxInterface.TxDataGrid dgReportCustomers;
		public System.Windows.Forms.CheckBox chkPrintSystemNotes;
		public TxInterface.ComboBox cmbCallType;
		public TxInterface.ComboBox cmbCallStatus;
		public TxInterface.ComboBox cmbUrgency;
		public System.Windows.Forms.TextBox txtKeywords;
		public TxInterface.TxMaskedTextBox txtCustomerFrom;
		public TxInterface.TxMaskedTextBox txtCustomerTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSearch;
		private TxInterface.MaskedTextBoxColumn col1;
		public System.Windows.Forms.RadioButton radCustType;
		private System.Windows.Forms.GroupBox groupBox1;
		public TxInterface.TxDataGrid dgCustomerTypes;
		public System.Windows.Forms.CheckBox chkIncludeType;
		public TxInterface.TableStylesCollection tscCustomerType;
		public TxInterface.TextBoxColumn colCustomerType;
		public TxInterface.BoolColumn colIncludeType;
		/// <summary>
		/// Holds the CD11 table with its INCLUDE column; the type grid, ColourRow and the
		/// select-all checkbox all work on this one table.
		/// </summary>
		public System.Data.DataSet dsCustType = new System.Data.DataSet();
		/// <summary>
		/// A copy of the user list taken in _Initialize; the user-type handler and radUser copy it
		/// again before adding rows or rebinding.
		/// </summary>
		private DataView _vUser;
		/// <summary>
		/// When false, chkIncludeType_CheckedChanged leaves the rows alone, so the header box can
		/// be unchecked without clearing every other row.
		/// </summary>
		private bool bCheckTypeFlag;

		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.RadioButton radDriver;
		public System.Windows.Forms.RadioButton radUser;
		public TxInterface.ComboBox cmbUserType;
		public TxInterface.ComboBox cmbUser;
		private System.Windows.Forms.Label label7;

		private System.ComponentModel.IContainer components;


		#region Constructors/Destructors
		//constructors and  destructors 
		public ucServiceCallListing(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With this null, Dispose skips the container and only calls the base Dispose.
			components = null;
			
			Parent = parent;
			// Fills the whole parent panel from its top-left corner.
			SetBounds(0,0,parent.Size.Width, parent.Size.Height);

			_Initialize();
		}

		private void _Initialize()
		{
			// Must be true before any change to the select-all box, or that change would not reach
			// the rows.
			bCheckTypeFlag = true;
			//
			// Report Initialization
			//
			DataTable dt = _m_dbCompany.GetDataSet("select '' as CD18_CODE, '- All Issue Types -' " +
				"as CD18_DESC, cast (1 as bit) as ACTIVE union all " +
				"select CD18_CODE, CD18_DESC, CD18_ACTIVE AS ACTIVE from cd18", "cd18").Tables[0];
			cmbCallType.DataSource = dt.DefaultView;
			cmbCallType.DisplayMember = "CD18_DESC";
			cmbCallType.ValueMember = "CD18_CODE";
			cmbCallType.InactiveField = "ACTIVE";
			// Same pattern as the issue types: an empty-code "all" row forced active, followed by
			// the cd19 rows.
			DataTable dt1 = _m_dbCompany.GetDataSet("select '' as CD19_CODE, '- All Urgencies -' " +
				"as CD19_DESC, cast (1 as bit) as ACTIVE union all " +
				"select CD19_CODE, CD19_DESC, CD19_ACTIVE as ACTIVE from cd19", "cd19").Tables[0];
			cmbUrgency.DataSource = dt1.DefaultView;
			cmbUrgency.DisplayMember = "CD19_DESC";
			cmbUrgency.ValueMember = "CD19_CODE";
			cmbUrgency.InactiveField = "ACTIVE";

			// USER_NAME is "Last, First". When both parts are blank the concatenation is ", " and
			// the CASE turns it into ''. ACTIVE is the inverse of USER_DISABLED, and firstRow is 1
			// only for the placeholder.
			DataView dv = _m_dbData.GetDataView("select '' as USER_CODE, '- Please Select -' " +
				"as USER_NAME, cast(1 as bit) as ACTIVE, 1 as firstRow " +
				"union all select USER_CODE, CASE CAST(USER_LNAME as nvarchar(50)) + ', ' + CAST(USER_FNAME as nvarchar(50)) WHEN ', ' " +
				"then '' else CAST(USER_LNAME as nvarchar(50)) + ', ' + CAST(USER_FNAME as nvarchar(50)) END AS USER_NAME,  cast" +
				"(CASE WHEN USER_DISABLED = 1 THEN 0 ELSE 1 END as bit) AS ACTIVE, 0 as firstRow from [USER]", "USER");
			// firstRow desc keeps the placeholder on top, then active users before disabled ones,
			// each group sorted by name.
			dv.Sort = "firstRow desc, active desc, user_name asc";
			cmbUser.DataSource = dv;
			cmbUser.DisplayMember = "USER_NAME";
			cmbUser.ValueMember = "USER_CODE";
			cmbUser.InactiveField = "ACTIVE";
			// don't autosort because we are manually sorting and adding a new row
			cmbUser.AutoSort = false;

			// Must be set before the handler call below, because that handler reads _vUser.
			_vUser = dv.Table.Copy().DefaultView;
			_vUser.Sort = "firstRow desc, active desc, user_name asc";
			cmbUserType.SelectedIndex = 0;
			// Called directly so the user controls show the index-0 state whether or not the
			// assignment above raised the event.
			cmbUserType_SelectedIndexChanged(null, null);


			
			// The default range 0 to 999999 spans every 6-digit customer number the boxes accept.
			txtCustomerFrom.Text = "0";
			txtCustomerTo.Text = "999999";
			
			// The date pickers and range boxes start disabled because the "All" radio buttons
			// start checked.
			dtCallDateFrom.Enabled = false;
			dtCallDateTo.Enabled = false;
			dtPromiseDateFrom.Enabled = false;
			dtPromiseDateTo.Enabled = false;
			txtCustomerFrom.Enabled = false;
			txtCustomerTo.Enabled = false;
			
			dgReportCustomers.TableStyles.Clear();
			dgReportCustomers.CaptionVisible = false;
			// Overrides the designer's currency setup for col1 so it takes plain customer numbers
			// of up to 6 digits. Its editor's Leave and Enter events drive the name lookup.
			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = "cm03_cust";
			// The number column gets 20% of the grid width and the name column 63%.
			col1.Width = (int)(dgReportCustomers.Width * .20);
			col1.HeaderText = "#";
			col1.MakeCellsUnEditable = false;
			col1.MaskType = ColumnMaskTypes.Custom;
			col1.MaxWholeNumbers = 6;
			col1.TextBox.Leave += new System.EventHandler(this.TextBox_Leave);
			col1.TextBox.Enter += new System.EventHandler(this.TextBox_Enter);
			col1.TextBox.TabStop = false;
			TextBoxColumn col2 = new TextBoxColumn();
			col2.Format = "";
			col2.FormatInfo = null;
			col2.MappingName = "cm03_name";
			col2.Width = (int)(dgReportCustomers.Width * .63);
			col2.HeaderText = "Name";
			col2.MakeCellsUnEditable = true;
			TableStylesCollection ts = new TableStylesCollection();
			ts.GridColumnStyles.Add(col1);
			ts.GridColumnStyles.Add(col2);
			ts.MappingName = "cm03";
			ts.RowHeadersVisible = true;
			ts.RowHeaderWidth = 6;
			ts.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
			ts.SelectionForeColor = Color.Black;
			ts.AllowSorting = false;
			dgReportCustomers.TableStyles.Add(ts);
			// Gives a view with the cm03_cust and cm03_name columns the table style maps to.
			// Typing in the grid and Search both add rows to this view's table.
			dvReportCustomers = _m_dbCompany.GetDataView("select cm03_cust, " +
				"cm03_name from cm03 where cm03_cust = -1", "cm03");
			// Lets the user add rows by typing in the blank row and remove them again.
			dvReportCustomers.AllowNew = true;
			dvReportCustomers.AllowDelete = true;
			dgReportCustomers.DataSource = dvReportCustomers;
			dgReportCustomers.TabStop = false;
			// The grid stays hidden until Specific Customers is clicked.
			dgReportCustomers.Enabled = false;
			dgReportCustomers.Visible = false;
			chkPrintSystemNotes.Enabled = false;
			btnSearch.Enabled = false;
		}
		#endregion
		
		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Private Methods
		// private methods
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.gCustomers = new System.Windows.Forms.GroupBox();
			this.chkIncludeType = new System.Windows.Forms.CheckBox();
			this.dgCustomerTypes = new TxInterface.TxDataGrid();
			this.tscCustomerType = new TxInterface.TableStylesCollection();
			this.colCustomerType = new TxInterface.TextBoxColumn();
			this.colIncludeType = new TxInterface.BoolColumn();
			this.radCustType = new System.Windows.Forms.RadioButton();
			this.txtCustomerTo = new TxInterface.TxMaskedTextBox();
			this.txtCustomerFrom = new TxInterface.TxMaskedTextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dgReportCustomers = new TxInterface.TxDataGrid();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.radSpecificCustomers = new System.Windows.Forms.RadioButton();
			this.radCustomerRange = new System.Windows.Forms.RadioButton();
			this.radAllCustomers = new System.Windows.Forms.RadioButton();
			this.gOrderBy = new System.Windows.Forms.GroupBox();
			this.radPromiseDate = new System.Windows.Forms.RadioButton();
			this.radCallType = new System.Windows.Forms.RadioButton();
			this.radUrgency = new System.Windows.Forms.RadioButton();
			this.radCallNumber = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbUrgency = new TxInterface.ComboBox();
			this.cmbCallType = new TxInterface.ComboBox();
			this.gCallDate = new System.Windows.Forms.GroupBox();
			this.dtCallDateTo = new System.Windows.Forms.DateTimePicker();
			this.dtCallDateFrom = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.radCallDateRange = new System.Windows.Forms.RadioButton();
			this.radAllCallDates = new System.Windows.Forms.RadioButton();
			this.gPromiseDate = new System.Windows.Forms.GroupBox();
			this.dtPromiseDateTo = new System.Windows.Forms.DateTimePicker();
			this.dtPromiseDateFrom = new System.Windows.Forms.DateTimePicker();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.radPromiseDateRange = new System.Windows.Forms.RadioButton();
			this.radAllPromiseDates = new System.Windows.Forms.RadioButton();
			this.label12 = new System.Windows.Forms.Label();
			this.cmbCallStatus = new TxInterface.ComboBox();
			this.chkPrintSystemNotes = new System.Windows.Forms.CheckBox();
			this.col1 = new TxInterface.MaskedTextBoxColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radDriver = new System.Windows.Forms.RadioButton();
			this.radUser = new System.Windows.Forms.RadioButton();
			this.cmbUserType = new TxInterface.ComboBox();
			this.cmbUser = new TxInterface.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.gReportType.SuspendLayout();
			this.gCustomers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomerTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgReportCustomers)).BeginInit();
			this.gOrderBy.SuspendLayout();
			this.gCallDate.SuspendLayout();
			this.gPromiseDate.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.radDetail);
			this.gReportType.Controls.Add(this.radSummary);
			this.gReportType.Location = new System.Drawing.Point(8, 4);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(124, 76);
			this.gReportType.TabIndex = 0;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(12, 43);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(104, 20);
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			this.radDetail.CheckedChanged += new System.EventHandler(this.radDetail_CheckedChanged);
			// 
			// radSummary
			// 
			this.radSummary.Checked = true;
			this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSummary.Location = new System.Drawing.Point(12, 18);
			this.radSummary.Name = "radSummary";
			this.radSummary.Size = new System.Drawing.Size(104, 20);
			this.radSummary.TabIndex = 0;
			this.radSummary.TabStop = true;
			this.radSummary.Text = "Summary";
			this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
			// 
			// gCustomers
			// 
			this.gCustomers.Controls.Add(this.chkIncludeType);
			this.gCustomers.Controls.Add(this.dgCustomerTypes);
			this.gCustomers.Controls.Add(this.radCustType);
			this.gCustomers.Controls.Add(this.txtCustomerTo);
			this.gCustomers.Controls.Add(this.txtCustomerFrom);
			this.gCustomers.Controls.Add(this.btnSearch);
			this.gCustomers.Controls.Add(this.dgReportCustomers);
			this.gCustomers.Controls.Add(this.label2);
			this.gCustomers.Controls.Add(this.label1);
			this.gCustomers.Controls.Add(this.radSpecificCustomers);
			this.gCustomers.Controls.Add(this.radCustomerRange);
			this.gCustomers.Controls.Add(this.radAllCustomers);
			this.gCustomers.Location = new System.Drawing.Point(297, 125);
			this.gCustomers.Name = "gCustomers";
			this.gCustomers.Size = new System.Drawing.Size(307, 395);
			this.gCustomers.TabIndex = 16;
			this.gCustomers.TabStop = false;
			this.gCustomers.Text = "Customers";
			// 
			// chkIncludeType
			// 
			this.chkIncludeType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkIncludeType.Location = new System.Drawing.Point(250, 135);
			this.chkIncludeType.Name = "chkIncludeType";
			this.chkIncludeType.Size = new System.Drawing.Size(13, 13);
			this.chkIncludeType.TabIndex = 20;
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
			this.dgCustomerTypes.Location = new System.Drawing.Point(12, 132);
			this.dgCustomerTypes.Name = "dgCustomerTypes";
			this.dgCustomerTypes.OnlyDoubleClickOnCell = true;
			this.dgCustomerTypes.OnlySelectEntireRow = false;
			this.dgCustomerTypes.OnlySelectOneRow = false;
			this.dgCustomerTypes.OnlySingleClickOnCell = false;
			this.dgCustomerTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgCustomerTypes.RightMouseSelects = false;
			this.dgCustomerTypes.SelectEntireRowOnCellClick = false;
			this.dgCustomerTypes.Size = new System.Drawing.Size(286, 111);
			this.dgCustomerTypes.TabIndex = 19;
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
			this.colCustomerType.HeaderText = "Description";
			this.colCustomerType.IsPhoneNumber = false;
			this.colCustomerType.MakeCellsUnEditable = false;
			this.colCustomerType.MappingName = "CD11_DESC";
			this.colCustomerType.MaxLength = 32767;
			this.colCustomerType.NullText = "";
			this.colCustomerType.ReadOnly = true;
			this.colCustomerType.Width = 75;
			// 
			// colIncludeType
			// 
			this.colIncludeType.CellFormatHandler = null;
			this.colIncludeType.ColumnNumber = 1;
			this.colIncludeType.MappingName = "include";
			this.colIncludeType.PaintRed = false;
			this.colIncludeType.SingleClickCheckBoxChange = true;
			this.colIncludeType.Width = 75;
			this.colIncludeType.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(this.colIncludeType_BoolValueChanged);
			// 
			// radCustType
			// 
			this.radCustType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustType.Location = new System.Drawing.Point(12, 104);
			this.radCustType.Name = "radCustType";
			this.radCustType.Size = new System.Drawing.Size(104, 24);
			this.radCustType.TabIndex = 9;
			this.radCustType.Text = "Customer Type";
			this.radCustType.CheckedChanged += new System.EventHandler(this.radCustType_CheckedChanged);
			// 
			// txtCustomerTo
			// 
			this.txtCustomerTo.AllowNegetives = false;
			this.txtCustomerTo.AllowNullValue = false;
			this.txtCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomerTo.DefaultMeridiem = "AM";
			this.txtCustomerTo.Location = new System.Drawing.Point(184, 76);
			this.txtCustomerTo.Masked = TxInterface.Mask.PhoneNumber;
			this.txtCustomerTo.MaxDecimalPlaces = 0;
			this.txtCustomerTo.MaxIntegerPlaces = 6;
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
			this.txtCustomerFrom.Location = new System.Drawing.Point(60, 76);
			this.txtCustomerFrom.Masked = TxInterface.Mask.PhoneNumber;
			this.txtCustomerFrom.MaxDecimalPlaces = 0;
			this.txtCustomerFrom.MaxIntegerPlaces = 6;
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
			this.btnSearch.Location = new System.Drawing.Point(223, 249);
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
			this.dgReportCustomers.Location = new System.Drawing.Point(12, 277);
			this.dgReportCustomers.Name = "dgReportCustomers";
			this.dgReportCustomers.OnlyDoubleClickOnCell = true;
			this.dgReportCustomers.OnlySelectEntireRow = false;
			this.dgReportCustomers.OnlySelectOneRow = false;
			this.dgReportCustomers.OnlySingleClickOnCell = false;
			this.dgReportCustomers.RequireMouseDownBeforeMouseUp = false;
			this.dgReportCustomers.RightMouseSelects = false;
			this.dgReportCustomers.SelectEntireRowOnCellClick = false;
			this.dgReportCustomers.Size = new System.Drawing.Size(286, 108);
			this.dgReportCustomers.TabIndex = 8;
			this.dgReportCustomers.TabStop = false;
			this.dgReportCustomers.VScrollPosition = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "To:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "From:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radSpecificCustomers
			// 
			this.radSpecificCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSpecificCustomers.Location = new System.Drawing.Point(12, 249);
			this.radSpecificCustomers.Name = "radSpecificCustomers";
			this.radSpecificCustomers.Size = new System.Drawing.Size(124, 24);
			this.radSpecificCustomers.TabIndex = 6;
			this.radSpecificCustomers.Text = "Specific Customers";
			this.radSpecificCustomers.Click += new System.EventHandler(this.radSpecificCustomers_Click);
			// 
			// radCustomerRange
			// 
			this.radCustomerRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustomerRange.Location = new System.Drawing.Point(12, 52);
			this.radCustomerRange.Name = "radCustomerRange";
			this.radCustomerRange.Size = new System.Drawing.Size(124, 24);
			this.radCustomerRange.TabIndex = 1;
			this.radCustomerRange.Text = "Range of Customers";
			this.radCustomerRange.CheckedChanged += new System.EventHandler(this.radCustomerRange_CheckedChanged);
			this.radCustomerRange.Click += new System.EventHandler(this.radCustomerRange_Click);
			// 
			// radAllCustomers
			// 
			this.radAllCustomers.Checked = true;
			this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllCustomers.Location = new System.Drawing.Point(12, 20);
			this.radAllCustomers.Name = "radAllCustomers";
			this.radAllCustomers.Size = new System.Drawing.Size(124, 24);
			this.radAllCustomers.TabIndex = 0;
			this.radAllCustomers.TabStop = true;
			this.radAllCustomers.Text = "All Customers";
			this.radAllCustomers.Click += new System.EventHandler(this.radAllCustomers_Click);
			// 
			// gOrderBy
			// 
			this.gOrderBy.Controls.Add(this.radPromiseDate);
			this.gOrderBy.Controls.Add(this.radCallType);
			this.gOrderBy.Controls.Add(this.radUrgency);
			this.gOrderBy.Controls.Add(this.radCallNumber);
			this.gOrderBy.Location = new System.Drawing.Point(144, 4);
			this.gOrderBy.Name = "gOrderBy";
			this.gOrderBy.Size = new System.Drawing.Size(124, 116);
			this.gOrderBy.TabIndex = 2;
			this.gOrderBy.TabStop = false;
			this.gOrderBy.Text = "Order By";
			// 
			// radPromiseDate
			// 
			this.radPromiseDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radPromiseDate.Location = new System.Drawing.Point(12, 93);
			this.radPromiseDate.Name = "radPromiseDate";
			this.radPromiseDate.Size = new System.Drawing.Size(104, 20);
			this.radPromiseDate.TabIndex = 3;
			this.radPromiseDate.Text = "Promise Date";
			// 
			// radCallType
			// 
			this.radCallType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCallType.Location = new System.Drawing.Point(12, 68);
			this.radCallType.Name = "radCallType";
			this.radCallType.Size = new System.Drawing.Size(104, 20);
			this.radCallType.TabIndex = 2;
			this.radCallType.Text = "Type";
			// 
			// radUrgency
			// 
			this.radUrgency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radUrgency.Location = new System.Drawing.Point(12, 43);
			this.radUrgency.Name = "radUrgency";
			this.radUrgency.Size = new System.Drawing.Size(104, 20);
			this.radUrgency.TabIndex = 1;
			this.radUrgency.Text = "Urgency";
			// 
			// radCallNumber
			// 
			this.radCallNumber.Checked = true;
			this.radCallNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCallNumber.Location = new System.Drawing.Point(12, 18);
			this.radCallNumber.Name = "radCallNumber";
			this.radCallNumber.Size = new System.Drawing.Size(104, 20);
			this.radCallNumber.TabIndex = 0;
			this.radCallNumber.TabStop = true;
			this.radCallNumber.Text = "Issue Number";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(294, 99);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Keywords:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtKeywords
			// 
			this.txtKeywords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtKeywords.Location = new System.Drawing.Point(357, 100);
			this.txtKeywords.MaxLength = 200;
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.Size = new System.Drawing.Size(247, 21);
			this.txtKeywords.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 81);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 23);
			this.label5.TabIndex = 9;
			this.label5.Text = "Urgency:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 25);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "Type:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbUrgency
			// 
			this.cmbUrgency.AllowDropListBoundChange = false;
			this.cmbUrgency.AutoDropDownWidthSizing = true;
			this.cmbUrgency.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUrgency.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbUrgency.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUrgency.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUrgency.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUrgency.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbUrgency.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbUrgency.ComboItemFormatHandler = null;
			this.cmbUrgency.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUrgency.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbUrgency.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUrgency.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUrgency.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbUrgency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUrgency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUrgency.DropDownWithSpace = true;
			this.cmbUrgency.EmptyDisplayMember = null;
			this.cmbUrgency.EmptyValue = false;
			this.cmbUrgency.EmptyValueMember = null;
			this.cmbUrgency.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUrgency.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbUrgency.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUrgency.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbUrgency.InactiveField = null;
			this.cmbUrgency.Location = new System.Drawing.Point(74, 81);
			this.cmbUrgency.Name = "cmbUrgency";
			this.cmbUrgency.Size = new System.Drawing.Size(196, 22);
			this.cmbUrgency.TabIndex = 10;
			// 
			// cmbCallType
			// 
			this.cmbCallType.AllowDropListBoundChange = false;
			this.cmbCallType.AutoDropDownWidthSizing = true;
			this.cmbCallType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbCallType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCallType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCallType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbCallType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbCallType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbCallType.ComboItemFormatHandler = null;
			this.cmbCallType.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbCallType.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCallType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCallType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbCallType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCallType.DropDownWithSpace = true;
			this.cmbCallType.EmptyDisplayMember = null;
			this.cmbCallType.EmptyValue = false;
			this.cmbCallType.EmptyValueMember = null;
			this.cmbCallType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbCallType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbCallType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbCallType.InactiveField = null;
			this.cmbCallType.Location = new System.Drawing.Point(74, 25);
			this.cmbCallType.Name = "cmbCallType";
			this.cmbCallType.Size = new System.Drawing.Size(196, 22);
			this.cmbCallType.TabIndex = 6;
			// 
			// gCallDate
			// 
			this.gCallDate.Controls.Add(this.dtCallDateTo);
			this.gCallDate.Controls.Add(this.dtCallDateFrom);
			this.gCallDate.Controls.Add(this.label9);
			this.gCallDate.Controls.Add(this.label8);
			this.gCallDate.Controls.Add(this.radCallDateRange);
			this.gCallDate.Controls.Add(this.radAllCallDates);
			this.gCallDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gCallDate.Location = new System.Drawing.Point(8, 246);
			this.gCallDate.Name = "gCallDate";
			this.gCallDate.Size = new System.Drawing.Size(276, 132);
			this.gCallDate.TabIndex = 14;
			this.gCallDate.TabStop = false;
			this.gCallDate.Text = "Issue Date";
			// 
			// dtCallDateTo
			// 
			this.dtCallDateTo.Location = new System.Drawing.Point(64, 104);
			this.dtCallDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtCallDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtCallDateTo.Name = "dtCallDateTo";
			this.dtCallDateTo.Size = new System.Drawing.Size(200, 21);
			this.dtCallDateTo.TabIndex = 5;
			this.dtCallDateTo.Leave += new System.EventHandler(this.dtCallDateTo_Leave);
			// 
			// dtCallDateFrom
			// 
			this.dtCallDateFrom.Location = new System.Drawing.Point(64, 72);
			this.dtCallDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtCallDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtCallDateFrom.Name = "dtCallDateFrom";
			this.dtCallDateFrom.Size = new System.Drawing.Size(200, 21);
			this.dtCallDateFrom.TabIndex = 3;
			this.dtCallDateFrom.Leave += new System.EventHandler(this.dtCallDateFrom_Leave);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(12, 104);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(52, 23);
			this.label9.TabIndex = 4;
			this.label9.Text = "To:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(12, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(52, 23);
			this.label8.TabIndex = 2;
			this.label8.Text = "From:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radCallDateRange
			// 
			this.radCallDateRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCallDateRange.Location = new System.Drawing.Point(12, 48);
			this.radCallDateRange.Name = "radCallDateRange";
			this.radCallDateRange.Size = new System.Drawing.Size(104, 24);
			this.radCallDateRange.TabIndex = 1;
			this.radCallDateRange.Text = "Date Range";
			this.radCallDateRange.Click += new System.EventHandler(this.radCallDateRange_Click);
			// 
			// radAllCallDates
			// 
			this.radAllCallDates.Checked = true;
			this.radAllCallDates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllCallDates.Location = new System.Drawing.Point(12, 20);
			this.radAllCallDates.Name = "radAllCallDates";
			this.radAllCallDates.Size = new System.Drawing.Size(68, 24);
			this.radAllCallDates.TabIndex = 0;
			this.radAllCallDates.TabStop = true;
			this.radAllCallDates.Text = "All Dates";
			this.radAllCallDates.Click += new System.EventHandler(this.radAllCallDates_Click);
			// 
			// gPromiseDate
			// 
			this.gPromiseDate.Controls.Add(this.dtPromiseDateTo);
			this.gPromiseDate.Controls.Add(this.dtPromiseDateFrom);
			this.gPromiseDate.Controls.Add(this.label10);
			this.gPromiseDate.Controls.Add(this.label11);
			this.gPromiseDate.Controls.Add(this.radPromiseDateRange);
			this.gPromiseDate.Controls.Add(this.radAllPromiseDates);
			this.gPromiseDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gPromiseDate.Location = new System.Drawing.Point(8, 388);
			this.gPromiseDate.Name = "gPromiseDate";
			this.gPromiseDate.Size = new System.Drawing.Size(276, 132);
			this.gPromiseDate.TabIndex = 15;
			this.gPromiseDate.TabStop = false;
			this.gPromiseDate.Text = "Promise Date";
			// 
			// dtPromiseDateTo
			// 
			this.dtPromiseDateTo.Location = new System.Drawing.Point(64, 96);
			this.dtPromiseDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtPromiseDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtPromiseDateTo.Name = "dtPromiseDateTo";
			this.dtPromiseDateTo.Size = new System.Drawing.Size(200, 21);
			this.dtPromiseDateTo.TabIndex = 5;
			this.dtPromiseDateTo.Leave += new System.EventHandler(this.dtPromiseDateTo_Leave);
			// 
			// dtPromiseDateFrom
			// 
			this.dtPromiseDateFrom.Location = new System.Drawing.Point(64, 64);
			this.dtPromiseDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtPromiseDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtPromiseDateFrom.Name = "dtPromiseDateFrom";
			this.dtPromiseDateFrom.Size = new System.Drawing.Size(200, 21);
			this.dtPromiseDateFrom.TabIndex = 3;
			this.dtPromiseDateFrom.Leave += new System.EventHandler(this.dtPromiseDateFrom_Leave);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 96);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(52, 23);
			this.label10.TabIndex = 4;
			this.label10.Text = "To:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 64);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(52, 23);
			this.label11.TabIndex = 2;
			this.label11.Text = "From:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radPromiseDateRange
			// 
			this.radPromiseDateRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radPromiseDateRange.Location = new System.Drawing.Point(12, 40);
			this.radPromiseDateRange.Name = "radPromiseDateRange";
			this.radPromiseDateRange.Size = new System.Drawing.Size(104, 24);
			this.radPromiseDateRange.TabIndex = 1;
			this.radPromiseDateRange.Text = "Date Range";
			this.radPromiseDateRange.Click += new System.EventHandler(this.radPromiseDateRange_Click);
			// 
			// radAllPromiseDates
			// 
			this.radAllPromiseDates.Checked = true;
			this.radAllPromiseDates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllPromiseDates.Location = new System.Drawing.Point(12, 16);
			this.radAllPromiseDates.Name = "radAllPromiseDates";
			this.radAllPromiseDates.Size = new System.Drawing.Size(68, 24);
			this.radAllPromiseDates.TabIndex = 0;
			this.radAllPromiseDates.TabStop = true;
			this.radAllPromiseDates.Text = "All Dates";
			this.radAllPromiseDates.Click += new System.EventHandler(this.radAllPromiseDates_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(10, 53);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 23);
			this.label12.TabIndex = 7;
			this.label12.Text = "Status:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCallStatus
			// 
			this.cmbCallStatus.AllowDropListBoundChange = false;
			this.cmbCallStatus.AutoDropDownWidthSizing = true;
			this.cmbCallStatus.AutoSort = false;
			this.cmbCallStatus.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallStatus.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbCallStatus.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCallStatus.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCallStatus.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbCallStatus.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbCallStatus.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbCallStatus.ComboItemFormatHandler = null;
			this.cmbCallStatus.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallStatus.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbCallStatus.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCallStatus.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCallStatus.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbCallStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCallStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCallStatus.DropDownWithSpace = true;
			this.cmbCallStatus.EmptyDisplayMember = null;
			this.cmbCallStatus.EmptyValue = false;
			this.cmbCallStatus.EmptyValueMember = null;
			this.cmbCallStatus.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCallStatus.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbCallStatus.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbCallStatus.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbCallStatus.InactiveField = null;
			this.cmbCallStatus.Items.AddRange(new object[] {
            "- All Issues -",
            "Open Issues",
            "Closed Issues"});
			this.cmbCallStatus.Location = new System.Drawing.Point(74, 53);
			this.cmbCallStatus.Name = "cmbCallStatus";
			this.cmbCallStatus.Size = new System.Drawing.Size(196, 22);
			this.cmbCallStatus.TabIndex = 8;
			// 
			// chkPrintSystemNotes
			// 
			this.chkPrintSystemNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPrintSystemNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkPrintSystemNotes.Location = new System.Drawing.Point(8, 88);
			this.chkPrintSystemNotes.Name = "chkPrintSystemNotes";
			this.chkPrintSystemNotes.Size = new System.Drawing.Size(120, 24);
			this.chkPrintSystemNotes.TabIndex = 1;
			this.chkPrintSystemNotes.Text = "Print System Notes?";
			this.chkPrintSystemNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.col1.MaskType = TxInterface.ColumnMaskTypes.Currency;
			this.col1.MaxDecimalNumbers = 2;
			this.col1.MaxLength = 32767;
			this.col1.MaxWholeNumbers = 3;
			this.col1.NullText = "";
			this.col1.Width = -1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbCallType);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cmbUrgency);
			this.groupBox1.Controls.Add(this.cmbCallStatus);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(8, 125);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(276, 116);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Issue Info";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radDriver);
			this.groupBox2.Controls.Add(this.radUser);
			this.groupBox2.Controls.Add(this.cmbUserType);
			this.groupBox2.Controls.Add(this.cmbUser);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(297, 4);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(342, 92);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Users";
			// 
			// radDriver
			// 
			this.radDriver.AutoSize = true;
			this.radDriver.Location = new System.Drawing.Point(115, 41);
			this.radDriver.Name = "radDriver";
			this.radDriver.Size = new System.Drawing.Size(54, 17);
			this.radDriver.TabIndex = 2;
			this.radDriver.Text = "Driver";
			this.radDriver.UseVisualStyleBackColor = true;
			this.radDriver.CheckedChanged += new System.EventHandler(this.radDriver_CheckedChanged);
			// 
			// radUser
			// 
			this.radUser.AutoSize = true;
			this.radUser.Location = new System.Drawing.Point(62, 41);
			this.radUser.Name = "radUser";
			this.radUser.Size = new System.Drawing.Size(47, 17);
			this.radUser.TabIndex = 1;
			this.radUser.Text = "User";
			this.radUser.UseVisualStyleBackColor = true;
			this.radUser.CheckedChanged += new System.EventHandler(this.radUser_CheckedChanged);
			// 
			// cmbUserType
			// 
			this.cmbUserType.AllowDropListBoundChange = false;
			this.cmbUserType.AutoDropDownWidthSizing = true;
			this.cmbUserType.AutoSort = false;
			this.cmbUserType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUserType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbUserType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUserType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUserType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUserType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbUserType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbUserType.ComboItemFormatHandler = null;
			this.cmbUserType.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUserType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbUserType.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUserType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUserType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbUserType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUserType.DropDownWithSpace = true;
			this.cmbUserType.EmptyDisplayMember = null;
			this.cmbUserType.EmptyValue = false;
			this.cmbUserType.EmptyValueMember = null;
			this.cmbUserType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUserType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbUserType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUserType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbUserType.InactiveField = null;
			this.cmbUserType.Items.AddRange(new object[] {
            "- All Users -",
            "Received By",
            "Modified By",
            "Closed By",
            "Assigned To"});
			this.cmbUserType.Location = new System.Drawing.Point(60, 15);
			this.cmbUserType.Name = "cmbUserType";
			this.cmbUserType.Size = new System.Drawing.Size(108, 22);
			this.cmbUserType.TabIndex = 0;
			this.cmbUserType.SelectedIndexChanged += new System.EventHandler(this.cmbUserType_SelectedIndexChanged);
			// 
			// cmbUser
			// 
			this.cmbUser.AllowDropListBoundChange = false;
			this.cmbUser.AutoDropDownWidthSizing = true;
			this.cmbUser.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbUser.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUser.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUser.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUser.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbUser.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbUser.ComboItemFormatHandler = null;
			this.cmbUser.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbUser.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUser.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUser.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUser.DropDownWithSpace = true;
			this.cmbUser.EmptyDisplayMember = null;
			this.cmbUser.EmptyValue = false;
			this.cmbUser.EmptyValueMember = null;
			this.cmbUser.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbUser.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbUser.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbUser.InactiveField = null;
			this.cmbUser.Location = new System.Drawing.Point(60, 63);
			this.cmbUser.Name = "cmbUser";
			this.cmbUser.Size = new System.Drawing.Size(204, 22);
			this.cmbUser.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 15);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "User:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ucServiceCallListing
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gCustomers);
			this.Controls.Add(this.chkPrintSystemNotes);
			this.Controls.Add(this.gPromiseDate);
			this.Controls.Add(this.gCallDate);
			this.Controls.Add(this.txtKeywords);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.gOrderBy);
			this.Controls.Add(this.gReportType);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucServiceCallListing";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucServiceCallListing_Load);
			this.gReportType.ResumeLayout(false);
			this.gCustomers.ResumeLayout(false);
			this.gCustomers.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomerTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgReportCustomers)).EndInit();
			this.gOrderBy.ResumeLayout(false);
			this.gCallDate.ResumeLayout(false);
			this.gPromiseDate.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region FORM - EVENTHANDLERS

		/// <summary>
		/// The type grid is filled here, not in _Initialize, and stays disabled until the Customer
		/// Type radio is checked.
		/// </summary>
		private void ucServiceCallListing_Load(object sender, System.EventArgs e)
		{
			InitializeCustomerTypeGrid();
			dgCustomerTypes.Enabled = false;
			chkIncludeType.Enabled = false;
		}
		
		private void txtCustomerFrom_Leave(object sender, EventArgs e)
		{
			// From resets to "0" when it is empty or greater than To. For example, From 500 with
			// To 100 becomes 0. Convert.ToInt32 throws on text that is not a number.
			if(txtCustomerFrom.Text.Trim().Length == 0 || 
				Convert.ToInt32(txtCustomerFrom.Text) > Convert.ToInt32(txtCustomerTo.Text))
			{
				txtCustomerFrom.Text = "0";
			}
		}

		private void txtCustomerTo_Leave(object sender, EventArgs e)
		{
			// An empty To first becomes "0" and is then compared with From. With From at 10, To
			// becomes 0, which is less than 10, so To ends at 999999.
			if(txtCustomerTo.Text.Trim().Length == 0)
			{
				txtCustomerTo.Text = "0";
			}

			if(Convert.ToInt32(txtCustomerTo.Text) < Convert.ToInt32(txtCustomerFrom.Text))
			{
				txtCustomerTo.Text = "999999";
			}
		}

		private void radCallDateRange_Click(object sender, System.EventArgs e)
		{
			dtCallDateFrom.Enabled = true;
			dtCallDateTo.Enabled = true;
		}

		private void radAllCallDates_Click(object sender, System.EventArgs e)
		{
			dtCallDateFrom.Enabled = false;
			dtCallDateTo.Enabled = false;
		}

		private void radPromiseDateRange_Click(object sender, System.EventArgs e)
		{
			dtPromiseDateFrom.Enabled = true;
			dtPromiseDateTo.Enabled = true;
		}

		private void radAllPromiseDates_Click(object sender, System.EventArgs e)
		{
			dtPromiseDateFrom.Enabled = false;
			dtPromiseDateTo.Enabled = false;
		}

		/// <summary>
		/// Hides the specific-customer grid and disables the range boxes and Search.
		/// </summary>
		private void radAllCustomers_Click(object sender, System.EventArgs e)
		{
			txtCustomerFrom.Enabled = false;
			txtCustomerTo.Enabled = false;
			dgReportCustomers.Enabled = false;
			dgReportCustomers.Visible = false;
			btnSearch.Enabled = false;
		}

		private void radCustomerRange_Click(object sender, System.EventArgs e)
		{
			dgReportCustomers.Enabled = false;
			dgReportCustomers.Visible = false;
			txtCustomerFrom.Enabled = true;
			txtCustomerTo.Enabled = true;
			btnSearch.Enabled = false;
		}

		/// <summary>
		/// Only this option shows the grid and enables Search.
		/// </summary>
		private void radSpecificCustomers_Click(object sender, System.EventArgs e)
		{
			dgReportCustomers.Enabled = true;
			dgReportCustomers.Visible = true;
			txtCustomerFrom.Enabled = false;
			txtCustomerTo.Enabled = false;
			btnSearch.Enabled = true;
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Clears any earlier search text before the dialog is requested.
			frmSearchDlg.SearchString = "";
			Search();
		}

		/// <summary>
		/// These two handlers run on both checking and unchecking and never read Checked.
		/// </summary>
		private void radSummary_CheckedChanged(object sender, System.EventArgs e)
		{
			chkPrintSystemNotes.Enabled = false;
		}

		private void radDetail_CheckedChanged(object sender, System.EventArgs e)
		{
			chkPrintSystemNotes.Enabled = true;
		}

		private void dtCallDateFrom_Leave(object sender, System.EventArgs e)
		{
			// Only the date parts are compared, so times on the pickers are ignored. With From on
			// the 10th and To on the 5th, From is moved back to the 5th.
			DateTime dbFromDate = dtCallDateFrom.Value;
			DateTime dbToDate = dtCallDateTo.Value;
			if(dbFromDate.Date > dbToDate.Date)
			{
				TxMessageDialog.Show("Invalid issue from date", "Invalid Date",MessageBoxButtons.OK,MessageBoxIcon.Error);
				dtCallDateFrom.Value = dbToDate;
				dtCallDateFrom.Refresh();
			}
		}

		private void dtCallDateTo_Leave(object sender, System.EventArgs e)
		{
			// Mirror of the From check: a To earlier than From is moved up to the From date.
			DateTime dbFromDate = dtCallDateFrom.Value;
			DateTime dbToDate = dtCallDateTo.Value;
			if(dbToDate.Date < dbFromDate.Date)	
			{
				TxMessageDialog.Show("Invalid issue to date", "Invalid Date",MessageBoxButtons.OK,MessageBoxIcon.Error);
				dtCallDateTo.Value = dbFromDate;
				dtCallDateTo.Refresh();
			}
		}

		/// <summary>
		/// Same rule as the issue dates, applied to the promise date pair.
		/// </summary>
		private void dtPromiseDateFrom_Leave(object sender, System.EventArgs e)
		{
			DateTime dbFromDate = dtPromiseDateFrom.Value;
			DateTime dbToDate = dtPromiseDateTo.Value;
			if(dbFromDate.Date > dbToDate.Date)
			{
				TxMessageDialog.Show("Invalid promise from date", "Invalid Date",MessageBoxButtons.OK,MessageBoxIcon.Error);
				dtPromiseDateFrom.Value = dbToDate;
				dtPromiseDateFrom.Refresh();
			}
		}

		private void dtPromiseDateTo_Leave(object sender, System.EventArgs e)
		{
			DateTime dbFromDate = dtPromiseDateFrom.Value;
			DateTime dbToDate = dtPromiseDateTo.Value;
			if(dbToDate.Date < dbFromDate.Date)
			{
				TxMessageDialog.Show("Invalid promise to date", "Invalid Date",MessageBoxButtons.OK,MessageBoxIcon.Error);
				dtPromiseDateTo.Value = dbFromDate;
				dtPromiseDateTo.Refresh();
			}
		}

		private void TextBox_Leave(object sender,System.EventArgs e)
		{
			// Leaving the number editor fills in the name for the current row.
			checkBox();
		}

		private void TextBox_Enter(object sender,System.EventArgs e)
		{
			// A row whose number is still DBNull, such as the blank new row, has its name cell
			// cleared on entry.
			if(dgReportCustomers[dgReportCustomers.CurrentRowIndex,0] == DBNull.Value)
			{
				dgReportCustomers[dgReportCustomers.CurrentRowIndex,1] = "";
			}
		}
		#endregion

		private void Search()
		{
			// Sets the static search dialog to return customers only and to start without running
			// a search, then requests it through a command message.
			JalreRa.SearchDialog.frmSearchDlg.ReturnType = SearchDialog.SearchResult.ReturnTypes.Customer;
			SearchDialog.frmSearchDlg.DisplayCustomer = true;
			SearchDialog.frmSearchDlg.DisplayService = false;
			SearchDialog.frmSearchDlg.DisplaySite = false;
			SearchDialog.frmSearchDlg.DoSearch = false;
			MelveZo.WMessage.SendCommandMessage(this.Parent.Parent.Handle.ToInt32(),MelveZo.WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_ITEMLIST);
			// A null result leaves the grid unchanged.
			JalreRa.SearchDialog.SearchResult sResult = JalreRa.SearchDialog.frmSearchDlg.SearchResult;
			if(sResult != null)
			{
				// The found customer is inserted at position 0 of the grid's table, so it appears
				// above earlier entries.
				DataTable dtCustomertable =  ((DataView)dgReportCustomers.DataSource).Table;
				DataRow dtr = dtCustomertable.NewRow();
				dtr["cm03_cust"] = sResult.CustomerID;
				dtr["cm03_name"] = sResult.Customer.Name;
				((DataView)dgReportCustomers.DataSource).Table.Rows.InsertAt(dtr,0);
			}		
		}
        
		/// <summary>
		/// Clears the current row's name, then looks the typed number up in cm03. A number with no
		/// match leaves the name blank.
		/// </summary>
		private void checkBox()
		{
			int nRow = dgReportCustomers.CurrentCell.RowNumber;
			dgReportCustomers[nRow,1] = "";
			if(!col1.TextBox.Text.Equals("") && !col1.TextBox.Text.Equals("(null)"))
			{
				// The text passes through Convert.ToInt32 before it enters the query, so "00042"
				// becomes 42 and non-numeric text throws before any query runs.
				DataView dvCmCust = _m_dbCompany.GetDataView("select * " +
					"from cm03 where cm03_cust = " + 
					Convert.ToInt32(col1.TextBox.Text).ToString(), "cm03");
				if(dvCmCust.Count > 0)
				{
					dgReportCustomers[nRow,1] = dvCmCust[0]["cm03_name"].ToString();
				}
			}
		}
		/// <summary>
		/// getkey
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected  override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Runs the lookup before the base class moves the cell, so CurrentCell still points at
			// the row being left when the name is written.
			if(col1.TextBox.ContainsFocus == true)
			{
				switch(keyData)
				{
					case Keys.Tab:
					case Keys.Return:
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:	
                        checkBox();
						break;
					default:
                        break;
				}
			}

			// The keys always go on to the base class, so navigation behaves as normal after the
			// lookup.
			return(base.ProcessCmdKey(ref msg,keyData));
		}

		private void radCustType_CheckedChanged(object sender, System.EventArgs e)
		{
			// The type grid and select-all box follow this radio, so unchecking it disables them
			// again.
			dgCustomerTypes.Enabled = radCustType.Checked;
			chkIncludeType.Enabled = radCustType.Checked;
			btnSearch.Enabled = false;
		}
		
		private void radCustomerRange_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// initializes customer type grid
		/// </summary>
		private void InitializeCustomerTypeGrid()
		{
			// INCLUDE starts false for every type. Active types come first, then the rest, each
			// ordered by code.
			string CDTypeString =	 "SELECT CD11_CODE, CD11_DESC, CAST(0 as bit) AS INCLUDE, CD11_ACTIVE FROM CD11 " +
										"ORDER BY CD11_ACTIVE DESC, CD11_CODE" ;
			_m_dbCompany.GetTableIntoDataSet(ref dsCustType, "CD11", CDTypeString);
			dsCustType.Tables["CD11"].DefaultView.AllowNew = false;		
			dsCustType.Tables["CD11"].DefaultView.AllowDelete = false;
			dgCustomerTypes.DataSource = dsCustType.Tables["CD11"].DefaultView;
			dgCustomerTypes.Visible = true;
			// Gives the description column 85% of the grid width and the include column 5%.
			dgCustomerTypes.PercentageSizeColumns(new int[]{85,5});
			tscCustomerType.MappingName = "CD11";
			colIncludeType.AllowNull = false;

			colIncludeType.BoolValueChanged += new BoolValueChangedEventHandler(this.colIncludeType_BoolValueChanged);
			// Both columns share ColourRow, so a whole row of an inactive type is drawn red.
			colCustomerType.CellFormatHandler += new CellFormatEventHandler(ColourRow);
			colIncludeType.CellFormatHandler += new CellFormatEventHandler(ColourRow);

		}

		private void ColourRow(object sender,CellFormatEventArgs e)
		{
			// e.Row indexes the DefaultView, which is the view the grid shows. CD11_ACTIVE must
			// hold a non-null bit for the cast to succeed.
			if( (bool)(dsCustType.Tables["CD11"].DefaultView[e.Row]["CD11_ACTIVE"]) == false)
			{
				e.ForeBrush = System.Drawing.Brushes.Red;
			}
		}

		private void chkIncludeType_CheckedChanged(object sender, System.EventArgs e)
		{
			if(bCheckTypeFlag)
			{
				// Copies the header box's state into INCLUDE on every type row.
				foreach(DataRow dr in dsCustType.Tables["CD11"].Rows)
				{
					dr["INCLUDE"] = chkIncludeType.Checked;
				}
			}
		}

		private void colIncludeType_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
		{
			try
			{
				// Rows at or past the table's row count are ignored.
				if(e.Row < dsCustType.Tables["CD11"].Rows.Count)
				{
					// Unchecking a row clears the header box without touching other rows. For
					// example, with every row checked, unchecking row 3 sets the flag false,
					// unchecks the header so its handler skips the rows, then sets the flag true
					// again. Checking a row never re-checks the header.
					if(!e.BoolValue)
					{
						bCheckTypeFlag = false;
						chkIncludeType.Checked = false;
						bCheckTypeFlag = true;
					}
				}
			}
			catch(Exception ex)
			{
				TxMessageDialog.Show(ex.Message);
			}
		}

		private void cmbUserType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A fresh copy each time keeps the "Unassigned" row added below out of _vUser, so it
			// cannot pile up over repeated selections.
			DataView _vuser = _vUser.Table.Copy().DefaultView;
			if(cmbUserType.SelectedIndex == 0)
			{
				radDriver.Visible = false;
				radUser.Visible = false;
				cmbUser.Visible = false;
			}
			else if(cmbUserType.SelectedIndex == 4)//Unassigned
			{
				// Index 4 adds an "Unassigned" choice with code "**". The sort below, not the
				// InsertAt position, decides where it shows: after the placeholder, among the
				// active users by name.
				DataRow dr = _vuser.Table.NewRow();
				dr["USER_NAME"] = "Unassigned";
				dr["USER_CODE"] = "**";
				dr["ACTIVE"] = "TRUE";
				dr["firstRow"] = 0;
				_vuser.Table.Rows.InsertAt(dr,1);
				_vuser.Sort = "firstRow desc, active desc, user_name asc";
				cmbUser.DataSource = _vuser;
				radDriver.Visible = false;
				radUser.Visible = false;
				cmbUser.Visible = true;		
			}
			else if(cmbUserType.SelectedIndex == 1)
			{
				// Index 1 offers a User/Driver choice and starts on User.
				radDriver.Visible = true;
				radUser.Visible = true;
				cmbUser.Visible = true;
				radUser.Checked = true;
				// Called directly because the handler does not fire when radUser is already
				// checked, and the list must still be rebuilt from _vUser.
				radUser_CheckedChanged(null, null);
			}
			else 
			{
				// Indices 2 and 3 bind _vUser itself, without the extra row.
				cmbUser.DataSource = _vUser;
				radDriver.Visible = false;
				radUser.Visible = false;
				cmbUser.Visible = true;
			}
			// Every list sorts its firstRow-1 placeholder first, so index 0 selects "- Please
			// Select -".
			cmbUser.SelectedIndex = 0; 
		}

		private void radUser_CheckedChanged(object sender, EventArgs e)
		{
			if(radUser.Checked)
			{
				// Binds a copy so this combo does not share _vUser's view or sort.
				DataView dv = _vUser.Table.Copy().DefaultView;
				dv.Sort = "firstRow desc, active desc, user_name asc";
				cmbUser.DataSource = dv;
			}
		}

		private void radDriver_CheckedChanged(object sender, EventArgs e)
		{
			if(radDriver.Checked)
			{
				// Driver numbers are cast to varchar so their codes are strings like user codes.
				// The comma appears only when both name parts are present: last name "A" with an
				// empty first name gives "A". The query itself does the sorting.
				DataView dv = _m_dbCompany.GetDataView(@"
                    select '' as user_code, '- Please Select -' as user_name, 1 as active, 1 as firstRow
                    union all
                    select cast(rm04_numb as varchar(20)) as user_code, 
	                    isnull(rm04_lnam,'') + case when isnull(rm04_fnam,'') <> '' and isnull(rm04_lnam,'') <> '' then ', ' else '' end + isnull(rm04_fnam,'') as user_name,
	                    rm04_active as active, 0 as firstRow
                    from rm04
                    order by firstrow desc, active desc, user_name asc", "rm04");
				// Unchecking Driver does nothing here, because checking User rebinds the user list
				// through radUser_CheckedChanged.
				cmbUser.DataSource = dv;
			}
		}
		#endregion
	}
}
