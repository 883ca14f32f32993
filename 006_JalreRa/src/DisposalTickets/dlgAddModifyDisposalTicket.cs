/*
 * Drives the add/modify disposal ticket dialog. It looks up an existing ticket by facility and
 * ticket number, walks the customer, site and service boxes in that order, picks a route call
 * range, and saves, deletes or prints. Load builds a fixed messages table, fills the controls, and
 * can jump to a route date and call pair supplied by the caller, then decides whether the dual
 * billing columns show. The customer, site and service Leave handlers compare against the oldCust,
 * oldSite and oldServ snapshots, and a change at one level clears the levels below it.
 * _alreadyLeft stops these handlers from re-entering while one of them moves focus, and
 * bHasChanges records edits seen along the way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;


using TxInterface;

using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.NotePopup;

using TxObjects;
using TxObjects.Cryptography;
using TxObjects.EmailNotification;

using TxReport;

namespace JalreRa.DisposalTickets
{
	public partial class dlgAddModifyDisposalTicket : global::JalreRa.MDIChildFormBase.TxUIBaseForm
	{
        /// <summary>
        /// Appends fixed task identifiers to the caller's two lists, common tasks to the first and
        /// the rest to the second; nothing is cleared first, so a second call on the same lists
        /// adds duplicates.
        /// </summary>
        private void SetRelatedTask(ref ArrayList strCommonTaskAry, ref ArrayList strOtherTaskAry)
        {
            strCommonTaskAry.Add("4100");	//Up Posted Services
            strCommonTaskAry.Add("4650");	//Customer Billing Summary 
            strCommonTaskAry.Add("8888-801");//Disposal Tickets By Customer
            strCommonTaskAry.Add("4980");	//Simulate Invoice Run

            strOtherTaskAry.Add("3824");	//Truck Activity By Route
            strOtherTaskAry.Add("8888-501");//Disposal Tickets By Vendor
            strOtherTaskAry.Add("2100");	//Revenue By Account
            strOtherTaskAry.Add("4800");	//Customers Billed Report
        }

		private void dlgAddModifyDisposalTicket_Load(object sender, System.EventArgs e)
		{
			// bLoading stays true for the whole load and is cleared only after images and LEED
			// data have been loaded.
			this.bLoading = true;
            // The warning icon is scaled to a square one pixel smaller than the label height, so a
            // 20-pixel label gets a 19x19 image; the material label reuses the same Bitmap
            // instance.
            this.lblFacilityWarning.Image = new Bitmap(ImageHelper.readImage("warning.gif"), lblFacilityWarning.Height - 1, lblFacilityWarning.Height - 1);
            this.lblMaterialWarning.Image = this.lblFacilityWarning.Image;
            this.cmbMessages.Enabled = true;
            this.txtMessages.Enabled = true;
            // Builds an in-memory table of four message slots with empty Message text; the combo
            // shows MsgDesc and returns MsgType as its value.
            dsMessages = new DataSet();
            dtMessages = new DataTable("Messages");
            dtMessages.Columns.Add(new DataColumn("MsgType", typeof(string)));
            dtMessages.Columns.Add(new DataColumn("MsgDesc", typeof(string)));
            dtMessages.Columns.Add(new DataColumn("Message", typeof(string)));
            dsMessages.Tables.Add(dtMessages);
            dsMessages.Tables["Messages"].Rows.Add(new object[] { "Site01", "Site Message 1", "" });
            dsMessages.Tables["Messages"].Rows.Add(new object[] { "Site02", "Site Message 2", "" });
            dsMessages.Tables["Messages"].Rows.Add(new object[] { "Serv01", "Service Message 1", "" });
            dsMessages.Tables["Messages"].Rows.Add(new object[] { "Serv02", "Service Message 2", "" });
            this.cmbMessages.DataSource = dsMessages.Tables["Messages"].DefaultView;
            this.cmbMessages.DisplayMember = "MsgDesc";
            this.cmbMessages.ValueMember = "MsgType";
            // With the four rows just added, this selects the first slot, "Site01".
            if (this.cmbMessages.Items.Count > 0)
            {
                this.cmbMessages.SelectedIndex = 0;
            }
            
            // txtTicketNum_ne_Leave returns at once while this flag is false, so focus leaving the
            // ticket box during the binding above does nothing.
            _m_bDoneCombDataBinging = true;

            this.InitializeControls();

			lblYards.Text = "Yards: 0.00";
			
			// The existing ticket is looked up only when both a facility code and a ticket number
			// were supplied; if it is found, the controls are reset and refreshed from it.
			if ((strFacilityCode.Trim() != "") && (strTicket.Trim() != ""))
			{
				cmbFacility_ne.SelectedValue = strFacilityCode;

				txtTicketNum_ne.Text = strTicket;

				if (FindTicket(strFacilityCode,txtTicketNum_ne.Text))
				{
					this.ResetControls();
					this.RefreshControls();
			        

					if (!bInvoiced)
					{
						dtTicketDate_ne.Focus();
					}
                    SetStatisticLabels();
				}
				
				// Outside _tempSave mode the facility and ticket number are locked whether or not
				// the ticket was found, so the ticket's key cannot be edited.
				if(!_tempSave)
				{
					cmbFacility_ne.Enabled = false;
					cmbFacility_ne.Refresh();
					txtTicketNum_ne.Enabled = false;
				}
			}

			bRecordLock = false;
            // A non-MinValue _routeDate means the caller supplied route context: all four date
            // pickers take that date, and the call combos are filled only when the selected route
            // index is above 0; sequences use "00.00", so 3.5 becomes "03.50".
            if (_routeDate != DateTime.MinValue)
            {
                EnableControls(true);
                
                dtTicketDate_ne.Value = _routeDate;
                dtRouteDate.Value = _routeDate;
                dtpTimeIn.Value = _routeDate;
                dtpTimeOut.Value = _routeDate;
                this.InitializeRouteCombo(0);
                cmbRoute.SelectedValue = _routeNumber;
                if (cmbRoute.SelectedIndex > 0)
                {
                    this.InitializeCallCombo(Convert.ToInt32(cmbRoute.SelectedValue.ToString()));
                    cmbCall1.SelectedItem = _startSequence.ToString("00.00");
                    cmbCall2.SelectedItem = _endSequence.ToString("00.00");
                    this._CheckCombos(true);
                    SetStatisticLabels();
                }
            }

            // Taking these controls out of the tab order keeps keyboard navigation off them, and
            // Save New is hidden in this mode.
            if (_tempSave)//If form is opened from Dispatch in edit mode then the drop downs must be disabled
            {
                dtRouteDate.TabStop = false;
                dtTicketDate_ne.TabStop = false;
                cmbCall1.TabStop = false;
                cmbCall2.TabStop = false;
                btnSelectFrom.TabStop = false;
                btnSelectTo.TabStop = false;
                btnSaveNew.Visible = false;
            }

            //Retrieve Cust, Site, Serv for comparision.
            oldCust = Convert.ToInt32(txtCustomerNum.Text);
            // The Leave handlers compare against these snapshots, so a box whose value still
            // matches its snapshot is not re-initialized; Convert.ToInt32 throws if a box holds
            // non-numeric text.
            oldSite = Convert.ToInt32(txtSiteNum.Text);
            oldServ = Convert.ToInt32(txtServiceNum.Text);

            //Get Beg. & End Call Sequences.
            decimal biselc_startSequence = (
                this.cmbCall1.Items.Count > 0 &&
                this.cmbCall1.SelectedIndex >= 0 &&
                this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString().Length > 0 ?
                Convert.ToDecimal(this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString()) :
                -1);
            // An unselected or empty call combo yields -1, so two empty combos compare equal; with
            // "02.00" in both and a nonzero customer, dual billing is on.
            decimal biselc_endSequence = (
                this.cmbCall2.Items.Count > 0 &&
                this.cmbCall2.SelectedIndex >= 0 &&
                this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString().Length > 0 ?
                Convert.ToDecimal(this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString()) :
                -1);

            //If Call's matches then Dual Billing.
            bool biselc_bDualBilling = (biselc_startSequence == biselc_endSequence) && (int.Parse(this.txtCustomerNum.Text) != 0);
            //Correction to change column show hide Dual Billing for tickets with no service.
            if (this.txtTicketNum_ne.Text.Length > 0 &&
                this.txtTicketNum_ne.Text.Substring(0, 1) == "*" &&
                this.ds.Tables["LM02"].Rows.Count > 0 &&
                this.ds.Tables["LM02"].Rows[0]["LM02_BQTY"] == DBNull.Value)
            {
                biselc_bDualBilling = false;
            }

            // The grid columns are reset to these thirteen styles in a fixed order before the
            // user's saved settings are applied; the flag is then forced true, so this block runs
            // only once per form instance.
            if (!this.columnWidthsLoaded)
            {
                //Remove/Refresh Column Styles to Default to remove any changes made in Custom Report.
                this.tableStylesCollection1.GridColumnStyles.Clear();
                this.tableStylesCollection1.GridColumnStyles.AddRange(
                    new DataGridColumnStyle[]{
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
                                                this.colLEEDWtUOM} );

                this.columnWidthsLoaded = TxObjects.TxUserPrefs.LoadTableSettings("Add Modify Disposal Tickets", this.dgMaterials);//Load Column Widths Saved By User.
                this.columnWidthsLoaded = true;
            }

            if (biselc_bDualBilling)
            {
                this._ToggleBillingColumns(true);
            }
            else
            {
                this._ToggleBillingColumns(false);
            }

            // bHasChanges is cleared only after all the setup calls, so any changes those calls
            // trigger are not counted as user edits.
            this.LoadImages();
            this.LoadLEED();
            this.CheckLEEDVisibility();
            this.bLoading = false;
            this.bHasChanges = false;                        
            btnLEED.Refresh();

            // A nonzero site shows customer-plus-site notes, otherwise customer-level notes with
            // site 0; int.Parse throws on non-numeric text.
            if (txtCustomerNum.Text.Trim() != "" && txtSiteNum.Text.Trim() != "" && txtSiteNum.Text.Trim() != "0")
            {
                TxNotePopup.Show(int.Parse(txtCustomerNum.Text), int.Parse(txtSiteNum.Text), strMenuID);
            }
            else if (txtCustomerNum.Text.Trim() != "")
            {
                TxNotePopup.Show(int.Parse(this.txtCustomerNum.Text), 00, this.strMenuID);
            }

            // Second note text comes from the first LM02 row when one exists.
            if (ds.Tables["LM02"] != null && ds.Tables["LM02"].Rows.Count > 0)
            {
                this.txtNote2.Text = ds.Tables["LM02"].Rows[0]["LM02_NOT2"].ToString();
            }

            RefreshEmailButton();
        }
        /// <summary>
        /// Only disables the button when disposal receipts are turned off, or enables it when the
        /// grid has rows, the customer is above 0, both call combos show the same text and at least
        /// one row has a BillingQty; in any other case the current state is left unchanged.
        /// </summary>
        private void RefreshEmailButton()
        {
            if (!DocumentType.DisposalReceipt.Enabled())
            {
                btnEmail.Enabled = false;
            }
            else if (dgMaterials.DataSource != null && ((DataView)dgMaterials.DataSource).Count > 0)
            {
                if (int.TryParse(txtCustomerNum.Text, out var CustID) && CustID > 0 && cmbCall1.Text == cmbCall2.Text)
                {
                    if (((DataView)dgMaterials.DataSource).Cast<DataRowView>().Any(row => !string.IsNullOrEmpty(row["BillingQty"].ToString())))
                    {
                        btnEmail.Enabled = true;
                    }
                }
            }
        }

		private void dlgAddModifyDisposalTicket_Activated(object sender, System.EventArgs e)
		{
			string strLogID = "";
			string strRecordCnt = "";
			
			// Runs on every activation, so the log number and record count are refreshed whenever
			// the dialog regains focus.
			DTbase.LogInfo(true, ref strLogID, ref strRecordCnt);
			
			lblLogNumber.Text = strLogID;
			lblRecordCount.Text = strRecordCnt;
		}
		
		private void BillingTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Remembers which grid row was current when a key was pressed in a billing text box.
			_billingCell = dgMaterials.CurrentRowIndex;
		}
		
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// The search options must be set before the USER_SEARCH command is sent; the chosen
			// result is then read back from the static SearchResult, and null means nothing was
			// picked.
			JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;

            JalreRa.SearchDialog.frmSearchDlg.ReturnType =
                JalreRa.SearchDialog.SearchResult.ReturnTypes.CustomerOrSiteOrService;
            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.USER_SEARCH);
            JalreRa.SearchDialog.SearchResult dlgInfo = JalreRa.SearchDialog.frmSearchDlg.SearchResult;


            if (dlgInfo != null)
            {
                InitializeCustomer(dlgInfo.CustomerID);
                InitializeSite(dlgInfo.CustomerID, dlgInfo.SiteID);
                InitializeService(dlgInfo.CustomerID, dlgInfo.SiteID, dlgInfo.ServiceID);

                this._CalculateAllBillingData(dlgInfo.CustomerID, dlgInfo.SiteID, dlgInfo.ServiceID);

                bHasChanges = true;

                oldCust = dlgInfo.CustomerID;
                oldSite = dlgInfo.SiteID;
                oldServ = dlgInfo.ServiceID;
                // -1 marks a level the search left unset, and focus goes to the first missing
                // level; customer 12 with site -1 lands on the site box.
                if (dlgInfo.CustomerID > -1 && dlgInfo.SiteID == -1)
                {
                    txtSiteNum.Focus();
                }
                else if (dlgInfo.CustomerID > -1 && dlgInfo.SiteID > -1 && dlgInfo.ServiceID == -1)
                {
                    txtServiceNum.Focus();
                }
                else if (dlgInfo.CustomerID > -1)
                {
                    dgMaterials.Focus();
                }
            }
		}

		private void btnSaveClose_Click(object sender, System.EventArgs e)
		{
			// The FormClosing handler is detached before saving so the Close below does not run
			// it; the ticket box is then cleared, the record lock released and any new tickets
			// passed back to the launching form.
			if(this.VerifyEntry())
			{
				this.FormClosing -= new FormClosingEventHandler(this.dlgAddModifyDisposalTicket_FormClosing);
				this.SaveChanges(true);
				txtTicketNum_ne.Text = "";
				if (this.txRecLock != null)
				{
					this.txRecLock.ReleaseLock();
				}

                if (this.LaunchForm != null)
                {
                    this.LaunchForm.ReturnValues = (object[])_aryNewTickets.ToArray(typeof(System.Object));
                }

				this.Dispose(true);
				this.Close() ;
			}
		}

		private void btnPrintClear_Click(object sender, System.EventArgs e)
		{
			string strLogID = "";
			string strRecordCnt = "";

			// Labels are refreshed with the next log number only when PrintLog reports success.
			if(DTbase.PrintLog(lblLogNumber.Text))
			{
				DTbase.LogInfo(true, ref strLogID, ref strRecordCnt);
				lblLogNumber.Text = strLogID;
				lblRecordCount.Text = strRecordCnt;
			}
		}

		private void btnSelectFrom_Click(object sender, System.EventArgs e)
		{
            // The selected call comes back through ReturnValues, and 0 means none was chosen; both
            // combos get the same call, which selects a single call. FindString returns -1 when no
            // item matches, which clears the selection.
            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.INPUT_ROUTE_CALL,
                (Form)this, new object[] { dtRouteDate.Value, int.Parse(cmbRoute.SelectedValue.ToString()), "Select", true, true });

            if (ReturnValues != null)
            {
                double dblSeqNumSelected = (double)ReturnValues[0];
                if (dblSeqNumSelected!=0)
                {                   
                    cmbCall1.SelectedIndex = cmbCall1.FindString(dblSeqNumSelected.ToString("00.00"));
                    cmbCall2.SelectedIndex = cmbCall2.FindString(dblSeqNumSelected.ToString("00.00"));
                }
            }
		}

		private void btnSelectTo_Click(object sender, System.EventArgs e)
		{
            // Unlike the From button, only the ending call is changed, which widens or narrows the
            // range.
            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.INPUT_ROUTE_CALL,
                (Form)this, new object[] { dtRouteDate.Value, int.Parse(cmbRoute.SelectedValue.ToString()), "Select", true, true });

            if (ReturnValues != null)
            {
                double dblSeqNumSelected = (double)ReturnValues[0];

                if (dblSeqNumSelected != 0)
                {
                    cmbCall2.SelectedIndex = cmbCall2.FindString(dblSeqNumSelected.ToString("00.00"));
                }
            }
        }
		

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
            // Any value in LM02_IDTE for this ticket and facility blocks the delete.
            DataView dvTickets = this._m_dbCompany.GetDataView("SELECT LM02_IDTE FROM LM02 WHERE LM02_NUMB = '" + this.txtTicketNum_ne.Text.Replace("'", "''") + "' AND LM02_DSTE = '" + this.cmbFacility_ne.SelectedValue.ToString().Replace("'", "''") + "'", "lm02");
            if (dvTickets.Count > 0)
            {
                if (dvTickets[0]["lm02_idte"] != DBNull.Value)
                {
                    TxMessageDialog.Show("Cannot delete an invoiced ticket.", "Disposal Ticket");
                    return;
                }
            }
			if(DialogResult.Yes == TxMessageDialog.Show("Are you sure you want to delete this ticket?","Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
			    string strLogID = "";
			    string strRecordCnt = "";
				// The current log id is passed to DeleteTicket; in _tempSave mode no database
				// delete is made, but grid edits are still rejected and the form is flagged as
				// deleted before closing.
				DTbase.LogInfo(true, ref strLogID, ref strRecordCnt);
				if(!this._tempSave)
				{
					DTbase.DeleteTicket(int.Parse(strLogID), txtTicketNum_ne.Text, cmbFacility_ne.SelectedValue.ToString());
				}
				bHasChanges = false;
				((DataView)this.dgMaterials.DataSource).Table.RejectChanges();
				this.deleted = true;
				base.Dispose();
				this.Close();
			}
		}

		private void txtTicketNum_ne_Leave(object sender, System.EventArgs e)
		{
			if(!_m_bDoneCombDataBinging)
				return;	
			// Delete stays disabled unless a different, uninvoiced ticket is loaded further down.
			this.btnDelete.Enabled = false;
			if(this._TicketValidation() == false)
			{
				return;
			}
			// A blank ticket number triggers the offer only when focus is not moving to Save &
			// Close, Print or the facility combo.
			if((txtTicketNum_ne.Text.Trim() == "") && (!btnSaveClose.Focused) && (!btnPrintClear.Focused) && (!cmbFacility_ne.Focused))
			{
				if(DialogResult.Yes == TxMessageDialog.Show("Do you want to use the next available disposal ticket number?","Disposal Ticket Entry", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					txtTicketNum_ne.Text = TxSystemParameters.GetNextCountFor("DISP_" + cmbFacility_ne.SelectedValue.ToString()).ToString() ;
			
					// Counters are drawn until one is free for this facility; if 1001 already
					// exists, the next count, for example 1002, is tried.
					while (FindTicket(cmbFacility_ne.SelectedValue.ToString(), txtTicketNum_ne.Text) == true)
					{
						txtTicketNum_ne.Text = TxSystemParameters.GetNextCountFor("DISP_" + cmbFacility_ne.SelectedValue.ToString()).ToString() ;
					}
					strTicket = txtTicketNum_ne.Text;
					txtCustomerNum.Focus();
				}
				else
				{
					txtTicketNum_ne.Focus();
					this.EnableControls(true);
				}
			}

			// In _tempSave mode strTicket follows the typed text, so the change-number check below
			// never fires.
			if(_tempSave)
			{
				strTicket = txtTicketNum_ne.Text;
			}
			// Editing the number of a loaded, uninvoiced ticket either starts a new ticket, with
			// an offer to save pending changes first, or restores the old number; a save that
			// fails VerifyEntry also restores it.
			if((!_ViewMode)&&(strTicket.Length > 0) && (txtTicketNum_ne.Text != strTicket)&&(!bInvoiced))
			{
				if(DialogResult.Yes == TxMessageDialog.Show("The ticket number cannot be modified. \n Do you want to create a new ticket ?" ,"Disposal Ticket Entry", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					if(bHasChanges || ((DataView)this.dgMaterials.DataSource).Table.GetChanges() != null)
					{
						if(DialogResult.Yes == TxMessageDialog.Show("Do you want to save the changes?","Disposal Ticket Entry", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
							if(this.VerifyEntry())
								this.SaveChanges(true);
							else
							{
								txtTicketNum_ne.Text = strTicket;
								txtTicketNum_ne.Focus();
								return;
							}
						}
					}
				}
				else
				{
					txtTicketNum_ne.Text = strTicket;
					txtTicketNum_ne.Focus();
					return;
				}
			}
			
			// Clearing the flag makes any re-entrant call to this handler return early while the
			// ticket loads; both branches set it back.
			this._m_bDoneCombDataBinging = false;
			if (FindTicket(cmbFacility_ne.SelectedValue.ToString(),txtTicketNum_ne.Text) == true)
			{
				this.ResetControls();
				this.RefreshControls();
                if (txtCustomerNum.Text.Trim() != "" && txtSiteNum.Text.Trim() != "" && txtSiteNum.Text.Trim() != "0")
                {
                    TxNotePopup.Show(int.Parse(txtCustomerNum.Text), int.Parse(txtSiteNum.Text), strMenuID);
                }
                else if (txtCustomerNum.Text.Trim() != "")
                {
                    TxNotePopup.Show(int.Parse(this.txtCustomerNum.Text), 00, this.strMenuID);
                }
                _m_bDoneCombDataBinging = true;
				// Only a ticket other than the previous one changes the lock or delete state: if
				// invoiced, it either drops the lock reference or warns; otherwise Delete is
				// enabled outside view mode.
				if(strTicket != txtTicketNum_ne.Text)
				{
					if(this.bInvoiced)
					{
						if(this.bRecordLock)
						{
							this.txRecLock = null;
						}
						else
						{
							TxMessageDialog.Show("Ticket already invoiced!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						}
					}
					else
					{
						if (!_ViewMode)
						{
							this.btnDelete.Enabled = true;		
						}
					}
				}
			}
			else
			{
				_m_bDoneCombDataBinging = true;
				if((txtTicketNum_ne.Text.Length > 0)&&(strTicket != txtTicketNum_ne.Text))
				{

					// New ticket numbers starting with '*' or '#' are rejected unless focus is on
					// Save & Close.
					if((txtTicketNum_ne.Text.Substring(0, 1) == "*")||(txtTicketNum_ne.Text.Substring(0, 1) == "#"))
					{						
						if (!btnSaveClose.Focused)
						{
							TxMessageDialog.Show("You cannot create tickets that start with '*' or '#'."
								, "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							txtTicketNum_ne.Text = "";
							txtTicketNum_ne.Focus();
						}						
					}

				}
			}
			// strTicket is updated last so the next Leave compares against this number.
			strTicket = txtTicketNum_ne.Text;
			
			// Tickets from route master dispatch keep customer, site and service fixed.
			if(_FromRouteMasterDispatch)
			{
				txtCustomerNum.Enabled = false;
				txtSiteNum.Enabled = false;
				txtServiceNum.Enabled = false;
				btnSearch.Enabled = false;
			}


            // Images, LEED data and the email button are reloaded only when the user actually
            // edited the ticket number.
            if (txtTicketNum_ne.Modified)
            {
                LoadImages();
                LoadLEED();
                CheckLEEDVisibility();
                RefreshEmailButton();
            }
        }

		private void txtCustomerNum_Leave(object sender, System.EventArgs e)
		{
			if(!this._alreadyLeft)
			{
				// _alreadyLeft blocks the other Leave handlers while this one moves focus; every
				// exit path below clears it again.
				_alreadyLeft = true;
                // A blank customer resets the whole chain to 0, hides the dual billing columns and
                // sends focus back.
                if (txtCustomerNum.Text.Trim().Length == 0)
                {
                    txtCustomerNum.Text = "0";
                    txtSiteNum.Text = "0";
                    txtServiceNum.Text = "0";
                    txtService.Text = "";
                    this.txtCustomerNum.Focus();
                    _alreadyLeft = false;
                    _ToggleBillingColumns(false);
                    return;
                }

                // Customer 0 cannot keep a positive site, so the site is zeroed.
                if (int.Parse(txtCustomerNum.Text) == 0 && txtSiteNum.Text.Length>0 && int.Parse(txtSiteNum.Text) > 0)
                {
                    txtSiteNum.Text = "0";
                    txtService.Text = "0";
                    _alreadyLeft = false;
                    _ToggleBillingColumns(false);
                    return;
                }
				
				int l_nCust = Convert.ToInt32(txtCustomerNum.Text);
				
				//Show Notes even if the user puts focus into customer text box and back without entering anything
				TxNotePopup.Show(l_nCust, 0, this.strMenuID);


                //Get Beg. & End Call Sequences.
                decimal biselc_startSequence = (
                    this.cmbCall1.Items.Count > 0 &&
                    this.cmbCall1.SelectedIndex >= 0 &&
                    this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString().Length > 0 ?
                    Convert.ToDecimal(this.cmbCall1.Items[this.cmbCall1.SelectedIndex].ToString()) :
                    -1);
                
                decimal biselc_endSequence = (
                    this.cmbCall2.Items.Count > 0 &&
                    this.cmbCall2.SelectedIndex >= 0 &&
                    this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString().Length > 0 ?
                    Convert.ToDecimal(this.cmbCall2.Items[this.cmbCall2.SelectedIndex].ToString()) :
                    -1);


                //If Call's matches then Dual Billing.
                bool biselc_bDualBilling = (biselc_startSequence == biselc_endSequence) && (int.Parse(this.txtCustomerNum.Text) != 0);
                //Correction to change column show hide Dual Billing for tickets with no service.
                if (this.txtTicketNum_ne.Text.Length > 0 &&
                        this.txtTicketNum_ne.Text.Substring(0, 1) == "*" &&
                        this.ds.Tables["LM02"].Rows.Count > 0 &&
                        this.ds.Tables["LM02"].Rows[0]["LM02_BQTY"] == DBNull.Value)
                {
                    biselc_bDualBilling = false;
                }

                //Hide/Unhide Dual Billing Columns.
                this._ToggleBillingColumns(biselc_bDualBilling);

                // A new customer clears site and service and their snapshots; an unknown customer
                // falls back to 0 with dual billing columns hidden, otherwise billing is
                // recalculated with site and service 0.
                if (l_nCust != oldCust)
                {
                    this.txtSiteNum.Text = "0";
                    this.txtSite.Text = "";
                    this.txtServiceNum.Text = "0";
                    this.txtService.Text = "";

                    oldSite = 0;
                    oldServ = 0;

                    if (this.InitializeCustomer(l_nCust) == false)
                    {
                        txtCustomerNum.Text = "0";
                        this.txtCustomerNum.Focus();

                        oldCust = 0;
                        this._alreadyLeft = false;
                        this._ToggleBillingColumns(false);
                        return;
                    }
                    else
                    {
                        this._CalculateAllBillingData(l_nCust, 0, 0);
                    }
                    // Only text the user typed counts as a change; values set by code leave
                    // Modified false.
                    if (txtCustomerNum.Modified)
                    {
                        bHasChanges = true;
                    }
                    oldCust = l_nCust;
                }

                _alreadyLeft = false;
            }
        }

		private void txtSiteNum_Leave(object sender, System.EventArgs e)
		{
			if(!this._alreadyLeft)
			{
				this._alreadyLeft = true;

                // A blank site, or a positive site under customer 0, becomes site 0.
                if (txtSiteNum.Text.Trim().Length == 0 || (txtCustomerNum.Text.Length > 0 && int.Parse(txtCustomerNum.Text) == 0 && int.Parse(txtSiteNum.Text) > 0))
                {
                    txtSiteNum.Text = "0";
                    txtService.Text = "0";
                }
                
				int l_nCust = Convert.ToInt32(txtCustomerNum.Text);
				int l_nSite = Convert.ToInt32(txtSiteNum.Text);

				if (l_nSite != 0)
					TxNotePopup.Show(l_nCust, l_nSite, this.strMenuID);

				// A new site clears the service before re-initializing and recalculating billing
				// at site level.
				if(l_nSite != oldSite)
				{
                    this.txtServiceNum.Text = "0";
                    this.txtService.Text = "";

					oldServ = 0;
					if (this.InitializeSite(l_nCust, l_nSite) == false)
					{
						txtSiteNum.Text = "0";
						this.txtSiteNum.Focus();

						oldSite = 0;
						this._alreadyLeft = false;
						return;
					}
					else
					{
						this._CalculateAllBillingData(l_nCust, l_nSite, 0);
					}
                    if (txtSiteNum.Modified)
                    {
                        bHasChanges = true;
                    }

                    CheckLEEDVisibility();
                    RefreshEmailButton();
				}
					//Initialize Code when Site does not change
				else if(l_nSite == 0 && oldSite == 0)
				{
					if(this.InitializeSite(l_nCust, l_nSite) == false)
					{
						txtSiteNum.Text = "0";
						this.txtSiteNum.Focus();

						oldSite = 0;
						this._alreadyLeft = false;
						return;
					}
				}

                // The messages combo returns to its first slot only on the success paths; the
                // early returns skip this.
                cmbMessages.SelectedIndex = 0;
                this._alreadyLeft = false;
            }
        }

		private void txtServiceNum_Leave(object sender, System.EventArgs e)
		{
			if(!this._alreadyLeft)
			{
				this._alreadyLeft = true;

                // A blank service is treated as 0.
                if (txtServiceNum.Text.Trim().Length == 0)
                {
                    txtServiceNum.Text = "0";
                }

				int l_nCust = Convert.ToInt32(txtCustomerNum.Text);
				int l_nSite = Convert.ToInt32(txtSiteNum.Text);
				int l_nServ = Convert.ToInt32(txtServiceNum.Text);

				// A new service is validated against the current customer and site before billing
				// is recalculated; a failure resets the box to 0 and sends focus back.
				if(l_nServ != oldServ)
				{
					if (this.InitializeService(l_nCust, l_nSite, l_nServ) == false)
					{
						txtServiceNum.Text = "0";
						this.txtServiceNum.Focus();

						oldServ = 0;
						this._alreadyLeft = false;
						return;
					}
					else
					{
						this._CalculateAllBillingData(l_nCust,l_nSite,l_nServ);
					}
                    if (txtServiceNum.Modified)
                    {
                        bHasChanges = true;
                    }
				}
					//Initialize Code when Service does not change
				else if(l_nServ == 0 && oldServ == 0)
				{
					if(this.InitializeService(l_nCust, l_nSite, l_nServ) == false)
					{
						txtServiceNum.Text = "0";
						this.txtServiceNum.Focus();

						oldServ = 0;
						this._alreadyLeft = false;
						return;
					}
				}

                cmbMessages.SelectedIndex = 0;
                this._alreadyLeft = false;
            }
        }

		private void txtControls_Leave(object sender, System.EventArgs e)
		{

            // Modified is true only for user typing, so leaving an untouched box does not mark the
            // ticket as changed.
            if (((TextBox)sender).Modified)
            {
                bHasChanges = true;
            }
        }
		
		private void txtDecimalControls_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Every key except Tab counts as an edit, including arrows and other navigation keys.
			if(e.KeyCode != Keys.Tab)
				bHasChanges = true;
			
		}
		
		private void dtTicketDate_ne_DropDown(object sender, System.EventArgs e)
		{
			// While the calendar is open, ValueChanged skips its checks, and CloseUp validates the
			// final pick once.
			this._calendarDropped = true;
		}

		private void dtTicketDate_ne_ValueChanged(object sender, System.EventArgs e)
		{
			if(this._calendarDropped == false && !creatingNew)
			{
				// Dates after the key expiry date are rejected and replaced with today; valid
				// dates reload the material combo.
				if(dtTicketDate_ne.Value > DateKey.GetExpiryDate())
				{
					TxMessageDialog.Show("Not in current date range...","Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					dtTicketDate_ne.Value = System.DateTime.Today;
					dtTicketDate_ne.Focus();
				}
				else
				{
					InitializeMaterialCombo(true);
				}
				this.bHasChanges = true;
			}
		}

		private void dtTicketDate_ne_CloseUp(object sender, System.EventArgs e)
		{
			// CloseUp always marks a change and clears the dropped flag, even when the date was
			// reset to today.
			if(dtTicketDate_ne.Value > DateKey.GetExpiryDate())
			{
				TxMessageDialog.Show("Not in current date range...","Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				dtTicketDate_ne.Value = System.DateTime.Today;
				dtTicketDate_ne.Focus();
			}
			this.bHasChanges = true;
			_calendarDropped = false;
		}

		private void dtTicketDate_ne_Leave(object sender, System.EventArgs e)
		{
			// previousTicketDate is captured on Enter, so leaving without changing the date does
			// nothing.
			if(dtTicketDate_ne.Value == previousTicketDate)
			{
				return;
			}
			
			// The date warning check is skipped for log loads; a failed check resets the date to
			// today, and the material combo is reloaded in either case.
			if(!loadFromLog && !TxSystemParameters.DateWarningCheck(dtTicketDate_ne.Value))
			{
				dtTicketDate_ne.Value = System.DateTime.Today ;
				dtTicketDate_ne.Focus();
			}
			InitializeMaterialCombo(true);
		}

		private void dtTicketDate_ne_Enter(object sender, System.EventArgs e)
		{
			previousTicketDate = dtTicketDate_ne.Value;
		}

        private void dtRouteDate_ValueChanged(object sender, EventArgs e)
        {
            // A new route date resets customer, site and service to 0 and clears the billing data.
            InitializeCustomer(0);
            InitializeSite(0, 0);
            InitializeService(0, 0, 0);
            _ResetBillingData();
            bHasChanges = true;
        }
	}
}
