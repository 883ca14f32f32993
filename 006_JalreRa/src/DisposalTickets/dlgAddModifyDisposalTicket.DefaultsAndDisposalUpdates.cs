/*
 * Supports the add/modify disposal ticket dialog. It rejects a ticket number already used at the
 * chosen facility, fills in and checks a default facility and material from the service equipment
 * or the route, shows lift and volume totals for a route's call range, and decides whether the
 * LEED button shows and what colour it has. Edits to the material grid go through
 * _PerformMaterialUpdates. It compares the row left by the user with a saved snapshot and hands it
 * to _UpdateMaterialDetails, which runs the update chain for one changed column. The parts share
 * the grid's DataView, the DisposalTickets rows, the _leeds view and the _bLEEDSite/_iLeedID
 * fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JalreRa.MDIChildFormBase;
using JalreRa.Properties;


using TxInterface;

using TxObjects;



using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.DisposalTickets
{
	public partial class dlgAddModifyDisposalTicket: TxUIBaseForm
	{
        /// <summary>
        /// Checks uniqueness only when _tempSave is set, the ticket number is not blank and log is
        /// present; otherwise it returns true. It looks first at the tickets already held by log,
        /// then at the database, and on a match it explains, opens the matching ticket read-only,
        /// clears the number and returns false.
        /// </summary>
        private bool _TicketValidation()
        {
            if (_tempSave)
            {
                if (txtTicketNum_ne.Text.Trim() != "" && log != null)
                {
                    // Clone copies only the schema, so dt starts empty and collects matching rows
                    // with the same columns for the viewer dialog.
                    DataTable dt = log.GetDisposalTicketsDataView().Table.Clone();
                    foreach (DataRowView r in log.GetDisposalTicketsDataView())
                    {
                        // The facility must match exactly, while the number is trimmed and
                        // upper-cased on both sides, so " ab12 " matches a stored "AB12";
                        // cmbFacility_ne must have a selected value here.
                        if (cmbFacility_ne.SelectedValue.ToString() == r["LM02_DSTE"].ToString() &&
                            txtTicketNum_ne.Text.Trim().ToUpper() == r["LM02_NUMB"].ToString().Trim().ToUpper())
                        {
                            dt.Rows.Add(r.Row.ItemArray); // add row to new datatable.
                        }
                    }
                    if (dt.Rows.Count > 0)
                    {
                        TxMessageDialog.Show("The ticket number has already been used for another ticket.", "Ticket Number Already in Use",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The viewer gets every matched row, and its title uses the number of the
                        // first one.
                        dlgAddModifyDisposalTicket _dlgticket = new dlgAddModifyDisposalTicket(dt.Rows);
                        _dlgticket.ViewMode = true;
                        _dlgticket.Text = "View Ticket #" + dt.Rows[0]["LM02_NUMB"].ToString();
                        _dlgticket.ShowDialog();
                        // Clearing the number and refocusing makes the user type a different
                        // number before going on.
                        txtTicketNum_ne.ResetText();
                        txtTicketNum_ne.Focus();
                        return false;
                    }
                    else
                    {
                        // Falls back to the lm02 table when no in-memory ticket matched; single
                        // quotes are doubled, so O'1 becomes O''1 inside the literal, and the
                        // number text is used as entered.
                        DataView dvTickets = _m_dbCompany.GetDataView("select * from lm02 where lm02_dste = '" + cmbFacility_ne.SelectedValue.ToString().Replace("'", "''") +
                            "' and lm02_numb = '" + txtTicketNum_ne.Text.Replace("'", "''") + "'", "lm02");
                        if (dvTickets.Count > 0)
                        {
                            TxMessageDialog.Show("The ticket number has already been used for another ticket.", "Ticket Number Already in Use",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            dlgAddModifyDisposalTicket _dlgticket = new dlgAddModifyDisposalTicket(dvTickets.Table.Rows);
                            _dlgticket.ViewMode = true;
                            _dlgticket.Text = "View Ticket #" + dvTickets.Table.Rows[0]["LM02_NUMB"].ToString();
                            _dlgticket.ShowDialog();
                            txtTicketNum_ne.ResetText();
                            txtTicketNum_ne.Focus();
                            return false;
                        }
                    }
                }
            }
            // Also reached when validation was skipped or no duplicate was found anywhere.
            return true;
        }
        /// <summary>
        /// Acts only on a new ticket, when DisposalTickets exists but has no rows. The service
        /// equipment (CM05) lookup is tried first when service is true. The route (RM01) lookup is
        /// the fallback, and the result selects the facility and adds the default material row.
        /// </summary>
        private void PopulateDefaults(bool service)
		{
			if (DisposalTickets != null)
			{
				if (DisposalTickets.Count <= 0)
				{
                    string matl = "";
                    string fac = "";
                    string UOM = "";

                    int cust, site, serv;

                    // All three numbers must be non-empty, not "0" and parse as int; for example
                    // customer "12", site "0" skips the equipment lookup entirely.
                    if (service
                        && txtCustomerNum.Text.Length > 0 && txtCustomerNum.Text != "0" && txtSiteNum.Text.Length > 0 && txtSiteNum.Text != "0" && txtServiceNum.Text.Length > 0 && txtServiceNum.Text != "0"
                        && int.TryParse(txtCustomerNum.Text, out cust) && int.TryParse(txtSiteNum.Text, out site) && int.TryParse(txtServiceNum.Text, out serv))
                    {
                        string strEquip = @" SELECT CM05_FAC, CM05_MATL, LM04_UOM
                                       FROM CM05 
                                       LEFT OUTER JOIN LM04 ON LM04_CODE=CM05_MATL
                                       WHERE CM05_CUST=" + cust.ToString() +
                                            " AND CM05_SITE=" + site.ToString() +
                                            " AND CM05_SERV=" + serv.ToString();
                        // Only the first returned row is used, and DBNull columns leave the
                        // matching default as an empty string.
                        DataView dv = _m_dbCompany.GetDataView(strEquip, "DEF");
                        if (dv != null && dv.Count > 0)
                        {
                            if (dv[0]["CM05_FAC"] != DBNull.Value)
                                fac = dv[0]["CM05_FAC"].ToString();
                            if (dv[0]["CM05_MATL"] != DBNull.Value)
                                matl = dv[0]["CM05_MATL"].ToString();
                            if (dv[0]["LM04_UOM"] != DBNull.Value)
                                UOM = dv[0]["LM04_UOM"].ToString();
                        }
                    }

                    // The route is consulted only when the equipment gave no facility; index 0 of
                    // cmbRoute is treated as no route selected.
                    if (fac == "" && cmbRoute.SelectedIndex > 0)
                    {
                        string strRoute = @" SELECT RM01_FAC, RM01_MATL, LM04_UOM
                                       FROM RM01 
                                       LEFT OUTER JOIN LM04 ON LM04_CODE=RM01_MATL
                                       WHERE RM01_NUMB=" + cmbRoute.SelectedValue.ToString();
                        DataView dv = _m_dbCompany.GetDataView(strRoute, "DEF");
                        if (dv != null && dv.Count > 0)
                        {
                            if (dv[0]["RM01_FAC"] != DBNull.Value)
                                fac = dv[0]["RM01_FAC"].ToString();
                            if (dv[0]["RM01_MATL"] != DBNull.Value)
                                matl = dv[0]["RM01_MATL"].ToString();
                            if (dv[0]["LM04_UOM"] != DBNull.Value)
                                UOM = dv[0]["LM04_UOM"].ToString();
                        }
                    }

                    if (fac != "")
                    {
                        // The material rows are cleared when no facility was selected or the
                        // default facility differs from the current one, before the new facility
                        // is selected.
                        if (cmbFacility_ne.SelectedValue == null || fac != cmbFacility_ne.SelectedValue.ToString())
                            ((DataView)dgMaterials.DataSource).Table.Clear();

                        cmbFacility_ne.SelectedValue = fac;
                        if (matl != "")
                        {
                            bool hasMaterial = false;
                            // Looks for the default material among existing rows so that repeated
                            // calls do not add it twice.
                            foreach (DataRowView drow in ((DataView)dgMaterials.DataSource))
                            {
                                if (drow[DGColNameDispMaterial].ToString() == matl)
                                {
                                    hasMaterial = true;
                                    break;
                                }
                            }

                            if (!hasMaterial)
                            {
                                // The new row gets only the material and its UOM; every other
                                // column keeps its default.
                                DataRowView newrow = ((DataView)dgMaterials.DataSource).AddNew();
                                newrow[DGColNameDispMaterial] = matl;
                                newrow[DGColNameDispUOM] = UOM;
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Repeats the equipment-then-route lookup of PopulateDefaults but changes no data and only
		/// shows or hides the two warning labels. A label keeps its previous state when no default
		/// material or facility is found.
		/// </summary>
		private void DefaultsSelected()
		{
			// displays a warning if the selected material/facility differs from the service or route defaults
			
			string matl = "";
			string fac = "";

			int cust, site, serv;

			// Unlike PopulateDefaults, there is no flag here; the lookup runs whenever the three
			// numbers are valid and nonzero.
			if (txtCustomerNum.Text.Length > 0 && txtCustomerNum.Text != "0" && txtSiteNum.Text.Length > 0 && txtSiteNum.Text != "0" && txtServiceNum.Text.Length > 0 && txtServiceNum.Text != "0"
				&& int.TryParse(txtCustomerNum.Text, out cust) && int.TryParse(txtSiteNum.Text, out site) && int.TryParse(txtServiceNum.Text, out serv))
			{
				string strEquip = @" SELECT CM05_FAC, CM05_MATL, LM04_UOM
                                       FROM CM05 
                                       LEFT OUTER JOIN LM04 ON LM04_CODE=CM05_MATL
                                       WHERE CM05_CUST=" + cust.ToString() +
                                  " AND CM05_SITE=" + site.ToString() +
                                  " AND CM05_SERV=" + serv.ToString();
				DataView dv = _m_dbCompany.GetDataView(strEquip, "DEF");
				if (dv != null && dv.Count > 0)
				{
					if (dv[0]["CM05_FAC"] != DBNull.Value)
						fac = dv[0]["CM05_FAC"].ToString();
					if (dv[0]["CM05_MATL"] != DBNull.Value)
						matl = dv[0]["CM05_MATL"].ToString();
				}
			}

			if (fac == "" && cmbRoute.SelectedIndex > 0)
			{
				string strRoute = @" SELECT RM01_FAC, RM01_MATL, LM04_UOM
                                    FROM RM01 
                                    LEFT OUTER JOIN LM04 ON LM04_CODE=RM01_MATL
                                    WHERE RM01_NUMB=" + cmbRoute.SelectedValue.ToString();
				DataView dv = _m_dbCompany.GetDataView(strRoute, "DEF");
				if (dv != null && dv.Count > 0)
				{
					if (dv[0]["RM01_FAC"] != DBNull.Value)
						fac = dv[0]["RM01_FAC"].ToString();
					if (dv[0]["RM01_MATL"] != DBNull.Value)
						matl = dv[0]["RM01_MATL"].ToString();
				}
			}

            // The material warning shows when no grid row carries the default material; rows with
            // a DBNull material are skipped in the search.
            if (matl != "")
            {
                bool hasMaterial = false;
                foreach (DataRowView drow in ((DataView)dgMaterials.DataSource))
                {
                    if (drow[DGColNameDispMaterial] != DBNull.Value && drow[DGColNameDispMaterial].ToString() == matl)
                    {
                        hasMaterial = true;
                        break;
                    }
                }

                if (!hasMaterial)
                {
                    this.lblMaterialWarning.Visible = true;
                }
                else
                {
                    this.lblMaterialWarning.Visible = false;
                }
            }

			// The facility warning shows when no facility is selected or the selected one differs
			// from the default.
			if (fac != "")
			{
                if (cmbFacility_ne.SelectedValue == null || cmbFacility_ne.SelectedValue.ToString() != fac)
                {
                    this.lblFacilityWarning.Visible = true;
                }
                else
                {
                    this.lblFacilityWarning.Visible = false;
                }
			}
		}
		
		/// <summary>
		/// Totals lifts and volume for the selected route and route date over the inclusive range
		/// of call sequences between cmbCall1 and cmbCall2. It reads the SM01 and RM03 rows and
		/// writes the results to the labels.
		/// </summary>
		private void SetStatisticLabels()
		{
			
			// Index 0 in the route or either call combo, or a DBNull first call, means the range
			// is incomplete, so the labels reset to zero and no query runs.
			if (this.cmbRoute.SelectedIndex == 0 || this.cmbCall1.SelectedValue == DBNull.Value || this.cmbCall1.SelectedIndex == 0 || this.cmbCall2.SelectedIndex == 0)
			{
				this.lblYards.Text = "Yards: ";
				this.lblYardsVal.Text = "0.0";
				this.lblLiftsVal.Text = "0.0";

				return;
			}
		
			int iRoute = Convert.ToInt32(this.cmbRoute.SelectedValue.ToString());
			DateTime dtRoute = this.dtRouteDate.Value;
			// Each call bound is read from the item's text and converted to decimal, so that text
			// must be numeric.
			decimal dFirstCall = Convert.ToDecimal(this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString());
			decimal dLastCall = Convert.ToDecimal(this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString());
		
			// UNION ALL combines both tables before summing. Each row gives LIFTS = qty ×
			// CM12_FACT, and YARDS = the container size converted by fn_ConvertUOM to the route
			// type's volume UOM, times qty times factor. With qty 2, factor 1 and a converted size
			// of 4, that is 2 lifts and 8 units. ISNULL turns empty sums into 0 and a missing UOM
			// into 'YD'. The date is written with ToShortDateString, so it follows the current
			// culture.
			string strSQL = "SELECT ISNULL(SUM(LIFTS),0.00) AS TOTALLIFTS, ISNULL(SUM(YARDS),0.00) AS TOTALYARDS, ISNULL(MAX(CD14_VOLUOM),'YD') AS CD14_VOLUOM FROM\r\n(\r\nselect SM01_QTY * CM12_FACT AS LIFTS, \r\ndbo.fn_ConvertUOM(cm05_size, cm05_uom, cd14_voluom)* SM01_QTY * CM12_FACT AS YARDS, cd14_voluom from SM01 \r\nLEFT OUTER JOIN cm12 ON CM12_CODE = SM01_ACTV\r\nLEFT OUTER JOIN CM05 ON CM05_CUST = SM01_CUST AND CM05_SITE = SM01_SITE AND CM05_SERV = SM01_SERV\r\nLEFT OUTER JOIN rm01 ON RM01_NUMB = SM01_ROUT\r\nLEFT OUTER JOIN cd14 ON CD14_CODE = RM01_TYPE\r\nWHERE SM01_ROUT = " + iRoute.ToString() + " AND SM01_DATE = '" + dtRoute.ToShortDateString() + "'  \r\nAND SM01_SEQU >= " + dFirstCall.ToString()+ " AND SM01_SEQU <= " + dLastCall.ToString()+ "\r\nUNION ALL\r\nselect RM03_QTY * CM12_FACT AS LIFTS, dbo.fn_ConvertUOM(cm05_size, cm05_uom, cd14_voluom)* RM03_QTY * CM12_FACT AS YARDS, cd14_voluom from RM03 \r\nLEFT OUTER JOIN cm12 ON CM12_CODE = RM03_ACTV\r\nLEFT OUTER JOIN CM05 ON CM05_CUST = RM03_CUST AND CM05_SITE = RM03_SITE AND CM05_SERV = RM03_SERV\r\nLEFT OUTER JOIN rm01 ON RM01_NUMB = RM03_ROUT\r\nLEFT OUTER JOIN cd14 ON CD14_CODE = RM01_TYPE\r\nWHERE RM03_ROUT = " + iRoute.ToString() + " AND RM03_DATE = '" + dtRoute.ToShortDateString() + "' \r\nAND RM03_SEQU >= " + dFirstCall.ToString()+ " AND RM03_SEQU <= " + dLastCall.ToString() + " )ROUTSTATS";
			DataView dv = _m_dbCompany.GetDataView(strSQL, "Stats");
			// The aggregate normally returns one row even when nothing matches, so the else branch
			// covers an empty view.
			if (dv.Count > 0)
			{
                TxUOM uom = new TxUOM(dv[0]["cd14_voluom"].ToString());
                // Builds a plural label: a description ending in "s" in any case is used as is,
                // otherwise "s" is appended, so "Yard" becomes "Yards: ".
                if(uom.Description.ToUpper().EndsWith("S"))
				    this.lblYards.Text = uom.Description + ": ";
                else
                    this.lblYards.Text = uom.Description + "s: ";                    	
                // Both totals are shown with two decimals, while the reset branches show "0.0".
                this.lblYardsVal.Text = Convert.ToDecimal(dv[0]["totalyards"]).ToString("0.00");
				this.lblLiftsVal.Text = Convert.ToDecimal(dv[0]["totallifts"]).ToString("0.00");
			}
			else
			{
				this.lblYards.Text = "Yards: ";
				this.lblYardsVal.Text = "0.0";
				this.lblLiftsVal.Text = "0.0";
			}
		}

		/// <summary>
		/// Decides whether btnLEED shows and whether it turns green, meaning a LEED breakdown
		/// exists. The early returns leave the button exactly as it was. A visible button needs a
		/// LEED site and at least one grid row whose material is LEED-flagged and measured
		/// suitably.
		/// </summary>
		private void CheckLEEDVisibility()
		{
            RefreshEmailButton();
            // The nested test returns only when both customer and site are blank; a single blank
            // field passes through.
            if (txtCustomerNum.Text == "" && txtSiteNum.Text == "")
            {
                if (txtCustomerNum.Text == "" || txtSiteNum.Text == "")
                {
                    return;
                }
            }

            // int.Parse throws on non-numeric, non-blank text; a blank or zero customer leaves the
            // button untouched.
            if (string.IsNullOrWhiteSpace(txtCustomerNum.Text) || int.Parse(txtCustomerNum.Text) == 0)
            {
                return;
            }

			// Starts hidden and blue; the material loop below is the only place that shows it
			// again.
			this.btnLEED.Visible = false;
            this.btnLEED.BackColor = Color.LightBlue;
			
            // For a saved ticket, the site's LEED flag is read from the first ticket row. If the
            // row has none, it is loaded through TxSite and written into that row so later calls
            // skip the lookup. A failure returns with the button hidden.
            if (DisposalTickets != null && DisposalTickets.Count > 0)
			{
                if (DisposalTickets[0]["CM04_LEED"] != DBNull.Value)
                {
                    _bLEEDSite = (bool)DisposalTickets[0]["CM04_LEED"];
                }
                else
                {
                    try
                    {
                        TxSite site = new TxSite(Convert.ToInt32(txtCustomerNum.Text), Convert.ToInt32(txtSiteNum.Text));
                        DisposalTickets[0]["CM04_LEED"] = site.LEEDSite;
                        _bLEEDSite = site.LEEDSite;
                    }
                    catch
                    {
                        return;
                    }
                }

                // -1 stands for no LEED record; a non-LEED site returns here with the button
                // hidden.
                _iLeedID = -1;
                if (_bLEEDSite)
                {
                    _iLeedID = GetLeedID(DisposalTickets[0]["LM02_DSTE"].ToString(),
                        DisposalTickets[0]["LM02_NUMB"].ToString());
                }
                else
                {
                    return;
                }
			}
            
            if (_iLeedID != -1)
            {
                // A ticket with at least one leedw_breakdown row for its LEED id gets a green
                // button.
                int count = (int)_m_dbCompany.ExecuteScalar("select count(*) from leedw_breakdown where leedw_ticketid="
                    + _iLeedID);
                if (count > 0)
                {
                    this.btnLEED.BackColor = Color.LightGreen;
                }
                else
                {
                    this.btnLEED.BackColor = Color.LightBlue;
                }
            }

            // For a new ticket, _bLEEDSite and _iLeedID keep the values they held before this
            // call.
            if (_bLEEDSite)
            {
                foreach (DataRowView row in ((DataView)this.dgMaterials.DataSource))
                {
                    TxUOM DispUOM = new TxUOM(row["dispuom"].ToString());
                    DataRowView LMmod = (((DataView)this.colMaterial.DataSource).Cast<DataRowView>())
                        .FirstOrDefault((DataRowView rows) => rows["MATL"].ToString().Equals(row["DispMaterial"].ToString(), StringComparison.OrdinalIgnoreCase));
                    // Skips a row when its material is not in the material list or its UOM type
                    // ranks above TONS. It also skips a TONS row without a positive LEED weight,
                    // or a material whose LM04_LEED flag is false. The first row that is not
                    // skipped shows the button and ends the loop.
                    if (LMmod == null ||
                        DispUOM.Type > (int)TxUOM.UOMTypes.TONS ||
                        (DispUOM.Type == (int)TxUOM.UOMTypes.TONS && (row["leedWeight"] == DBNull.Value 
                            || Convert.ToDecimal(row["leedWeight"]) <= 0.00M)) ||
                        !Convert.ToBoolean(LMmod["LM04_LEED"].ToString()))
                    {
                        continue;
                    }

                    this.btnLEED.Visible = true;

                    // For an unsaved ticket, the cached _leeds view is filtered to this facility
                    // and ticket number, excluding matlid 1; any match turns the button green.
                    if (_tempSave && _leeds != null && _leeds.Count > 0 && this.cmbFacility_ne.SelectedIndex > -1 && this.txtTicketNum_ne.Text != "")
                    {
                        this._leeds.RowFilter = "leedw_matlid <> 1 and leedw_facility='" + this.cmbFacility_ne.SelectedValue.ToString() + "' and leedw_numb='" + CommonUtility.CheckSingleQuotation(txtTicketNum_ne.Text) + "'";
                        if (_leeds.Count > 0)
                        {
                            this.btnLEED.BackColor = Color.LightGreen;
                        }
                        // The filter is cleared straight away so other users of _leeds see every
                        // row again.
                        this._leeds.RowFilter = "";
                    }

                    break;
                }
            }
		}

		/// <summary>
		/// Runs after a sequence/route change: it updates the combos, marks the ticket changed, and
		/// refreshes statistics unless loading or saving. Then it re-evaluates LEED and the email
		/// button before possibly warning about an existing breakdown.
		/// </summary>
		private void SequenceChange(bool checkCombos)
		{
			_CheckCombos(checkCombos);
			this.bHasChanges = true;

            if (!this.bLoading && !this.bSaving)
                SetStatisticLabels();

            CheckLEEDVisibility();
            RefreshEmailButton();

            // The warning is checked only outside loading and only when the LEED button was just
            // made visible and cached LEED rows exist.
            if (!bLoading && this.btnLEED.Visible && this._leeds != null && this._leeds.Count > 0)
            {
                this._leeds.RowFilter = "leedw_matlid <> 1 and leedw_facility='" + this.cmbFacility_ne.SelectedValue.ToString() + "' and leedw_numb='" + CommonUtility.CheckSingleQuotation(txtTicketNum_ne.Text) + "'";
                // The warning is shown when the first filtered row has leedw_py set to false,
                // which the message calls a breakdown recorded by yardage.
                if (this._leeds.Count > 0 && !Convert.ToBoolean(this._leeds[0]["leedw_py"]))
                {
                    TxMessageDialog.Show("LEED Breakdown has previously been recorded by Yardage. Please review the LEED Breakdown to ensure the breakdown is valid.", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Clears the filter so _leeds is left unfiltered for later callers.
                this._leeds.RowFilter = "";
            }
		}

		#region Dynamic Items details editor
		/// <summary>
		/// Each data column has an Old shadow copy. The columns are compared in a fixed order
		/// (disposal material, qty, UOM, rate, rate UOM, then billing qty, UOM, rate, rate UOM),
		/// and only the first difference runs its update chain in this call.
		/// </summary>
		private void _UpdateMaterialDetails(DataRowView drv)
		{
            bool bMaterialDetailChange = false;
			// A cleared material is not treated as a change, so the row keeps its previous
			// details.
			if (drv[DGColNameDispMaterial] != DBNull.Value && drv[DGColNameDispMaterial].ToString() != drv[DGColNameOldDispMaterial].ToString())
			{
                _DispMaterialRelatedUpdate(drv);
                bMaterialDetailChange = true;
			}
			else if (drv[DGColNameDispQty].ToString() != drv[DGColNameOldDispQty].ToString())
			{
                // Clearing the quantity cell restores the old quantity before recalculating.
                if (drv[DGColNameDispQty] == DBNull.Value)
                    drv[DGColNameDispQty] = drv[DGColNameOldDispQty];
                _DispQtyRelatedUpdate(drv);
                bMaterialDetailChange = true;
			}
			else if (drv[DGColNameDispUOM] != DBNull.Value && drv[DGColNameDispUOM].ToString() != drv[DGColNameOldDispUOM].ToString())
			{
                _DispUOMRelatedUpdate(drv);
                bMaterialDetailChange = true;
			}
            else if (drv[DGColNameDispRate].ToString() != drv[DGColNameOldDispRate].ToString())
			{
                if (drv[DGColNameDispRate] == DBNull.Value)
                    drv[DGColNameDispRate] = drv[DGColNameOldDispRate];
                _DispRateRelatedUpdate(drv);
                bMaterialDetailChange = true;
			}
            else if (drv[DGColNameDispUOMofRate] != DBNull.Value && drv[DGColNameDispUOMofRate].ToString() != drv[DGColNameOldDispUOMofRate].ToString())
			{
                _DispUOMofRateRelatedUpdate(drv);
                bMaterialDetailChange = true;
			}
			else if (drv[DGColNameBillingQty].ToString() != drv[DGColNameOldBillingQty].ToString())
			{
                // The billing updates parse customer, site and service with int.Parse, which
                // throws when any of them is blank or non-numeric.
                _BillingQtyRelatedUpdate(int.Parse(txtCustomerNum.Text.Trim()), int.Parse(txtSiteNum.Text.Trim()), int.Parse(txtServiceNum.Text.Trim()), drv);
                bMaterialDetailChange = true;
			}
			else if (drv[DGColNameBillingUOM] != DBNull.Value && drv[DGColNameBillingUOM].ToString() != drv[DGColNameOldBillingUOM].ToString())
			{
                _BillingUOMRelatedUpdate(int.Parse(txtCustomerNum.Text.Trim()), int.Parse(txtSiteNum.Text.Trim()), int.Parse(txtServiceNum.Text.Trim()), drv);
                bMaterialDetailChange = true;
			}
            else if (drv[DGColNameBillingRate].ToString() != drv[DGColNameOldBillingRate].ToString())
            {
                _BillingRateRelatedUpdate(int.Parse(txtCustomerNum.Text.Trim()), int.Parse(txtSiteNum.Text.Trim()), int.Parse(txtServiceNum.Text.Trim()), drv);
                bMaterialDetailChange = true;
            }
            else if (drv[DGColNameBillingUOMofRate] != DBNull.Value && drv[DGColNameBillingUOMofRate].ToString() != drv[DGColNameOldBillingUOMofRate].ToString())
            {
                _BillingUOMofRateRelatedUpdate(int.Parse(txtCustomerNum.Text.Trim()), int.Parse(txtSiteNum.Text.Trim()), int.Parse(txtServiceNum.Text.Trim()), drv);
                bMaterialDetailChange = true;
            }
            // The update chains also rewrite rate, UOM, quantity and totals, so every Old column
            // is resynced here to keep those derived changes from counting as new edits on the
            // next call.
            if (bMaterialDetailChange)
            {
                // update the old values here so I can reuse the old values to check individually and won't need to check all column values for changes. 
                drv[DGColNameOldDispMaterial] = drv[DGColNameDispMaterial];
                drv[DGColNameOldDispQty] = drv[DGColNameDispQty];
                drv[DGColNameOldDispRate] = drv[DGColNameDispRate];
                drv[DGColNameOldDispUOMofRate] = drv[DGColNameDispUOMofRate];
                drv[DGColNameOldDispTotal] = drv[DGColNameDispTotal];
                drv[DGColNameOldDispUOM] = drv[DGColNameDispUOM];

                drv[DGColNameOldBillingQty] = drv[DGColNameBillingQty];
                drv[DGColNameOldBillingRate] = drv[DGColNameBillingRate];
                drv[DGColNameOldBillingUOMofRate] = drv[DGColNameBillingUOMofRate];
                drv[DGColNameOldBillingTotal] = drv[DGColNameBillingTotal];
                drv[DGColNameOldBillingUOM] = drv[DGColNameBillingUOM];
            }
		}

		/// <summary>
		/// Called when the grid's current cell moves; it processes the row the user left,
		/// identified by _dgcellPreviousCell, if that row index is still inside the view.
		/// </summary>
		private void _PerformMaterialUpdates()
		{
            if (this._dgcellPreviousCell.RowNumber >= 0 && this._dgcellPreviousCell.RowNumber < ((DataView)this.dgMaterials.DataSource).Count)
			{
                DataRowView drv = ((DataView)this.dgMaterials.DataSource)[this._dgcellPreviousCell.RowNumber];
				// A material value of "{{" marks the row deleted and commits the edit instead of
				// recalculating it.
				if (drv[DGColNameDispMaterial].ToString().Equals("{{"))
				{
					drv["Deleted"] = 1;
					drv.EndEdit();
				}
				else
				{
					// The row's current values are compared with the snapshot in
					// _oaPreviousItemDetail, and only a difference triggers recalculation.
					object[] values = ((DataView)this.dgMaterials.DataSource)[this._dgcellPreviousCell.RowNumber].Row.ItemArray;
					DataRowView drvNew = ((DataView)this.dgMaterials.DataSource)[this._dgcellPreviousCell.RowNumber];
					if (!CommonUtility.SimpleCompare(values, this._oaPreviousItemDetail))
					{
						this._UpdateMaterialDetails(drvNew);
					}

                    // When the user moved to a different row, the note box text is saved into the
                    // row left (its prior note kept in OldNote2) and then loaded from the new
                    // current row.
                    if (this._dgcellPreviousCell.RowNumber != this.dgMaterials.CurrentRowIndex)
                    {
                        DataRowView newrow = ((DataView)this.dgMaterials.DataSource)[this.dgMaterials.CurrentRowIndex];
                        drvNew[DGColNameOldNote2] = drvNew[DGColNameNote2];
                        drvNew[DGColNameNote2] = this.txtNote2.Text;
                        this.txtNote2.Text = newrow[DGColNameNote2].ToString();
                    }
				}
			}
			else if (((DataView)this.dgMaterials.DataSource).Count > 0)
			{
				// With no valid previous row, only the note box is loaded from the current row.
				DataRowView newrow = ((DataView)this.dgMaterials.DataSource)[this.dgMaterials.CurrentRowIndex];
				this.txtNote2.Text = newrow[DGColNameNote2].ToString();
			}
			// Material changes can alter LEED eligibility and email availability, so both are
			// re-evaluated after every move.
			this.CheckLEEDVisibility();
            RefreshEmailButton();
		}

		/// <summary>
		/// Resets the row to the selected facility's terms for the new material on the ticket date.
		/// It uses the facility's disposal UOM and rate (0 with a message when no rate exists) and
		/// clears the LEED weight. It then reruns the quantity chain from zero.
		/// </summary>
		private void _DispMaterialRelatedUpdate(DataRowView drv)
		{
			string material = drv[DGColNameDispMaterial].ToString();
            // Get UOM according to disposal facility's quantityUOM of related material.
            string dispUOM = this.txFacility.DisposalUOM(material, this.dtTicketDate_ne.Value);
            if (this.txFacility.HasDisposalRate(material, dispUOM, this.dtTicketDate_ne.Value))
            {
                // UOMDriver is same as UOM of the material.
                drv[DGColNameDispRate] = this.txFacility.DisposalRate(material, ref dispUOM, dtTicketDate_ne.Value, true);
            }
            else
            {
                TxMessageDialog.Show("The current facility does not have a default disposal rate for the selected material and UOM type '" + dispUOM + "'.", "No Disposal Rate",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                drv[DGColNameDispRate] = 0.00M;
            }

            drv[DGColNameDispUOM] = dispUOM;
            drv[DGColNameDispUOMofRate] = dispUOM; // same as dispUOM since it's based off the facility's disposal rate.

			drv[DGColNameLEEDWeight] = DBNull.Value;
			drv[DGColNameLEEDWeightUOM] = DBNull.Value;

            // Starting from 0 lets _DispQtyRelatedUpdate apply the facility minimum quantity.
            drv[DGColNameDispQty] = 0.00M; // set to 0 so that it would trigger minimum qty code if any.
			_DispQtyRelatedUpdate(drv);
		}

		/// <summary>
		/// Applies the facility minimum, recomputes the disposal total and, unless the ticket is
		/// Confirmed or _IsOBWeigh is set, reinitializes the billing charges.
		/// </summary>
		private void _DispQtyRelatedUpdate(DataRowView drv)
		{
            string material = drv[DGColNameDispMaterial].ToString();
            decimal dispQty = (decimal)drv[DGColNameDispQty];
			string dispUOM = drv[DGColNameDispUOM].ToString();
			decimal dispRate = (decimal)drv[DGColNameDispRate];
			string dispUOMofRate = drv[DGColNameDispUOMofRate].ToString();

            // The minimum is looked up for the material's default disposal UOM, expressed in the
            // row's UOM, on the ticket date.
            decimal FacMinQty = this.txFacility.GetFacilityMinDispQty(material, this.txFacility.DisposalUOM(material, this.dtTicketDate_ne.Value), dispUOM, this.dtTicketDate_ne.Value);
            // The minimum replaces the quantity only when the quantity is exactly zero and the
            // rounded minimum is larger. A 1.50 minimum turns 0 into 1.50 with a message, while a
            // quantity of 0.50 stays as entered.
            if (decimal.Round(FacMinQty,2) > decimal.Round(dispQty,2) && dispQty == 0.00M)
            {
                TxMessageDialog.Show("The selected facility has a minimum disposal quantity of " + FacMinQty.ToString("0.00") + " " + dispUOM + ". The related information has been adjusted accordingly.",
                    "Facility Minimum", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                dispQty = FacMinQty;
            }

			drv[DGColNameDispQty] = dispQty;
			this._CalculateDispTotal(drv);

			// Updates billing and disposal info
			if (this.iStatus != (int)TicketStatus.Confirmed && !this._IsOBWeigh)
			{
				// Billing setup parses customer, site and service with int.Parse, so those fields
				// must hold integers here.
				this._InitializeBillingCharges(int.Parse(txtCustomerNum.Text.Trim()), int.Parse(txtSiteNum.Text.Trim()), int.Parse(txtServiceNum.Text.Trim()), drv);
			}
		}

		/// <summary>
		/// Switches the row's disposal quantity UOM. The new UOM must convert to the rate's UOM or
		/// the change is undone. The quantity is converted from the old UOM where possible, and the
		/// quantity chain then reruns.
		/// </summary>
		private void _DispUOMRelatedUpdate(DataRowView drv)
		{
			string material = drv[DGColNameDispMaterial].ToString();
			decimal dispQty = (decimal)drv[DGColNameDispQty];
			string dispUOM = drv[DGColNameDispUOM].ToString();
			string dispOldUOM = drv[DGColNameOldDispUOM].ToString();
			decimal dispRate = (decimal)drv[DGColNameDispRate];
			string dispUOMofRate = drv[DGColNameDispUOMofRate].ToString();

			// CHECK IF THERE'S CONVERSION FACTOR BETWEEN NEW UOM TO USE AND UOM OF RATE
			if (!TxUOM.HasConversionFactor(dispUOM, dispUOMofRate))
			{
				// Without a factor to the rate UOM, the old UOM is restored and committed, and
				// nothing is recalculated.
				TxMessageDialog.Show("There's no conversion factor or cannot convert from '" + dispUOM + "' to '" + dispUOMofRate + "'.", 
					"Cannot Convert UOM Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				drv[DGColNameDispUOM] = drv[DGColNameOldDispUOM];
				drv.EndEdit();
				return;
			}

			// CONVERT QUANTITY TO USE THE NEW UOM
			decimal convFactor = 1M;
			// convFactor converts the old quantity into the new UOM; a factor of 2 turns 1.5 into
			// 3. If no factor exists and the user still continues, the quantity is multiplied by
			// whatever factor the call set.
			if (!TxUOM.HasConversionFactor(dispOldUOM, dispUOM, out convFactor))
			{
				if (TxMessageDialog.Show("The system cannot convert the disposal quantity from UOM type '" + dispOldUOM + "' to UOM type '" + dispUOM + "', do you want to continue with the UOM change?.",  
					"Cannot Convert UOM Type", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
					System.Windows.Forms.DialogResult.No)
				{
					drv[DGColNameDispUOM] = drv[DGColNameOldDispUOM];
					drv.EndEdit();
					return;
				}
			}
			dispQty = convFactor * dispQty;

            // A UOM type ranked below TONS sets the LEED weight to 0 and clears its UOM.
            if (new TxUOM(drv[DGColNameDispUOM].ToString()).Type < (int)TxUOM.UOMTypes.TONS)
            {
				drv[DGColNameLEEDWeight] = 0.00;
				drv[DGColNameLEEDWeightUOM] = DBNull.Value;
            }

            drv[DGColNameDispQty] = dispQty;
            // Stores the converted quantity and reruns minimum, total and billing calculations.
            _DispQtyRelatedUpdate(drv);
		}

		/// <summary>
		/// A rate change only recomputes the disposal total; unlike a quantity change, it does not
		/// reinitialize billing charges.
		/// </summary>
		private void _DispRateRelatedUpdate(DataRowView drv)
		{
			// COMPUTE FOR THE DISPOSAL TOTAL
			this._CalculateDispTotal(drv);
		}
	}
	#endregion

}
