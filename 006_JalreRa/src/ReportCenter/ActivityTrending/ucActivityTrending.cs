/*
 * Collects the options for the trend report and exposes them through read-only properties: period
 * type and date, trend value, customer or material trend, inbound/outbound, facility list and a
 * filter of all, specific, range or group. On Load it sets defaults, extends the year list to the
 * current year, fills the facility grid from the company database and applies the per-type
 * options. SetAvailableOptions picks sGroupTableCode, and RefreshGrid then rebuilds the shared
 * group view dv from it, so that order matters. _bIncludeFlag lets one facility row be unchecked
 * without the master checkbox clearing every other row.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxReport.ReportActivityTrending;
using MelveZo;

namespace JalreRa.ReportCenter.ActivityTrending
{
	/// <summary>
	/// This control is the user interface for the Trending report.
	/// </summary>
	public class ucActivityTrending : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radMaterial;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radCustomer;
		public System.Windows.Forms.RadioButton radWeight;
		public System.Windows.Forms.RadioButton radBilling;
		private System.Windows.Forms.Label lblWeekEnding;
		private TxInterface.ComboBox cmbBound;
		private System.Windows.Forms.GroupBox gDates;
		private TxInterface.TxDateTimePicker dtWeekEnding;
		private System.Windows.Forms.Label label1;
		private TxInterface.ComboBox cmbMonth;
		private TxInterface.ComboBox cmbYear;
		public System.Windows.Forms.RadioButton radYearly;
		public System.Windows.Forms.RadioButton radWeekly;
		public System.Windows.Forms.RadioButton radMonthly;
		public System.Windows.Forms.RadioButton radVolumeTracking;
		public System.Windows.Forms.RadioButton radCountTracking;
		private System.Windows.Forms.GroupBox gbFilter;
		public System.Windows.Forms.RadioButton radAll;
		public System.Windows.Forms.RadioButton radSpecific;
		public System.Windows.Forms.RadioButton radRange;
		public System.Windows.Forms.RadioButton radGroup;
		private TxInterface.TxMaskedTextBox txtSpecific;
		private TxInterface.TxMaskedTextBox txtRangeTo;
		private System.Windows.Forms.Label lblTo;
		private TxInterface.TxMaskedTextBox txtRangeFrom;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Button btnSearch;
		private TxInterface.TxDataGrid dgTypeGroup;
		private TxInterface.TableStylesCollection tsGroups;
		private TxInterface.MaskedTextBoxColumn colId;
		private TxInterface.BoolColumn colInclude;
		private TxInterface.TextBoxColumn colGroupName;
		private System.Windows.Forms.CheckBox chkMat;
		private System.Windows.Forms.CheckBox chkInclude;
		private TxInterface.TxDataGrid dgFacility;
		private System.Windows.Forms.GroupBox groupBox2;
		private TxInterface.TableStylesCollection tscFacility;
		private TxInterface.TextBoxColumn col_Name;
		private TxInterface.BoolColumn col_Include;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// When false, chkInclude_CheckedChanged leaves the facility rows untouched. It starts
		/// false, so setting chkInclude during Load runs before the facility grid has a DataSource
		/// and does not touch the rows.
		/// </summary>
		private bool _bIncludeFlag;

		#region Context Menus

		#endregion


		#region Component Designer generated code
		
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.chkInclude = new System.Windows.Forms.CheckBox();
			this.cmbBound = new TxInterface.ComboBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_Name = new TxInterface.TextBoxColumn();
			this.col_Include = new TxInterface.BoolColumn();
			this.gbFilter = new System.Windows.Forms.GroupBox();
			this.radAll = new System.Windows.Forms.RadioButton();
			this.radSpecific = new System.Windows.Forms.RadioButton();
			this.radRange = new System.Windows.Forms.RadioButton();
			this.radGroup = new System.Windows.Forms.RadioButton();
			this.txtSpecific = new TxInterface.TxMaskedTextBox();
			this.txtRangeTo = new TxInterface.TxMaskedTextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.txtRangeFrom = new TxInterface.TxMaskedTextBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dgTypeGroup = new TxInterface.TxDataGrid();
			this.tsGroups = new TxInterface.TableStylesCollection();
			this.colId = new TxInterface.MaskedTextBoxColumn();
			this.colInclude = new TxInterface.BoolColumn();
			this.colGroupName = new TxInterface.TextBoxColumn();
			this.gDates = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radYearly = new System.Windows.Forms.RadioButton();
			this.radWeekly = new System.Windows.Forms.RadioButton();
			this.radMonthly = new System.Windows.Forms.RadioButton();
			this.lblWeekEnding = new System.Windows.Forms.Label();
			this.dtWeekEnding = new TxInterface.TxDateTimePicker();
			this.cmbMonth = new TxInterface.ComboBox();
			this.cmbYear = new TxInterface.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radCountTracking = new System.Windows.Forms.RadioButton();
			this.radBilling = new System.Windows.Forms.RadioButton();
			this.radWeight = new System.Windows.Forms.RadioButton();
			this.radVolumeTracking = new System.Windows.Forms.RadioButton();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.chkMat = new System.Windows.Forms.CheckBox();
			this.radCustomer = new System.Windows.Forms.RadioButton();
			this.radMaterial = new System.Windows.Forms.RadioButton();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTypeGroup)).BeginInit();
			this.gDates.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gReportType.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.pictureBox1);
			this.groupBox2.Controls.Add(this.chkInclude);
			this.groupBox2.Controls.Add(this.cmbBound);
			this.groupBox2.Controls.Add(this.dgFacility);
			this.groupBox2.Location = new System.Drawing.Point(3, 13);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(259, 225);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Silver;
			this.pictureBox1.Location = new System.Drawing.Point(12, 171);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(238, 1);
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// chkInclude
			// 
			this.chkInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkInclude.Location = new System.Drawing.Point(216, 24);
			this.chkInclude.Name = "chkInclude";
			this.chkInclude.Size = new System.Drawing.Size(11, 11);
			this.chkInclude.TabIndex = 1;
			this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// cmbBound
			// 
			this.cmbBound.AllowDropListBoundChange = false;
            this.cmbBound.AutoDropDownWidthSizing = true;
			this.cmbBound.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbBound.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBound.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBound.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbBound.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbBound.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbBound.ComboItemFormatHandler = null;
			this.cmbBound.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbBound.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbBound.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbBound.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbBound.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBound.DropDownWithSpace = true;
			this.cmbBound.EmptyDisplayMember = null;
			this.cmbBound.EmptyValue = false;
			this.cmbBound.EmptyValueMember = null;
			this.cmbBound.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbBound.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbBound.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbBound.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbBound.InactiveField = null;
			this.cmbBound.Items.AddRange(new object[] {
                                                     "Inbound & Outbound",
                                                     "Inbound",
                                                     "Outbound"});
			this.cmbBound.Location = new System.Drawing.Point(12, 183);
			this.cmbBound.Name = "cmbBound";
			this.cmbBound.Size = new System.Drawing.Size(238, 22);
			this.cmbBound.TabIndex = 2;
			// 
			// dgFacility
			// 
			this.dgFacility.AllowColumnMoving = false;
			this.dgFacility.AllowColumnResizing = true;
			this.dgFacility.AllowMouseWheelScroll = true;
			this.dgFacility.AllowRowDelete = true;
			this.dgFacility.AllowRowMoving = false;
			this.dgFacility.AllowRowResizing = false;
			this.dgFacility.AllowSorting = false;
			this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgFacility.CannotMoveRowsBefore = -1;
			this.dgFacility.CaptionVisible = false;
			this.dgFacility.CatchCmdKeys = true;
			this.dgFacility.DataMember = "";
			this.dgFacility.FlatMode = true;
			this.dgFacility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFacility.HScrollPosition = 0;
			this.dgFacility.IgnoreMiddleClick = false;
			this.dgFacility.IntelligentContextMenu = null;
			this.dgFacility.KeyboardComboBox = false;
			this.dgFacility.Location = new System.Drawing.Point(8, 19);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = false;
			this.dgFacility.OnlySelectEntireRow = true;
			this.dgFacility.OnlySelectOneRow = true;
			this.dgFacility.OnlySingleClickOnCell = true;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = true;
			this.dgFacility.Size = new System.Drawing.Size(245, 140);
			this.dgFacility.TabIndex = 0;
			this.dgFacility.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                              this.tscFacility});
			this.dgFacility.VScrollPosition = 0;
			// 
			// tscFacility
			// 
			this.tscFacility.DataGrid = this.dgFacility;
			this.tscFacility.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                   this.col_Name,
                                                                                                   this.col_Include});
			this.tscFacility.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tscFacility.HeaderForeColor = System.Drawing.Color.White;
			this.tscFacility.MappingName = "LM01";
			this.tscFacility.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tscFacility.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_Name
			// 
			this.col_Name.CellFormatHandler = null;
			this.col_Name.ColumnNumber = 0;
			this.col_Name.Format = "";
			this.col_Name.FormatInfo = null;
			this.col_Name.HeaderText = "Facility";
			this.col_Name.IsPhoneNumber = false;
			this.col_Name.MakeCellsUnEditable = true;
			this.col_Name.MappingName = "LM01_NAME";
			this.col_Name.MaxLength = 32767;
			this.col_Name.NullText = "";
			this.col_Name.Width = 75;
			// 
			// col_Include
			// 
			this.col_Include.CellFormatHandler = null;
			this.col_Include.ColumnNumber = 0;
			this.col_Include.MappingName = "Include";
			this.col_Include.NullValue = "False";
			this.col_Include.PaintRed = false;
            this.col_Include.SingleClickCheckBoxChange = true;
			this.col_Include.Width = 75;
			// 
			// gbFilter
			// 
			this.gbFilter.Controls.Add(this.radAll);
			this.gbFilter.Controls.Add(this.radSpecific);
			this.gbFilter.Controls.Add(this.radRange);
			this.gbFilter.Controls.Add(this.radGroup);
			this.gbFilter.Controls.Add(this.txtSpecific);
			this.gbFilter.Controls.Add(this.txtRangeTo);
			this.gbFilter.Controls.Add(this.lblTo);
			this.gbFilter.Controls.Add(this.txtRangeFrom);
			this.gbFilter.Controls.Add(this.lblFrom);
			this.gbFilter.Controls.Add(this.btnSearch);
			this.gbFilter.Controls.Add(this.dgTypeGroup);
			this.gbFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbFilter.Location = new System.Drawing.Point(266, 145);
			this.gbFilter.Name = "gbFilter";
			this.gbFilter.Size = new System.Drawing.Size(328, 300);
			this.gbFilter.TabIndex = 4;
			this.gbFilter.TabStop = false;
			this.gbFilter.Text = "Filter Type";
			// 
			// radAll
			// 
			this.radAll.Checked = true;
			this.radAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAll.Location = new System.Drawing.Point(20, 16);
			this.radAll.Name = "radAll";
			this.radAll.Size = new System.Drawing.Size(72, 24);
			this.radAll.TabIndex = 0;
			this.radAll.TabStop = true;
			this.radAll.Text = "All";
			this.radAll.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// radSpecific
			// 
			this.radSpecific.Checked = true;
			this.radSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSpecific.Location = new System.Drawing.Point(20, 48);
			this.radSpecific.Name = "radSpecific";
			this.radSpecific.Size = new System.Drawing.Size(60, 24);
			this.radSpecific.TabIndex = 1;
			this.radSpecific.TabStop = true;
			this.radSpecific.Text = "Specific";
			this.radSpecific.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// radRange
			// 
			this.radRange.Checked = true;
			this.radRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radRange.Location = new System.Drawing.Point(20, 86);
			this.radRange.Name = "radRange";
			this.radRange.Size = new System.Drawing.Size(72, 24);
			this.radRange.TabIndex = 4;
			this.radRange.TabStop = true;
			this.radRange.Text = "Range";
			this.radRange.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// radGroup
			// 
			this.radGroup.Checked = true;
			this.radGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radGroup.Location = new System.Drawing.Point(20, 120);
			this.radGroup.Name = "radGroup";
			this.radGroup.Size = new System.Drawing.Size(64, 32);
			this.radGroup.TabIndex = 9;
			this.radGroup.TabStop = true;
			this.radGroup.Text = "Group";
			this.radGroup.CheckedChanged += new System.EventHandler(this.radGroup_CheckedChanged);
			// 
			// txtSpecific
			// 
			this.txtSpecific.AllowNegetives = false;
			this.txtSpecific.AllowNullValue = false;
			this.txtSpecific.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSpecific.DefaultMeridiem = "AM";
			this.txtSpecific.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSpecific.Location = new System.Drawing.Point(88, 48);
			this.txtSpecific.Masked = TxInterface.Mask.None;
			this.txtSpecific.MaxDecimalPlaces = 0;
			this.txtSpecific.MaxIntegerPlaces = 6;
			this.txtSpecific.Name = "txtSpecific";
			this.txtSpecific.Size = new System.Drawing.Size(100, 21);
			this.txtSpecific.TabIndex = 2;
			this.txtSpecific.UnMaskedText = null;
			this.txtSpecific.UseErrorNotification = true;
			// 
			// txtRangeTo
			// 
			this.txtRangeTo.AllowNegetives = false;
			this.txtRangeTo.AllowNullValue = false;
			this.txtRangeTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRangeTo.DefaultMeridiem = "AM";
			this.txtRangeTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRangeTo.Location = new System.Drawing.Point(216, 88);
			this.txtRangeTo.Masked = TxInterface.Mask.LongDate;
			this.txtRangeTo.MaxDecimalPlaces = 0;
			this.txtRangeTo.MaxIntegerPlaces = 6;
			this.txtRangeTo.Name = "txtRangeTo";
			this.txtRangeTo.Size = new System.Drawing.Size(64, 21);
			this.txtRangeTo.TabIndex = 8;
			this.txtRangeTo.UnMaskedText = null;
			this.txtRangeTo.UseErrorNotification = true;
			// 
			// lblTo
			// 
			this.lblTo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.lblTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTo.Location = new System.Drawing.Point(192, 88);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(24, 20);
			this.lblTo.TabIndex = 7;
			this.lblTo.Text = "To:";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRangeFrom
			// 
			this.txtRangeFrom.AllowNegetives = false;
			this.txtRangeFrom.AllowNullValue = false;
			this.txtRangeFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRangeFrom.DefaultMeridiem = "AM";
			this.txtRangeFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRangeFrom.Location = new System.Drawing.Point(124, 88);
			this.txtRangeFrom.Masked = TxInterface.Mask.LongDate;
			this.txtRangeFrom.MaxDecimalPlaces = 0;
			this.txtRangeFrom.MaxIntegerPlaces = 6;
			this.txtRangeFrom.Name = "txtRangeFrom";
			this.txtRangeFrom.Size = new System.Drawing.Size(64, 21);
			this.txtRangeFrom.TabIndex = 6;
			this.txtRangeFrom.UnMaskedText = null;
			this.txtRangeFrom.UseErrorNotification = true;
			// 
			// lblFrom
			// 
			this.lblFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.lblFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFrom.Location = new System.Drawing.Point(88, 88);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(36, 20);
			this.lblFrom.TabIndex = 5;
			this.lblFrom.Text = "From:";
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearch.Location = new System.Drawing.Point(196, 48);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(20, 20);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "?";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dgTypeGroup
			// 
			this.dgTypeGroup.AllowColumnMoving = false;
			this.dgTypeGroup.AllowColumnResizing = false;
			this.dgTypeGroup.AllowMouseWheelScroll = true;
			this.dgTypeGroup.AllowRowDelete = false;
			this.dgTypeGroup.AllowRowMoving = false;
			this.dgTypeGroup.AllowRowResizing = false;
			this.dgTypeGroup.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgTypeGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgTypeGroup.CannotMoveRowsBefore = -1;
			this.dgTypeGroup.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgTypeGroup.CaptionVisible = false;
			this.dgTypeGroup.CatchCmdKeys = false;
			this.dgTypeGroup.DataMember = "";
			this.dgTypeGroup.FlatMode = true;
			this.dgTypeGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgTypeGroup.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTypeGroup.HScrollPosition = 0;
			this.dgTypeGroup.IgnoreMiddleClick = false;
			this.dgTypeGroup.IntelligentContextMenu = null;
			this.dgTypeGroup.KeyboardComboBox = false;
			this.dgTypeGroup.Location = new System.Drawing.Point(88, 120);
			this.dgTypeGroup.Name = "dgTypeGroup";
			this.dgTypeGroup.OnlyDoubleClickOnCell = true;
			this.dgTypeGroup.OnlySelectEntireRow = false;
			this.dgTypeGroup.OnlySelectOneRow = false;
			this.dgTypeGroup.OnlySingleClickOnCell = false;
			this.dgTypeGroup.RequireMouseDownBeforeMouseUp = false;
			this.dgTypeGroup.RightMouseSelects = false;
			this.dgTypeGroup.SelectEntireRowOnCellClick = false;
			this.dgTypeGroup.Size = new System.Drawing.Size(200, 168);
			this.dgTypeGroup.TabIndex = 10;
			this.dgTypeGroup.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                                                                                               this.tsGroups});
			this.dgTypeGroup.VScrollPosition = 0;
			// 
			// tsGroups
			// 
			this.tsGroups.DataGrid = this.dgTypeGroup;
			this.tsGroups.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                 this.colId,
                                                                                                 this.colInclude,
                                                                                                 this.colGroupName});
			this.tsGroups.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tsGroups.HeaderForeColor = System.Drawing.Color.White;
			this.tsGroups.MappingName = "groups";
			this.tsGroups.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tsGroups.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colId
			// 
			this.colId.AllowNegetives = true;
			this.colId.CellFormatHandler = null;
			this.colId.ColumnNumber = 0;
			this.colId.Format = "";
			this.colId.FormatInfo = null;
			this.colId.IsPhoneNumber = false;
			this.colId.MakeCellsUnEditable = true;
			this.colId.MappingName = "id";
			this.colId.MaskType = TxInterface.ColumnMaskTypes.IntegerValue;
			this.colId.MaxDecimalNumbers = 2;
			this.colId.MaxLength = 32767;
			this.colId.MaxWholeNumbers = 3;
			this.colId.NullText = "";
			this.colId.ReadOnly = true;
			this.colId.Width = 0;
			// 
			// colInclude
			// 
			this.colInclude.CellFormatHandler = null;
			this.colInclude.ColumnNumber = 1;
			this.colInclude.HeaderText = "Include";
			this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
			this.colInclude.Width = 50;
			// 
			// colGroupName
			// 
			this.colGroupName.CellFormatHandler = null;
			this.colGroupName.ColumnNumber = 2;
			this.colGroupName.Format = "";
			this.colGroupName.FormatInfo = null;
			this.colGroupName.HeaderText = "Group Name";
			this.colGroupName.IsPhoneNumber = false;
			this.colGroupName.MakeCellsUnEditable = true;
			this.colGroupName.MappingName = "groupname";
			this.colGroupName.MaxLength = 32767;
			this.colGroupName.NullText = "";
			this.colGroupName.ReadOnly = true;
			this.colGroupName.Width = 150;
			// 
			// gDates
			// 
			this.gDates.Controls.Add(this.label1);
			this.gDates.Controls.Add(this.radYearly);
			this.gDates.Controls.Add(this.radWeekly);
			this.gDates.Controls.Add(this.radMonthly);
			this.gDates.Controls.Add(this.lblWeekEnding);
			this.gDates.Controls.Add(this.dtWeekEnding);
			this.gDates.Controls.Add(this.cmbMonth);
			this.gDates.Controls.Add(this.cmbYear);
			this.gDates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gDates.Location = new System.Drawing.Point(266, 13);
			this.gDates.Name = "gDates";
			this.gDates.Size = new System.Drawing.Size(328, 132);
			this.gDates.TabIndex = 3;
			this.gDates.TabStop = false;
			this.gDates.Text = "Trend Dates";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(198, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Year:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radYearly
			// 
			this.radYearly.Checked = true;
			this.radYearly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radYearly.Location = new System.Drawing.Point(9, 84);
			this.radYearly.Name = "radYearly";
			this.radYearly.Size = new System.Drawing.Size(88, 17);
			this.radYearly.TabIndex = 7;
			this.radYearly.TabStop = true;
			this.radYearly.Text = "Year Ending";
			// 
			// radWeekly
			// 
			this.radWeekly.Checked = true;
			this.radWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radWeekly.Location = new System.Drawing.Point(9, 26);
			this.radWeekly.Name = "radWeekly";
			this.radWeekly.Size = new System.Drawing.Size(92, 17);
			this.radWeekly.TabIndex = 0;
			this.radWeekly.TabStop = true;
			this.radWeekly.Text = "Week Ending";
			this.radWeekly.CheckedChanged += new System.EventHandler(this.radWeekly_CheckedChanged);
			// 
			// radMonthly
			// 
			this.radMonthly.Checked = true;
			this.radMonthly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radMonthly.Location = new System.Drawing.Point(9, 56);
			this.radMonthly.Name = "radMonthly";
			this.radMonthly.Size = new System.Drawing.Size(72, 17);
			this.radMonthly.TabIndex = 2;
			this.radMonthly.TabStop = true;
			this.radMonthly.Text = "Monthly";
			// 
			// lblWeekEnding
			// 
			this.lblWeekEnding.Location = new System.Drawing.Point(102, 64);
			this.lblWeekEnding.Name = "lblWeekEnding";
			this.lblWeekEnding.Size = new System.Drawing.Size(48, 23);
			this.lblWeekEnding.TabIndex = 3;
			this.lblWeekEnding.Text = "Month:";
			this.lblWeekEnding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtWeekEnding
			// 
			this.dtWeekEnding.AllowNoDate = false;
			this.dtWeekEnding.DateText = "Wed., February 22, 2006";
			this.dtWeekEnding.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtWeekEnding.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtWeekEnding.Format = TxInterface.DateFormats.LongDateFormat;
			this.dtWeekEnding.Location = new System.Drawing.Point(102, 24);
			this.dtWeekEnding.Name = "dtWeekEnding";
			this.dtWeekEnding.Size = new System.Drawing.Size(216, 20);
			this.dtWeekEnding.TabIndex = 1;
			this.dtWeekEnding.Value = new System.DateTime(2006, 2, 22, 0, 0, 0, 0);
			// 
			// cmbMonth
			// 
			this.cmbMonth.AllowDropListBoundChange = false;
            this.cmbMonth.AutoDropDownWidthSizing = true;
			this.cmbMonth.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbMonth.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbMonth.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbMonth.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbMonth.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbMonth.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbMonth.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbMonth.ComboItemFormatHandler = null;
			this.cmbMonth.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbMonth.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbMonth.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbMonth.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbMonth.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbMonth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.DropDownWithSpace = true;
			this.cmbMonth.EmptyDisplayMember = null;
			this.cmbMonth.EmptyValue = false;
			this.cmbMonth.EmptyValueMember = null;
			this.cmbMonth.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbMonth.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbMonth.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbMonth.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbMonth.InactiveField = null;
			this.cmbMonth.Items.AddRange(new object[] {
                                                     "01",
                                                     "02",
                                                     "03",
                                                     "04",
                                                     "05",
                                                     "06",
                                                     "07",
                                                     "08",
                                                     "09",
                                                     "10",
                                                     "11",
                                                     "12"});
			this.cmbMonth.Location = new System.Drawing.Point(150, 64);
			this.cmbMonth.Name = "cmbMonth";
			this.cmbMonth.Size = new System.Drawing.Size(44, 22);
			this.cmbMonth.TabIndex = 4;
			// 
			// cmbYear
			// 
			this.cmbYear.AllowDropListBoundChange = false;
            this.cmbYear.AutoDropDownWidthSizing = true;
			this.cmbYear.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYear.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbYear.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbYear.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbYear.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbYear.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbYear.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbYear.ComboItemFormatHandler = null;
			this.cmbYear.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYear.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbYear.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbYear.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbYear.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbYear.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.DropDownWithSpace = true;
			this.cmbYear.EmptyDisplayMember = null;
			this.cmbYear.EmptyValue = false;
			this.cmbYear.EmptyValueMember = null;
			this.cmbYear.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbYear.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbYear.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbYear.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbYear.InactiveField = null;
			this.cmbYear.Items.AddRange(new object[] {
                                                    "2000",
                                                    "2001",
                                                    "2002",
                                                    "2003",
                                                    "2004",
                                                    "2005",
                                                    "2006",
                                                    "2007",
                                                    "2008",
                                                    "2009",
                                                    "2010",
                                                    "2011",
                                                    "2012",
                                                    "2013",
                                                    "2014",
                                                    "2015",
                                                    "2016",
                                                    "2017",
                                                    "2018",
                                                    "2019",
                                                    "2020",
                                                    "2021",
                                                    "2022",
                                                    "2023",
                                                    "2024",
                                                    "2025"});
			this.cmbYear.Location = new System.Drawing.Point(246, 64);
			this.cmbYear.Name = "cmbYear";
			this.cmbYear.Size = new System.Drawing.Size(72, 22);
			this.cmbYear.TabIndex = 6;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radCountTracking);
			this.groupBox1.Controls.Add(this.radBilling);
			this.groupBox1.Controls.Add(this.radWeight);
			this.groupBox1.Controls.Add(this.radVolumeTracking);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(3, 244);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(124, 132);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Trend Values";
			// 
			// radCountTracking
			// 
			this.radCountTracking.Checked = true;
			this.radCountTracking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCountTracking.Location = new System.Drawing.Point(12, 78);
			this.radCountTracking.Name = "radCountTracking";
			this.radCountTracking.Size = new System.Drawing.Size(105, 19);
			this.radCountTracking.TabIndex = 2;
			this.radCountTracking.TabStop = true;
			this.radCountTracking.Text = "Count Tracking";
			// 
			// radBilling
			// 
			this.radBilling.Checked = true;
			this.radBilling.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBilling.Location = new System.Drawing.Point(12, 103);
			this.radBilling.Name = "radBilling";
			this.radBilling.Size = new System.Drawing.Size(105, 19);
			this.radBilling.TabIndex = 3;
			this.radBilling.TabStop = true;
			this.radBilling.Text = "Billing $";
			// 
			// radWeight
			// 
			this.radWeight.Checked = true;
			this.radWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radWeight.Location = new System.Drawing.Point(12, 28);
			this.radWeight.Name = "radWeight";
			this.radWeight.Size = new System.Drawing.Size(105, 19);
			this.radWeight.TabIndex = 0;
			this.radWeight.TabStop = true;
			this.radWeight.Text = "Weight";
			// 
			// radVolumeTracking
			// 
			this.radVolumeTracking.Checked = true;
			this.radVolumeTracking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radVolumeTracking.Location = new System.Drawing.Point(12, 53);
			this.radVolumeTracking.Name = "radVolumeTracking";
			this.radVolumeTracking.Size = new System.Drawing.Size(105, 19);
			this.radVolumeTracking.TabIndex = 1;
			this.radVolumeTracking.TabStop = true;
			this.radVolumeTracking.Text = "Volume Tracking";
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.chkMat);
			this.gReportType.Controls.Add(this.radCustomer);
			this.gReportType.Controls.Add(this.radMaterial);
			this.gReportType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gReportType.Location = new System.Drawing.Point(133, 244);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(129, 132);
			this.gReportType.TabIndex = 2;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Trend Type";
			// 
			// chkMat
			// 
			this.chkMat.AutoSize = true;
			this.chkMat.Checked = true;
			this.chkMat.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMat.Location = new System.Drawing.Point(29, 42);
			this.chkMat.Name = "chkMat";
			this.chkMat.Size = new System.Drawing.Size(79, 17);
			this.chkMat.TabIndex = 1;
			this.chkMat.Text = "by Material";
			this.chkMat.UseVisualStyleBackColor = true;
			// 
			// radCustomer
			// 
			this.radCustomer.Checked = true;
			this.radCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustomer.Location = new System.Drawing.Point(12, 20);
			this.radCustomer.Name = "radCustomer";
			this.radCustomer.Size = new System.Drawing.Size(72, 16);
			this.radCustomer.TabIndex = 0;
			this.radCustomer.TabStop = true;
			this.radCustomer.Text = "Customer";
			this.radCustomer.CheckedChanged += new System.EventHandler(this.radCustomer_CheckedChanged);
			// 
			// radMaterial
			// 
			this.radMaterial.Checked = true;
			this.radMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radMaterial.Location = new System.Drawing.Point(12, 65);
			this.radMaterial.Name = "radMaterial";
			this.radMaterial.Size = new System.Drawing.Size(72, 16);
			this.radMaterial.TabIndex = 2;
			this.radMaterial.TabStop = true;
			this.radMaterial.Text = "Material";
			this.radMaterial.CheckedChanged += new System.EventHandler(this.radMaterial_CheckedChanged);
			// 
			// ucActivityTrending
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gbFilter);
			this.Controls.Add(this.gDates);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gReportType);
			this.Name = "ucActivityTrending";
			this.Size = new System.Drawing.Size(604, 532);
			this.Load += new System.EventHandler(this.ucActivityTrending_Load);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.gbFilter.ResumeLayout(false);
			this.gbFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTypeGroup)).EndInit();
			this.gDates.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.gReportType.ResumeLayout(false);
			this.gReportType.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#region menus
		#endregion

        #region constructor
        public ucActivityTrending(System.Windows.Forms.Panel parent)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			components = null;
			this.Parent = parent;
			// Places the control at the panel's origin at the panel's full size; parent must not
			// be null.
			this.SetBounds(0,0, parent.Size.Width, parent.Size.Height);
		}
		#endregion
		#region Events

		private void ucActivityTrending_Load(object sender, System.EventArgs e)
		{
			// Setting Checked on a radio button clears its siblings in the same group box, so
			// these lines fix the defaults after the designer marked every radio checked.
			radCustomer.Checked = true;
			radWeight.Checked = true;
			radWeekly.Checked = true;
			radAll.Checked = true;
			chkMat.Checked = true;

			dtWeekEnding.Value = System.DateTime.Today;
			// Appends years until the list reaches the current year, so index year-2000 exists on
			// the next line. With 26 items the list ends at 2000+25; a current year of 2000+27
			// appends two items, giving index 27.
			while (cmbYear.Items.Count + 2000 <= System.DateTime.Today.Year)
				cmbYear.Items.Add((cmbYear.Items.Count + 2000).ToString());
			cmbYear.SelectedIndex = System.DateTime.Today.Year-2000;
			cmbMonth.SelectedIndex = System.DateTime.Today.Month - 1;

            chkInclude.Checked = true;
            // The grid must be bound before _bIncludeFlag becomes true, because the master
            // checkbox handler iterates its DataSource.
            InitializeFacilityGrid();
            _bIncludeFlag = true;
            SetAvailableOptions();
			// These handlers are called directly so that the inputs match the defaults even if no
			// Checked value changed. The group handler also hides the grid that RefreshGrid,
			// reached through SetAvailableOptions, made visible.
			this.rad_CheckedChanged(null, null);
			this.radGroup_CheckedChanged(null, null);
		}
		#endregion

		#region Properties
		
		public bool byCustomer
		{
			get
			{
				if (this.radCustomer.Checked)
					return true;
				else
					return false;
			}
		}


		/// <summary>
		/// Returns 1 for weekly, 2 for monthly, 3 for yearly
		/// </summary>
		public int DateType
		{
			get
			{
				// Any state that is neither weekly nor monthly reports 3.
				if (this.radWeekly.Checked)
					return 1;
				else if (this.radMonthly.Checked)
					return 2;
				else
					return 3;
			}
		}

		public DateTime weekEnding
		{
			get
			{
				return dtWeekEnding.Value;
			}
		}

		public int Month
		{
			get
			{
				// Index 0 ("01") gives 1, and index 11 gives 12.
				return cmbMonth.SelectedIndex + 1;
			}
		}

		public int Year
		{
			get
			{
				// Inverts the mapping used in Load: index 0 is 2000.
				return cmbYear.SelectedIndex + 2000;
			}
		}

		public int reportValue
		{
			get
			{
				// Checked in priority order; when none of the first three is checked, Billing
				// gives 4.
				if (radWeight.Checked)
					return 1;
				if (radVolumeTracking.Checked)
					return 2;
				if (radCountTracking.Checked)
					return 3;
				return 4;
			}
		}


		public object Bound
		{
			get
			{
				// Returns the selected item string itself, or null if nothing is selected.
				return this.cmbBound.SelectedItem;
			}
		}

		public object Facility
		{
			get
			{
				// Joins the LM01_DSTE codes of included rows as quoted, comma-separated values,
				// e.g. rows A and C give 'A','C'. It returns an empty string when no row is
				// included.
				String facilityCodes = "";
				for(int i = 0; i < ((DataView)dgFacility.DataSource).Count; i++)
				{
                    if((bool)((DataView)dgFacility.DataSource)[i]["INCLUDE"])
					{
						if(facilityCodes.Length > 0)
						{
							facilityCodes += ",";
						}
						facilityCodes += "'" + ((DataView)dgFacility.DataSource)[i]["LM01_DSTE"].ToString() + "'";
					}
				}
				return facilityCodes;
			}
		}

		public string FacilityDesc
		{
			get
			{
				string Facility = "";
				// When the master box is checked, the fixed text is returned without reading the
				// rows; otherwise the included facility names are listed.
				if(chkInclude.Checked)
				{
					Facility = " - All Facilities - ";
				}
				else
				{
					for(int i = 0; i < ((DataView)dgFacility.DataSource).Count; i++)
					{
                        if ((bool)((DataView)dgFacility.DataSource)[i]["INCLUDE"])
						{
							if(Facility.Length > 0)
							{
								Facility += ",";
							}
							Facility += ((DataView)dgFacility.DataSource)[i]["LM01_NAME"].ToString();
						}
					}
					Facility = @"Selected Facilities: " + Facility;
				}
				return Facility;
			}
		}

		public int[] GroupsSelected
		{
			get
			{
				// The array has one slot per group row. A slot holds the row's id (column 0) only
				// when include is True and stays 0 otherwise. It walks the table's rows but
				// indexes the view with the same counter, which relies on dv having no sort or
				// filter.
				int[] gid = new int[this.dv.Count];

                int nCounter = -1;
				foreach (DataRow row in dv.Table.Rows)
				{
					nCounter++;
					if (row["include"].ToString() == "True")
					{
						gid[nCounter] = (int)dv[nCounter][0];
					}
				}

				return gid;
			}
		}

        /// <summary>
        /// Replaced by every RefreshGrid call; GroupsSelected reads it.
        /// </summary>
        private DataView dv = new DataView();
        /// <summary>
        /// Inserted into the group query, so it is switched in SetAvailableOptions before the grid
        /// is refreshed.
        /// </summary>
        private string sGroupTableCode = "23";
        /// <summary>
        /// Set to the row of the last facility include toggle.
        /// </summary>
        private int nLastSelectedRow = -1;

        public Report_ActivityTrending.FilterType filter
		{
			get
			{
				// The first checked option wins; when none of the first three is checked, Group is
				// returned.
				if (radAll.Checked)
					return Report_ActivityTrending.FilterType.NONE;
				if (radSpecific.Checked)
					return Report_ActivityTrending.FilterType.SPECIFIC;
				if (radRange.Checked)
					return Report_ActivityTrending.FilterType.RANGE;
				return Report_ActivityTrending.FilterType.GROUP;
			}
		}

		public string Specific
		{
			get
			{
				// Returns the display Text, whereas the range properties return UnMaskedText.
				return txtSpecific.Text;
			}
		}

		public string RangeFrom
		{
			get
			{
				return txtRangeFrom.UnMaskedText;
			}
		}

		public string RangeTo
		{
			get
			{
				return txtRangeTo.UnMaskedText;
			}
		}

		public bool MatBreakdown
		{
			get
			{
				return chkMat.Checked;
			}
		}



		#endregion

		#region Events
		private void radWeekly_CheckedChanged(object sender, System.EventArgs e)
		{
			// The week date is enabled only for weekly; monthly and yearly share the month and
			// year boxes.
			if (radWeekly.Checked)
			{
				dtWeekEnding.Enabled = true;
				cmbMonth.Enabled = false;
				cmbYear.Enabled = false;
			}
			else
			{
				dtWeekEnding.Enabled = false;
				cmbMonth.Enabled = true;
				cmbYear.Enabled = true;
			}
		}


		private void radGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			// RefreshGrid reloads the groups with every include set to false, so earlier group
			// picks are lost when Group is chosen again.
			if(radGroup.Checked)
			{
				dgTypeGroup.Visible=true;
				RefreshGrid();
				txtSpecific.Text = "";
				txtSpecific.Enabled=false;
				btnSearch.Enabled = false;
				txtRangeFrom.Text="";
				txtRangeFrom.Enabled=false;
				txtRangeTo.Text="";
				txtRangeTo.Enabled=false;
			}
			else
			{
				dgTypeGroup.Visible=false;
			}
		}

		private void rad_CheckedChanged(object sender, System.EventArgs e)
		{
			// Leaving Specific or Range clears its text, so a stale value is not kept.
			if (!radSpecific.Checked)
			{
				txtSpecific.Text="";
				txtSpecific.Enabled = false;
				btnSearch.Enabled = false;
			}
			else
			{
				txtSpecific.Enabled=true;
				btnSearch.Enabled = true;
			}
			if (!radRange.Checked)
			{
				txtRangeFrom.Text="";
				txtRangeFrom.Enabled = false;
				txtRangeTo.Text="";
				txtRangeTo.Enabled = false;
			}
			else
			{
				txtRangeFrom.Enabled=true;
				txtRangeTo.Enabled=true;
			}
		}

		private void radCustomer_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void radMaterial_CheckedChanged(object sender, System.EventArgs e)
		{
			// The two trend types stay opposite; the type code and mask are then applied before
			// the grid is rebuilt.
			radCustomer.Checked = !radMaterial.Checked;
            SetAvailableOptions();
			this.RefreshGrid();
			// Material trends disable the material breakdown and uncheck it.
			if (radMaterial.Checked)
			{
				chkMat.Checked=false;
				chkMat.Enabled=false;
			}
			else
				chkMat.Enabled=true;
			// Reapplies the group state so the grid shows only when Group is selected.
			this.radGroup_CheckedChanged(null, null);
		}
		
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Customers use the search dialog; materials use the chooser of the grandparent form.
			if (radCustomer.Checked)
			{
				JalreRa.SearchDialog.frmSearchDlg.SearchString = "";
				Search();
			}
			else
			if (radMaterial.Checked)
			{
				((MDIChildFormBase.TxUIBaseForm)Parent.Parent).ReturnValues = null;
				WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.OPEN_CHOOSER_SCREEN,
					(Form)(Parent.Parent), new object[] {"lm04", "Materials"});
				if(((MDIChildFormBase.TxUIBaseForm)Parent.Parent).ReturnValues != null)
				{
					txtSpecific.Text = ((MDIChildFormBase.TxUIBaseForm)Parent.Parent).ReturnValues[0].ToString();
				}
			}
		}

		#endregion
    
		#region Public Methods
		
		#endregion

		#region Private Methods
		private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_bIncludeFlag)
			{
				// Copies the master checkbox state into every facility row.
				foreach(DataRowView row in (DataView)dgFacility.DataSource)
				{
					row["INCLUDE"] = chkInclude.Checked;
				}
			}
		}

		private void col_Include_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
		{
			bool bNewVal		= e.BoolValue;

			// Unchecking one row clears the master box; the flag is dropped around it so the other
			// rows keep their values.
			if(! bNewVal)
			{
				_bIncludeFlag = false;
				chkInclude.Checked = false;
				_bIncludeFlag = true;
			}

			dgFacility.CurrentCell = new DataGridCell(e.Row, 0);
			nLastSelectedRow = e.Row;
		}

        private void RefreshGrid()
		{
            // Loads the group names of the current type code and adds an include column that
            // starts false for every row.
            this.dv = this._m_dbData.GetDataView("Select groupname_id as id, groupname_desc as groupname from groupnames where groupname_grouptype=" + this.sGroupTableCode, "groups");
			this.dv.Table.Columns.Add("include", typeof(bool));

			foreach (DataRowView row in this.dv)
			{
				row["include"] = false;
			}
			this.colInclude.MappingName = "Include";
            this.dgTypeGroup.DataSource = this.dv;
			this.dv.AllowNew = false;
			this.dv.AllowDelete = false;
            this.dgTypeGroup.DataSource = dv;
            this.dgTypeGroup.Visible = true;
		}

        private void SetAvailableOptions()
		{
		    // The specific value is reset because its mask and length change with the trend type.
		    this.txtSpecific.UnMaskedText = "";
            this.txtSpecific.Masked = TxInterface.Mask.None;

            if (this.radMaterial.Checked) {
                // Range is not offered for materials, so a selected Range moves to Specific.
                if (this.radRange.Checked)
                    this.radSpecific.Checked = true;
                this.radRange.Enabled = false;
                this.txtRangeFrom.Enabled = false;
                this.txtRangeTo.Enabled = false;
                this.sGroupTableCode = "20";
                this.txtSpecific.MaxLength = 2;
			}
            
		    // Customers use a six-character masked id and allow ranges.
		    if (this.radCustomer.Checked)
		    {
		        this.sGroupTableCode = "23";
                this.txtSpecific.Masked = TxInterface.Mask.LongDate;
                this.txtSpecific.MaxLength = 6;
                this.radRange.Enabled = true;
                this.txtRangeFrom.Enabled = true;
                this.txtRangeTo.Enabled = true;
		    }

            // Rebuilds the group grid for the type code chosen above.
            this.RefreshGrid();
		}

       
		private void Search()
		{
			// Sets up the shared search dialog to return only customers, then opens it through a
			// message to the grandparent window. A null result leaves the text unchanged.
			JalreRa.SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.Customer;
			JalreRa.SearchDialog.frmSearchDlg.DisplayCustomer = true;
			JalreRa.SearchDialog.frmSearchDlg.DisplayService = false;
			JalreRa.SearchDialog.frmSearchDlg.DisplaySite = false;
			JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;
			WMessage.SendCommandMessage(this.Parent.Parent.Handle.ToInt32(), WMessage.WIN_WPARAM_TYPE.FIND_SCREEN);
			JalreRa.SearchDialog.SearchResult res = JalreRa.SearchDialog.frmSearchDlg.SearchResult;
			if (res != null)
			{
				txtSpecific.UnMaskedText = res.CustomerID.ToString();
			}
        }
        #endregion

        #region Initialize Screen
        private void InitializeFacilityGrid()
        {
            String lm01Query = "";
            // When TF01 has records, only the facilities listed for the current terminal are
            // shown. Quotes in the terminal id are doubled before it is put into the query.
            if (this._m_dbCompany.GetRecordCount("TF01") > 0)
            {
                string terminalId = (MelveZo.User.sTerminalID ?? "").Replace("'", "''");
                // Every row starts included, matching the checked master box; active facilities
                // sort first, then by name.
                lm01Query = "SELECT LM01_DSTE, LM01_NAME, CAST(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 AND LM01_DSTE IN (SELECT TF01_FCTY FROM tf01 WHERE TF01_TERM = '" + terminalId + "') ORDER BY LM01_ACTIVE DESC, LM01_NAME";
            }
            else
            {
                lm01Query = "SELECT LM01_DSTE, LM01_NAME, CAST(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
            }
            DataView dvFacility = this._m_dbCompany.GetDataView(lm01Query, "LM01");
            dvFacility.AllowNew = false;
            dvFacility.AllowDelete = false;
            dgFacility.DataSource = dvFacility;
            dgFacility.Refresh();
            if (dvFacility.Count > 0)
            {
                dgFacility.CurrentRowIndex = 0;
            }

            // The name and include columns take 85 and 15 percent of the width.
            dgFacility.PercentageSizeColumns(new int[] { 85, 15 });

            // Each call adds another subscription, so this method is meant to run once.
            col_Include.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(this.col_Include_BoolValueChanged);
            this.col_Name.CellFormatHandler += new TxInterface.CellFormatEventHandler(colourCells);
            col_Include.CellFormatHandler += new TxInterface.CellFormatEventHandler(colourCells);
        }

        private void colourCells(object sender, TxInterface.CellFormatEventArgs e) {
            // Highlights the current row and paints inactive facilities red; LM01_ACTIVE must hold
            // a bool.
            if (e.Row == this.dgFacility.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }

            DataView dv = (DataView)this.dgFacility.DataSource;
            if (!(bool)dv[e.Row]["LM01_ACTIVE"])
            {
                e.ForeBrush = Brushes.Red;
            }
        }
        #endregion
    }
}
