/*
 * A WinForms user control that collects the filter choices for a customers-by-street report. The
 * inputs are a service-status radio group, customer type and business code drop-downs, and two
 * tick-box grids listing service types and stop reasons. The constructor builds the designer
 * controls, stretches the control over the host panel, and then calls _Initialize, which loads the
 * lookup tables and sets up both grids. The radio handlers switch which inputs are shown or
 * enabled, and the two small header check boxes tick or untick every row of their grid. The chosen
 * values are left in the public fields and in the used columns added to dtService and dtStop.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Transactions;
using TxInterface;
using MelveZo;
using TxReport;
using TxObjects;
using JalreRa;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.CustomersByStreet
{
	public class ucCustomersByStreet : ucBase
	{
		private System.Windows.Forms.GroupBox gServiceStatus;
		public System.Windows.Forms.RadioButton radAllServices;
		public System.Windows.Forms.RadioButton radActiveOnly;
		public System.Windows.Forms.RadioButton radStoppedOnly;
		private System.Windows.Forms.Label label1;
		public TxInterface.ComboBox cmbBusinessCode;
		public TxInterface.TxDataGrid dgServiceTypes;
		public TxInterface.TxDataGrid dgStopReasons;
		public System.Windows.Forms.CheckBox chkPrintCityState;
		public System.Windows.Forms.CheckBox chkIncludeSuspended;
		private System.Windows.Forms.Label label2;
		public TxInterface.ComboBox cmbCustomerType;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.RadioButton radWithinLast;
		public System.Data.DataTable dtService;
		public System.Data.DataTable dtStop;
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.CheckBox checkBox2;
		public System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label4;
		public TxInterface.TxMaskedTextBox txtServicesStarted;
		private System.ComponentModel.IContainer components = null;

        public ucCustomersByStreet(Panel parent)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //Stops control from attempting destruction
            components = null;

            //Sets position
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // Must run after InitializeComponent, because it binds and configures the controls
            // that call creates.
            _Initialize();
        }

		private void _Initialize()
		{
			//GLOBAL
			DataTable dtTab = TxGlobalDataView.GetDataView("CD11","","cd11_desc").Table;
			// A row with an empty code is inserted at index 0 to stand for "all" customer types.
			// It goes into the table behind the view that TxGlobalDataView returns, and no copy is
			// made here. It is marked active so the combo does not treat it as inactive.
			DataRow drTemp = dtTab.NewRow();
			drTemp["CD11_DESC"] = "- All Customer Types -";
			drTemp["CD11_CODE"] = "";
			drTemp["CD11_ACTIVE"] = true;
			dtTab.Rows.InsertAt(drTemp, 0);
			// InactiveField names the flag column that the combo reads to tell active codes from
			// inactive ones.
			cmbCustomerType.DataSource = dtTab.DefaultView;
			cmbCustomerType.DisplayMember="CD11_DESC";
			cmbCustomerType.ValueMember="CD11_CODE";
			cmbCustomerType.InactiveField="CD11_ACTIVE";

			//GLOBAL
			DataTable dtTab1 = TxGlobalDataView.GetDataView("CD01","","cd01_desc").Table;
			// Same pattern as above: an empty-code "all" row is put at the top of the business
			// code list.
			DataRow drTemp1 = dtTab1.NewRow();
			drTemp1["CD01_DESC"] = "- All Business Codes -";
			drTemp1["CD01_CODE"] = "";
			drTemp1["CD01_ACTIVE"] = true;
			dtTab1.Rows.InsertAt(drTemp1, 0);
			cmbBusinessCode.DataSource = dtTab1.DefaultView;
			cmbBusinessCode.DisplayMember="CD01_DESC";
			cmbBusinessCode.ValueMember="CD01_CODE";
			cmbBusinessCode.InactiveField="CD01_ACTIVE";

			_InitServiceTypeDG();
			_InitStopReasonDG();

			// These settings match the designer default, where All Services is checked, so the
			// date picker and the day count start disabled.
			dateTimePicker1.Enabled=false;
			txtServicesStarted.Enabled=false;
			chkPrintCityState.Checked = true;
		}

		private void _InitStopReasonDG()
		{
			dgStopReasons.TableStyles.Clear();
			dgStopReasons.CaptionVisible=false;

			// BoolColumn Style
			BoolColumn colBool = new BoolColumn();
			colBool.MappingName = "cd03_used";
			colBool.NullValue = System.DBNull.Value;
			colBool.FalseValue = false;
			colBool.TrueValue = true;
			colBool.AllowNull = false;
			// Widths are fractions of the grid width. With the designer's 586 pixels, this column
			// is (int)52.74 = 52 and the text column is (int)515.68 = 515.
			colBool.Width  = (int)(dgStopReasons.Width*.09);
			colBool.HeaderText="";
			colBool.Alignment  = System.Windows.Forms.HorizontalAlignment.Left;
			colBool.SingleClickCheckBoxChange=true;
			colBool.CellFormatHandler += new CellFormatEventHandler(ColourStopReasons);

			// TextBoxColumn Style
			TextBoxColumn col1 = new TextBoxColumn();
			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = "cd03_desc";
			// Sized from dgServiceTypes.Width, which the designer sets to the same 586 pixels as
			// dgStopReasons.
			col1.Width = (int)(dgServiceTypes.Width*.88);
			col1.HeaderText = "Stop Service Reason";
			col1.MakeCellsUnEditable=true;
			col1.CellFormatHandler += new CellFormatEventHandler(ColourStopReasons);

			TableStylesCollection tableStyles = new TableStylesCollection();
			tableStyles.GridColumnStyles.Add(colBool);
			tableStyles.GridColumnStyles.Add(col1);
			tableStyles.MappingName = "cd03";
			tableStyles.RowHeadersVisible = false;
			tableStyles.SelectionBackColor=System.Drawing.Color.FromArgb(245, 247, 179);
			tableStyles.SelectionForeColor = System.Drawing.Color.Black;
			tableStyles.AllowSorting=true;

			dgStopReasons.TableStyles.Add(tableStyles);

			// Sorting on the active flag descending lists active reasons (true) before inactive
			// ones.
			dtStop = TxGlobalDataView.GetDataView("CD03", "", "cd03_active desc").Table;
			// A boolean column is added to the lookup table to hold each row's selection. The
			// tick-box column above is mapped to it.
			dtStop.Columns.Add(new DataColumn("cd03_used",Type.GetType("System.Boolean")));
			// Stops the grid from offering a blank row for appending.
			dtStop.DefaultView.AllowNew=false;

			dgStopReasons.DataSource = dtStop.DefaultView;

			foreach (DataRow dtRow in dtStop.Rows)
			{
				// Every stop reason starts selected, so the default covers all reasons.
				dtRow["CD03_USED"]=true;
			}
			// The stop reason grid and its select-all box are shown only while Stopped Services
			// Only is chosen.
			dgStopReasons.Visible=false;
			checkBox2.Visible=false;
		}

		private void _InitServiceTypeDG()
		{
			dgServiceTypes.TableStyles.Clear();
			dgServiceTypes.CaptionVisible=false;

			// BoolColumn Style
			BoolColumn colBool = new BoolColumn();
			colBool.MappingName = "cd05_used";
			colBool.NullValue = System.DBNull.Value;
			colBool.FalseValue = false;
			colBool.TrueValue = true;
			colBool.AllowNull = false;
			colBool.Width  = (int)(dgServiceTypes.Width*.09);
			colBool.HeaderText="";
			colBool.Alignment  = System.Windows.Forms.HorizontalAlignment.Left;
			colBool.SingleClickCheckBoxChange=true;
			colBool.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

			// TextBoxColumn Style
			TextBoxColumn col1 = new TextBoxColumn();
			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = "cd05_desc";
			col1.Width = (int)(dgServiceTypes.Width*.88);
			col1.HeaderText = "Service Type";
			col1.MakeCellsUnEditable=true;
			col1.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

			TableStylesCollection tableStyles = new TableStylesCollection();
			tableStyles.GridColumnStyles.Add(colBool);
			tableStyles.GridColumnStyles.Add(col1);
			tableStyles.MappingName = "cd05";
			tableStyles.RowHeadersVisible = false;
			tableStyles.SelectionBackColor=System.Drawing.Color.FromArgb(245, 247, 179);
			tableStyles.SelectionForeColor = System.Drawing.Color.Black;
			tableStyles.AllowSorting=true;

			dgServiceTypes.TableStyles.Add(tableStyles);

			// Active service types come first, then they are ordered by code within each group.
			dtService = TxGlobalDataView.GetDataView("CD05", "", "cd05_active desc, cd05_code").Table;
			dtService.Columns.Add(new DataColumn("cd05_used",Type.GetType("System.Boolean")));
			dtService.DefaultView.AllowNew=false;

			foreach (DataRow dtRow in dtService.Rows)
			{
				dtRow["CD05_USED"]=true;
			}
			dgServiceTypes.DataSource = dtService.DefaultView;
		}

		protected void ColourServiceType(object sender, TxInterface.CellFormatEventArgs e)
		{
			// Called for each cell as it is drawn. The current row gets the same pale yellow used
			// for selection, and other rows get white. e.Row indexes the view the grid is bound
			// to, so it follows that view's sort order.
			if (e.Row == dgServiceTypes.CurrentRowIndex)
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(245, 247, 179));
			else
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);

			 // cd05_active is cast directly to bool, so it must hold a value in every row.
			 // Inactive service types are drawn in red.
			 if (!(bool)dtService.DefaultView[e.Row]["cd05_active"])
				e.ForeBrush = System.Drawing.Brushes.Red;
		}

		protected void ColourStopReasons(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row == dgStopReasons.CurrentRowIndex)
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(245, 247, 179));
			else
				e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);

			 // Same rule for stop reasons: cd03_active must be non-null, and inactive reasons are
			 // drawn in red.
			 if (!(bool)dtStop.DefaultView[e.Row]["cd03_active"])
				e.ForeBrush = System.Drawing.Brushes.Red;
		}

		/// <summary>
		/// Clean up any resources being used.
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
			this.gServiceStatus = new System.Windows.Forms.GroupBox();
			this.txtServicesStarted = new TxInterface.TxMaskedTextBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.radWithinLast = new System.Windows.Forms.RadioButton();
			this.radStoppedOnly = new System.Windows.Forms.RadioButton();
			this.radActiveOnly = new System.Windows.Forms.RadioButton();
			this.radAllServices = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbBusinessCode = new TxInterface.ComboBox();
			this.chkPrintCityState = new System.Windows.Forms.CheckBox();
			this.dgServiceTypes = new TxInterface.TxDataGrid();
			this.dgStopReasons = new TxInterface.TxDataGrid();
			this.chkIncludeSuspended = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbCustomerType = new TxInterface.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.gServiceStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgStopReasons)).BeginInit();
			this.SuspendLayout();
			// 
			// gServiceStatus
			// 
			this.gServiceStatus.Controls.Add(this.txtServicesStarted);
			this.gServiceStatus.Controls.Add(this.dateTimePicker1);
			this.gServiceStatus.Controls.Add(this.label4);
			this.gServiceStatus.Controls.Add(this.label3);
			this.gServiceStatus.Controls.Add(this.radWithinLast);
			this.gServiceStatus.Controls.Add(this.radStoppedOnly);
			this.gServiceStatus.Controls.Add(this.radActiveOnly);
			this.gServiceStatus.Controls.Add(this.radAllServices);
			this.gServiceStatus.Location = new System.Drawing.Point(4, 4);
			this.gServiceStatus.Name = "gServiceStatus";
			this.gServiceStatus.Size = new System.Drawing.Size(272, 152);
			this.gServiceStatus.TabIndex = 0;
			this.gServiceStatus.TabStop = false;
			this.gServiceStatus.Text = "Service Status";
			// 
			// txtServicesStarted
			// 
			this.txtServicesStarted.AllowNegetives = false;
			this.txtServicesStarted.AllowNullValue = false;
			this.txtServicesStarted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServicesStarted.DefaultMeridiem = "AM";
			this.txtServicesStarted.Location = new System.Drawing.Point(28, 120);
			this.txtServicesStarted.Masked = TxInterface.Mask.Integer;
			this.txtServicesStarted.MaxDecimalPlaces = 0;
			this.txtServicesStarted.MaxIntegerPlaces = 4;
			this.txtServicesStarted.Name = "txtServicesStarted";
			this.txtServicesStarted.Size = new System.Drawing.Size(56, 21);
			this.txtServicesStarted.TabIndex = 13;
			this.txtServicesStarted.UnMaskedText = null;
			this.txtServicesStarted.UseErrorNotification = true;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(60, 76);
			this.dateTimePicker1.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dateTimePicker1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(200, 21);
			this.dateTimePicker1.TabIndex = 11;
			// 
			// label4
			// 
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.Location = new System.Drawing.Point(28, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 12);
			this.label4.TabIndex = 12;
			this.label4.Text = "As of";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(92, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Days";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radWithinLast
			// 
			this.radWithinLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radWithinLast.Location = new System.Drawing.Point(12, 96);
			this.radWithinLast.Name = "radWithinLast";
			this.radWithinLast.Size = new System.Drawing.Size(156, 24);
			this.radWithinLast.TabIndex = 3;
			this.radWithinLast.Text = "Started Within the Last";
			this.radWithinLast.CheckedChanged += new System.EventHandler(this.radWithinLast_CheckedChanged);
			// 
			// radStoppedOnly
			// 
			this.radStoppedOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radStoppedOnly.Location = new System.Drawing.Point(12, 52);
			this.radStoppedOnly.Name = "radStoppedOnly";
			this.radStoppedOnly.Size = new System.Drawing.Size(156, 24);
			this.radStoppedOnly.TabIndex = 2;
			this.radStoppedOnly.Text = "Stopped Services Only";
			this.radStoppedOnly.CheckedChanged += new System.EventHandler(this.radStoppedOnly_CheckedChanged);
			// 
			// radActiveOnly
			// 
			this.radActiveOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radActiveOnly.Location = new System.Drawing.Point(12, 32);
			this.radActiveOnly.Name = "radActiveOnly";
			this.radActiveOnly.Size = new System.Drawing.Size(156, 24);
			this.radActiveOnly.TabIndex = 1;
			this.radActiveOnly.Text = "Active Services Only";
			this.radActiveOnly.CheckedChanged += new System.EventHandler(this.radActiveOnly_CheckedChanged);
			// 
			// radAllServices
			// 
			this.radAllServices.Checked = true;
			this.radAllServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllServices.Location = new System.Drawing.Point(12, 12);
			this.radAllServices.Name = "radAllServices";
			this.radAllServices.Size = new System.Drawing.Size(156, 24);
			this.radAllServices.TabIndex = 0;
			this.radAllServices.TabStop = true;
			this.radAllServices.Text = "All Services";
			this.radAllServices.CheckedChanged += new System.EventHandler(this.radAllServices_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(282, 102);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(92, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Business Code:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbBusinessCode
			// 
			this.cmbBusinessCode.AllowDropListBoundChange = false;
			this.cmbBusinessCode.AutoDropDownWidthSizing = true;
			this.cmbBusinessCode.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBusinessCode.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbBusinessCode.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBusinessCode.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBusinessCode.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
			this.cmbBusinessCode.ComboBoxSelection = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(247)), ((byte)(179)));
			this.cmbBusinessCode.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbBusinessCode.ComboItemFormatHandler = null;
			this.cmbBusinessCode.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBusinessCode.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbBusinessCode.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBusinessCode.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBusinessCode.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbBusinessCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbBusinessCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBusinessCode.DropDownWithSpace = true;
			this.cmbBusinessCode.EmptyDisplayMember = "All Business Codes";
			this.cmbBusinessCode.EmptyValue = true;
			this.cmbBusinessCode.EmptyValueMember = "";
			this.cmbBusinessCode.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBusinessCode.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbBusinessCode.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
			this.cmbBusinessCode.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((byte)(162)), ((byte)(198)), ((byte)(172)));
			this.cmbBusinessCode.InactiveField = null;
			this.cmbBusinessCode.Location = new System.Drawing.Point(374, 102);
			this.cmbBusinessCode.Name = "cmbBusinessCode";
			this.cmbBusinessCode.Size = new System.Drawing.Size(220, 22);
			this.cmbBusinessCode.TabIndex = 2;
			// 
			// chkPrintCityState
			// 
			this.chkPrintCityState.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkPrintCityState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkPrintCityState.Location = new System.Drawing.Point(272, 128);
			this.chkPrintCityState.Name = "chkPrintCityState";
			this.chkPrintCityState.Size = new System.Drawing.Size(120, 24);
			this.chkPrintCityState.TabIndex = 3;
			this.chkPrintCityState.Text = "Print City && State";
			this.chkPrintCityState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dgServiceTypes
			// 
			this.dgServiceTypes.AllowColumnMoving = false;
			this.dgServiceTypes.AllowColumnResizing = false;
			this.dgServiceTypes.AllowMouseWheelScroll = true;
			this.dgServiceTypes.AllowRowDelete = false;
			this.dgServiceTypes.AllowRowMoving = false;
			this.dgServiceTypes.AllowRowResizing = false;
			this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(248)), ((byte)(248)), ((byte)(243)));
			this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgServiceTypes.CannotMoveRowsBefore = -1;
			this.dgServiceTypes.CaptionVisible = false;
			this.dgServiceTypes.CatchCmdKeys = false;
			this.dgServiceTypes.DataMember = "";
			this.dgServiceTypes.FlatMode = true;
			this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgServiceTypes.HScrollPosition = 0;
			this.dgServiceTypes.IgnoreMiddleClick = false;
			this.dgServiceTypes.IntelligentContextMenu = null;
			this.dgServiceTypes.KeyboardComboBox = false;
			this.dgServiceTypes.Location = new System.Drawing.Point(8, 164);
			this.dgServiceTypes.Name = "dgServiceTypes";
			this.dgServiceTypes.OnlyDoubleClickOnCell = true;
			this.dgServiceTypes.OnlySelectEntireRow = false;
			this.dgServiceTypes.OnlySelectOneRow = false;
			this.dgServiceTypes.OnlySingleClickOnCell = false;
			this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgServiceTypes.RightMouseSelects = false;
			this.dgServiceTypes.SelectEntireRowOnCellClick = false;
			this.dgServiceTypes.Size = new System.Drawing.Size(586, 168);
			this.dgServiceTypes.TabIndex = 4;
			this.dgServiceTypes.VScrollPosition = 0;
			// 
			// dgStopReasons
			// 
			this.dgStopReasons.AllowColumnMoving = false;
			this.dgStopReasons.AllowColumnResizing = false;
			this.dgStopReasons.AllowMouseWheelScroll = true;
			this.dgStopReasons.AllowRowDelete = false;
			this.dgStopReasons.AllowRowMoving = false;
			this.dgStopReasons.AllowRowResizing = false;
			this.dgStopReasons.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(248)), ((byte)(248)), ((byte)(243)));
			this.dgStopReasons.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgStopReasons.CannotMoveRowsBefore = -1;
			this.dgStopReasons.CaptionVisible = false;
			this.dgStopReasons.CatchCmdKeys = false;
			this.dgStopReasons.DataMember = "";
			this.dgStopReasons.FlatMode = true;
			this.dgStopReasons.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgStopReasons.HScrollPosition = 0;
			this.dgStopReasons.IgnoreMiddleClick = false;
			this.dgStopReasons.IntelligentContextMenu = null;
			this.dgStopReasons.KeyboardComboBox = false;
			this.dgStopReasons.Location = new System.Drawing.Point(8, 340);
			this.dgStopReasons.Name = "dgStopReasons";
			this.dgStopReasons.OnlyDoubleClickOnCell = true;
			this.dgStopReasons.OnlySelectEntireRow = false;
			this.dgStopReasons.OnlySelectOneRow = false;
			this.dgStopReasons.OnlySingleClickOnCell = false;
			this.dgStopReasons.RequireMouseDownBeforeMouseUp = false;
			this.dgStopReasons.RightMouseSelects = false;
			this.dgStopReasons.SelectEntireRowOnCellClick = false;
			this.dgStopReasons.Size = new System.Drawing.Size(586, 188);
			this.dgStopReasons.TabIndex = 5;
			this.dgStopReasons.VScrollPosition = 0;
			// 
			// chkIncludeSuspended
			// 
			this.chkIncludeSuspended.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkIncludeSuspended.Checked = true;
			this.chkIncludeSuspended.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkIncludeSuspended.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeSuspended.Location = new System.Drawing.Point(458, 128);
			this.chkIncludeSuspended.Name = "chkIncludeSuspended";
			this.chkIncludeSuspended.Size = new System.Drawing.Size(136, 24);
			this.chkIncludeSuspended.TabIndex = 6;
			this.chkIncludeSuspended.Text = "Include Suspended";
			this.chkIncludeSuspended.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(282, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 23);
			this.label2.TabIndex = 7;
			this.label2.Text = "Customer Type:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCustomerType
			// 
			this.cmbCustomerType.AllowDropListBoundChange = false;
			this.cmbCustomerType.AutoDropDownWidthSizing = true;
			this.cmbCustomerType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCustomerType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbCustomerType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCustomerType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCustomerType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
			this.cmbCustomerType.ComboBoxSelection = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(247)), ((byte)(179)));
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
			this.cmbCustomerType.EmptyDisplayMember = "All Customer Types";
			this.cmbCustomerType.EmptyValue = true;
			this.cmbCustomerType.EmptyValueMember = "";
			this.cmbCustomerType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCustomerType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbCustomerType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(64)), ((byte)(0)));
			this.cmbCustomerType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((byte)(162)), ((byte)(198)), ((byte)(172)));
			this.cmbCustomerType.InactiveField = null;
			this.cmbCustomerType.Location = new System.Drawing.Point(374, 74);
			this.cmbCustomerType.Name = "cmbCustomerType";
			this.cmbCustomerType.Size = new System.Drawing.Size(220, 22);
			this.cmbCustomerType.TabIndex = 8;
			// 
			// checkBox1
			// 
			this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((byte)(103)), ((byte)(144)), ((byte)(117)));
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(28, 164);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(12, 16);
			this.checkBox1.TabIndex = 9;
			this.checkBox1.UseVisualStyleBackColor = false;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.BackColor = System.Drawing.Color.FromArgb(((byte)(103)), ((byte)(144)), ((byte)(117)));
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(28, 340);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(16, 16);
			this.checkBox2.TabIndex = 10;
			this.checkBox2.UseVisualStyleBackColor = false;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// ucCustomersByStreet
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(248)), ((byte)(248)), ((byte)(243)));
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.cmbCustomerType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.chkIncludeSuspended);
			this.Controls.Add(this.dgStopReasons);
			this.Controls.Add(this.dgServiceTypes);
			this.Controls.Add(this.cmbBusinessCode);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gServiceStatus);
			this.Controls.Add(this.chkPrintCityState);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucCustomersByStreet";
			this.Size = new System.Drawing.Size(642, 532);
			this.gServiceStatus.ResumeLayout(false);
			this.gServiceStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgStopReasons)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts as a select-all for service types. It writes the box's state into every row of
			// the table, whether or not the row is visible.
			foreach (DataRow dtRow in dtService.Rows)
			{
				dtRow["CD05_USED"]=checkBox1.Checked;
			}
		}

		/// <summary>
		/// None of the radio handlers checks Checked. Each one runs both when its button is
		/// selected and when it is cleared, so the final state depends on the order those events
		/// fire.
		/// </summary>
		private void radStoppedOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			dgStopReasons.Visible=true;
			checkBox2.Visible=true;
			chkIncludeSuspended.Enabled=true;
			// Only this mode enables the "As of" date.
			dateTimePicker1.Enabled=true;
			txtServicesStarted.Enabled=false;
			chkPrintCityState.Checked = true;
		}

		private void radAllServices_CheckedChanged(object sender, System.EventArgs e)
		{
			dgStopReasons.Visible=false;
			checkBox2.Visible=false;
			chkIncludeSuspended.Enabled=true;
			dateTimePicker1.Enabled=false;
			txtServicesStarted.Enabled = false;
			// Switching back to All Services ticks Include Suspended again.
			chkIncludeSuspended.Checked=true;
			chkPrintCityState.Checked = true;
		}

		private void radActiveOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			dgStopReasons.Visible=false;
			checkBox2.Visible=false;
			// Active-only excludes suspended services, so the box is cleared and then locked.
			chkIncludeSuspended.Checked=false;
			chkIncludeSuspended.Enabled=false;
			dateTimePicker1.Enabled=false;
			txtServicesStarted.Enabled=false;
			chkPrintCityState.Checked = true;
		}

		private void radWithinLast_CheckedChanged(object sender, System.EventArgs e)
		{
			dgStopReasons.Visible=false;
			checkBox2.Visible=false;
			chkIncludeSuspended.Enabled=true;
			dateTimePicker1.Enabled=false;
			// Enables the day count, which the designer limits to a non-negative integer of up to
			// four digits.
			txtServicesStarted.Enabled=true;
			chkPrintCityState.Checked = true;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Select-all for stop reasons: every row of dtStop gets checkBox2's state.
			foreach (DataRow dtRow in dtStop.Rows)
			{
				dtRow["CD03_USED"]=checkBox2.Checked;
			}
		}
	}
}
