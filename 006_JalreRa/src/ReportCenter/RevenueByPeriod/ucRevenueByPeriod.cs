/*
 * Collects the options for a revenue comparison between two date periods: two start/end date
 * pairs, a service-type checklist, a unit of measure, and, only when detail printing is ticked, a
 * percentage threshold and a change-type checklist. On load it builds two tables in the shared
 * DataSet ds, each with a boolean INCLUDE column bound to a grid. A master checkbox above each
 * grid sets INCLUDE on every row at once. Unticking a single row clears that master checkbox, and
 * the two bCheck flags stop that clearing from also unticking every row. VerifyEntry shows a
 * message and returns false at the first rule the entries break.
 */
#region Namespaces

using System;
using System.Data;
using System.Drawing;
using MelveZo;
using TxInterface;
using System.Windows.Forms;

#endregion

namespace JalreRa.ReportCenter.RevenueByPeriod
{
    /// <summary>
    /// Summary description for ucRevenueByPeriod.
    /// </summary>
    public class ucRevenueByPeriod : JalreRa.ReportCenter.Common.ucBase
    {
        #region Fields

        /// <summary>
        /// Caption for every validation message shown by VerifyEntry.
        /// </summary>
        private const string WINDOW_TITLE = "Revenue Comparison by Period";
        /// <summary>
        /// While false, chkIncludeChange_CheckedChanged skips copying the master checkbox state to
        /// the CHANGE rows; it is lowered only around the clearing done in
        /// colIncludeChange_BoolValueChanged.
        /// </summary>
        private bool bCheckChangeFlag;
        /// <summary>
        /// Same role as bCheckChangeFlag, but for chkIncludeService and the CD05 rows.
        /// </summary>
        private bool bCheckServiceFlag;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        #region Variables

        public CheckBox chkSortBySalesRep;
        public CheckBox chkSortByServiceType;
        public CheckBox chkPrintDetail;
        private Panel pnlDetailInformation;
        private Label label5;
        private Label label6;
        public TxDataGrid dgServiceTypes;
        public TxMaskedTextBox txtChangesExceeding;
        private TableStylesCollection tscServiceType;
        private TextBoxColumn colDescription;
        private BoolColumn colIncludeService;
        public CheckBox chkIncludeService;
        public CheckBox chkIncludeChange;
        public TxDataGrid dgChanges;
        private TableStylesCollection tscChange;
        private TextBoxColumn colDesc;
        private BoolColumn colIncludeChange;
        private Label label3;
        public TxInterface.ComboBox cmbUOM;
        private GroupBox groupBox1;
        private Label label4;
        public DateTimePicker dtStartDate1;
        private Label label1;
        public DateTimePicker dtEndDate1;
        private GroupBox groupBox2;
        private Label label2;
        public DateTimePicker dtEndDate2;
        public DateTimePicker dtStartDate2;
        private Label label7;
        /// <summary>
        /// Holds the tables "CD05" and "CHANGE" once Load has run; the grids, ColourRow, the
        /// checkbox handlers and VerifyEntry all look them up by name.
        /// </summary>
        public DataSet ds = new DataSet();

        #endregion

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors + Destructors + Methods

        #region Constructors
        /// <summary>
        /// ctor
        /// </summary>
        public ucRevenueByPeriod()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="parent"></param>
        public ucRevenueByPeriod(Panel parent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Parent must be set first, because SetBounds reads its size to make the control fill
            // the panel.
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
        }
        #endregion

        #region Destructors
        /// <summary>
        /// dispose of the object
        /// </summary>
        /// <param name="disposing">Whether or not to run the unmanaged code</param>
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

        #region Methods

