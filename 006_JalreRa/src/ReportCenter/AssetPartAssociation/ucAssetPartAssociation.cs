/*
 * Lets the user choose which vehicles, containers or parts a report covers, and exposes those
 * choices as enum values and a list of codes. On load, one batched query fills three tables of a
 * DataSet. The grid shows one table at a time, through the table style whose mapping name matches
 * that table's name. The radio handlers swap the style and the data source, reset every row's use
 * flag to true and recheck the include-all box, which sets the flag on every row of the shown
 * view.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using TxInterface;
using TxObjects;
using TxReport;
using TxReport.ReportAssetPartAssociation;

namespace JalreRa.ReportCenter.AssetPartAssociation
{
    public partial class ucAssetPartAssociation : Common.ucBase

    {
        private DataSet _ds;

        /// <summary>
        /// Takes the given panel as its parent and sizes itself to the panel's full size from the
        /// top-left corner.
        /// </summary>
        public ucAssetPartAssociation(Panel parent)
        {
            InitializeComponent();
            Parent = parent;
            SetBounds(0,0, parent.Size.Width,parent.Size.Height);
        }

        public Report_AssetPartAssocation.ReportGroup ReportGroup 
        {
            // The Group By choice: Asset when the checked button is rbGroupAsset, otherwise Part.
            get { return rbGroupAsset.Checked ? Report_AssetPartAssocation.ReportGroup.Asset : Report_AssetPartAssocation.ReportGroup.Part; }

        }
        
         
        public Report_AssetPartAssocation.ReportFilter ReportFilter
        {
            get { return rbAsset.Checked? Report_AssetPartAssocation.ReportFilter.Asset : Report_AssetPartAssocation.ReportFilter.Part; }
        }

        public Report_AssetPartAssocation.AssetType AssetType
        {
            get { return rbVehicle.Checked ? Report_AssetPartAssocation.AssetType.Vehicle : Report_AssetPartAssocation.AssetType.Container; }
        }
        
        /// <summary>
        /// Returns the codes of the checked rows in the shown view, or an empty array when every
        /// row is checked; e.g. 5 rows with 3 checked gives those 3 codes, and 5 rows with all 5
        /// checked gives none. No checked rows, or an empty view, also gives an empty array.
        /// </summary>
        public string[] Filters
        {
            get
            {
                var items =  ((DataView) dgAssets.DataSource).Cast<DataRowView>().Where(row => (bool) row["USE"]).Select(row => row["code"].ToString()).ToArray();
                return items.Length == ((DataView) dgAssets.DataSource).Count ? new string[0] : items;
            }
        }

        /// <summary>
        /// Vehicle and Container share a group box, so this handler on rbVehicle also runs when
        /// Container is picked. It only acts while the Asset filter is on, because the Part table
        /// does not depend on asset type.
        /// </summary>
        private void rbVehicle_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAsset.Checked)
            {
                dgAssets.TableStyles.Clear();
                dgAssets.TableStyles.Add(rbVehicle.Checked ? tscVehicle : tscContainer);
                // Rows are marked as used again before binding, so a switched table always starts
                // fully included, matching the include-all box that is checked below.
                foreach (DataRow row in _ds.Tables[dgAssets.TableStyles[0].MappingName].Rows)
                    row["use"] = true;
                dgAssets.DataSource = _ds.Tables[dgAssets.TableStyles[0].MappingName].DefaultView;
                chkIncludeAll.Checked = true;
                dgAssets.PercentageSizeColumns(new[] { 20, 80 });
            }
        }

        /// <summary>
        /// Asset and Part share a group box, so this one handler covers both: Asset shows the
        /// vehicle or container table according to the asset type, and Part shows the part table.
        /// </summary>
        private void rbAsset_CheckedChanged(object sender, EventArgs e)
        {
            dgAssets.TableStyles.Clear();
            if (rbAsset.Checked)
                dgAssets.TableStyles.Add(rbVehicle.Checked ? tscVehicle : tscContainer);
            else
                dgAssets.TableStyles.Add(tscPart);
            // The table is found by the new style's mapping name, which works because Load renamed
            // the tables to Vehicle, Container and Part.
            foreach (DataRow row in _ds.Tables[dgAssets.TableStyles[0].MappingName].Rows)
                row["use"] = true;
            dgAssets.DataSource = _ds.Tables[dgAssets.TableStyles[0].MappingName].DefaultView;
            chkIncludeAll.Checked = true;
            dgAssets.PercentageSizeColumns(new[] { 20, 80 });
        }

        private void ucAssetPartAssociation_Load(object sender, EventArgs e)
        {
            // All three description columns share one formatter that colours each row by its
            // ACTIVE value.
            colContainerDesc.CellFormatHandler += CellFormatHandler;
            colPartDesc.CellFormatHandler += CellFormatHandler;
            colVehicleDesc.CellFormatHandler += CellFormatHandler;


            // Three SELECTs run as one batch. Each returns code, desc, ACTIVE and a use flag
            // preset to true, ordered with active rows first and then by code.
            string sql =
                @"SELECT TR01_NUMB as code, cast(TR01_NUMB as varchar) + '-' + TR01_DESC as [desc],  dbo.fn_AssetRepairable(TR01_NUMB,'')  as ACTIVE, tr01_type as Asset_Type,cast(1 as bit) as [use]
                    FROM TR01
                    WHERE TR01_MI=1
                    ORDER BY ACTIVE DESC, code";

            sql +=
                @" SELECT CI01_UNIT as code, cast(CI01_UNIT as varchar) + '-' + CI01_TYPE as [desc],  dbo.fn_AssetRepairable(0, CI01_UNIT) as ACTIVE, CI01_type as Asset_Type,cast(1 as bit) as [use]
                    FROM CI01
                    WHERE CI01_MI=1
                    ORDER BY ACTIVE DESC, code";

            sql += @" SELECT PT01_NUMBER as CODE, PT01_NUMBER + ' - ' + PT01_DESC as [DESC], PT01_ACTIVE as ACTIVE,cast(1 as bit) as [use] 
                FROM PT01 
                ORDER BY PT01_ACTIVE desc, PT01_NUMBER";
                

            _ds = _m_dbCompany.GetDataSet(sql);
            // The tables come back in query order and are renamed to match the mapping names of
            // the table styles.
            _ds.Tables[0].TableName = "Vehicle";
            _ds.Tables[1].TableName = "Container";
            _ds.Tables[2].TableName = "Part";
            // Turning off AllowNew on each view stops the grid from offering rows beyond those
            // loaded.
            _ds.Tables[0].DefaultView.AllowNew = false;
            _ds.Tables[1].DefaultView.AllowNew = false;
            _ds.Tables[2].DefaultView.AllowNew = false;

            dgAssets.TableStyles.Clear();
            dgAssets.TableStyles.Add(tscVehicle);
            // The lowercase name still finds the Vehicle table, because DataTableCollection lookup
            // ignores case when there is no exact match.
            dgAssets.DataSource = _ds.Tables["vehicle"].DefaultView;
            dgAssets.PercentageSizeColumns(new[] { 20, 80 });
        }

        private void CellFormatHandler(object sender, CellFormatEventArgs cellFormatEventArgs)
        {
            // Row is an index into the current view, so the colour follows the view's order: a
            // false ACTIVE gives red text, and true gives black.
            cellFormatEventArgs.ForeBrush =
                Convert.ToBoolean(((DataView) dgAssets.DataSource)[cellFormatEventArgs.Row]["ACTIVE"])
                    ? System.Drawing.Brushes.Black
                    : System.Drawing.Brushes.Red;
        }

        private void chkIncludeAll_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the box's state to every row of the view now shown, then repaints the grid
            // and its child controls so the check boxes show the change.
            foreach (DataRowView row in (DataView) dgAssets.DataSource)
                row["USE"] = chkIncludeAll.Checked;

            dgAssets.Invalidate(true);
        }


    }
}
