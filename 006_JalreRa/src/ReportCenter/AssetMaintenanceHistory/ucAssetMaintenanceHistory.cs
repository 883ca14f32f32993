/*
 * Builds the option lists for a maintenance history report and reads the user's ticks back. The
 * constructor loads subsystems and mechanics from the company database, then loads assets and
 * parts for the companies chosen in ucTransferable. Switching between vehicles and containers
 * reloads the assets, and changing companies reloads both assets and parts, each time replacing
 * the views and dropping the user's ticks. Choosing an asset type only narrows assetDV through its
 * RowFilter. The Selected properties join the ticked USE rows into comma lists and quote string
 * codes by doubling apostrophes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;
using MelveZo;

namespace JalreRa.ReportCenter.AssetMaintenanceHistory
{
    /// <summary>
    /// Options of the asset maintenance history: the companies, a start date range, vehicles or
    /// containers (of one type or all) and the subsystems, mechanics and parts ticked in the grids,
    /// with or without the repair orders that have none of them, in detail or summed.
    /// </summary>
    public partial class ucAssetMaintenanceHistory : JalreRa.ReportCenter.Common.ucBase
    {
        /// <summary>
        /// Rebuilt by every LoadAssets call. It is null until the first call finishes, and both
        /// SelectedAssets and the asset-type filter read it.
        /// </summary>
        DataView assetDV;

        /// <summary>Ticked vehicle numbers (12,15) or quoted container units ('A1','B''2').</summary>
        public string SelectedAssets
        {
            get
            {
                // Enumerating the view, not its table, counts only rows the asset-type RowFilter
                // lets through, so ticked assets of other types are left out. Vehicles 12 and 15
                // give "12,15", container B'2 gives 'B''2', and no ticks give an empty string.
                return string.Join(",", assetDV.Cast<DataRowView>().Where(r => Convert.ToBoolean(r["USE"]))
                    .Select(r => rdoTrucks.Checked ? r["code"].ToString() : "'" + r["code"].ToString().Replace("'", "''") + "'").ToArray());
            }
        }

        /// <summary>Ticked subsystem codes, quoted ('EL','BR').</summary>
        public string SelectedComponent
        {
            get
            {
                return string.Join(",", ((DataView)dgComponents.DataSource).Cast<DataRowView>().Where(r => Convert.ToBoolean(r["USE"]))
                    .Select(r => "'" + r["CD44_CODE"].ToString().Replace("'", "''") + "'").ToArray());
            }
        }

        /// <summary>Ticked mechanic numbers (4,12).</summary>
        public string SelectedMechanic
        {
            get
            {
                return string.Join(",", ((DataView)dgMechanics.DataSource).Cast<DataRowView>().Where(r => Convert.ToBoolean(r["USE"]))
                    .Select(r => r["RM04_NUMB"].ToString()).ToArray());
            }
        }

        /// <summary>The parts of the chosen companies, each with its company and whether it is ticked.</summary>
        public EnumerableRowCollection<DataRow> SelectedPart
        {
            // Returns the whole table rather than the view, so unticked parts are included too and
            // the caller must test INCLUDEPART.
            get { return ((DataView)dgParts.DataSource).Table.AsEnumerable(); }
        }

        public ucAssetMaintenanceHistory(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            // CAST(1 AS bit) starts every subsystem and mechanic ticked, and AllowNew = false
            // keeps the grids from offering a blank new row.
            DataView dvComponents = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS [USE], CD44_CODE, CD44_DESC FROM CD44 ORDER BY CD44_DESC", "CD44");
            dvComponents.AllowNew = false;
            dgComponents.DataSource = dvComponents;
            DataView dvMechanics = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS [USE], RM04_NUMB, RM04_LNAM + ', ' + RM04_FNAM AS NAME FROM RM04 WHERE RM04_MECH = 1 ORDER BY RM04_LNAM, RM04_FNAM", "RM04");
            dvMechanics.AllowNew = false;
            dgMechanics.DataSource = dvMechanics;

            LoadAssets();
            LoadParts();
        }

        /// <summary>The asset types and the Maintain-It assets of the chosen companies; repairable ones start ticked.</summary>
        private void LoadAssets()
        {
            // The blank code sorts ahead of every real code, so '- ALL -' comes first and its
            // empty value clears the filter.
            string sql = rdoTrucks.Checked
                ? "SELECT '' AS AssetType_code, '- ALL -' AS AssetType_desc UNION SELECT CD13_CODE, CD13_DESC FROM CD13 ORDER BY AssetType_code"
                : "SELECT '' AS AssetType_code, '- ALL -' AS AssetType_desc UNION SELECT CD16_CODE, CD16_DESC FROM CD16 ORDER BY AssetType_code";
            cmbAssetType.DisplayMember = "AssetType_desc";
            cmbAssetType.ValueMember = "AssetType_code";
            // Setting DataSource can raise SelectedIndexChanged before assetDV is rebuilt below,
            // so that handler may run against the old view or against null.
            cmbAssetType.DataSource = _m_dbCompany.GetDataView(sql, "AssetType");

            string query = rdoTrucks.Checked
                ? "SELECT TR01_NUMB AS code, CAST(TR01_NUMB AS varchar) + ' ' + TR01_DESC AS [desc], CAST(@TRUXDB.dbo.fn_AssetRepairable(TR01_NUMB, '') AS bit) AS [USE], TR01_TYPE AS Asset_Type FROM @TRUXDB.dbo.TR01 WHERE TR01_MI = 1"
                : "SELECT CI01_UNIT AS code, CI01_UNIT + ' ' + CI01_TYPE AS [desc], CAST(@TRUXDB.dbo.fn_AssetRepairable(0, CI01_UNIT) AS bit) AS [USE], CI01_TYPE AS Asset_Type FROM @TRUXDB.dbo.CI01 WHERE CI01_MI = 1";
            // A fresh view carries no RowFilter, so all assets of the new kind show until a type
            // is chosen again.
            assetDV = _m_dbCompany.GetDataView(CommonUtility.UnionQuery("", query, " ORDER BY code", ucTransferable.SelectedCompanies(), false), "Asset");
            assetDV.AllowNew = false;
            dgAssets.DataSource = assetDV;
            col_DESCAsset.HeaderText = rdoTrucks.Checked ? "Vehicle" : "Container";
        }

        /// <summary>The parts of the chosen companies, all ticked.</summary>
        private void LoadParts()
        {
            // @COMPANYCODE tags each part with its company, so the same part number from two
            // companies stays as two separate rows.
            DataView dvParts = _m_dbCompany.GetDataView(CommonUtility.UnionQuery("",
                "SELECT CAST(1 AS bit) AS INCLUDEPART, @COMPANYCODE AS PT01_COMP, PT01_NUMBER, PT01_NUMBER + ' - ' + PT01_DESC AS PT01_DESC FROM @TRUXDB.dbo.PT01",
                " ORDER BY PT01_NUMBER", ucTransferable.SelectedCompanies(), true), "PT01");
            dvParts.AllowNew = false;
            dgParts.DataSource = dvParts;
        }

        private void rdoTrucks_CheckedChanged(object sender, EventArgs e)
        {
            LoadAssets();
        }

        private void cmbAssetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty value removes the filter. A type T'1 gives Asset_Type = 'T''1', with the
            // apostrophe doubled so the filter expression still parses.
            if (assetDV != null && cmbAssetType.SelectedValue != null)
                assetDV.RowFilter = cmbAssetType.SelectedValue.ToString() == "" ? "" : "Asset_Type = '" + cmbAssetType.SelectedValue.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Both lists depend on the chosen companies, so both are reloaded and any earlier ticks
        /// are lost.
        /// </summary>
        private void ucTransferable_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            LoadAssets();
            LoadParts();
        }
    }
}
