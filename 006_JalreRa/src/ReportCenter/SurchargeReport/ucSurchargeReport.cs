/*
 * Builds the options panel for the surcharge report: a grid lists surcharges, each with an INCLUDE
 * flag, plus check boxes and radio buttons that shape the query. InitializeGrid loads the rows
 * into a DataView bound to the grid, and three handlers keep the header check box, the per-row
 * flags and the "all surcharges" radio button consistent through the shared bCheck flag. The
 * caller must run UpdatePublicMembers before reading the public fields, which otherwise keep their
 * previous or default values.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using TxInterface;
using TxReport;
using TxObjects;
using MelveZo;
using JalreRa.ReportCenter.Common;

#endregion Using Directives

namespace JalreRa.ReportCenter.SurchargeReport
{
    public class ucSurchargeReport : ucBase
    {
        #region Public member variables
        /// <summary>
        /// Snapshots of the control states, filled only by UpdatePublicMembers.
        /// </summary>
        public bool Included;
        public bool Excluded;
        public bool ExcludedFromAll;
        public bool IncludeClosedCustomers;
        /// <summary>
        /// Quoted, comma-separated IDs of the ticked surcharges, such as 'A','B'; empty when none
        /// is ticked.
        /// </summary>
        public string SelectedSurcharges;
        #endregion Public member variables

        #region Private member variables
        /// <summary>
        /// Rows shown in the grid; the INCLUDE column holds each row's tick.
        /// </summary>
        private DataView    dvConfiguration;
        /// <summary>
        /// When false, chkGrid_CheckedChanged leaves the rows alone, so code can change chkGrid
        /// without overwriting every row's tick.
        /// </summary>
        private bool        bCheck;
        private System.ComponentModel.IContainer components;
        public CheckBox chkExclude;
        public CheckBox chkInclude;
        private CheckBox chkGrid;
        public TxDataGrid dgSurcharge;
        private TxInterface.TableStylesCollection tscSurcharge;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TextBoxColumn colSurcharge;
        private RadioButton radExemptAll;
        private RadioButton radSelect;
        private GroupBox groupBox1;
        public CheckBox chkIncludeClosed;
        #endregion Private member variables

        #region Constructors
        public ucSurchargeReport(Panel parent)
        {
            // Fills the parent panel, then loads the grid; the last call applies the initial radio
            // state, which disables the grid and ticks every row.
            InitializeComponent();

            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            InitializeGrid();

            bCheck = true;
            chkGrid.Checked = true;
            radExemptAll_CheckedChanged(null, null);
        }
        #endregion Constructors

        #region Private functions
        private void InitializeGrid()
        {
            String sql = "";
            // Haul_iT reads active SP01 rows; otherwise, for each SP01LF code, it takes the row
            // with the latest effective date not after today. Both start every row as included.
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                sql = "SELECT SP01_ID, SP01_NAME, CAST(1 AS BIT) AS INCLUDE FROM SP01 WHERE SP01_ACTIVE = 1";
            }
            else
            {
                sql = @"SELECT S2.SP01LF_CODE AS SP01_ID, S2.SP01LF_NAME AS SP01_NAME, CAST(1 AS BIT) AS INCLUDE FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF 
                    WHERE SP01LF_EFFD <= GETDATE() GROUP BY SP01LF_CODE)S1         
                    LEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD ";
            }
            // The name "SP01" matches the MappingName of tscSurcharge, so the grid's column styles
            // apply to this table.
            dvConfiguration = _m_dbCompany.GetDataView(sql, "SP01");

            // Rows can be ticked but not added or deleted, so the row set stays as queried.
            dvConfiguration.AllowDelete = false;
            dvConfiguration.AllowNew = false;

            dgSurcharge.DataSource = dvConfiguration;
            dgSurcharge.PercentageSizeColumns(0, new int[] { 10, 90 }, false);
            dgSurcharge.Visible = true;
            dgSurcharge.Refresh();

            // Nulls are barred so UpdatePublicMembers can cast INCLUDE straight to bool.
            colInclude.AllowNull = false;
            colInclude.BoolValueChanged += new BoolValueChangedEventHandler(colInclude_BoolValueChanged);
        }

        private void colInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            // Unticking any row clears the header box; bCheck is lowered so the other rows keep
            // their ticks.
            if ((e.Row < dvConfiguration.Count) && !e.BoolValue)
            {
                bCheck = false;
                chkGrid.Checked = false;
                bCheck = true;
            }
        }

        private void chkGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (bCheck)
            {
                // Sets every row of the underlying table to the header box's state.
                foreach (DataRow dr in dvConfiguration.Table.Rows)
                {
                    dr["INCLUDE"] = chkGrid.Checked;
                }
            }
        }

        public void UpdatePublicMembers()
        {
            Included = chkInclude.Checked;
            Excluded = chkExclude.Checked;
            ExcludedFromAll = radExemptAll.Checked;
            IncludeClosedCustomers = chkIncludeClosed.Checked;
            SelectedSurcharges = "";
            // Example: rows A ticked, B unticked, C ticked give "'A','C',", and the trailing comma
            // is then cut to "'A','C'".
            foreach (DataRowView dr in dvConfiguration)
            {
                if ((bool)dr["INCLUDE"])
                {
                    SelectedSurcharges += "'" + dr["SP01_ID"].ToString() + "',";
                }
            }
            if (SelectedSurcharges.Length > 0)
            {
                SelectedSurcharges = SelectedSurcharges.Substring(0, SelectedSurcharges.Length - 1);
            }
        }
        #endregion Private functions

        private void radExemptAll_CheckedChanged(object sender, EventArgs e)
        {
            if (radExemptAll.Checked)
            {
                // chkGrid may already be checked, in which case no change event fires, so the
                // handler is called directly to re-tick all rows.
                bCheck = false;
                chkGrid.Checked = true;
                bCheck = true;
                chkGrid_CheckedChanged(null, null);
                dgSurcharge.Enabled = false;
                // The include and exclude options only apply to specific surcharges, so they are
                // cleared and locked in this mode.
                chkInclude.Checked = false;
                chkExclude.Checked = false;
                chkInclude.Enabled = false;
                chkExclude.Enabled = false;
                chkGrid.Enabled = false;
            }
            else
            {
                dgSurcharge.Enabled = true;
                dgSurcharge.PerformLayout();
                chkInclude.Enabled = true;
                chkExclude.Enabled = true;
                chkGrid.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkExclude = new System.Windows.Forms.CheckBox();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.dgSurcharge = new TxInterface.TxDataGrid();
            this.tscSurcharge = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colSurcharge = new TxInterface.TextBoxColumn();
            this.radExemptAll = new System.Windows.Forms.RadioButton();
            this.radSelect = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkIncludeClosed = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgSurcharge)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkExclude
            // 
            this.chkExclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkExclude.Location = new System.Drawing.Point(37, 108);
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Size = new System.Drawing.Size(350, 18);
            this.chkExclude.TabIndex = 3;
            this.chkExclude.Text = "Include accounts exempt from any of the selected surcharges";
            // 
            // chkInclude
            // 
            this.chkInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInclude.Location = new System.Drawing.Point(37, 84);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(282, 18);
            this.chkInclude.TabIndex = 2;
            this.chkInclude.Text = "Include applicable customer accounts";
            // 
            // chkGrid
            // 
            this.chkGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkGrid.Checked = true;
            this.chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrid.Location = new System.Drawing.Point(38, 175);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(16, 16);
            this.chkGrid.TabIndex = 3;
            this.chkGrid.UseVisualStyleBackColor = false;
            this.chkGrid.CheckedChanged += new System.EventHandler(this.chkGrid_CheckedChanged);
            // 
            // dgSurcharge
            // 
            this.dgSurcharge.AllowColumnMoving = false;
            this.dgSurcharge.AllowColumnResizing = false;
            this.dgSurcharge.AllowMouseWheelScroll = true;
            this.dgSurcharge.AllowRowDelete = false;
            this.dgSurcharge.AllowRowMoving = false;
            this.dgSurcharge.AllowRowResizing = false;
            this.dgSurcharge.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSurcharge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSurcharge.CannotMoveRowsBefore = -1;
            this.dgSurcharge.CaptionVisible = false;
            this.dgSurcharge.CatchCmdKeys = false;
            this.dgSurcharge.DataMember = "";
            this.dgSurcharge.FlatMode = true;
            this.dgSurcharge.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSurcharge.IgnoreMiddleClick = false;
            this.dgSurcharge.IntelligentContextMenu = null;
            this.dgSurcharge.KeyboardComboBox = false;
            this.dgSurcharge.Location = new System.Drawing.Point(20, 173);
            this.dgSurcharge.Name = "dgSurcharge";
            this.dgSurcharge.OnlyDoubleClickOnCell = true;
            this.dgSurcharge.OnlySelectEntireRow = false;
            this.dgSurcharge.OnlySelectOneRow = false;
            this.dgSurcharge.OnlySingleClickOnCell = false;
            this.dgSurcharge.RequireMouseDownBeforeMouseUp = false;
            this.dgSurcharge.RightMouseSelects = false;
            this.dgSurcharge.SelectEntireRowOnCellClick = false;
            this.dgSurcharge.Size = new System.Drawing.Size(589, 306);
            this.dgSurcharge.TabIndex = 2;
            this.dgSurcharge.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscSurcharge});
            // 
            // tscSurcharge
            // 
            this.tscSurcharge.DataGrid = this.dgSurcharge;
            this.tscSurcharge.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colSurcharge});
            this.tscSurcharge.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscSurcharge.HeaderForeColor = System.Drawing.Color.White;
            this.tscSurcharge.MappingName = "SP01";
            this.tscSurcharge.RowHeadersVisible = false;
            this.tscSurcharge.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscSurcharge.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.NullValue = "False";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colSurcharge
            // 
            this.colSurcharge.CellFormatHandler = null;
            this.colSurcharge.ColumnNumber = 0;
            this.colSurcharge.Format = "";
            this.colSurcharge.FormatInfo = null;
            this.colSurcharge.HeaderText = "Surcharge";
            this.colSurcharge.IsPhoneNumber = false;
            this.colSurcharge.MakeCellsUnEditable = true;
            this.colSurcharge.MappingName = "SP01_NAME";
            this.colSurcharge.MaxLength = 32767;
            this.colSurcharge.NullText = "";
            this.colSurcharge.ReadOnly = true;
            this.colSurcharge.Width = 75;
            // 
            // radExemptAll
            // 
            this.radExemptAll.AutoSize = true;
            this.radExemptAll.Checked = true;
            this.radExemptAll.Location = new System.Drawing.Point(20, 31);
            this.radExemptAll.Name = "radExemptAll";
            this.radExemptAll.Size = new System.Drawing.Size(205, 17);
            this.radExemptAll.TabIndex = 0;
            this.radExemptAll.TabStop = true;
            this.radExemptAll.Text = "Accounts exempt from all surcharges ";
            this.radExemptAll.UseVisualStyleBackColor = true;
            this.radExemptAll.CheckedChanged += new System.EventHandler(this.radExemptAll_CheckedChanged);
            // 
            // radSelect
            // 
            this.radSelect.AutoSize = true;
            this.radSelect.Location = new System.Drawing.Point(20, 63);
            this.radSelect.Name = "radSelect";
            this.radSelect.Size = new System.Drawing.Size(148, 17);
            this.radSelect.TabIndex = 1;
            this.radSelect.TabStop = true;
            this.radSelect.Text = "Select specific surcharges";
            this.radSelect.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radExemptAll);
            this.groupBox1.Controls.Add(this.chkExclude);
            this.groupBox1.Controls.Add(this.radSelect);
            this.groupBox1.Controls.Add(this.chkInclude);
            this.groupBox1.Location = new System.Drawing.Point(20, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(401, 151);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Surcharges";
            // 
            // chkIncludeClosed
            // 
            this.chkIncludeClosed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkIncludeClosed.Location = new System.Drawing.Point(438, 33);
            this.chkIncludeClosed.Name = "chkIncludeClosed";
            this.chkIncludeClosed.Size = new System.Drawing.Size(171, 18);
            this.chkIncludeClosed.TabIndex = 1;
            this.chkIncludeClosed.Text = "Include closed customers";
            // 
            // ucSurchargeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIncludeClosed);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkGrid);
            this.Controls.Add(this.dgSurcharge);
            this.Name = "ucSurchargeReport";
            ((System.ComponentModel.ISupportInitialize)(this.dgSurcharge)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
