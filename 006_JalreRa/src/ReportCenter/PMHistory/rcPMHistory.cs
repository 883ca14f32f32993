/*
 * Lets a user pick a date range, vehicles or containers, an asset type and individual assets, then
 * builds the PM history report from those choices. RC_PMHistory reads the choices from its
 * ucPMHistory panel only when BuildPrintReport runs. It checks them, then passes companies, asset
 * list, dates and the vehicle flag to Report_PMHistory. The panel loads a type combo and an asset
 * grid from the database, using vehicle tables or container tables according to rdoTrucks.
 * Switching the radio button reloads both; a company selection change rebuilds only the grid. The
 * grid's USE column holds each row's checkbox, and SelectedAssets turns the checked rows into the
 * report's asset list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using TxInterface;
using JalreRa.ReportCenter.Common;
using TxObjects;
using MelveZo.MessageDialogs;
using TxReport.ReportPMHistory;
using JalreRa.TransferableCompanySelection;

namespace JalreRa.ReportCenter.PMHistory
{
    /// <summary>
    /// Summary description for rc_PMHistory.
    /// </summary>
    public class RC_PMHistory : ReportBase
    {
        /// <summary>
        /// Source of every value the report uses; it is set once by the constructor and read on
        /// each BuildPrintReport.
        /// </summary>
        public ucPMHistory ucParent;
        /// <summary>
        /// Holds the asset list read at the start of BuildPrintReport, so Valid checks the same
        /// string that is passed to the report.
        /// </summary>
        string assets = "";

        public RC_PMHistory(ucPMHistory Parent)
        {
            ucParent = Parent;
        }

        /// <summary>
        /// Returns false after Valid has shown a message, leaving CurrentReport as it was; returns
        /// true only after assigning a new Report_PMHistory.
        /// </summary>
        public override bool BuildPrintReport()
        {
            // Must be read before Valid runs, because Valid tests this field for an empty list.
            assets = ucParent.SelectedAssets;

            if(Valid())
            {
                CurrentReport = new Report_PMHistory(ucParent.SelectedCompanies,
                                                     assets,
                                                     ucParent.dtpStart.Value,
                                                     ucParent.dtpEnd.Value,
                                                     ucParent.IsVehicle);
                return true;
            }
            return false;
        }

        private bool Valid()
        {
            // Equal values pass, so a one-day range (both pickers start at today) is accepted.
            if (ucParent.dtpStart.Value > ucParent.dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
                return false;
            }

            // Empty means no visible grid row has USE checked.
            if (assets == "")
            {
                TxMessageDialog.Show("At least one asset must be selected", "Asset Required", MessageBoxButtons.OK);
                return false;
            }

            // Companies are required only when asset transfer is on; otherwise the company panel
            // is hidden and the list is not checked.
            if (TxCompanySettings.AssetTransfer && ucParent.SelectedCompanies.Length == 0)
            {
                TxMessageDialog.Show("At least one company must be selected", "Asset PM History Report", MessageBoxButtons.OK);
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Summary description for ucPMHistory.
    /// </summary>
    public class ucPMHistory : ucBase
    {
        DataView assetTypeDV;
        /// <summary>
        /// Grid source, replaced by every _buildAssetGrid call; it is null until the first build,
        /// which the combo handler checks for.
        /// </summary>
        DataView assetDV;
        private System.ComponentModel.IContainer components;
        private Label lblType;
        public TxInterface.ComboBox cmbAssetType;
        public TxDateTimePicker dtpEnd;
        public TxDateTimePicker dtpStart;
        private Label label2;
        private Label label1;
        private CheckBox chkAll;
        public TxDataGrid dgAssets;
        private TableStylesCollection tableStylesCollection1;
        private BoolColumn col_USE;
        private TextBoxColumn col_DESC;
        public RadioButton rdoTrucks;
        private RadioButton rdoContainers;
        private GroupBox gAssetType;
        private TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;

        public string[] SelectedCompanies
        {
            get
            {
                return ucTransferableCompany1.SelectedCompanies();
            }
        }

        /// <summary>
        /// Enumerates the grid's DataView, so rows hidden by the type RowFilter are left out even
        /// if USE is true. Example: checked vehicle codes 12 and 15 give "12,15". Checked container
        /// codes AB and C'D give "'AB','C''D'".
        /// </summary>
        public string SelectedAssets
        {
            get
            {
                string assetList = "";
                foreach (DataRowView rowView in (DataView)dgAssets.DataSource)
                {
                    if (Convert.ToBoolean(rowView["USE"]))
                    {
                        // Adds a comma only between items, so the list has no leading or trailing
                        // comma.
                        if (assetList != "")
                        {
                            assetList += ",";
                        }
                        if (rdoTrucks.Checked)
                        {
                            assetList += rowView["code"].ToString();
                        }
                        else
                        {
                            // Container codes are quoted with embedded quotes doubled; vehicle
                            // codes are appended bare.
                            assetList += "'" + rowView["code"].ToString().Replace("'", "''") + "'";
                        }
                    }
                }
                return assetList;
            }
        }

        public bool IsVehicle
        {
            get { return rdoTrucks.Checked; }
        }

        /// <summary>
        /// InitializeComponent must run first because LoadAsset reads rdoTrucks and
        /// ucTransferableCompany1.
        /// </summary>
        public ucPMHistory(Panel parent)
        {
            InitializeComponent();
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            LoadAsset();
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;
        }

        /// <summary>
        /// Chooses the type table from rdoTrucks, binds the combo and hooks FormatCell. It rebuilds
        /// the grid, then splits the columns 15/85 percent.
        /// </summary>
        private void LoadAsset()
        {
            if (!TxCompanySettings.AssetTransfer)
            {
                ucTransferableCompany1.Visible = false;
            }
            string sql = "";
            if (rdoTrucks.Checked)
            {
                // The first SELECT adds a '- ALL -' row with an empty code, which
                // cmbAssetType_SelectedIndexChanged treats as clearing the type filter.
                sql = @"SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active 
                       union
                       SELECT CD13_CODE as AssetType_code,CD13_DESC as AssetType_desc,CD13_ACTIVE as AssetType_active 
                       FROM CD13 
                       ORDER BY AssetType_active DESC, AssetType_code";
            }
            else
            {
                sql = @"SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active 
                       union
                       SELECT CD16_CODE as AssetType_code,CD16_DESC as AssetType_desc,CD16_ACTIVE as AssetType_active 
                       FROM CD16 
                       ORDER BY AssetType_active DESC, AssetType_code";
            }
            assetTypeDV = _m_dbCompany.GetDataView(sql, "AssetType");
            cmbAssetType.DataSource = assetTypeDV;
            cmbAssetType.InactiveField = "AssetType_ACTIVE";
            cmbAssetType.DisplayMember = "AssetType_DESC";
            cmbAssetType.ValueMember = "AssetType_CODE";

            // The handler is removed before it is added, so reloads keep a single copy.
            col_DESC.CellFormatHandler -= new CellFormatEventHandler(FormatCell);
            col_DESC.CellFormatHandler += new CellFormatEventHandler(FormatCell);

            // Runs after the combo is bound so _buildAssetGrid can reapply the currently selected
            // type as a filter.
            _buildAssetGrid();

            dgAssets.PercentageSizeColumns(new int[] { 15, 85 });
        }

        /// <summary>
        /// Colours a description red when its Asset_ACTIVE is false, and black otherwise. cfe.Row
        /// indexes the grid's current view, so it matches the filtered row order.
        /// </summary>
        private void FormatCell(object sender, CellFormatEventArgs cfe)
        {
            DataView dv = (DataView)dgAssets.DataSource;
            if (Convert.ToBoolean(dv[cfe.Row]["Asset_ACTIVE"]))
            {
                cfe.ForeBrush = Brushes.Black;
            }
            else
            {
                cfe.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// An empty type value clears the filter; any other value filters on Asset_TYPE with quotes
        /// doubled.
        /// </summary>
        private void cmbAssetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (assetDV != null && cmbAssetType.SelectedValue != null && cmbAssetType.SelectedValue != DBNull.Value)
            {
                string typeValue = cmbAssetType.SelectedValue.ToString();
                if (typeValue == "")
                {
                    assetDV.RowFilter = "";
                }
                else
                {
                    assetDV.RowFilter = "Asset_TYPE='" + typeValue.Replace("'", "''") + "'";
                }
            }
            if (assetDV != null)
            {
                // Clearing chkAll can fire chkAll_CheckedChanged, which sets USE false for every
                // visible row. The loop below runs afterwards, so the visible rows still end up
                // checked.
                chkAll.Checked = false;
                foreach (DataRowView r in assetDV)
                {
                    // Only rows passing the new filter are set; hidden rows keep their value but
                    // SelectedAssets skips them anyway.
                    r["USE"] = true;
                }
            }
        }

        /// <summary>
        /// Sets USE on every visible row to the checkbox state. Invalidate repaints the grid,
        /// because the values were changed through the view rather than by clicking cells.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView r in (DataView)dgAssets.DataSource)
            {
                r["USE"] = chkAll.Checked;
            }
            dgAssets.Invalidate(true);
        }

        /// <summary>
        /// Both radio buttons sit in gAssetType, so choosing containers unchecks rdoTrucks and this
        /// runs for either choice.
        /// </summary>
        private void rdoTrucks_CheckedChanged(object sender, EventArgs e)
        {
            lblType.Text = rdoTrucks.Checked ? "Vehicle Type" : "Container Type";
            col_DESC.HeaderText = rdoTrucks.Checked ? "Vehicle" : "Container";
            LoadAsset();
        }

        /// <summary>
        /// A company change rebuilds the asset rows only; the type combo keeps its list and
        /// selection.
        /// </summary>
        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            _buildAssetGrid();
        }
        /// <summary>
        /// With asset transfer on, this builds one SELECT per selected company, each with that
        /// company's database prefix, joined by union. If no company is selected, it falls back to
        /// unprefixed names. Example: companies 07 and 09 give two SELECTs with union between them
        /// and a single ORDER BY after them.
        /// </summary>
        private void _buildAssetGrid()
        {
            string sql = "";
            if (TxCompanySettings.AssetTransfer)
            {
                string[] comps = ucTransferableCompany1.SelectedCompanies();
                foreach (string compID in comps)
                {
                    // Gives a three-part prefix, e.g. company 07 gives MELTEREN_07_COMP.dbo.TR01.
                    string strDB = "MELTEREN_" + compID + "_COMP.";
                    if (sql.Length > 0)
                    {
                        sql += "\r\nunion\r\n";
                    }
                    sql += _buildAssetSql(strDB);
                }
                if (sql.Length == 0)
                {
                    sql = _buildAssetSql("");
                }
            }
            else
            {
                sql = _buildAssetSql("");
            }
            // The ORDER BY is appended once, after every union part, so it sorts the combined
            // result.
            sql += "\r\nORDER BY Asset_ACTIVE DESC, code";
            assetDV = _m_dbCompany.GetDataView(sql, "Asset");
            foreach (DataRowView dr in assetDV)
            {
                // Each asset starts checked only if Asset_ACTIVE is true, so inactive assets start
                // unchecked.
                dr["USE"] = Convert.ToBoolean(dr["Asset_ACTIVE"]);
            }
            // Reapplies the current type so a rebuild after a company change keeps the grid
            // filtered.
            if (cmbAssetType.SelectedValue != null && cmbAssetType.SelectedValue != DBNull.Value && cmbAssetType.SelectedValue.ToString() != "")
            {
                assetDV.RowFilter = "Asset_TYPE='" + cmbAssetType.SelectedValue.ToString().Replace("'", "''") + "'";
            }
            assetDV.AllowNew = false;
            assetDV.AllowDelete = false;
            dgAssets.DataSource = assetDV;
        }

        /// <summary>
        /// An empty strDB leaves table and function names unqualified. Both branches return the
        /// same column aliases (code, desc, Asset_ACTIVE, Asset_Type, use), which the union, the
        /// grid mapping and SelectedAssets rely on. use starts as bit 0 so the grid has a checkbox
        /// column to write to.
        /// </summary>
        private string _buildAssetSql(string strDB)
        {
            string sql = "";
            if (rdoTrucks.Checked)
            {
                sql = @"SELECT TR01_NUMB as code, cast(TR01_NUMB as varchar) + ' ' + TR01_DESC as [desc],  " + strDB + @"dbo.fn_AssetRepairable(TR01_NUMB,'') as Asset_ACTIVE, tr01_type as Asset_Type,cast(0 as bit) as [use]
                    FROM " + strDB + @"dbo.TR01
                    WHERE TR01_MI=1";
            }
            else
            {
                // The container form passes 0 and the unit to fn_AssetRepairable, while the
                // vehicle form passes the number and an empty string.
                sql = @"SELECT CI01_UNIT as code, cast(CI01_UNIT as varchar) + ' ' + CI01_TYPE as [desc],  " + strDB + @"dbo.fn_AssetRepairable(0, CI01_UNIT) as Asset_ACTIVE, CI01_type as Asset_Type,cast(0 as bit) as [use]
                    FROM " + strDB + @"dbo.CI01
                    WHERE CI01_MI=1";
            }
            return sql;
        }

        #region Dipose pattern implementation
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
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblType = new System.Windows.Forms.Label();
            this.cmbAssetType = new TxInterface.ComboBox();
            this.dtpEnd = new TxInterface.TxDateTimePicker();
            this.dtpStart = new TxInterface.TxDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.rdoTrucks = new System.Windows.Forms.RadioButton();
            this.rdoContainers = new System.Windows.Forms.RadioButton();
            this.gAssetType = new System.Windows.Forms.GroupBox();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.gAssetType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(279, 88);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(89, 23);
            this.lblType.TabIndex = 10;
            this.lblType.Text = "Vehicle Type:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAssetType
            // 
            this.cmbAssetType.AllowDropListBoundChange = false;
            this.cmbAssetType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbAssetType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbAssetType.AutoDropDownWidthSizing = true;
            this.cmbAssetType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAssetType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbAssetType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbAssetType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbAssetType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbAssetType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbAssetType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbAssetType.ComboItemFormatHandler = null;
            this.cmbAssetType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAssetType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbAssetType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbAssetType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbAssetType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbAssetType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAssetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAssetType.DropDownWithSpace = true;
            this.cmbAssetType.EmptyDisplayMember = null;
            this.cmbAssetType.EmptyValue = false;
            this.cmbAssetType.EmptyValueMember = null;
            this.cmbAssetType.FormattingEnabled = true;
            this.cmbAssetType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAssetType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbAssetType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbAssetType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbAssetType.InactiveField = null;
            this.cmbAssetType.Location = new System.Drawing.Point(372, 88);
            this.cmbAssetType.Name = "cmbAssetType";
            this.cmbAssetType.Size = new System.Drawing.Size(183, 22);
            this.cmbAssetType.TabIndex = 11;
            this.cmbAssetType.SelectedIndexChanged += new System.EventHandler(this.cmbAssetType_SelectedIndexChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNoDate = false;
            this.dtpEnd.DateText = "Wed., October 29, 2008";
            this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEnd.Format = TxInterface.DateFormats.LongFormat;
            this.dtpEnd.Location = new System.Drawing.Point(85, 45);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(196, 20);
            this.dtpEnd.TabIndex = 9;
            this.dtpEnd.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNoDate = false;
            this.dtpStart.DateText = "Wed., October 29, 2008";
            this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.Format = TxInterface.DateFormats.LongFormat;
            this.dtpStart.Location = new System.Drawing.Point(85, 19);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(196, 20);
            this.dtpStart.TabIndex = 7;
            this.dtpStart.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(19, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 23);
            this.label2.TabIndex = 8;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAll
            // 
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.Location = new System.Drawing.Point(314, 122);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(13, 13);
            this.chkAll.TabIndex = 14;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgAssets
            // 
            this.dgAssets.AllowColumnMoving = false;
            this.dgAssets.AllowColumnResizing = false;
            this.dgAssets.AllowMouseWheelScroll = true;
            this.dgAssets.AllowRowDelete = false;
            this.dgAssets.AllowRowMoving = false;
            this.dgAssets.AllowRowResizing = false;
            this.dgAssets.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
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
            this.dgAssets.Location = new System.Drawing.Point(304, 119);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new System.Drawing.Size(266, 234);
            this.dgAssets.TabIndex = 13;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgAssets;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "Asset";
            this.tableStylesCollection1.RowHeadersVisible = false;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE
            // 
            this.col_USE.CellFormatHandler = null;
            this.col_USE.ColumnNumber = 0;
            this.col_USE.MappingName = "USE";
            this.col_USE.PaintRed = false;
            this.col_USE.ReadOnly = true;
            this.col_USE.SingleClickCheckBoxChange = true;
            this.col_USE.Width = 75;
            // 
            // col_DESC
            // 
            this.col_DESC.CellFormatHandler = null;
            this.col_DESC.ColumnNumber = 0;
            this.col_DESC.Format = "";
            this.col_DESC.FormatInfo = null;
            this.col_DESC.HeaderText = "Vehicle";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = false;
            this.col_DESC.MappingName = "desc";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.ReadOnly = true;
            this.col_DESC.Width = 75;
            // 
            // rdoTrucks
            // 
            this.rdoTrucks.AutoSize = true;
            this.rdoTrucks.Checked = true;
            this.rdoTrucks.Location = new System.Drawing.Point(16, 23);
            this.rdoTrucks.Name = "rdoTrucks";
            this.rdoTrucks.Size = new System.Drawing.Size(63, 17);
            this.rdoTrucks.TabIndex = 16;
            this.rdoTrucks.TabStop = true;
            this.rdoTrucks.Text = "Vehicles";
            this.rdoTrucks.UseVisualStyleBackColor = true;
            this.rdoTrucks.CheckedChanged += new System.EventHandler(this.rdoTrucks_CheckedChanged);
            // 
            // rdoContainers
            // 
            this.rdoContainers.AutoSize = true;
            this.rdoContainers.Location = new System.Drawing.Point(104, 23);
            this.rdoContainers.Name = "rdoContainers";
            this.rdoContainers.Size = new System.Drawing.Size(77, 17);
            this.rdoContainers.TabIndex = 15;
            this.rdoContainers.Text = "Containers";
            this.rdoContainers.UseVisualStyleBackColor = true;
            // 
            // gAssetType
            // 
            this.gAssetType.Controls.Add(this.rdoTrucks);
            this.gAssetType.Controls.Add(this.rdoContainers);
            this.gAssetType.Location = new System.Drawing.Point(340, 9);
            this.gAssetType.Name = "gAssetType";
            this.gAssetType.Size = new System.Drawing.Size(215, 56);
            this.gAssetType.TabIndex = 20;
            this.gAssetType.TabStop = false;
            this.gAssetType.Text = "Asset Type";
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(10, 84);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(271, 269);
            this.ucTransferableCompany1.TabIndex = 23;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // ucPMHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.gAssetType);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbAssetType);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucPMHistory";
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.gAssetType.ResumeLayout(false);
            this.gAssetType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
