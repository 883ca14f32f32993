/*
 * Handles the events of the disposal ticket dialog: date and route changes rebuild the route and
 * call combos, and facility changes reload the facility, its materials and the ticket lookup. The
 * materials grid snapshots its current row when entered and pushes pending edits when left or when
 * the cell changes, while Save & New saves and then reinitializes the form but keeps the dates and
 * facility. The handlers share tracking state: the previous route date and selected indexes, the
 * bDateLeave and _bIgnoreComboChange guards, creatingNew, bHasChanges and the record lock. Order
 * matters: the Enter handler must record the date before Leave compares it, and bDateLeave set by
 * the date handler silences the route warning once.
 */
#define REMOVE_TICKET_STATUS

using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using JalreRa.LEED;
using Microsoft.Web.WebView2.WinForms;

using application = System.Windows.Forms.Application;
using Exception = System.Exception;
using TxObjects;



using UOMType = TxObjects.TxUOM.UOMTypes;

namespace JalreRa.DisposalTickets
{
    /// <summary>  A dialog to add/modify Disposal Tickets </summary>
    public partial class dlgAddModifyDisposalTicket : JalreRa.MDIChildFormBase.TxUIBaseForm
    {
        /// <summary>
        /// Rebuilds routes and calls only when the date differs from the value captured on entry,
        /// so tabbing through the picker without a change does nothing.
        /// </summary>
        private void dtRouteDate_Leave(object sender, EventArgs e)
        {
            if (dtRouteDate.Value == previousRouteDate)
                return;

            // Tells cmbRoute_SelectedIndexChanged that the coming route change comes from a date
            // change, so it skips the call-sequence reset warning; that handler clears the flag
            // again.
            bDateLeave = true;

            InitializeRouteCombo(0);

            // Index 0 is treated as no route throughout this dialog, so calls are reloaded only
            // for a real route.
            if (cmbRoute.SelectedIndex > 0)
            {
                // The selected value goes through its string form to an int; a non-numeric value
                // throws FormatException.
                InitializeCallCombo(Convert.ToInt32(cmbRoute.SelectedValue.ToString()));
            }

            // Time in and time out take the full route date value, time part included.
            dtpTimeIn.Value = dtRouteDate.Value;
            dtpTimeOut.Value = dtRouteDate.Value;
        }

        private void dtRouteDate_Enter(object sender, EventArgs e)
        {
            // Stored here so dtRouteDate_Leave can tell whether the user actually changed the
            // date.
            previousRouteDate = dtRouteDate.Value;
        }

        private void cmbFacility_ne_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For an existing ticket being edited, a facility change reloads the ticket; for a new
            // or temporarily saved ticket the material grid is simply emptied.
            if (!_tempSave && !creatingNew)
            {
                // Comparing with iFacilitySelectedIndex ignores events that reselect the same
                // facility; an empty ticket number means there is nothing to look up.
                if (this.txtTicketNum_ne.Text != "" && this.cmbFacility_ne.SelectedIndex != iFacilitySelectedIndex)
                {
                    // strFacility still holds the previously selected facility code here, because
                    // it is updated only further down in this handler.
                    if (FindTicket(strFacility, this.txtTicketNum_ne.Text))
                    {
                        if (txRecLock != null)
                        {
                            txRecLock.ReleaseLock();
                        }
                    }
                    else
                    {
                        (this.dgMaterials.DataSource as DataView).Table.Clear();
                    }
                }
            }
            else
            {
                (this.dgMaterials.DataSource as DataView).Table.Clear();
            }

            // A SelectedIndex of -1 means nothing is selected, so no facility object is built and
            // materials are not reloaded.
            if (cmbFacility_ne.SelectedIndex >= 0)
            {
                // The facility is built from the DSTE column of the selected row of the combo's
                // DataView, not from SelectedValue.
                txFacility = new TxObjects.TxFacility(((cmbFacility_ne.DataSource as DataView)[cmbFacility_ne.SelectedIndex]["DSTE"].ToString()), true);
                InitializeMaterialCombo(true);

                // While the form is loading, the ticket lookup is skipped; otherwise the
                // ticket-number Leave handler is called directly with null arguments so the ticket
                // is looked up again under the new facility.
                if (!this.bLoading)
                {
                    this.txtTicketNum_ne_Leave(null, null);
                }
            }

