/*
 * Gathers the filter choices for a report on stopped and suspended services: report type, an
 * optional stop-date range, and tick lists of stop or suspend reason codes, customer types,
 * collection agents, routes and sales reps. On load, each list is queried through _m_dbCompany and
 * given a boolean use column with every row ticked. It is then bound to a grid whose cell
 * formatters paint inactive entries red. Each grid has a small header checkbox that writes its
 * state into the use column of every row. In the reason-code grid, unticking a row also clears the
 * header tick, and bCheckFlag stops that from clearing every other row. The choices stay in public
 * controls and data views for other code to read, and nothing here runs the report.
 */
using System;
using JalreRa.ReportCenter.Common;
using System.Data;
using System.Windows.Forms;
using TxReport;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.ClosedSuspendedReport
{
    public class ucClosedSuspendedReport : ucBase
    {

        private System.Windows.Forms.CheckBox checkBox1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the CD03 reason-code result; _dtCodes is its only table and dvCodes is that
        /// table's default view.
        /// </summary>
        private DataSet _dsCodes;
        private DataTable _dtCodes;
        private TxInterface.TxDataGrid dgStopReasonCodes;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TextBoxColumn colCode;
        public System.Windows.Forms.CheckBox chkDateRange;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.CheckBox chkSuspended;
        public System.Windows.Forms.CheckBox chkStopped;
        public DataView dvCodes;
        public DataView dvRoutes;
        /// <summary>
        /// While true, checkBox1_CheckedChanged copies the header tick into every INCLUDE cell.
        /// colInclude_BoolValueChanged sets it false briefly so the header can be cleared on its
        /// own.
        /// </summary>
        private bool bCheckFlag = false;
        private GroupBox groupBox2;
        private Label label2;
        private Label label1;
        public DateTimePicker dtDateTo;
        public DateTimePicker dtDateFrom;
        public TxInterface.TxDataGrid dgCustomerType;
        private TxInterface.TableStylesCollection tableStylesCollection2;
        private TxInterface.BoolColumn col_USE_CUSTTYPE;
        private TxInterface.TextBoxColumn col_CUSTTYPE;
        public TxInterface.TxDataGrid dgCollectionAgent;
        private TxInterface.TableStylesCollection tableStylesCollection3;
        private TxInterface.BoolColumn col_USE_AGENT;
        private TxInterface.TextBoxColumn col_AGENT;
        private CheckBox chkAllCustType;
        private CheckBox chkAllAgent;
        public TxInterface.TxDataGrid dgRoutes;
        private CheckBox chkAllRoutes;
        private TxInterface.TableStylesCollection tscRoutes;
        private TxInterface.BoolColumn col_USE_Route;
        private TxInterface.TextBoxColumn col_Route;
        public TxInterface.TxDataGrid dgSalesReps;
        private TxInterface.TableStylesCollection tableStylesCollection4;
        private TxInterface.BoolColumn col_USE_SALES_REP;
        private TxInterface.TextBoxColumn col_CD07_DESC;
        public CheckBox chkAllSalesReps;
        public System.Windows.Forms.CheckBox chkGroupBySalesRep;

        public ucClosedSuspendedReport(Panel parent)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            components = null;
            Parent = parent;
            // Fills the whole client area of the host panel, starting at its top-left corner.
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (components != null)
                    components.Dispose();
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
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkDateRange = new System.Windows.Forms.CheckBox();
            this.dgStopReasonCodes = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colCode = new TxInterface.TextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSuspended = new System.Windows.Forms.CheckBox();
            this.chkStopped = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtDateFrom = new System.Windows.Forms.DateTimePicker();
            this.dgCustomerType = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USE_CUSTTYPE = new TxInterface.BoolColumn();
            this.col_CUSTTYPE = new TxInterface.TextBoxColumn();
            this.dgCollectionAgent = new TxInterface.TxDataGrid();
            this.tableStylesCollection3 = new TxInterface.TableStylesCollection();
            this.col_USE_AGENT = new TxInterface.BoolColumn();
            this.col_AGENT = new TxInterface.TextBoxColumn();
            this.dgRoutes = new TxInterface.TxDataGrid();
            this.tscRoutes = new TxInterface.TableStylesCollection();
            this.col_USE_Route = new TxInterface.BoolColumn();
            this.col_Route = new TxInterface.TextBoxColumn();
            this.chkAllCustType = new System.Windows.Forms.CheckBox();
            this.chkAllAgent = new System.Windows.Forms.CheckBox();
            this.chkAllRoutes = new System.Windows.Forms.CheckBox();
            this.dgSalesReps = new TxInterface.TxDataGrid();
            this.tableStylesCollection4 = new TxInterface.TableStylesCollection();
            this.col_USE_SALES_REP = new TxInterface.BoolColumn();
            this.col_CD07_DESC = new TxInterface.TextBoxColumn();
            this.chkAllSalesReps = new System.Windows.Forms.CheckBox();
            this.chkGroupBySalesRep = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgStopReasonCodes)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSalesReps)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(23, 90);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(13, 13);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkDateRange
            // 
            this.chkDateRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDateRange.Location = new System.Drawing.Point(210, 18);
            this.chkDateRange.Name = "chkDateRange";
            this.chkDateRange.Size = new System.Drawing.Size(118, 24);
            this.chkDateRange.TabIndex = 1;
            this.chkDateRange.Text = "Select Date Range";
            this.chkDateRange.CheckedChanged += new System.EventHandler(this.chkDateRange_CheckedChanged);
            // 
            // dgStopReasonCodes
            // 
            this.dgStopReasonCodes.AllowColumnMoving = false;
            this.dgStopReasonCodes.AllowColumnResizing = false;
            this.dgStopReasonCodes.AllowMouseWheelScroll = true;
            this.dgStopReasonCodes.AllowRowDelete = false;
            this.dgStopReasonCodes.AllowRowMoving = false;
            this.dgStopReasonCodes.AllowRowResizing = false;
            this.dgStopReasonCodes.AllowSorting = false;
            this.dgStopReasonCodes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgStopReasonCodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgStopReasonCodes.CannotMoveRowsBefore = -1;
            this.dgStopReasonCodes.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgStopReasonCodes.CaptionVisible = false;
            this.dgStopReasonCodes.CatchCmdKeys = false;
            this.dgStopReasonCodes.DataMember = "";
            this.dgStopReasonCodes.FlatMode = true;
            this.dgStopReasonCodes.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgStopReasonCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgStopReasonCodes.HScrollPosition = 0;
            this.dgStopReasonCodes.IgnoreMiddleClick = false;
            this.dgStopReasonCodes.IntelligentContextMenu = null;
            this.dgStopReasonCodes.KeyboardComboBox = false;
            this.dgStopReasonCodes.Location = new System.Drawing.Point(12, 87);
            this.dgStopReasonCodes.Name = "dgStopReasonCodes";
            this.dgStopReasonCodes.OnlyDoubleClickOnCell = false;
            this.dgStopReasonCodes.OnlySelectEntireRow = true;
            this.dgStopReasonCodes.OnlySelectOneRow = true;
            this.dgStopReasonCodes.OnlySingleClickOnCell = false;
            this.dgStopReasonCodes.RequireMouseDownBeforeMouseUp = false;
            this.dgStopReasonCodes.RightMouseSelects = false;
            this.dgStopReasonCodes.SelectEntireRowOnCellClick = false;
            this.dgStopReasonCodes.Size = new System.Drawing.Size(285, 185);
            this.dgStopReasonCodes.TabIndex = 3;
            this.dgStopReasonCodes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgStopReasonCodes.VScrollPosition = 0;
            this.dgStopReasonCodes.CurrentCellChanged += new System.EventHandler(this.dgStopReasonCodes_CurrentCellChanged);
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgStopReasonCodes;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colCode});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "CD03";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colCode
            // 
            this.colCode.CellFormatHandler = null;
            this.colCode.ColumnNumber = 0;
            this.colCode.Format = "";
            this.colCode.FormatInfo = null;
            this.colCode.HeaderText = "Stop/Suspended Reason Code";
            this.colCode.IsPhoneNumber = false;
            this.colCode.MakeCellsUnEditable = true;
            this.colCode.MappingName = "CD03_DESC";
            this.colCode.MaxLength = 32767;
            this.colCode.NullText = "";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 75;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSuspended);
            this.groupBox1.Controls.Add(this.chkStopped);
            this.groupBox1.Location = new System.Drawing.Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Type";
            // 
            // chkSuspended
            // 
            this.chkSuspended.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSuspended.Location = new System.Drawing.Point(9, 40);
            this.chkSuspended.Name = "chkSuspended";
            this.chkSuspended.Size = new System.Drawing.Size(179, 24);
            this.chkSuspended.TabIndex = 1;
            this.chkSuspended.Text = "Suspended Customers or Sites";
            // 
            // chkStopped
            // 
            this.chkStopped.Checked = true;
            this.chkStopped.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStopped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkStopped.Location = new System.Drawing.Point(10, 14);
            this.chkStopped.Name = "chkStopped";
            this.chkStopped.Size = new System.Drawing.Size(170, 24);
            this.chkStopped.TabIndex = 0;
            this.chkStopped.Text = "Stopped Services";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtDateTo);
            this.groupBox2.Controls.Add(this.dtDateFrom);
            this.groupBox2.Location = new System.Drawing.Point(334, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(268, 76);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stop Date";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtDateTo
            // 
            this.dtDateTo.Location = new System.Drawing.Point(50, 44);
            this.dtDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.Name = "dtDateTo";
            this.dtDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtDateTo.TabIndex = 3;
            // 
            // dtDateFrom
            // 
            this.dtDateFrom.Location = new System.Drawing.Point(50, 20);
            this.dtDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.Name = "dtDateFrom";
            this.dtDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtDateFrom.TabIndex = 1;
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
            this.dgCustomerType.Location = new System.Drawing.Point(12, 278);
            this.dgCustomerType.Name = "dgCustomerType";
            this.dgCustomerType.OnlyDoubleClickOnCell = true;
            this.dgCustomerType.OnlySelectEntireRow = false;
            this.dgCustomerType.OnlySelectOneRow = false;
            this.dgCustomerType.OnlySingleClickOnCell = false;
            this.dgCustomerType.RequireMouseDownBeforeMouseUp = false;
            this.dgCustomerType.RightMouseSelects = false;
            this.dgCustomerType.SelectEntireRowOnCellClick = true;
            this.dgCustomerType.Size = new System.Drawing.Size(285, 185);
            this.dgCustomerType.TabIndex = 5;
            this.dgCustomerType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgCustomerType.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgCustomerType;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_CUSTTYPE,
            this.col_CUSTTYPE});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "CD11";
            this.tableStylesCollection2.ReadOnly = true;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_CUSTTYPE
            // 
            this.col_USE_CUSTTYPE.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_USE_CUSTTYPE.AllowNull = false;
            this.col_USE_CUSTTYPE.CellFormatHandler = null;
            this.col_USE_CUSTTYPE.ColumnNumber = 0;
            this.col_USE_CUSTTYPE.MappingName = "CD11_USE";
            this.col_USE_CUSTTYPE.PaintRed = false;
            this.col_USE_CUSTTYPE.SingleClickCheckBoxChange = true;
            this.col_USE_CUSTTYPE.Width = 75;
            // 
            // col_CUSTTYPE
            // 
            this.col_CUSTTYPE.CellFormatHandler = null;
            this.col_CUSTTYPE.ColumnNumber = 0;
            this.col_CUSTTYPE.Format = "";
            this.col_CUSTTYPE.FormatInfo = null;
            this.col_CUSTTYPE.HeaderText = "Customer Type";
            this.col_CUSTTYPE.IsPhoneNumber = false;
            this.col_CUSTTYPE.MakeCellsUnEditable = false;
            this.col_CUSTTYPE.MappingName = "CD11_DESC";
            this.col_CUSTTYPE.MaxLength = 32767;
            this.col_CUSTTYPE.NullText = "";
            this.col_CUSTTYPE.Width = 75;
            // 
            // dgCollectionAgent
            // 
            this.dgCollectionAgent.AllowColumnMoving = false;
            this.dgCollectionAgent.AllowColumnResizing = false;
            this.dgCollectionAgent.AllowMouseWheelScroll = true;
            this.dgCollectionAgent.AllowRowDelete = false;
            this.dgCollectionAgent.AllowRowMoving = false;
            this.dgCollectionAgent.AllowRowResizing = false;
            this.dgCollectionAgent.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCollectionAgent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCollectionAgent.CannotMoveRowsBefore = -1;
            this.dgCollectionAgent.CaptionVisible = false;
            this.dgCollectionAgent.CatchCmdKeys = false;
            this.dgCollectionAgent.DataMember = "";
            this.dgCollectionAgent.FlatMode = true;
            this.dgCollectionAgent.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCollectionAgent.HScrollPosition = 0;
            this.dgCollectionAgent.IgnoreMiddleClick = false;
            this.dgCollectionAgent.IntelligentContextMenu = null;
            this.dgCollectionAgent.KeyboardComboBox = false;
            this.dgCollectionAgent.Location = new System.Drawing.Point(316, 87);
            this.dgCollectionAgent.Name = "dgCollectionAgent";
            this.dgCollectionAgent.OnlyDoubleClickOnCell = true;
            this.dgCollectionAgent.OnlySelectEntireRow = false;
            this.dgCollectionAgent.OnlySelectOneRow = false;
            this.dgCollectionAgent.OnlySingleClickOnCell = false;
            this.dgCollectionAgent.RequireMouseDownBeforeMouseUp = false;
            this.dgCollectionAgent.RightMouseSelects = false;
            this.dgCollectionAgent.SelectEntireRowOnCellClick = true;
            this.dgCollectionAgent.Size = new System.Drawing.Size(286, 185);
            this.dgCollectionAgent.TabIndex = 6;
            this.dgCollectionAgent.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection3});
            this.dgCollectionAgent.VScrollPosition = 0;
            // 
            // tableStylesCollection3
            // 
            this.tableStylesCollection3.DataGrid = this.dgCollectionAgent;
            this.tableStylesCollection3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_AGENT,
            this.col_AGENT});
            this.tableStylesCollection3.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection3.MappingName = "CD52";
            this.tableStylesCollection3.ReadOnly = true;
            this.tableStylesCollection3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_AGENT
            // 
            this.col_USE_AGENT.AllowNull = false;
            this.col_USE_AGENT.CellFormatHandler = null;
            this.col_USE_AGENT.ColumnNumber = 0;
            this.col_USE_AGENT.MappingName = "CD52_USE";
            this.col_USE_AGENT.PaintRed = false;
            this.col_USE_AGENT.SingleClickCheckBoxChange = true;
            this.col_USE_AGENT.Width = 75;
            // 
            // col_AGENT
            // 
            this.col_AGENT.CellFormatHandler = null;
            this.col_AGENT.ColumnNumber = 0;
            this.col_AGENT.Format = "";
            this.col_AGENT.FormatInfo = null;
            this.col_AGENT.HeaderText = "Collection Agent";
            this.col_AGENT.IsPhoneNumber = false;
            this.col_AGENT.MakeCellsUnEditable = false;
            this.col_AGENT.MappingName = "CD52_DESC";
            this.col_AGENT.MaxLength = 32767;
            this.col_AGENT.NullText = "";
            this.col_AGENT.Width = 75;
            // 
            // dgRoutes
            // 
            this.dgRoutes.AllowColumnMoving = false;
            this.dgRoutes.AllowColumnResizing = false;
            this.dgRoutes.AllowMouseWheelScroll = true;
            this.dgRoutes.AllowRowDelete = false;
            this.dgRoutes.AllowRowMoving = false;
            this.dgRoutes.AllowRowResizing = false;
            this.dgRoutes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgRoutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRoutes.CannotMoveRowsBefore = -1;
            this.dgRoutes.CaptionVisible = false;
            this.dgRoutes.CatchCmdKeys = false;
            this.dgRoutes.DataMember = "";
            this.dgRoutes.FlatMode = true;
            this.dgRoutes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRoutes.HScrollPosition = 0;
            this.dgRoutes.IgnoreMiddleClick = false;
            this.dgRoutes.IntelligentContextMenu = null;
            this.dgRoutes.KeyboardComboBox = false;
            this.dgRoutes.Location = new System.Drawing.Point(316, 278);
            this.dgRoutes.Name = "dgRoutes";
            this.dgRoutes.OnlyDoubleClickOnCell = true;
            this.dgRoutes.OnlySelectEntireRow = false;
            this.dgRoutes.OnlySelectOneRow = false;
            this.dgRoutes.OnlySingleClickOnCell = false;
            this.dgRoutes.RequireMouseDownBeforeMouseUp = false;
            this.dgRoutes.RightMouseSelects = false;
            this.dgRoutes.SelectEntireRowOnCellClick = true;
            this.dgRoutes.Size = new System.Drawing.Size(286, 185);
            this.dgRoutes.TabIndex = 9;
            this.dgRoutes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscRoutes});
            this.dgRoutes.VScrollPosition = 0;
            // 
            // tscRoutes
            // 
            this.tscRoutes.DataGrid = this.dgRoutes;
            this.tscRoutes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_Route,
            this.col_Route});
            this.tscRoutes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscRoutes.HeaderForeColor = System.Drawing.Color.White;
            this.tscRoutes.ReadOnly = true;
            this.tscRoutes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscRoutes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_Route
            // 
            this.col_USE_Route.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_USE_Route.AllowNull = false;
            this.col_USE_Route.CellFormatHandler = null;
            this.col_USE_Route.ColumnNumber = 0;
            this.col_USE_Route.NullValue = "";
            this.col_USE_Route.PaintRed = false;
            this.col_USE_Route.SingleClickCheckBoxChange = true;
            this.col_USE_Route.Width = 75;
            // 
            // col_Route
            // 
            this.col_Route.CellFormatHandler = null;
            this.col_Route.ColumnNumber = 0;
            this.col_Route.Format = "";
            this.col_Route.FormatInfo = null;
            this.col_Route.HeaderText = "Route";
            this.col_Route.IsPhoneNumber = false;
            this.col_Route.MakeCellsUnEditable = true;
            this.col_Route.MaxLength = 32767;
            this.col_Route.NullText = "";
            this.col_Route.ReadOnly = true;
            this.col_Route.Width = 75;
            // 
            // chkAllCustType
            // 
            this.chkAllCustType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllCustType.Checked = true;
            this.chkAllCustType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllCustType.Location = new System.Drawing.Point(23, 281);
            this.chkAllCustType.Name = "chkAllCustType";
            this.chkAllCustType.Size = new System.Drawing.Size(13, 13);
            this.chkAllCustType.TabIndex = 7;
            this.chkAllCustType.UseVisualStyleBackColor = false;
            this.chkAllCustType.CheckedChanged += new System.EventHandler(this.chkAllCustType_CheckedChanged);
            // 
            // chkAllAgent
            // 
            this.chkAllAgent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllAgent.Checked = true;
            this.chkAllAgent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllAgent.Location = new System.Drawing.Point(327, 90);
            this.chkAllAgent.Name = "chkAllAgent";
            this.chkAllAgent.Size = new System.Drawing.Size(13, 13);
            this.chkAllAgent.TabIndex = 8;
            this.chkAllAgent.UseVisualStyleBackColor = false;
            this.chkAllAgent.CheckedChanged += new System.EventHandler(this.chkAllAgent_CheckedChanged);
            // 
            // chkAllRoutes
            // 
            this.chkAllRoutes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllRoutes.Checked = true;
            this.chkAllRoutes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllRoutes.Location = new System.Drawing.Point(327, 281);
            this.chkAllRoutes.Name = "chkAllRoutes";
            this.chkAllRoutes.Size = new System.Drawing.Size(13, 13);
            this.chkAllRoutes.TabIndex = 10;
            this.chkAllRoutes.UseVisualStyleBackColor = false;
            this.chkAllRoutes.CheckedChanged += new System.EventHandler(this.chkAllRoutes_CheckedChanged);
            // 
            // dgSalesReps
            // 
            this.dgSalesReps.AllowColumnMoving = false;
            this.dgSalesReps.AllowColumnResizing = false;
            this.dgSalesReps.AllowMouseWheelScroll = true;
            this.dgSalesReps.AllowRowDelete = false;
            this.dgSalesReps.AllowRowMoving = false;
            this.dgSalesReps.AllowRowResizing = false;
            this.dgSalesReps.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSalesReps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSalesReps.CannotMoveRowsBefore = -1;
            this.dgSalesReps.CaptionVisible = false;
            this.dgSalesReps.CatchCmdKeys = false;
            this.dgSalesReps.DataMember = "";
            this.dgSalesReps.FlatMode = true;
            this.dgSalesReps.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSalesReps.HScrollPosition = 0;
            this.dgSalesReps.IgnoreMiddleClick = false;
            this.dgSalesReps.IntelligentContextMenu = null;
            this.dgSalesReps.KeyboardComboBox = false;
            this.dgSalesReps.Location = new System.Drawing.Point(621, 87);
            this.dgSalesReps.Name = "dgSalesReps";
            this.dgSalesReps.OnlyDoubleClickOnCell = true;
            this.dgSalesReps.OnlySelectEntireRow = false;
            this.dgSalesReps.OnlySelectOneRow = false;
            this.dgSalesReps.OnlySingleClickOnCell = false;
            this.dgSalesReps.RequireMouseDownBeforeMouseUp = false;
            this.dgSalesReps.RightMouseSelects = false;
            this.dgSalesReps.SelectEntireRowOnCellClick = true;
            this.dgSalesReps.Size = new System.Drawing.Size(286, 185);
            this.dgSalesReps.TabIndex = 11;
            this.dgSalesReps.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection4});
            this.dgSalesReps.VScrollPosition = 0;
            // 
            // tableStylesCollection4
            // 
            this.tableStylesCollection4.DataGrid = this.dgSalesReps;
            this.tableStylesCollection4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_SALES_REP,
            this.col_CD07_DESC});
            this.tableStylesCollection4.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection4.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection4.MappingName = "CD07";
            this.tableStylesCollection4.ReadOnly = true;
            this.tableStylesCollection4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_SALES_REP
            // 
            this.col_USE_SALES_REP.AllowNull = false;
            this.col_USE_SALES_REP.CellFormatHandler = null;
            this.col_USE_SALES_REP.ColumnNumber = 0;
            this.col_USE_SALES_REP.MappingName = "USE";
            this.col_USE_SALES_REP.PaintRed = false;
            this.col_USE_SALES_REP.SingleClickCheckBoxChange = true;
            this.col_USE_SALES_REP.Width = 75;
            // 
            // col_CD07_DESC
            // 
            this.col_CD07_DESC.CellFormatHandler = null;
            this.col_CD07_DESC.ColumnNumber = 0;
            this.col_CD07_DESC.Format = "";
            this.col_CD07_DESC.FormatInfo = null;
            this.col_CD07_DESC.HeaderText = "Sales Rep";
            this.col_CD07_DESC.IsPhoneNumber = false;
            this.col_CD07_DESC.MakeCellsUnEditable = false;
            this.col_CD07_DESC.MappingName = "CD07_DESC";
            this.col_CD07_DESC.MaxLength = 32767;
            this.col_CD07_DESC.NullText = "";
            this.col_CD07_DESC.Width = 75;
            // 
            // chkAllSalesReps
            // 
            this.chkAllSalesReps.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllSalesReps.Checked = true;
            this.chkAllSalesReps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllSalesReps.Location = new System.Drawing.Point(632, 90);
            this.chkAllSalesReps.Name = "chkAllSalesReps";
            this.chkAllSalesReps.Size = new System.Drawing.Size(13, 13);
            this.chkAllSalesReps.TabIndex = 12;
            this.chkAllSalesReps.UseVisualStyleBackColor = false;
            this.chkAllSalesReps.CheckedChanged += new System.EventHandler(this.chkAllSalesReps_CheckedChanged);
            // 
            // chkGroupBySalesRep
            // 
            this.chkGroupBySalesRep.AutoSize = true;
            this.chkGroupBySalesRep.Location = new System.Drawing.Point(614, 23);
            this.chkGroupBySalesRep.Name = "chkGroupBySalesRep";
            this.chkGroupBySalesRep.Size = new System.Drawing.Size(120, 17);
            this.chkGroupBySalesRep.TabIndex = 13;
            this.chkGroupBySalesRep.Text = "Group By Sales Rep";
            this.chkGroupBySalesRep.UseVisualStyleBackColor = true;
            // 
            // ucClosedSuspendedReport
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkGroupBySalesRep);
            this.Controls.Add(this.chkAllSalesReps);
            this.Controls.Add(this.dgSalesReps);
            this.Controls.Add(this.chkAllRoutes);
            this.Controls.Add(this.dgRoutes);
            this.Controls.Add(this.chkAllAgent);
            this.Controls.Add(this.chkAllCustType);
            this.Controls.Add(this.dgCollectionAgent);
            this.Controls.Add(this.dgCustomerType);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkDateRange);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgStopReasonCodes);
            this.Name = "ucClosedSuspendedReport";
            this.Size = new System.Drawing.Size(934, 532);
            this.Load += new System.EventHandler(this.ucClosedSuspendedReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgStopReasonCodes)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSalesReps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void ucClosedSuspendedReport_Load(object sender, EventArgs e)
        {
            // Both reason-code columns share ColourCells, so each cell in a row gets the same
            // highlight and inactive colouring.
            colInclude.CellFormatHandler += ColourCells;
            colCode.CellFormatHandler += ColourCells;
            colInclude.BoolValueChanged += colInclude_BoolValueChanged;

            // DATE-RANGE CONTROLS
            dtDateTo.Value = DateTime.Today;
            // The pickers start at today and stay disabled until chkDateRange is ticked.
            dtDateFrom.Value = DateTime.Today;
            dtDateTo.Enabled = false;
            dtDateFrom.Enabled = false;


            // CODES GRID
            _dsCodes = _m_dbCompany.GetDataSet("SELECT CD03_CODE, CD03_DESC, CD03_ACTIVE FROM CD03 ORDER BY CD03_ACTIVE DESC, CD03_CODE", "CD03");
            // The query lists active codes before inactive ones and sorts by code within each
            // group. The table name "CD03" matches tableStylesCollection1.MappingName, which is
            // what lets the styled columns apply.
            _dtCodes = _dsCodes.Tables["CD03"];
            // INCLUDE exists only in memory and starts as DBNull in every row, so the loop below
            // sets it before anyone reads it.
            _dtCodes.Columns.Add(new DataColumn("INCLUDE", typeof(bool)));
            _dtCodes.DefaultView.AllowNew = false;
            _dtCodes.DefaultView.AllowDelete = false;
            dvCodes = _dtCodes.DefaultView;

            dgStopReasonCodes.DataSource = _dtCodes.DefaultView;
            dgStopReasonCodes.Visible = true;
            // Splits the grid width between the tick column and the description column in a 15 to
            // 85 ratio.
            dgStopReasonCodes.PercentageSizeColumns(15, 85);
            if (dvCodes.Count > 0)
                dgStopReasonCodes.Select(0);


            // Set the include column to ticked
            bCheckFlag = true;
            // Ticks every code so the list starts fully included, matching the header checkbox,
            // which the designer leaves checked.
            foreach (DataRow R in _dtCodes.Rows)
                R["INCLUDE"] = true;
            // The box is already checked, so this raises no CheckedChanged event; the loop above
            // is what actually sets the rows.
            checkBox1.Checked = true;

            InitializeCustomerTypeGrid();
            InitializeCollectionAgentGrid();
            InitializeRoutesGrid();
            this.InitializeSalesRepGrid();
        }

        /// <summary>
        /// Pushes the header state to all rows only when bCheckFlag is set; otherwise the change
        /// came from a single row being unticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (bCheckFlag)
                foreach (DataRow R in _dtCodes.Rows)
                    R["INCLUDE"] = checkBox1.Checked;
        }

        private void colInclude_BoolValueChanged(object sender, TxInterface.BoolValueChangedEventArgs e)
        {
            try
            {
                // Grid rows are indexed through the default view. That view has no sort or filter
                // here, so an index below the table's row count names the same row in both.
                if (e.Row < _dtCodes.Rows.Count)
                {
                    // Ticking a row back on never re-checks the header, even when every row ends
                    // up ticked.
                    if (e.BoolValue == false)
                    {
                        // A row has been deselected, so clear the select-all tick without changing the other rows.
                        bCheckFlag = false;
                        checkBox1.Checked = false;
                        bCheckFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        private void dgStopReasonCodes_CurrentCellChanged(object sender, EventArgs e)
        {
            // Widens any cell click to a full-row selection, so the selected row matches the row
            // that ColourCells highlights.
            dgStopReasonCodes.Select(dgStopReasonCodes.CurrentRowIndex);
        }

        protected void ColourCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            // The highlight colour equals tableStylesCollection1.SelectionBackColor, so the
            // current row looks the same whether it is painted by the grid or by this handler.
            if (e.Row == dgStopReasonCodes.CurrentRowIndex)
            {
                e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            }

            // The lookup uses view index e.Row, and the lower-case column name still finds
            // CD03_ACTIVE because DataTable column lookup falls back to a case-insensitive match.
            if (!(bool)_dtCodes.DefaultView[e.Row]["cd03_active"])
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }

        protected void ColourCustomerCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (dgCustomerType.DataSource != null)
            {
                // Black is set explicitly for active rows, so every cell gets a foreground colour
                // whichever branch runs.
                if (!Convert.ToBoolean(((DataView)dgCustomerType.DataSource)[e.Row]["CD11_ACTIVE"]))
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
                else
                {
                    e.ForeBrush = System.Drawing.Brushes.Black;
                }
            }
        }

        protected void ColourAgentCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (dgCollectionAgent.DataSource != null)
            {
                if (!Convert.ToBoolean(((DataView)dgCollectionAgent.DataSource)[e.Row]["CD52_ACTIVE"]))
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
                else
                {
                    e.ForeBrush = System.Drawing.Brushes.Black;
                }
            }
        }
        private void ColourSalesRepCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (dgSalesReps.DataSource != null)
            {
                if (!Convert.ToBoolean(((DataView)dgSalesReps.DataSource)[e.Row]["CD07_ACTIVE"]))
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
                else
                {
                    e.ForeBrush = System.Drawing.Brushes.Black;
                }
            }
        }
        protected void ColourRouteCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (dgRoutes.DataSource != null)
            {
                if (!Convert.ToBoolean(((DataView)dgRoutes.DataSource)[e.Row]["RM01_ACTIVE"]))
                {
                    e.ForeBrush = System.Drawing.Brushes.Red;
                }
                else
                {
                    e.ForeBrush = System.Drawing.Brushes.Black;
                }
            }
        }
        private void chkDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // Each time the range is enabled, both ends reset to today, so any earlier range is
            // discarded; disabling the range keeps the values but greys them out.
            if (chkDateRange.Checked)
            {
                dtDateTo.Enabled = true;
                dtDateFrom.Enabled = true;
                dtDateTo.Value = DateTime.Today;
                dtDateFrom.Value = DateTime.Today;
            }
            else
            {
                dtDateTo.Enabled = false;
                dtDateFrom.Enabled = false;
            }
        }

        private void InitializeCustomerTypeGrid()
        {
            // Every customer type comes back with cd11_use already 1, so the list starts fully
            // ticked, in line with chkAllCustType. Active types come first, then alphabetical
            // order.
            string sSql = "select cd11_code, cd11_desc, cd11_active, cast(1 as bit) as cd11_use from cd11 order by cd11_active desc, cd11_desc asc";

            DataView dvCustomerTypes = _m_dbCompany.GetDataView(sSql, "CD11");
            dvCustomerTypes.AllowNew = false;
            dvCustomerTypes.AllowDelete = false;

            dgCustomerType.AllowSorting = false;
            dgCustomerType.DataSource = dvCustomerTypes;

            col_CUSTTYPE.CellFormatHandler += ColourCustomerCells;

            dgCustomerType.PercentageSizeColumns(15, 85);

            if (dvCustomerTypes != null && dvCustomerTypes.Count > 0)
                dgCustomerType.Select(0);
        }

        private void InitializeCollectionAgentGrid()
        {
            // The union adds a synthetic "- No Agent -" row with code 'none'. Sorting by newOrder
            // descending puts that row (1) above every real agent (0), and the real agents follow
            // with active before inactive and then in alphabetical order. Because newOrder
            // differs, the union never merges the placeholder with a real row.
            string sSql = @"   select 0 as newOrder, cd52_code, cd52_desc, cd52_active, cast(1 as bit) as [CD52_USE] 
                                                        from cd52 
                                                        union
                                                        select 1 as newOrder, 'none' as cd52_code, '- No Agent -' as cd52_desc, cast(1 as bit) as cd52_active, cast(1 as bit) as [CD52_USE]
                                                        order by newOrder desc, cd52_active desc, cd52_desc asc";

            DataView dvCollectionAgent = _m_dbCompany.GetDataView(sSql, "CD52");
            dvCollectionAgent.AllowNew = false;
            dvCollectionAgent.AllowDelete = false;

            dgCollectionAgent.AllowSorting = false;
            dgCollectionAgent.DataSource = dvCollectionAgent;

            col_AGENT.CellFormatHandler += ColourAgentCells;

            dgCollectionAgent.PercentageSizeColumns(15, 85);

            if (dvCollectionAgent != null && dvCollectionAgent.Count > 0)
                dgCollectionAgent.Select(0);
        }
        private void InitializeSalesRepGrid()
        {
            // The placeholder "- No Sales Rep -" row has code -1 and counts as active. Sorting
            // first on activity and then on norepFirst (0 against 1) places it above all active
            // reps, with inactive reps after them. union all keeps every row as it is.
            string sSql = @"
                select cast(1 as bit) as [use], -1 as cd07_code, '- No Sales Rep -' as cd07_desc, cast(1 as bit) as cd07_active, 0 as norepFirst
                union all
                select cast(1 as bit) as [use], cd07_code, cd07_desc, cd07_active, 1 as noRepFirst
                from cd07
                order by cd07_active desc, norepFirst asc, cd07_desc";

            DataView dvSalesReps = _m_dbCompany.GetDataView(sSql, "CD07");
            dvSalesReps.AllowNew = false;
            dvSalesReps.AllowDelete = false;

            dgSalesReps.AllowSorting = false;
            dgSalesReps.DataSource = dvSalesReps;

            col_CD07_DESC.CellFormatHandler += ColourSalesRepCells;

            dgSalesReps.PercentageSizeColumns(15, 85);

            if (dvSalesReps != null && dvSalesReps.Count > 0)
                dgSalesReps.Select(0);
        }
        private void InitializeRoutesGrid()
        {
            // The "- No Route -" row has number 0 and is active. Sorting active rows by number
            // puts it ahead of positive route numbers. Each real route is labelled with its number
            // and description, e.g. route 12 becomes "12 - " followed by its RM01_DESC.
            dvRoutes = _m_dbCompany.GetDataView(@"select 0 as RM01_NUMB, '- No Route -' as RM01_DESC, cast(1 as bit) as RM01_ACTIVE, cast(1 as bit) as RM01_USE
union select RM01_NUMB, cast(RM01_NUMB as varchar(4)) + ' - ' + RM01_DESC as RM01_DESC, RM01_ACTIVE, cast(1 as bit) as RM01_USE from RM01
order by RM01_ACTIVE desc, RM01_NUMB", "RM01");
            dvRoutes.AllowNew = false;
            dvRoutes.AllowDelete = false;

            dgRoutes.AllowSorting = false;

            // The designer leaves these mapping names empty, so they are bound here, before the
            // grid is bound. They must match the RM01 table name and the column aliases in the
            // query above, or the grid shows its own columns.
            tscRoutes.MappingName = "RM01";
            col_USE_Route.MappingName = "RM01_USE";
            col_Route.MappingName = "RM01_DESC";
            dgRoutes.DataSource = dvRoutes;
            col_Route.CellFormatHandler += ColourRouteCells;

            dgRoutes.PercentageSizeColumns(15, 85);
            // No row-count check is needed here, because the union always returns at least the
            // placeholder row.
            dgRoutes.Select(0);
        }

        private void chkAllCustType_CheckedChanged(object sender, EventArgs e)
        {
            if (dgCustomerType.DataSource != null)
            {
                // Writes the header state into each row's CD11_USE through the bound view. Refresh
                // then repaints the grid so the ticks show at once.
                foreach (DataRowView row in (DataView)dgCustomerType.DataSource)
                {
                    row["CD11_USE"] = chkAllCustType.Checked;
                }
            }

            dgCustomerType.Refresh();
        }

        private void chkAllAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (dgCollectionAgent.DataSource != null)
            {
                foreach (DataRowView row in (DataView)dgCollectionAgent.DataSource)
                {
                    row["CD52_USE"] = chkAllAgent.Checked;
                }
            }

            dgCollectionAgent.Refresh();
        }

        private void chkAllRoutes_CheckedChanged(object sender, EventArgs e)
        {
            if (dgRoutes.DataSource != null)
            {
                // Iterates dvRoutes directly; this is the same view that InitializeRoutesGrid
                // bound as the grid's DataSource.
                foreach (DataRowView row in dvRoutes)
                {
                    row["RM01_USE"] = chkAllRoutes.Checked;
                }
            }

            dgRoutes.Refresh();
        }

        private void chkAllSalesReps_CheckedChanged(object sender, EventArgs e)
        {

            foreach (DataRowView row in (DataView)dgSalesReps.DataSource)
            {
                // "USE" matches the [use] alias in the sales-rep query through the DataTable's
                // case-insensitive column lookup.
                row["USE"] = chkAllSalesReps.Checked;
            }

            dgSalesReps.Refresh();
        }
    }
}
