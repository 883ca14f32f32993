/*
 * Provides the filter panel for an asset transfer status report. It offers an asset-type choice, a
 * grid of assets with an include checkbox on each row, and a choice between current location and
 * history, with start and end dates. Loading the control and each asset-type change reload the
 * grid from the company database. The include-all box sets every row's INCLUDE flag, and a cell
 * formatter highlights the current row and paints inactive assets red.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.AssetTransferStatus
{
    public class ucAssetTransferStatus : ucBase
    {
        /// <summary>
        /// View bound to dgAssets. It is replaced on each reload, so chkIncludeAll_CheckedChanged
        /// edits the rows currently on display.
        /// </summary>
        private System.Data.DataView _dvAssests;
        private System.ComponentModel.IContainer components;

        #region Report Controls
        private System.Windows.Forms.GroupBox gbAssetType;
        public System.Windows.Forms.RadioButton rbVehicle;
        private System.Windows.Forms.RadioButton rbContainer;
        private System.Windows.Forms.CheckBox chkIncludeAll;
        public TxInterface.TxDataGrid dgAssets;
        private TxInterface.TableStylesCollection tscAssets;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TextBoxColumn colDescription;
        private System.Windows.Forms.GroupBox gbReptType;
        public System.Windows.Forms.RadioButton rbHistory;
        public System.Windows.Forms.RadioButton rbCurrent;
        private System.Windows.Forms.Label lblEnd;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label lblStart;
        public System.Windows.Forms.DateTimePicker dtpStart;
        #endregion

        /// <summary>
        /// Fills the given panel. InitializeComponent runs first so the controls exist before
        /// sizing.
        /// </summary>
        public ucAssetTransferStatus(Panel parent)
        {
            InitializeComponent();
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }
        #region Event Handlers
        private void ucAssetTransferStatus_Load(object sender, System.EventArgs e)
        {
            // Both dates start at today, so switching to History shows a one-day range.
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            // Both columns share ColorGrid, so a whole row gets the same colors.
            colDescription.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorGrid);
            colInclude.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorGrid);
            
            // Called directly for the first fill: the designer sets rbVehicle checked before
            // attaching this handler, so no change event fires for that initial state.
            rbVehicle_CheckedChanged(null, null);
            // Gives 20 percent of the width to the include column and 80 percent to the
            // description.
            dgAssets.PercentageSizeColumns(new[] { 20, 80 });
        }
        /// <summary>
        /// Radio buttons in one group box uncheck each other, so this fires when switching either
        /// way and also covers choosing Container.
        /// </summary>
        private void rbVehicle_CheckedChanged(object sender, System.EventArgs e)
        {
            _populateGrid();
        }
        private void chkIncludeAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets INCLUDE on every row of the current view to the box's state.
            foreach (DataRowView Drow in _dvAssests)
                Drow["INCLUDE"] = chkIncludeAll.Checked;
            dgAssets.Refresh();
        }
        private void _populateGrid()
        {
            string cmdString = "";
            if (rbVehicle.Checked)
            {
                colDescription.HeaderText = "Vehicles";
                // Both queries return CODE, DESCRIPTION, ACTIVE and INCLUDE. The column styles map
                // DESCRIPTION and INCLUDE, ColorGrid reads ACTIVE, and INCLUDE starts false.
                // Active assets sort first.
                cmdString = @"select tr01_numb as CODE, cast(tr01_numb as varchar(20)) + ' - ' + tr01_desc as DESCRIPTION, 
                                tr01_active as ACTIVE, cast(0 as bit) as [INCLUDE]
                            from tr01                             
                            where tr01_mi = 1
                            order by tr01_active desc, tr01_numb asc";
            }
            else
            {
                colDescription.HeaderText = "Containers";
                cmdString = @"select ci01_unit as CODE, ci01_unit + ' - ' + cast(ci01_size as varchar(20)) + ' ' + ci01_uom + ' - ' +
                                cd16_desc as DESCRIPTION, ci01_AVBL as ACTIVE, cast(0 as bit) as [INCLUDE]
                            from ci01
                            inner join cd16 on cd16_code=ci01_type
                            where ci01_mi = 1
							order by ci01_AVBL desc, CI01_UNIT asc";
            }
            // The table name ASSETS matches the table style's MappingName, which lets the grid
            // apply its column styles.
            _dvAssests = _m_dbCompany.GetDataView(cmdString, "ASSETS");
            // The row set is fixed; users can only toggle INCLUDE.
            _dvAssests.AllowNew = false;
            _dvAssests.AllowDelete = false;
            dgAssets.DataSource = _dvAssests;
            // Clears the include-all box so it agrees with the freshly loaded rows, all of which
            // start unincluded.
            chkIncludeAll.Checked = false;
        }
        private void ColorGrid(object sender, CellFormatEventArgs e)
        {
            // The current row gets the same color as the selection background; all other rows are
            // white.
            if (e.Row == dgAssets.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);

            // Reads ACTIVE from the bound view by row index; a false value paints the text red.
            if (!(Boolean)((DataView)dgAssets.DataSource)[e.Row]["ACTIVE"])
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        #endregion

        private void rbCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // The date controls are visible only for History. This runs whenever rbCurrent
            // changes, which includes choosing History.
            lblStart.Visible = lblEnd.Visible = dtpStart.Visible = dtpEnd.Visible = rbHistory.Checked;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column MappingName values INCLUDE and DESCRIPTION must match the query aliases in
        /// _populateGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbAssetType = new System.Windows.Forms.GroupBox();
            this.rbVehicle = new System.Windows.Forms.RadioButton();
            this.rbContainer = new System.Windows.Forms.RadioButton();
            this.chkIncludeAll = new System.Windows.Forms.CheckBox();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tscAssets = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colDescription = new TxInterface.TextBoxColumn();
            this.gbReptType = new System.Windows.Forms.GroupBox();
            this.rbHistory = new System.Windows.Forms.RadioButton();
            this.rbCurrent = new System.Windows.Forms.RadioButton();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lblStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.gbAssetType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.gbReptType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAssetType
            // 
            this.gbAssetType.Controls.Add(this.rbVehicle);
            this.gbAssetType.Controls.Add(this.rbContainer);
            this.gbAssetType.Location = new System.Drawing.Point(20, 19);
            this.gbAssetType.Name = "gbAssetType";
            this.gbAssetType.Size = new System.Drawing.Size(209, 81);
            this.gbAssetType.TabIndex = 3;
            this.gbAssetType.TabStop = false;
            this.gbAssetType.Text = "Asset Type";
            // 
            // rbVehicle
            // 
            this.rbVehicle.AutoSize = true;
            this.rbVehicle.Checked = true;
            this.rbVehicle.Location = new System.Drawing.Point(14, 22);
            this.rbVehicle.Name = "rbVehicle";
            this.rbVehicle.Size = new System.Drawing.Size(58, 17);
            this.rbVehicle.TabIndex = 0;
            this.rbVehicle.TabStop = true;
            this.rbVehicle.Text = "Vehicle";
            this.rbVehicle.UseVisualStyleBackColor = true;
            this.rbVehicle.CheckedChanged += new System.EventHandler(this.rbVehicle_CheckedChanged);
            // 
            // rbContainer
            // 
            this.rbContainer.AutoSize = true;
            this.rbContainer.Location = new System.Drawing.Point(14, 50);
            this.rbContainer.Name = "rbContainer";
            this.rbContainer.Size = new System.Drawing.Size(72, 17);
            this.rbContainer.TabIndex = 1;
            this.rbContainer.Text = "Container";
            this.rbContainer.UseVisualStyleBackColor = true;
            // 
            // chkIncludeAll
            // 
            this.chkIncludeAll.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkIncludeAll.Location = new System.Drawing.Point(253, 30);
            this.chkIncludeAll.Name = "chkIncludeAll";
            this.chkIncludeAll.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeAll.TabIndex = 6;
            this.chkIncludeAll.UseVisualStyleBackColor = false;
            this.chkIncludeAll.CheckedChanged += new System.EventHandler(this.chkIncludeAll_CheckedChanged);
            // 
            // dgAssets
            // 
            this.dgAssets.AllowColumnMoving = false;
            this.dgAssets.AllowColumnResizing = false;
            this.dgAssets.AllowMouseWheelScroll = true;
            this.dgAssets.AllowRowDelete = false;
            this.dgAssets.AllowRowMoving = false;
            this.dgAssets.AllowRowResizing = false;
            this.dgAssets.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgAssets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgAssets.CannotMoveRowsBefore = -1;
            this.dgAssets.CaptionVisible = false;
            this.dgAssets.CatchCmdKeys = false;
            this.dgAssets.DataMember = "";
            this.dgAssets.FlatMode = true;
            this.dgAssets.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAssets.HScrollPosition = 0;
            this.dgAssets.IgnoreMiddleClick = false;
            this.dgAssets.IntelligentContextMenu = null;
            this.dgAssets.KeyboardComboBox = false;
            this.dgAssets.Location = new System.Drawing.Point(234, 26);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = false;
            this.dgAssets.Size = new System.Drawing.Size(292, 237);
            this.dgAssets.TabIndex = 7;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscAssets});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tscAssets
            // 
            this.tscAssets.DataGrid = this.dgAssets;
            this.tscAssets.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colDescription});
            this.tscAssets.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tscAssets.HeaderForeColor = System.Drawing.Color.White;
            this.tscAssets.MappingName = "ASSETS";
            this.tscAssets.RowHeadersVisible = false;
            this.tscAssets.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tscAssets.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colDescription
            // 
            this.colDescription.CellFormatHandler = null;
            this.colDescription.ColumnNumber = 0;
            this.colDescription.Format = "";
            this.colDescription.FormatInfo = null;
            this.colDescription.HeaderText = "Vehicle";
            this.colDescription.IsPhoneNumber = false;
            this.colDescription.MakeCellsUnEditable = true;
            this.colDescription.MappingName = "DESCRIPTION";
            this.colDescription.MaxLength = 32767;
            this.colDescription.NullText = "";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 75;
            // 
            // gbReptType
            // 
            this.gbReptType.Controls.Add(this.lblEnd);
            this.gbReptType.Controls.Add(this.rbHistory);
            this.gbReptType.Controls.Add(this.dtpEnd);
            this.gbReptType.Controls.Add(this.lblStart);
            this.gbReptType.Controls.Add(this.rbCurrent);
            this.gbReptType.Controls.Add(this.dtpStart);
            this.gbReptType.Location = new System.Drawing.Point(20, 116);
            this.gbReptType.Name = "gbReptType";
            this.gbReptType.Size = new System.Drawing.Size(209, 147);
            this.gbReptType.TabIndex = 8;
            this.gbReptType.TabStop = false;
            this.gbReptType.Text = "Report Type";
            // 
            // rbHistory
            // 
            this.rbHistory.AutoSize = true;
            this.rbHistory.Location = new System.Drawing.Point(9, 51);
            this.rbHistory.Name = "rbHistory";
            this.rbHistory.Size = new System.Drawing.Size(59, 17);
            this.rbHistory.TabIndex = 1;
            this.rbHistory.Text = "History";
            this.rbHistory.UseVisualStyleBackColor = true;
            // 
            // rbCurrent
            // 
            this.rbCurrent.AutoSize = true;
            this.rbCurrent.Checked = true;
            this.rbCurrent.Location = new System.Drawing.Point(9, 22);
            this.rbCurrent.Name = "rbCurrent";
            this.rbCurrent.Size = new System.Drawing.Size(105, 17);
            this.rbCurrent.TabIndex = 0;
            this.rbCurrent.TabStop = true;
            this.rbCurrent.Text = "Current Location";
            this.rbCurrent.UseVisualStyleBackColor = true;
            this.rbCurrent.CheckedChanged += new System.EventHandler(this.rbCurrent_CheckedChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(15, 110);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(57, 23);
            this.lblEnd.TabIndex = 12;
            this.lblEnd.Text = "End Date:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEnd.Visible = false;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(78, 111);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(119, 21);
            this.dtpEnd.TabIndex = 10;
            this.dtpEnd.Visible = false;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(11, 82);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(61, 23);
            this.lblStart.TabIndex = 11;
            this.lblStart.Text = "Start Date:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStart.Visible = false;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(78, 83);
            this.dtpStart.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(119, 21);
            this.dtpStart.TabIndex = 9;
            this.dtpStart.Visible = false;
            // 
            // ucAssetTransferStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbReptType);
            this.Controls.Add(this.chkIncludeAll);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.gbAssetType);
            this.Name = "ucAssetTransferStatus";
            this.Load += new System.EventHandler(this.ucAssetTransferStatus_Load);
            this.gbAssetType.ResumeLayout(false);
            this.gbAssetType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.gbReptType.ResumeLayout(false);
            this.gbReptType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
