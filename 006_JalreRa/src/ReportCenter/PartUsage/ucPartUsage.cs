/*
 * Collects the filters for a part usage report: a date range, detail or summary output, grouping
 * by part or by subsystem, vehicle or container assets, three part-status flags, and an optional
 * hand-picked part list. LoadAsset fills the asset-type combo and asset grid, or the subsystem
 * grid, from the company database, and reruns whenever the grouping or asset kind changes,
 * replacing the grid data sources. _Initialize builds an empty, hidden part grid that the Search
 * button and typed part numbers fill. The public properties read checked grid rows back as
 * comma-separated code lists. _nLastCell is shared by Search and the part grid's text box handlers
 * to track which row receives the next part.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using JalreRa.ReportCenter.Common;
using JalreRa.SearchDialog;

namespace JalreRa.ReportCenter.PartUsage
{
    public class ucPartUsage : ucBase
    {
        /// <summary>
        /// The combo's view has an added "- ALL -" row with an empty code, which
        /// cmbAssetType_SelectedIndexChanged treats as "no filter".
        /// </summary>
        private DataView assetTypeDV;
        /// <summary>
        /// The view's RowFilter is set by the asset-type combo, so enumerating it yields only rows
        /// of the chosen type.
        /// </summary>
        private DataView assetDV;
        private DataView subsystemDV;
        private TxInterface.TextBoxColumn col1;
        private TxInterface.TextBoxColumn col2;
        /// <summary>
        /// Its table is named PT01, matching the table style built in _Initialize, which is how the
        /// Part # and Name columns bind to it.
        /// </summary>
        DataView dvSelectParts;
        /// <summary>
        /// Row index in dgSelectParts that the next part goes to. Search appends a row when this is
        /// past the last row and then advances it by one. TextBox_Leave validates the row at this
        /// index.
        /// </summary>
        private int _nLastCell;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        public System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radVehicle;
        public System.Windows.Forms.RadioButton radContainer;
        public TxInterface.TxDataGrid dgAssets;
        private TxInterface.TableStylesCollection tableStylesCollection2;
        private TxInterface.BoolColumn col_USEAsset;
        private TxInterface.TextBoxColumn col_DESCAsset;
        private System.Windows.Forms.CheckBox chkAsset;
        private System.Windows.Forms.Label label5;
        public TxInterface.ComboBox cmbAssetType;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton radPart;
        public System.Windows.Forms.RadioButton radSubsystem;
        private System.Windows.Forms.Panel pnlPart;
        private System.Windows.Forms.Panel pnlSubsystem;
        private TxInterface.TxDataGrid dgSubsystem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkSubsystem;
        private TxInterface.TableStylesCollection tableStylesCollection3;
        private TxInterface.BoolColumn col_USESUBSYSTEM;
        private TxInterface.TextBoxColumn col_DESCSUBSYSTEM;
        private System.Windows.Forms.GroupBox gCustomerSelection;
        private System.Windows.Forms.Button btnSearch;
        public TxInterface.TxDataGrid dgSelectParts;
        public System.Windows.Forms.RadioButton radSelectParts;
        public System.Windows.Forms.RadioButton radAllParts;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.CheckBox chkNonInventory;
        public System.Windows.Forms.CheckBox chkInventory;
        public System.Windows.Forms.CheckBox chkDirect;

        #region Properties
        /// <summary>
        /// Joins the codes of checked rows with commas, in the view's current filtered order.
        /// Vehicle codes are unquoted; container codes are quoted with inner quotes doubled, e.g.
        /// checked containers A1 and O'B give 'A1','O''B', and vehicles 12 and 15 give 12,15. With
        /// nothing checked it returns an empty string.
        /// </summary>
        public string SelectedAssets
        {
            get
            {
                string sAssete = "";
                // Needs dgAssets to hold the DataView that LoadAsset sets in part grouping. Rows
                // hidden by the asset-type filter are not visited, so they are never included.
                foreach (DataRowView drv in (DataView)dgAssets.DataSource)
                {
                    if (Convert.ToBoolean(drv["INCLUDE"]))
                    {
                        if (sAssete != "")
                            sAssete += ',';

                        if (radVehicle.Checked)
                            sAssete += drv["code"].ToString();
                        else
                            sAssete = sAssete + "'" + drv["code"].ToString().Replace("'", "''") + "'";
                    }
                }
                return sAssete;
            }
        }

        #endregion
       
        #region Constructor
        /// <summary>
        /// Loads no asset data. The grids stay empty until a grouping or asset-kind toggle calls
        /// LoadAsset.
        /// </summary>
        public ucPartUsage()
        {
            InitializeComponent();
            _Initialize();
        }
        /// <summary>
        /// Parent is assigned before SetBounds because the bounds are read from the parent's size,
        /// which fills the whole panel. _Initialize runs before LoadAsset, so the part grid exists
        /// before any asset data loads.
        /// </summary>
        public ucPartUsage(Panel parent)
        {
            InitializeComponent();
            this.components = null;
            
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);

            _Initialize();
            LoadAsset();

        }

        #endregion
        
        #region Properties
        /// <summary>
        /// Unlike SelectedSubsystems, this returns 0 when the subsystem grid has never been loaded.
        /// </summary>
        public int SubsystemSelectCount
        {
            get
            {
                if (dgSubsystem.DataSource == null) return 0;
                int nSelectCount = 0;
                foreach (DataRowView drv in (DataView)dgSubsystem.DataSource)
                {
                    if (Convert.ToBoolean(drv["INCLUDE"]))
                        nSelectCount++;
                }
                return nSelectCount;
            }
        }
        /// <summary>
        /// Each checked code is quoted with inner quotes doubled, e.g. E and O'R give 'E','O''R'.
        /// There is no null check, so the subsystem grid must have been loaded.
        /// </summary>
        public string SelectedSubsystems
        {
            get
            {
                string sSubsystem = "";
                foreach (DataRowView drv in (DataView)dgSubsystem.DataSource)
                {
                    if (Convert.ToBoolean(drv["INCLUDE"]))
                    {
                        if (sSubsystem != "")
                            sSubsystem += ',';

                        sSubsystem = sSubsystem + "'" + drv["CODE"].ToString().Replace("'", "''") + "'";
                    }
                }
                return sSubsystem;
            }
        }

        public bool isPart
        {
            get { return (radPart.Checked); }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Both dates start at today. Load runs once per control, so ColorCells is attached to each
        /// subsystem column only once.
        /// </summary>
        private void ucPartUsage_Load(object sender, EventArgs e)
        {
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            col_USESUBSYSTEM.CellFormatHandler += new CellFormatEventHandler(ColorCells);
            col_DESCSUBSYSTEM.CellFormatHandler += new CellFormatEventHandler(ColorCells);


        }
        public bool Direct
        {
            get { return (chkDirect.Checked); }
        }
        public bool Inventory
        {
            get { return (chkInventory.Checked); }
        }
        public bool NonInventory
        {
            get { return (chkNonInventory.Checked); }
        }

        #endregion
        #region Form Functions

        /// <summary>
        /// This loads the data for the current grouping. Grouping by part fills the asset-type
        /// combo and the asset grid for vehicles or containers. Grouping by subsystem fills the
        /// subsystem grid. It runs on every toggle, so the handler added here is removed first.
        /// </summary>
        private void LoadAsset()
        {
            string sSQL;
            // Both asset-type queries add an "- ALL -" row with an empty code and active 1.
            // Ordering by active descending and then code puts it first, because an empty code
            // sorts before any other active code.
            if (radPart.Checked)
            {
                if (radVehicle.Checked)
                    sSQL = "SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active \r\n" +
                        "                       union\r\n" +
                        "                       SELECT CD13_CODE as AssetType_code,CD13_DESC as AssetType_desc,CD13_ACTIVE as AssetType_active \r\n" +
                        "                       FROM CD13 \r\n" +
                        "                       ORDER BY AssetType_active DESC, AssetType_code";
                else
                    sSQL = "SELECT '' as AssetType_code,'- ALL -' as AssetType_desc, 1 as AssetType_active \r\n" +
                        "                       union\r\n" +
                        "                       SELECT CD16_CODE as AssetType_code,CD16_DESC as AssetType_desc,CD16_ACTIVE as AssetType_active \r\n" +
                        "                       FROM CD16 \r\n" +
                        "                       ORDER BY AssetType_active DESC, AssetType_code";

                // The combo uses AssetType_ACTIVE to tell inactive types apart, and its value is
                // the code that filters assetDV.
                assetTypeDV = _m_dbCompany.GetDataView(sSQL, "AssetType");
                cmbAssetType.DataSource = assetTypeDV;
                cmbAssetType.InactiveField = "AssetType_ACTIVE";
                cmbAssetType.DisplayMember = "AssetType_DESC";
                cmbAssetType.ValueMember = "AssetType_CODE";

                col_DESCAsset.CellFormatHandler -= new CellFormatEventHandler(FormatCell);
                col_DESCAsset.CellFormatHandler += new CellFormatEventHandler(FormatCell);

                // Only rows with the MI flag set to 1 are listed. Asset_ACTIVE comes from
                // fn_AssetRepairable: vehicles pass their number and an empty container unit, and
                // containers pass 0 and their unit. INCLUDE starts as a false bit for every row.
                if (radVehicle.Checked)
                    sSQL = "SELECT TR01_NUMB as code, cast(TR01_NUMB as varchar) + ' ' + TR01_DESC as [desc],  dbo.fn_AssetRepairable(TR01_NUMB,'')  as Asset_ACTIVE, tr01_type as Asset_Type,cast(0 as bit) as [INCLUDE]\r\n" +
                        "                    FROM TR01\r\n" +
                        "                    WHERE TR01_MI=1\r\n" +
                        "                    ORDER BY Asset_ACTIVE DESC, code";
                else
                    sSQL = "SELECT CI01_UNIT as code, cast(CI01_UNIT as varchar) + ' ' + CI01_TYPE as [desc],  dbo.fn_AssetRepairable(0, CI01_UNIT) as Asset_ACTIVE, CI01_type as Asset_Type,cast(0 as bit) as [INCLUDE]\r\n" +
                        "                    FROM CI01\r\n" +
                        "                    WHERE CI01_MI=1\r\n" +
                        "                    ORDER BY Asset_ACTIVE DESC, code";

                // The table name "Asset" matches tableStylesCollection2's MappingName, which is
                // how the check and description columns bind to this view.
                assetDV = _m_dbCompany.GetDataView(sSQL, "Asset");

                // Pre-checks exactly the rows whose Asset_ACTIVE is true. The other rows stay
                // unchecked and are drawn red by FormatCell.
                foreach (DataRowView row in assetDV)
                    row["INCLUDE"] = Convert.ToBoolean(row["Asset_ACTIVE"]);

                // Users can toggle rows in the grid but cannot add or delete them.
                assetDV.AllowNew = false;
                assetDV.AllowDelete = false;

                dgAssets.DataSource = assetDV;
                dgAssets.PercentageSizeColumns(20, 80);
            }
            else
            {
                // Every subsystem starts checked, including inactive ones, which ColorCells shows
                // in red. The table name CD44 matches tableStylesCollection3 so its columns bind.
                sSQL = "SELECT CD44_CODE as CODE, CD44_DESC as [desc], CD44_ACTIVE, CAST(1 AS BIT) AS [INCLUDE]\r\n" +
                        "                        FROM CD44\r\n" +
                        "                        ORDER BY CD44_ACTIVE DESC, CD44_DESC ASC";
                subsystemDV = _m_dbCompany.GetDataView(sSQL, "CD44");


                subsystemDV.AllowNew = false;
                subsystemDV.AllowDelete = false;

                dgSubsystem.DataSource = subsystemDV;
                dgSubsystem.PercentageSizeColumns(20, 80);
            }
        }

        #endregion

        #region GridEvents

        /// <summary>
        /// An empty selected value (the "- ALL -" row) clears the filter. Any other value filters
        /// on Asset_Type with quotes doubled.
        /// </summary>
        private void cmbAssetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((assetDV != null) && (cmbAssetType.SelectedValue != null) && (cmbAssetType.SelectedValue != DBNull.Value))
            {
                string sType = cmbAssetType.SelectedValue.ToString();
                if (sType == "")
                    assetDV.RowFilter = "";
                else
                    assetDV.RowFilter = "Asset_Type='" + sType.Replace("'", "''") + "'";
            }

            // chkAsset is cleared first because its handler, if it was checked, sets INCLUDE on
            // the visible rows. The loop that follows then re-checks every row visible under the
            // new filter. Rows hidden by the filter keep their earlier value.
            if (assetDV != null)
            {
                chkAsset.Checked = false;
                foreach (DataRowView row in assetDV)
                    row["INCLUDE"] = true;
            }
        }
     
        /// <summary>
        /// cfe.Row indexes the grid's current filtered view, so the colour matches the row shown.
        /// Inactive assets are drawn red.
        /// </summary>
        private void FormatCell(object sender, CellFormatEventArgs cfe)
        {
            if (Convert.ToBoolean(((DataView)dgAssets.DataSource)[cfe.Row]["Asset_ACTIVE"]))
                cfe.ForeBrush = Brushes.Black;
            else
                cfe.ForeBrush = Brushes.Red;
        }
        #endregion

        #region ControlEvents
        /// <summary>
        /// Only radVehicle is wired. Choosing Container unchecks Vehicle and fires this too, so the
        /// asset lists reload on either change.
        /// </summary>
        private void radVehicle_CheckedChanged(object sender, EventArgs e)
        {
            LoadAsset();
        }
        /// <summary>
        /// Sets every row visible under the current filter to the header box's state, then repaints
        /// so the check cells update.
        /// </summary>
        private void chkAsset_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgAssets.DataSource)
            {
                row["INCLUDE"] = chkAsset.Checked;
            }

            //Repaint grid cells
            dgAssets.Invalidate(true);
        }

        /// <summary>
        /// Fires on both transitions because radSubsystem has no handler. pnlSubsystem sits at the
        /// same spot behind pnlPart, which was added to Controls first, so hiding pnlPart reveals
        /// it.
        /// </summary>
        private void radPart_CheckedChanged(object sender, EventArgs e)
        {
            pnlPart.Visible = (radPart.Checked);
            LoadAsset();
        }


        /// <summary>
        /// Inactive subsystems are drawn red. The grid's current row gets a pale goldenrod
        /// background and every other row white.
        /// </summary>
        void ColorCells(Object sender, CellFormatEventArgs e)
        {
            DataRowView drv = ((DataView)dgSubsystem.DataSource)[e.Row];

            if (!Convert.ToBoolean(drv["CD44_ACTIVE"]))
                e.ForeBrush = Brushes.Red;
            else
                e.ForeBrush = Brushes.Black;

            if (e.Row == dgSubsystem.CurrentRowIndex)
            {
                e.BackBrush = Brushes.PaleGoldenrod;
            }
            else
            {
                e.BackBrush = Brushes.White;
            }
        }
        #endregion

        /// <summary>
        /// Sets INCLUDE on every subsystem row to the header box's state, then repaints.
        /// </summary>
        private void chkSubsystem_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgSubsystem.DataSource)
            {
                row["INCLUDE"] = chkSubsystem.Checked;
            }

            //Repaint grid cells
            dgSubsystem.Invalidate(true);
        }

        /// <summary>
        /// Clears any earlier search text so the dialog opens empty.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            frmSearchDlg.SearchString = "";
            Search();
        }

        /// <summary>
        /// Resets the shared result to null, sets the dialog to return parts only, and sends the
        /// search command message for this control's handle. A result that is still null afterward
        /// means no part was chosen.
        /// </summary>
        private void Search()
        {
            frmSearchDlg.SearchResultPart = null;
            frmSearchDlg.DoSearch = true;
            frmSearchDlg.ReturnTypePart = SearchResultPart.ReturnTypes.Part;
            frmSearchDlg.SearchType = JalreRa.SearchDialog.ucSearchControl.SearchForType.PartOnly;
            WMessage.SendCommandMessage((int)this.Handle, MelveZo.WMessage.WIN_WPARAM_TYPE.WIN_FUNCT_SEARCH);

            if (frmSearchDlg.SearchResultPart != null)
            {
                DataView dvInfo = (DataView)dgSelectParts.DataSource;
                int nRowIndex = this.dgSelectParts.CurrentRowIndex;

                // Appends when _nLastCell is past the last row index; otherwise overwrites the
                // grid's current row. Example: with 2 rows and _nLastCell 2, 1 < 2, so a row is
                // appended, _nLastCell becomes 1, then 2 after the increment. With _nLastCell 0
                // and current row 0, row 0 is overwritten and _nLastCell becomes 1.
                if ((dvInfo.Count - 1) < _nLastCell)
                {
                    DataRow drNewRow = dvInfo.Table.NewRow();
                    drNewRow["CODE"] = frmSearchDlg.SearchResultPart.Number;
                    // The part's name comes from the first PT01 row with that number, with quotes
                    // doubled in the number.
                    drNewRow["DESC"] = _m_dbCompany.ExcuteScalar("select top 1 PT01_DESC as [DESC] from PT01 where PT01_NUMBER = '" + frmSearchDlg.SearchResultPart.Number.Replace("'", "''") + "'").ToString();
                    dvInfo.Table.Rows.Add(drNewRow);
                    _nLastCell = dvInfo.Count-1;
                }
                else
                {
                    dvInfo[nRowIndex]["CODE"] = frmSearchDlg.SearchResultPart.Number;
                    dvInfo[nRowIndex]["DESC"] = _m_dbCompany.ExcuteScalar("select top 1 PT01_DESC as [DESC] from PT01 where PT01_NUMBER = '" + frmSearchDlg.SearchResultPart.Number.Replace("'", "''") + "'").ToString();
                    _nLastCell = nRowIndex;
                }

                // Moving past the filled row makes the next search target the following row, or
                // append.
                _nLastCell++;
                dgSelectParts.Refresh();
            }
        }
        /// <summary>
        /// Builds the part grid's style in code: Part # at 20% and Name at 62% of the grid's width
        /// at this moment. Both columns are editable, so part numbers can be typed in.
        /// </summary>
        private void _Initialize()
        {

            dgSelectParts.TableStyles.Clear();

            dgSelectParts.CaptionVisible = false;
            dgSelectParts.AllowSorting = false;

            this.col1 = new TxInterface.TextBoxColumn();
            this.col1.Format = "";
            this.col1.FormatInfo = null;
            this.col1.HeaderText = "Part #";
            this.col1.MappingName = "Code";
            this.col1.MakeCellsUnEditable = false;
            this.col1.NullText = "";
            this.col1.Width = (int)((double)dgSelectParts.Width * .20);
            // Entering the part-number box records its row; leaving it validates the typed number
            // against PT01.
            this.col1.TextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            this.col1.TextBox.Leave += new System.EventHandler(this.TextBox_Leave);

            this.col2 = new TxInterface.TextBoxColumn();
            this.col2.Format = "";
            this.col2.FormatInfo = null;
            this.col2.HeaderText = "Name";
            this.col2.MappingName = "Desc";
            this.col2.MakeCellsUnEditable = false;
            this.col2.NullText = "";
            this.col2.Width = (int)((double)dgSelectParts.Width * .62);

            TableStylesCollection dg3 = new TableStylesCollection();
            dg3.GridColumnStyles.Add(this.col1);
            dg3.GridColumnStyles.Add(this.col2);
            // Must match the "PT01" table name used at the GetDataView call below, or the columns
            // will not bind.
            dg3.MappingName = "PT01";
            dg3.RowHeadersVisible = true;
            dg3.RowHeaderWidth = 6;
            dg3.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            dg3.SelectionForeColor = System.Drawing.Color.Black;
            dg3.AllowSorting = false;

            dgSelectParts.TableStyles.Add(dg3);

            // Comparing to null with = matches no row under standard SQL null rules, so this
            // yields PT01's column shape with no data. AllowNew and AllowDelete let users type and
            // remove rows.
            dvSelectParts = _m_dbCompany.GetDataView("select PT01_NUMBER as CODE, PT01_DESC as [DESC] from PT01 where PT01_NUMBER  = null", "PT01");
            dvSelectParts.AllowNew = true;
            dvSelectParts.AllowDelete = true;

            dgSelectParts.DataSource = dvSelectParts;
            dgSelectParts.TabStop = false;

            // The grid stays hidden and Search stays disabled until "Select Parts" is clicked.
            dgSelectParts.Enabled = false;
            dgSelectParts.Visible = false;

            ((DataView)dgSelectParts.DataSource).Table.Clear();
            btnSearch.Enabled = false;
        }

        /// <summary>
        /// Runs only when row _nLastCell exists and its part cell is neither empty nor "(null)".
        /// The typed number is looked up: on a match the Name cell is filled; otherwise a message
        /// is shown and the row is deleted.
        /// </summary>
        private void TextBox_Leave(object sender, System.EventArgs e)
        {
            int rowCount = ((DataView)dgSelectParts.DataSource).Count;

            if ((rowCount >= 0) && (_nLastCell < rowCount) && (!(dgSelectParts[_nLastCell, 0].ToString().Equals(""))) && (!(dgSelectParts[_nLastCell, 0].ToString().Equals("(null)"))))
            {
                DataView dv = this._m_dbCompany.GetDataView("select PT01_NUMBER as CODE, PT01_DESC as [DESC] from PT01 where PT01_NUMBER = '" + this.col1.TextBox.Text.ToString().Replace("'", "''") + "'", "PT01");
                if (dv.Count > 0)
                {
                    dgSelectParts[_nLastCell, 1] = dv[0]["DESC"].ToString();
                }
                else
                {
                    TxMessageDialog.Show("Part number not found!", "Part Usage");
                    ((DataView)dgSelectParts.DataSource).Delete(_nLastCell);
                }
            }
            dgSelectParts.Refresh();
        }

        /// <summary>
        /// Records the row being edited so TextBox_Leave validates that same row.
        /// </summary>
        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            _nLastCell = this.dgSelectParts.CurrentRowIndex;
        }

        /// <summary>
        /// Ignored while the Search button has focus, so a cell change then does not move the row
        /// Search will fill.
        /// </summary>
        private void dgSelectParts_CurrentCellChanged(object sender, EventArgs e)
        {
            if (!btnSearch.Focused) _nLastCell = this.dgSelectParts.CurrentRowIndex;
        }

        /// <summary>
        /// All Parts hides and disables the part grid and empties its rows, so no hand-picked parts
        /// remain.
        /// </summary>
        private void radAllParts_Click(object sender, EventArgs e)
        {
            dgSelectParts.Enabled = false;
            dgSelectParts.Visible = false;
            btnSearch.Enabled = false;
            ((DataView)dgSelectParts.DataSource).Table.Clear();
        }

        /// <summary>
        /// Resetting to 0 means the first search on an empty grid appends: Count - 1 is -1, which
        /// is below 0.
        /// </summary>
        private void radSelectParts_Click(object sender, EventArgs e)
        {
            dgSelectParts.Enabled = true;
            dgSelectParts.Visible = true;
            btnSearch.Enabled = true;
            _nLastCell = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only radVehicle, radPart, the two header check boxes, the combo, the
        /// Search button, the part radios and the part grid's cell change are wired to events here.
        /// Detail, Part, Vehicle and All Parts start selected, and all three status boxes start
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USEAsset = new TxInterface.BoolColumn();
            this.col_DESCAsset = new TxInterface.TextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radVehicle = new System.Windows.Forms.RadioButton();
            this.radContainer = new System.Windows.Forms.RadioButton();
            this.chkAsset = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbAssetType = new TxInterface.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radPart = new System.Windows.Forms.RadioButton();
            this.radSubsystem = new System.Windows.Forms.RadioButton();
            this.pnlPart = new System.Windows.Forms.Panel();
            this.gCustomerSelection = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSelectParts = new TxInterface.TxDataGrid();
            this.radSelectParts = new System.Windows.Forms.RadioButton();
            this.radAllParts = new System.Windows.Forms.RadioButton();
            this.pnlSubsystem = new System.Windows.Forms.Panel();
            this.chkSubsystem = new System.Windows.Forms.CheckBox();
            this.dgSubsystem = new TxInterface.TxDataGrid();
            this.tableStylesCollection3 = new TxInterface.TableStylesCollection();
            this.col_USESUBSYSTEM = new TxInterface.BoolColumn();
            this.col_DESCSUBSYSTEM = new TxInterface.TextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkNonInventory = new System.Windows.Forms.CheckBox();
            this.chkInventory = new System.Windows.Forms.CheckBox();
            this.chkDirect = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlPart.SuspendLayout();
            this.gCustomerSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectParts)).BeginInit();
            this.pnlSubsystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubsystem)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-31, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 7;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-31, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(75, 64);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(200, 21);
            this.dtpEnd.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(75, 29);
            this.dtpStart.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 21);
            this.dtpStart.TabIndex = 0;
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
            this.dgAssets.Location = new System.Drawing.Point(109, 31);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new System.Drawing.Size(365, 151);
            this.dgAssets.TabIndex = 12;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgAssets;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEAsset,
            this.col_DESCAsset});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "Asset";
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USEAsset
            // 
            this.col_USEAsset.CellFormatHandler = null;
            this.col_USEAsset.ColumnNumber = 0;
            this.col_USEAsset.MappingName = "INCLUDE";
            this.col_USEAsset.PaintRed = false;
            this.col_USEAsset.ReadOnly = true;
            this.col_USEAsset.SingleClickCheckBoxChange = true;
            this.col_USEAsset.Width = 75;
            // 
            // col_DESCAsset
            // 
            this.col_DESCAsset.CellFormatHandler = null;
            this.col_DESCAsset.ColumnNumber = 0;
            this.col_DESCAsset.Format = "";
            this.col_DESCAsset.FormatInfo = null;
            this.col_DESCAsset.HeaderText = "Asset";
            this.col_DESCAsset.IsPhoneNumber = false;
            this.col_DESCAsset.MakeCellsUnEditable = false;
            this.col_DESCAsset.MappingName = "desc";
            this.col_DESCAsset.MaxLength = 32767;
            this.col_DESCAsset.NullText = "";
            this.col_DESCAsset.ReadOnly = true;
            this.col_DESCAsset.Width = 75;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radSummary);
            this.groupBox1.Controls.Add(this.radDetail);
            this.groupBox1.Location = new System.Drawing.Point(288, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(90, 65);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Type";
            // 
            // radSummary
            // 
            this.radSummary.AutoSize = true;
            this.radSummary.Location = new System.Drawing.Point(7, 41);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(69, 17);
            this.radSummary.TabIndex = 1;
            this.radSummary.Text = "Summary";
            this.radSummary.UseVisualStyleBackColor = true;
            // 
            // radDetail
            // 
            this.radDetail.AutoSize = true;
            this.radDetail.Checked = true;
            this.radDetail.Location = new System.Drawing.Point(7, 18);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(52, 17);
            this.radDetail.TabIndex = 0;
            this.radDetail.TabStop = true;
            this.radDetail.Text = "Detail";
            this.radDetail.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radVehicle);
            this.groupBox2.Controls.Add(this.radContainer);
            this.groupBox2.Location = new System.Drawing.Point(481, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(91, 65);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Asset Type";
            // 
            // radVehicle
            // 
            this.radVehicle.AutoSize = true;
            this.radVehicle.Checked = true;
            this.radVehicle.Location = new System.Drawing.Point(7, 18);
            this.radVehicle.Name = "radVehicle";
            this.radVehicle.Size = new System.Drawing.Size(58, 17);
            this.radVehicle.TabIndex = 0;
            this.radVehicle.TabStop = true;
            this.radVehicle.Text = "Vehicle";
            this.radVehicle.UseVisualStyleBackColor = true;
            this.radVehicle.CheckedChanged += new System.EventHandler(this.radVehicle_CheckedChanged);
            // 
            // radContainer
            // 
            this.radContainer.AutoSize = true;
            this.radContainer.Location = new System.Drawing.Point(7, 41);
            this.radContainer.Name = "radContainer";
            this.radContainer.Size = new System.Drawing.Size(72, 17);
            this.radContainer.TabIndex = 1;
            this.radContainer.Text = "Container";
            this.radContainer.UseVisualStyleBackColor = true;
            // 
            // chkAsset
            // 
            this.chkAsset.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkAsset.Location = new System.Drawing.Point(135, 34);
            this.chkAsset.Name = "chkAsset";
            this.chkAsset.Size = new System.Drawing.Size(13, 13);
            this.chkAsset.TabIndex = 13;
            this.chkAsset.UseVisualStyleBackColor = false;
            this.chkAsset.CheckedChanged += new System.EventHandler(this.chkAsset_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(28, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "Asset Type:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAssetType
            // 
            this.cmbAssetType.AllowDropListBoundChange = false;
            this.cmbAssetType.AutoDropDownWidthSizing = true;
            this.cmbAssetType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbAssetType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbAssetType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbAssetType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbAssetType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbAssetType.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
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
            this.cmbAssetType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
            this.cmbAssetType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
            this.cmbAssetType.InactiveField = null;
            this.cmbAssetType.Location = new System.Drawing.Point(109, 2);
            this.cmbAssetType.Name = "cmbAssetType";
            this.cmbAssetType.Size = new System.Drawing.Size(200, 22);
            this.cmbAssetType.TabIndex = 10;
            this.cmbAssetType.SelectedIndexChanged += new System.EventHandler(this.cmbAssetType_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radPart);
            this.groupBox3.Controls.Add(this.radSubsystem);
            this.groupBox3.Location = new System.Drawing.Point(384, 21);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(91, 65);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Group By";
            // 
            // radPart
            // 
            this.radPart.AutoSize = true;
            this.radPart.Checked = true;
            this.radPart.Location = new System.Drawing.Point(7, 18);
            this.radPart.Name = "radPart";
            this.radPart.Size = new System.Drawing.Size(45, 17);
            this.radPart.TabIndex = 0;
            this.radPart.TabStop = true;
            this.radPart.Text = "Part";
            this.radPart.UseVisualStyleBackColor = true;
            this.radPart.CheckedChanged += new System.EventHandler(this.radPart_CheckedChanged);
            // 
            // radSubsystem
            // 
            this.radSubsystem.AutoSize = true;
            this.radSubsystem.Location = new System.Drawing.Point(7, 41);
            this.radSubsystem.Name = "radSubsystem";
            this.radSubsystem.Size = new System.Drawing.Size(77, 17);
            this.radSubsystem.TabIndex = 1;
            this.radSubsystem.Text = "Subsystem";
            this.radSubsystem.UseVisualStyleBackColor = true;
            // 
            // pnlPart
            // 
            this.pnlPart.Controls.Add(this.gCustomerSelection);
            this.pnlPart.Controls.Add(this.chkAsset);
            this.pnlPart.Controls.Add(this.cmbAssetType);
            this.pnlPart.Controls.Add(this.label5);
            this.pnlPart.Controls.Add(this.dgAssets);
            this.pnlPart.Location = new System.Drawing.Point(-33, 94);
            this.pnlPart.Name = "pnlPart";
            this.pnlPart.Size = new System.Drawing.Size(497, 484);
            this.pnlPart.TabIndex = 15;
            // 
            // gCustomerSelection
            // 
            this.gCustomerSelection.Controls.Add(this.btnSearch);
            this.gCustomerSelection.Controls.Add(this.dgSelectParts);
            this.gCustomerSelection.Controls.Add(this.radSelectParts);
            this.gCustomerSelection.Controls.Add(this.radAllParts);
            this.gCustomerSelection.Location = new System.Drawing.Point(109, 206);
            this.gCustomerSelection.Name = "gCustomerSelection";
            this.gCustomerSelection.Size = new System.Drawing.Size(365, 275);
            this.gCustomerSelection.TabIndex = 14;
            this.gCustomerSelection.TabStop = false;
            this.gCustomerSelection.Text = "Part Selection";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(212, 44);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSelectParts
            // 
            this.dgSelectParts.AllowColumnMoving = false;
            this.dgSelectParts.AllowColumnResizing = false;
            this.dgSelectParts.AllowMouseWheelScroll = true;
            this.dgSelectParts.AllowRowDelete = true;
            this.dgSelectParts.AllowRowMoving = false;
            this.dgSelectParts.AllowRowResizing = false;
            this.dgSelectParts.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgSelectParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSelectParts.CannotMoveRowsBefore = -1;
            this.dgSelectParts.CaptionVisible = false;
            this.dgSelectParts.CatchCmdKeys = false;
            this.dgSelectParts.DataMember = "";
            this.dgSelectParts.FlatMode = true;
            this.dgSelectParts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSelectParts.HScrollPosition = 0;
            this.dgSelectParts.IgnoreMiddleClick = false;
            this.dgSelectParts.IntelligentContextMenu = null;
            this.dgSelectParts.KeyboardComboBox = false;
            this.dgSelectParts.Location = new System.Drawing.Point(20, 70);
            this.dgSelectParts.Name = "dgSelectParts";
            this.dgSelectParts.OnlyDoubleClickOnCell = true;
            this.dgSelectParts.OnlySelectEntireRow = false;
            this.dgSelectParts.OnlySelectOneRow = false;
            this.dgSelectParts.OnlySingleClickOnCell = false;
            this.dgSelectParts.RequireMouseDownBeforeMouseUp = false;
            this.dgSelectParts.RightMouseSelects = false;
            this.dgSelectParts.SelectEntireRowOnCellClick = false;
            this.dgSelectParts.Size = new System.Drawing.Size(339, 199);
            this.dgSelectParts.TabIndex = 5;
            this.dgSelectParts.VScrollPosition = 0;
            this.dgSelectParts.CurrentCellChanged += new System.EventHandler(this.dgSelectParts_CurrentCellChanged);
            // 
            // radSelectParts
            // 
            this.radSelectParts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectParts.Location = new System.Drawing.Point(12, 42);
            this.radSelectParts.Name = "radSelectParts";
            this.radSelectParts.Size = new System.Drawing.Size(112, 24);
            this.radSelectParts.TabIndex = 4;
            this.radSelectParts.Text = "Select Parts";
            this.radSelectParts.Click += new System.EventHandler(this.radSelectParts_Click);
            // 
            // radAllParts
            // 
            this.radAllParts.Checked = true;
            this.radAllParts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllParts.Location = new System.Drawing.Point(12, 20);
            this.radAllParts.Name = "radAllParts";
            this.radAllParts.Size = new System.Drawing.Size(112, 24);
            this.radAllParts.TabIndex = 0;
            this.radAllParts.TabStop = true;
            this.radAllParts.Text = "All Parts";
            this.radAllParts.Click += new System.EventHandler(this.radAllParts_Click);
            // 
            // pnlSubsystem
            // 
            this.pnlSubsystem.Controls.Add(this.chkSubsystem);
            this.pnlSubsystem.Controls.Add(this.dgSubsystem);
            this.pnlSubsystem.Controls.Add(this.label6);
            this.pnlSubsystem.Location = new System.Drawing.Point(-33, 94);
            this.pnlSubsystem.Name = "pnlSubsystem";
            this.pnlSubsystem.Size = new System.Drawing.Size(497, 200);
            this.pnlSubsystem.TabIndex = 16;
            // 
            // chkSubsystem
            // 
            this.chkSubsystem.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkSubsystem.Location = new System.Drawing.Point(135, 8);
            this.chkSubsystem.Name = "chkSubsystem";
            this.chkSubsystem.Size = new System.Drawing.Size(13, 13);
            this.chkSubsystem.TabIndex = 14;
            this.chkSubsystem.UseVisualStyleBackColor = false;
            this.chkSubsystem.CheckedChanged += new System.EventHandler(this.chkSubsystem_CheckedChanged);
            // 
            // dgSubsystem
            // 
            this.dgSubsystem.AllowColumnMoving = false;
            this.dgSubsystem.AllowColumnResizing = false;
            this.dgSubsystem.AllowMouseWheelScroll = true;
            this.dgSubsystem.AllowRowDelete = false;
            this.dgSubsystem.AllowRowMoving = false;
            this.dgSubsystem.AllowRowResizing = false;
            this.dgSubsystem.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgSubsystem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSubsystem.CannotMoveRowsBefore = -1;
            this.dgSubsystem.CaptionVisible = false;
            this.dgSubsystem.CatchCmdKeys = false;
            this.dgSubsystem.DataMember = "";
            this.dgSubsystem.FlatMode = true;
            this.dgSubsystem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSubsystem.HScrollPosition = 0;
            this.dgSubsystem.IgnoreMiddleClick = false;
            this.dgSubsystem.IntelligentContextMenu = null;
            this.dgSubsystem.KeyboardComboBox = false;
            this.dgSubsystem.Location = new System.Drawing.Point(109, 6);
            this.dgSubsystem.Name = "dgSubsystem";
            this.dgSubsystem.OnlyDoubleClickOnCell = true;
            this.dgSubsystem.OnlySelectEntireRow = false;
            this.dgSubsystem.OnlySelectOneRow = false;
            this.dgSubsystem.OnlySingleClickOnCell = false;
            this.dgSubsystem.RequireMouseDownBeforeMouseUp = false;
            this.dgSubsystem.RightMouseSelects = false;
            this.dgSubsystem.SelectEntireRowOnCellClick = true;
            this.dgSubsystem.Size = new System.Drawing.Size(365, 151);
            this.dgSubsystem.TabIndex = 11;
            this.dgSubsystem.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection3});
            this.dgSubsystem.VScrollPosition = 0;
            // 
            // tableStylesCollection3
            // 
            this.tableStylesCollection3.DataGrid = this.dgSubsystem;
            this.tableStylesCollection3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USESUBSYSTEM,
            this.col_DESCSUBSYSTEM});
            this.tableStylesCollection3.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection3.MappingName = "CD44";
            this.tableStylesCollection3.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USESUBSYSTEM
            // 
            this.col_USESUBSYSTEM.AllowNull = false;
            this.col_USESUBSYSTEM.CellFormatHandler = null;
            this.col_USESUBSYSTEM.ColumnNumber = 0;
            this.col_USESUBSYSTEM.MappingName = "INCLUDE";
            this.col_USESUBSYSTEM.PaintRed = false;
            this.col_USESUBSYSTEM.SingleClickCheckBoxChange = true;
            this.col_USESUBSYSTEM.Width = 75;
            // 
            // col_DESCSUBSYSTEM
            // 
            this.col_DESCSUBSYSTEM.CellFormatHandler = null;
            this.col_DESCSUBSYSTEM.ColumnNumber = 0;
            this.col_DESCSUBSYSTEM.Format = "";
            this.col_DESCSUBSYSTEM.FormatInfo = null;
            this.col_DESCSUBSYSTEM.HeaderText = "Subsystem";
            this.col_DESCSUBSYSTEM.IsPhoneNumber = false;
            this.col_DESCSUBSYSTEM.MakeCellsUnEditable = true;
            this.col_DESCSUBSYSTEM.MappingName = "DESC";
            this.col_DESCSUBSYSTEM.MaxLength = 32767;
            this.col_DESCSUBSYSTEM.NullText = "";
            this.col_DESCSUBSYSTEM.Width = 75;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(28, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Subsystem:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkNonInventory);
            this.groupBox4.Controls.Add(this.chkInventory);
            this.groupBox4.Controls.Add(this.chkDirect);
            this.groupBox4.Location = new System.Drawing.Point(578, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(124, 98);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Part Status";
            // 
            // chkNonInventory
            // 
            this.chkNonInventory.AutoSize = true;
            this.chkNonInventory.Checked = true;
            this.chkNonInventory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNonInventory.Location = new System.Drawing.Point(6, 66);
            this.chkNonInventory.Name = "chkNonInventory";
            this.chkNonInventory.Size = new System.Drawing.Size(96, 17);
            this.chkNonInventory.TabIndex = 2;
            this.chkNonInventory.Text = "Non Inventory";
            this.chkNonInventory.UseVisualStyleBackColor = true;
            // 
            // chkInventory
            // 
            this.chkInventory.AutoSize = true;
            this.chkInventory.Checked = true;
            this.chkInventory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInventory.Location = new System.Drawing.Point(6, 42);
            this.chkInventory.Name = "chkInventory";
            this.chkInventory.Size = new System.Drawing.Size(74, 17);
            this.chkInventory.TabIndex = 1;
            this.chkInventory.Text = "Inventory";
            this.chkInventory.UseVisualStyleBackColor = true;
            // 
            // chkDirect
            // 
            this.chkDirect.AutoSize = true;
            this.chkDirect.Checked = true;
            this.chkDirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDirect.Location = new System.Drawing.Point(6, 18);
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.Size = new System.Drawing.Size(101, 17);
            this.chkDirect.TabIndex = 0;
            this.chkDirect.Text = "Direct Purchase";
            this.chkDirect.UseVisualStyleBackColor = true;
            // 
            // ucPartUsage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.pnlPart);
            this.Controls.Add(this.pnlSubsystem);
            this.Name = "ucPartUsage";
            this.Size = new System.Drawing.Size(710, 581);
            this.Load += new System.EventHandler(this.ucPartUsage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlPart.ResumeLayout(false);
            this.gCustomerSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectParts)).EndInit();
            this.pnlSubsystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSubsystem)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
