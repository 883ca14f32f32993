/*
 * Holds the input controls for the asset cost trending report and keeps its filter grid in step
 * with them. Changing the vehicle/container choice, the Report By option or the selected companies
 * rebuilds a SQL query in LoadGrid. The query runs through the inherited _m_dbCompany, and the
 * result is bound to dgFilter with every USE value unticked. The controls are public fields so
 * RC_AssetCostTrending can read the dates, radio states, companies and ticked rows when it builds
 * the report. ColorGrid shades the grid's current row and paints rows that are not active in red.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TxInterface;
using System.Collections.Generic;

namespace JalreRa.ReportCenter.AssetCostTrending
{
    public class ucAssetCostTrending : JalreRa.ReportCenter.Common.ucBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gAssetType;
        /// <summary>
        /// These public controls are the interface that RC_AssetCostTrending reads when it
        /// validates and builds the report.
        /// </summary>
        public System.Windows.Forms.RadioButton radTrucks;
        private System.Windows.Forms.RadioButton radContainers;
        private TableStylesCollection tableStylesCollection1;
        private BoolColumn col_USE;
        private TextBoxColumn col_DESC;
        private CheckBox chkAll;
        public System.Windows.Forms.DateTimePicker dtpStart;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        public TxInterface.TxDataGrid dgFilter;
        public System.Windows.Forms.RadioButton radAsset;
        public System.Windows.Forms.RadioButton radAssetType;
        public System.Windows.Forms.RadioButton radSubsystem;
        public System.Windows.Forms.CheckBox chkGroupByType;
        public JalreRa.TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
        public System.Windows.Forms.RadioButton rdoMonth;
        public System.Windows.Forms.RadioButton rdoYear;

        /// <summary>
        /// The control is parented to the given panel and sized to fill it from the top-left
        /// corner.
        /// </summary>
        public ucAssetCostTrending(Panel parent)
        {
            InitializeComponent();

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        #region Events
        private void ucAssetCostTrending_Load(object sender, EventArgs e)
        {
            // The default range runs from one year before today to one month before today.
            dtpEnd.Value = DateTime.Today.AddMonths(-1);
            dtpStart.Value = DateTime.Today.AddYears(-1);

            col_DESC.CellFormatHandler += new CellFormatEventHandler(ColorGrid);
            col_USE.CellFormatHandler += new CellFormatEventHandler(ColorGrid);

            // This is called directly so the radio labels and the first grid load happen on
            // startup, since the designer's initial Checked values raise no event here.
            radTrucks_CheckedChanged(null, null);

            // The two percentages correspond to the USE and DESCRIPTION columns in that order.
            dgFilter.PercentageSizeColumns(new int[] { 20, 80 });
        }

        private void radTrucks_CheckedChanged(object sender, EventArgs e)
        {
            if (radTrucks.Checked)
            {
                radAssetType.Text = "Vehicle Type";
                radAsset.Text = "Vehicle";
            }
            else
            {
                radAssetType.Text = "Container Type";
                radAsset.Text = "Container";
            }
            LoadGrid();
        }

        /// <summary>
        /// Group By Type is shown only in Asset mode, and it is cleared on every switch so a hidden
        /// tick is never passed on. Moving between radio buttons raises CheckedChanged on both the
        /// old and the new button, so one switch can run LoadGrid twice.
        /// </summary>
        private void radAsset_CheckedChanged(object sender, EventArgs e)
        {
            if (radAsset.Checked)
            {
                chkGroupByType.Visible = true;
                chkGroupByType.Checked = false;
            }
            else
            {
                chkGroupByType.Visible = false;
                chkGroupByType.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Every branch returns code, description, active and a zero bit aliased as use. The FILTER
        /// table name matches the grid's table style MappingName, which is how the column styles
        /// bind.
        /// </summary>
        private void LoadGrid()
        {
            string[] companies = ucTransferableCompany1.SelectedCompanies();
            string strSql = "";
            if (radTrucks.Checked)
            {
                if (radAsset.Checked)
                {
                    // With companies selected, one SELECT is built per company and the SELECTs are
                    // joined with UNION. The single ORDER BY appended afterwards sorts the
                    // combined result, active rows first. With no companies selected, the query
                    // uses only the current database's dbo schema.
                    if (companies.Length > 0)
                    {
                        foreach (string company in companies)
                        {
                            if (strSql.Length > 0)
                            {
                                strSql += @"
							union
							";
                            }
                            strSql += @_buildVehicleString(company);

                        }
                    }
                    else
                    {
                        strSql = @_buildVehicleString("");
                    }
                    strSql += @"
                            order by active desc, tr01_numb asc";
                }
                else if (radAssetType.Checked)
                {
                    strSql = @"select cd13_code as code, cd13_code + ' - ' + cd13_desc as description, cd13_active as active, cast(0 as bit) as [use]
                            from cd13
                            order by active desc, cd13_code asc";
                }
            }
            else
            {
                if (radAsset.Checked)
                {
                    if (companies.Length > 0)
                    {
                        foreach (string company in companies)
                        {
                            if (strSql.Length > 0)
                            {
                                strSql += @"
							union
							";
                            }
                            strSql += @_buildContainerString(company);

                        }
                    }
                    else
                    {
                        strSql = @_buildContainerString("");
                    }
                    strSql += @"
                            order by active desc, code asc";
                }
                else if (radAssetType.Checked)
                {
                    strSql = @"select cd16_code as code, cd16_code + ' - ' + cd16_desc as description, cd16_active as active, cast(0 as bit) as [use]
                            from cd16
                            order by cd16_active desc, cd16_code asc";
                }
            }

            // Subsystem overrides whatever the vehicle/container branch built, because its rows do
            // not depend on asset type or company.
            if (radSubsystem.Checked)
            {
                strSql = @"select cd44_code as code, cd44_code + ' - ' + cd44_desc as description, cd44_active as active, cast(0 as bit) as [use]
                        from cd44
                        order by cd44_active desc, cd44_code asc";
            }

            DataView drv = _m_dbCompany.GetDataView(strSql, "FILTER");
            drv.AllowNew = false;
            drv.AllowDelete = false;
            dgFilter.DataSource = drv;

            // The select-all box is reset because the freshly loaded rows are all unticked.
            chkAll.Checked = false;
        }

        /// <summary>
        /// Every row's USE value takes the box's state, and Refresh repaints the checkboxes.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView drv in (DataView)dgFilter.DataSource)
            {
                drv["USE"] = chkAll.Checked;
            }
            dgFilter.Refresh();
        }

        private void ColorGrid(Object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgFilter.CurrentRowIndex)
            {
                // This colour is the same as the table style's SelectionBackColor, so the current
                // row looks selected.
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            // ACTIVE is cast straight to bool, so the query must return a non-null
            // boolean-compatible value in that column.
            if (!(bool)((DataView)dgFilter.DataSource)[e.Row]["ACTIVE"])
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        private void radSubsystem_CheckedChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }
        #endregion

        #region Functions
        private string _buildVehicleString(string strComp)
        {
            // A non-empty company name becomes a bracketed database prefix with any ] doubled. An
            // empty name falls back to dbo in the current database.
            string db = strComp.Length > 0 ? "[MELTEREN_" + strComp.Replace("]", "]]") + "_COMP].dbo." : "dbo.";           
            string strSql = @"select tr01_numb as code, cast(tr01_numb as varchar(20)) + ' - ' + tr01_desc as description, 
                                " + db + @"fn_AssetRepairable(TR01_NUMB,'') as active, cast(0 as bit) as [use]
                            from " + db + @"tr01 
                            where tr01_mi = 1";

            return strSql;
        }

        private string _buildContainerString(string strComp)
        {
            string db = strComp.Length > 0 ? "[MELTEREN_" + strComp.Replace("]", "]]") + "_COMP].dbo." : "dbo.";
            string strSql = @"select ci01_unit as code, ci01_unit + ' - ' + cast(ci01_size as varchar(20)) + ' ' + ci01_uom + ' - ' +
                                cd16_desc as description, " + db + @"fn_AssetRepairable(0, CI01_UNIT) as active, cast(0 as bit) as [use]
                            from " + db + @"ci01
                            inner join " + db + @"cd16 on cd16_code=ci01_type
                            where ci01_mi = 1";

            return strSql;
        }

        #endregion

        /// <summary>
        /// Only the display format changes. rdoYear has no handler of its own, but unchecking
        /// rdoMonth raises this handler.
        /// </summary>
        private void rdoMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoMonth.Checked)
            {
                dtpStart.CustomFormat = dtpEnd.CustomFormat = "MMMM yyyy";
            }
            else
            {
                dtpStart.CustomFormat = dtpEnd.CustomFormat = "yyyy";
            }
        }

        #region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        
        private void InitializeComponent()
        {
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.radAsset = new System.Windows.Forms.RadioButton();
            this.radAssetType = new System.Windows.Forms.RadioButton();
            this.radSubsystem = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkGroupByType = new System.Windows.Forms.CheckBox();
            this.dgFilter = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.gAssetType = new System.Windows.Forms.GroupBox();
            this.radTrucks = new System.Windows.Forms.RadioButton();
            this.radContainers = new System.Windows.Forms.RadioButton();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.rdoMonth = new System.Windows.Forms.RadioButton();
            this.rdoYear = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilter)).BeginInit();
            this.gAssetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "MMMM yyyy";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(94, 40);
            this.dtpStart.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(119, 21);
            this.dtpStart.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "MMMM yyyy";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(94, 68);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(119, 21);
            this.dtpEnd.TabIndex = 1;
            // 
            // radAsset
            // 
            this.radAsset.AutoSize = true;
            this.radAsset.Checked = true;
            this.radAsset.Location = new System.Drawing.Point(10, 15);
            this.radAsset.Name = "radAsset";
            this.radAsset.Size = new System.Drawing.Size(52, 17);
            this.radAsset.TabIndex = 0;
            this.radAsset.TabStop = true;
            this.radAsset.Text = "Asset";
            this.radAsset.UseVisualStyleBackColor = true;
            this.radAsset.CheckedChanged += new System.EventHandler(this.radAsset_CheckedChanged);
            // 
            // radAssetType
            // 
            this.radAssetType.AutoSize = true;
            this.radAssetType.Location = new System.Drawing.Point(10, 35);
            this.radAssetType.Name = "radAssetType";
            this.radAssetType.Size = new System.Drawing.Size(85, 17);
            this.radAssetType.TabIndex = 2;
            this.radAssetType.Text = "Vehicle Type";
            this.radAssetType.UseVisualStyleBackColor = true;
            // 
            // radSubsystem
            // 
            this.radSubsystem.AutoSize = true;
            this.radSubsystem.Location = new System.Drawing.Point(10, 55);
            this.radSubsystem.Name = "radSubsystem";
            this.radSubsystem.Size = new System.Drawing.Size(77, 17);
            this.radSubsystem.TabIndex = 3;
            this.radSubsystem.Text = "Subsystem";
            this.radSubsystem.UseVisualStyleBackColor = true;
            this.radSubsystem.CheckedChanged += new System.EventHandler(this.radSubsystem_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkGroupByType);
            this.groupBox1.Controls.Add(this.radAsset);
            this.groupBox1.Controls.Add(this.radSubsystem);
            this.groupBox1.Controls.Add(this.radAssetType);
            this.groupBox1.Location = new System.Drawing.Point(353, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 81);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report By";
            // 
            // chkGroupByType
            // 
            this.chkGroupByType.AutoSize = true;
            this.chkGroupByType.Location = new System.Drawing.Point(93, 16);
            this.chkGroupByType.Name = "chkGroupByType";
            this.chkGroupByType.Size = new System.Drawing.Size(97, 17);
            this.chkGroupByType.TabIndex = 1;
            this.chkGroupByType.Text = "Group By Type";
            this.chkGroupByType.UseVisualStyleBackColor = true;
            // 
            // dgFilter
            // 
            this.dgFilter.AllowColumnMoving = false;
            this.dgFilter.AllowColumnResizing = false;
            this.dgFilter.AllowMouseWheelScroll = true;
            this.dgFilter.AllowRowDelete = false;
            this.dgFilter.AllowRowMoving = false;
            this.dgFilter.AllowRowResizing = false;
            this.dgFilter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFilter.CannotMoveRowsBefore = -1;
            this.dgFilter.CaptionVisible = false;
            this.dgFilter.CatchCmdKeys = false;
            this.dgFilter.DataMember = "";
            this.dgFilter.FlatMode = true;
            this.dgFilter.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFilter.HScrollPosition = 0;
            this.dgFilter.IgnoreMiddleClick = false;
            this.dgFilter.IntelligentContextMenu = null;
            this.dgFilter.KeyboardComboBox = false;
            this.dgFilter.Location = new System.Drawing.Point(288, 137);
            this.dgFilter.Name = "dgFilter";
            this.dgFilter.OnlyDoubleClickOnCell = true;
            this.dgFilter.OnlySelectEntireRow = false;
            this.dgFilter.OnlySelectOneRow = false;
            this.dgFilter.OnlySingleClickOnCell = false;
            this.dgFilter.RequireMouseDownBeforeMouseUp = false;
            this.dgFilter.RightMouseSelects = false;
            this.dgFilter.SelectEntireRowOnCellClick = false;
            this.dgFilter.Size = new System.Drawing.Size(292, 167);
            this.dgFilter.TabIndex = 5;
            this.dgFilter.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgFilter.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgFilter;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "FILTER";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE
            // 
            this.col_USE.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.col_USE.AllowNull = false;
            this.col_USE.CellFormatHandler = null;
            this.col_USE.ColumnNumber = 0;
            this.col_USE.MappingName = "USE";
            this.col_USE.PaintRed = false;
            this.col_USE.SingleClickCheckBoxChange = true;
            this.col_USE.Width = 75;
            // 
            // col_DESC
            // 
            this.col_DESC.CellFormatHandler = null;
            this.col_DESC.ColumnNumber = 0;
            this.col_DESC.Format = "";
            this.col_DESC.FormatInfo = null;
            this.col_DESC.HeaderText = "Asset";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESCRIPTION";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // gAssetType
            // 
            this.gAssetType.Controls.Add(this.radTrucks);
            this.gAssetType.Controls.Add(this.radContainers);
            this.gAssetType.Location = new System.Drawing.Point(234, 22);
            this.gAssetType.Name = "gAssetType";
            this.gAssetType.Size = new System.Drawing.Size(100, 81);
            this.gAssetType.TabIndex = 2;
            this.gAssetType.TabStop = false;
            this.gAssetType.Text = "Asset Type";
            // 
            // radTrucks
            // 
            this.radTrucks.AutoSize = true;
            this.radTrucks.Checked = true;
            this.radTrucks.Location = new System.Drawing.Point(14, 22);
            this.radTrucks.Name = "radTrucks";
            this.radTrucks.Size = new System.Drawing.Size(58, 17);
            this.radTrucks.TabIndex = 0;
            this.radTrucks.TabStop = true;
            this.radTrucks.Text = "Vehicle";
            this.radTrucks.UseVisualStyleBackColor = true;
            this.radTrucks.CheckedChanged += new System.EventHandler(this.radTrucks_CheckedChanged);
            // 
            // radContainers
            // 
            this.radContainers.AutoSize = true;
            this.radContainers.Location = new System.Drawing.Point(14, 50);
            this.radContainers.Name = "radContainers";
            this.radContainers.Size = new System.Drawing.Size(72, 17);
            this.radContainers.TabIndex = 1;
            this.radContainers.Text = "Container";
            this.radContainers.UseVisualStyleBackColor = true;
            // 
            // chkAll
            // 
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.Location = new System.Drawing.Point(307, 141);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(13, 13);
            this.chkAll.TabIndex = 4;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(5, 137);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(271, 167);
            this.ucTransferableCompany1.TabIndex = 24;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // rdoMonth
            // 
            this.rdoMonth.AutoSize = true;
            this.rdoMonth.Checked = true;
            this.rdoMonth.Location = new System.Drawing.Point(75, 17);
            this.rdoMonth.Name = "rdoMonth";
            this.rdoMonth.Size = new System.Drawing.Size(55, 17);
            this.rdoMonth.TabIndex = 25;
            this.rdoMonth.TabStop = true;
            this.rdoMonth.Text = "Month";
            this.rdoMonth.UseVisualStyleBackColor = true;
            this.rdoMonth.CheckedChanged += new System.EventHandler(this.rdoMonth_CheckedChanged);
            // 
            // rdoYear
            // 
            this.rdoYear.AutoSize = true;
            this.rdoYear.Location = new System.Drawing.Point(155, 17);
            this.rdoYear.Name = "rdoYear";
            this.rdoYear.Size = new System.Drawing.Size(47, 17);
            this.rdoYear.TabIndex = 26;
            this.rdoYear.Text = "Year";
            this.rdoYear.UseVisualStyleBackColor = true;
            // 
            // ucAssetCostTrending
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdoYear);
            this.Controls.Add(this.rdoMonth);
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.gAssetType);
            this.Controls.Add(this.dgFilter);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpStart);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ucAssetCostTrending";
            this.Size = new System.Drawing.Size(593, 467);
            this.Load += new System.EventHandler(this.ucAssetCostTrending_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilter)).EndInit();
            this.gAssetType.ResumeLayout(false);
            this.gAssetType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
