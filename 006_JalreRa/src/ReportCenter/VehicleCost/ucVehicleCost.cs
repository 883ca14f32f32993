/*
 * Builds the option panel for a vehicle cost report: a date range, an asset type, and checkable
 * grids of assets, cost categories and mechanics. The constructor fills the grids from the
 * logged-in company's database. When the company selection changes, assets and cost categories are
 * reloaded through union queries across the chosen companies. The cost category view is shared
 * state: GetCostCategories replaces it, SetDefaultReportingCost checks its first rows, and
 * ValidateCost counts its checked rows. Mechanics are shown and returned only when the selection
 * is just the logged-in company.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.VehicleCost
{
    public partial class ucVehicleCost : JalreRa.ReportCenter.Common.ucBase
    {

        /// <summary>
        /// Cost category view whose REP column marks the categories shown in the report. The
        /// constructor sets it and GetCostCategories replaces it; ValidateCost and
        /// SetDefaultReportingCost both read whatever it currently holds.
        /// </summary>
        public DataView _dv;
        /// <summary>
        /// Mechanic view filled by LoadMechanic and bound to dgMechanic.
        /// </summary>
        private DataView mechanicDV;

        public string SelectedMechanic
        {
            get
            {
                // Stays empty unless the company condition below holds, so callers get "" for
                // multi-company or other-company selections.
                string selectedMech = "";
                // && binds tighter than ||, so this reads as (exactly one company and it is the
                // logged-in one) or the company selector is disabled.
                if (this.ucTransferableCompany1.SelectedCompanies().Length == 1
                        && this.ucTransferableCompany1.SelectedCompanies()[0] == User.strLoggedInCompanyCode
                        || !this.ucTransferableCompany1.Enabled)
                {
                    foreach (System.Data.DataRowView dvMech in (System.Data.DataView)this.dgMechanic.DataSource)
                    {
                        if (Convert.ToBoolean(dvMech["USE"]))
                        {
                            // Joins checked codes with commas, for example checked rows with codes
                            // 0 and 12 give "0,12". Code 0 is the "- No Mechanic -" row from
                            // LoadMechanic.
                            if (selectedMech != "")
                                selectedMech += ",";
                            selectedMech += dvMech["code"].ToString();
                        }
                    }
                }
                return selectedMech;
            }
        }

        public ucVehicleCost(Panel parent) : base()
        {
            // Controls must exist before anything below touches them.
            InitializeComponent();

            this.Parent = parent;
            this.SetBounds(0,0, parent.Size.Width, parent.Size.Height);
            dtpStart.Value = System.DateTime.Today;
            dtpEnd.Value = System.DateTime.Today;

            // rdoTrucks starts checked in the designer, so the first asset list is vehicles.
            LoadAsset();

            // REP is selected as a constant zero bit so the Include check column has a bool field
            // to bind to. The defaults are applied before the view is bound to the grid.
            _dv = _m_dbCompany.GetDataView("SELECT CD51_CODE, CD51_DESC, CD51_ACTIVE, CAST(0 AS bit) AS REP FROM CD51", "CD51");
            _dv.AllowDelete = false;
            _dv.AllowNew = false;
            SetDefaultReportingCost();
            dgCostCategories.DataSource = _dv;
            dgCostCategories.PercentageSizeColumns(new int[] { 15, 85 });

            this.LoadMechanic();
            // The same handler colours both mechanic columns by the row's RM04_Active flag.
            this.col_Mechanic.CellFormatHandler += this.FormatMechanicCell;
            this.col_USEMechanic.CellFormatHandler += this.FormatMechanicCell;
            this.dgMechanic.PercentageSizeColumns(new int[] { 15, 85 });
        }

        private void LoadAsset()
        {
            col_Name.CellFormatHandler += this.FormatCell;
            string query = "";
            // The asset source depends on the radio button: vehicles from tr01, containers from
            // ci01. Both queries expose the same four columns, so the grid's Asset style fits
            // either.
            if (this.rdoTrucks.Checked)
            {
                query = @"select TR01_numb as Asset_code,cast(tr01_numb as varchar)+ ' - ' + tr01_desc as Asset_desc,  dbo.fn_AssetRepairable(TR01_NUMB,'') as Asset_active, cast(0 as bit) as [use] 
                     from tr01 
                     where tr01_mi = 1 
                     order by Asset_active desc, Asset_code,Asset_desc";
            }
            else
            {
                query = @"select CI01_unit as Asset_code,ci01_unit+ ' - ' + ci01_type as Asset_desc, dbo.fn_AssetRepairable(0, CI01_UNIT) as Asset_active, cast(0 as bit) as [use]
                     from ci01 
                     where ci01_mi = 1 
                     order by Asset_active desc, Asset_code,Asset_desc";
            }
            // Ordering by Asset_active descending lists repairable assets before the rest.
            DataView dvAll = this._m_dbCompany.GetDataView( query, "Asset");
            // ici se asegura que los assets activos y repairable son seleccionados pero los que no, no lo son
            foreach (System.Data.DataRowView drvAll in dvAll)
                drvAll["USE"] = Convert.ToBoolean(drvAll["Asset_active"]);
            dvAll.AllowNew = false;
            dvAll.AllowDelete = false;
            dgAssets.DataSource = dvAll;
            dgAssets.PercentageSizeColumns(new int[] { 15, 85 });
            // Selection is guarded so nothing is selected when the query returns no assets.
            if (((DataView)dgAssets.DataSource).Count > 0)
                dgAssets.Select(0);
        }

        /// <summary>
        /// Load the mechanic list to be selected.
        /// </summary>
        private void LoadMechanic()
        {
            // A synthetic row with code 0 is unioned in so "no mechanic" can be chosen like a real
            // mechanic. Every row, real or synthetic, starts with use set to 1, so all are checked
            // on load.
            string query = @" select 0 as Code, '- No Mechanic -' as Mechanic,CAST(1 as bit) as RM04_Active,CAST(1 as bit) as [use]
                            union
                            select RM04_NUMB as Code, RM04_FNAM+' '+RM04_LNAM as Mechanic,RM04_Active,CAST(1 as bit) as [use] from RM04 where RM04_MECH=1 ORDER BY RM04_Active DESC, Mechanic";
            this.mechanicDV = this._m_dbCompany.GetDataView(query, "Mechanic");

            mechanicDV.AllowNew = false;
            mechanicDV.AllowDelete = false;

            dgMechanic.DataSource = mechanicDV;

            this.dgMechanic.PercentageSizeColumns(new int[] { 15, 85 });
        }

        /// <summary>
        /// Sets the color of the cell depending on whether it is an active asset.
        /// </summary>
        private void FormatCell(Object sender, CellFormatEventArgs cfe)
        {
            // cfe.Row indexes the view currently bound to dgAssets. Rows whose Asset_active is
            // false are painted red.
            if (Convert.ToBoolean(((DataView)this.dgAssets.DataSource)[cfe.Row]["Asset_active"]))
                cfe.ForeBrush = System.Drawing.Brushes.Black;
            else
                cfe.ForeBrush = System.Drawing.Brushes.Red;
        }

        // ici on set les cost sélectionnés au début par défaut
        private void SetDefaultReportingCost()
        {
            // Checks the first 8 rows in view order and clears the rest. For example, 11
            // categories leave rows 0–7 checked and 8–10 unchecked, and 5 categories are all
            // checked. This matches the limit enforced by ValidateCost.
            int i = 0;
            foreach (System.Data.DataRowView _drv in _dv)
            {
                if (i < 8)
                {
                    _drv["REP"] = 1;
                }
                else
                {
                    _drv["REP"] = 0;
                }
                i++;
            }
        }

        private void FormatMechanicCell(object sender, CellFormatEventArgs cfe)
        {
            // Same colouring rule as FormatCell, read from dgMechanic's view and its RM04_Active
            // column.
            if (Convert.ToBoolean(((DataView)this.dgMechanic.DataSource)[cfe.Row]["RM04_Active"]))
                cfe.ForeBrush = System.Drawing.Brushes.Black;
            else
                cfe.ForeBrush = System.Drawing.Brushes.Red;
        }

        /// <summary>
        /// Counts the checked REP rows in _dv. For example, 9 checked shows the message and returns
        /// false, while exactly 8 returns true.
        /// </summary>
        public bool ValidateCost()
        {
            int i = 0;
            foreach (System.Data.DataRowView _drv in _dv)
            {
                if ((bool)_drv["REP"])
                {
                    i++;
                }
            }
            if (i > 8)
            {
                TxMessageDialog.Show("Maximum 8 cost categories can be selected to be explicitly shown in the report.\n The unselected ones will be summarized together under 'Other costs' column.",
                                           "Cost Summary Report"
                                          , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the header box's state into every asset row. Refresh then repaints the grid
            // so the check marks show the new values.
            foreach (System.Data.DataRowView drv in (System.Data.DataView)this.dgAssets.DataSource)
                drv["USE"] = this.chkAll.Checked;
            this.dgAssets.Refresh();
        }

        private void chkAll2_CheckedChanged(object sender, EventArgs e)
        {
            // Sets REP on every row of whatever view the grid holds, which after a company change
            // is the view returned by GetCostCategories.
            foreach (System.Data.DataRowView drv in (System.Data.DataView)this.dgCostCategories.DataSource)
                drv["REP"] = this.chkAll2.Checked;
        }

        private void chkIncludeMechanic_CheckedChanged(object sender, EventArgs e)
        {
            foreach (System.Data.DataRowView drv in (System.Data.DataView)this.dgMechanic.DataSource)
                drv["USE"] = this.chkIncludeMechanic.Checked;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so choosing Containers also runs this.
        /// GetEnterpriseAssets then reads the new rdoTrucks state.
        /// </summary>
        private void rdoTrucks_CheckedChanged(object sender, EventArgs e)
        {
            this.dgAssets.DataSource = GetEnterpriseAssets(this.ucTransferableCompany1.SelectedCompanies());
        }

        private void ucTransferableCompany_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            // With no companies selected, the select-all boxes are hidden and every grid is bound
            // to an empty view.
            if (ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                chkAll.Visible = false;
                chkAll2.Visible = false;
                chkIncludeMechanic.Visible = false;
                this.dgAssets.DataSource = new DataView() { AllowNew = false, AllowDelete = false };
                this.dgCostCategories.DataSource = new DataView() { AllowNew = false, AllowDelete = false };
                this.dgMechanic.DataSource = new DataView() { AllowNew = false, AllowDelete = false };
                return;
            }

            // LoadMechanic reads through _m_dbCompany alone, with no per-company union. For this
            // reason the mechanic grid is shown only when the single selected company is the
            // logged-in one.
            this.dgCostCategories.DataSource = GetCostCategories(this.ucTransferableCompany1.SelectedCompanies());
            this.dgAssets.DataSource = GetEnterpriseAssets(this.ucTransferableCompany1.SelectedCompanies());
            if (ucTransferableCompany1.SelectedCompanies().Length == 1 && ucTransferableCompany1.SelectedCompanies()[0] == User.strLoggedInCompanyCode)
            {
                this.dgMechanic.Visible = this.chkIncludeMechanic.Visible = true;
                this.LoadMechanic();
            }
            else
                this.dgMechanic.Visible = this.chkIncludeMechanic.Visible = false;

        }

        private DataView GetCostCategories(string[] selectedCompanies)
        {

            // Inner select for one database, carrying a @TRUXDB prefix. It is passed with the
            // selected companies to CommonUtility.UnionQuery, between the outer head and tail
            // below.
            string melterenDBquery = @" SELECT 
		            CD51_CODE, 
		            CD51_DESC, 
		            CD51_ACTIVE, 
		            CAST(0 AS bit) AS REP 
	            FROM 
		            @TRUXDB.dbo.CD51 ";


            // Grouping by CD51_CODE merges a code found in several companies into one row. A code
            // counts as active if it is active anywhere: values 1 and 0 give a CASE MAX of 1.
            string query = CommonUtility.UnionQuery(@"SELECT
	                CD51_CODE, 
	                MAX(CD51_DESC) as CD51_DESC, 
	                CAST(MAX(CASE WHEN CD51_ACTIVE = 1 THEN 1 ELSE 0 END) as BIT) as CD51_ACTIVE,
	                CAST(0 AS bit) AS REP 
                FROM
                ( ", melterenDBquery,
                                                      @" )a
                    group by CD51_CODE", selectedCompanies, true);

            // Replacing _dv means ValidateCost and the select-all box act on the new merged list.
            // Defaults are reapplied here, so the first 8 merged categories start checked.
            _dv = this._m_dbCompany.GetDataView(query, "CD51");
            SetDefaultReportingCost();
            _dv.AllowDelete = false;
            _dv.AllowNew = false;

            // An empty result hides the select-all box, and _dv becomes a fresh empty view.
            if (_dv.Table.Rows.Count > 0)
            {
                this.chkAll2.Visible = true;
                return _dv;
            }
            this.chkAll2.Visible = false;
            _dv = new DataView() { AllowNew = false, AllowDelete = false };
            return _dv;
        }

        private DataView GetEnterpriseAssets(string[] selectedCompanies)
        {
            string query = "";
            string queryMelterenDB = "";
            string endingquery = "";
            // The two branches differ only in source table and columns. The container branch
            // leaves Asset_active unconverted to BIT, which Convert.ToBoolean below also accepts.
            if (rdoTrucks.Checked)
            {
                query = @"select 
	                    Asset_code,
	                    max(Asset_desc) as Asset_desc,
	                    CAST(max(CASE WHEN Asset_active = 1 then 1 else 0 end) as BIT) as Asset_active,
	                    cast(0 as bit) as [use]
                    from
                    ( ";
                queryMelterenDB = @" select 
		                TR01_numb as Asset_code,
		                cast(tr01_numb as varchar)+ ' - ' + tr01_desc as Asset_desc,  
		                @TRUXDB.dbo.fn_AssetRepairable(TR01_NUMB,'') as Asset_active
	                from 
		                @TRUXDB.dbo.tr01 
	                where 
		                tr01_mi = 1  ";
                endingquery = @" )a
                    group by
	                    ASSET_CODE
                    order by 
	                    Asset_active desc, 
	                    Asset_code,
	                    Asset_desc";
            }
            else
            {
                query = @"select 
	                    Asset_code,
	                    max(Asset_desc) as Asset_desc,
	                    max(CASE WHEN Asset_active = 1 then 1 else 0 end) as Asset_active,
	                    cast(0 as bit) as [use]
                    from
                    ( ";

                queryMelterenDB = @" 	select 
		                CI01_unit as Asset_code,
		                ci01_unit+ ' - ' + ci01_type as Asset_desc, 
		                @TRUXDB.dbo.fn_AssetRepairable(0, CI01_UNIT) as Asset_active
	                from 
		                @TRUXDB.dbo.ci01 
	                where 
		                ci01_mi = 1  ";
                endingquery = @" )a
                    group by
	                    ASSET_CODE
                    order by 
	                    Asset_active desc, 
	                    Asset_code,
	                    Asset_desc";

            }

            // The outer query groups by Asset_code across the companies. An asset repairable in
            // any company is marked active and sorted first.
            DataView dvAll = this._m_dbCompany.GetDataView(CommonUtility.UnionQuery(query, queryMelterenDB, endingquery, selectedCompanies, true), "Asset");

            // ici se asegura que los assets activos y repairable son seleccionados pero los que no, no lo son
            foreach (System.Data.DataRowView drvAll in dvAll)
                drvAll["USE"] = Convert.ToBoolean(drvAll["Asset_active"]);
            dvAll.AllowNew = false;
            dvAll.AllowDelete = false;

            // The select-all box for assets is shown only when at least one asset row came back.
            if (dvAll.Table.Rows.Count > 0)
            {
                this.chkAll.Visible = true;
                return dvAll;
            }
            this.chkAll.Visible = false;
            return new DataView() { AllowNew = false, AllowDelete = false };
        }
    }
}
