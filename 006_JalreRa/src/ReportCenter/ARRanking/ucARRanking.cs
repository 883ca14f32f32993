/*
 * Builds the parameter panel for an accounts receivable ranking report and fills it with choices
 * when the control loads. A report-type group of radio buttons enables or disables its own inputs,
 * and the aged date is held at or before the user's expiration date. Two checkbox grids list
 * customer types (CD11) and collection agents (CD52), each from a table given an extra boolean
 * "_used" column, and a master checkbox above each grid ticks or clears every row. The Load
 * handler sets the order: aging ranges, then the type grid's style and data, then the agent grid,
 * then the sales rep combo. The master checkbox handlers use dtService and dtCollectionAgents, so
 * those tables must be loaded before either checkbox changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ARRanking
{
    public class ucARRanking : JalreRa.ReportCenter.Common.ucBase
    {
        private System.Windows.Forms.GroupBox gReportType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Gets its list in the Load handler, with two extra "all reps" entries at the top that
        /// both have code 0.
        /// </summary>
        public TxInterface.ComboBox cmbSalesRep;
        private Label label3;
        /// <summary>
        /// Starts at 999999, the largest value its six-digit integer mask allows.
        /// </summary>
        public TxMaskedTextBox txtMaxNumToPrint;
        /// <summary>
        /// Kept at or before User.ExpirationDate, once on Load and again each time focus leaves the
        /// picker.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dtAgedDate;
        public System.Windows.Forms.RadioButton radAllCustomers;
        private System.Windows.Forms.RadioButton radOverXDays;
        private Label label5;
        private CheckBox chkServicesType;
        public TxDataGrid dgReportByCode;
        public TxMaskedTextBox txtOverDays;
        /// <summary>
        /// Null until the Load handler runs _LoadServiceTypeToGrid, which also adds its cd11_used
        /// column.
        /// </summary>
        public System.Data.DataTable dtService;
        public System.Windows.Forms.RadioButton radOverCredit;
        private CheckBox chkAllCollAgents;
        public TxDataGrid dgCollectionAgents;
        /// <summary>
        /// Null until _InitCollAgentGrid runs; after that it holds the CD52 rows, one added row,
        /// and the cd52_used column at index 3.
        /// </summary>
        public System.Data.DataTable dtCollectionAgents;
        public System.Windows.Forms.CheckBox chkSort;
        public System.Windows.Forms.RadioButton radAgingRange;
        private System.Windows.Forms.Label label6;
        public TxInterface.ComboBox cmbAgingDays1;
        private System.Windows.Forms.Label label4;
        public TxMaskedTextBox txtAmountTo;
        public TxMaskedTextBox txtAmountFrom;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ucARRanking(Panel parent)
        {
            InitializeComponent();

            // Required designer variable.
            components = null;

            Parent = parent;
            // Sizes the control to fill the parent panel it was given.
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // Only a message is shown here; the control is still built, attached and loaded.
            if (User.bDisplayPricing == false)
            {
                TxMessageDialog.Show("You don't have right to run this report!", "Account Receivable Ranking Report");
            }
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAmountTo = new TxInterface.TxMaskedTextBox();
            this.txtAmountFrom = new TxInterface.TxMaskedTextBox();
            this.cmbAgingDays1 = new TxInterface.ComboBox();
            this.radAgingRange = new System.Windows.Forms.RadioButton();
            this.radOverCredit = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOverDays = new TxInterface.TxMaskedTextBox();
            this.radOverXDays = new System.Windows.Forms.RadioButton();
            this.radAllCustomers = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtAgedDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSalesRep = new TxInterface.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaxNumToPrint = new TxInterface.TxMaskedTextBox();
            this.chkServicesType = new System.Windows.Forms.CheckBox();
            this.dgReportByCode = new TxInterface.TxDataGrid();
            this.chkAllCollAgents = new System.Windows.Forms.CheckBox();
            this.dgCollectionAgents = new TxInterface.TxDataGrid();
            this.chkSort = new System.Windows.Forms.CheckBox();
            this.gReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgents)).BeginInit();
            this.SuspendLayout();
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.label4);
            this.gReportType.Controls.Add(this.txtAmountTo);
            this.gReportType.Controls.Add(this.txtAmountFrom);
            this.gReportType.Controls.Add(this.cmbAgingDays1);
            this.gReportType.Controls.Add(this.radAgingRange);
            this.gReportType.Controls.Add(this.radOverCredit);
            this.gReportType.Controls.Add(this.label5);
            this.gReportType.Controls.Add(this.txtOverDays);
            this.gReportType.Controls.Add(this.radOverXDays);
            this.gReportType.Controls.Add(this.radAllCustomers);
            this.gReportType.Controls.Add(this.label6);
            this.gReportType.Location = new System.Drawing.Point(8, 4);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(257, 226);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(28, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 24);
            this.label4.TabIndex = 13;
            this.label4.Text = "and Aging Amounts between";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.AllowNegetives = false;
            this.txtAmountTo.AllowNullValue = false;
            this.txtAmountTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountTo.DefaultMeridiem = "AM";
            this.txtAmountTo.Enabled = false;
            this.txtAmountTo.Location = new System.Drawing.Point(161, 143);
            this.txtAmountTo.Masked = Mask.Currency;
            this.txtAmountTo.MaxDecimalPlaces = 2;
            this.txtAmountTo.MaxIntegerPlaces = 7;
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(88, 21);
            this.txtAmountTo.TabIndex = 12;
            this.txtAmountTo.Text = "$0.00";
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.UnMaskedText = "0.00";
            this.txtAmountTo.UseErrorNotification = true;
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.AllowNegetives = false;
            this.txtAmountFrom.AllowNullValue = false;
            this.txtAmountFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountFrom.DefaultMeridiem = "AM";
            this.txtAmountFrom.Enabled = false;
            this.txtAmountFrom.Location = new System.Drawing.Point(40, 143);
            this.txtAmountFrom.Masked = Mask.Currency;
            this.txtAmountFrom.MaxDecimalPlaces = 2;
            this.txtAmountFrom.MaxIntegerPlaces = 7;
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(88, 21);
            this.txtAmountFrom.TabIndex = 11;
            this.txtAmountFrom.Text = "$0.00";
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.UnMaskedText = "0.00";
            this.txtAmountFrom.UseErrorNotification = true;
            // 
            // cmbAgingDays1
            // 
            this.cmbAgingDays1.AllowDropListBoundChange = false;
            this.cmbAgingDays1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbAgingDays1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAgingDays1.AutoDropDownWidthSizing = true;
            this.cmbAgingDays1.AutoSort = false;
            this.cmbAgingDays1.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAgingDays1.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbAgingDays1.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbAgingDays1.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbAgingDays1.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbAgingDays1.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbAgingDays1.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbAgingDays1.ComboItemFormatHandler = null;
            this.cmbAgingDays1.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAgingDays1.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbAgingDays1.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbAgingDays1.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbAgingDays1.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbAgingDays1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAgingDays1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgingDays1.DropDownWithSpace = true;
            this.cmbAgingDays1.EmptyDisplayMember = null;
            this.cmbAgingDays1.EmptyValue = false;
            this.cmbAgingDays1.EmptyValueMember = null;
            this.cmbAgingDays1.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAgingDays1.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbAgingDays1.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbAgingDays1.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbAgingDays1.InactiveField = null;
            this.cmbAgingDays1.Location = new System.Drawing.Point(49, 89);
            this.cmbAgingDays1.Name = "cmbAgingDays1";
            this.cmbAgingDays1.Size = new System.Drawing.Size(200, 22);
            this.cmbAgingDays1.TabIndex = 10;
            // 
            // radAgingRange
            // 
            this.radAgingRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAgingRange.Location = new System.Drawing.Point(12, 64);
            this.radAgingRange.Name = "radAgingRange";
            this.radAgingRange.Size = new System.Drawing.Size(200, 24);
            this.radAgingRange.TabIndex = 4;
            this.radAgingRange.Text = "Aging Days";
            this.radAgingRange.CheckedChanged += new System.EventHandler(this.radAgingRange_CheckedChanged);
            // 
            // radOverCredit
            // 
            this.radOverCredit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radOverCredit.Location = new System.Drawing.Point(12, 187);
            this.radOverCredit.Name = "radOverCredit";
            this.radOverCredit.Size = new System.Drawing.Size(200, 24);
            this.radOverCredit.TabIndex = 9;
            this.radOverCredit.Text = "Over Credit Warning / Credit Limit";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(120, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 23);
            this.label5.TabIndex = 3;
            this.label5.Text = "Days";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOverDays
            // 
            this.txtOverDays.AllowNegetives = false;
            this.txtOverDays.AllowNullValue = false;
            this.txtOverDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOverDays.DefaultMeridiem = "AM";
            this.txtOverDays.Enabled = false;
            this.txtOverDays.Location = new System.Drawing.Point(60, 42);
            this.txtOverDays.Masked = Mask.Integer;
            this.txtOverDays.MaxDecimalPlaces = 0;
            this.txtOverDays.MaxIntegerPlaces = 4;
            this.txtOverDays.Name = "txtOverDays";
            this.txtOverDays.Size = new System.Drawing.Size(56, 21);
            this.txtOverDays.TabIndex = 2;
            this.txtOverDays.Text = "0";
            this.txtOverDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOverDays.UnMaskedText = "0";
            this.txtOverDays.UseErrorNotification = true;
            // 
            // radOverXDays
            // 
            this.radOverXDays.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radOverXDays.Location = new System.Drawing.Point(12, 41);
            this.radOverXDays.Name = "radOverXDays";
            this.radOverXDays.Size = new System.Drawing.Size(48, 24);
            this.radOverXDays.TabIndex = 1;
            this.radOverXDays.Text = "Over";
            this.radOverXDays.CheckedChanged += new System.EventHandler(this.radOverXDays_CheckedChanged);
            // 
            // radAllCustomers
            // 
            this.radAllCustomers.Checked = true;
            this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllCustomers.Location = new System.Drawing.Point(12, 17);
            this.radAllCustomers.Name = "radAllCustomers";
            this.radAllCustomers.Size = new System.Drawing.Size(140, 24);
            this.radAllCustomers.TabIndex = 0;
            this.radAllCustomers.TabStop = true;
            this.radAllCustomers.Text = "All Customers";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(129, 143);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "and";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(340, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Aged Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtAgedDate
            // 
            this.dtAgedDate.Location = new System.Drawing.Point(408, 7);
            this.dtAgedDate.Name = "dtAgedDate";
            this.dtAgedDate.Size = new System.Drawing.Size(200, 21);
            this.dtAgedDate.TabIndex = 2;
            this.dtAgedDate.Leave += new System.EventHandler(this.dtAgedDate_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(340, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sales Rep:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSalesRep
            // 
            this.cmbSalesRep.AllowDropListBoundChange = false;
            this.cmbSalesRep.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbSalesRep.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSalesRep.AutoDropDownWidthSizing = true;
            this.cmbSalesRep.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSalesRep.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSalesRep.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSalesRep.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSalesRep.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSalesRep.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbSalesRep.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSalesRep.ComboItemFormatHandler = null;
            this.cmbSalesRep.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSalesRep.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSalesRep.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSalesRep.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSalesRep.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSalesRep.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSalesRep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSalesRep.DropDownWithSpace = true;
            this.cmbSalesRep.EmptyDisplayMember = null;
            this.cmbSalesRep.EmptyValue = false;
            this.cmbSalesRep.EmptyValueMember = null;
            this.cmbSalesRep.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSalesRep.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSalesRep.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSalesRep.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbSalesRep.InactiveField = null;
            this.cmbSalesRep.Location = new System.Drawing.Point(408, 35);
            this.cmbSalesRep.Name = "cmbSalesRep";
            this.cmbSalesRep.Size = new System.Drawing.Size(200, 22);
            this.cmbSalesRep.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(292, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Maximum # To Print:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxNumToPrint
            // 
            this.txtMaxNumToPrint.AllowNegetives = false;
            this.txtMaxNumToPrint.AllowNullValue = false;
            this.txtMaxNumToPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxNumToPrint.DefaultMeridiem = "AM";
            this.txtMaxNumToPrint.Location = new System.Drawing.Point(408, 63);
            this.txtMaxNumToPrint.Masked = Mask.Integer;
            this.txtMaxNumToPrint.MaxDecimalPlaces = 0;
            this.txtMaxNumToPrint.MaxIntegerPlaces = 6;
            this.txtMaxNumToPrint.Name = "txtMaxNumToPrint";
            this.txtMaxNumToPrint.Size = new System.Drawing.Size(92, 21);
            this.txtMaxNumToPrint.TabIndex = 6;
            this.txtMaxNumToPrint.Text = "999999";
            this.txtMaxNumToPrint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxNumToPrint.UnMaskedText = "999999";
            this.txtMaxNumToPrint.UseErrorNotification = true;
            // 
            // chkServicesType
            // 
            this.chkServicesType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkServicesType.Location = new System.Drawing.Point(14, 251);
            this.chkServicesType.Name = "chkServicesType";
            this.chkServicesType.Size = new System.Drawing.Size(16, 16);
            this.chkServicesType.TabIndex = 8;
            this.chkServicesType.UseVisualStyleBackColor = false;
            this.chkServicesType.CheckedChanged += new System.EventHandler(this.chkServicesType_CheckedChanged);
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
            this.dgReportByCode.Location = new System.Drawing.Point(4, 249);
            this.dgReportByCode.Name = "dgReportByCode";
            this.dgReportByCode.OnlyDoubleClickOnCell = true;
            this.dgReportByCode.OnlySelectEntireRow = false;
            this.dgReportByCode.OnlySelectOneRow = false;
            this.dgReportByCode.OnlySingleClickOnCell = false;
            this.dgReportByCode.RequireMouseDownBeforeMouseUp = false;
            this.dgReportByCode.RightMouseSelects = false;
            this.dgReportByCode.SelectEntireRowOnCellClick = false;
            this.dgReportByCode.Size = new System.Drawing.Size(293, 274);
            this.dgReportByCode.TabIndex = 9;
            this.dgReportByCode.VScrollPosition = 0;
            // 
            // chkAllCollAgents
            // 
            this.chkAllCollAgents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllCollAgents.Location = new System.Drawing.Point(325, 253);
            this.chkAllCollAgents.Name = "chkAllCollAgents";
            this.chkAllCollAgents.Size = new System.Drawing.Size(16, 16);
            this.chkAllCollAgents.TabIndex = 10;
            this.chkAllCollAgents.UseVisualStyleBackColor = false;
            this.chkAllCollAgents.CheckedChanged += new System.EventHandler(this.chkAllCollAgents_CheckedChanged);
            // 
            // dgCollectionAgents
            // 
            this.dgCollectionAgents.AllowColumnMoving = false;
            this.dgCollectionAgents.AllowColumnResizing = false;
            this.dgCollectionAgents.AllowMouseWheelScroll = true;
            this.dgCollectionAgents.AllowRowDelete = false;
            this.dgCollectionAgents.AllowRowMoving = false;
            this.dgCollectionAgents.AllowRowResizing = false;
            this.dgCollectionAgents.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCollectionAgents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCollectionAgents.CannotMoveRowsBefore = -1;
            this.dgCollectionAgents.CaptionVisible = false;
            this.dgCollectionAgents.CatchCmdKeys = false;
            this.dgCollectionAgents.DataMember = "";
            this.dgCollectionAgents.FlatMode = true;
            this.dgCollectionAgents.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCollectionAgents.HScrollPosition = 0;
            this.dgCollectionAgents.IgnoreMiddleClick = false;
            this.dgCollectionAgents.IntelligentContextMenu = null;
            this.dgCollectionAgents.KeyboardComboBox = false;
            this.dgCollectionAgents.Location = new System.Drawing.Point(315, 251);
            this.dgCollectionAgents.Name = "dgCollectionAgents";
            this.dgCollectionAgents.OnlyDoubleClickOnCell = true;
            this.dgCollectionAgents.OnlySelectEntireRow = false;
            this.dgCollectionAgents.OnlySelectOneRow = false;
            this.dgCollectionAgents.OnlySingleClickOnCell = false;
            this.dgCollectionAgents.RequireMouseDownBeforeMouseUp = false;
            this.dgCollectionAgents.RightMouseSelects = false;
            this.dgCollectionAgents.SelectEntireRowOnCellClick = false;
            this.dgCollectionAgents.Size = new System.Drawing.Size(293, 272);
            this.dgCollectionAgents.TabIndex = 11;
            this.dgCollectionAgents.VScrollPosition = 0;
            // 
            // chkSort
            // 
            this.chkSort.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSort.Checked = true;
            this.chkSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSort.Location = new System.Drawing.Point(315, 206);
            this.chkSort.Name = "chkSort";
            this.chkSort.Size = new System.Drawing.Size(293, 24);
            this.chkSort.TabIndex = 7;
            this.chkSort.Text = "Show results grouped by Collection Agent";
            this.chkSort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucARRanking
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkSort);
            this.Controls.Add(this.chkAllCollAgents);
            this.Controls.Add(this.dgCollectionAgents);
            this.Controls.Add(this.chkServicesType);
            this.Controls.Add(this.dgReportByCode);
            this.Controls.Add(this.txtMaxNumToPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbSalesRep);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtAgedDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gReportType);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucARRanking";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucARRanking_Load);
            this.gReportType.ResumeLayout(false);
            this.gReportType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Initialization Code
        /// <summary>
        /// Replaces the type grid's table style with three columns named tableName + "_used",
        /// "_code" and "_desc", so the bound table must have columns with those names. With the
        /// designer width of 293, the checkbox column is (int)29.3 - 1 = 28 pixels wide and the
        /// description is (int)249.05 = 249. The code column has width 0, so it is bound but not
        /// visible.
        /// </summary>
        private void _InitServiceTypeGrid(string tableName, string title)
        {
            // First clear the tablestyles that are there
            dgReportByCode.TableStyles.Clear();

            // 2. Initialize the datagrid's caption and visibility.
            dgReportByCode.CaptionVisible = false;

            // 3. Initialize the datagrid's column values now.

            // Create the first column, the boolean selector
            BoolColumn active = new BoolColumn();
            active.MappingName = tableName + "_used";  // datasource name
            active.NullValue = System.DBNull.Value;
            active.FalseValue = false;
            active.TrueValue = true;
            active.AllowNull = false;
            active.Width = (int)(dgReportByCode.Width * .10) - 1;
            active.HeaderText = "";
            active.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            active.SingleClickCheckBoxChange = true;
            // All three columns use the same format handler, so a row is coloured the same way in
            // every cell.
            active.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

            // Create the second column, the code
            TextBoxColumn code = new TextBoxColumn();
            code.Format = "";
            code.FormatInfo = null;
            code.MappingName = tableName + "_code";
            code.Width = 0;
            code.HeaderText = "Code";
            code.MakeCellsUnEditable = true;
            code.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

            // Create the third column, the description
            TextBoxColumn desc = new TextBoxColumn();
            desc.Format = "";
            desc.FormatInfo = null;
            desc.MappingName = tableName + "_desc";
            desc.Width = (int)(dgReportByCode.Width * .85);
            desc.HeaderText = title;
            desc.MakeCellsUnEditable = false;
            desc.TextBox.MaxLength = 35;
            // This later assignment is the one that holds, so description cells cannot be edited.
            desc.MakeCellsUnEditable = true;
            desc.CellFormatHandler += new CellFormatEventHandler(ColourServiceType);

            // Create a tableStyle Collection
            TableStylesCollection dgLocalTableStyles = new TableStylesCollection();

            // Add the columns to the current tablestyle
            dgLocalTableStyles.GridColumnStyles.Add(active);
            dgLocalTableStyles.GridColumnStyles.Add(code);
            dgLocalTableStyles.GridColumnStyles.Add(desc);

            // Apply the the above column styles to the current table
            dgLocalTableStyles.MappingName = tableName;

            // Make the row header not appear
            dgLocalTableStyles.RowHeadersVisible = false;

            // Set the colours of selectivity on the data grid
            dgLocalTableStyles.SelectionBackColor = Color.FromArgb(245, 247, 179);
            dgLocalTableStyles.SelectionForeColor = Color.Black;

            // This should disable the click-sorting of the data grid
            dgLocalTableStyles.AllowSorting = false;

            // Finally, set the tablestyle to the datagrid
            dgReportByCode.TableStyles.Add(dgLocalTableStyles);
        }

        /// <summary>
        /// Must run after _InitServiceTypeGrid with the same tableName, because the style's column
        /// names have to match the "_used" column added here.
        /// </summary>
        private void _LoadServiceTypeToGrid(string tableName)
        {
            // Next, load the data from the database

            // Load the allCode DataView with the appropriate data
            dtService = TxGlobalDataView.GetDataView("CD11", "", "CD11_ACTIVE DESC, CD11_DESC").Table;

            // Add the additional column that the datagrid requires
            dtService.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
            // Users cannot add or delete rows through the grid; they can only tick the checkbox
            // column.
            dtService.DefaultView.AllowNew = false;
            dtService.DefaultView.AllowDelete = false;

            // Bind data to grid
            dgReportByCode.DataSource = dtService.DefaultView;

            foreach (DataRow dr in dtService.Rows)
            {
                // DataRow lookup by name ignores case when no exact match exists, so "CD11_USED"
                // finds the cd11_used column added above. This only works while tableName is
                // "cd11".
                dr["CD11_USED"] = false;
            }

            // The designer leaves this box unchecked, so setting it here raises
            // chkServicesType_CheckedChanged, which overwrites the false values above with true.
            // The grid therefore starts with every type selected.
            chkServicesType.Checked = true;
        }

        /// <summary>
        /// Row indexes are positions in the sorted DefaultView, so the value is read through the
        /// view and not the table. A row whose column 2 does not read "TRUE" in any letter case
        /// (for example False or DBNull, which become "FALSE" or "") is drawn in red. The current
        /// row gets the yellow selection colour and every other row white, with a new brush on each
        /// call.
        /// </summary>
        protected void ColourServiceType(object sender, TxInterface.CellFormatEventArgs e)
        {
            // Skips the lookup for row indexes past the end of the table, such as a row the grid
            // draws beyond the data.
            if (e.Row < dtService.Rows.Count)
            {
                // "attemtpting to appear inactive for outside the boundary of the table"
                if (dtService.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE") == false)
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
            }

            if (e.Row == dgReportByCode.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
        }

        private void chkServicesType_CheckedChanged(object sender, EventArgs e)
        {
            dgReportByCode.Focus();
            // Covers every row of the table, including any the view does not show.
            foreach (DataRow dr in dtService.Rows)
            {
                dr["CD11_USED"] = chkServicesType.Checked;
            }
        }

        private void chkAllCollAgents_CheckedChanged(object sender, EventArgs e)
        {
            dgCollectionAgents.Focus();
            foreach (DataRow dr in dtCollectionAgents.Rows)
            {
                // Index 3 is the "_used" column appended after the three CD52 columns.
                dr[3] = chkAllCollAgents.Checked;
            }
        }

        /// <summary>
        /// Unlike the type grid, this method both styles the grid and loads its data, so it has no
        /// separate load step. The description column is 87% of the width: (int)(293 * .87) = 254
        /// pixels.
        /// </summary>
        private void _InitCollAgentGrid(string tableName, string title)
        {
            // First clear the tablestyles that are there
            dgCollectionAgents.TableStyles.Clear();

            // 2. Initialize the datagrid's caption and visibility.
            dgCollectionAgents.CaptionVisible = false;

            // 3. Initialize the datagrid's column values now.

            // Create the first column, the boolean selector
            BoolColumn active = new BoolColumn();
            active.MappingName = tableName + "_used";  // datasource name
            active.NullValue = System.DBNull.Value;
            active.FalseValue = false;
            active.TrueValue = true;
            active.AllowNull = false;
            active.Width = (int)(dgCollectionAgents.Width * .10) - 1;
            active.HeaderText = "";
            active.Alignment = System.Windows.Forms.HorizontalAlignment.Left;
            active.SingleClickCheckBoxChange = true;
            active.CellFormatHandler += new CellFormatEventHandler(ColourCollectionAgent);

            // Create the second column, the code
            TextBoxColumn code = new TextBoxColumn();
            code.Format = "";
            code.FormatInfo = null;
            code.MappingName = tableName + "_code";
            code.Width = 0;
            code.HeaderText = "Code";
            code.MakeCellsUnEditable = true;
            code.CellFormatHandler += new CellFormatEventHandler(ColourCollectionAgent);

            // Create the third column, the description
            TextBoxColumn desc = new TextBoxColumn();
            desc.Format = "";
            desc.FormatInfo = null;
            desc.MappingName = tableName + "_desc";
            desc.Width = (int)(dgCollectionAgents.Width * .87);
            desc.HeaderText = title;
            desc.MakeCellsUnEditable = false;
            desc.TextBox.MaxLength = 35;
            desc.MakeCellsUnEditable = true;
            desc.CellFormatHandler += new CellFormatEventHandler(ColourCollectionAgent);

            // Create a tableStyle Collection
            TableStylesCollection dgLocalTableStyles = new TableStylesCollection();

            // Add the columns to the current tablestyle
            dgLocalTableStyles.GridColumnStyles.Add(active);
            dgLocalTableStyles.GridColumnStyles.Add(code);
            dgLocalTableStyles.GridColumnStyles.Add(desc);

            // Apply the the above column styles to the current table
            dgLocalTableStyles.MappingName = tableName;

            // Make the row header not appear
            dgLocalTableStyles.RowHeadersVisible = false;

            // Set the colours of selectivity on the data grid
            dgLocalTableStyles.SelectionBackColor = Color.FromArgb(245, 247, 179);
            dgLocalTableStyles.SelectionForeColor = Color.Black;

            // This should disable the click-sorting of the data grid
            dgLocalTableStyles.AllowSorting = false;

            // Finally, set the tablestyle to the datagrid
            dgCollectionAgents.TableStyles.Add(dgLocalTableStyles);

            // Next, load the data from the database

            // Load the allCode DataView with the appropriate data
            dtCollectionAgents = TxGlobalDataView.GetDataView("CD52", "", "").Table;

            // Add the additional column that the datagrid requires
            dtCollectionAgents.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
            // The four values fill the three CD52 columns and the new "_used" column in order, so
            // any change to CD52's columns shifts these positions and the index 3 used below.
            dtCollectionAgents.Rows.Add(new Object[] { "", "- No Collection Agent Defined -", 1, 0 });
            // The sort is set on the view rather than in the query, so the added row is sorted
            // together with the loaded ones.
            dtCollectionAgents.DefaultView.Sort = "CD52_ACTIVE DESC, CD52_DESC";

            // Bind data to grid
            dgCollectionAgents.DataSource = dtCollectionAgents.DefaultView;
            dtCollectionAgents.DefaultView.AllowNew = false;
            dtCollectionAgents.DefaultView.AllowDelete = false;

            foreach (DataRow dr in dtCollectionAgents.Rows)
            {
                dr[3] = false;
            }

            // As with the type grid, this raises chkAllCollAgents_CheckedChanged and selects every
            // agent, including the added row.
            chkAllCollAgents.Checked = true;
        }

        protected void ColourCollectionAgent(object sender, TxInterface.CellFormatEventArgs e)
        {
            // Uses the same rule as ColourServiceType: view column 2 not reading "TRUE" gives red
            // text, and the grid's current row gets the yellow background.
            if (e.Row < dtCollectionAgents.Rows.Count)
            {
                // "attemtpting to appear inactive for outside the boundary of the table"
                if (dtCollectionAgents.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE") == false)
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
            }

            if (e.Row == dgCollectionAgents.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Caps the aged date first, then fills the combos and grids. The type grid must be styled
        /// before it is loaded, and both grids must be in place before their checkbox handlers can
        /// run.
        /// </summary>
        private void ucARRanking_Load(object sender, EventArgs e)
        {
            // Limit the 'as at' date to the system date key
            if (MelveZo.User.ExpirationDate < dtAgedDate.Value)
            {
                dtAgedDate.Value = MelveZo.User.ExpirationDate;
            }

            //Populate combo boxes and datagrids
            InitializeAgingRanges();
            
            _InitServiceTypeGrid("cd11", "Customer Type");
            _LoadServiceTypeToGrid("cd11");

            _InitCollAgentGrid("cd52", "Collection Agents");
            TxInterface.ComboBox cbo;

            //Load Sales Rep combo box
            cbo = cmbSalesRep;
            // Attached before DataSource is set, so the item colouring is active when the list
            // first fills.
            cbo.ComboItemFormatHandler += new ComboItemFormatEventHandler(ActivityComboColouring);

            DataTable dt = TxGlobalDataView.GetDataView("cd07", "", "cd07_active desc, cd07_desc").Table;
            DataRow dr;
            dr = dt.NewRow();
            dr["cd07_code"] = 0;
            dr["cd07_desc"] = "- All Reps (Sorted) -";
            dr["cd07_active"] = "true";
            // Each new row goes in at index 0, so this "Sorted" row ends up at index 1 once the
            // next row is inserted above it.
            dt.Rows.InsertAt(dr, 0);

            dr = dt.NewRow();
            dr["cd07_code"] = 0;
            dr["cd07_desc"] = "- All Reps (Unsorted) -";
            dr["cd07_active"] = "true";
            // After this insert, index 0 is "- All Reps (Unsorted) -" and index 1 is "- All Reps
            // (Sorted) -". Both have code 0, so only the selected position tells them apart.
            dt.Rows.InsertAt(dr, 0);

            cmbSalesRep.DataSource = dt.DefaultView;
            cmbSalesRep.ValueMember = "cd07_code";
            cmbSalesRep.DisplayMember = "cd07_desc";
            dt.DefaultView.AllowDelete = false;

            // The grouping checkbox is enabled only when the agent table has rows.
            if (dtCollectionAgents.Rows.Count == 0)
            {
                chkSort.Enabled = false;
            }
            else
            {
                chkSort.Enabled = true;
            }
            
            //Report Type Radio Buttons
            cmbAgingDays1.Enabled = false;
        }

        private void ActivityComboColouring(object sender, TxInterface.ComboItemFormatEventArgs e)
        {
            // Looks up the item by its index in the bound view. The two inserted "all reps" rows
            // have cd07_active "true", so they are never drawn in red.
            if (((DataView)cmbSalesRep.DataSource)[e.Index]["cd07_active"].ToString().ToUpper().Equals("TRUE") == false)
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }

        private void radOverXDays_CheckedChanged(object sender, EventArgs e)
        {
            if (radOverXDays.Checked)
            {
                txtOverDays.Enabled = true;
            }
            else
            {
                txtOverDays.Enabled = false;
            }
        }

        private void dtAgedDate_Leave(object sender, System.EventArgs e)
        {
            // Catches dates typed or picked after load that go past the limit. The value is reset
            // rather than refused.
            if (User.ExpirationDate < dtAgedDate.Value)
            {
                TxMessageDialog.Show("Aged Date exceeds system date key.", "Account Receivable Ranking Report");
                dtAgedDate.Value = User.ExpirationDate;
            }
        }

        /// <summary>
        /// Builds five bucket labels from the first four User.AgingBuckets limits. Each range
        /// starts one past the previous limit. For example, limits 30, 60, 90 and 120 give "0 - 30
        /// Days", "31 - 60 Days", "61 - 90 Days", "91 - 120 Days" and "Over 120 Days".
        /// </summary>
        private void InitializeAgingRanges()
        {
            string rangeVal = "0 - " + MelveZo.User.AgingBuckets[0] + " Days";
            string range2Val = (MelveZo.User.AgingBuckets[0] + 1) + " - " + MelveZo.User.AgingBuckets[1] + " Days";
            string range3Val = (MelveZo.User.AgingBuckets[1] + 1) + " - " + MelveZo.User.AgingBuckets[2] + " Days";
            string range4Val = (MelveZo.User.AgingBuckets[2] + 1) + " - " + MelveZo.User.AgingBuckets[3] + " Days";
            string range5Val = "Over " + MelveZo.User.AgingBuckets[3] + " Days";

            DataTable dt = new DataTable("Aging2");
            // The columns are added without a type, so bucket values 1 to 5 are stored as strings.
            dt.Columns.Add("bucket");
            dt.Columns.Add("rangeVal");
            dt.Rows.Add(1, rangeVal);
            dt.Rows.Add(2, range2Val);
            dt.Rows.Add(3, range3Val);
            dt.Rows.Add(4, range4Val);
            dt.Rows.Add(5, range5Val);

            cmbAgingDays1.DataSource = dt.DefaultView;
            cmbAgingDays1.ValueMember = "bucket";
            cmbAgingDays1.DisplayMember = "rangeval";
        }

        /// <summary>
        /// The combo and both amount boxes follow this radio button. When it is cleared, the
        /// amounts go back to 0.00, but the selected bucket is kept.
        /// </summary>
        private void radAgingRange_CheckedChanged(object sender, EventArgs e)
        {
            cmbAgingDays1.Enabled = radAgingRange.Checked;
            txtAmountFrom.Enabled = radAgingRange.Checked;
            txtAmountTo.Enabled = radAgingRange.Checked;

            if (!radAgingRange.Checked)
            {
                txtAmountFrom.UnMaskedText = "0.00";
                txtAmountTo.UnMaskedText = "0.00";
            }
        }

        #endregion

    }
}