            // Becomes an empty string when nothing is selected; together with the stored index it
            // is the baseline that the next facility change compares against.
            strFacility = cmbFacility_ne.SelectedIndex >= 0 ? cmbFacility_ne.SelectedValue.ToString() : "";
            iFacilitySelectedIndex = cmbFacility_ne.SelectedIndex;

            DefaultsSelected();

            // When the dialog was opened from route master dispatch, the search button stays
            // disabled after every facility change.
            if (_FromRouteMasterDispatch)
                btnSearch.Enabled = false;
        }

        private void cmbRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set while this handler resets the route itself, so the SelectedIndexChanged event
            // raised by that reset returns here at once.
            if (_bIgnoreComboChange == true)
                return;

            // Only a real change of index marks the ticket as changed or triggers the sequence
            // reset.
            if (iRouteSelectedIndex != cmbRoute.SelectedIndex)
            {
                bHasChanges = true;

                if (bDateLeave == false && cmbRoute.SelectedIndex >= 0)
                {
                    // && binds tighter than ||, so this reads as call 1 selected, or call 2
                    // selected on a ticket that is not invoiced.
                    if (cmbCall1.SelectedIndex > 0 || cmbCall2.SelectedIndex > 0 && !bInvoiced)
                    {
                        // After the warning, customer, site and service are reset to 0, billing
                        // data is cleared and the statistic labels are refreshed, because the old
                        // call sequence no longer matches the route.
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Changing the route number will reset the call sequence information!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        InitializeCustomer(0);
                        InitializeSite(0, 0);
                        InitializeService(0, 0, 0);
                        _ResetBillingData();
                        SetStatisticLabels();
                    }
                }
            }

            // With a real route the call combos are rebuilt; with no route both combos are emptied
            // and the activity and cost labels are hidden.
            if (cmbRoute.SelectedIndex > 0)
            {
                InitializeCallCombo(Convert.ToInt32(cmbRoute.SelectedValue.ToString()));
            }
            else
            {
                cmbCall1.Items.Clear();
                cmbCall2.Items.Clear();
                cmbCall1.Text = "";
                cmbCall2.Text = "";

                lblActivity.Hide();
                lblActivityName.Hide();
                lblCost.Visible = false;
                lblCostTitle.Visible = false;
            }

            // Saves the new index as the baseline for the next change and clears bDateLeave, so
            // the next user change warns again.
            iRouteSelectedIndex = cmbRoute.SelectedIndex;
            bDateLeave = false;

            // Example: a route with no calls on the chosen date shows the error and falls back to
            // index 0; the event raised by that assignment returns early because of the guard, so
            // PopulateDefaults is not reached for the rejected route.
            if (cmbCall1.Items.Count == 0 && cmbRoute.SelectedIndex > 0 && iRouteSelectedIndex > 0)
            {
                _bIgnoreComboChange = true;

                MelveZo.MessageDialogs.TxMessageDialog.Show("There are no calls for this route and date!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbRoute.SelectedIndex = 0;
                cmbRoute.Focus();
                cmbCall1.Items.Clear();
                cmbCall2.Items.Clear();
                cmbCall1.Text = "";
                cmbCall2.Text = "";

                _bIgnoreComboChange = false;
                return;
            }

            // Reached only when the route has calls or no route is selected.
            PopulateDefaults(false);
        }

