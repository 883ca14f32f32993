/*
 * Lets the user tick assets (vehicles or containers) and repair kits in two checkbox grids, then
 * hands the ticked codes back as lists ready for use as SQL literals. On Load it hooks the row
 * colouring, queries both tables through _m_dbCompany into DataViews and filters each view to the
 * asset type chosen by the radio buttons. Changing that choice re-filters both views, clears the
 * asset ticks and resets the select-all box. IsValid reports, with a message box, when either grid
 * has nothing ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using System.Drawing;
using TxInterface;
using System.Data;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.RepairKit
{
    public partial class ucRepairKit : ucBase
    {
        #region Constructors
        public ucRepairKit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the given panel: Parent is set first so Parent.Width and Parent.Height are
        /// available for SetBounds. Clearing components makes Dispose skip the designer container.
        /// </summary>
        public ucRepairKit(Panel parent)
        {
            InitializeComponent();
            components = null;
            this.Parent = parent;
            this.SetBounds(0, 0, Parent.Width, Parent.Height);
        }
        #endregion


        #region Properties
        /// <summary>
        /// Returns an empty list until Load has bound a DataView. Walking the DataView yields only
        /// rows that pass its RowFilter, so ticks left on rows of the other asset type are never
        /// returned.
        /// </summary>
        public List<string> Assets
        {
            get
            {
                if (dgAssets.DataSource != null)
                {
                    List<string> useKit = new List<string>();
                    foreach (DataRowView row in (DataView) dgAssets.DataSource)
                    {
                        // Container codes are quoted with inner quotes doubled, e.g. O'B becomes
                        // 'O''B'. Vehicle codes come from a number cast in the query and are added
                        // bare.
                        if (Convert.ToBoolean(row["USE"]))
                        {
                            //container codes are text, so wrap them inside quotes
                            if (radContainer.Checked)
                                useKit.Add("'" + row["CODE"].ToString().Replace("'", "''") + "'");
                            else
                                useKit.Add( row["CODE"].ToString());
                        }
                    }
                    return useKit;
                }
                else
                    return new List<string>();
            }
        }

        /// <summary>
        /// Works like Assets, but every kit code is quoted. Kit ticks are not cleared when the
        /// asset type changes, yet hidden kits are skipped because only filtered rows are walked.
        /// </summary>
        public List<string> Kits
        {
            get
            {
                if (dgKits.DataSource != null)
                {
                    List<string> usekit = new List<string>();
                    foreach (DataRowView row in (DataView) dgKits.DataSource)
                    {
                        if (Convert.ToBoolean(row["USE"]))
                        {
                            // Kit codes are always text, so always wrap inside quotes
                            usekit.Add("'"  + row["CODE"].ToString().Replace("'", "''") + "'");
                        }
                    }
                    return usekit;
                }
                else
                    return new List<string>();
            }
        }

        public bool IsVehicle
        {
            get {
            return radVehicle.Checked;}
        }
        #endregion


        # region Events

        void ucRepairKit_Load(object sender, EventArgs e)
        {
            InitializeGridColumns();
            LoadAssets();
            LoadKits();
        }

        void AssetGridColours(object sender, CellFormatEventArgs e)
        {
            // e.Row indexes the filtered, sorted DataView, not the underlying table, so it matches
            // the row the grid is painting.
            DataRowView rv = ((DataView)dgAssets.DataSource)[e.Row];
            DataRow dr = rv.Row;
            
            // Color the assets which are inactive red
            if (Convert.ToBoolean(dr["ACTIVE"]))
                e.ForeBrush = Brushes.Black;
            else
                e.ForeBrush = Brushes.Red;

            // The current row gets the same colour as the table style's SelectionBackColor; all
            // other rows are white.
            if (e.Row == dgAssets.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        void RepairKitGridColours(object sender, CellFormatEventArgs e)
        {
            DataRowView rv = ((DataView)dgKits.DataSource)[e.Row];
            DataRow dr = rv.Row;

            // Color the repair kits which are inactive red
            if (Convert.ToBoolean(dr["ACTIVE"]))
                e.ForeBrush = Brushes.Black;
            else
                e.ForeBrush = Brushes.Red;

            if (e.Row == dgKits.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        /// <summary>
        /// Fires on both radio buttons, since checking Container unchecks Vehicle.
        /// Convert.ToInt32(true) is 1, so the filters read isTruck=1 for vehicles and isTruck=0 for
        /// containers.
        /// </summary>
        private void radVehicle_CheckedChanged(object sender, EventArgs e)
        {
            ((DataView)dgAssets.DataSource).RowFilter = "isTruck=" + Convert.ToInt32(radVehicle.Checked).ToString();
            ((DataView)dgKits.DataSource).RowFilter = "KT01_ISTRUK=" + Convert.ToInt32(radVehicle.Checked).ToString();
            // Runs after the new filter, so it clears ticks on the rows that have just become
            // visible.
            ChangeUseField(false, dgAssets);
            col_DESC.HeaderText = radVehicle.Checked ? "Vehicle" : "Container";
            dgAssets.CurrentCell = new DataGridCell(0,0);
            dgAssets.PerformLayout();
            dgAssets.Refresh();
            // If the box was ticked, this raises chkAllAssets_CheckedChanged, which clears the
            // ticks once more.
            chkAllAssets.Checked = false;
        }

        private void chkAllAssets_CheckedChanged(object sender, EventArgs e)
        {
            ChangeUseField(chkAllAssets.Checked, dgAssets);
        }

        private void chkAllKits_CheckedChanged(object sender, EventArgs e)
        {
            ChangeUseField(chkAllKits.Checked, dgKits);
        }

        #endregion

        # region Private Helper Functions

        /// <summary>
        /// Both columns of a grid share one handler, so the text and checkbox cells of a row get
        /// the same colours. The handlers are added with += each time this runs.
        /// </summary>
        private void InitializeGridColumns()
        {
            col_USE.CellFormatHandler += AssetGridColours;
            col_DESC.CellFormatHandler += AssetGridColours;
            
            col_USEKIT.CellFormatHandler += RepairKitGridColours;
            col_DESCKIT.CellFormatHandler += RepairKitGridColours;
        }

        /// <summary>
        /// Vehicles from tr01 get isTruck 1 and containers from ci01 get isTruck 0. ACTIVE is 1
        /// unless the asset's code matches a CD15 code with REPAIR=0 and the matching TUCK flag.
        /// USE starts at 0, giving every row an unticked checkbox.
        /// </summary>
        private void LoadAssets()
        {
             // Active assets first; we need the code and an active flag
            string sql = @" select CAST(tr01_numb as varchar(20)) as code, CAST(1 as bit) as isTruck, CAST(0 as bit) as [USE],
	                            CAST(tr01_numb as varchar(20)) + ' - ' + TR01_DESC AS [DESC], 
	                            case when CD15_CODE is null then 1 else 0 end AS ACTIVE
                            from tr01
                            left outer join (select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=1)cd15 on cd15.cd15_code=tr01.tr01_reacode 
                            where tr01_mi = 1
                            union
                            select CI01_UNIT as code, CAST(0 as bit) as isTruck, CAST(0 as bit) as [USE],
	                            CI01_UNIT + ' - ' + CAST(ci01_size as varchar(20)) + ' ' + CI01_UOM + ' ' + CD16_DESC as [DESC],
	                            case when CD15_CODE is null then 1 else 0 end as ACTIVE
                            from ci01
                            left outer join (select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=0)cd15 on cd15.cd15_code=ci01.CI01_CODE 
                            inner join cd16 on CD16_CODE=CI01_TYPE
                            where CI01_MI = 1
                            order by active desc, code asc";
            

            // The name "ASSETS" matches the MappingName of the grid's table style, so the
            // designer's USE and DESC columns apply.
            DataView dr = _m_dbCompany.GetDataView(sql, "ASSETS");
            dr.AllowNew = false;
            // Filters before binding, so the grid first shows the asset type matching the radio
            // buttons.
            dr.RowFilter = "isTruck=" + Convert.ToInt32(radVehicle.Checked).ToString();
            dgAssets.DataSource = dr;
            dgAssets.PercentageSizeColumns(new int[] { 20, 80 });
        }

        /// <summary>
        /// The lowercase desc and active aliases still match the DESC column mapping and
        /// row["ACTIVE"], because DataTable column lookups ignore case.
        /// </summary>
        private void LoadKits()
        {
            // Active kits first; we need the code and an active flag
            string sql = @" select kt01_code as code, CAST(0 as bit) as [USE], kt01_code + ' - ' + kt01_desc as [desc], kt01_active as active,KT01_ISTRUK 
                            from KT01
                            order by kt01_active desc, KT01_CODE asc";

            DataView dr = _m_dbCompany.GetDataView(sql, "KT01");
            dr.AllowNew = false;
            dr.RowFilter = "KT01_ISTRUK=" + Convert.ToInt32(radVehicle.Checked).ToString();
            dgKits.DataSource = dr;
            dgKits.PercentageSizeColumns(new int[] { 20, 80 });
        }

        /// <summary>
        /// Sets USE only on rows that pass the view's RowFilter. Refresh repaints the checkboxes,
        /// since direct DataRowView writes are not otherwise shown.
        /// </summary>
        private void ChangeUseField(bool value, TxDataGrid grid)
        {
            foreach (DataRowView row in (DataView)grid.DataSource)
                row["USE"] = value;
            grid.Refresh();
        }
        #endregion

        /// <summary>
        /// There must be at least one Asset and one Repair Kit selected
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Each loop stops at the first ticked row, so numChecked is only ever 0 or 1. Assets
            // are checked first, so with both grids empty only the asset message appears.
            int numChecked = 0;
            foreach (DataRowView row in (DataView)dgAssets.DataSource)
            {
                if (Convert.ToBoolean(row["USE"]))
                {
                    numChecked++;
                    break;
                }
            }

            if (numChecked == 0)
            {
                TxMessageDialog.Show("At least one Asset must be selected.", "No Asset Selected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            numChecked = 0;
            foreach (DataRowView row in (DataView)dgKits.DataSource)
            {
                if (Convert.ToBoolean(row["USE"]))
                {
                    numChecked++;
                    break;
                }
            }


            if (numChecked == 0)
            {
                TxMessageDialog.Show("At least one Repair Kit must be selected.", "No Repair Kit Selected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }
    }
}
