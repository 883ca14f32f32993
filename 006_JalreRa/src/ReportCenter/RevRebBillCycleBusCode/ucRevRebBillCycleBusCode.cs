/*
 * Builds the option panel for a revenue report: a billing period, a customer number range, a
 * grouping choice and the codes or facilities to include. The constructor fills the period combo
 * and selects the current period. The Load handler then branches on the first character of the
 * company type. For "0" it shows a facility grid next to a customer type grid and relabels the
 * grouping radios. Otherwise it hides the facility grid and lets rad_Click build the code grid for
 * the checked radio. Each code grid gets an added "_used" bool column that the header checkbox
 * sets on every row, and selections are left in public fields for the caller to read.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TxInterface;
using MelveZo.MessageDialogs;

#endregion

namespace JalreRa.ReportCenter.RevRebBillCycleBusCode
{
    public class ucRevRebBillCycleBusCode : Common.ucBase
	{
        #region  Object Declarations

        private Label               label3;
        private Label               label4;
        public  NumericUpDown       udCustomerTo;
        public  NumericUpDown       udCustomerFrom;
        private GroupBox            gReportBy;
        public  RadioButton         radBillingCycle;
        public  RadioButton         radBusinessCode;
        public  RadioButton         radBillingBusiness;
        public  RadioButton		    radBusinessBilling;
        public  TxDataGrid          dgReportByCode;
        private CheckBox            chkServicesType;
        private System.ComponentModel.IContainer components;
        public TxInterface.ComboBox cmbPeriod;
        private Label label1;
        public CheckBox             chkLedgerOnly;
        public TxDataGrid dgFacility;
        private CheckBox chkFacility;
        /// <summary>
        /// While true, toggling chkFacility rewrites INCLUDE on every facility row; it is false
        /// only around the uncheck in col_IncludeF_BoolValueChanged, so clearing one row's box
        /// unticks the header without clearing every other row.
        /// </summary>
        private bool _bFacility = true; // skips the checked changed handler while the values are set in code
        private TableStylesCollection tscFacility;
        private BoolColumn col_IncludeF;
        private TextBoxColumn col_Facility;
        /// <summary>
        /// Replaced on each _LoadServiceTypeToGrid call; its columns are in the order code, desc,
        /// active, used, and ColourServiceType and chkServicesType_CheckedChanged reach the last
        /// two by index 2 and 3.
        /// </summary>
        public DataTable dtService;
        /// <summary>
        /// Filled only when the company type starts with "0"; every row carries an INCLUDE flag and
        /// an LM01_ACTIVE flag read when cells are painted.
        /// </summary>
        public DataView dvFacility;
        public CheckBox chkDrillDown;
        #endregion

        #region "Constructor"

        public ucRevRebBillCycleBusCode( Panel parent )
		{
			// Required for Win Form Designer support
			InitializeComponent();
			// With components null, Dispose skips its container branch and only calls
			// base.Dispose.
			components = null;

			this.Parent = parent;
			// Places the panel at the parent's origin and sizes it to the parent's full size.
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // pettid based on BILLING PERIOD
            string sSQL = "select pett_id, convert(varchar(12),pett_sdate, 109)+' - '+convert(varchar(12),pett_edate, 109) as pettdesc, PETT_CLOSEDATE from pett order by pett_sdate, pett_edate";
            // Each period shows as its start and end dates in SQL Server style 109, cut to 12
            // characters, ordered by start then end date; PETT_CLOSEDATE stays in the view for
            // cmbPeriod_SelectedIndexChanged, which looks it up by SelectedIndex.
            this.cmbPeriod.DataSource       = _m_dbCompany.GetDataView(sSQL, "pett");
            this.cmbPeriod.ValueMember      = "pett_id";
            this.cmbPeriod.DisplayMember    = "pettdesc";
            TxObjects.TxPETT objTxPETT      = new TxObjects.TxPETT();
            this.cmbPeriod.SelectedValue    = objTxPETT.CurrentPeriodID;

            // All four radios share one handler, which reads their Checked states rather than the
            // sender, so Load can also call it with nulls.
            this.radBillingCycle.       Click += new EventHandler(rad_Click);
            this.radBusinessCode.       Click += new EventHandler(rad_Click);
            this.radBillingBusiness.    Click += new EventHandler(rad_Click);
            this.radBusinessBilling.    Click += new EventHandler(rad_Click);
        }
        #endregion

        #region "Component Designer Generated Code"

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
					
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.udCustomerTo = new System.Windows.Forms.NumericUpDown();
			this.udCustomerFrom = new System.Windows.Forms.NumericUpDown();
			this.gReportBy = new System.Windows.Forms.GroupBox();
			this.radBusinessBilling = new System.Windows.Forms.RadioButton();
			this.radBillingBusiness = new System.Windows.Forms.RadioButton();
			this.radBusinessCode = new System.Windows.Forms.RadioButton();
			this.radBillingCycle = new System.Windows.Forms.RadioButton();
			this.dgReportByCode = new TxInterface.TxDataGrid();
			this.chkServicesType = new System.Windows.Forms.CheckBox();
			this.cmbPeriod = new TxInterface.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkLedgerOnly = new System.Windows.Forms.CheckBox();
			this.dgFacility = new TxInterface.TxDataGrid();
			this.tscFacility = new TxInterface.TableStylesCollection();
			this.col_IncludeF = new TxInterface.BoolColumn();
			this.col_Facility = new TxInterface.TextBoxColumn();
			this.chkFacility = new System.Windows.Forms.CheckBox();
			this.chkDrillDown = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).BeginInit();
			this.gReportBy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Customer From:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.TabIndex = 4;
			this.label4.Text = "Customer To:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// udCustomerTo
			// 
			this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udCustomerTo.Location = new System.Drawing.Point(128, 78);
			this.udCustomerTo.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udCustomerTo.Name = "udCustomerTo";
			this.udCustomerTo.Size = new System.Drawing.Size(76, 21);
			this.udCustomerTo.TabIndex = 5;
			this.udCustomerTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udCustomerTo.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udCustomerTo.Leave += new System.EventHandler(this.udCustomerTo_Leave);
			// 
			// udCustomerFrom
			// 
			this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udCustomerFrom.Location = new System.Drawing.Point(128, 48);
			this.udCustomerFrom.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udCustomerFrom.Name = "udCustomerFrom";
			this.udCustomerFrom.Size = new System.Drawing.Size(76, 21);
			this.udCustomerFrom.TabIndex = 3;
			this.udCustomerFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udCustomerFrom.Leave += new System.EventHandler(this.udCustomerFrom_Leave);
			// 
			// gReportBy
			// 
			this.gReportBy.Controls.Add(this.radBusinessBilling);
			this.gReportBy.Controls.Add(this.radBillingBusiness);
			this.gReportBy.Controls.Add(this.radBusinessCode);
			this.gReportBy.Controls.Add(this.radBillingCycle);
			this.gReportBy.Location = new System.Drawing.Point(406, 4);
			this.gReportBy.Name = "gReportBy";
			this.gReportBy.Size = new System.Drawing.Size(202, 124);
			this.gReportBy.TabIndex = 12;
			this.gReportBy.TabStop = false;
			this.gReportBy.Text = "Report By";
			// 
			// radBusinessBilling
			// 
			this.radBusinessBilling.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBusinessBilling.Location = new System.Drawing.Point(12, 92);
			this.radBusinessBilling.Name = "radBusinessBilling";
			this.radBusinessBilling.Size = new System.Drawing.Size(184, 24);
			this.radBusinessBilling.TabIndex = 3;
			this.radBusinessBilling.Text = "Customer Type / Billing Cycle";
			// 
			// radBillingBusiness
			// 
			this.radBillingBusiness.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBillingBusiness.Location = new System.Drawing.Point(12, 68);
			this.radBillingBusiness.Name = "radBillingBusiness";
			this.radBillingBusiness.Size = new System.Drawing.Size(184, 24);
			this.radBillingBusiness.TabIndex = 2;
			this.radBillingBusiness.Text = "Billing Cycle / Customer Type";
			// 
			// radBusinessCode
			// 
			this.radBusinessCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBusinessCode.Location = new System.Drawing.Point(12, 44);
			this.radBusinessCode.Name = "radBusinessCode";
			this.radBusinessCode.Size = new System.Drawing.Size(164, 24);
			this.radBusinessCode.TabIndex = 1;
			this.radBusinessCode.Text = "Customer Type";
			// 
			// radBillingCycle
			// 
			this.radBillingCycle.Checked = true;
			this.radBillingCycle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radBillingCycle.Location = new System.Drawing.Point(12, 20);
			this.radBillingCycle.Name = "radBillingCycle";
			this.radBillingCycle.Size = new System.Drawing.Size(164, 24);
			this.radBillingCycle.TabIndex = 0;
			this.radBillingCycle.TabStop = true;
			this.radBillingCycle.Text = "Billing Cycle";
			// 
			// dgReportByCode
			// 
			this.dgReportByCode.AllowColumnMoving = false;
			this.dgReportByCode.AllowColumnResizing = false;
			this.dgReportByCode.AllowMouseWheelScroll = true;
			this.dgReportByCode.AllowRowDelete = false;
			this.dgReportByCode.AllowRowMoving = false;
			this.dgReportByCode.AllowRowResizing = false;
			this.dgReportByCode.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgReportByCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgReportByCode.CannotMoveRowsBefore = -1;
			this.dgReportByCode.CaptionVisible = false;
			this.dgReportByCode.CatchCmdKeys = false;
			this.dgReportByCode.DataMember = "";
			this.dgReportByCode.FlatMode = true;
			this.dgReportByCode.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgReportByCode.HScrollPosition = 0;
			this.dgReportByCode.IgnoreMiddleClick = false;
			this.dgReportByCode.IntelligentContextMenu = null;
			this.dgReportByCode.KeyboardComboBox = false;
			this.dgReportByCode.Location = new System.Drawing.Point(6, 170);
			this.dgReportByCode.Name = "dgReportByCode";
			this.dgReportByCode.OnlyDoubleClickOnCell = true;
			this.dgReportByCode.OnlySelectEntireRow = false;
			this.dgReportByCode.OnlySelectOneRow = false;
			this.dgReportByCode.OnlySingleClickOnCell = false;
			this.dgReportByCode.RequireMouseDownBeforeMouseUp = false;
			this.dgReportByCode.RightMouseSelects = false;
			this.dgReportByCode.SelectEntireRowOnCellClick = false;
			this.dgReportByCode.Size = new System.Drawing.Size(304, 338);
			this.dgReportByCode.TabIndex = 8;
			this.dgReportByCode.VScrollPosition = 0;
			// 
			// chkServicesType
			// 
			this.chkServicesType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkServicesType.Location = new System.Drawing.Point(20, 172);
			this.chkServicesType.Name = "chkServicesType";
			this.chkServicesType.Size = new System.Drawing.Size(16, 16);
			this.chkServicesType.TabIndex = 9;
			this.chkServicesType.UseVisualStyleBackColor = false;
			this.chkServicesType.CheckedChanged += new System.EventHandler(this.chkServicesType_CheckedChanged);
			// 
			// cmbPeriod
			// 
			this.cmbPeriod.AllowDropListBoundChange = false;
			this.cmbPeriod.AutoDropDownWidthSizing = true;
			this.cmbPeriod.AutoSort = false;
			this.cmbPeriod.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbPeriod.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbPeriod.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbPeriod.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbPeriod.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbPeriod.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbPeriod.ComboItemFormatHandler = null;
			this.cmbPeriod.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbPeriod.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbPeriod.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbPeriod.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbPeriod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPeriod.DropDownWithSpace = true;
			this.cmbPeriod.EmptyDisplayMember = null;
			this.cmbPeriod.EmptyValue = false;
			this.cmbPeriod.EmptyValueMember = null;
			this.cmbPeriod.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbPeriod.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbPeriod.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbPeriod.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbPeriod.InactiveField = null;
			this.cmbPeriod.Location = new System.Drawing.Point(128, 17);
			this.cmbPeriod.Name = "cmbPeriod";
			this.cmbPeriod.Size = new System.Drawing.Size(256, 22);
			this.cmbPeriod.TabIndex = 1;
			this.cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbPeriod_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Period:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkLedgerOnly
			// 
			this.chkLedgerOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkLedgerOnly.Location = new System.Drawing.Point(28, 107);
			this.chkLedgerOnly.Name = "chkLedgerOnly";
			this.chkLedgerOnly.Size = new System.Drawing.Size(310, 24);
			this.chkLedgerOnly.TabIndex = 6;
			this.chkLedgerOnly.Text = "Report General Journal Entry Only";
			this.chkLedgerOnly.CheckedChanged += new System.EventHandler(this.chkLedgerOnly_CheckedChanged);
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
			this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgFacility.CannotMoveRowsBefore = -1;
			this.dgFacility.CaptionVisible = false;
			this.dgFacility.CatchCmdKeys = true;
			this.dgFacility.DataMember = "";
			this.dgFacility.FlatMode = true;
			this.dgFacility.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFacility.HScrollPosition = 0;
			this.dgFacility.IgnoreMiddleClick = false;
			this.dgFacility.IntelligentContextMenu = null;
			this.dgFacility.KeyboardComboBox = false;
			this.dgFacility.Location = new System.Drawing.Point(329, 170);
			this.dgFacility.Name = "dgFacility";
			this.dgFacility.OnlyDoubleClickOnCell = false;
			this.dgFacility.OnlySelectEntireRow = true;
			this.dgFacility.OnlySelectOneRow = true;
			this.dgFacility.OnlySingleClickOnCell = true;
			this.dgFacility.RequireMouseDownBeforeMouseUp = false;
			this.dgFacility.RightMouseSelects = false;
			this.dgFacility.SelectEntireRowOnCellClick = true;
			this.dgFacility.Size = new System.Drawing.Size(291, 338);
			this.dgFacility.TabIndex = 10;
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
			this.col_IncludeF.AllowNull = false;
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
			// chkFacility
			// 
			this.chkFacility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkFacility.Checked = true;
			this.chkFacility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFacility.Location = new System.Drawing.Point(338, 172);
			this.chkFacility.Name = "chkFacility";
			this.chkFacility.Size = new System.Drawing.Size(16, 16);
			this.chkFacility.TabIndex = 11;
			this.chkFacility.UseVisualStyleBackColor = false;
			this.chkFacility.CheckedChanged += new System.EventHandler(this.chkFacility_CheckedChanged);
			// 
			// chkDrillDown
			// 
			this.chkDrillDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkDrillDown.Location = new System.Drawing.Point(28, 137);
			this.chkDrillDown.Name = "chkDrillDown";
			this.chkDrillDown.Size = new System.Drawing.Size(310, 24);
			this.chkDrillDown.TabIndex = 7;
			this.chkDrillDown.Text = "Include Drill Down";
			// 
			// ucRevRebBillCycleBusCode
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.chkDrillDown);
			this.Controls.Add(this.chkFacility);
			this.Controls.Add(this.dgFacility);
			this.Controls.Add(this.chkLedgerOnly);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbPeriod);
			this.Controls.Add(this.chkServicesType);
			this.Controls.Add(this.dgReportByCode);
			this.Controls.Add(this.gReportBy);
			this.Controls.Add(this.udCustomerTo);
			this.Controls.Add(this.udCustomerFrom);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucRevRebBillCycleBusCode";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucRevRebBillCycleBusCode_Load);
			((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).EndInit();
			this.gReportBy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region "Functions"
        private void udCustomerFrom_Leave(object sender, EventArgs e)
        {
            _ValidatingCustomerNums();
        }
        private void udCustomerTo_Leave(object sender, EventArgs e)
        {
            _ValidatingCustomerNums();
        }
        /// <summary>
        /// Only warns; both values stay as entered, and equal values pass.
        /// </summary>
        private void _ValidatingCustomerNums()
        {
            if (this.udCustomerFrom.Value > this.udCustomerTo.Value)
            {
                TxMessageDialog.Show("Customer From Number must be less than Customer To Number!", "G/L Revenue");
            }
        }
        #endregion

        #region "Evetns"

        /// <summary>
        /// Acts only when the company type starts with "1". Billing Cycle loads the cd17 table,
        /// Customer Type loads cd11, and the two combined groupings hide the code grid. The grid
        /// style is rebuilt before the data is bound because the style's mapping name must match
        /// the table name.
        /// </summary>
        private void rad_Click(object sender, EventArgs e)
        {
            // Depends on Customer Type 
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
            {
                // Billing Cycle / Customer Type
                if (this.radBillingCycle.Checked == true)
                {
                    this._ShowDg(true);
                    this._InitServiceTypeGrid("cd17", "Billing Cycle");
                    this._LoadServiceTypeToGrid("cd17");
                }

                // Customer Type
                if (this.radBusinessCode.Checked == true)
                {
                    this._ShowDg(true);
                    this._InitServiceTypeGrid("cd11", "Customer Type");
                    this._LoadServiceTypeToGrid("cd11");
                }

                // With Sub Report
                if (this.radBillingBusiness.Checked == true || this.radBusinessBilling.Checked == true)
                {
                    this._ShowDg(false);
                }
            }
        }
        /// <summary>
        /// The column mapping names tableName + "_used" and tableName + "_desc" must match the
        /// columns that _LoadServiceTypeToGrid creates. The style's MappingName must equal the
        /// DataTable name, which is tableName in both methods.
        /// </summary>
        private void _InitServiceTypeGrid( string tableName, string title )
        {
            TableStylesCollection   tsCol;
            BoolColumn              col;
            TextBoxColumn           textBoxColumn;
            
            this.dgReportByCode.TableStyles.Clear();    
            this.dgReportByCode.CaptionVisible = false;

            col                                 = new BoolColumn();
            col.MappingName                     = tableName + "_used";
            col.NullValue                       = DBNull.Value;
            col.FalseValue                      = false;		// 0
            col.TrueValue                       = true;			// 1
            col.AllowNull                       = false;
            col.Width                           = (int)(this.dgReportByCode.Width * 0.1) - 1;
            col.HeaderText                      = "";
            col.Alignment                       = HorizontalAlignment.Left;
            col.SingleClickCheckBoxChange       = true;
            col.CellFormatHandler               = new CellFormatEventHandler(ColourServiceType);

			textBoxColumn = new TextBoxColumn();
			textBoxColumn.Format				= "";
			textBoxColumn.FormatInfo			= null;
			textBoxColumn.MappingName			= tableName + "_desc";
			textBoxColumn.Width					= (int)(this.dgReportByCode.Width * 0.67);
			textBoxColumn.HeaderText			= title;
			textBoxColumn.MakeCellsUnEditable	= false;
            textBoxColumn.TextBox.MaxLength     = 35;
            // This later assignment is the one that stands, so the description cells are not
            // editable.
            textBoxColumn.MakeCellsUnEditable   = true;
            textBoxColumn.CellFormatHandler     = new CellFormatEventHandler(ColourServiceType);


            tsCol = new TableStylesCollection();
            tsCol.GridColumnStyles.Add(col);	
            tsCol.GridColumnStyles.Add(textBoxColumn);
            tsCol.MappingName                   = tableName;
            tsCol.RowHeadersVisible             = false;
            tsCol.SelectionBackColor            = Color.FromArgb(245, 247, 179);
			tsCol.SelectionForeColor            = Color.Black;
            tsCol.AllowSorting                  = false;
            this.dgReportByCode.TableStyles.Add(tsCol);
            this.dgReportByCode.PercentageSizeColumns( new Int32[] {15, 85} );
		}
        private void InitializeFacilityGrid()
        {
            // A made-up first row (empty DSTE, active, included) stands for no or several
            // facilities. The ORDER BY applies to the whole UNION, sorting active rows first and
            // then by name, and the leading space sorts this row ahead of names that start with
            // letters or digits. Only LM01 rows with LM01_OWN = 2 are listed. Every INCLUDE starts
            // true, matching chkFacility, which the designer sets to checked.
            string sSQL = @"SELECT '' AS LM01_DSTE, ' No Facility / Multi Facilities' AS LM01_NAME, cast(1 as bit) AS INCLUDE, CAST(1 AS BIT) AS LM01_ACTIVE UNION ALL ";
            sSQL += "SELECT LM01_DSTE, LM01_NAME, cast(1 as bit) AS INCLUDE, LM01_ACTIVE FROM LM01 WHERE LM01_OWN = 2 ORDER BY LM01_ACTIVE DESC, LM01_NAME";
            this.dvFacility = _m_dbCompany.GetDataView(sSQL, "LM01");
            this.dvFacility.AllowNew = false;
            this.dvFacility.AllowDelete = false;
            this.dgFacility.DataSource = dvFacility;
            this.dgFacility.Refresh();
            if (dvFacility.Count > 0)
            {
                this.dgFacility.CurrentRowIndex = 0;
            }
        }
        /// <summary>
        /// Unticking a row's INCLUDE box unticks the header without touching the other rows.
        /// Ticking a row again does not re-tick the header.
        /// </summary>
        private void col_IncludeF_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (e.Row < this.dvFacility.Count) // e.Row starts at 0
            {
                if (!e.BoolValue)
                {
                    _bFacility = false; // this prevent sub unexpected events caused by loading the values by our functions
                    this.chkFacility.Checked = false;
                    _bFacility = true;
                }
            }
        }
        /// <summary>
        /// Gives the current row the same yellow as the selection colour and other rows white.
        /// Facilities whose LM01_ACTIVE is false are painted red; the made-up first row is always
        /// active.
        /// </summary>
        private void colourCells( object sender, CellFormatEventArgs e )
        {
            if(this.dgFacility.CurrentRowIndex != e.Row)
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            //is current record active? if not, show as red
            if (!(Boolean)((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"])
            {
                e.ForeBrush = Brushes.Red;
            }
            else //active
            {
                e.ForeBrush = Brushes.Black;
            }
        }
        /// <summary>
        /// Load calls this before InitializeFacilityGrid, so the paint and checkbox handlers are in
        /// place when the view is bound.
        /// </summary>
        private void InitializeDataGridFormatting()
        {
            col_Facility.CellFormatHandler  += colourCells;
            col_IncludeF.CellFormatHandler  += new CellFormatEventHandler(colourCells);
            col_IncludeF.BoolValueChanged   += new BoolValueChangedEventHandler(col_IncludeF_BoolValueChanged);
            // Auto format the two columns
            this.dgFacility.PercentageSizeColumns(new int[] { 15, 85 }); //first column (include) is 15% width, the second column (facility) 85%
        }

        private void chkFacility_CheckedChanged(object sender, EventArgs e)
        {
            if (_bFacility)
            {
                // Every row takes the header's state, and AcceptChanges then commits the edits so
                // the rows do not remain marked modified.
                foreach (DataRowView row in ((DataView)dgFacility.DataSource))
                    row["INCLUDE"] = chkFacility.Checked;
                ((DataView)this.dgFacility.DataSource).Table.AcceptChanges();
                dgFacility.Refresh(); //force the grid to refresh itself
            }
        }
        /// <summary>
        /// The query returns code, desc and active in that order and names the table tableName, so
        /// it matches the style from _InitServiceTypeGrid; the "_used" column is added afterwards
        /// as the fourth column.
        /// </summary>
        private void _LoadServiceTypeToGrid(String tableName)
        {
            //1. load select code and decription
            dtService = _m_dbCompany.GetDataSet("select " + tableName + "_code, " + tableName + "_desc, " + tableName + "_active from " + tableName + " order by " + tableName + "_ACTIVE DESC, " + tableName + "_DESC", tableName).Tables[0];

            //2. add a column to Table to used as bool column
            dtService.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));

            // set Dataview 
            dtService.DefaultView.AllowNew      = false;
            dtService.DefaultView.AllowDelete   = false;
            this.dgReportByCode.DataSource      = dtService.DefaultView;

            // set default values to dataset
            foreach (DataRow row in dtService.Rows)
            {
                // Each row starts false. In the shown call paths chkServicesType is unchecked
                // before the line below runs, either by _ShowDg or by its initial state. Setting
                // it to true therefore raises chkServicesType_CheckedChanged, which flips every
                // row to true, so a fresh load has all codes selected.
                row[tableName + "_used"]  = false;
            }

            // default
            chkServicesType.Checked             = true;
        }
        /// <summary>
        /// Column 2 is the active flag; a bit value prints as "True" and stays black, while false
        /// or null text turns red. The e.Row bound check skips rows past the table.
        /// </summary>
        protected void ColourServiceType( Object sender, CellFormatEventArgs e )
        {
            // inactive red
            if (e.Row < dtService.Rows.Count && !dtService.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE"))
            {
                e.ForeBrush = Brushes.Red;
            }

            // background color
            if( e.Row == this.dgReportByCode.CurrentRowIndex )
            {
                e.BackBrush = new SolidBrush( Color.FromArgb(245, 247, 179) );
            }
            else
            {
                e.BackBrush = new SolidBrush( Color.White );
            }
        }

        private void chkServicesType_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow row in dtService.Rows)
		    {
			    // Index 3 is the added "_used" column.
			    row[Convert.ToInt32(3)] = this.chkServicesType.Checked;
		    }
        }
        /// <summary>
        /// The "0" company type gets the facility grid plus a fixed Customer Type grid, with the
        /// radios relabelled for facilities. Any other type hides the facility controls and builds
        /// the grid for the default Billing Cycle radio through rad_Click.
        /// </summary>
        private void ucRevRebBillCycleBusCode_Load( object sender, EventArgs e )
        {
            // Depends on Customer Type 
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "0")
            {
                InitializeDataGridFormatting();
                this.InitializeFacilityGrid();

                this._InitServiceTypeGrid("cd11", "Customer Type");
                this._LoadServiceTypeToGrid("cd11");

                this.radBillingCycle.Text = "Facility";                
                this.radBusinessBilling.Text = "CustomerType / Facility";
                this.radBillingBusiness.Text = "Facility / Customer Type";
                
            }
            else
            {
                this.dgFacility.Hide();
                this.chkFacility.Hide();
                rad_Click(null, null);
            }
        }
        private void _ShowDg( Boolean bShow )
        {
            this.chkServicesType.Visible = bShow;
            // The uncheck runs even when showing, so the next _LoadServiceTypeToGrid re-check
            // fires and selects every row.
            this.chkServicesType.Checked = false;
            this.dgReportByCode.Visible = bShow;
        }

        private void chkLedgerOnly_CheckedChanged(object sender, EventArgs e)
        {
            // When drill-down is hidden (forced on for a closed period), ledger-only leaves it
            // untouched. Otherwise ledger-only clears and disables it.
            if( this.chkDrillDown.Visible == true ) 
            {
                if (this.chkLedgerOnly.Checked == true)
                {
                    this.chkDrillDown.Checked = false;
                    this.chkDrillDown.Enabled = false;
                }
                else
                {
                    this.chkDrillDown.Enabled = true;
                }
            }
        }

        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the combo is still being bound, SelectedValue can be the row object itself
            // rather than pett_id; this guard skips that case.
            if( this.cmbPeriod.SelectedValue.ToString() != "System.Data.DataRowView" )
            {
                //check if the selected period is end of period, if yes then should not allow 'drill down' to ledger
                DataView dvCloseDateInfo = (DataView)this.cmbPeriod.DataSource;
                // For company type "1", drill-down is forced on and hidden when two things hold:
                // the selected period has a close date, and GL01 has no rows with GL01_PETT at or
                // below the selected id. Any other case shows it unchecked. The view is indexed by
                // SelectedIndex, so the combo order must match the view order.
                if (MelveZo.User.sCompanyType.Substring(0, 1) == "1" // Depends on Customer Type 
                    && dvCloseDateInfo[this.cmbPeriod.SelectedIndex]["PETT_CLOSEDATE"] != DBNull.Value && this._m_dbCompany.GetRecordCount("GL01 WHERE GL01_PETT <= " + this.cmbPeriod.SelectedValue.ToString()) == 0)
                {
                    this.chkDrillDown.Checked = true;
                    this.chkDrillDown.Visible = false;
                }
                else
                {
                    this.chkDrillDown.Checked = false;
                    this.chkDrillDown.Visible = true;
                }
                // If ledger-only was checked, this raises chkLedgerOnly_CheckedChanged, which
                // re-enables a visible drill-down box disabled earlier.
                this.chkLedgerOnly.Checked = false;
            }
        }
        #endregion
    }
}