        #region VS Auto-Generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSortBySalesRep = new System.Windows.Forms.CheckBox();
            this.chkSortByServiceType = new System.Windows.Forms.CheckBox();
            this.chkPrintDetail = new System.Windows.Forms.CheckBox();
            this.pnlDetailInformation = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtChangesExceeding = new TxInterface.TxMaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.tscServiceType = new TxInterface.TableStylesCollection();
            this.colDescription = new TxInterface.TextBoxColumn();
            this.colIncludeService = new TxInterface.BoolColumn();
            this.chkIncludeService = new System.Windows.Forms.CheckBox();
            this.chkIncludeChange = new System.Windows.Forms.CheckBox();
            this.dgChanges = new TxInterface.TxDataGrid();
            this.tscChange = new TxInterface.TableStylesCollection();
            this.colDesc = new TxInterface.TextBoxColumn();
            this.colIncludeChange = new TxInterface.BoolColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbUOM = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtEndDate1 = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate1 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtEndDate2 = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate2 = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlDetailInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChanges)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSortBySalesRep
            // 
            this.chkSortBySalesRep.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSortBySalesRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSortBySalesRep.Location = new System.Drawing.Point(8, 214);
            this.chkSortBySalesRep.Name = "chkSortBySalesRep";
            this.chkSortBySalesRep.Size = new System.Drawing.Size(148, 24);
            this.chkSortBySalesRep.TabIndex = 7;
            this.chkSortBySalesRep.Text = "Sort by Sales Rep?";
            this.chkSortBySalesRep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSortByServiceType
            // 
            this.chkSortByServiceType.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSortByServiceType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSortByServiceType.Location = new System.Drawing.Point(8, 178);
            this.chkSortByServiceType.Name = "chkSortByServiceType";
            this.chkSortByServiceType.Size = new System.Drawing.Size(148, 24);
            this.chkSortByServiceType.TabIndex = 6;
            this.chkSortByServiceType.Text = "Sort by Service Type?";
            this.chkSortByServiceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrintDetail
            // 
            this.chkPrintDetail.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintDetail.Location = new System.Drawing.Point(8, 142);
            this.chkPrintDetail.Name = "chkPrintDetail";
            this.chkPrintDetail.Size = new System.Drawing.Size(148, 24);
            this.chkPrintDetail.TabIndex = 2;
            this.chkPrintDetail.Text = "Print Detail Information?";
            this.chkPrintDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintDetail.CheckedChanged += new System.EventHandler(this.chkPrintDetail_CheckedChanged);
            // 
            // pnlDetailInformation
            // 
            this.pnlDetailInformation.Controls.Add(this.label6);
            this.pnlDetailInformation.Controls.Add(this.txtChangesExceeding);
            this.pnlDetailInformation.Controls.Add(this.label5);
            this.pnlDetailInformation.Location = new System.Drawing.Point(164, 138);
            this.pnlDetailInformation.Name = "pnlDetailInformation";
            this.pnlDetailInformation.Size = new System.Drawing.Size(208, 100);
            this.pnlDetailInformation.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(176, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 23);
            this.label6.TabIndex = 2;
            this.label6.Text = "%";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtChangesExceeding
            // 
            this.txtChangesExceeding.AllowNegetives = false;
            this.txtChangesExceeding.AllowNullValue = false;
            this.txtChangesExceeding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChangesExceeding.DefaultMeridiem = "AM";
            this.txtChangesExceeding.Location = new System.Drawing.Point(140, 8);
            this.txtChangesExceeding.Masked = TxInterface.Mask.Decimal;
            this.txtChangesExceeding.MaxDecimalPlaces = 2;
            this.txtChangesExceeding.MaxIntegerPlaces = 3;
            this.txtChangesExceeding.MaxLength = 3;
            this.txtChangesExceeding.Name = "txtChangesExceeding";
            this.txtChangesExceeding.Size = new System.Drawing.Size(36, 21);
            this.txtChangesExceeding.TabIndex = 1;
            this.txtChangesExceeding.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtChangesExceeding.UnMaskedText = null;
            this.txtChangesExceeding.UseErrorNotification = true;
            this.txtChangesExceeding.Leave += new System.EventHandler(this.txtChangesExceeding_Leave);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "Print Changes Exceeding:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgServiceTypes
            // 
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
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
            this.dgServiceTypes.Location = new System.Drawing.Point(4, 298);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new System.Drawing.Size(368, 192);
            this.dgServiceTypes.TabIndex = 10;
            this.dgServiceTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscServiceType});
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // tscServiceType
            // 
            this.tscServiceType.AllowSorting = false;
            this.tscServiceType.DataGrid = this.dgServiceTypes;
            this.tscServiceType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colDescription,
            this.colIncludeService});
            this.tscServiceType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscServiceType.HeaderForeColor = System.Drawing.Color.White;
            this.tscServiceType.RowHeadersVisible = false;
            this.tscServiceType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscServiceType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colDescription
            // 
            this.colDescription.CellFormatHandler = null;
            this.colDescription.ColumnNumber = 0;
            this.colDescription.Format = "";
            this.colDescription.FormatInfo = null;
            this.colDescription.HeaderText = "Service Type";
            this.colDescription.IsPhoneNumber = false;
            this.colDescription.MakeCellsUnEditable = true;
            this.colDescription.MappingName = "CD05_DESC";
            this.colDescription.MaxLength = 32767;
            this.colDescription.NullText = "";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 75;
            // 
            // colIncludeService
            // 
            this.colIncludeService.CellFormatHandler = null;
            this.colIncludeService.ColumnNumber = 0;
            this.colIncludeService.MappingName = "INCLUDE";
            this.colIncludeService.PaintRed = false;
            this.colIncludeService.SingleClickCheckBoxChange = true;
            this.colIncludeService.Width = 75;
            // 
            // chkIncludeService
            // 
            this.chkIncludeService.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeService.Location = new System.Drawing.Point(320, 302);
            this.chkIncludeService.Name = "chkIncludeService";
            this.chkIncludeService.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeService.TabIndex = 11;
            this.chkIncludeService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeService.CheckedChanged += new System.EventHandler(this.chkIncludeService_CheckedChanged);
            // 
            // chkIncludeChange
            // 
            this.chkIncludeChange.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIncludeChange.Location = new System.Drawing.Point(564, 146);
            this.chkIncludeChange.Name = "chkIncludeChange";
            this.chkIncludeChange.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeChange.TabIndex = 5;
            this.chkIncludeChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeChange.CheckedChanged += new System.EventHandler(this.chkIncludeChange_CheckedChanged);
            // 
            // dgChanges
            // 
            this.dgChanges.AllowColumnMoving = false;
            this.dgChanges.AllowColumnResizing = false;
            this.dgChanges.AllowMouseWheelScroll = true;
            this.dgChanges.AllowRowDelete = false;
            this.dgChanges.AllowRowMoving = false;
            this.dgChanges.AllowRowResizing = false;
            this.dgChanges.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgChanges.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgChanges.CannotMoveRowsBefore = -1;
            this.dgChanges.CaptionVisible = false;
            this.dgChanges.CatchCmdKeys = false;
            this.dgChanges.DataMember = "";
            this.dgChanges.FlatMode = true;
            this.dgChanges.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgChanges.HScrollPosition = 0;
            this.dgChanges.IgnoreMiddleClick = false;
            this.dgChanges.IntelligentContextMenu = null;
            this.dgChanges.KeyboardComboBox = false;
            this.dgChanges.Location = new System.Drawing.Point(380, 142);
            this.dgChanges.Name = "dgChanges";
            this.dgChanges.OnlyDoubleClickOnCell = true;
            this.dgChanges.OnlySelectEntireRow = false;
            this.dgChanges.OnlySelectOneRow = false;
            this.dgChanges.OnlySingleClickOnCell = false;
            this.dgChanges.RequireMouseDownBeforeMouseUp = false;
            this.dgChanges.RightMouseSelects = false;
            this.dgChanges.SelectEntireRowOnCellClick = false;
            this.dgChanges.Size = new System.Drawing.Size(225, 296);
            this.dgChanges.TabIndex = 4;
            this.dgChanges.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscChange});
            this.dgChanges.VScrollPosition = 0;
            // 
            // tscChange
            // 
            this.tscChange.AllowSorting = false;
            this.tscChange.DataGrid = this.dgChanges;
            this.tscChange.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colDesc,
            this.colIncludeChange});
            this.tscChange.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscChange.HeaderForeColor = System.Drawing.Color.White;
            this.tscChange.RowHeadersVisible = false;
            this.tscChange.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscChange.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colDesc
            // 
            this.colDesc.CellFormatHandler = null;
            this.colDesc.ColumnNumber = 0;
            this.colDesc.Format = "";
            this.colDesc.FormatInfo = null;
            this.colDesc.HeaderText = "Description";
            this.colDesc.IsPhoneNumber = false;
            this.colDesc.MakeCellsUnEditable = true;
            this.colDesc.MappingName = "TYPE";
            this.colDesc.MaxLength = 32767;
            this.colDesc.NullText = "";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 75;
            // 
            // colIncludeChange
            // 
            this.colIncludeChange.CellFormatHandler = null;
            this.colIncludeChange.ColumnNumber = 0;
            this.colIncludeChange.MappingName = "INCLUDE";
            this.colIncludeChange.PaintRed = false;
            this.colIncludeChange.SingleClickCheckBoxChange = true;
            this.colIncludeChange.Width = 75;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 250);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(136, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Report Unit of Measure:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUOM
            // 
            this.cmbUOM.AllowDropListBoundChange = false;
            this.cmbUOM.AutoDropDownWidthSizing = true;
            this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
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
            this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbUOM.InactiveField = null;
            this.cmbUOM.Location = new System.Drawing.Point(144, 250);
            this.cmbUOM.Name = "cmbUOM";
            this.cmbUOM.Size = new System.Drawing.Size(204, 22);
            this.cmbUOM.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtEndDate1);
            this.groupBox1.Controls.Add(this.dtStartDate1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(11, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(594, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Revenue Period #1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(280, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "End Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate1
            // 
            this.dtEndDate1.Location = new System.Drawing.Point(380, 17);
            this.dtEndDate1.Name = "dtEndDate1";
            this.dtEndDate1.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate1.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate1.TabIndex = 3;
            // 
            // dtStartDate1
            // 
            this.dtStartDate1.Location = new System.Drawing.Point(71, 17);
            this.dtStartDate1.Name = "dtStartDate1";
            this.dtStartDate1.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate1.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate1.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "Start Date:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dtEndDate2);
            this.groupBox2.Controls.Add(this.dtStartDate2);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(11, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(594, 51);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Revenue Period #2";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(280, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate2
            // 
            this.dtEndDate2.Location = new System.Drawing.Point(380, 17);
            this.dtEndDate2.Name = "dtEndDate2";
            this.dtEndDate2.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate2.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate2.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate2.TabIndex = 3;
            // 
            // dtStartDate2
            // 
            this.dtStartDate2.Location = new System.Drawing.Point(71, 17);
            this.dtStartDate2.Name = "dtStartDate2";
            this.dtStartDate2.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate2.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate2.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate2.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "Start Date:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucRevenueByPeriod
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbUOM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkIncludeChange);
            this.Controls.Add(this.dgChanges);
            this.Controls.Add(this.chkIncludeService);
            this.Controls.Add(this.dgServiceTypes);
            this.Controls.Add(this.pnlDetailInformation);
            this.Controls.Add(this.chkPrintDetail);
            this.Controls.Add(this.chkSortByServiceType);
            this.Controls.Add(this.chkSortBySalesRep);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucRevenueByPeriod";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucRevenueByPeriod_Load);
            this.pnlDetailInformation.ResumeLayout(false);
            this.pnlDetailInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChanges)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        #region ucRevenueByPeriod Events
        /// <summary>
        /// Summary Description ucRevenueByPeriod_Load:  Occurs in on load
        /// </summary>
        private void ucRevenueByPeriod_Load(object sender, EventArgs e)
        {
            // Row colouring is hooked up before the service grid is bound, and both tables must
            // exist before the checkbox below writes to CD05.
            InitializeDataGridFormatting();
            InitializeServiceGrid();
            InitializeChangeGrid();
            InitializeUOMComboBox();
            // Bool fields start false, so the flags must be raised before chkIncludeService is
            // ticked; otherwise its handler would skip the loop and leave every service row
            // unticked.
            bCheckServiceFlag = true;
            bCheckChangeFlag = true;
            txtChangesExceeding.Text = "0";
            // The box starts unchecked, so this raises CheckedChanged and ticks INCLUDE on all
            // service rows.
            chkIncludeService.Checked = true;

            // Detail controls start hidden to match chkPrintDetail, which starts unchecked.
            pnlDetailInformation.Hide();

            dgChanges.Enabled = false;
            dgChanges.Hide();

            chkIncludeChange.Hide();

            // All four dates start on today, which VerifyEntry rejects: start of period 1 equals
            // end of period 2, so the user must move at least one date.
            this.dtStartDate1.Value = DateTime.Today;
            this.dtEndDate1.Value = DateTime.Today;
            this.dtStartDate2.Value = DateTime.Today;
            this.dtEndDate2.Value = DateTime.Today;
        }
        #endregion
        #endregion Events
        #region Other
        private void InitializeServiceGrid()
        {
            // The sort on CD05_ACTIVE descending puts active service types (true) above inactive
            // ones.
            DataView dvServiceTypes = TxGlobalDataView.GetDataView("CD05", "", "CD05_ACTIVE DESC");
            dvServiceTypes.Table.Columns.Add("INCLUDE", typeof(Boolean));
            dvServiceTypes.Table.Columns["INCLUDE"].DefaultValue = false;
            // AcceptChanges leaves the table with no pending changes after the column is added.
            dvServiceTypes.Table.AcceptChanges();

            ds.Tables.Add(dvServiceTypes.Table);
            ds.Tables["CD05"].DefaultView.AllowNew = false;
            ds.Tables["CD05"].DefaultView.AllowDelete = false;

            dgServiceTypes.DataSource = ds.Tables["CD05"].DefaultView;
            dgServiceTypes.Visible = true;
            dgServiceTypes.PercentageSizeColumns(new int[] { 85, 5 });
            // The style's MappingName must equal the bound table's name, or the grid ignores these
            // column styles.
            tscServiceType.MappingName = "CD05";
            colIncludeService.AllowNull = false;
            colIncludeService.BoolValueChanged += new BoolValueChangedEventHandler(colIncludeService_BoolValueChanged);
        }

        /// <summary>
        /// Builds a fixed list of ten change types with codes 0 to 9, bound to dgChanges in the
        /// same way as the service grid.
        /// </summary>
        private void InitializeChangeGrid()
        {
            DataTable dtChange = new DataTable();

            dtChange.Columns.Add("CODE", typeof(int));
            dtChange.Columns.Add("TYPE", typeof(string));
            dtChange.Columns.Add("INCLUDE", typeof(bool));
            dtChange.TableName = "CHANGE";

            dtChange.Rows.Add(new object[] { 0, "New Business", 0 });
            dtChange.Rows.Add(new object[] { 1, "Lost Business", 0 });
            dtChange.Rows.Add(new object[] { 2, "Service Increase", 0 });
            dtChange.Rows.Add(new object[] { 3, "Service Decrease", 0 });
            dtChange.Rows.Add(new object[] { 4, "Price Increase", 0 });
            dtChange.Rows.Add(new object[] { 5, "Price Decrease", 0 });
            dtChange.Rows.Add(new object[] { 6, "No Change", 0 });
            dtChange.Rows.Add(new object[] { 7, "Disposal Charges", 0 });
            dtChange.Rows.Add(new object[] { 8, "Miscellaneous", 0 });
            dtChange.Rows.Add(new object[] { 9, "Other Changes", 0 });

            ds.Tables.Add(dtChange);
            ds.Tables["CHANGE"].DefaultView.AllowNew = false;
            ds.Tables["CHANGE"].DefaultView.AllowDelete = false;

            dgChanges.DataSource = ds.Tables["CHANGE"].DefaultView;
            dgChanges.PercentageSizeColumns(new int[] { 85, 5 });
            dgChanges.Visible = true;
            // Matches the TableName set on dtChange above.
            tscChange.MappingName = "CHANGE";
            colIncludeChange.AllowNull = false;
            colIncludeChange.BoolValueChanged += new BoolValueChangedEventHandler(colIncludeChange_BoolValueChanged);
        }

        private void InitializeUOMComboBox()
        {
            // Only CD04 rows with CD04_TYPE of 3 or less are offered.
            DataView dvUOM = TxGlobalDataView.GetDataView("CD04", "CD04_TYPE <= 3", "");
            cmbUOM.DataSource = dvUOM;
            cmbUOM.DisplayMember = "CD04_DESC";
            cmbUOM.ValueMember = "CD04_CODE";
            cmbUOM.InactiveField = "CD04_ACTIVE";

            // An empty view leaves the combo with no selection rather than setting index 0.
            if (dvUOM.Count > 0)
            {
                cmbUOM.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only the service grid's columns are coloured, since ColourRow reads the CD05 view.
        /// </summary>
        private void InitializeDataGridFormatting()
        {
            colDescription.CellFormatHandler += new CellFormatEventHandler(ColourRow);
            colIncludeService.CellFormatHandler += new CellFormatEventHandler(ColourRow);
        }

        private void ColourRow(object sender, CellFormatEventArgs e)
        {
            // e.Row indexes the same DefaultView the grid is bound to, so it matches the displayed
            // row; inactive service types are drawn in red.
            if (Convert.ToBoolean(ds.Tables["CD05"].DefaultView[e.Row]["CD05_ACTIVE"]) == false)
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// Unticking one service row clears the master checkbox but keeps the other rows' ticks;
        /// ticking a row leaves the master checkbox as it is. Row indices past the table's row
        /// count are ignored.
        /// </summary>
        private void colIncludeService_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                if ((e.Row < this.ds.Tables["CD05"].Rows.Count) && (e.BoolValue == false))
                {
                    // Lowering the flag makes chkIncludeService_CheckedChanged skip its loop, so
                    // clearing the master box does not untick every row; it is raised again
                    // straight after.
                    this.bCheckServiceFlag = false;
                    this.chkIncludeService.Checked = false;
                    bCheckServiceFlag = true;
                }
            }
            catch (Exception ex)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same logic as colIncludeService_BoolValueChanged, applied to the CHANGE table and
        /// chkIncludeChange.
        /// </summary>
        private void colIncludeChange_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                if ((e.Row < this.ds.Tables["CHANGE"].Rows.Count) && (e.BoolValue == false))
                {
                    this.bCheckChangeFlag = false;
                    this.chkIncludeChange.Checked = false;
                    bCheckChangeFlag = true;
                }
            }
            catch (Exception ex)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// When the flag is up, the master checkbox state is copied to INCLUDE on every CHANGE row,
        /// ticking or unticking them all.
        /// </summary>
        private void chkIncludeChange_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bCheckChangeFlag == true)
            {
                foreach (DataRow dr in ds.Tables["CHANGE"].Rows)
                {
                    dr["INCLUDE"] = this.chkIncludeChange.Checked;
                }
            }
        }

        /// <summary>
        /// When the flag is up, the master checkbox state is copied to INCLUDE on every service
        /// row.
        /// </summary>
        private void chkIncludeService_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bCheckServiceFlag == true)
            {
                foreach (DataRow dr in ds.Tables["CD05"].Rows)
                {
                    dr["INCLUDE"] = this.chkIncludeService.Checked;
                }
            }

        }

        /// <summary>
        /// The threshold panel, the change grid and its master checkbox are shown and hidden
        /// together.
        /// </summary>
        private void chkPrintDetail_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkPrintDetail.Checked == true)
            {
                pnlDetailInformation.Show();
                dgChanges.Enabled = true;
                dgChanges.Show();
                this.chkIncludeChange.Show();
            }
            else
            {
                pnlDetailInformation.Hide();
                dgChanges.Enabled = false;
                dgChanges.Hide();
                this.chkIncludeChange.Hide();
            }
        }

        private void txtChangesExceeding_Leave(object sender, System.EventArgs e)
        {
            // A blank or all-space threshold is reset to "0" when focus leaves the box.
            if (this.txtChangesExceeding.Text.Trim() == "")
            {
                this.txtChangesExceeding.Text = "0";
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure. Dates are compared by .Date, so
        /// the time of day is ignored.
        /// </summary>
        public bool VerifyEntry()
        {
            bool flag;
            // Uses > rather than >=, so a period whose start and end fall on the same day passes.
            if (this.dtStartDate1.Value.Date > this.dtEndDate1.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Period #1: 'End Date' must be greater than 'Start Date'", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (this.dtStartDate2.Value.Date > this.dtEndDate2.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Period #2: 'End Date' must be greater than 'Start Date'", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Only the start of period 1 and the end of period 2 are compared. For example, period
            // 1 from day 1 to day 90 and period 2 from day 30 to day 60 pass, because day 1 is
            // before day 60.
            if (this.dtStartDate1.Value.Date >= this.dtEndDate2.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Period #2 must follow Period #1", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            flag = false;
            // At least one service type must be ticked; the loop stops at the first one it finds.
            foreach (DataRow dr in ds.Tables["CD05"].Rows)
            {
                if (Convert.ToBoolean(dr["INCLUDE"]) == true)
                {
                    flag = true;
                    break;
                }
            }

            if (flag == false)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Please select a service type code!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            flag = false;
            // Change types are checked only when detail printing is on; ticks in the hidden change
            // grid are otherwise ignored.
            if (this.chkPrintDetail.Checked == true)
            {
                foreach (DataRow dr in ds.Tables["CHANGE"].Rows)
                {
                    if (Convert.ToBoolean(dr["INCLUDE"]) == true)
                    {
                        flag = true;
                        break;
                    }
                }

                if (flag == false)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Please select a change type!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }
        #endregion Other
        #endregion Methods
        #endregion
    }
}
