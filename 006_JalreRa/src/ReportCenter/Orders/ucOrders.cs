/*
 * A WinForms user control that gathers the criteria for an orders report: a date range and which
 * date it applies to, order-status checkboxes, a grouping choice, and tick-box grids of vendors,
 * part types, parts and assets. On load it fills the vendor, part-type and asset grids from the
 * company database and ticks every vendor, part type and asset. The parts grid is rebuilt from the
 * ticked part types whenever a part-type box changes. The public properties read the controls
 * directly, and the list properties turn ticked rows into quoted, comma-separated codes or id
 * lists. They can only run once Load has bound the grids, because they cast each grid's DataSource
 * to a DataView.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;
using TxInterface;
using System.Data.SqlClient;
using TxReport;
using TxReport.ReportOrders;
using System.Linq;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.Orders
{
    public class ucOrders : JalreRa.ReportCenter.Common.ucBase
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Label label3;
        private GroupBox groupBox1;
        private CheckBox chkPartiallyReceived;
        private CheckBox chkOutstanding;
        private CheckBox chkReceived;
        private CheckBox chkFinishedDirectPurchase;
        private CheckBox chkDirectPurchase;
        private CheckBox chkPurchased;
        private CheckBox chkCancelled;
        private TxDataGrid dgParts;
        private TableStylesCollection tableStylesCollection1;
        private BoolColumn col_USE;
        private TextBoxColumn col_DESC;
        private CheckBox chkAll;
        private CheckBox chkAdjustments;
        /// <summary>
        /// Part-type view kept as a field so the toggle handler can read the code of the clicked
        /// row by index.
        /// </summary>
        private DataView _dvPT;
        public TxDataGrid dgVendors;
        private CheckBox checkAllVendor;
        private GroupBox groupBox3;
        public RadioButton radRefNo;
        public RadioButton radVendor;
        private TxDataGrid dgPartType;
        private TableStylesCollection tableStylesCollection3;
        private BoolColumn col_USEPartType;
        private TextBoxColumn col_PartType;
        private CheckBox chkAllPartType;
        private GroupBox groupBox2;
        private RadioButton radioButton1;
        private RadioButton radOrderDate;

        /// <summary>
        /// Quoted code of the part-type row whose box was just toggled, set by
        /// col_USEPartType_BoolValueChanged and cleared by chkAllPartType_CheckedChanged; LoadParts
        /// uses it to flip that code's membership in the selection.
        /// </summary>
        String ClickPT = "";
        /// <summary>
        /// Comma-separated, single-quoted codes of the ticked part-type rows, rebuilt by
        /// GetSelectedPartType before each use.
        /// </summary>
        String PartTypes = "";
        public RadioButton radAsset;
        private GroupBox groupBox4;
        private TxDataGrid dgAssets;
        private RadioButton radContainer;
        private RadioButton radVehicle;
        private RadioButton radAllAssets;        
        private TableStylesCollection tableStylesCollection2;
        private TextBoxColumn col_assetid;
        private TextBoxColumn col_assettype;
        private TextBoxColumn col_assetdesc;
        private TableStylesCollection tableStylesCollection4;
        private BoolColumn col_USEVendor;
        private TextBoxColumn col_Vendor;
        private CheckBox chkAllAssets;
        private BoolColumn col_useAsset;
        private CheckBox chkIncludeNoAsset;

        public ucOrders()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Sizes the control to fill the given panel from its top-left corner.
        /// </summary>
        public ucOrders(Panel parent)
        {
            InitializeComponent();
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
        }        

        #region Public Methods
        public DateTime StartDate
        {
            get
            {
                return dtpStart.Value;
            }
        }
        public DateTime EndDate
        {
            get
            {
                return dtpEnd.Value;
            }
        }
        public bool Outstanding
        {
            get
            {
                return chkOutstanding.Checked;
            }
        }
        public bool PartiallyReceived
        {
            get
            {
                return chkPartiallyReceived.Checked;
            }
        }
        public bool Received
        {
            get
            {
                return chkReceived.Checked;
            }
        }
        public bool Cancelled
        {
            get
            {
                return chkCancelled.Checked;
            }
        }
        public bool Purchased
        {
            get
            {
                return chkPurchased.Checked;
            }
        }
        public bool DirectPurchase
        {
            get
            {
                return chkDirectPurchase.Checked;
            }
        }
        public bool FinishedDirectPurchase
        {
            get
            {
                return chkFinishedDirectPurchase.Checked;
            }
        }

        public bool Adjustment
        {
            get
            {
                return chkAdjustments.Checked;
            }
        }


        /// <summary>
        /// Builds a comma-separated list of the ticked PT01_NUMBER values, each wrapped in single
        /// quotes with embedded quotes doubled, e.g. ticked "A" and "O'B" give 'A','O''B'; returns
        /// an empty string when nothing is ticked.
        /// </summary>
        public string Parts
        {
            get
            {
                string parts = "";
                foreach (DataRowView row in (DataView)dgParts.DataSource)
                {
                    if ((bool)row["USE"] == true)
                    {
                        if (parts != "")
                        {
                            parts += ",";
                        }
                        parts += "'" + row["PT01_NUMBER"].ToString().Replace("'", "''") + "'";
                    }
                }
                return parts;
            }
        }
        
        /// <summary>
        /// Rebuilds PartTypes in the same quoted format as Parts. The "- None -" row has an empty
        /// code, so ticking it adds '' to the list, which LoadParts detects.
        /// </summary>
        private void GetSelectedPartType()
        {
            PartTypes = "";
            foreach (DataRowView row in (DataView)dgPartType.DataSource)
            {
                if ((bool)row["USE"] == true)
                {
                    if (PartTypes == "")
                    {
                        PartTypes = "'" + row["CD46_CODE"].ToString().Replace("'", "''") + "'"; ;
                    }
                    else
                    {
                        PartTypes = PartTypes + ",'" + row["CD46_CODE"].ToString().Replace("'", "''") + "'";
                    }
                }
            }

        }

        
        /// <summary>
        /// The grid shows vendor names, but the list returned holds the quoted VE01_CODE of each
        /// ticked row, in the same format as Parts.
        /// </summary>
        public string Vendors
        {
            get
            {
                string vendors = "";
                foreach (DataRowView row in (DataView)dgVendors.DataSource)
                {
                    if ((bool)row["USE"] == true)
                    {
                        if (vendors != "")
                        {
                            vendors += ",";
                        }

                        vendors += "'" + row["VE01_CODE"].ToString().Replace("'", "''") + "'";
                    }
                }
                return vendors;
            }
        }
        /// <summary>
        /// Falls through to Asset whenever neither the Vendor nor the Reference # button is
        /// checked.
        /// </summary>
        public Report_Orders.GroupBy Groupby
        {
            get
            {
                if(radVendor.Checked)
                {
                    return Report_Orders.GroupBy.Vendor;
                }
                else if(radRefNo.Checked)
                {
                    return Report_Orders.GroupBy.RefNo;
                }
                else
                {
                    return Report_Orders.GroupBy.Asset;
                }
            }
        }
        /// <summary>
        /// False means the Receive/Cancel Date button is the one checked in that group.
        /// </summary>
        public bool FilterByOrderDate
        {
            get
            {
                return radOrderDate.Checked;
            }
        }

        /// <summary>
        /// Enumerating a DataView visits only the rows that pass its current RowFilter, which
        /// radAssetType_CheckedChanged sets. Under "Vehicle" only vehicle rows are seen, under
        /// "All" both types are, and under "Container" this returns an empty list whatever is
        /// ticked. The "Vehicle" literal matches the Type value produced by LoadAssets.
        /// </summary>
        public List<string> Vehicles
        {
            get
            {
                var list = new List<string>();

                if(radVehicle.Checked || radAllAssets.Checked)
                {
                    foreach (DataRowView row in (DataView)dgAssets.DataSource)
                    {
                        if ((bool)row["use"] == true && row["Type"].ToString() == "Vehicle")
                        {
                            list.Add(row["id"].ToString());
                        }
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Mirrors Vehicles: returns ids only under the Container or All button, taken from the
        /// filtered view's ticked rows typed "Container".
        /// </summary>
        public List<string> Containers
        {
            get
            {
                var list = new List<string>();

                if(radContainer.Checked || radAllAssets.Checked)
                {
                    foreach (DataRowView row in (DataView)dgAssets.DataSource)
                    {
                        if ((bool)row["use"] == true && row["Type"].ToString() == "Container")
                        {
                            list.Add(row["id"].ToString());
                        }
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// The box starts checked in the designer, so isValid accepts an empty asset selection
        /// until the user clears it.
        /// </summary>
        public bool IncludeNoAsset
        {
            get { return chkIncludeNoAsset.Checked; }
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// The order matters. Each grid is loaded before its select-all box is set, because setting
        /// Checked fires the handler that writes USE on every row of that grid's view. Ticking all
        /// part types also triggers LoadParts, which fills the parts grid with every row unticked.
        /// The final call applies the asset filter, because the Vehicle button is checked in
        /// InitializeComponent before its CheckedChanged handler is attached.
        /// </summary>
        private void ucOrders_Load(object sender, EventArgs e)
        {
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;
            col_USE.CellFormatHandler += GridColours;
            col_USE.BoolValueChanged += new BoolValueChangedEventHandler(col_USE_BoolValueChanged);
            col_DESC.CellFormatHandler += GridColours;
            col_PartType.CellFormatHandler += GridPartTypeColours;
            col_USEPartType.CellFormatHandler += GridPartTypeColours;
            col_USEPartType.BoolValueChanged += new BoolValueChangedEventHandler(col_USEPartType_BoolValueChanged);
            col_USEVendor.CellFormatHandler += GridVendorColours;
            col_USEVendor.BoolValueChanged += new BoolValueChangedEventHandler(col_USEVendor_BoolValueChanged);
            col_Vendor.CellFormatHandler += GridVendorColours;
            col_assetid.CellFormatHandler += InactiveAsset;
            col_assettype.CellFormatHandler += InactiveAsset;
            col_assetdesc.CellFormatHandler += InactiveAsset;
            dgParts.PercentageSizeColumns(new[] { 20, 80 });
            dgVendors.PercentageSizeColumns(new[] { 20, 80 });
            dgPartType.PercentageSizeColumns(new[] { 20, 80 });
            dgAssets.PercentageSizeColumns(new[] { 10, 30, 20, 40 });
            LoadVendor();
            this.checkAllVendor.Checked = true;
            LoadPartType();
            this.chkAllPartType.Checked = true;

            LoadAssets();
            this.chkAllAssets.Checked = true;

            radAssetType_CheckedChanged(null, null);

        }
        /// <summary>
        /// Loads all vendors, with active ones first. A client-side USE column is added to the
        /// loaded table and set to false on every row, so the casts in Vendors and isValid never
        /// meet a null. Load then ticks every row through checkAllVendor.
        /// </summary>
        private void LoadVendor()
        {
            DataView dmVendor = _m_dbCompany.GetDataView("SELECT VE01_CODE, VE01_NAME, VE01_ACTIVE FROM VE01 ORDER BY  VE01_ACTIVE desc, VE01_NAME", "VENDORS");
            dmVendor.Table.Columns.Add(new DataColumn("USE", typeof(Boolean)));

            foreach (DataRowView row in dmVendor)
            {
                row["USE"] = false;
            }
            dmVendor.AllowNew = false;
            dmVendor.AllowDelete = false;
            dgVendors.DataSource = dmVendor;

            dgVendors.CurrentCell = new DataGridCell(0, 1);
        }
        /// <summary>
        /// Works out which part types to show by flipping the clicked code's membership in the
        /// ticked set. If ClickPT is empty, "".Contains is true and the ticked set is used as is.
        /// Otherwise a code already in the list is cut out, and a code not in it is appended.
        /// Removal replaces the code with a comma and then squeezes the leftovers. With
        /// 'A','B','C', removing 'B' gives 'A',,,'C' and then 'A','C'. Removing 'A' gives ,,'B','C'
        /// and then 'B','C'. Removing the only code 'A' leaves ",", which the check below treats as
        /// empty.
        /// </summary>
        private void LoadParts()
        {
            GetSelectedPartType();
            String pT = "";

            if (PartTypes.Contains(ClickPT))
            {
                pT = PartTypes;

                if (ClickPT != "")
                {
                    pT = pT.Replace(ClickPT, ",").Replace(",,,", ",").Replace(",,", "");
                }
            }
            else
            {
                if (ClickPT != "")
                {
                    if (PartTypes == "")
                    {
                        pT = ClickPT;
                    }
                    else
                    {
                        pT = PartTypes + "," + ClickPT;
                    }
                }
            }

            // An empty or comma-only list hides the parts grid and its select-all box instead of
            // querying with an empty IN clause.
            if (pT != "" && pT.Trim() != ",")
            {
                dgParts.Visible = true;
                chkAll.Visible = true;

                // If the list contains '' (the "- None -" part type), parts whose PT01_TYPE is
                // null or empty are also included. Each part row starts with use = 0, so parts
                // must be ticked by hand or through chkAll.
                string SQL = @" select pt01_number, pt01_number + ' - ' + pt01_desc as [desc], pt01_active, CAST(0 as bit) as [use]
                            from PT01
                            where  PT01_TYPE in (" + pT + ") " + (pT.Contains("''") ? " or PT01_TYPE is null or PT01_TYPE=''" : " ") + @"
                            order by PT01_ACTIVE desc, PT01_NUMBER asc";

                DataView dmPart = _m_dbCompany.GetDataView(SQL, "PARTS");
                dmPart.AllowDelete = false;
                dmPart.AllowNew = false;

                dgParts.DataSource = dmPart;
                dgParts.Refresh();
            }
            else
            {
                dgParts.Visible = false;
                chkAll.Visible = false;
            }
        }
        /// <summary>
        /// The union adds a synthetic "- None -" row with an empty code, always marked active,
        /// alongside the real CD46 part types. Every row starts unticked.
        /// </summary>
        private void LoadPartType()
        {
            string SQL = @" Select '' as CD46_CODE, '- None -' as CD46_DESC, cast(1 as bit) as CD46_active, CAST(0 as bit) as [use]
                            Union
                            select CD46_CODE, CD46_DESC, CD46_active, CAST(0 as bit) as [use]
                            from CD46
                            order by CD46_ACTIVE desc, CD46_DESC asc";

            _dvPT = _m_dbCompany.GetDataView(SQL, "PARTTYPE");

            _dvPT.AllowNew = false;
            _dvPT.AllowDelete = false;
            dgPartType.DataSource = _dvPT;
            dgPartType.CurrentCell = new DataGridCell(0, 1);
        }

        /// <summary>
        /// Merges vehicles and containers into one list, with every asset ticked by default. The
        /// vehicle number is cast to varchar so its id column matches the container unit in the
        /// union. The literal Type values are what the Vehicles and Containers properties compare
        /// against.
        /// </summary>
        private void LoadAssets()
        {
            string SQL = @"
                select cast(1 as bit) as [use],cast(tr01_numb as varchar(20)) as id, 'Vehicle' as [Type], tr01_active as [active], tr01_desc as description
                from tr01
                union all
                select cast(1 as bit) as [use], ci01_unit as id, 'Container' as [Type], CI01_AVBL as [active], cast(ci01_size as varchar(10)) + ' ' + ci01_uom + ' ' + cd16_desc as description
                from ci01
                left outer join cd16 on cd16_code=ci01_type
                order by [active] desc, [type] desc, [id] asc";

            DataView dv = _m_dbCompany.GetDataView(SQL, "assets");
            dv.AllowNew = false;
            dv.AllowDelete = false;
            dgAssets.DataSource = dv;
        }

        /// <summary>
        /// Sets USE on every part row to match the select-all box, then repaints so the checkboxes
        /// update.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgParts.DataSource)
            {
                row["USE"] = chkAll.Checked;
            }
            dgParts.Refresh();
        }
        
        private void checkAllVendor_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in (DataView)dgVendors.DataSource)
            {
                row["USE"] = this.checkAllVendor.Checked;
            }
            dgVendors.Refresh();
        }
        /// <summary>
        /// Clears ClickPT first so LoadParts rebuilds the parts grid from the ticked set alone,
        /// after every part-type row has been set to the box's state.
        /// </summary>
        private void chkAllPartType_CheckedChanged(object sender, EventArgs e)
        {
            this.ClickPT = "";
            foreach (DataRowView row in (DataView)dgPartType.DataSource)
            {
                row["USE"] = this.chkAllPartType.Checked;
            }

            dgPartType.CurrentCell = new DataGridCell(0, 1);
            LoadParts();
        }

        /// <summary>
        /// e.Row indexes the filtered view, so it matches the row on screen. DataRow lookup by name
        /// ignores case, so "ACTIVE" finds the [active] alias. Inactive assets are drawn red.
        /// </summary>
        private void InactiveAsset(object sender, CellFormatEventArgs e)
        {
            if (dgAssets.DataSource != null)
            {
                DataRow row = ((DataView)dgAssets.DataSource)[e.Row].Row;
                if (!Convert.ToBoolean(row["ACTIVE"]))
                {
                    e.ForeBrush = Brushes.Red;
                }
                else
                {
                    e.ForeBrush = Brushes.Black;
                }
            }
        }
        /// <summary>
        /// Draws inactive parts red and gives the grid's current row the same pale yellow as the
        /// table style's selection colour. All other rows get a white background.
        /// </summary>
        private void GridColours(object sender, CellFormatEventArgs e)
        {

            DataRow row = ((DataView)dgParts.DataSource)[e.Row].Row;
            if (Convert.ToBoolean(row["PT01_ACTIVE"]) == true)
            {
                e.ForeBrush = Brushes.Black;
            }
            else
            {
                e.ForeBrush = Brushes.Red;
            }

            if (e.Row == dgParts.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Same colouring as GridColours, applied to the vendor grid using VE01_ACTIVE.
        /// </summary>
        private void GridVendorColours(object sender, CellFormatEventArgs e)
        {

            DataRow row = ((DataView)dgVendors.DataSource)[e.Row].Row;
            if (Convert.ToBoolean(row["VE01_ACTIVE"]) == true)
            {
                e.ForeBrush = Brushes.Black;
            }
            else
            {
                e.ForeBrush = Brushes.Red;
            }

            if (e.Row == dgVendors.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(System.Drawing.Color.White);
            }
        }
        /// <summary>
        /// Same colouring as GridColours, applied to the part-type grid using CD46_ACTIVE.
        /// </summary>
        private void GridPartTypeColours(object sender, CellFormatEventArgs e)
        {

            DataRow row = ((DataView)dgPartType.DataSource)[e.Row].Row;
            if (Convert.ToBoolean(row["CD46_ACTIVE"]) == true)
            {
                e.ForeBrush = Brushes.Black;
            }
            else
            {
                e.ForeBrush = Brushes.Red;
            }

            if (e.Row == dgPartType.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order: dates, order status, vendors, part types, parts, then
        /// assets. At the first failure it shows one message and returns false. The asset check
        /// goes through Vehicles and Containers, so it only counts ticked rows of the type the
        /// radio buttons currently show. Checking Include No Asset satisfies it on its own.
        /// </summary>
        public bool isValid()
        {
            if (dtpStart.Value > dtpEnd.Value)
            {
                TxMessageDialog.Show("Start Date must be before End Date.", "Invalid Dates", MessageBoxButtons.OK);
                return false;
            }
            if (!chkOutstanding.Checked && !chkPartiallyReceived.Checked && !chkReceived.Checked && !chkCancelled.Checked && !chkPurchased.Checked && !chkDirectPurchase.Checked && !chkFinishedDirectPurchase.Checked && !chkAdjustments.Checked)
            {
                TxMessageDialog.Show("At least one order type must be selected.", "No Order Type Selected", MessageBoxButtons.OK);
                return false;
            }
            bool vendorSelected = false;
            foreach (DataRowView row in (DataView)dgVendors.DataSource)
            {
                if ((bool)row["USE"] == true)
                {
                    vendorSelected = true;
                    break;
                }
            }

            if (!vendorSelected)
            {
                TxMessageDialog.Show("At least one vendor must be selected.", "No Vendor Selected", MessageBoxButtons.OK);
                return false;
            }

            bool ptSelected = false;
            foreach (DataRowView row in (DataView)dgPartType.DataSource)
            {
                if ((bool)row["USE"] == true)
                {
                    ptSelected = true;
                    break;
                }
            }

            if (!ptSelected)
            {
                TxMessageDialog.Show("At least one part type must be selected.", "No  Part Type Selected", MessageBoxButtons.OK);
                return false;
            }

            bool partSelected = false;
            foreach (DataRowView row in (DataView)dgParts.DataSource)
            {
                if ((bool)row["USE"] == true)
                {
                    partSelected = true;
                    break;
                }
            }

            if (!partSelected)
            {
                TxMessageDialog.Show("At least one part must be selected.", "No Part Selected", MessageBoxButtons.OK);
                return false;
            }

            if(Vehicles.Count == 0 && Containers.Count == 0 && !IncludeNoAsset)
            {
                TxMessageDialog.Show("At least one asset must be selected.", "No asset selected", MessageBoxButtons.OK);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Records the clicked row's quoted code and rebuilds the parts grid. The row-index guard
        /// keeps a click past the last row from indexing outside _dvPT.
        /// </summary>
        private void col_USEPartType_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            ClickPT = "";
            if (e.Row < _dvPT.Count)
            {
                ClickPT = "'" + _dvPT[e.Row]["CD46_CODE"].ToString().Replace("'", "''") + "'";
            }

            LoadParts();

            if (e.Row < _dvPT.Count)
            {

                // When a row is unticked, the select-all box is cleared with its handler detached.
                // This stops the handler from unticking every row and reloading the parts.
                if (e.BoolValue == false)
                {
                    chkAllPartType.CheckedChanged -= new EventHandler(this.chkAllPartType_CheckedChanged);
                    chkAllPartType.Checked = false;
                    chkAllPartType.CheckedChanged += new EventHandler(this.chkAllPartType_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// Unticking any part clears chkAll. The handler is detached during the change so the other
        /// parts keep their state.
        /// </summary>
        private void col_USE_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            var dv = (DataView)this.dgParts.DataSource;

            if (e.Row < dv.Count)
            {

                if (e.BoolValue == false)
                {
                    chkAll.CheckedChanged -= new EventHandler(this.chkAll_CheckedChanged);
                    chkAll.Checked = false;
                    chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
                }
            }
        }
        /// <summary>
        /// Unticking any vendor clears checkAllVendor. The handler is detached during the change so
        /// the other vendors keep their state.
        /// </summary>
        private void col_USEVendor_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            var dv = (DataView)this.dgVendors.DataSource;

            if (e.Row < dv.Count)
            {
                if (e.BoolValue == false)
                {
                    checkAllVendor.CheckedChanged -= new EventHandler(this.checkAllVendor_CheckedChanged);
                    checkAllVendor.Checked = false;
                    checkAllVendor.CheckedChanged += new EventHandler(this.checkAllVendor_CheckedChanged);
                }
            }
        }


        #endregion

        /// <summary>
        /// Narrows the asset view by type. Every handler that enumerates the view sees only those
        /// rows, including chkAllAssets_CheckedChanged and the Vehicles and Containers properties.
        /// Switching buttons raises this for both the old and new button, which set the same
        /// filter.
        /// </summary>
        private void radAssetType_CheckedChanged(object sender, EventArgs e)
        {
            var dv = (DataView)dgAssets.DataSource;

            if(radVehicle.Checked)
            {
                dv.RowFilter = "type='vehicle'";
            }
            else if(radContainer.Checked)
            {
                dv.RowFilter = "type='container'";
            }
            else
            {
                dv.RowFilter = "";
            }
        }

        /// <summary>
        /// Changes only the rows that pass the current filter. For example, under "Container",
        /// clearing the box unticks containers but leaves the hidden vehicles ticked.
        /// </summary>
        private void chkAllAssets_CheckedChanged(object sender, EventArgs e)
        {
            if (dgAssets.DataSource != null)
            {
                foreach (DataRowView row in (DataView)dgAssets.DataSource)
                {
                    row["use"] = chkAllAssets.Checked;
                }
            }
            dgAssets.Refresh();
        }

        /// <summary>
        /// Disposes the designer's component container, if there is one, before the base control.
        /// The panel constructor sets that container to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds and lays out the controls and attaches the CheckedChanged handlers for the
        /// select-all boxes and asset radio buttons. The grid column format and toggle handlers are
        /// attached later in ucOrders_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAdjustments = new System.Windows.Forms.CheckBox();
            this.chkFinishedDirectPurchase = new System.Windows.Forms.CheckBox();
            this.chkDirectPurchase = new System.Windows.Forms.CheckBox();
            this.chkPurchased = new System.Windows.Forms.CheckBox();
            this.chkCancelled = new System.Windows.Forms.CheckBox();
            this.chkReceived = new System.Windows.Forms.CheckBox();
            this.chkPartiallyReceived = new System.Windows.Forms.CheckBox();
            this.chkOutstanding = new System.Windows.Forms.CheckBox();
            this.dgParts = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.dgVendors = new TxInterface.TxDataGrid();
            this.tableStylesCollection4 = new TxInterface.TableStylesCollection();
            this.col_USEVendor = new TxInterface.BoolColumn();
            this.col_Vendor = new TxInterface.TextBoxColumn();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.checkAllVendor = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radAsset = new System.Windows.Forms.RadioButton();
            this.radRefNo = new System.Windows.Forms.RadioButton();
            this.radVendor = new System.Windows.Forms.RadioButton();
            this.dgPartType = new TxInterface.TxDataGrid();
            this.tableStylesCollection3 = new TxInterface.TableStylesCollection();
            this.col_USEPartType = new TxInterface.BoolColumn();
            this.col_PartType = new TxInterface.TextBoxColumn();
            this.chkAllPartType = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radOrderDate = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkAllAssets = new System.Windows.Forms.CheckBox();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_useAsset = new TxInterface.BoolColumn();
            this.col_assetid = new TxInterface.TextBoxColumn();
            this.col_assettype = new TxInterface.TextBoxColumn();
            this.col_assetdesc = new TxInterface.TextBoxColumn();
            this.radContainer = new System.Windows.Forms.RadioButton();
            this.radVehicle = new System.Windows.Forms.RadioButton();
            this.radAllAssets = new System.Windows.Forms.RadioButton();
            this.chkIncludeNoAsset = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVendors)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPartType)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-19, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-18, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "";
            this.dtpStart.Location = new System.Drawing.Point(88, 33);
            this.dtpStart.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 21);
            this.dtpStart.TabIndex = 0;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(88, 60);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(200, 21);
            this.dtpEnd.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-18, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAdjustments);
            this.groupBox1.Controls.Add(this.chkFinishedDirectPurchase);
            this.groupBox1.Controls.Add(this.chkDirectPurchase);
            this.groupBox1.Controls.Add(this.chkPurchased);
            this.groupBox1.Controls.Add(this.chkCancelled);
            this.groupBox1.Controls.Add(this.chkReceived);
            this.groupBox1.Controls.Add(this.chkPartiallyReceived);
            this.groupBox1.Controls.Add(this.chkOutstanding);
            this.groupBox1.Location = new System.Drawing.Point(88, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 104);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // chkAdjustments
            // 
            this.chkAdjustments.AutoSize = true;
            this.chkAdjustments.Location = new System.Drawing.Point(164, 81);
            this.chkAdjustments.Name = "chkAdjustments";
            this.chkAdjustments.Size = new System.Drawing.Size(86, 17);
            this.chkAdjustments.TabIndex = 7;
            this.chkAdjustments.Text = "Adjustments";
            this.chkAdjustments.UseVisualStyleBackColor = true;
            // 
            // chkFinishedDirectPurchase
            // 
            this.chkFinishedDirectPurchase.AutoSize = true;
            this.chkFinishedDirectPurchase.Location = new System.Drawing.Point(7, 81);
            this.chkFinishedDirectPurchase.Name = "chkFinishedDirectPurchase";
            this.chkFinishedDirectPurchase.Size = new System.Drawing.Size(143, 17);
            this.chkFinishedDirectPurchase.TabIndex = 6;
            this.chkFinishedDirectPurchase.Text = "Finished Direct Purchase";
            this.chkFinishedDirectPurchase.UseVisualStyleBackColor = true;
            // 
            // chkDirectPurchase
            // 
            this.chkDirectPurchase.AutoSize = true;
            this.chkDirectPurchase.Location = new System.Drawing.Point(7, 35);
            this.chkDirectPurchase.Name = "chkDirectPurchase";
            this.chkDirectPurchase.Size = new System.Drawing.Size(101, 17);
            this.chkDirectPurchase.TabIndex = 5;
            this.chkDirectPurchase.Text = "Direct Purchase";
            this.chkDirectPurchase.UseVisualStyleBackColor = true;
            // 
            // chkPurchased
            // 
            this.chkPurchased.AutoSize = true;
            this.chkPurchased.Location = new System.Drawing.Point(164, 11);
            this.chkPurchased.Name = "chkPurchased";
            this.chkPurchased.Size = new System.Drawing.Size(76, 17);
            this.chkPurchased.TabIndex = 4;
            this.chkPurchased.Text = "Purchased";
            this.chkPurchased.UseVisualStyleBackColor = true;
            // 
            // chkCancelled
            // 
            this.chkCancelled.AutoSize = true;
            this.chkCancelled.Location = new System.Drawing.Point(164, 58);
            this.chkCancelled.Name = "chkCancelled";
            this.chkCancelled.Size = new System.Drawing.Size(72, 17);
            this.chkCancelled.TabIndex = 3;
            this.chkCancelled.Text = "Cancelled";
            this.chkCancelled.UseVisualStyleBackColor = true;
            // 
            // chkReceived
            // 
            this.chkReceived.AutoSize = true;
            this.chkReceived.Location = new System.Drawing.Point(164, 35);
            this.chkReceived.Name = "chkReceived";
            this.chkReceived.Size = new System.Drawing.Size(70, 17);
            this.chkReceived.TabIndex = 2;
            this.chkReceived.Text = "Received";
            this.chkReceived.UseVisualStyleBackColor = true;
            // 
            // chkPartiallyReceived
            // 
            this.chkPartiallyReceived.AutoSize = true;
            this.chkPartiallyReceived.Location = new System.Drawing.Point(7, 58);
            this.chkPartiallyReceived.Name = "chkPartiallyReceived";
            this.chkPartiallyReceived.Size = new System.Drawing.Size(111, 17);
            this.chkPartiallyReceived.TabIndex = 1;
            this.chkPartiallyReceived.Text = "Partially Received";
            this.chkPartiallyReceived.UseVisualStyleBackColor = true;
            // 
            // chkOutstanding
            // 
            this.chkOutstanding.AutoSize = true;
            this.chkOutstanding.Location = new System.Drawing.Point(7, 12);
            this.chkOutstanding.Name = "chkOutstanding";
            this.chkOutstanding.Size = new System.Drawing.Size(85, 17);
            this.chkOutstanding.TabIndex = 0;
            this.chkOutstanding.Text = "Outstanding";
            this.chkOutstanding.UseVisualStyleBackColor = true;
            // 
            // dgParts
            // 
            this.dgParts.AllowColumnMoving = false;
            this.dgParts.AllowColumnResizing = false;
            this.dgParts.AllowMouseWheelScroll = true;
            this.dgParts.AllowRowDelete = false;
            this.dgParts.AllowRowMoving = false;
            this.dgParts.AllowRowResizing = false;
            this.dgParts.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgParts.CannotMoveRowsBefore = -1;
            this.dgParts.CaptionVisible = false;
            this.dgParts.CatchCmdKeys = false;
            this.dgParts.DataMember = "";
            this.dgParts.FlatMode = true;
            this.dgParts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgParts.HScrollPosition = 0;
            this.dgParts.IgnoreMiddleClick = false;
            this.dgParts.IntelligentContextMenu = null;
            this.dgParts.KeyboardComboBox = false;
            this.dgParts.Location = new System.Drawing.Point(426, 458);
            this.dgParts.Name = "dgParts";
            this.dgParts.OnlyDoubleClickOnCell = true;
            this.dgParts.OnlySelectEntireRow = false;
            this.dgParts.OnlySelectOneRow = false;
            this.dgParts.OnlySingleClickOnCell = false;
            this.dgParts.RequireMouseDownBeforeMouseUp = false;
            this.dgParts.RightMouseSelects = false;
            this.dgParts.SelectEntireRowOnCellClick = false;
            this.dgParts.Size = new System.Drawing.Size(321, 177);
            this.dgParts.TabIndex = 7;
            this.dgParts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgParts.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgParts;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "PARTS";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE
            // 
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
            this.col_DESC.HeaderText = "Part";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // dgVendors
            // 
            this.dgVendors.AllowColumnMoving = false;
            this.dgVendors.AllowColumnResizing = false;
            this.dgVendors.AllowMouseWheelScroll = true;
            this.dgVendors.AllowRowDelete = false;
            this.dgVendors.AllowRowMoving = false;
            this.dgVendors.AllowRowResizing = false;
            this.dgVendors.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgVendors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgVendors.CannotMoveRowsBefore = -1;
            this.dgVendors.CaptionVisible = false;
            this.dgVendors.CatchCmdKeys = false;
            this.dgVendors.DataMember = "";
            this.dgVendors.FlatMode = true;
            this.dgVendors.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgVendors.HScrollPosition = 0;
            this.dgVendors.IgnoreMiddleClick = false;
            this.dgVendors.IntelligentContextMenu = null;
            this.dgVendors.KeyboardComboBox = false;
            this.dgVendors.Location = new System.Drawing.Point(88, 264);
            this.dgVendors.Name = "dgVendors";
            this.dgVendors.OnlyDoubleClickOnCell = true;
            this.dgVendors.OnlySelectEntireRow = false;
            this.dgVendors.OnlySelectOneRow = true;
            this.dgVendors.OnlySingleClickOnCell = false;
            this.dgVendors.RequireMouseDownBeforeMouseUp = false;
            this.dgVendors.RightMouseSelects = false;
            this.dgVendors.RowHeadersVisible = false;
            this.dgVendors.SelectEntireRowOnCellClick = true;
            this.dgVendors.Size = new System.Drawing.Size(321, 177);
            this.dgVendors.TabIndex = 3;
            this.dgVendors.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection4});
            this.dgVendors.VScrollPosition = 0;
            // 
            // tableStylesCollection4
            // 
            this.tableStylesCollection4.DataGrid = this.dgVendors;
            this.tableStylesCollection4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEVendor,
            this.col_Vendor});
            this.tableStylesCollection4.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection4.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection4.MappingName = "vendors";
            this.tableStylesCollection4.ReadOnly = true;
            this.tableStylesCollection4.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USEVendor
            // 
            this.col_USEVendor.AllowNull = false;
            this.col_USEVendor.CellFormatHandler = null;
            this.col_USEVendor.ColumnNumber = 0;
            this.col_USEVendor.MappingName = "use";
            this.col_USEVendor.PaintRed = false;
            this.col_USEVendor.SingleClickCheckBoxChange = true;
            this.col_USEVendor.Width = 75;
            // 
            // col_Vendor
            // 
            this.col_Vendor.CellFormatHandler = null;
            this.col_Vendor.ColumnNumber = 0;
            this.col_Vendor.Format = "";
            this.col_Vendor.FormatInfo = null;
            this.col_Vendor.HeaderText = "Vendor";
            this.col_Vendor.IsPhoneNumber = false;
            this.col_Vendor.MakeCellsUnEditable = false;
            this.col_Vendor.MappingName = "ve01_name";
            this.col_Vendor.MaxLength = 32767;
            this.col_Vendor.NullText = "";
            this.col_Vendor.Width = 75;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkAll.Location = new System.Drawing.Point(447, 461);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 8;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // checkAllVendor
            // 
            this.checkAllVendor.AutoSize = true;
            this.checkAllVendor.BackColor = System.Drawing.Color.SeaGreen;
            this.checkAllVendor.Location = new System.Drawing.Point(109, 267);
            this.checkAllVendor.Name = "checkAllVendor";
            this.checkAllVendor.Size = new System.Drawing.Size(15, 14);
            this.checkAllVendor.TabIndex = 4;
            this.checkAllVendor.UseVisualStyleBackColor = false;
            this.checkAllVendor.CheckedChanged += new System.EventHandler(this.checkAllVendor_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radAsset);
            this.groupBox3.Controls.Add(this.radRefNo);
            this.groupBox3.Controls.Add(this.radVendor);
            this.groupBox3.Location = new System.Drawing.Point(426, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 48);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Group By";
            // 
            // radAsset
            // 
            this.radAsset.AutoSize = true;
            this.radAsset.Location = new System.Drawing.Point(170, 18);
            this.radAsset.Name = "radAsset";
            this.radAsset.Size = new System.Drawing.Size(52, 17);
            this.radAsset.TabIndex = 2;
            this.radAsset.Text = "Asset";
            this.radAsset.UseVisualStyleBackColor = true;
            // 
            // radRefNo
            // 
            this.radRefNo.AutoSize = true;
            this.radRefNo.Checked = true;
            this.radRefNo.Location = new System.Drawing.Point(7, 18);
            this.radRefNo.Name = "radRefNo";
            this.radRefNo.Size = new System.Drawing.Size(86, 17);
            this.radRefNo.TabIndex = 0;
            this.radRefNo.TabStop = true;
            this.radRefNo.Text = "Reference #";
            this.radRefNo.UseVisualStyleBackColor = true;
            // 
            // radVendor
            // 
            this.radVendor.AutoSize = true;
            this.radVendor.Location = new System.Drawing.Point(99, 18);
            this.radVendor.Name = "radVendor";
            this.radVendor.Size = new System.Drawing.Size(59, 17);
            this.radVendor.TabIndex = 1;
            this.radVendor.Text = "Vendor";
            this.radVendor.UseVisualStyleBackColor = true;
            // 
            // dgPartType
            // 
            this.dgPartType.AllowColumnMoving = false;
            this.dgPartType.AllowColumnResizing = false;
            this.dgPartType.AllowMouseWheelScroll = true;
            this.dgPartType.AllowRowDelete = false;
            this.dgPartType.AllowRowMoving = false;
            this.dgPartType.AllowRowResizing = false;
            this.dgPartType.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgPartType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPartType.CannotMoveRowsBefore = -1;
            this.dgPartType.CaptionVisible = false;
            this.dgPartType.CatchCmdKeys = false;
            this.dgPartType.DataMember = "";
            this.dgPartType.FlatMode = true;
            this.dgPartType.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPartType.HScrollPosition = 0;
            this.dgPartType.IgnoreMiddleClick = false;
            this.dgPartType.IntelligentContextMenu = null;
            this.dgPartType.KeyboardComboBox = false;
            this.dgPartType.Location = new System.Drawing.Point(88, 458);
            this.dgPartType.Name = "dgPartType";
            this.dgPartType.OnlyDoubleClickOnCell = true;
            this.dgPartType.OnlySelectEntireRow = false;
            this.dgPartType.OnlySelectOneRow = true;
            this.dgPartType.OnlySingleClickOnCell = false;
            this.dgPartType.RequireMouseDownBeforeMouseUp = false;
            this.dgPartType.RightMouseSelects = false;
            this.dgPartType.RowHeadersVisible = false;
            this.dgPartType.SelectEntireRowOnCellClick = true;
            this.dgPartType.Size = new System.Drawing.Size(321, 177);
            this.dgPartType.TabIndex = 5;
            this.dgPartType.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection3});
            this.dgPartType.VScrollPosition = 0;
            // 
            // tableStylesCollection3
            // 
            this.tableStylesCollection3.DataGrid = this.dgPartType;
            this.tableStylesCollection3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEPartType,
            this.col_PartType});
            this.tableStylesCollection3.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection3.MappingName = "PARTTYPE";
            this.tableStylesCollection3.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USEPartType
            // 
            this.col_USEPartType.AllowNull = false;
            this.col_USEPartType.CellFormatHandler = null;
            this.col_USEPartType.ColumnNumber = 0;
            this.col_USEPartType.MappingName = "use";
            this.col_USEPartType.PaintRed = false;
            this.col_USEPartType.SingleClickCheckBoxChange = true;
            this.col_USEPartType.Width = 75;
            // 
            // col_PartType
            // 
            this.col_PartType.CellFormatHandler = null;
            this.col_PartType.ColumnNumber = 0;
            this.col_PartType.Format = "";
            this.col_PartType.FormatInfo = null;
            this.col_PartType.HeaderText = "Part Type";
            this.col_PartType.IsPhoneNumber = false;
            this.col_PartType.MakeCellsUnEditable = true;
            this.col_PartType.MappingName = "CD46_DESC";
            this.col_PartType.MaxLength = 32767;
            this.col_PartType.NullText = "";
            this.col_PartType.Width = 75;
            // 
            // chkAllPartType
            // 
            this.chkAllPartType.AutoSize = true;
            this.chkAllPartType.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.chkAllPartType.Location = new System.Drawing.Point(109, 461);
            this.chkAllPartType.Name = "chkAllPartType";
            this.chkAllPartType.Size = new System.Drawing.Size(15, 14);
            this.chkAllPartType.TabIndex = 6;
            this.chkAllPartType.UseVisualStyleBackColor = false;
            this.chkAllPartType.CheckedChanged += new System.EventHandler(this.chkAllPartType_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radOrderDate);
            this.groupBox2.Location = new System.Drawing.Point(88, 97);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 45);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter Orders By";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(115, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(125, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "Receive/Cancel Date";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radOrderDate
            // 
            this.radOrderDate.AutoSize = true;
            this.radOrderDate.Checked = true;
            this.radOrderDate.Location = new System.Drawing.Point(21, 20);
            this.radOrderDate.Name = "radOrderDate";
            this.radOrderDate.Size = new System.Drawing.Size(79, 17);
            this.radOrderDate.TabIndex = 0;
            this.radOrderDate.TabStop = true;
            this.radOrderDate.Text = "Order Date";
            this.radOrderDate.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkIncludeNoAsset);
            this.groupBox4.Controls.Add(this.chkAllAssets);
            this.groupBox4.Controls.Add(this.dgAssets);
            this.groupBox4.Controls.Add(this.radContainer);
            this.groupBox4.Controls.Add(this.radVehicle);
            this.groupBox4.Controls.Add(this.radAllAssets);
            this.groupBox4.Location = new System.Drawing.Point(426, 97);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(336, 344);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Asset Selection";
            // 
            // chkAllAssets
            // 
            this.chkAllAssets.AutoSize = true;
            this.chkAllAssets.BackColor = System.Drawing.Color.SeaGreen;
            this.chkAllAssets.Location = new System.Drawing.Point(13, 77);
            this.chkAllAssets.Name = "chkAllAssets";
            this.chkAllAssets.Size = new System.Drawing.Size(15, 14);
            this.chkAllAssets.TabIndex = 5;
            this.chkAllAssets.UseVisualStyleBackColor = false;
            this.chkAllAssets.CheckedChanged += new System.EventHandler(this.chkAllAssets_CheckedChanged);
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
            this.dgAssets.Location = new System.Drawing.Point(7, 73);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = true;
            this.dgAssets.Size = new System.Drawing.Size(326, 264);
            this.dgAssets.TabIndex = 3;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgAssets;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_useAsset,
            this.col_assetid,
            this.col_assettype,
            this.col_assetdesc});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "assets";
            this.tableStylesCollection2.ReadOnly = true;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_useAsset
            // 
            this.col_useAsset.CellFormatHandler = null;
            this.col_useAsset.ColumnNumber = 0;
            this.col_useAsset.MappingName = "use";
            this.col_useAsset.PaintRed = false;
            this.col_useAsset.SingleClickCheckBoxChange = true;
            this.col_useAsset.Width = 75;
            // 
            // col_assetid
            // 
            this.col_assetid.CellFormatHandler = null;
            this.col_assetid.ColumnNumber = 0;
            this.col_assetid.Format = "";
            this.col_assetid.FormatInfo = null;
            this.col_assetid.HeaderText = "Number/Unit";
            this.col_assetid.IsPhoneNumber = false;
            this.col_assetid.MakeCellsUnEditable = false;
            this.col_assetid.MappingName = "ID";
            this.col_assetid.MaxLength = 32767;
            this.col_assetid.NullText = "";
            this.col_assetid.Width = 75;
            // 
            // col_assettype
            // 
            this.col_assettype.CellFormatHandler = null;
            this.col_assettype.ColumnNumber = 0;
            this.col_assettype.Format = "";
            this.col_assettype.FormatInfo = null;
            this.col_assettype.HeaderText = "Type";
            this.col_assettype.IsPhoneNumber = false;
            this.col_assettype.MakeCellsUnEditable = false;
            this.col_assettype.MappingName = "type";
            this.col_assettype.MaxLength = 32767;
            this.col_assettype.NullText = "";
            this.col_assettype.Width = 75;
            // 
            // col_assetdesc
            // 
            this.col_assetdesc.CellFormatHandler = null;
            this.col_assetdesc.ColumnNumber = 0;
            this.col_assetdesc.Format = "";
            this.col_assetdesc.FormatInfo = null;
            this.col_assetdesc.HeaderText = "Description";
            this.col_assetdesc.IsPhoneNumber = false;
            this.col_assetdesc.MakeCellsUnEditable = false;
            this.col_assetdesc.MappingName = "description";
            this.col_assetdesc.MaxLength = 32767;
            this.col_assetdesc.NullText = "";
            this.col_assetdesc.Width = 75;
            // 
            // radContainer
            // 
            this.radContainer.AutoSize = true;
            this.radContainer.Location = new System.Drawing.Point(82, 20);
            this.radContainer.Name = "radContainer";
            this.radContainer.Size = new System.Drawing.Size(72, 17);
            this.radContainer.TabIndex = 2;
            this.radContainer.Text = "Container";
            this.radContainer.UseVisualStyleBackColor = true;
            this.radContainer.CheckedChanged += new System.EventHandler(this.radAssetType_CheckedChanged);
            // 
            // radVehicle
            // 
            this.radVehicle.AutoSize = true;
            this.radVehicle.Checked = true;
            this.radVehicle.Location = new System.Drawing.Point(7, 20);
            this.radVehicle.Name = "radVehicle";
            this.radVehicle.Size = new System.Drawing.Size(58, 17);
            this.radVehicle.TabIndex = 1;
            this.radVehicle.TabStop = true;
            this.radVehicle.Text = "Vehicle";
            this.radVehicle.UseVisualStyleBackColor = true;
            this.radVehicle.CheckedChanged += new System.EventHandler(this.radAssetType_CheckedChanged);
            // 
            // radAllAssets
            // 
            this.radAllAssets.AutoSize = true;
            this.radAllAssets.Location = new System.Drawing.Point(170, 20);
            this.radAllAssets.Name = "radAllAssets";
            this.radAllAssets.Size = new System.Drawing.Size(36, 17);
            this.radAllAssets.TabIndex = 0;
            this.radAllAssets.Text = "All";
            this.radAllAssets.UseVisualStyleBackColor = true;
            this.radAllAssets.CheckedChanged += new System.EventHandler(this.radAssetType_CheckedChanged);
            // 
            // chkIncludeNoAsset
            // 
            this.chkIncludeNoAsset.AutoSize = true;
            this.chkIncludeNoAsset.Checked = true;
            this.chkIncludeNoAsset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeNoAsset.Location = new System.Drawing.Point(7, 50);
            this.chkIncludeNoAsset.Name = "chkIncludeNoAsset";
            this.chkIncludeNoAsset.Size = new System.Drawing.Size(298, 17);
            this.chkIncludeNoAsset.TabIndex = 6;
            this.chkIncludeNoAsset.Text = "Include transactions that aren't associated with an asset";
            this.chkIncludeNoAsset.UseVisualStyleBackColor = true;
            // 
            // ucOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkAllPartType);
            this.Controls.Add(this.dgPartType);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.checkAllVendor);
            this.Controls.Add(this.dgVendors);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgParts);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ucOrders";
            this.Size = new System.Drawing.Size(776, 881);
            this.Load += new System.EventHandler(this.ucOrders_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVendors)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPartType)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
