/*
 * Gathers the options for a backlog report: vehicles or containers, an optional date range, an
 * asset type, a ticked list of assets, an include-completed flag and a set of companies. Type and
 * asset lists come from SQL run through _m_dbCompany. They are loaded for one company by
 * InitializeControls, on load and whenever the radio choice changes, or merged across the
 * companies picked in ucTransferableCompany1. The type combo filters assetDV by TYPE, and
 * assetDV's USE column records which assets are ticked. Rows whose ACTIVE value is false are drawn
 * in red.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MelveZo;
using TxInterface;
using TxObjects;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.BackloggedItemsList
{
    public class ucBackloggedItems : ucBase
    {
        /// <summary>
        /// Type list bound to cmbAssetType; its first row has an empty CODE that stands for all
        /// types.
        /// </summary>
        private DataView assetTypeDV;
        /// <summary>
        /// Asset list shown in dgAssets; cmbAssetType filters it by TYPE and its USE column holds
        /// each row's tick. Null until InitializeControls first loads it.
        /// </summary>
        private DataView assetDV;  
        private System.ComponentModel.IContainer components;

        public TxInterface.TxDataGrid dgAssets;
        private System.Windows.Forms.Label label3;
        public TxInterface.ComboBox cmbAssetType;
        private System.Windows.Forms.CheckBox chkAll;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE;
        private TxInterface.TextBoxColumn col_DESC;
        public TxInterface.TxDateTimePicker dtpEnd;
        public TxInterface.TxDateTimePicker dtpStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gReportType;
        public System.Windows.Forms.RadioButton rdoTrucks;
        private System.Windows.Forms.RadioButton rdoContainers;
        public System.Windows.Forms.CheckBox chkShowCompleted;
        public TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
        public CheckBox chkNoDate;

        /// <summary>
        /// Places the control at the parent panel's top-left corner and sizes it to fill the panel.
        /// </summary>
        public ucBackloggedItems(Panel parent)
        {
            InitializeComponent();

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }
 
        /// <summary>
        /// Ticks or unticks only the rows the grid's current view exposes, so rows hidden by a type
        /// filter keep their USE value; the invalidate repaints the check boxes.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgAssets.DataSource)
            {
                row["USE"] = chkAll.Checked;
            }
            dgAssets.Invalidate(true);
        }

        private void ucBackloggedItems_Load(object sender, EventArgs e)
        {
            // These are set before InitializeControls binds the data source, so the combo shows
            // DESC and returns CODE from the first binding.
            cmbAssetType.InactiveField = "ACTIVE";
            cmbAssetType.DisplayMember = "DESC";
            cmbAssetType.ValueMember = "CODE";

            // Matches the ASSET name passed with each asset query to GetDataView; a DataGrid
            // applies a table style only when its MappingName matches the bound list's name.
            tableStylesCollection1.MappingName = "ASSET";
            col_DESC.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.FormatCell);

            // Percentages follow the column order of the table style: 15 for USE, 85 for DESC.
            dgAssets.PercentageSizeColumns(new int[] { 15, 85 });

            //fill dataview
            InitializeControls();

            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            // Date controls start hidden and disabled because chkNoDate starts checked;
            // chkNoDate_CheckedChanged shows them again when it is unchecked.
            label1.Visible = label2.Visible = dtpStart.Visible = dtpEnd.Visible = dtpStart.Enabled = dtpEnd.Enabled = false;
        }

        /// <summary>
        /// Loads the single-company type and asset lists for whichever radio button is checked.
        /// </summary>
        private void InitializeControls()
        {
            string sqlQuery = "";

            if (rdoTrucks.Checked)
            {
                // The union adds a '- ALL -' row with an empty code and active 1; ordering by
                // ACTIVE DESC then CODE places it among the active types, where the empty code
                // sorts first.
                sqlQuery = @"SELECT '' as code,'- ALL -' as [desc], 1 as active union SELECT CD13_CODE as CODE, CD13_DESC AS [DESC], CD13_ACTIVE AS ACTIVE
                           FROM CD13 ORDER BY ACTIVE DESC, CODE";
            }
            else
            {
                sqlQuery = @"SELECT '' as code,'- ALL -' as [desc], 1 as active union SELECT CD16_CODE AS CODE, CD16_DESC AS [DESC], CD16_ACTIVE AS ACTIVE
                           FROM CD16 ORDER BY ACTIVE DESC, CODE";
            }
            assetTypeDV = _m_dbCompany.GetDataView(sqlQuery, "TYPE");
            // Assigning the data source can raise SelectedIndexChanged while assetDV is still null
            // on first load, which is why that handler checks assetDV for null.
            cmbAssetType.DataSource = assetTypeDV;

            if (rdoTrucks.Checked)
            {
                // Every row starts with USE set to 1, so all assets begin ticked, matching
                // chkAll's checked default; ACTIVE comes from fn_AssetRepairable.
                sqlQuery = @"SELECT TR01_NUMB AS NUMB, cast(TR01_NUMB as varchar) + ' ' + TR01_DESC as [DESC],  dbo.fn_AssetRepairable(TR01_NUMB,'') as ACTIVE , tr01_type AS [TYPE], cast(1 as bit) as [USE]
                    FROM TR01 
                    WHERE TR01_MI=1 ORDER BY TR01_ACTIVE DESC, TR01_NUMB";
            }
            else
            {
                sqlQuery = @"SELECT CI01_UNIT AS NUMB, CI01_UNIT + ' - ' + CD16_DESC as [DESC],  dbo.fn_AssetRepairable(0, CI01_UNIT) AS ACTIVE, CI01_TYPE AS [TYPE], cast(1 as bit) as [USE] from ci01 
                    left outer join cd16 on ci01_type=cd16_code order by ci01_unit";

            }
            assetDV = _m_dbCompany.GetDataView(sqlQuery, "ASSET");
            // With adding and deleting blocked and col_DESC read-only, the USE check box is the
            // only thing the grid lets the user change.
            assetDV.AllowNew = false;
            assetDV.AllowDelete = false;
            dgAssets.DataSource = assetDV;
            dgAssets.CurrentCell = new DataGridCell(0, 1);
        }

        /// <summary>
        /// Colours each description cell from the ACTIVE value at the same row index of the grid's
        /// current view: black when true, red when false or 0.
        /// </summary>
        private void FormatCell(object sender, TxInterface.CellFormatEventArgs cfe)
        {
            if (Convert.ToBoolean(((DataView)dgAssets.DataSource)[cfe.Row]["ACTIVE"]))
            {
                cfe.ForeBrush = Brushes.Black;
            }
            else
            {
                cfe.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// The empty CODE of the '- ALL -' row clears the filter; any other code filters on TYPE,
        /// with single quotes doubled, so a code O'B becomes TYPE='O''B'.
        /// </summary>
        private void cmbAssetType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (assetDV != null)
            {
                if (cmbAssetType.SelectedValue != null && cmbAssetType.SelectedValue != DBNull.Value)
                {
                    string strAssetType = cmbAssetType.SelectedValue.ToString();
                    if (strAssetType == "")
                    {
                        assetDV.RowFilter = ""; //filter cleared
                    }
                    else
                    {
                        assetDV.RowFilter = "TYPE='" + strAssetType.Replace("'", "''") + "'"; //filter using selected type
                    }
                }
            }
            // After any type change, every row now visible is ticked again and chkAll is set
            // checked; if chkAll was unchecked, its own handler also ticks the visible rows.
            if (assetDV != null)
            {
                chkAll.Checked = true;
                foreach (DataRowView row in assetDV)
                {
                    row["USE"] = true;
                }
            }

        }

        /// <summary>
        /// Fires both when Containers is checked and when it is unchecked, so this one handler
        /// reloads the lists on either radio choice, using the single-company queries.
        /// </summary>
        private void rdoContainers_CheckedChanged(object sender, EventArgs e)
        {
            InitializeControls();
        }

        /// <summary>
        /// With no companies selected, both lists are emptied and chkAll is hidden; otherwise both
        /// lists are rebuilt across all selected companies, and GetEnterpriseAssets sets chkAll's
        /// visibility.
        /// </summary>
        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            if (ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                chkAll.Visible = false;
                dgAssets.DataSource = new DataView { AllowNew = false, AllowDelete = false };
                cmbAssetType.DataSource = new DataView { AllowNew = false, AllowDelete = false };
            }
            else
            {

                assetDV = this.GetEnterpriseAssets(ucTransferableCompany1.SelectedCompanies());
                dgAssets.DataSource = assetDV;

                cmbAssetType.DataSource = this.GetAssetTypes(ucTransferableCompany1.SelectedCompanies());

                // Reapplies the display settings after the new type list is bound.
                cmbAssetType.InactiveField = "ACTIVE";
                cmbAssetType.DisplayMember = "DESC";
                cmbAssetType.ValueMember = "CODE";
            }
        }

        /// <summary>
        /// Builds the merged type list: baseSQL and unionSQL wrap the per-company subquery
        /// template, which is passed with the selected companies to CommonUtility.UnionQuery.
        /// Returns an empty view when the query yields no rows.
        /// </summary>
        private DataView GetAssetTypes(string[] selectedCompanies)
        {
            string baseSQL = "";
            string subqueryBase = "";
            string unionSQL = "";

            // A code found in several companies collapses to one row through GROUP BY and counts
            // as active if any company marks it active, e.g. ACTIVE 1 in one and 0 in another
            // gives 1; colOrder 1 keeps '- ALL -' ahead of every real type.
            if (rdoTrucks.Checked)
            {
                //get truck types
                baseSQL = @"SELECT 
	                    '' as CODE,
	                    '- ALL -' as [DESC], 
	                    1 as ACTIVE,
	                    1 as colOrder
                    union 
                    select
	                    CODE, 
	                    MAX([DESC]) as [DESC], 
	                    CAST(MAX(CASE WHEN ACTIVE = 1 THEN 1 ELSE 0 END) as bit) as ACTIVE,
	                    2 as colOrder
                    from
                    ( ";

                //template to get truck types
                subqueryBase = @" SELECT 
		                CD13_CODE as CODE, 
		                CD13_DESC AS [DESC], 
		                CD13_ACTIVE AS ACTIVE
	                FROM 
		                @TRUXDB.dbo.CD13 ";

                unionSQL = @" )a
                    GROUP BY
	                    code
                    ORDER BY 
	                    colOrder,
	                    ACTIVE DESC, 
	                    CODE";
            }
            else
            {
                //get container types
                baseSQL = @"SELECT 
	                    '' as code,
	                    '- ALL -' as [desc], 
	                    1 as active,
	                    1 as colOrder
                    union 
                    SELECT 
	                    CODE, 
	                    MAX([DESC]) as [DESC], 
	                    CAST(MAX(CASE WHEN ACTIVE = 1 then 1 else 0 end) as bit) as ACTIVE,
	                    2 as colOrder
                    FROM
                    (";


                //template to get container types
                subqueryBase = @"SELECT 
		                CD16_CODE AS CODE, 
		                CD16_DESC AS [DESC], 
		                CD16_ACTIVE AS ACTIVE
	                FROM 
		                @TRUXDB.dbo.CD16 ";

                unionSQL = @")a
                    group by 
	                    code
                    ORDER BY 
	                    colOrder,
	                    ACTIVE DESC, 
	                    CODE";
            }
            DataView selectedAssets = _m_dbCompany.GetDataView(CommonUtility.UnionQuery(baseSQL, subqueryBase, unionSQL, selectedCompanies, true), "TYPE");
            selectedAssets.AllowNew = false;
            selectedAssets.AllowDelete = false;

            if (selectedAssets.Table.Rows.Count > 0)
            {
                return selectedAssets;
            }
            else
            {
                return new DataView() { AllowNew = false, AllowDelete = false };
            }
        }

        /// <summary>
        /// Builds the merged asset list the same way as GetAssetTypes, grouping by NUMB so an asset
        /// found in several companies appears once, and shows chkAll only when rows come back.
        /// </summary>
        private DataView GetEnterpriseAssets(string[] selectedCompanies)
        {
            string baseSQL = "";
            string subqueryBase = "";
            string unionSQL = "";

            if (rdoTrucks.Checked)
            {
                //get trucks
                baseSQL = @"select 
	                    NUMB,
	                    max([DESC]) as [DESC],
	                    CAST(max(CASE WHEN ACTIVE = 1 then 1 else 0 end) as BIT) as ACTIVE,
	                    cast(1 as bit) as [use],
                        max([TYPE]) as [TYPE]
                    from
                    ( ";


                //template to get trucks
                subqueryBase = @" select 
		                TR01_numb as NUMB,
		                cast(TR01_NUMB as varchar) + ' ' + TR01_DESC as [DESC],  
		                @TRUXDB.dbo.fn_AssetRepairable(TR01_NUMB,'') as ACTIVE,
                        tr01_type AS [TYPE]
	                from 
		                @TRUXDB.dbo.tr01 
                    WHERE 
	                    TR01_MI=1 ";

                unionSQL = @" )a
                    group by
	                    NUMB
                    order by 
	                    ACTIVE desc, 
	                    NUMB";
            }
            else
            {
                //get container list
                baseSQL = @"select 
	                    NUMB,
	                    max([DESC]) as [DESC],
	                    max(CASE WHEN ACTIVE = 1 then 1 else 0 end) as ACTIVE,
                        max([TYPE]) AS [TYPE], 
	                    cast(1 as bit) as [USE] 
                    from
                    ( ";


                //template to get containers
                subqueryBase = @" 	select 
	                    CI01_UNIT AS NUMB, 
	                    CI01_UNIT + ' - ' + CD16_DESC as [DESC],  
	                    @TRUXDB.dbo.fn_AssetRepairable(0, CI01_UNIT) AS ACTIVE, 
	                    CI01_TYPE AS [TYPE]
	                from 
		                @TRUXDB.dbo.ci01 
	                left outer join @TRUXDB.dbo.cd16 on ci01_type=cd16_code  ";

                unionSQL = @" )a
                    group by
	                    NUMB
                    order by 
	                    ACTIVE desc, 
	                    NUMB,
	                    [DESC]";
            }
        
            // In the container query ACTIVE stays an int 0 or 1 rather than a bit; FormatCell
            // reads either form through Convert.ToBoolean.
            DataView selectedAssets = _m_dbCompany.GetDataView(CommonUtility.UnionQuery(baseSQL, subqueryBase, unionSQL, selectedCompanies, true), "ASSET");
            selectedAssets.AllowNew = false;
            selectedAssets.AllowDelete = false;

            if (selectedAssets.Table.Rows.Count > 0)
            {
                chkAll.Visible = true;
                return selectedAssets;
            }
            else
            {
                chkAll.Visible = false;
                return new DataView() { AllowNew = false, AllowDelete = false };
            }
        }

        /// <summary>
        /// Unchecking shows and enables the date range controls; checking hides and disables them.
        /// </summary>
        private void chkNoDate_CheckedChanged(object sender, EventArgs e)
        {
            label1.Visible = label2.Visible = dtpStart.Visible = dtpEnd.Visible = dtpStart.Enabled = dtpEnd.Enabled = !chkNoDate.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// chkAll sits at (106, 207), just inside the grid's top-left corner over the USE column
        /// header; chkNoDate and rdoTrucks start checked, and only rdoContainers has a
        /// CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAssetType = new TxInterface.ComboBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dtpEnd = new TxInterface.TxDateTimePicker();
            this.dtpStart = new TxInterface.TxDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.rdoTrucks = new System.Windows.Forms.RadioButton();
            this.rdoContainers = new System.Windows.Forms.RadioButton();
            this.chkShowCompleted = new System.Windows.Forms.CheckBox();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.chkNoDate = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.gReportType.SuspendLayout();
            this.SuspendLayout();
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
            this.dgAssets.Location = new System.Drawing.Point(95, 204);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.RowHeadersVisible = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new System.Drawing.Size(266, 152);
            this.dgAssets.TabIndex = 9;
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
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.ReadOnly = true;
            this.col_DESC.Width = 75;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Asset Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAssetType
            // 
            this.cmbAssetType.AllowDropListBoundChange = false;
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
            this.cmbAssetType.Location = new System.Drawing.Point(95, 167);
            this.cmbAssetType.Name = "cmbAssetType";
            this.cmbAssetType.Size = new System.Drawing.Size(196, 22);
            this.cmbAssetType.TabIndex = 6;
            this.cmbAssetType.SelectedIndexChanged += new System.EventHandler(this.cmbAssetType_SelectedIndexChanged);
            // 
            // chkAll
            // 
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(106, 207);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(13, 13);
            this.chkAll.TabIndex = 10;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllignedToRight = false;
            this.dtpEnd.AllowNoDate = false;
            this.dtpEnd.DateText = "Wed., October 29, 2008";
            this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEnd.Format = TxInterface.DateFormats.Long;
            this.dtpEnd.Location = new System.Drawing.Point(367, 135);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(196, 20);
            this.dtpEnd.TabIndex = 4;
            this.dtpEnd.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
            // 
            // dtpStart
            // 
            this.dtpStart.AllignedToRight = false;
            this.dtpStart.AllowNoDate = false;
            this.dtpStart.DateText = "Wed., October 29, 2008";
            this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.Format = TxInterface.DateFormats.Long;
            this.dtpStart.Location = new System.Drawing.Point(95, 135);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(196, 20);
            this.dtpStart.TabIndex = 2;
            this.dtpStart.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(297, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(23, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.rdoTrucks);
            this.gReportType.Controls.Add(this.rdoContainers);
            this.gReportType.Location = new System.Drawing.Point(95, 20);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(196, 72);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Asset Type";
            // 
            // rdoTrucks
            // 
            this.rdoTrucks.AutoSize = true;
            this.rdoTrucks.Checked = true;
            this.rdoTrucks.Location = new System.Drawing.Point(33, 50);
            this.rdoTrucks.Name = "rdoTrucks";
            this.rdoTrucks.Size = new System.Drawing.Size(63, 17);
            this.rdoTrucks.TabIndex = 1;
            this.rdoTrucks.TabStop = true;
            this.rdoTrucks.Text = "Vehicles";
            this.rdoTrucks.UseVisualStyleBackColor = true;
            // 
            // rdoContainers
            // 
            this.rdoContainers.AutoSize = true;
            this.rdoContainers.Location = new System.Drawing.Point(33, 27);
            this.rdoContainers.Name = "rdoContainers";
            this.rdoContainers.Size = new System.Drawing.Size(77, 17);
            this.rdoContainers.TabIndex = 0;
            this.rdoContainers.Text = "Containers";
            this.rdoContainers.UseVisualStyleBackColor = true;
            this.rdoContainers.CheckedChanged += new System.EventHandler(this.rdoContainers_CheckedChanged);
            // 
            // chkShowCompleted
            // 
            this.chkShowCompleted.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowCompleted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkShowCompleted.Location = new System.Drawing.Point(387, 167);
            this.chkShowCompleted.Name = "chkShowCompleted";
            this.chkShowCompleted.Size = new System.Drawing.Size(176, 24);
            this.chkShowCompleted.TabIndex = 7;
            this.chkShowCompleted.Text = "Include Completed Items";
            this.chkShowCompleted.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(95, 362);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(266, 153);
            this.ucTransferableCompany1.TabIndex = 11;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // chkNoDate
            // 
            this.chkNoDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNoDate.Checked = true;
            this.chkNoDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkNoDate.Location = new System.Drawing.Point(95, 105);
            this.chkNoDate.Name = "chkNoDate";
            this.chkNoDate.Size = new System.Drawing.Size(142, 24);
            this.chkNoDate.TabIndex = 12;
            this.chkNoDate.Text = "Show All Backlog Items";
            this.chkNoDate.CheckedChanged += new System.EventHandler(this.chkNoDate_CheckedChanged);
            // 
            // ucBackloggedItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNoDate);
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.chkShowCompleted);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbAssetType);
            this.Name = "ucBackloggedItems";
            this.Load += new System.EventHandler(this.ucBackloggedItems_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.gReportType.ResumeLayout(false);
            this.gReportType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
