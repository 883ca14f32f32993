/*
 * Validates and prepares a disposal ticket in the dialog before saving. BuildTempTable turns the
 * material grid rows back into LM02 rows: each row takes the ticket header values from
 * DisposalTickets[0] and its material values from the grid, and the new table replaces LM02 in ds.
 * VerifyEntry checks the ticket number, customer, call range, times and each material row, and
 * stops at the first failure with a message and false. The grid and combo formatting handlers
 * colour inactive materials and facilities and highlight the current row. LoadImages and LoadLEED
 * fill the image and LEED breakdown views for the current facility and ticket number, and LoadLEED
 * uses GetLeedID to find the ticket's LEED row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using System.Linq;
using JalreRa.MDIChildFormBase;
using MelveZo.MessageDialogs;
using TxInterface;
using TxObjects;
namespace JalreRa.DisposalTickets
{
	public partial class dlgAddModifyDisposalTicket : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		/// <summary>
		/// Rebuilds LM02 as one row per grid material row in a schema-only clone, keeping row
		/// states so the later save can tell inserts from updates.
		/// </summary>
		private void BuildTempTable()
		{
            System.Data.DataTable tempTable = ds.Tables["LM02"].Clone();
            System.Data.DataRow atempRow;
			foreach (System.Data.DataRowView drv in (System.Data.DataView)this.dgMaterials.DataSource)
			{
				// The empty row is accepted at once so it is Unchanged; the original values can
				// then be set and accepted, and SetAdded, which needs an Unchanged row, can be
				// called on it.
				atempRow = tempTable.Rows.Add(new object[]{}); 
			    atempRow.AcceptChanges();
				// Copying the grid row's original values and accepting them makes them the temp
				// row's Original version, so the current values assigned below mark the row
				// Modified only where they differ.
				if(drv.Row.HasVersion(DataRowVersion.Original))
				{
					atempRow["LM02_MATL"]		= drv.Row["DispMaterial", DataRowVersion.Original];
					atempRow["LM02_DQTY"]		= drv.Row["DispQty", DataRowVersion.Original];
					atempRow["LM02_DUOM"]		= drv.Row["DispUOM", DataRowVersion.Original];
					atempRow["LM02_DRATE"]		= drv.Row[dlgAddModifyDisposalTicket.DGColNameDispRate, DataRowVersion.Original];
					atempRow["LM02_DRATEUOM"]	= drv.Row[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate, DataRowVersion.Original];
					atempRow["LM02_DAMT"]		= drv.Row["DispTotal", DataRowVersion.Original];
					atempRow["LM02_BQTY"]		= drv.Row["BillingQty", DataRowVersion.Original];
					atempRow["LM02_BUOM"]		= drv.Row["BillingUOM", DataRowVersion.Original];
					atempRow["LM02_UCHG"]		= drv.Row["BillingRate", DataRowVersion.Original];
					atempRow["LM02_UCHGUOM"]	= drv.Row[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate, DataRowVersion.Original];
					atempRow["LM02_BAMT"]		= drv.Row["BillingTotal", DataRowVersion.Original];
					atempRow.AcceptChanges();
				}
				// New grid rows are flagged Added again, because the AcceptChanges calls above
				// would otherwise make them look like existing rows.
				if(drv.Row.RowState == DataRowState.Added)
				{
					atempRow.SetAdded();
				}
				// Header fields come from the first loaded ticket row, so every material row of
				// the ticket carries the same facility, number, dates, route, calls and customer
				// data.
				atempRow["LM02_DSTE"]			= this.DisposalTickets[0]["LM02_DSTE"];
				atempRow["LM02_NUMB"]			= this.DisposalTickets[0]["LM02_NUMB"];
				atempRow["LM02_DATE"]			= this.DisposalTickets[0]["LM02_DATE"];
				atempRow["LM02_ROUT"]			= this.DisposalTickets[0]["LM02_ROUT"];
				atempRow["LM02_RDATE"]			= this.DisposalTickets[0]["LM02_RDATE"];
				atempRow["LM02_SEQ1"]			= this.DisposalTickets[0]["LM02_SEQ1"];
				atempRow["LM02_SEQ2"]			= this.DisposalTickets[0]["LM02_SEQ2"];
				atempRow["ROUTE"]				= this.DisposalTickets[0]["ROUTE"];
				atempRow["LM02_TIN"]			= this.DisposalTickets[0]["LM02_TIN"];
				atempRow["LM02_TOUT"]			= this.DisposalTickets[0]["LM02_TOUT"];
				// Record ids and rate type are taken per grid row, so each material keeps the
				// database row it came from.
				atempRow["LM02_CM09ID"]			= drv["LM02_CM09ID"];
				atempRow["LM02_LM05ID"]			= drv["LM02_LM05ID"];
				atempRow["RATETYPE"]			= drv["RATETYPE"];
				atempRow["LM02_CUST"]			= this.DisposalTickets[0]["LM02_CUST"];

				atempRow["LM02_SITE"]			= this.DisposalTickets[0]["LM02_SITE"];
				atempRow["SITENAME"]			= this.DisposalTickets[0]["SITENAME"];
				atempRow["CM04_LEED"]			= this.DisposalTickets[0]["CM04_LEED"];
				atempRow["LM02_SERV"]			= this.DisposalTickets[0]["LM02_SERV"];
				atempRow["ACCOUNT"]				= this.DisposalTickets[0]["ACCOUNT"];
				atempRow["LM01_NAME"]			= this.DisposalTickets[0]["LM01_NAME"];
				atempRow["LM02_BLAD"]			= this.DisposalTickets[0]["LM02_BLAD"];
				atempRow["LM02_CARR"]			= this.DisposalTickets[0]["LM02_CARR"];
				atempRow["LM02_PORD"]			= this.DisposalTickets[0]["LM02_PORD"];
				atempRow["LM02_NOT1"]			= this.DisposalTickets[0]["LM02_NOT1"];
				atempRow["LM02_NOT2"]			= drv["NOTE2"];

				// These overwrite the billing values set from the Original version, so the current
				// version holds what the user edited.
				atempRow["LM02_BQTY"]		= drv["BillingQty"];
				atempRow["LM02_BUOM"]		= drv["BillingUOM"];
				atempRow["LM02_UCHG"]		= drv["BillingRate"];
				atempRow["LM02_UCHGUOM"]	= drv[dlgAddModifyDisposalTicket.DGColNameBillingUOMofRate];
				atempRow["LM02_BAMT"]		= drv["BillingTotal"];

				TxUser ouruser = new TxUser(MelveZo.User.strUserId);

				// For a pricing user, BillingQty 2.5, DispUOM TON and BillingTotal 40 give the
				// text "2.5 TON $40"; without pricing the amount is left off.
				if(drv["BillingQty"] != System.DBNull.Value)
				{
					if (ouruser.Pricing)
						atempRow["BILLING"] = Convert.ToDecimal(drv["BillingQty"]) + " " + drv["DispUOM"].ToString() + " $" + Convert.ToDecimal(drv["BillingTotal"].ToString());
					else
						atempRow["BILLING"] = Convert.ToDecimal(drv["BillingQty"].ToString()) + " " + drv["DispUOM"].ToString();
				}
					
				string DispPriceString = "";
				// The disposal price suffix is only added for users with pricing rights, matching
				// the billing text above.
				if(ouruser.Pricing)
					DispPriceString = " $" + Convert.ToDecimal(drv["DispTotal"]);
					
				atempRow["DISPOSAL"] = Convert.ToDecimal(drv["DispQty"].ToString()) + " " + drv["DispUOM"].ToString() + DispPriceString;
				atempRow["LM02_MATL"]= drv["DispMaterial"];

				// The material code is looked up case-insensitively in the material combo's list;
				// an unknown code gets an empty description and a false LEED flag.
				DataRowView foundRow = ((DataView)colMaterial.DataSource).Cast<DataRowView>().FirstOrDefault(rows => rows["MATL"].ToString().Equals(drv["DispMaterial"].ToString(), StringComparison.OrdinalIgnoreCase));
				if (foundRow != null) {
					atempRow["LM04_DESC"]= foundRow["DESCRIPTION"].ToString();
					atempRow["LM04_LEED"]= foundRow["LM04_LEED"].ToString();
				} else {
					atempRow["LM04_DESC"]= "";
					atempRow["LM04_LEED"]= false;
				}
				atempRow["LM02_DAMT"]		= drv["DispTotal"];
				atempRow["LM02_DQTY"]		= drv["DispQty"];
				atempRow["LM02_DRATE"]		= drv[dlgAddModifyDisposalTicket.DGColNameDispRate];
				atempRow["LM02_DRATEUOM"]	= drv[dlgAddModifyDisposalTicket.DGColNameDispUOMofRate];
				atempRow["LM02_DUOM"]		= drv["DispUOM"];
				atempRow["LM02_ID"]		= drv["LM02_ID"];
                atempRow["LM02_LEEDWEIGHT"] = drv["LEEDWEIGHT"];
                atempRow["LM02_LEEDWEIGHTUOM"] = drv["LEEDUOM"];
            }
			// The clone keeps the table name LM02, so code that looks the table up by name finds
			// the rebuilt rows after the swap.
			ds.Tables.Remove("LM02");
			ds.Tables.Add(tempTable);
        }

		// This method will hilite any cell value which is in a row of a combobox which is inactive.
		// used so user knows which facilities are no longer in use
		private void ComboColouring(object sender, ComboItemFormatEventArgs e)
	    {
			// e.Index is used as a position in the RM01 default view, so the combo items must be
			// in the same order as that view. The flag is compared with "False", the text a false
			// boolean gives, and active items keep their brush.
			if(ds.Tables["RM01"].DefaultView[e.Index]["RM01_ACTIVE"].ToString()=="False")
			{
				e.ForeBrush=Brushes.Red;
			}
        }

		/// <summary>
		/// Handles cell formatting only for the DispMaterial combo column that has InactiveField
		/// and ValueMember set. An inactive material is drawn red in every column. Otherwise column
		/// 1 is drawn black when the material has a customer rate, and the other columns are blue.
		/// The current row gets a pale yellow background whatever column raised the event.
		/// </summary>
		private void CellColor(object sender, CellFormatEventArgs e)
		{
			if (sender is ComboBoxColumn)
			{
				ComboBoxColumn cbo = (ComboBoxColumn)sender;
				if (cbo.InactiveField != "" && cbo.ValueMember != "" && cbo.MappingName == "DispMaterial")
				{
					DataView ourView = (DataView)((ComboBoxColumn)sender).DataGridTableStyle.DataGrid.DataSource;
					string CurrComboText="";
					// Deleted rows and positions outside the view are skipped, because reading a
					// deleted row's current values throws.
					if(e.Row > -1 && e.Row < ourView.Count && ourView[e.Row].Row.RowState!=DataRowState.Deleted)
					{
						CurrComboText=ourView[e.Row][cbo.MappingName].ToString();
					}
					if (CurrComboText != "") {
						DataRowView foundRow = ((DataView)colMaterial.DataSource).Cast<DataRowView>().FirstOrDefault(rows => rows["MATL"].ToString().Equals(((DataView)this.dgMaterials.DataSource)[e.Row]["DispMaterial"].ToString(), StringComparison.OrdinalIgnoreCase));
						if (foundRow != null && !Convert.ToBoolean(foundRow["ACTIVE"].ToString()))
							e.ForeBrush= Brushes.Red;
						else if(e.Column == 1){
							if(foundRow != null && foundRow["MATL"].ToString() != "{{" && Convert.ToBoolean(foundRow["CUSTRATE"].ToString())){
									e.ForeBrush=Brushes.Black;
							}
						} else {
							e.ForeBrush=Brushes.Blue;
						}
					}
				}
			}

			//highlight the current row...
			if(e.Row == this.dgMaterials.CurrentRowIndex)
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
        }



		/// <summary>
		/// Maps the route date to Monday = 1 through Sunday = 7, unlike DayOfWeek where Sunday is
		/// 0; for example a Sunday route date returns 7, not 0.
		/// </summary>
		private int GetDayOfWeek()
		{
			int Day=-1;

			DateTime day = dtRouteDate.Value;
			switch (day.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					Day = 7;
					break;
				case DayOfWeek.Monday:
					Day = 1;
					break;
				case DayOfWeek.Tuesday:
					Day = 2;
					break;
				case DayOfWeek.Wednesday:
					Day = 3;
					break;
				case DayOfWeek.Thursday:
					Day = 4;
					break;
				case DayOfWeek.Friday:
					Day = 5;
					break;
				case DayOfWeek.Saturday:
					Day = 6;
					break;
				default:
					Day = -1;
					break;
			}
			return Day;
		
		}

		private bool VerifyEntry()
		{
			DialogResult result;
			// Moving focus to the save button makes the edit box that had focus run its validation
			// before the values below are read.
			btnSaveClose.Focus();//so that any validation fires of the edit boxes..

			bool isLEEDSite = false;

			if(txtTicketNum_ne.Text.Trim().Length == 0) {
				result = TxMessageDialog.Show("A ticket number is required to save.  Do you want to use the next available disposal ticket number?",  "Disposal Ticket Entry", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result == DialogResult.Yes)
				{
					// The next number comes from a counter kept per facility, named "DISP_" plus
					// the facility value; the loop keeps drawing numbers until FindTicket reports
					// one that is not already used.
					txtTicketNum_ne.Text= TxSystemParameters.GetNextCountFor("DISP_" + cmbFacility_ne.SelectedValue.ToString()).ToString();
					while(FindTicket(cmbFacility_ne.SelectedValue.ToString(),txtTicketNum_ne.Text)) {
						txtTicketNum_ne.Text= TxSystemParameters.GetNextCountFor("DISP_" + cmbFacility_ne.SelectedValue.ToString()).ToString();
					}
					// strTicket is set to the generated number so the duplicate check below is
					// skipped for a number already known to be free.
					strTicket = txtTicketNum_ne.Text;
					txtTicketNum_ne.Focus();
					btnSaveClose.Focus();
                    
				}
				else
				{
					TxMessageDialog.Show("Invalid ticket number!",  "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					txtTicketNum_ne.Focus();
					return false;
				}
			}
			// The database is only checked when the number differs from strTicket, so re-saving a
			// ticket under its own number does not count as a duplicate. Quotes are doubled before
			// being put into the SQL.
			if(this.strTicket != txtTicketNum_ne.Text)
			{
				DataView existingtickets = _m_dbCompany.GetDataView("select * from lm02 where lm02_dste = '" + this.cmbFacility_ne.SelectedValue.ToString().Replace("'","''") + "' and lm02_numb = '" + txtTicketNum_ne.Text.Replace("'","''") + "'" ,"lm02");
				if(existingtickets.Count > 0)
				{
					TxMessageDialog.Show("This ticket number has already been used for another ticket.  Please choose another.",  "Invalid Ticket Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
					(this.txtTicketNum_ne).Text = "";
					txtTicketNum_ne.Focus();
					return false;
				}
			}


			// A blank or zero customer means a ticket with no customer: site and service are
			// zeroed too and billing columns are hidden.
			if(txtCustomerNum.Text.Trim().Length == 0 || txtCustomerNum.Text.Trim().Equals("0")) {
				txtCustomerNum.Text = "0";
				txtSiteNum.Text = "0";
				txtServiceNum.Text = "0";
				this._ToggleBillingColumns(false);
			}

			if(cmbRoute.SelectedIndex > 0)
			{
				// Index 0 of each call combo means no call. For example, first call at index 5 and
				// last call at index 3 fails here, and any call left at index 0 fails the next
				// check.
				if(cmbCall1.SelectedIndex > cmbCall2.SelectedIndex && cmbCall2.SelectedIndex > 0)
				{
					TxMessageDialog.Show("Last call must be greater than first one!", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (cmbCall1.SelectedIndex < 1 || cmbCall2.SelectedIndex < 1)
				{ 
					TxMessageDialog.Show("Call range invalid!" , "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				//one way to determine that we're dealing with a LEED disposal ticket is this assumption...
				if (cmbCall1.SelectedIndex > -1 && cmbCall1.SelectedIndex == cmbCall2.SelectedIndex) {
					isLEEDSite = true;
				}
			}


			// When either time is typed, both are required; each is joined to its date picker's
			// date, so a time out on a later day can be earlier in the clock and still pass.
			if(txtTimeIn.Text.Trim().Length > 0 || txtTimeOut.Text.Trim().Length > 0)
			{
				if(txtTimeIn.Text.Trim().Length == 0)
				{
					TxMessageDialog.Show("Time In is required when Time Out is entered.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(txtTimeOut.Text.Trim().Length == 0)
				{
					TxMessageDialog.Show("Time Out is required when Time In is entered.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				System.DateTime dtin=this.dtpTimeIn.Value;
				DateTime timeIn = Convert.ToDateTime(dtin.ToShortDateString()+" " +this.txtTimeIn.Text);

				System.DateTime dtout=this.dtpTimeOut.Value;
				DateTime timeOut = Convert.ToDateTime(dtout.ToShortDateString()+" " +this.txtTimeOut.Text);
				if(timeIn > timeOut)
				{
					TxMessageDialog.Show("Time In must be before Time Out.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			if(((DataView)this.dgMaterials.DataSource).Count == 0)
			{
				TxMessageDialog.Show("No materials defined.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Each material row must have a material, a non-zero quantity, a total within 10^15
			// and a LEED UOM when a non-zero LEED weight is given; the first failing row ends the
			// check.
			foreach(DataRowView drv in ((DataView)this.dgMaterials.DataSource))
			{
				if(drv["DispMaterial"] == System.DBNull.Value)
				{
					TxMessageDialog.Show("Material not defined.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				//check for a missing or zero disposal quantity
				if(drv["DispQty"] == System.DBNull.Value || Convert.ToDecimal(drv["DispQty"]) == 0.00M)
				{
					TxMessageDialog.Show("Disposal quantity cannot be 0.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(drv["DispTotal"] == System.DBNull.Value)
				{
					TxMessageDialog.Show("Disposal total cannot be blank.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// ensure total amount doesn't overload db
				if(Decimal.Parse(drv["DispTotal"].ToString()) > 1000000000000000M)
				{
					TxMessageDialog.Show("Disposal total is too large.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if(Decimal.Parse(drv["BillingTotal"].ToString()) > 1000000000000000M)
				{
					TxMessageDialog.Show("Billing total is too large.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(drv["LeedWeight"] != System.DBNull.Value && Convert.ToDecimal(drv["LeedWeight"]) != 0.00M) {
					if(drv["LeedUOM"] == System.DBNull.Value || drv["LeedUOM"].ToString() == "") {
						TxMessageDialog.Show("LEED Weight UOM is required when a LEED Weight has been entered.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
			}

			//ensure that the unique index for LM02 is not violated
			DataView tempdisp = (DataView)this.dgMaterials.DataSource;
			int leedCounter = 0;
			// Pairs are compared once each (j starts after i). Two rows with the same material and
			// either the same disposal UOM or the same billing UOM are rejected; for example
			// TIRES/TON and TIRES/YD with billing UOM TON both fail. This material comparison is
			// case-sensitive, unlike the lookups.
			for(int i = 0; i < tempdisp.Count; i++) {
				for(int j = i + 1; j < tempdisp.Count; j++) {
					if(tempdisp[i]["DispMaterial"].ToString().Equals(tempdisp[j]["DispMaterial"].ToString())) {
						if(tempdisp[i]["DispUOM"].ToString().Equals(tempdisp[j]["DispUOM"].ToString()) || tempdisp[i]["BillingUOM"].ToString().Equals(tempdisp[j]["BillingUOM"].ToString())) {
							TxMessageDialog.Show("Cannot have same material and unit of measure more than once.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}


                // First throws when no list entry matches, so every grid material must exist in
                // the material combo's list.
                DataRowView foundRow = ((DataView)colMaterial.DataSource).Cast<DataRowView>().First(rows => rows["MATL"].ToString().Equals(tempdisp[i]["DispMaterial"].ToString(), StringComparison.OrdinalIgnoreCase));
				// LEED materials are counted only on a single-call ticket at a LEED site; more
				// than one is rejected after the loop.
				if(isLEEDSite && _bLEEDSite && Convert.ToBoolean(foundRow["LM04_LEED"].ToString())) { leedCounter++; }
				
				if(!Convert.ToBoolean(foundRow["active"].ToString()) )
				{
					TxMessageDialog.Show("Cannot save a ticket with an inactive Material or inactive Facility Material Rate.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			if(leedCounter > 1) {
				TxMessageDialog.Show("Only 1 LEED Material is permitted for a LEED ticket.", "Verify Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}


        /// <summary>
        /// Clears the second note and checks the selected call range. A range is rejected when the
        /// start call's value is greater than the end's, or when both are the same call and that
        /// call's _vCalls row (combo index minus 1, since index 0 is not a call) has CUST "0". The
        /// combo being edited, chosen by bFocusOn1, is then reset to index 0 and focused. A valid
        /// range goes on to SameCustomerSiteService.
        /// </summary>
        private void _CheckCombos(bool bFocusOn1)
		{
			this.txtNote2.Text="";
			if(this.cmbCall1.Items.Count>0 && this.cmbCall2.Items.Count>0)
			{
				if(cmbCall1.SelectedIndex > 0 && cmbCall2.SelectedIndex > 0)
				{
					// && binds tighter than ||, so the equal-call test only applies together with
					// the CUST "0" condition.
					if(Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString())>Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString()) ||
						cmbCall1.Items[cmbCall1.SelectedIndex].ToString() == cmbCall2.Items[cmbCall2.SelectedIndex].ToString() &&
						cmbCall1.SelectedIndex > 0 && _vCalls[cmbCall1.SelectedIndex - 1]["CUST"].ToString() == "0")
					{
						bool bBigger = Convert.ToDecimal(cmbCall1.Items[cmbCall1.SelectedIndex].ToString())>Convert.ToDecimal(cmbCall2.Items[cmbCall2.SelectedIndex].ToString());

						// try and force back to a good section
						if(bFocusOn1) {
							cmbCall1.SelectedIndex = 0;
							cmbCall1.Focus();
						} else {
							cmbCall2.SelectedIndex = 0;
							cmbCall2.Focus();
						}

						if(bBigger)
							TxMessageDialog.Show("End Sequence must be greater than start sequence!", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
						else
							TxMessageDialog.Show("Cannot create a ticket for facility stops.", "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);

					}
					else //...all okay
					{
						SameCustomerSiteService();
					}
				}
			}
        }


		private bool getCorrectCost()
		{
			// Looks up the stored amount for the route, route date and first call, declaring the
			// date as a SQL variable set from the date picker's text.
			string sSQL= "declare @date smalldatetime " + 
				"set @date = '" + this.dtRouteDate.Value + "' " + 
				"select sm01_amnt from sm01 where sm01_date = @date and sm01_rout = " + this.cmbRoute.SelectedValue.ToString() + " and sm01_sequ = " + this.cmbCall1.Items[cmbCall1.SelectedIndex].ToString();
			System.Data.DataView dvTemp=_m_dbCompany.GetDataView(sSQL,"SM01");
			// The query runs twice: once to count rows and, only if exactly one matches, again
			// through ExecuteScalar to read the amount, which is cast to decimal for the cost
			// label. It returns false when no cost is shown.
			if(dvTemp.Count==1)
			{
				decimal dCost=(decimal)_m_dbCompany.ExecuteScalar(sSQL);
				lblCost.Text="$" + dCost.ToString();
				return true;
			}
			return false;

		}
		private void LoadImages()
		{

			// Images are loaded only while the view is missing or empty, so a filled view is kept
			// across calls.
			if(_images == null || _images.Count == 0)
			{

				string sSql = "";
				if(this.cmbFacility_ne.SelectedIndex > -1 && txtTicketNum_ne.Text.Trim().Length > 0)
				{
					// SHORTNAME keeps the part after the last slash or backslash, found by
					// reversing the name; for example "a/b/c.jpg" gives "c.jpg", and a name with
					// no separator is kept whole.
					sSql = "SELECT IM03_ID as ID, IM03_NAME as NAME, IM03_NOTE as NOTE,\r\n\t                        case when CHARINDEX('/',IM03_NAME) = 0 and CHARINDEX('\\',IM03_NAME) = 0 then\r\n\t\t                        IM03_NAME\r\n\t                        else\r\n\t\t                        case when charindex('/', im03_name) > 0 then \r\n\t\t\t                        reverse(left(reverse(im03_NAME), charindex('/', reverse(IM03_NAME)) -1))\r\n\t\t                        else\r\n\t\t\t                        reverse(left(reverse(im03_NAME), charindex('\\', reverse(IM03_NAME)) -1)) \r\n\t\t                        end \r\n                            end AS SHORTNAME,IM03_FAC,IM03_NUMB, 'U' as STATUS, IM03_ATTACHTOINVOICE\r\n                        FROM IM03\r\n                        WHERE IM03_FAC='" + this.cmbFacility_ne.SelectedValue.ToString().Replace("'", "''") + "' AND IM03_NUMB='" + this.txtTicketNum_ne.Text.Replace("'", "''") + "'";
				}
				else
				{
					//make up a dummy Dataset with all the same columns
					sSql = "SELECT IM03_ID as ID, IM03_NAME as NAME, IM03_NOTE AS NOTE, '' AS SHORTNAME, IM03_FAC,IM03_NUMB, 'U' as STATUS, CAST(1 as bit) as IM03_ATTACHTOINVOICE\r\n                        FROM IM03\r\n                        WHERE 1 = 2";
				}

                if(sSql.Length > 0)
				    _images = _m_dbCompany.GetDataView(sSql, "IMAGES");
			}
		}
		private void LoadLEED()
		{
			string sSql = "";
			bool bQueryBuilt = false;
			// The breakdown is queried unless this is a temporary save with no LEED id yet; in
			// that case a view already loaded is kept.
			if (!_tempSave || (_tempSave && _iLeedID != -1)) {
				if (this.cmbFacility_ne.SelectedIndex > -1 && txtTicketNum_ne.Text.Trim().Length > 0)
				{
					_iLeedID = GetLeedID(this.cmbFacility_ne.SelectedValue.ToString().Trim(), CommonUtility.CheckSingleQuotation(this.txtTicketNum_ne.Text));
					if (_iLeedID != -1) {
						sSql = "SELECT LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY,\r\n                            LEEDW_MATL, LEEDW_OWN, '" + this.cmbFacility_ne.SelectedValue.ToString().Trim().Replace("'", "''") + "' AS LEEDW_FACILITY, '" + CommonUtility.CheckSingleQuotation(this.txtTicketNum_ne.Text) + "' AS LEEDW_NUMB FROM LEEDW_BREAKDOWN WHERE LEEDW_TICKETID =" + _iLeedID.ToString();
					}
					else
					{
						//make up a dummy Dataset with all the same columns
						sSql = "SELECT NULL AS LEEDW_TICKETID, NULL AS LEEDW_MATLID, 0.00 AS LEEDW_PERCENT, 0 AS LEEDW_PY,\r\n                            '' AS LEEDW_MATL, 1 AS LEEDW_OWN, '' AS LEEDW_FACILITY, '' AS LEEDW_NUMB WHERE 1=2";
                    }
					bQueryBuilt = true;
                }
            }                    
            // The empty fallback view is only made when nothing was queried and no view exists
            // yet, so an earlier view is not thrown away.
            if(!bQueryBuilt && _leeds == null){
                sSql = "SELECT NULL AS LEEDW_TICKETID, NULL AS LEEDW_MATLID, 0.00 AS LEEDW_PERCENT, 0 AS LEEDW_PY,\r\n                            '' AS LEEDW_MATL, 1 AS LEEDW_OWN, '' AS LEEDW_FACILITY, '' AS LEEDW_NUMB WHERE 1=2";
            }
            if(sSql.Length > 0)
            {
                _leeds = _m_dbCompany.GetDataView(sSql, "LEED");
                // The filter is used only to decide whether any breakdown row has a material id
                // other than 1, which turns the LEED button green; it is cleared afterwards so
                // other code sees all rows.
                _leeds.RowFilter = "leedw_matlid <> 1 ";
                if(_leeds != null && _leeds.Count > 0)
                    this.btnLEED.BackColor = Color.LightGreen;
                _leeds.RowFilter = "";
            }		
		}

		/// <summary>
		/// Scans LM02 for rows of the given facility and ticket number and returns the LM02_ID of
		/// the first one whose material is LEED, or -1. The result is also stored in _iLeedID,
		/// which is reset to -1 first. A row missing its LEED flag has the flag filled in from
		/// TxMaterial, so the table is changed as a side effect.
		/// </summary>
		private int GetLeedID(string facility, string ticketNumber) {
			_iLeedID = -1;
			if (this.ds.Tables["LM02"].Rows.Count > 0) {
				foreach (DataRow row in this.ds.Tables["LM02"].Rows) {
					if (row["LM02_DSTE"].ToString() == facility && row["LM02_NUMB"].ToString() == ticketNumber) {
						if (row["LM04_LEED"] == System.DBNull.Value) {
							TxMaterial ourmat = new TxMaterial(row["LM02_MATL"].ToString());
							row["LM04_LEED"] = ourmat.LEED;
						}

						if (row["LM02_ID"] != System.DBNull.Value && (bool)row["LM04_LEED"]) {
							_iLeedID = (int)row["LM02_ID"];
							break;
						}
					}
				}
			}
			return _iLeedID;
		}
	}
}
