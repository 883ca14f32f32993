/*
 * A WinForms user control that gathers the options for an outstanding OA invoices report: the sort
 * order, a customer number range, an exclude flag, and two tick-box grids of customer types and
 * collection agents. On load it attaches row colouring to the grid columns. It then adds an
 * INCLUDE boolean column to each global code table and binds each grid to that table's default
 * view. Ticking a header checkbox sets INCLUDE on every row. Unticking one row clears its header
 * checkbox, and a flag keeps the header handler from wiping the other rows while that happens. The
 * public VerifyEntry checks the range and that each grid has at least one ticked row, showing an
 * error dialog and returning false otherwise.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using MelveZo;
using TxObjects;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.OAInvoices
{
    /// <summary>
    /// The tables and most controls are public, so code outside this control can read the chosen
    /// options.
    /// </summary>
    public class ucOAInvoices : JalreRa.ReportCenter.Common.ucBase
    {
        
        #region Variable Declarations ...
        
        private const string WINDOW_TITLE = "Outstanding OA Invoices Report";
        /// <summary>
        /// When false, chkCustomerType_CheckedChanged leaves the INCLUDE values alone; it is false
        /// only while a single-row untick clears the header checkbox.
        /// </summary>
        private bool bCheckTypeFlag;
        /// <summary>
        /// Plays the same role for chkColAgents_CheckedChanged as bCheckTypeFlag does for the
        /// customer type grid.
        /// </summary>
        private bool bCheckColAgentFlag;
        /// <summary>
        /// The customer type table reached through TxGlobalDataView.CD11, extended with INCLUDE;
        /// the grid shows its default view.
        /// </summary>
        public System.Data.DataTable dt;
        /// <summary>
        /// The collection agent table reached through TxGlobalDataView.CD52, extended with INCLUDE
        /// and one extra placeholder row.
        /// </summary>
        public System.Data.DataTable dtA;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radDateSort;
        public System.Windows.Forms.RadioButton radCustSort;
        private System.Windows.Forms.GroupBox gCustomers;
        public TxInterface.TxNumericUpDown udLastCustomer;
        private System.Windows.Forms.Label label3;
        public TxInterface.TxNumericUpDown udFirstCustomer;
        public System.Windows.Forms.RadioButton radCustRange;
        public System.Windows.Forms.RadioButton radAllCustomers;
        public TxInterface.TxDataGrid dgCustomerType;
        private System.Windows.Forms.CheckBox chkCustomerType;
        private System.ComponentModel.IContainer components;
        private TxInterface.TableStylesCollection tscCustomerType;
        private TxInterface.TextBoxColumn col_Type;
        public System.Windows.Forms.CheckBox chkExclude;
        public System.Windows.Forms.RadioButton radColAgent;
        public TxInterface.TxDataGrid dgCollectionAgent;
        private System.Windows.Forms.CheckBox chkColAgents;
        private TxInterface.TableStylesCollection tscCollectionAgent;
        private TxInterface.TextBoxColumn col_Agent;
        private TxInterface.BoolColumn col_IncludeA;
        private TxInterface.BoolColumn col_Include;

        #endregion


        #region "   Constructor, Init  "

        // constructor
        public ucOAInvoices(Panel parent)
        {
            InitializeComponent();
            // With components null, Dispose skips it and only calls the base.
            this.components = null;
            this.Parent = parent;
            // Fills the panel at its size when the control is created.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            // Both flags start true, so the Load step and user clicks on the header checkboxes act
            // on every row.
            bCheckTypeFlag = true;
            bCheckColAgentFlag = true;

        }


        //---------------------------------------------------
        // Method:  Dispose
        // Date:    MAY 2022
        // Purpose: clean up any resources being used.
        //---------------------------------------------------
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


        //---------------------------------------------------
        // Method:  InitializeComponent
        // Date:    MAY 2022
        // Purpose: Initialize any components.
        //---------------------------------------------------
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radColAgent = new System.Windows.Forms.RadioButton();
            this.radDateSort = new System.Windows.Forms.RadioButton();
            this.radCustSort = new System.Windows.Forms.RadioButton();
            this.chkCustomerType = new System.Windows.Forms.CheckBox();
            this.dgCustomerType = new TxInterface.TxDataGrid();
            this.tscCustomerType = new TxInterface.TableStylesCollection();
            this.col_Include = new TxInterface.BoolColumn();
            this.col_Type = new TxInterface.TextBoxColumn();
            this.gCustomers = new System.Windows.Forms.GroupBox();
            this.udLastCustomer = new TxInterface.TxNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.udFirstCustomer = new TxInterface.TxNumericUpDown();
            this.radCustRange = new System.Windows.Forms.RadioButton();
            this.radAllCustomers = new System.Windows.Forms.RadioButton();
            this.chkExclude = new System.Windows.Forms.CheckBox();
            this.chkColAgents = new System.Windows.Forms.CheckBox();
            this.dgCollectionAgent = new TxInterface.TxDataGrid();
            this.tscCollectionAgent = new TxInterface.TableStylesCollection();
            this.col_Agent = new TxInterface.TextBoxColumn();
            this.col_IncludeA = new TxInterface.BoolColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).BeginInit();
            this.gCustomers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgent)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radColAgent);
            this.groupBox1.Controls.Add(this.radDateSort);
            this.groupBox1.Controls.Add(this.radCustSort);
            this.groupBox1.Location = new System.Drawing.Point(364, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(124, 131);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Sort";
            // 
            // radColAgent
            // 
            this.radColAgent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radColAgent.Location = new System.Drawing.Point(12, 91);
            this.radColAgent.Name = "radColAgent";
            this.radColAgent.Size = new System.Drawing.Size(104, 24);
            this.radColAgent.TabIndex = 2;
            this.radColAgent.Text = "Collection Agent";
            // 
            // radDateSort
            // 
            this.radDateSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDateSort.Location = new System.Drawing.Point(12, 60);
            this.radDateSort.Name = "radDateSort";
            this.radDateSort.Size = new System.Drawing.Size(104, 24);
            this.radDateSort.TabIndex = 1;
            this.radDateSort.Text = "Date";
            // 
            // radCustSort
            // 
            this.radCustSort.Checked = true;
            this.radCustSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustSort.Location = new System.Drawing.Point(12, 28);
            this.radCustSort.Name = "radCustSort";
            this.radCustSort.Size = new System.Drawing.Size(104, 24);
            this.radCustSort.TabIndex = 0;
            this.radCustSort.TabStop = true;
            this.radCustSort.Text = "Customer";
            // 
            // chkCustomerType
            // 
            this.chkCustomerType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkCustomerType.Location = new System.Drawing.Point(20, 151);
            this.chkCustomerType.Name = "chkCustomerType";
            this.chkCustomerType.Size = new System.Drawing.Size(16, 16);
            this.chkCustomerType.TabIndex = 5;
            this.chkCustomerType.UseVisualStyleBackColor = false;
            this.chkCustomerType.CheckedChanged += new System.EventHandler(this.chkCustomerType_CheckedChanged);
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
            this.dgCustomerType.Location = new System.Drawing.Point(7, 150);
            this.dgCustomerType.Name = "dgCustomerType";
            this.dgCustomerType.OnlyDoubleClickOnCell = true;
            this.dgCustomerType.OnlySelectEntireRow = false;
            this.dgCustomerType.OnlySelectOneRow = false;
            this.dgCustomerType.OnlySingleClickOnCell = false;
            this.dgCustomerType.RequireMouseDownBeforeMouseUp = false;
            this.dgCustomerType.RightMouseSelects = false;
            this.dgCustomerType.SelectEntireRowOnCellClick = false;
            this.dgCustomerType.Size = new System.Drawing.Size(304, 368);
            this.dgCustomerType.TabIndex = 4;
            this.dgCustomerType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCustomerType});
            this.dgCustomerType.VScrollPosition = 0;
            // 
            // tscCustomerType
            // 
            this.tscCustomerType.DataGrid = this.dgCustomerType;
            this.tscCustomerType.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Include,
            this.col_Type});
            this.tscCustomerType.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCustomerType.HeaderForeColor = System.Drawing.Color.White;
            this.tscCustomerType.MappingName = "CD11";
            this.tscCustomerType.RowHeadersVisible = false;
            this.tscCustomerType.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCustomerType.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_Include
            // 
            this.col_Include.CellFormatHandler = null;
            this.col_Include.ColumnNumber = 0;
            this.col_Include.MappingName = "INCLUDE";
            this.col_Include.NullValue = "False";
            this.col_Include.PaintRed = false;
            this.col_Include.SingleClickCheckBoxChange = true;
            this.col_Include.Width = 75;
            // 
            // col_Type
            // 
            this.col_Type.CellFormatHandler = null;
            this.col_Type.ColumnNumber = 0;
            this.col_Type.Format = "";
            this.col_Type.FormatInfo = null;
            this.col_Type.HeaderText = "Customer Type";
            this.col_Type.IsPhoneNumber = false;
            this.col_Type.MakeCellsUnEditable = true;
            this.col_Type.MappingName = "CD11_DESC";
            this.col_Type.MaxLength = 32767;
            this.col_Type.NullText = "";
            this.col_Type.ReadOnly = true;
            this.col_Type.Width = 75;
            // 
            // gCustomers
            // 
            this.gCustomers.Controls.Add(this.udLastCustomer);
            this.gCustomers.Controls.Add(this.label3);
            this.gCustomers.Controls.Add(this.udFirstCustomer);
            this.gCustomers.Controls.Add(this.radCustRange);
            this.gCustomers.Controls.Add(this.radAllCustomers);
            this.gCustomers.Location = new System.Drawing.Point(7, 46);
            this.gCustomers.Name = "gCustomers";
            this.gCustomers.Size = new System.Drawing.Size(344, 98);
            this.gCustomers.TabIndex = 2;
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
            // 
            // radCustRange
            // 
            this.radCustRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustRange.Location = new System.Drawing.Point(12, 60);
            this.radCustRange.Name = "radCustRange";
            this.radCustRange.Size = new System.Drawing.Size(132, 24);
            this.radCustRange.TabIndex = 1;
            this.radCustRange.Text = "Range of Customers:";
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
            // chkExclude
            // 
            this.chkExclude.AutoSize = true;
            this.chkExclude.Location = new System.Drawing.Point(20, 13);
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Size = new System.Drawing.Size(261, 17);
            this.chkExclude.TabIndex = 0;
            this.chkExclude.Text = "Exclude accounts with outstanding OA items only";
            this.chkExclude.UseVisualStyleBackColor = true;
            // 
            // chkColAgents
            // 
            this.chkColAgents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkColAgents.Location = new System.Drawing.Point(335, 151);
            this.chkColAgents.Name = "chkColAgents";
            this.chkColAgents.Size = new System.Drawing.Size(16, 16);
            this.chkColAgents.TabIndex = 7;
            this.chkColAgents.UseVisualStyleBackColor = false;
            this.chkColAgents.CheckedChanged += new System.EventHandler(this.chkColAgents_CheckedChanged);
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
            this.dgCollectionAgent.Location = new System.Drawing.Point(322, 150);
            this.dgCollectionAgent.Name = "dgCollectionAgent";
            this.dgCollectionAgent.OnlyDoubleClickOnCell = true;
            this.dgCollectionAgent.OnlySelectEntireRow = false;
            this.dgCollectionAgent.OnlySelectOneRow = false;
            this.dgCollectionAgent.OnlySingleClickOnCell = false;
            this.dgCollectionAgent.RequireMouseDownBeforeMouseUp = false;
            this.dgCollectionAgent.RightMouseSelects = false;
            this.dgCollectionAgent.SelectEntireRowOnCellClick = false;
            this.dgCollectionAgent.Size = new System.Drawing.Size(304, 368);
            this.dgCollectionAgent.TabIndex = 6;
            this.dgCollectionAgent.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCollectionAgent});
            this.dgCollectionAgent.VScrollPosition = 0;
            // 
            // tscCollectionAgent
            // 
            this.tscCollectionAgent.DataGrid = this.dgCollectionAgent;
            this.tscCollectionAgent.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_IncludeA,
            this.col_Agent});
            this.tscCollectionAgent.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCollectionAgent.HeaderForeColor = System.Drawing.Color.White;
            this.tscCollectionAgent.MappingName = "CD52";
            this.tscCollectionAgent.RowHeadersVisible = false;
            this.tscCollectionAgent.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCollectionAgent.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_Agent
            // 
            this.col_Agent.CellFormatHandler = null;
            this.col_Agent.ColumnNumber = 0;
            this.col_Agent.Format = "";
            this.col_Agent.FormatInfo = null;
            this.col_Agent.HeaderText = "Collection Agent";
            this.col_Agent.IsPhoneNumber = false;
            this.col_Agent.MakeCellsUnEditable = true;
            this.col_Agent.MappingName = "CD52_DESC";
            this.col_Agent.MaxLength = 32767;
            this.col_Agent.NullText = "";
            this.col_Agent.ReadOnly = true;
            this.col_Agent.Width = 75;
            // 
            // col_IncludeA
            // 
            this.col_IncludeA.CellFormatHandler = null;
            this.col_IncludeA.ColumnNumber = 0;
            this.col_IncludeA.MappingName = "INCLUDE";
            this.col_IncludeA.NullValue = "False";
            this.col_IncludeA.PaintRed = false;
            this.col_IncludeA.SingleClickCheckBoxChange = true;
            this.col_IncludeA.Width = 75;
            // 
            // ucOAInvoices
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkColAgents);
            this.Controls.Add(this.dgCollectionAgent);
            this.Controls.Add(this.chkExclude);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkCustomerType);
            this.Controls.Add(this.dgCustomerType);
            this.Controls.Add(this.gCustomers);
            this.Name = "ucOAInvoices";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucOAInvoices_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomerType)).EndInit();
            this.gCustomers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        //---------------------------------------------------
        // Method:  InitializeGrid
        // Date:    MAY 2022
        // Purpose: Initialize Grid
        //---------------------------------------------------
        private void InitializeGrid()
        {
            // Initialise Customer type grid
            dt = TxGlobalDataView.CD11.Table;
            // The column is added to the table itself, so anything else using this table sees it;
            // adding the same name twice throws DuplicateNameException.
            dt.Columns.Add("INCLUDE", typeof(Boolean));
            foreach (DataRow row in dt.Rows)
            {
                // A new column holds DBNull; setting false lets the later (bool) casts in
                // VerifyEntry succeed.
                row["INCLUDE"] = false;
            }
            dt.DefaultView.AllowDelete = false;
            dt.DefaultView.AllowNew = false;
            // Active types sort first (true before false in DESC), then by code.
            dt.DefaultView.Sort = "CD11_ACTIVE DESC, CD11_CODE";
            dgCustomerType.DataSource = dt.DefaultView; 
            dgCustomerType.Visible = true;
            // The percentages go to the two column styles in order: 15 for the checkbox, 85 for
            // the description.
            dgCustomerType.PercentageSizeColumns(new int[]{15, 85});
            col_Include.BoolValueChanged += new BoolValueChangedEventHandler(col_Include_BoolValueChanged);

            // Initialise Collection Agents grid
            dtA = TxGlobalDataView.CD52.Table;
            dtA.Columns.Add("INCLUDE", typeof(Boolean));
            // Adds a row with an empty code for accounts that have no agent; the values fill the
            // columns by position.
            dtA.Rows.Add(new Object[] { "", "No Collection Agent Defined", true, false });
            foreach (DataRow row in dtA.Rows)
            {
                row["INCLUDE"] = false;
            }
            dtA.DefaultView.Sort = "CD52_ACTIVE DESC, CD52_CODE";
            dtA.DefaultView.AllowDelete = false;
            dtA.DefaultView.AllowNew = false;
            // Binding to the sorted view means row indexes in ColourRowA, VerifyEntry and
            // col_IncludeA_BoolValueChanged are view positions, not table positions.
            dgCollectionAgent.DataSource = dtA.DefaultView;
            dgCollectionAgent.PercentageSizeColumns(new int[] {15,85});
            col_IncludeA.BoolValueChanged += new BoolValueChangedEventHandler(col_IncludeA_BoolValueChanged);
        }

        //---------------------------------------------------
        // Method:  InitializeDataGridFormatting
        // Date:    MAY 2022
        // Purpose: Initialize Data Grid Formatting
        //---------------------------------------------------
        private void InitializeDataGridFormatting()
        {
            // Delegate.Combine appends the handler to any already present rather than replacing
            // it. Both columns of a grid share one handler, so a whole row gets the same colours.
            col_Type.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_Type.CellFormatHandler, new CellFormatEventHandler(ColourRow));
            col_Include.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_Include.CellFormatHandler, new CellFormatEventHandler(ColourRow));
            col_Agent.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_Agent.CellFormatHandler, new CellFormatEventHandler(ColourRowA));
            col_IncludeA.CellFormatHandler = (CellFormatEventHandler)Delegate.Combine(col_IncludeA.CellFormatHandler, new CellFormatEventHandler(ColourRowA));
        }

        //---------------------------------------------------
        // Method:  ColourRow
        // Date:    MAY 2022
        // Purpose: Colour Row
        //---------------------------------------------------
        private void ColourRow(Object sender, CellFormatEventArgs e)
        {
            // e.Row is a position in the sorted view, so the active flag is read through
            // dt.DefaultView rather than dt.Rows; inactive types get red text.
            if (!(bool)dt.DefaultView[e.Row]["CD11_ACTIVE"])
                e.ForeBrush = Brushes.Red;
            // The current row gets the same pale yellow as the table style's SelectionBackColor;
            // every other row is white.
            if (e.Row == dgCustomerType.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        //---------------------------------------------------
        // Method:  ColourRowA
        // Date:    MAY 2022
        // Purpose: Colour RowA
        //---------------------------------------------------
        private void ColourRowA(Object sender, CellFormatEventArgs e)
        {
            // Works like ColourRow, but reads the view through the grid's DataSource, which
            // InitializeGrid set to dtA.DefaultView.
            if (!(bool)((DataView)dgCollectionAgent.DataSource)[e.Row]["CD52_ACTIVE"])
                e.ForeBrush = Brushes.Red;
            if (e.Row == dgCollectionAgent.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        //---------------------------------------------------
        // Method:  VerifyEntry
        // Date:    MAY 2022
        // Purpose: Verify Entry
        //---------------------------------------------------
        public bool VerifyEntry()
        {
            // Check ranges
            if (udLastCustomer.Value < udFirstCustomer.Value)
            {
                // For example, first 500 and last 100 fail here, while 100 to 100 passes; with All
                // Customers selected the range is 0 to 999999.
                TxMessageDialog.Show("First customer number cannot be greater than the last customer number!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Check if any customer type codes are selected
            bool bOk = false;
            // Any ticked row will do, so row order is irrelevant and the loop stops at the first
            // hit.
            foreach (DataRow row in dt.Rows)
            {
                if ((bool)row["INCLUDE"])
                    bOk = true;
                if (bOk == true)
                    break;
            }
            if (!bOk)
            {
                TxMessageDialog.Show("You must select at least one customer type code!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Check if any collection agents are selected
            bOk = false;
            // The view includes the placeholder agent row, so ticking only that row passes.
            foreach (DataRowView row in (DataView)dgCollectionAgent.DataSource)
            {
                if ((bool)row["INCLUDE"])
                    bOk = true;
                if (bOk == true)
                    break;
            }
            if (!bOk)
            {
                TxMessageDialog.Show("You must select at least one collection agent!", WINDOW_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached only when the range check and both selection checks have passed.
            return true;
        }
        private void ucOAInvoices_Load(object sender, EventArgs e)
        {
            // Formatting handlers are attached first; the grids are bound afterwards.
            InitializeDataGridFormatting();
            InitializeGrid();

            // Both checkboxes start unchecked, so setting them fires their handlers, and every
            // type and agent starts ticked.
            chkCustomerType.Checked = true;
            chkColAgents.Checked = true;
            // This button is already checked in the designer, so no CheckedChanged fires; the
            // up-downs are disabled directly instead.
            radAllCustomers.Checked = true;
            udFirstCustomer.Enabled = false;
            udLastCustomer.Enabled = false;
        }
        private void col_Include_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            // Only an untick acts: it clears the header checkbox. Ticking every row by hand never
            // re-checks it.
            if (e.Row < dt.Rows.Count)
                if (e.BoolValue == false)
                {
                    // The flag is lowered while clearing the header so its handler does not set
                    // every row's INCLUDE to false; it is raised again right after.
                    bCheckTypeFlag = false;
                    chkCustomerType.Checked = false;
                    bCheckTypeFlag = true;
                }
        }
        private void col_IncludeA_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            // The index is checked against the view count, since e.Row is a view position.
            if (e.Row < ((DataView)dgCollectionAgent.DataSource).Count)
                if (e.BoolValue == false)
                {
                    bCheckColAgentFlag= false;
                    chkColAgents.Checked = false;
                    bCheckColAgentFlag = true;
                }
        }
        private void chkCustomerType_CheckedChanged(object sender, EventArgs e)
        {
            // With the flag up, the header state is copied to every row, so ticking selects all
            // and unticking clears all.
            if (bCheckTypeFlag == true)
                foreach (DataRow row in dt.Rows)
                    row["INCLUDE"] = chkCustomerType.Checked;
        }

        private void radAllCustomers_CheckedChanged(object sender, EventArgs e)
        {
            if (radAllCustomers.Checked)
            {
                udFirstCustomer.Enabled = false;
                udLastCustomer.Enabled = false;
                // Switching back to all customers resets the range to 0 to 999999, which
                // VerifyEntry accepts.
                udFirstCustomer.Value = 0;
                udLastCustomer.Value = 999999;
            }
            else
            {
                // Choosing a range re-enables both boxes and keeps their current values.
                udFirstCustomer.Enabled = true;
                udLastCustomer.Enabled = true;
            }
        }

        private void chkColAgents_CheckedChanged(object sender, EventArgs e)
        {
            // Walks the rows of the view's underlying table, which include the placeholder agent
            // row.
            if (bCheckColAgentFlag == true)
                foreach (DataRow row in ((DataView)dgCollectionAgent.DataSource).Table.Rows)
                    row["INCLUDE"] = chkColAgents.Checked;
        }
    }
}
