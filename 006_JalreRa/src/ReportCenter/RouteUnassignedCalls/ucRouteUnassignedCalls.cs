/*
 * Report-options panel for unassigned route calls: a summary or detail choice, a start and end
 * date, and a grid of service types, each with an include checkbox. On Load the service types are
 * read from the company database into dtServiceTypes. That table gets an extra include column set
 * to true and is bound to the grid through its default view. The header checkbox then sets include
 * on every row at once, and inactive service types have their description painted red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.RouteUnassignedCalls
{
    /// <summary>
    /// Summary description for ucRouteUnassignedCalls.
    /// </summary>
    public class ucRouteUnassignedCalls : Common.ucBase
    {
        #region " Windows Form Designer generated code "

        Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gReportType;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
        public TxInterface.TxDataGrid dgServiceTypes;
        private TxInterface.TableStylesCollection tableStyle;
        private TxInterface.TextBoxColumn colcode;
        private TxInterface.TextBoxColumn colDesc;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TextBoxColumn colActive;
        private System.Windows.Forms.CheckBox chkCheckAll;
        private System.ComponentModel.IContainer components;

        public ucRouteUnassignedCalls(System.Windows.Forms.Panel parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            components = null;
            // Attaches to the given panel and takes its full current size at its top-left corner.
            Parent = parent;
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

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucRouteUnassignedCalls));
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkCheckAll = new System.Windows.Forms.CheckBox();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.tableStyle = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colcode = new TxInterface.TextBoxColumn();
            this.colDesc = new TxInterface.TextBoxColumn();
            this.colActive = new TxInterface.TextBoxColumn();
            this.gReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(190, 64);
            this.label6.Name = "label6";
            this.label6.TabIndex = 3;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(300, 65);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.TabIndex = 4;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(300, 36);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(190, 35);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(16, 14);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(160, 86);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(12, 48);
            this.radDetail.Name = "radDetail";
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail Report";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 20);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(116, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary Report";
            // 
            // chkCheckAll
            // 
            this.chkCheckAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkCheckAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCheckAll.Checked = true;
            this.chkCheckAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheckAll.Location = new System.Drawing.Point(44, 108);
            this.chkCheckAll.Name = "chkCheckAll";
            this.chkCheckAll.Size = new System.Drawing.Size(16, 16);
            this.chkCheckAll.TabIndex = 6;
            this.chkCheckAll.CheckedChanged += new System.EventHandler(this.chkCheckAll_CheckedChanged);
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
            this.dgServiceTypes.Location = new System.Drawing.Point(20, 108);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = false;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = true;
            this.dgServiceTypes.Size = new System.Drawing.Size(484, 408);
            this.dgServiceTypes.TabIndex = 5;
            this.dgServiceTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle});
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // tableStyle
            // 
            this.tableStyle.DataGrid = this.dgServiceTypes;
            this.tableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colcode,
            this.colDesc,
            this.colActive});
            this.tableStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStyle.HeaderForeColor = System.Drawing.Color.White;
            this.tableStyle.MappingName = "cd05";
            this.tableStyle.RowHeadersVisible = false;
            this.tableStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.FalseValue = false;
            this.colInclude.MappingName = "include";
            this.colInclude.NullValue = ((object)(resources.GetObject("colInclude.NullValue")));
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.TrueValue = true;
            this.colInclude.Width = 75;
            // 
            // colcode
            // 
            this.colcode.CellFormatHandler = null;
            this.colcode.ColumnNumber = 0;
            this.colcode.Format = "";
            this.colcode.FormatInfo = null;
            this.colcode.IsPhoneNumber = false;
            this.colcode.MakeCellsUnEditable = false;
            this.colcode.MappingName = "cd05_code";
            this.colcode.NullText = "";
            this.colcode.Width = 0;
            // 
            // colDesc
            // 
            this.colDesc.CellFormatHandler = null;
            this.colDesc.ColumnNumber = 0;
            this.colDesc.Format = "";
            this.colDesc.FormatInfo = null;
            this.colDesc.HeaderText = "Service Type";
            this.colDesc.IsPhoneNumber = false;
            this.colDesc.MakeCellsUnEditable = true;
            this.colDesc.MappingName = "cd05_desc";
            this.colDesc.NullText = "";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 75;
            // 
            // colActive
            // 
            this.colActive.CellFormatHandler = null;
            this.colActive.ColumnNumber = 0;
            this.colActive.Format = "cd05_active";
            this.colActive.FormatInfo = null;
            this.colActive.IsPhoneNumber = false;
            this.colActive.MakeCellsUnEditable = false;
            this.colActive.MappingName = "";
            this.colActive.NullText = "";
            this.colActive.Width = 0;
            // 
            // ucRouteUnassignedCalls
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkCheckAll);
            this.Controls.Add(this.dgServiceTypes);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Name = "ucRouteUnassignedCalls";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucRouteUnassignedCalls_Load);
            this.gReportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region " Events "

        private void ucRouteUnassignedCalls_Load(object sender, System.EventArgs e)
        {
            // The designer already leaves the box checked, so this makes no change and raises no
            // CheckedChanged. That matters because the handler walks dtServiceTypes, which is only
            // filled by the next call.
            chkCheckAll.Checked = true;

            ServiceTypeGrid();
        }

        private void chkCheckAll_CheckedChanged(object sender, System.EventArgs e)
        {
            foreach (System.Data.DataRow dr in dtServiceTypes.Rows)
            {
                // Copies the header box state into every row, so one click includes or clears all
                // service types.
                dr["include"] = chkCheckAll.Checked;
            }
        }
        #endregion

        #region " Private Fields "

        public System.Data.DataTable dtServiceTypes;

        #endregion

        #region " Private Methods "
        private void ServiceTypeGrid()
        {
            // Active service types come first (cd05_active descending), then by code;
            // ColourInactive indexes rows in this view order.
            dtServiceTypes = _m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code", "cd05").Tables[0];

            // Include is not a database column; it is added here to hold the user's choice per
            // row.
            dtServiceTypes.Columns.Add(new DataColumn("include", typeof(bool)));

            // Blocks adding or deleting rows through the grid, so the list stays exactly the
            // loaded service types.
            dtServiceTypes.DefaultView.AllowNew = false;
            dtServiceTypes.DefaultView.AllowDelete = false;
            dgServiceTypes.DataSource = dtServiceTypes.DefaultView;

            foreach (System.Data.DataRow dr in dtServiceTypes.Rows)
            {
                // Every service type starts included, matching the checked header box.
                dr["include"] = true;
            }

            // One percentage per column style, in the order they were added to tableStyle:
            // include, code, description, active.
            dgServiceTypes.PercentageSizeColumns(0, new int[] { 15, 0, 85, 0 }, false);
            colDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourInactive);
        }

        private void ColourInactive(object sender, TxInterface.CellFormatEventArgs e)
        {
            // e.Row is a position in the same default view the grid is bound to, and cd05_active
            // must hold a bool for this cast.
            bool bActive = (bool)dtServiceTypes.DefaultView[e.Row]["cd05_active"];
            if (!bActive)
            {
                e.ForeBrush = Brushes.Red;
            }
        }
        #endregion
    }
}