        private void cmbCall1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and blank entries do not count as a chosen call; SequenceChange gets true
            // for the first call combo and false for the second.
            if (this.cmbCall1.Items.Count > 0 && this.cmbCall1.SelectedIndex > 0 && this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString().Length > 0)
                SequenceChange(true);
        }

        private void cmbCall2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbCall2.Items.Count > 0 && this.cmbCall2.SelectedIndex > 0 && this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString().Length > 0)
                SequenceChange(false);
        }

        private void dlgAddModifyDisposalTicket_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Releasing the lock on close keeps the ticket record from staying locked after the
            // dialog is gone.
            if (txRecLock != null)
                txRecLock.ReleaseLock();

            // The grid layout is saved under the key "Add Modify Disposal Tickets".
            TxUserPrefs.SaveTableSettings("Add Modify Disposal Tickets", dgMaterials);
        }

        private void dgMaterials_Leave(object sender, System.EventArgs e)
        {
            // Leaving the grid and moving to another cell both push pending edits through
            // _PerformMaterialUpdates before anything else happens.
            _PerformMaterialUpdates();
        }

        private void dgMaterials_CurrentCellChanged(object sender, System.EventArgs e)
        {
            _PerformMaterialUpdates();

            // After the edits are pushed, the new current row's values and cell become the
            // snapshot that the next change is compared against.
            if ((dgMaterials.DataSource as DataView).Count > 0)
            {
                _oaPreviousItemDetail = (dgMaterials.DataSource as DataView)[dgMaterials.CurrentRowIndex].Row.ItemArray;
                _dgcellPreviousCell = dgMaterials.CurrentCell;

                // DBNull counts as not "V"; a row with rate type "V" makes billing rate, total and
                // UOM read-only, and any other row makes them editable again.
                bool blIsVictoria = ((dgMaterials.DataSource as DataView)[dgMaterials.CurrentRowIndex]["RATETYPE"] != DBNull.Value && ((dgMaterials.DataSource as DataView)[dgMaterials.CurrentRowIndex]["RATETYPE"].ToString() == "V"));
                colBillingRate.ReadOnly = blIsVictoria;
                colBillingRate.MakeCellsUnEditable = blIsVictoria;
                colTotalBilling.ReadOnly = blIsVictoria;
                colTotalBilling.MakeCellsUnEditable = blIsVictoria;
                colBillingUOM.ReadOnly = blIsVictoria;
                colBillingUOM.MakeCellsUnEditable = blIsVictoria;
            }

            // Defaults, LEED visibility and the email button are refreshed on every cell change,
            // even when the grid is empty.
            DefaultsSelected();
            CheckLEEDVisibility();
            RefreshEmailButton();
        }

        private void dgMaterials_Enter(object sender, System.EventArgs e)
        {
            // On entering the grid, each current display and billing value is copied into its
            // matching Old column, so later edits can be compared with the values as they were on
            // entry.
            if ((dgMaterials.DataSource as DataView).Count > 0)
            {
                _oaPreviousItemDetail = (dgMaterials.DataSource as DataView)[dgMaterials.CurrentRowIndex].Row.ItemArray;
                _dgcellPreviousCell = dgMaterials.CurrentCell;
                DataRowView row = (dgMaterials.DataSource as DataView)[dgMaterials.CurrentRowIndex];

                row[DGColNameOldDispMaterial] = row[DGColNameDispMaterial];
                row[DGColNameOldDispQty] = row[DGColNameDispQty];
                row[DGColNameOldDispRate] = row[DGColNameDispRate];
                row[DGColNameOldDispUOMofRate] = row[DGColNameDispUOMofRate];
                row[DGColNameOldDispTotal] = row[DGColNameDispTotal];
                row[DGColNameOldDispUOM] = row[DGColNameDispUOM];
                row[DGColNameOldBillingQty] = row[DGColNameBillingQty];
                row[DGColNameOldBillingRate] = row[DGColNameBillingRate];
                row[DGColNameOldBillingUOMofRate] = row[DGColNameBillingUOMofRate];
                row[DGColNameOldBillingTotal] = row[DGColNameBillingTotal];
                row[DGColNameOldBillingUOM] = row[DGColNameBillingUOM];
                row[DGColNameOldNote2] = row[DGColNameNote2];
                // The note box is filled from the row's Note2 value so it matches the current grid
                // row.
                txtNote2.Text = row[DGColNameNote2].ToString();
            }
        }

        private void btnSaveNew_Click(object sender, System.EventArgs e)
        {
            // The defaults below stay in place unless the dialog came from route master dispatch.
            int iCust = 0;
            int iSite = 0;
            int iServ = 0;
            int iRoute = 0;
            string strCustName = "";
            string strSiteName = "";
            string strServName = "";
            string strCall1 = "0.00";
            string strCall2 = "0.00";

            // The dispatch context is captured before saving, because the reinitialization below
            // clears these controls.
            if (_FromRouteMasterDispatch)
            {
                iCust = Convert.ToInt32(txtCustomerNum.Text);
                iSite = Convert.ToInt32(txtSiteNum.Text);
                iServ = Convert.ToInt32(txtServiceNum.Text);
                strCustName = lblCustomer.Text;
                strSiteName = txtSite.Text;
                strServName = txtService.Text;
                // Throws if either call combo has no selection; the unboxing cast needs
                // SelectedValue to hold an int.
                strCall1 = cmbCall1.SelectedItem.ToString();
                strCall2 = cmbCall2.SelectedItem.ToString();
                iRoute = (int)(cmbRoute.SelectedValue);
            }

            // A failed verification skips the save and reset but still runs the dispatch handling
            // and LEED reset below.
            if (VerifyEntry())
            {
                DateTime dtTicketDate = dtTicketDate_ne.Value;
                DateTime dtRouteDate = this.dtRouteDate.Value;
                int iFac = this.cmbFacility_ne.SelectedIndex;

                // While creatingNew is true, restoring the facility index below makes
                // cmbFacility_ne_SelectedIndexChanged empty the grid instead of looking up a
                // ticket.
                creatingNew = true;
                SaveChanges(true);
                this.iStatus = 0;

                if (txRecLock != null)
                    txRecLock.ReleaseLock();

                // Clearing the facility code, ticket and ticket number before reloading makes the
                // form start a new ticket instead of reopening the saved one.
                strFacilityCode = "";
                strTicket = "";
                txtTicketNum_ne.Text = "";
                this.InitializeVariables();
                dlgAddModifyDisposalTicket_Load(null, null);
                dgMaterials.DataSource = null;
                // The grid's data source is detached and then set up again, so the new ticket
                // starts with a fresh material grid.
                _SetupGridDatasource();
                dtTicketDate_ne.Value = dtTicketDate;
                this.dtRouteDate.Value = dtRouteDate;
                // Time in and time out are set from the ticket date, not the route date.
                dtpTimeIn.Value = dtTicketDate;
                dtpTimeOut.Value = dtTicketDate;
                // Restoring the facility index raises the facility handler, which rebuilds the
                // facility object and its material list.
                cmbFacility_ne.SelectedIndex = iFac;

                // creatingNew is true at this point, so the route combo is rebuilt whenever
                // _resetRoute is set; iRoute stays 0 unless the dialog came from dispatch.
                if (_resetRoute && creatingNew == true)
                {
                    InitializeRouteCombo(iRoute);
                }

                creatingNew = false;

                // WHERE 1 = 2 returns no rows, so this yields an empty IMAGES view with the
                // expected columns, and the new ticket starts with no images.
                _images = _m_dbCompany.GetDataView("SELECT IM03_ID as ID, " +
                                                                "IM03_NAME as NAME, " +
                                                                "IM03_NOTE AS NOTE, " +
                                                                "'' AS SHORTNAME, " +
                                                                "IM03_FAC,IM03_NUMB, 'U' as STATUS, CAST(1 as bit) as IM03_ATTACHTOINVOICE " +
                                                                "FROM IM03 " +
                                                                "WHERE 1 = 2", "IMAGES");

                LoadLEED();
            }

            if (_FromRouteMasterDispatch)
            {
                // Save-and-new on a route reloads the calls if needed, selects the first real call
                // in call 1 and the last entry in call 2, locks the customer fields and returns
                // early, skipping the LEED reset at the end.
                if (_SaveAndNewOnRoute)
                {
                    if (cmbCall1.Items.Count == 0 && cmbCall2.Items.Count == 0)
                    {
                        InitializeCallCombo(iRoute);
                    }
                    cmbCall1.SelectedIndex = 1;
                    cmbCall2.SelectedIndex = cmbCall2.Items.Count > 0 ? cmbCall2.Items.Count - 1 : 0;
                    txtCustomerNum.Enabled = false;
                    txtSiteNum.Enabled = false;
                    txtServiceNum.Enabled = false;
                    btnSearch.Enabled = false;
                    return;
                }
                else
                {
                    // Otherwise the captured customer, site and service are put back and locked,
                    // so the next ticket stays on the same dispatch stop.
                    txtCustomerNum.Text = iCust.ToString();
                    txtSiteNum.Text = iSite.ToString();
                    txtServiceNum.Text = iServ.ToString();
                    lblCustomer.Text = strCustName;
                    txtSite.Text = strSiteName;
                    txtService.Text = strServName;

                    // When the saved ticket spanned a range of calls, both combos return to
                    // _orig_startSequence formatted as "00.00" (3 becomes "03.00"); a single call
                    // is restored as it was.
                    if (strCall1 != strCall2)
                    {
                        cmbCall1.SelectedItem = _orig_startSequence.ToString("00.00");
                        cmbCall2.SelectedItem = _orig_startSequence.ToString("00.00");
                    }
                    else
                    {
                        cmbCall1.SelectedItem = strCall1;
                        cmbCall2.SelectedItem = strCall2;
                    }
                    txtCustomerNum.Enabled = false;
                    txtSiteNum.Enabled = false;
                    txtServiceNum.Enabled = false;
                    cmbCall1.Enabled = false;
                    cmbCall2.Enabled = false;
                    btnSearch.Enabled = false;
                    btnSelectFrom.Enabled = false;
                    btnSelectTo.Enabled = false;
                }
            }

            // _iLeedID of -1 means the ticket has no LEED breakdown yet; the button is hidden and
            // its colour reset before LEED data is reloaded.
            btnLEED.Visible = false;
            btnLEED.BackColor = Color.LightBlue;
            _iLeedID = -1;
            LoadLEED();
        }

        private void ColorInactiveCells(object sender, CellFormatEventArgs e)
        {
            // Sets each grid cell's colour and editability from iStatus; any other status value
            // leaves the cell's formatting unchanged.
            DataView dv = this.dgMaterials.DataSource as DataView;

            switch (iStatus)
            {
                case (int)DisposalTicketMode.ModeUpdate:
                    if (e.Column != 0) // don't color yellow column
                        e.ForeBrush = System.Drawing.Brushes.Black;

                    e.UnEditable = false;
                    break;
                // Payable mode greys out and locks columns 1 and 7 to 11 and leaves the rest
                // editable; receivable mode below is the exact inverse.
                case (int)DisposalTicketMode.ModePayable:
                    if (e.Column == 1 || e.Column == 7 || e.Column == 8 || e.Column == 9 || e.Column == 10 || e.Column == 11)
                    {
                        e.ForeBrush = System.Drawing.Brushes.Gray;
                        e.UnEditable = true;
                    }
                    else
                    {
                        e.ForeBrush = System.Drawing.Brushes.Black;
                        e.UnEditable = false;
                    }
                    break;
                case (int)DisposalTicketMode.ModeReceivable:
                    if (e.Column == 1 || e.Column == 7 || e.Column == 8 || e.Column == 9 || e.Column == 10 || e.Column == 11)
                    {
                        e.ForeBrush = System.Drawing.Brushes.Black;
                        e.UnEditable = false;
                    }
                    else
                    {
                        e.ForeBrush = System.Drawing.Brushes.Gray;
                        e.UnEditable = true;
                    }
                    break;
                // View mode greys out and locks every cell.
                case (int)DisposalTicketMode.ModeView:
                    e.ForeBrush = System.Drawing.Brushes.Gray;
                    e.UnEditable = true;
                    break;
            }

            // Columns 12 and 13 are locked after the mode rules whenever the row's material is not
            // LEED or its display UOM is not a weight, even in update mode; material and UOM
            // objects are built for each such cell as it is formatted.
            if (e.Column == 12 || e.Column == 13)
            {
                TxMaterial oMatl = new TxMaterial(dv[e.Row]["DispMaterial"].ToString());
                TxUOM oUOM = new TxUOM(dv[e.Row]["DispUom"].ToString());
                bool bLeedWeight = ((oMatl.LEED == true) && (oUOM.Type == (int)UOMType.Weight));

                if (!bLeedWeight)
                    e.UnEditable = true;
            }
        }

        private void btnImages_Click(object sender, EventArgs e)
        {
            // The copy is taken before the dialog because the dialog is given _images itself, so
            // its edits change that view directly.
            DataTable ImageTable = _images.Table.Copy();
            frmDisposalImages DisposalImagesForm = new frmDisposalImages(_images);
            DisposalImagesForm.ShowDialog();
            DisposalImagesForm.Dispose();

            // Compares every cell as a string; any difference marks the ticket changed, and a
            // changed row count does too, while two empty lists count as unchanged.
            if (ImageTable.Rows.Count > 0 && ImageTable.Rows.Count == _images.Count)
            {
                for (int i = 0; i < ImageTable.Rows.Count; i++)
                {
                    for (int j = 0; j < ImageTable.Columns.Count; j++)
                    {
                        if (!ImageTable.Rows[i][j].ToString().Equals(_images[i][j].ToString()))
                        {
                            this.bHasChanges = true;
                            // This break leaves only the inner loop; the outer loop keeps going,
                            // but bHasChanges is already set.
                            break;
                        }
                    }
                }
            }
            else if (ImageTable.Rows.Count != _images.Count)
                this.bHasChanges = true;
        }


        private void cmbMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Message rows with an empty MsgType show a blank text; the text box is read-only
            // whatever is selected.
            if (this.cmbMessages.SelectedIndex >= 0)
            {
                DataRowView row = (cmbMessages.DataSource as DataView)[this.cmbMessages.SelectedIndex];

                if (row["MsgType"].ToString() != "")
                    txtMessages.Text = row["Message"].ToString();
                else
                    txtMessages.Text = "";

                txtMessages.ReadOnly = true;
            }
        }

        private void btnLEED_Click(object sender, EventArgs e)
        {
            // A record count of 0 or 1 in LEEDW_MATERIAL is treated as having no breakdowns.
            if (this._m_dbData.GetRecordCount("LEEDW_MATERIAL") <= 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("There are no LEED Material breakdowns.", "Precondition");
                return;
            }

            // The save prompt applies unless this is a temporary save without a LEED record; any
            // answer but Yes, or a failed verification, cancels.
            if ((!_tempSave) || (_iLeedID != -1))
            {

                if (this.HasChanges())
                {
                    // Confirm with user that the ticket should be saved before viewing the LEED breakdown.
                    string strMessage = "The ticket must be saved prior to viewing the LEED Breakdown." +
                        "\n Would you like to save and continue?";

                    DialogResult confirm = MelveZo.MessageDialogs.TxMessageDialog.Show(strMessage, "Save Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (confirm)
                    {
                        case DialogResult.Yes:
                            if (VerifyEntry() == false)
                                return;

                            this.SaveChanges(false);

                            break;
                        default:
                            return;
                    }
                }
            }
            int iLeedCount = 0;
            string strLeedMaterial = "";

            // Clone copies only the grid's columns; each grid row whose material is flagged
            // LM04_LEED is added, and First throws if a grid material is missing from the material
            // column's list.
            DataTable LeedEntryTable = ((this.dgMaterials.DataSource as DataView)).Table.Clone();
            foreach (DataRowView row in (this.dgMaterials.DataSource as DataView))
            {
                DataRowView dRow = ((DataView)colMaterial.DataSource).Cast<DataRowView>().First(rows => rows["MATL"].ToString().Equals(row["DispMaterial"].ToString(), StringComparison.OrdinalIgnoreCase));
                if (Convert.ToBoolean(dRow["LM04_LEED"].ToString()))
                {
                    this.btnLEED.Visible = true;
                    LeedEntryTable.Rows.Add(row.Row.ItemArray);
                    strLeedMaterial = dRow["DESCRIPTION"].ToString();
                    iLeedCount++;
                }
            }


            // More than one LEED material stops here, so at most one LEED row reaches the
            // breakdown dialog.
            if (iLeedCount > 1)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Only 1 LEED Material is permitted for a LEED ticket.", "LEED Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dgMaterials.Focus();
                return;
            }

            // With an existing LEED record the breakdown opens by its id; a light green button,
            // set after breakdown changes, opens it with the analysis shown.
            if (_iLeedID != -1)
            {
                bool showAnalysis = btnLEED.BackColor == Color.LightGreen;
                dlgEnterLEEDBreakdown frmLeed = new dlgEnterLEEDBreakdown(_iLeedID, showAnalysis);
                frmLeed.LaunchForm = this;
                frmLeed.ShowDialog();
                LoadLEED();
            }
            else
            {
                if (this.VerifyEntry())
                {
                    // _leeds is snapshotted before the dialog so its edits can be detected
                    // afterwards.
                    DataTable dtTemp = new DataTable();

                    if (_leeds != null && _leeds.Count > 0)
                        dtTemp = _leeds.Table.Copy();


                    int iCust = Convert.ToInt32(txtCustomerNum.Text);
                    int iSite = Convert.ToInt32(txtSiteNum.Text);
                    // Site -1 is treated as site 0, as in InitializeSite.
                    if (iSite == -1)
                        iSite = 0;
                    TxObjects.TxSite oSite = new TxObjects.TxSite(iCust, iSite);
                    string strAddress = oSite.Address2;
                    string strCity = oSite.City + ", " + oSite.State;

                    // Builds a one-row job details view from literal values; text is passed
                    // through CheckSingleQuotation and decimals use the invariant culture so the
                    // SQL gets a dot separator.
                    DataView dvJobDetails = _m_dbCompany.GetDataView(" select '" +
                        MelveZo.CommonUtility.CheckSingleQuotation(cmbFacility_ne.SelectedValue.ToString()) + " - " +
                        MelveZo.CommonUtility.CheckSingleQuotation(cmbFacility_ne.Text) +
                        "' as facility, '" + MelveZo.CommonUtility.CheckSingleQuotation(txtTicketNum_ne.Text) +
                        "' as ticket, '" + dtTicketDate_ne.Value + "' as lm02_date, " +
                        Convert.ToInt32(cmbRoute.SelectedValue) + " as lm02_rout, " + Convert.ToDecimal(cmbCall1.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                        " as lm02_seq1, '" + MelveZo.CommonUtility.CheckSingleQuotation(txtCustomerNum.Text) + "-" + MelveZo.CommonUtility.CheckSingleQuotation(txtSiteNum.Text) + "-" + MelveZo.CommonUtility.CheckSingleQuotation(txtServiceNum.Text) +
                        "' as custsite, '" + MelveZo.CommonUtility.CheckSingleQuotation(oSite.Customer.Name) +
                        "' as custname, '" + MelveZo.CommonUtility.CheckSingleQuotation(oSite.Name) +
                        "' as sitename, '" + MelveZo.CommonUtility.CheckSingleQuotation(strAddress) +
                        "' as siteadd,'" + MelveZo.CommonUtility.CheckSingleQuotation(strCity) +
                        "' as siteadd2,'' as sm01_wonu, '" + MelveZo.CommonUtility.CheckSingleQuotation(strLeedMaterial) +
                        "' as leedmat, " + Convert.ToDecimal(lblYardsVal.Text).ToString(System.Globalization.CultureInfo.InvariantCulture) + " as servsize, '" + MelveZo.CommonUtility.CheckSingleQuotation(lblYards.Text) + "' as servuom",
                        "details");

                    // While the dialog runs, _leeds shows only this facility and ticket and leaves
                    // out material id 1; the filter is cleared afterwards.
                    _leeds.RowFilter = "leedw_matlid <> 1 and leedw_facility='" +
                        MelveZo.CommonUtility.CheckSingleQuotation(cmbFacility_ne.SelectedValue.ToString()) + "' and leedw_numb='" + MelveZo.CommonUtility.CheckSingleQuotation(txtTicketNum_ne.Text) + "'";

                    dlgEnterLEEDBreakdown frmLeed = new dlgEnterLEEDBreakdown(true,
                        LeedEntryTable.Rows[0], dvJobDetails, _leeds);
                    frmLeed.LaunchForm = this;
                    frmLeed.ShowDialog();


                    // Same check as for images: any changed cell, or any rows where the snapshot
                    // was empty or differed in count, marks the ticket changed and turns the
                    // button light green.
                    if (dtTemp.Rows.Count > 0 && dtTemp.Rows.Count == _leeds.Count)
                    {
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            for (int j = 0; j < dtTemp.Columns.Count; j++)
                            {
                                if (!dtTemp.Rows[i][j].ToString().Equals(_leeds[i][j].ToString()))
                                {
                                    this.bHasChanges = true;
                                    btnLEED.BackColor = Color.LightGreen;
                                    break;
                                }
                            }
                        }
                    }
                    else if (_leeds != null && _leeds.Count > 0)
                    {
                        this.bHasChanges = true;
                        btnLEED.BackColor = Color.LightGreen;
                    }

                    _leeds.RowFilter = "";
                }
            }
        }
        #region UI Methods
        /// <summary>
        /// Fills the log labels, builds the facility, route and UOM combos and the cell events,
        /// then resets the tracking state before enabling the controls.
        /// </summary>
        private void InitializeControls()
        {
            string lgnumb = "";
            string recnumb = "";

            this.DTbase.LogInfo(false, ref lgnumb, ref recnumb);

            this.lblLogNumber.Text = lgnumb;
            this.lblRecordCount.Text = recnumb;

            this.InitializeFacilityCombo();
            InitializeRouteCombo(0);
            this.InitializeUOMCombo();
            this.InitCellEvents();

            // A facility index of -1 makes the first facility selection count as a change; route
            // index 0 matches the no-route entry.
            this.iFacilitySelectedIndex = -1;
            this.iRouteSelectedIndex = 0;

            bHasChanges = false;
            bDateLeave = false;

            this.cmbFacility_ne.Focus();

            //set the size of the containers
            this.dContainerSize = 0.00M;
            this.ResetControls();

            this.EnableControls(true, true);
        }

        private bool InitializeCustomer(int iCust)
        {
            // Customer 0 is accepted as non billable; any other number that does not resolve is
            // rejected and the field falls back to 0.
            TxObjects.TxCustomer oCust = new TxObjects.TxCustomer(iCust);

            if (oCust.Number == -1 && iCust != 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid customer number!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtCustomerNum.Text = "0";
                lblCustomer.Text = "";
                InitializeMaterialCombo(true);
                return false;
            }
            else
            {
                this.txtCustomerNum.Text = iCust.ToString();
                this.lblCustomer.Text = iCust == 0 ? "Non Billable..." : oCust.Name;
            }

            // Clears the per-row material and quantity tracking for each grid row, so both arrays
            // must have at least as many entries as the grid has rows.
            for (int i = 0; i < (this.dgMaterials.DataSource as DataView).Count; i++)
            {
                _strMaterials[i] = null;
                _dMaterialQtys[i] = 0.00M;
            }

            // A missing or blank call selection becomes -1, so two unselected call combos count as
            // equal.
            decimal dCall1 = this.cmbCall1.Items.Count > 0 && this.cmbCall1.SelectedIndex >= 0 && this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString().Length > 0 ? Convert.ToDecimal(this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString()) : -1;
            decimal dCall2 = this.cmbCall2.Items.Count > 0 && this.cmbCall2.SelectedIndex >= 0 && this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString().Length > 0 ? Convert.ToDecimal(this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString()) : -1;
            // Billing columns show only for a single call on a billable customer: calls "02.00"
            // and "02.00" with customer 15 show them, while "02.00" to "03.00" hides them.
            bool bShowBilling = (dCall1 == dCall2 && int.Parse(this.txtCustomerNum.Text) != 0);
            // A ticket number starting with "*" whose loaded LM02 row has no LM02_BQTY also hides
            // the billing columns.
            if (txtTicketNum_ne.Text.Length > 0 && txtTicketNum_ne.Text.Substring(0, 1) == "*" && ds.Tables["LM02"].Rows.Count > 0 && ds.Tables["LM02"].Rows[0]["LM02_BQTY"] == DBNull.Value)
                bShowBilling = false;

            _ToggleBillingColumns(bShowBilling);

            this.InitializeMaterialCombo(false);
            return true;
        }

        /// <summary>
        /// Shows the site and copies its notes into the message list; a nonzero site that does not
        /// resolve is rejected and the method returns false.
        /// </summary>
        private bool InitializeSite(int iCust, int iSite)
        {
            bool blSiteFound;
            string[] sSiteText = new string[4];

            // -1 is treated as site 0.
            if (iSite == -1)
                iSite = 0;

            TxObjects.TxSite oSite = new TxObjects.TxSite(iCust, iSite);

            sSiteText[0] = oSite.Name;
            sSiteText[1] = MelveZo.CommonUtility.BuildSiteAddress(oSite.AddressNumber, oSite.UnitNumber, oSite.StreetPrefix, oSite.RoadName, oSite.Direction, oSite.Address2);
            // Only name and address go into txtSite. Lines is set before the notes are added, so
            // indexes 2 and 3 are used only for the message rows.
            // (Mono's TextBox takes no null line; the message rows are still empty here.)
            this.txtSite.Lines = Array.ConvertAll(sSiteText, sLine => sLine ?? "");
            sSiteText[2] = oSite.Note1;
            sSiteText[3] = oSite.Note2;
            // The LEED flag is taken from the site object before the number is checked, so an
            // unresolved site also sets it.
            _bLEEDSite = oSite.LEEDSite;

            if (oSite.Number == -1 && iSite != 0)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid site number!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtSiteNum.Text = "0";
                this.txtSite.Text = "";
                blSiteFound = false;
            }
            else
            {
                this.txtSiteNum.Text = iSite.ToString();
                blSiteFound = true;
            }

            // Materials are reloaded whether or not the site was found.
            this.InitializeMaterialCombo(false);

            // Site notes fill the Site01 and Site02 message rows, and the service messages are
            // cleared because the service no longer matches.
            foreach (DataRowView row in this.dsMessages.Tables["Messages"].DefaultView)
            {
                if (row["MsgType"].ToString() == "Site01")
                {
                    row["Message"] = sSiteText[2];
                }

                if (row["MsgType"].ToString() == "Site02")
                {
                    row["Message"] = sSiteText[3];
                }

                if (row["MsgType"].ToString() == "Serv01")
                {
                    row["Message"] = "";
                }

                if (row["MsgType"].ToString() == "Serv02")
                {
                    row["Message"] = "";
                }
            }

            return blSiteFound;
        }
        #endregion
    }
}
