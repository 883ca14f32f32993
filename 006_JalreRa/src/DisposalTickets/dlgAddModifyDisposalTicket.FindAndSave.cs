/*
 * Loads, edits and saves one disposal ticket on the form. FindTicket fetches the ticket row by
 * facility and ticket number, or reuses rows held in _loadedRows, then takes a record lock and
 * sets which controls can be edited. EnableControls and _ToggleBillingColumns decide which
 * controls and grid columns are usable, based on the lock, view mode, form status and whether
 * billing should show. SameCustomerSiteService and _CalculateAllBillingData fill the account and
 * billing data from the selected route calls. SaveChanges copies the form into the first ticket
 * row through RefreshDataTable, then saves it or builds a temporary table, and can reload the
 * ticket or clear the form for the next one.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;
using TxInterface;
using System.Collections.Generic;

namespace JalreRa.DisposalTickets
{
    /// <summary>
    /// Summary description for dlgAddModifyDisposalTicket.
    /// </summary>
    public partial class dlgAddModifyDisposalTicket : JalreRa.MDIChildFormBase.TxUIBaseForm
    {
        /// <summary>
        /// Resets per-ticket state before another ticket is loaded or entered. The route date and
        /// number are cleared only when both _resetRoute and creatingNew are set; otherwise they
        /// carry over to the next ticket.
        /// </summary>
        private void InitializeVariables()
        {
            strFacilityCode = "";
            strTicket = "";
            loadFromLog = false;
            _loadedRows = null;
            oldCust = 0;
            oldServ = 0;
            oldSite = 0;
            _IsOBWeigh = false;
            bInvoiced = false;

            // _routeDate becomes DateTime.MinValue and _routeNumber becomes -1 only in this case.
            if (_resetRoute && creatingNew)
            {
                _routeDate = DateTime.MinValue;
                _routeNumber = -1;
            }

            _startSequence = -1;
            _endSequence = -1;
            _iLeedID = -1;
            _bLEEDSite = false;
        }

        /// <summary>
        /// Returns true when the facility and ticket pair gives at least one row, and false
        /// otherwise. bLoading is true while the rows are filled and is set back to false on both
        /// return paths. Single quotes in both values are doubled so each value stays inside its
        /// quoted SQL literal.
        /// </summary>
        private bool FindTicket(string strFacility, string strTicket)
        {
            // ACCOUNT pads customer and site to six digits and service to three. For example,
            // customer 42, site 3 and service 7 give "000042 - 000003 - 007". RATETYPE is 'F' when
            // the ticket has neither a CM09 nor an LM05 link. Otherwise it is the CM09 price type
            // if a CM09 link exists, and the LM05 price type if not.
            string mySQLCmd = @"
				SELECT LM02.*,
				LM01_NAME, CM03.CM03_NAME, LM04_DESC, 0 AS LM02_TEMP,
				RIGHT('000000' + CAST(ISNULL(LM02_CUST,0) AS VARCHAR(6)),6) + ' - ' +
				RIGHT('000000' + CAST(ISNULL(LM02_SITE,0) AS VARCHAR(6)),6) + ' - ' +
				RIGHT('000' + CAST(ISNULL(LM02_SERV,0) AS VARCHAR(3)),3) AS ACCOUNT,
				RIGHT('0000' + CAST(ISNULL(LM02_ROUT,0) AS VARCHAR(4)),4) + ' - ' +
				RIGHT('0' + CAST(ISNULL(LM02_SEQ1,00.00) AS VARCHAR(7)),7) + ' - ' +
				RIGHT('0' + CAST(ISNULL(LM02_SEQ2,00.00) AS VARCHAR(7)),7) AS ROUTE,	
				CAST(ISNULL(LM02_DQTY,0.00) AS VARCHAR(18)) + ' ' + LM02_DUOM  +  ' $' + CAST(ISNULL(LM02_DAMT,0.00) AS VARCHAR(30)) AS DISPOSAL,
				CAST(ISNULL(LM02_BQTY,0.00) AS VARCHAR(18)) + ' ' + LM02_BUOM  +  ' $' + CAST(ISNULL(LM02_BAMT,0.00) AS VARCHAR(30)) AS BILLING,
				CM04_NAME as SITENAME, CM04_LEED, LM04_LEED, 
                CASE WHEN LM02_LM05ID IS NULL AND LM02_CM09ID IS NULL THEN 'F' ELSE 
                    CASE WHEN LM02_CM09ID IS NOT NULL THEN
                        CM09_PRICETYPE
                    ELSE
                        LM05_PRICETYPE
                    END
                END as RATETYPE 				
                FROM (SELECT * FROM LM02 WHERE LM02_DSTE = '" + (strFacility ?? "").Replace("'", "''") + @"' AND LM02_NUMB = '" + strTicket.Replace("'", "''") + @"')LM02
                LEFT OUTER JOIN LM01 ON LM01_DSTE = LM02_DSTE
				LEFT OUTER JOIN CM03 ON LM02_CUST = CM03_CUST
				LEFT OUTER JOIN LM04 ON LM02_MATL = LM04_CODE
                LEFT OUTER JOIN CM09 ON CM09_ID = LM02_CM09ID
                LEFT OUTER JOIN LM05 ON LM05_ID = LM02_LM05ID
				LEFT OUTER JOIN CM04 ON LM02_CUST = CM04_CUST AND LM02_SITE = CM04_SITE	";

            // When rows are held in _loadedRows, the query is narrowed to ticket number '-1', and
            // the held rows are then added in place of the fetched ones.
            if (_loadedRows != null)
                mySQLCmd += " WHERE LM02_NUMB = '-1'";
            mySQLCmd += " ORDER BY LM02_ID";

            bRecordLock = false;

            // Drops the previous LM02 table so the fill below builds it again from this query.
            if (ds.Tables.Contains("LM02"))
                ds.Tables.Remove("LM02");

            _m_dbCompany.GetTableIntoDataSet(ref ds, "LM02", mySQLCmd);
            bLoading = true;

            if (_loadedRows != null)
            {
                // Copies each held row's values into the ticket rows, then accepts changes so the
                // re-added rows are not seen as pending edits.
                foreach (DataRow dr in _loadedRows)
                {
                    this.DisposalTickets.Add(dr.ItemArray);
                    ds.Tables["LM02"].AcceptChanges();
                }
            }

            if (this.DisposalTickets.Count > 0)
            {
                // A ticket number that starts with "*" marks the ticket as an OB weigh.
                // EnableControls(bool, bool) uses this flag to keep the detail panel disabled.
                if (txtTicketNum_ne.Text.StartsWith("*"))
                {
                    _IsOBWeigh = true;
                }
                else
                {
                    _IsOBWeigh = false;
                }

                // Releases any lock held for the previously loaded ticket before a lock is taken
                // on this one.
                if (txRecLock != null)
                    txRecLock.ReleaseLock();

                txRecLock = new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.LM02, txtTicketNum_ne.Text, strFacility);
                // If the lock cannot be taken, the lock object is dropped and bRecordLock is set,
                // and all editing and delete are disabled. If it is taken, the body is enabled and
                // enableTop is false, which keeps facility and ticket number fixed while the
                // ticket is open.
                if (!txRecLock.CheckAndSetLock())
                {
                    txRecLock = null;
                    bRecordLock = true;
                    btnDelete.Enabled = false;
                    EnableControls(false);
                }
                else
                {
                    bRecordLock = false;
                    EnableControls(true, false);
                    if (!_ViewMode)
                    {
                        btnDelete.Enabled = true;
                    }
                }

                // A non-null LM02_IDTE disables editing even when the lock was taken. SaveChanges
                // treats this column being filled as the ticket having been billed.
                if (this.DisposalTickets[0]["LM02_IDTE"] != DBNull.Value)
                    EnableControls(false);

                CheckLEEDVisibility();
                RefreshEmailButton();

                bLoading = false;
                return true;
            }
            else
            {
                // No ticket was found, so everything is enabled for entering a new one.
                EnableControls(true);
                bLoading = false;
                return false;
            }
        }

        /// <summary>
        /// Enables or disables the ticket body, and does nothing in view mode. Route date and route
        /// stay disabled for tickets from a route or a temporary save. Customer, site, service and
        /// search stay disabled for a temporary save. Unlike the two-argument overload, this one
        /// also sets btnLEED and leaves the facility, ticket number and detail panel alone.
        /// </summary>
        private void EnableControls(bool bEnable)
        {
            if (!_ViewMode)
            {
                dtTicketDate_ne.Enabled = bEnable;
                cmbCall1.Enabled = bEnable;
                cmbCall2.Enabled = bEnable;
                btnSelectFrom.Enabled = bEnable;
                btnSelectTo.Enabled = bEnable;
                dtRouteDate.Enabled = (bFromRoute || _tempSave) ? false : bEnable;
                cmbRoute.Enabled = (bFromRoute || _tempSave) ? false : bEnable;
                txtCustomerNum.Enabled = (_tempSave) ? false : bEnable;
                btnSearch.Enabled = (_tempSave) ? false : bEnable;
                txtSiteNum.Enabled = (_tempSave) ? false : bEnable;
                txtServiceNum.Enabled = (_tempSave) ? false : bEnable;

                // A call value is -1 when its combo has no items, no selection or empty text.
                // Billing shows only when both calls match and the customer is not zero. For
                // example, calls 3 and 5 hide billing, and calls 3 and 3 with customer 42 show it.
                // int.Parse requires txtCustomerNum to hold an integer.
                decimal call1 = (cmbCall1.Items.Count > 0 && cmbCall1.SelectedIndex >= 0 && cmbCall1.Items[cmbCall1.SelectedIndex].ToString().Length > 0) ? Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString()) : -1;
                decimal call2 = (cmbCall2.Items.Count > 0 && cmbCall2.SelectedIndex >= 0 && cmbCall2.Items[cmbCall2.SelectedIndex].ToString().Length > 0) ? Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString()) : -1;
                bool bDisplayPrice = (call1 == call2 && int.Parse(txtCustomerNum.Text) != 0);

                // An OB weigh ticket ("*" prefix) whose first LM02 row has no billing quantity
                // never shows billing columns.
                if (txtTicketNum_ne.Text.Length > 0 && txtTicketNum_ne.Text.Substring(0, 1) == "*" &&
                    ds.Tables["LM02"].Rows.Count > 0 && ds.Tables["LM02"].Rows[0]["LM02_BQTY"] == DBNull.Value)
                {
                    bDisplayPrice = false;
                }

                _ToggleBillingColumns(bDisplayPrice);

                txtBillOfLading.Enabled = bEnable;
                txtCarrier.Enabled = bEnable;
                txtPO.Enabled = bEnable;
                txtNote1.Enabled = bEnable;
                txtNote2.Enabled = bEnable;
                txtTimeIn.Enabled = bEnable;
                txtTimeOut.Enabled = bEnable;
                dtpTimeIn.Enabled = bEnable;
                dtpTimeOut.Enabled = bEnable;
                cmbMessages.Enabled = bEnable;

                // The grid and save buttons change only in OB disposal status or when the record
                // is locked. In other cases they keep whatever state they already had.
                if (iStatus == (int)formStatus.kOBDisp || bRecordLock)
                {
                    dgMaterials.Enabled = bEnable;
                    btnSaveNew.Enabled = bEnable;
                    btnSaveClose.Enabled = bEnable;
                    btnLEED.Enabled = bEnable;
                }
                // Delete is changed here only in OB disposal or add status. FindTicket sets it
                // separately after taking a lock.
                if (iStatus == (int)formStatus.kOBDisp || iStatus == (int)formStatus.add)
                {
                    btnDelete.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Does the same as EnableControls(bEnable), and also sets the facility and ticket number
        /// fields from enableTop. The detail panel is always disabled for an OB weigh ticket.
        /// </summary>
        private void EnableControls(bool bEnable, bool enableTop)
        {
            if (!_ViewMode)
            {
                pnlDisposalDetails.Enabled = (_IsOBWeigh) ? false : bEnable;

                dtTicketDate_ne.Enabled = bEnable;
                cmbFacility_ne.Enabled = enableTop;
                txtTicketNum_ne.Enabled = enableTop;
                dtRouteDate.Enabled = (bFromRoute || _tempSave) ? false : bEnable;
                cmbCall1.Enabled = bEnable;
                cmbCall2.Enabled = bEnable;
                btnSelectFrom.Enabled = bEnable;
                btnSelectTo.Enabled = bEnable;
                cmbRoute.Enabled = (bFromRoute || _tempSave) ? false : bEnable;
                txtCustomerNum.Enabled = (_tempSave) ? false : bEnable;
                btnSearch.Enabled = (_tempSave) ? false : bEnable;
                txtSiteNum.Enabled = (_tempSave) ? false : bEnable;
                txtServiceNum.Enabled = (_tempSave) ? false : bEnable;

                // Gives the same billing decision as the one-argument overload: billing shows only
                // when both calls match and the customer number is not zero.
                decimal call1 = (cmbCall1.Items.Count > 0 && cmbCall1.SelectedIndex >= 0 && cmbCall1.Items[cmbCall1.SelectedIndex].ToString().Length > 0) ? Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString()) : -1;
                decimal call2 = (cmbCall2.Items.Count > 0 && cmbCall2.SelectedIndex >= 0 && cmbCall2.Items[cmbCall2.SelectedIndex].ToString().Length > 0) ? Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString()) : -1;
                bool bDisplayPrice = (call1 == call2 && int.Parse(txtCustomerNum.Text) != 0);

                if (txtTicketNum_ne.Text.Length > 0 && txtTicketNum_ne.Text.Substring(0, 1) == "*" &&
                    ds.Tables["LM02"].Rows.Count > 0 && ds.Tables["LM02"].Rows[0]["LM02_BQTY"] == DBNull.Value)
                {
                    bDisplayPrice = false;
                }

                _ToggleBillingColumns(bDisplayPrice);

                txtBillOfLading.Enabled = bEnable;
                txtCarrier.Enabled = bEnable;
                txtPO.Enabled = bEnable;
                txtNote1.Enabled = bEnable;
                txtNote2.Enabled = bEnable;
                txtTimeIn.Enabled = bEnable;
                txtTimeOut.Enabled = bEnable;
                dtpTimeIn.Enabled = bEnable;
                dtpTimeOut.Enabled = bEnable;
                cmbMessages.Enabled = bEnable;

                // btnLEED is not changed by this overload.
                if (iStatus == (int)formStatus.kOBDisp || bRecordLock)
                {
                    dgMaterials.Enabled = bEnable;
                    btnSaveNew.Enabled = bEnable;
                    btnSaveClose.Enabled = bEnable;
                }
                if (iStatus == (int)formStatus.kOBDisp || iStatus == (int)formStatus.add)
                {
                    btnDelete.Enabled = bEnable;
                }

                //Refresh comboboxes to ensure registered colors are set correctly
                foreach (Control c in this.Controls)
                {
                    // Only direct children of the form are checked, so combo boxes nested inside
                    // panels are not refreshed here.
                    if (c is TxInterface.ComboBox)
                    {
                        c.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the account from the route calls chosen in cmbCall1 and cmbCall2. It requires a
        /// route selection and at least one CALLS row in that sequence range, because the first
        /// filtered row is read without a check. The customer, site, service and search controls
        /// are disabled at the end in both branches.
        /// </summary>
        private void SameCustomerSiteService()
        {
            int iCust, iSite, iServ;

            bool bRoutesite = false;
            // RM01_NB on the selected route row marks the route as a non-billable site. A null or
            // empty value counts as false.
            object value = ((System.Data.DataView)cmbRoute.DataSource)[cmbRoute.SelectedIndex]["RM01_NB"];
            if (value != null && value != DBNull.Value && value.ToString() != "")
            {
                bRoutesite = Convert.ToBoolean(value);
            }

            //Retrieve only those records selected in the cmbCall1 and cmbCall2
            ds.Tables["CALLS"].DefaultView.RowFilter = "SEQU >= " + cmbCall1.Items[cmbCall1.SelectedIndex].ToString() + " AND SEQU <= " + cmbCall2.Items[cmbCall2.SelectedIndex].ToString();

            //Get the customer, site, and service number
            iCust = (int)ds.Tables["CALLS"].DefaultView[0]["CUST"];
            // Customer, site and service always come from the first call in the range, even when
            // several calls are selected.
            iSite = (int)ds.Tables["CALLS"].DefaultView[0]["SITE"];
            iServ = (int)ds.Tables["CALLS"].DefaultView[0]["SERV"];

            //If the selection are from more than one site, return the "Nonbillable..." message  
            if (cmbCall1.Items[cmbCall1.SelectedIndex].ToString() != cmbCall2.Items[cmbCall2.SelectedIndex].ToString()
                || bRoutesite)
            {
                // Different From and To calls, or a non-billable route, zero the account, hide
                // activity and rate, and hide billing columns.
                txtCustomerNum.Text = "0";
                lblCustomer.Text = "Non Billable...";
                txtSiteNum.Text = "0";
                txtSite.Text = "";
                txtServiceNum.Text = "0";
                txtService.Text = "";

                //Hide the the activities
                lblActivity.Hide();
                lblActivityName.Hide();

                //Hide the rate
                lblCost.Visible = false;
                lblCostTitle.Visible = false;

                _ToggleBillingColumns(false);
            }
            else
            {
                //Load all of the information
                InitializeCustomer(iCust);
                // Customer, site and service are initialized in this order because site and
                // service depend on the customer, and service depends on the site.
                InitializeSite(iCust, iSite);
                InitializeService(iCust, iSite, iServ);

                //Hook in any activities. For the time being, just handle if
                //there is only one activity
                if (ds.Tables["CALLS"].DefaultView.Count == 1)
                {
                    // With one matching call, that call's activity is shown. Equal From and To
                    // calls can still match several CALLS rows with the same SEQU, and then
                    // "Multiple Activities" is shown instead.
                    lblActivityName.Text = ds.Tables["CALLS"].DefaultView[0]["DESCRIPTION"].ToString();

                    TxUser loggedOnUser = new TxUser(User.strUserId);
                    if (loggedOnUser.Pricing == true)
                    {
                        lblCost.Visible = true;
                        lblCostTitle.Visible = true;
                    }

                    // The rate label is filled here only when getCorrectCost returns false.
                    if (!getCorrectCost())
                    {

                        if (_dv == null) // if database co., then grab from database
                        {
                            // With no _dv table, the rate comes from TxRate for this account, the
                            // call's RM03_ACTV activity and the route date.
                            decimal dRate = TxRate.Get(iCust, iSite, iServ, ds.Tables["CALLS"].DefaultView[0]["RM03_ACTV"].ToString(), dtRouteDate.Value).Rate;

                            lblCost.Text = "$" + dRate.ToString();
                        }
                        else // not database company, grab from table
                        {
                            // With a _dv table, the row is looked up by the From call's sequence
                            // as a decimal. The label keeps its previous text when no row matches.
                            int rowIndex = _dv.Find(Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex]));
                            if (rowIndex >= 0)
                            {
                                lblCost.Text = "$" + _dv[rowIndex]["CALL_RATE"].ToString();
                            }

                        }


                    }
                }
                else
                {
                    lblCost.Visible = false;
                    lblCostTitle.Visible = false;
                    lblActivityName.Text = "Multiple Activities";
                }

                //Show the the activities
                lblActivity.Show();
                lblActivityName.Show();

                //Run calculations to retrieve correct unit prices and material descriptions
                _CalculateAllBillingData(iCust, iSite, iServ);
            }

            txtCustomerNum.Enabled = false;
            txtSiteNum.Enabled = false;
            txtServiceNum.Enabled = false;
            btnSearch.Enabled = false;

        }

        /// <summary>
        /// Rebuilds the material grid's columns. Rate and total columns are added only when
        /// User.bDisplayPricing is set. With billing off, only disposal columns are shown, and each
        /// row's billing quantity and rate are set to null and its total to 0.00, so nothing
        /// billable remains.
        /// </summary>
        private void _ToggleBillingColumns(bool bEnable)
        {
            tableStylesCollection1.GridColumnStyles.Clear();

            if (!bEnable)
            {
                if (User.bDisplayPricing)
                {
                    tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                        this.colMaterial,
                        this.colDispQty,
                        this.colDispUOM,
                        this.colMaterialRate,
                        this.colMaterialRateUOM,
                        this.colDispTotal});
                }
                else
                {
                    tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                        this.colMaterial,
                        this.colDispQty,
                        this.colDispUOM});
                }

                foreach (DataRowView drv in (DataView)dgMaterials.DataSource)
                {
                    drv["BillingQty"] = DBNull.Value;
                    drv["BillingRate"] = DBNull.Value;
                    drv["BillingTotal"] = 0.00M;
                    // EndEdit commits each row's edit so the cleared values reach the underlying
                    // table.
                    drv.EndEdit();
                }
            }
            else
            {
                if (User.bDisplayPricing)
                {
                    tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                        this.colMaterial,
                        this.colDispQty,
                        this.colDispUOM,
                        this.colMaterialRate,
                        this.colMaterialRateUOM,
                        this.colDispTotal,
                        this.colBillingQty,
                        this.colBillingUOM,
                        this.colBillingRate,
                        this.colBillingRateUOM,
                        this.colTotalBilling,
                        this.colLEEDWeight,
                        this.colLEEDWtUOM});
                }
                else
                {
                    tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                        this.colMaterial,
                        this.colDispQty,
                        this.colDispUOM,
                        this.colBillingQty,
                        this.colBillingUOM,
                        this.colLEEDWeight,
                        this.colLEEDWtUOM});
                }

                //Determine whether to enable the columns or not
                foreach (DataRowView drv in (DataView)dgMaterials.DataSource)
                {
                    // A RATETYPE of "V" makes the billing rate, total and UOM columns read-only.
                    // These flags belong to the whole column, so the value set for the last row in
                    // the view is the one that stays. With no rows, the flags keep their earlier
                    // values.
                    bool bColumnEnable = ((drv["RATETYPE"] != DBNull.Value && drv["RATETYPE"].ToString() == "V")) ? true : false;

                    this.colBillingRate.ReadOnly = bColumnEnable;
                    this.colBillingRate.MakeCellsUnEditable = bColumnEnable;
                    this.colTotalBilling.ReadOnly = bColumnEnable;
                    this.colTotalBilling.MakeCellsUnEditable = bColumnEnable;
                    this.colBillingUOM.ReadOnly = bColumnEnable;
                    this.colBillingUOM.MakeCellsUnEditable = bColumnEnable;
                }
            }

        }

        /// <summary>
        /// Recalculates billing for every material row with the given account. With an empty or
        /// unbound grid it does nothing and leaves oldCust, oldSite and oldServ unchanged.
        /// </summary>
        private void _CalculateAllBillingData(int iCust, int iSite, int iServ)
        {
            //First, run the calculation if the data is in the datagrid. Otherwise, wait for the materials to be added before running it.
            if (dgMaterials.DataSource != null && ((DataView)dgMaterials.DataSource).Count > 0)
            {
                // Records the account that the billing rows were last calculated for.
                oldCust = iCust;
                oldSite = iSite;
                oldServ = iServ;

                foreach (DataRowView drv in (DataView)dgMaterials.DataSource)
                {
                    _InitializeBillingCharges(iCust, iSite, iServ, drv);
                }
            }
        }

        /// <summary>
        /// Sets every material row's billing quantity, rate and total to zero strings. This differs
        /// from _ToggleBillingColumns(false), which sets quantity and rate to null.
        /// </summary>
        private void _ResetBillingData()
        {

            //Clear billing fields
            foreach (DataRowView drv in (DataView)dgMaterials.DataSource)
            {
                drv["BillingQty"] = "0.00";
                drv["BillingRate"] = "0.000";
                drv["BillingTotal"] = "0.00";
            }

        }

        /// <summary>
        /// Returns lm05_minqty from the LM05 row for this material, facility and UOM whose
        /// effective date is the latest one on or before effd. For example, if rows take effect
        /// both before and after effd, the later row that is still not after effd is used. Returns
        /// 0 when no row qualifies or the value is null.
        /// </summary>
        private decimal GetMinQty(string material, string dste, string cuom, DateTime effd)
        {
            // The date is formatted with ToShortDateString in the current culture, so SQL Server
            // has to parse that text as a date.
            string cmdText = string.Format(@"
			declare @date smalldatetime set @date = '{3}'
			select lm05_minqty from lm05 where ( 
				select max( lm05_effd )
				from lm05
				where lm05_matl = '{0}' 
				and lm05_dste = '{1}' 
				and lm05_cuom = '{2}' 
				and lm05_effd <= @date
				group by lm05_matl, lm05_dste, lm05_cuom 
			) = lm05_effd 
			and lm05_matl = '{0}' 
			and lm05_dste = '{1}' 
			and lm05_cuom = '{2}'",
            (material ?? "").Replace("'", "''"), (dste ?? "").Replace("'", "''"), (cuom ?? "").Replace("'", "''"), effd.ToShortDateString());

            // A non-null result is unboxed directly as decimal, so lm05_minqty must come back as a
            // decimal value.
            Object obj = _m_dbCompany.ExecuteScalar(cmdText);

            if (obj == null || obj == DBNull.Value)
                return 0.0M;
            else
                return (decimal)obj;
        }

        /// <summary>
        /// Copies the form's values into the first ticket row before saving. The display columns
        /// ROUTE and ACCOUNT are built without the zero padding used in FindTicket. For example,
        /// route 12 with calls 3 and 5 gives "12 - 3 - 5".
        /// </summary>
        private void RefreshDataTable()
        {
            this.DisposalTickets[0]["LM02_DATE"] = dtTicketDate_ne.Value;
            // Route entry 0 clears all route fields. A non-zero route value sets them from the
            // route date and the two calls. A null or zero value at any other index leaves them
            // unchanged.
            if (cmbRoute.SelectedIndex == 0)
            {
                this.DisposalTickets[0]["LM02_ROUT"] = System.DBNull.Value;
                this.DisposalTickets[0]["LM02_RDATE"] = System.DBNull.Value;
                this.DisposalTickets[0]["LM02_SEQ1"] = System.DBNull.Value;
                this.DisposalTickets[0]["LM02_SEQ2"] = System.DBNull.Value;
                this.DisposalTickets[0]["ROUTE"] = System.DBNull.Value;
            }
            else if (cmbRoute.SelectedValue != null && Convert.ToInt32(cmbRoute.SelectedValue.ToString()) != 0)
            {
                this.DisposalTickets[0]["LM02_ROUT"] = Convert.ToInt32(cmbRoute.SelectedValue.ToString());
                this.DisposalTickets[0]["LM02_RDATE"] = dtRouteDate.Value;
                this.DisposalTickets[0]["LM02_SEQ1"] = Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString());
                this.DisposalTickets[0]["LM02_SEQ2"] = Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString());
                this.DisposalTickets[0]["ROUTE"] = Convert.ToInt32(cmbRoute.SelectedValue.ToString()) + " - "
                    + Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString()) + " - "
                    + Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString());
            }


            // Time in and time out take the date part of their picker plus the typed time. Empty
            // text stores null, and text Convert.ToDateTime cannot parse throws an exception.
            if (txtTimeIn.Text == "")
                this.DisposalTickets[0]["LM02_TIN"] = DBNull.Value;
            else
                this.DisposalTickets[0]["LM02_TIN"] = Convert.ToDateTime(dtpTimeIn.Value.ToShortDateString() + " " + txtTimeIn.Text);

            if (txtTimeOut.Text == "")
                this.DisposalTickets[0]["LM02_TOUT"] = DBNull.Value;
            else
                this.DisposalTickets[0]["LM02_TOUT"] = Convert.ToDateTime(dtpTimeOut.Value.ToShortDateString() + " " + txtTimeOut.Text);

            this.DisposalTickets[0]["LM02_CUST"] = Convert.ToInt32(txtCustomerNum.Text);
            this.DisposalTickets[0]["LM02_SITE"] = Convert.ToInt32(txtSiteNum.Text);

            // Site name and the LEED flag are reloaded only for a customer above zero. A
            // non-billable customer 0 keeps the values already in the row.
            if (Convert.ToInt32(txtCustomerNum.Text) > 0)
            {
                TxSite tempSite = new TxSite(Convert.ToInt32(txtCustomerNum.Text), Convert.ToInt32(txtSiteNum.Text));
                this.DisposalTickets[0]["SITENAME"] = tempSite.Name;
                this.DisposalTickets[0]["CM04_LEED"] = tempSite.LEEDSite;
            }

            this.DisposalTickets[0]["LM02_SERV"] = Convert.ToInt32(txtServiceNum.Text);
            this.DisposalTickets[0]["ACCOUNT"] = Convert.ToInt32(txtCustomerNum.Text) + " - " + Convert.ToInt32(txtSiteNum.Text) + " - " + Convert.ToInt32(txtServiceNum.Text);
            this.DisposalTickets[0]["LM02_DSTE"] = cmbFacility_ne.SelectedValue.ToString();
            this.DisposalTickets[0]["LM02_NUMB"] = txtTicketNum_ne.Text;
            this.DisposalTickets[0]["LM01_NAME"] = ((DataView)cmbFacility_ne.DataSource)[cmbFacility_ne.SelectedIndex][cmbFacility_ne.DisplayMember].ToString();
            this.DisposalTickets[0]["LM02_BLAD"] = txtBillOfLading.Text;
            this.DisposalTickets[0]["LM02_CARR"] = txtCarrier.Text;
            this.DisposalTickets[0]["LM02_PORD"] = txtPO.Text;
            this.DisposalTickets[0]["LM02_NOT1"] = txtNote1.Text;
        }

        /// <summary>
        /// Saves the ticket and then either reloads it (clearForm false) or clears the form for the
        /// next ticket (clearForm true). With _tempSave set, it builds a temporary table instead of
        /// writing the ticket. The early return for a billed ticket happens before bSaving or Saved
        /// are set.
        /// </summary>
        private void SaveChanges(bool clearForm)
        {            
 
            // Sanity check - make sure the ticket hasnt been billed
            if (this.DisposalTickets.Count > 0 && this.DisposalTickets[0]["LM02_IDTE"] == DBNull.Value)
            {
                // Only an unbilled row loaded here is checked again against the database, so
                // billing done elsewhere since the ticket was loaded blocks the save.
                int recCount = _m_dbCompany.GetRecordCount("LM02 WHERE LM02_DSTE = '" + cmbFacility_ne.SelectedValue.ToString().Replace("'", "''") + "' AND LM02_NUMB = '" + (strTicket ?? "").Replace("'", "''") + "' AND LM02_IDTE IS NOT NULL");
                if (recCount > 0)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("The ticket was billed. Changes cannot be saved!", "Disposal Ticket");
                    return;
                }
            }
            bSaving = true;

            if (this.DisposalTickets.Count > 0)    // there are existing rows
            {
                RefreshDataTable();

                DataRow dr = this.DisposalTickets[0];
                // A temporary save that also clears the form skips the database save. Every other
                // existing-ticket save writes the ticket, materials, images and LEED data.
                if (!_tempSave || !clearForm)
                {
                    //Save existing ticket
                    DTbase.SaveExistingTicket(
                        Convert.ToInt32(lblLogNumber.Text),
                        strTicket,
                        cmbFacility_ne.SelectedValue.ToString(),
                        dr,
                        (DataView)dgMaterials.DataSource,
                        _images,
                        _leeds);

                    ((DataView)dgMaterials.DataSource).Table.AcceptChanges();
                    if (!clearForm)
                    {
                        // Clearing _loadedRows makes FindTicket read the ticket back from the
                        // database instead of from held rows.
                        _loadedRows = null;
                        this.FindTicket(cmbFacility_ne.SelectedValue.ToString(), strTicket);
                        ResetControls();
                        RefreshControls();
                        LoadLEED();
                    }
                }
                else
                {
                    // Before the temporary table is built, each image row is stamped with the
                    // facility and ticket number, with single quotes doubled.
                    foreach (System.Data.DataRowView drv in _images)
                    {
                        drv["IM03_FAC"] = cmbFacility_ne.SelectedValue.ToString().Replace("'", "''");
                        drv["IM03_NUMB"] = strTicket.Replace("'", "''");
                    }
                    BuildTempTable();
                }
            }
            else    // there was no loaded rows, so add the record
            {

                // A new row is filled by column position. The first three columns of the LM02
                // table receive the facility, the ticket number and 0.
                DataRow drNew = ds.Tables["LM02"].NewRow();

                drNew[0] = cmbFacility_ne.SelectedValue.ToString();
                drNew[1] = strTicket;
                drNew[2] = 0;   // new 
                this.DisposalTickets.Add(drNew);
                drNew = null;

                RefreshDataTable();

                DataRow dr = this.DisposalTickets[0];
                if (!_tempSave)
                {
                    //Save new ticket
                    DTbase.SaveNewTicket(
                        Convert.ToInt32(lblLogNumber.Text),
                        strTicket,
                        cmbFacility_ne.SelectedValue.ToString(),
                        dr,
                        (DataView)dgMaterials.DataSource,
                        _images,
                        _leeds);

                    ((DataView)dgMaterials.DataSource).Table.AcceptChanges();

                    // Adds the ticket number to _aryNewTickets after the new ticket is saved.
                    _aryNewTickets.Add(strTicket);
                    if (!clearForm)
                    {
                        this.FindTicket(cmbFacility_ne.SelectedValue.ToString(), strTicket);
                        ResetControls();
                        RefreshControls();
                        LoadLEED();
                    }
                }
                else
                {
                    BuildTempTable();
                    // Keeping these rows in _loadedRows makes the next FindTicket load them
                    // instead of querying the database.
                    _loadedRows = this.DisposalTickets;


                    foreach (System.Data.DataRowView drv in _images)
                    {
                        drv["IM03_FAC"] = cmbFacility_ne.SelectedValue.ToString().Replace("'", "''");
                        drv["IM03_NUMB"] = strTicket.Replace("'", "''");
                    }
                }


            }

            if (clearForm)
            {
                // Releases this ticket's lock before the form is cleared.
                if (txRecLock != null)
                    txRecLock.ReleaseLock();

                ResetControls();
                strTicket = "";

                string sLogNumber = "";
                string sLogCount = "";
                // LogInfo returns the next log number and record count through its ref arguments,
                // and these are shown on the cleared form.
                DTbase.LogInfo(false, ref sLogNumber, ref sLogCount);
                lblLogNumber.Text = sLogNumber;
                lblRecordCount.Text = sLogCount;
            }

            Saved = true;
            bSaving = false;
            RefreshEmailButton();
        }
    }
}
