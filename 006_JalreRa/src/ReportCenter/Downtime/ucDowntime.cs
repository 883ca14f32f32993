/*
 * Builds the filter panel for a downtime report: a date range, summary or detail, a reason grid
 * and a group-by grid. On load, SetupGrid fills one DataSet with four lookup tables (CD22, RM04,
 * RM01, TR01). Each table gets an include bit that starts at 1 and an active flag. The Truck,
 * Driver and Route radio buttons swap which of three of those tables the group grid shows, and
 * each swap marks every row included again. Callers then read Valid, Codes, Reasons, AllCodes and
 * Group, which all read the grids' bound views, so the control must have loaded first.
 */
using System;

using System.Data.SqlClient;
using System.Drawing;

using System.Windows.Forms;
using TxInterface;
using TxObjects;
using TxReport.ReportDowntime;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.Downtime
{
    public partial class ucDowntime : JalreRa.ReportCenter.Common.ucBase
    {
        /// <summary>
        /// Holds all four lookup tables under names that match the Designer's table-style mapping
        /// names, so binding a table's DefaultView picks that table's column layout.
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public ucDowntime(System.Windows.Forms.Panel parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // InitializeComponent never creates a container, so Dispose has nothing of its own to
            // dispose beyond the base class.
            components = null;

            // The control fills its host panel; a null parent throws on parent.Size.
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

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


        /// <summary>
        /// On Load fill the grids and show the trucks.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucDowntime_Load(object sender, System.EventArgs e)
        {
            // Must run first, because the truck handler reads ds.Tables["TR01"].
            SetupGrid();

            // radVehicle is checked before its handler is attached in InitializeComponent, so no
            // CheckedChanged event fired; calling the handler directly binds the truck table to
            // the group grid.
            radVehicle_CheckedChanged(null, null);
        }

        private void SetupGrid()
        {

            // Every reason starts included, with active rows listed first; the active column
            // drives the red colouring.
            string sql = "select cast(1 as bit) as include, cd22_code as code, cd22_desc as disp, cd22_active as active from cd22 order by cd22_active desc, cd22_code";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "CD22", sql);
            ds.Tables["CD22"].DefaultView.AllowNew = false;
            ds.Tables["CD22"].DefaultView.AllowDelete = false;
            // Only the reason grid is bound here; the group grid is bound by the radio handlers.
            dgReasons.DataSource = ds.Tables["CD22"].DefaultView;
            dgReasons.PercentageSizeColumns(new int[] { 10, 90 });

            // The CASE blanks the display when both names are empty, so a row whose last and first
            // names are both '' shows '' rather than a bare ', '.
            string sql2 = "SELECT cast(1 as bit) as include, rm04_numb as code, CASE rm04_lnam + ', ' + rm04_fnam WHEN ', ' then '' else rm04_lnam + ', ' + rm04_fnam END as disp, rm04_active as active from rm04 order by rm04_active desc, rm04_lnam,rm04_fnam";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "RM04", sql2);
            ds.Tables["RM04"].DefaultView.AllowNew = false;
            ds.Tables["RM04"].DefaultView.AllowDelete = false;

            string sql4 = "SELECT cast(1 as bit) as include, rm01_numb as code, cast(rm01_numb as varchar) + ' - ' + rm01_desc as disp, rm01_active as active from rm01 order by rm01_active desc, rm01_numb";
            _m_dbCompany.GetTableIntoDataSet(ref ds, "RM01", sql4);
            ds.Tables["RM01"].DefaultView.AllowNew = false;
            ds.Tables["RM01"].DefaultView.AllowDelete = false;

            string sql3 = string.Empty;
            // The truck active flag comes from tr01_active for one software type, and from
            // dbo.fn_AssetRepairable for every other.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
                sql3 = "SELECT CAST(1 as bit) as include, tr01_numb as code, cast(tr01_numb as varchar) + ' - ' + tr01_desc as disp,  tr01_active as active from tr01 order by active desc, tr01_numb";
            else
                sql3 = "SELECT CAST(1 as bit) as include, tr01_numb as code, cast(tr01_numb as varchar) + ' - ' + tr01_desc as disp,  dbo.fn_AssetRepairable(TR01_NUMB,'') as active from tr01 order by active desc, tr01_numb";

            _m_dbCompany.GetTableIntoDataSet(ref ds, "TR01", sql3);
            ds.Tables["TR01"].DefaultView.AllowNew = false;
            ds.Tables["TR01"].DefaultView.AllowDelete = false;

            // The Designer leaves every CellFormatHandler null, so they are attached here.
            // ColourCells reads whichever view the group grid currently shows, so one handler
            // serves all three group styles.
            colInclude.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourReasonCells);
            colDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourReasonCells);

            col_Include_Driver.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);
            col_include_route.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);
            col_include_vehicle.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);
            col_Driver_Desc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);
            col_route_desc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);
            col_vehicle_desc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCells);

        }

        private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
        {
            // Master checkbox over the group grid; it sets INCLUDE on every row of the currently
            // bound group table.
            CheckAllActiveGrid(chkInclude.Checked);
        }

        private void chkAllReasons_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the checkbox state into every reason row, then repaints so the checkboxes
            // show the change.
            if (dgReasons.DataSource != null)
                foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgReasons.DataSource)
                        vDataRow["INCLUDE"] = chkAllReasons.Checked;
            
            dgReasons.Refresh();
        }

        /// <summary>
        /// Colour the cell red when inactive
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColourCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            // Only the text "False" paints red; a DBNull active value gives "" and stays black.
            if (((System.Data.DataView)dgGroup.DataSource)[e.Row]["ACTIVE"].ToString() == "False")
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }

        private void ColourReasonCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (((System.Data.DataView)dgReasons.DataSource)[e.Row]["ACTIVE"].ToString() == "False")
            {
                e.ForeBrush = System.Drawing.Brushes.Red;
            }
        }

        private bool CheckAll()
        {
            // Scans the table rows rather than the view. It returns false at the first excluded
            // reason, and true when every reason is included or the table has no rows.
            foreach (System.Data.DataRow vDataRow in this.ds.Tables["CD22"].Rows)
                if ((bool)vDataRow["INCLUDE"] == false)
                    return false;

            return true;
        }

        public string Codes
        {
            get
            {
                // Joins the codes of included rows from the current group table with commas, then
                // trims the trailing comma. For example, included codes 7 and 12 give "7,12," and
                // then "7,12"; with none included the result is "".
                string value = "";

                if (dgGroup.DataSource != null && ((System.Data.DataView)dgGroup.DataSource).Count > 0)                
                    foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgGroup.DataSource)
                        if ((bool)vDataRow["INCLUDE"] == true)
                            value = value + vDataRow["CODE"].ToString() + ",";

                if (value.Length > 0)
                    value = value.Substring(0, (value.Length - 1));


                return value;
            }
        }


        public string Reasons
        {
            get
            {
                string value = "";
                // Each code is wrapped in single quotes, and embedded quotes are doubled, SQL
                // string-literal style. For example, codes A and O'B give "'A','O''B'".
                if (dgReasons.DataSource != null && ((System.Data.DataView)dgReasons.DataSource).Count > 0)
                    foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgReasons.DataSource)
                        if ((bool)vDataRow["INCLUDE"] == true)
                            value = value + "'" + vDataRow["CODE"].ToString().Replace("'", "''") + "'" + ",";

                if (value.Length > 0)
                    value = value.Substring(0, (value.Length - 1));


                return value;
            }
        }

        public bool Valid()
        {

            // Requires at least one included reason and at least one included group row. It shows
            // a message and returns false at the first check that fails.
            bool included = false;

            if (dgReasons.DataSource != null)
                foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgReasons.DataSource)
                    if (Convert.ToBoolean(vDataRow["INCLUDE"]) == true)
                        included = true;

            if (!included)
            {
                TxMessageDialog.Show("At least one downtime reason must be selected.", "Downtime");
                return false;
            }

            included = false;

            if (dgGroup.DataSource != null)
                foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgGroup.DataSource)
                    if (Convert.ToBoolean(vDataRow["INCLUDE"]) == true)
                        included = true;

            if (!included)
            {
                // Picks the noun for the message from the selected grouping; with radDriver
                // checked the message reads "At least one driver must be selected".
                string type = "";
                if (radVehicle.Checked)
                    type = " vehicle ";
                else if (radDriver.Checked)
                    type = " driver ";
                else
                    type = " route ";
                TxMessageDialog.Show("At least one" + type + "must be selected", "Downtime");
                return false;
            }

            return true;
        }

        public bool AllCodes
        {
            get
            {
                // True only when every reason row is ticked.
                return CheckAll();
            }
        }

        public TxReport.ReportDowntime.Report_Downtime.GroupTypes Group
        {
            get
            {
                // Driver maps to Person; Route is the fallback when neither Driver nor Vehicle is
                // checked.
                if (radDriver.Checked == true)
                    return TxReport.ReportDowntime.Report_Downtime.GroupTypes.Person;
                else if (radVehicle.Checked == true)
                    return TxReport.ReportDowntime.Report_Downtime.GroupTypes.Vehicle;
                else
                    return TxReport.ReportDowntime.Report_Downtime.GroupTypes.Route;
            }
        }

        #region "Drivers"

        private void radVehicle_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button losing the check and the one gaining it, so
            // only the newly checked one acts. If chkInclude was cleared, setting it here fires
            // chkInclude_CheckedChanged against the old table before the swap. After the swap,
            // every row of the new table is ticked.
            if (this.radVehicle.Checked == true)
            {
                this.chkInclude.Checked = true;
                this.dgGroup.DataSource = ds.Tables["TR01"].DefaultView;
                CheckAllActiveGrid(true);
            }
        }

        private void radDriver_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radDriver.Checked == true)
            {
                this.chkInclude.Checked = true;
                this.dgGroup.DataSource = ds.Tables["RM04"].DefaultView;
                CheckAllActiveGrid(true);
            }
        }

        private void radRoute_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radRoute.Checked == true)
            {
                this.chkInclude.Checked = true;
                this.dgGroup.DataSource = ds.Tables["RM01"].DefaultView;
                CheckAllActiveGrid(true);
            }
        }

        #endregion

        private void CheckAllActiveGrid(bool Checked)
        {
            // Writes the same value into every row of the current view, then repaints the grid.
            if (dgGroup.DataSource != null)
                foreach (System.Data.DataRowView vDataRow in (System.Data.DataView)dgGroup.DataSource)
                    vDataRow["INCLUDE"] = Checked;

            dgGroup.Refresh();
        }




    }

}
