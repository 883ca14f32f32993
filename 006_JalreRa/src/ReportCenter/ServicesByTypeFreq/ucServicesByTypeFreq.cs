/*
 * A filter panel for a services-by-type-and-frequency report: week code, unit of measure,
 * container size range, lifts per week, compaction, account flags and a checkable list of service
 * types. The constructor builds the designer controls, fills the host panel, then calls
 * _Initialize. _Initialize loads the lookup tables, adds an "All" row to each combo and loads the
 * service-type grid. dtService backs that grid and is shared by the row-colouring handler and the
 * select-all checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using MelveZo;
using TxReport;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ServicesByTypeFreq
{
	/// <summary>
	/// Summary description for ucServicesByTypeFreq.
	/// </summary>
	public class ucServicesByTypeFreq : ucBase
	{
		private System.Windows.Forms.Label label1;
		public TxInterface.ComboBox cmbWeekCode;
		private System.Windows.Forms.Label label2;
		public TxMaskedTextBox txtContainerSizeFrom;
		private System.Windows.Forms.Label label3;
		public TxMaskedTextBox txtContainerSizeTo;
		private System.Windows.Forms.GroupBox gLiftsPerWeek;
		public System.Windows.Forms.RadioButton radNumLifts;
		public System.Windows.Forms.RadioButton radAllLifts;
		private System.Windows.Forms.GroupBox gCompaction;
		public System.Windows.Forms.RadioButton radLoose;
		public System.Windows.Forms.RadioButton radCompact;
		public System.Windows.Forms.RadioButton radAllCompaction;
		private TxDataGrid dgServiceTypes;
		public System.Windows.Forms.CheckBox chkIncludeClosed;
		public System.Windows.Forms.CheckBox chkIncludeSuspend;
		public System.Windows.Forms.CheckBox chkIncludeCustOwned;
		public System.Data.DataTable dtService;
		private System.Windows.Forms.CheckBox chkServicesType;
		public TxInterface.ComboBox cmbUOM;
		private System.Windows.Forms.Label label4;
		public TxMaskedTextBox txtLiftsPerWeek;
		private System.ComponentModel.IContainer components;

		public ucServicesByTypeFreq(Panel parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.components = null;

			//
			// The parent container needs to be style Opaque Panel so that this componet
			// will use on top of any other background color.
			//
			this.Parent = parent;
			// Fill the whole host panel from its top-left corner.
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

			// This runs after InitializeComponent because it binds data to controls that must
			// already exist.
			_Initialize();
		}
			
		// *************************************************
		/// User Procedures
		// *************************************************

		private void _Initialize()
		{			
			// Load the combo boxes.
			//

			// Week Code
			//
			DataRow nr;
			// Each combo gets an extra first row meaning "all": week code -1 here, an empty
			// unit-of-measure code below.
			DataTable weekCodes = _m_dbData.GetDataSet("SELECT * FROM WEEKCODE", "WEEKCODE").Tables[0];
			nr = weekCodes.NewRow();
			nr["WEEKCODE_DESC"] = "- " + "All Weeks" + " -";
			nr["WEEKCODE_CODE"] = -1;
			weekCodes.Rows.InsertAt(nr, 0);

			cmbWeekCode.DataSource = weekCodes.DefaultView;
			cmbWeekCode.DisplayMember = "WEEKCODE_DESC"; 
			cmbWeekCode.ValueMember = "WEEKCODE_CODE";

            // Only active units of measure whose cd04_type is below 4 are listed.
            DataTable uom = _m_dbCompany.GetDataSet("SELECT * FROM CD04 WHERE CD04_ACTIVE=1 and cd04_type<4", "CD04").Tables[0];
            nr = uom.NewRow();
            nr["CD04_DESC"] = "- All Units Of Measure -";
            nr["CD04_CODE"] = "";
			uom.Rows.InsertAt(nr, 0);

            cmbUOM.DataSource = uom.DefaultView;
            cmbUOM.ValueMember = "CD04_CODE";
			cmbUOM.DisplayMember = "CD04_DESC";

			// The table style is added before the grid is bound. Its MappingName "cd05" matches
			// the table name passed to GetDataSet in _LoadServiceTypeToGrid.
			_InitServiceTypeGrid();
			_LoadServiceTypeToGrid();
			
			// The defaults span the mask's full range: six integer places and two decimals allow
			// up to 999999.99.
			txtContainerSizeFrom.Text = "0.00";
			txtContainerSizeTo.Text = "999999.99";

			txtLiftsPerWeek.Text = "0";

			radAllLifts.Checked = true;

			// The designer leaves this box unchecked, so this line fires
			// chkServicesType_CheckedChanged. The grid load above must come first, or that handler
			// would find dtService null.
			chkServicesType.Checked = true;

			//set the lifts perweek fields
			txtLiftsPerWeek.Enabled = false;
			
		}

		#region Component Designer generated code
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

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbWeekCode = new TxInterface.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtContainerSizeFrom = new TxInterface.TxMaskedTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtContainerSizeTo = new TxInterface.TxMaskedTextBox();
			this.gLiftsPerWeek = new System.Windows.Forms.GroupBox();
			this.radNumLifts = new System.Windows.Forms.RadioButton();
			this.radAllLifts = new System.Windows.Forms.RadioButton();
			this.txtLiftsPerWeek = new TxInterface.TxMaskedTextBox();
			this.gCompaction = new System.Windows.Forms.GroupBox();
			this.radLoose = new System.Windows.Forms.RadioButton();
			this.radCompact = new System.Windows.Forms.RadioButton();
			this.radAllCompaction = new System.Windows.Forms.RadioButton();
			this.chkIncludeClosed = new System.Windows.Forms.CheckBox();
			this.dgServiceTypes = new TxInterface.TxDataGrid();
			this.chkIncludeSuspend = new System.Windows.Forms.CheckBox();
			this.chkIncludeCustOwned = new System.Windows.Forms.CheckBox();
			this.chkServicesType = new System.Windows.Forms.CheckBox();
			this.cmbUOM = new TxInterface.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.gLiftsPerWeek.SuspendLayout();
			this.gCompaction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Week Code:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbWeekCode
			// 
			this.cmbWeekCode.AllowDropListBoundChange = false;
			this.cmbWeekCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cmbWeekCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbWeekCode.AutoDropDownWidthSizing = true;
			this.cmbWeekCode.AutoSort = false;
			this.cmbWeekCode.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbWeekCode.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbWeekCode.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbWeekCode.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbWeekCode.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbWeekCode.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbWeekCode.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbWeekCode.ComboItemFormatHandler = null;
			this.cmbWeekCode.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbWeekCode.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbWeekCode.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbWeekCode.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbWeekCode.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbWeekCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbWeekCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWeekCode.DropDownWithSpace = true;
			this.cmbWeekCode.EmptyDisplayMember = null;
			this.cmbWeekCode.EmptyValue = false;
			this.cmbWeekCode.EmptyValueMember = null;
			this.cmbWeekCode.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbWeekCode.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbWeekCode.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbWeekCode.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbWeekCode.InactiveField = null;
			this.cmbWeekCode.Location = new System.Drawing.Point(94, 4);
			this.cmbWeekCode.Name = "cmbWeekCode";
			this.cmbWeekCode.Size = new System.Drawing.Size(222, 22);
			this.cmbWeekCode.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Container Sizes:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtContainerSizeFrom
			// 
			this.txtContainerSizeFrom.AllowNegetives = false;
			this.txtContainerSizeFrom.AllowNullValue = false;
			this.txtContainerSizeFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContainerSizeFrom.DefaultMeridiem = "AM";
			this.txtContainerSizeFrom.Location = new System.Drawing.Point(94, 33);
			this.txtContainerSizeFrom.Masked = TxInterface.Mask.Decimal;
			this.txtContainerSizeFrom.MaxDecimalPlaces = 2;
			this.txtContainerSizeFrom.MaxIntegerPlaces = 6;
			this.txtContainerSizeFrom.MaxLength = 9;
			this.txtContainerSizeFrom.Name = "txtContainerSizeFrom";
			this.txtContainerSizeFrom.Size = new System.Drawing.Size(68, 21);
			this.txtContainerSizeFrom.TabIndex = 1;
			this.txtContainerSizeFrom.UnMaskedText = "";
			this.txtContainerSizeFrom.UseErrorNotification = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(164, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "to";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtContainerSizeTo
			// 
			this.txtContainerSizeTo.AllowNegetives = false;
			this.txtContainerSizeTo.AllowNullValue = false;
			this.txtContainerSizeTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContainerSizeTo.DefaultMeridiem = "AM";
			this.txtContainerSizeTo.Location = new System.Drawing.Point(184, 33);
			this.txtContainerSizeTo.Masked = TxInterface.Mask.Decimal;
			this.txtContainerSizeTo.MaxDecimalPlaces = 2;
			this.txtContainerSizeTo.MaxIntegerPlaces = 6;
			this.txtContainerSizeTo.MaxLength = 9;
			this.txtContainerSizeTo.Name = "txtContainerSizeTo";
			this.txtContainerSizeTo.Size = new System.Drawing.Size(68, 21);
			this.txtContainerSizeTo.TabIndex = 2;
			this.txtContainerSizeTo.UnMaskedText = "";
			this.txtContainerSizeTo.UseErrorNotification = true;
			// 
			// gLiftsPerWeek
			// 
			this.gLiftsPerWeek.Controls.Add(this.radNumLifts);
			this.gLiftsPerWeek.Controls.Add(this.radAllLifts);
			this.gLiftsPerWeek.Controls.Add(this.txtLiftsPerWeek);
			this.gLiftsPerWeek.Location = new System.Drawing.Point(324, 4);
			this.gLiftsPerWeek.Name = "gLiftsPerWeek";
			this.gLiftsPerWeek.Size = new System.Drawing.Size(120, 76);
			this.gLiftsPerWeek.TabIndex = 6;
			this.gLiftsPerWeek.TabStop = false;
			this.gLiftsPerWeek.Text = "Lifts Per Week";
			// 
			// radNumLifts
			// 
			this.radNumLifts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radNumLifts.Location = new System.Drawing.Point(12, 44);
			this.radNumLifts.Name = "radNumLifts";
			this.radNumLifts.Size = new System.Drawing.Size(16, 24);
			this.radNumLifts.TabIndex = 2;
			this.radNumLifts.CheckedChanged += new System.EventHandler(this.radNumLifts_CheckedChanged);
			// 
			// radAllLifts
			// 
			this.radAllLifts.Checked = true;
			this.radAllLifts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllLifts.Location = new System.Drawing.Point(12, 20);
			this.radAllLifts.Name = "radAllLifts";
			this.radAllLifts.Size = new System.Drawing.Size(104, 24);
			this.radAllLifts.TabIndex = 0;
			this.radAllLifts.TabStop = true;
			this.radAllLifts.Text = "All";
			this.radAllLifts.CheckedChanged += new System.EventHandler(this.radAllLifts_CheckedChanged);
			// 
			// txtLiftsPerWeek
			// 
			this.txtLiftsPerWeek.AllowNegetives = false;
			this.txtLiftsPerWeek.AllowNullValue = false;
			this.txtLiftsPerWeek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLiftsPerWeek.DefaultMeridiem = "AM";
			this.txtLiftsPerWeek.Location = new System.Drawing.Point(28, 44);
			this.txtLiftsPerWeek.Masked = TxInterface.Mask.Decimal;
			this.txtLiftsPerWeek.MaxDecimalPlaces = 2;
			this.txtLiftsPerWeek.MaxIntegerPlaces = 4;
			this.txtLiftsPerWeek.Name = "txtLiftsPerWeek";
			this.txtLiftsPerWeek.Size = new System.Drawing.Size(68, 21);
			this.txtLiftsPerWeek.TabIndex = 1;
			this.txtLiftsPerWeek.UnMaskedText = null;
			this.txtLiftsPerWeek.UseErrorNotification = true;
			// 
			// gCompaction
			// 
			this.gCompaction.Controls.Add(this.radLoose);
			this.gCompaction.Controls.Add(this.radCompact);
			this.gCompaction.Controls.Add(this.radAllCompaction);
			this.gCompaction.Location = new System.Drawing.Point(456, 4);
			this.gCompaction.Name = "gCompaction";
			this.gCompaction.Size = new System.Drawing.Size(120, 100);
			this.gCompaction.TabIndex = 7;
			this.gCompaction.TabStop = false;
			this.gCompaction.Text = "Compaction";
			// 
			// radLoose
			// 
			this.radLoose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radLoose.Location = new System.Drawing.Point(12, 68);
			this.radLoose.Name = "radLoose";
			this.radLoose.Size = new System.Drawing.Size(104, 24);
			this.radLoose.TabIndex = 2;
			this.radLoose.Text = "Loose";
			// 
			// radCompact
			// 
			this.radCompact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCompact.Location = new System.Drawing.Point(12, 44);
			this.radCompact.Name = "radCompact";
			this.radCompact.Size = new System.Drawing.Size(104, 24);
			this.radCompact.TabIndex = 1;
			this.radCompact.Text = "Compact";
			// 
			// radAllCompaction
			// 
			this.radAllCompaction.Checked = true;
			this.radAllCompaction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllCompaction.Location = new System.Drawing.Point(12, 20);
			this.radAllCompaction.Name = "radAllCompaction";
			this.radAllCompaction.Size = new System.Drawing.Size(104, 24);
			this.radAllCompaction.TabIndex = 0;
			this.radAllCompaction.TabStop = true;
			this.radAllCompaction.Text = "All";
			// 
			// chkIncludeClosed
			// 
			this.chkIncludeClosed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkIncludeClosed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeClosed.Location = new System.Drawing.Point(4, 124);
			this.chkIncludeClosed.Name = "chkIncludeClosed";
			this.chkIncludeClosed.Size = new System.Drawing.Size(172, 24);
			this.chkIncludeClosed.TabIndex = 5;
			this.chkIncludeClosed.Text = "Include Closed Accounts?";
			this.chkIncludeClosed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dgServiceTypes
			// 
			this.dgServiceTypes.AllowColumnMoving = false;
			this.dgServiceTypes.AllowColumnResizing = false;
			this.dgServiceTypes.AllowMouseWheelScroll = true;
			this.dgServiceTypes.AllowRowDelete = false;
			this.dgServiceTypes.AllowRowMoving = false;
			this.dgServiceTypes.AllowRowResizing = false;
			this.dgServiceTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgServiceTypes.CannotMoveRowsBefore = ((System.Int16)(-1));
			this.dgServiceTypes.CaptionVisible = false;
			this.dgServiceTypes.CatchCmdKeys = false;
			this.dgServiceTypes.DataMember = "";
			this.dgServiceTypes.FlatMode = true;
			this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgServiceTypes.HScrollPosition = 0;
			this.dgServiceTypes.IgnoreMiddleClick = false;
			this.dgServiceTypes.IntelligentContextMenu = null;
			this.dgServiceTypes.KeyboardComboBox = false;
			this.dgServiceTypes.Location = new System.Drawing.Point(8, 156);
			this.dgServiceTypes.Name = "dgServiceTypes";
			this.dgServiceTypes.OnlyDoubleClickOnCell = true;
			this.dgServiceTypes.OnlySelectEntireRow = false;
			this.dgServiceTypes.OnlySelectOneRow = false;
			this.dgServiceTypes.OnlySingleClickOnCell = false;
			this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgServiceTypes.RightMouseSelects = false;
			this.dgServiceTypes.SelectEntireRowOnCellClick = false;
			this.dgServiceTypes.Size = new System.Drawing.Size(568, 384);
			this.dgServiceTypes.TabIndex = 9;
			this.dgServiceTypes.VScrollPosition = 0;
			// 
			// chkIncludeSuspend
			// 
			this.chkIncludeSuspend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkIncludeSuspend.Checked = true;
			this.chkIncludeSuspend.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkIncludeSuspend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeSuspend.Location = new System.Drawing.Point(4, 96);
			this.chkIncludeSuspend.Name = "chkIncludeSuspend";
			this.chkIncludeSuspend.Size = new System.Drawing.Size(172, 24);
			this.chkIncludeSuspend.TabIndex = 4;
			this.chkIncludeSuspend.Text = "Include Suspended Accounts?";
			this.chkIncludeSuspend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkIncludeCustOwned
			// 
			this.chkIncludeCustOwned.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkIncludeCustOwned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeCustOwned.Location = new System.Drawing.Point(364, 124);
			this.chkIncludeCustOwned.Name = "chkIncludeCustOwned";
			this.chkIncludeCustOwned.Size = new System.Drawing.Size(212, 24);
			this.chkIncludeCustOwned.TabIndex = 8;
			this.chkIncludeCustOwned.Text = "Include Customer Owned Containers?";
			this.chkIncludeCustOwned.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkServicesType
			// 
			this.chkServicesType.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.chkServicesType.Location = new System.Drawing.Point(30, 158);
			this.chkServicesType.Name = "chkServicesType";
			this.chkServicesType.Size = new System.Drawing.Size(16, 16);
			this.chkServicesType.TabIndex = 12;
			this.chkServicesType.UseVisualStyleBackColor = false;
			this.chkServicesType.CheckedChanged += new System.EventHandler(this.chkServicesType_CheckedChanged);
			// 
			// cmbUOM
			// 
			this.cmbUOM.AllowDropListBoundChange = false;
			this.cmbUOM.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cmbUOM.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbUOM.AutoDropDownWidthSizing = true;
			this.cmbUOM.AutoSort = false;
			this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbUOM.ComboItemFormatHandler = null;
			this.cmbUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUOM.DropDownWithSpace = true;
			this.cmbUOM.EmptyDisplayMember = null;
			this.cmbUOM.EmptyValue = false;
			this.cmbUOM.EmptyValueMember = null;
			this.cmbUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbUOM.InactiveField = null;
			this.cmbUOM.Location = new System.Drawing.Point(94, 60);
			this.cmbUOM.Name = "cmbUOM";
			this.cmbUOM.Size = new System.Drawing.Size(222, 22);
			this.cmbUOM.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 23);
			this.label4.TabIndex = 14;
			this.label4.Text = "Unit Of Measure:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ucServicesByTypeFreq
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbUOM);
			this.Controls.Add(this.chkServicesType);
			this.Controls.Add(this.chkIncludeCustOwned);
			this.Controls.Add(this.chkIncludeSuspend);
			this.Controls.Add(this.dgServiceTypes);
			this.Controls.Add(this.chkIncludeClosed);
			this.Controls.Add(this.gCompaction);
			this.Controls.Add(this.gLiftsPerWeek);
			this.Controls.Add(this.txtContainerSizeTo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtContainerSizeFrom);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbWeekCode);
			this.Controls.Add(this.label1);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucServicesByTypeFreq";
			this.gLiftsPerWeek.ResumeLayout(false);
			this.gLiftsPerWeek.PerformLayout();
			this.gCompaction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void _InitServiceTypeGrid()
		{
			//Clear the table.
			//
			dgServiceTypes.TableStyles.Clear();
			dgServiceTypes.CaptionVisible = false;

			BoolColumn boolCol = new BoolColumn();
			boolCol.MappingName = "cd05_used";
			boolCol.NullValue = System.DBNull.Value;
			boolCol.FalseValue = false;
			boolCol.TrueValue = true;
			boolCol.AllowNull = false;
			// With the designer width of 568 this gives the checkbox column 55 pixels and the
			// description column 494. The zero-width code column stays in the style but is not
			// seen.
			boolCol.Width = (int)(dgServiceTypes.Width * 0.1) - 1;
			boolCol.HeaderText = "";
			boolCol.Alignment = HorizontalAlignment.Left;
			boolCol.SingleClickCheckBoxChange = true;
			// All three columns share ColourServiceType, so a whole row is highlighted and
			// coloured together.
			boolCol.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

			TextBoxColumn txtCol = new TextBoxColumn();
			txtCol.Format = "";
			txtCol.FormatInfo = null;
			txtCol.MappingName = "cd05_code";
			txtCol.Width = 0;
			txtCol.HeaderText = "Service";
			txtCol.MakeCellsUnEditable = true;
			txtCol.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

			TextBoxColumn txtCol2 = new TextBoxColumn();
			txtCol2.Format = "";
			txtCol2.FormatInfo = null;
			txtCol2.MappingName = "cd05_desc";
			txtCol2.Width = (int)(dgServiceTypes.Width * 0.87);
			txtCol2.HeaderText = "Service Type";
			txtCol2.MakeCellsUnEditable = false;
			txtCol2.TextBox.MaxLength = 35;
			// This later assignment wins, so descriptions stay read-only despite the false set
			// above.
			txtCol2.MakeCellsUnEditable = true;
			txtCol2.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);
			
			//Build the Table Style.
			//
			TableStylesCollection tableStyle = new TableStylesCollection();
			tableStyle.GridColumnStyles.Add(boolCol);
			tableStyle.GridColumnStyles.Add(txtCol);
			tableStyle.GridColumnStyles.Add(txtCol2);
			tableStyle.MappingName = "cd05";
			tableStyle.RowHeadersVisible = false;
			tableStyle.SelectionBackColor = Color.FromArgb(245, 247, 179);
			tableStyle.SelectionForeColor = Color.Black;
			tableStyle.AllowSorting = false;

			dgServiceTypes.TableStyles.Add(tableStyle);
		}

		private void _LoadServiceTypeToGrid()
		{
			//Load the Grid
			//

			dtService = _m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code", "cd05").Tables[0];
			// The unbound checkbox column is added after code, desc and active, so it sits at
			// index 3. The loops that write dr[3] depend on that position.
			dtService.Columns.Add(new DataColumn("cd05_used", typeof(bool)));

			// Stops the grid from showing a blank row for adding new records.
			dtService.DefaultView.AllowNew = false;
			dgServiceTypes.DataSource = dtService.DefaultView;

			foreach (DataRow dr in dtService.Rows)
			{
				// Every service type starts selected.
				dr[3] = true;
			}
		}



		/// <summary>
		/// e.Row indexes the same DefaultView that the grid is bound to. The row with the grid's
		/// current index gets the selection colour and every other row gets white. Inactive types
		/// are drawn in red, and the query sorts them after active ones.
		/// </summary>
		protected void ColourServiceType(object sender, CellFormatEventArgs e) 
		{
			//If this row is the one with the focus then always make sure it is formated with 
			//the highlight color.  For some reason this wasn't always happeneing with the defaults
			//OnPaint functionality. (and boy is there lots of that!!)
			//
			if (e.Row == dgServiceTypes.CurrentRowIndex)
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
			else
				e.BackBrush = new SolidBrush(Color.White);

			//If the service type is marked as inactive display it differently.
			//
			if (!(Boolean)dtService.DefaultView[e.Row]["cd05_active"])
				e.ForeBrush = Brushes.Red;
		}

		/// <summary>
		/// Sets or clears every service type at once from the small checkbox placed over the grid.
		/// </summary>
		private void chkServicesType_CheckedChanged(object sender, System.EventArgs e)
		{
			foreach (DataRow dr in dtService.Rows)
			{
				dr[3] = chkServicesType.Checked;
			}
		}

		/// <summary>
		/// Choosing "All" disables the lift-count box. Its value is left as it was.
		/// </summary>
		private void radAllLifts_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radAllLifts.Checked == true)
			{
				txtLiftsPerWeek.Enabled = false;
			}
		}

		/// <summary>
		/// Choosing a specific lift count enables the box and moves focus into it for typing.
		/// </summary>
		private void radNumLifts_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radNumLifts.Checked == true)
			{
				txtLiftsPerWeek.Enabled = true;
				txtLiftsPerWeek.Focus();
			}
		}
		
	}

}
