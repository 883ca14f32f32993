/*
 * Runs the search control's load sequence, fills its search-type dropdown, handles its buttons and
 * right-click menu, and shows hover tool tips on the results grid. Load builds the connection
 * string and reads the company gateway. It then fills the search list, formats the grid and loads
 * saved table settings for the current software type. It hides some columns for some company types
 * and runs an initial search when search text was supplied. The menu handlers read Customer, Site,
 * Service and Type from the grid's current row and then rerun DoSearch, send a MelveZo.WMessage
 * command, or open a modal dialog. The mouse-move handler builds a multi-line customer, site or
 * service summary for the hovered row, and caches that row in currentRow so objects are loaded
 * only when the row changes.
 */
using System;
using System.Data;

namespace JalreRa.SearchDialog
{
        /// <summary>
        /// Summary description for ucSearchControl.
        /// </summary>
        public partial class ucSearchControl : System.Windows.Forms.UserControl
        {
                /// <summary>
                /// Order matters here. The connection string is set up before anything touches the
                /// database. _bGlobalPaymentGateway is set before InitializeSearchList because that
                /// method reads it to decide whether to offer the credit card search. The column
                /// hiding runs after LoadTableSettings, so a width of 0 overrides any saved width
                /// for those columns.
                /// </summary>
                private void ucSearchControl_Load(object sender, System.EventArgs e)
                {
                        //Open a database connection to the MELTEREN components database
                        InitializeConnectionString();
                        // True only when the company's gateway id equals the GlobalPayment enum
                        // value. Every other gateway id leaves the credit card search entry in the
                        // list.
                        _bGlobalPaymentGateway = (new TxObjects.TxCompany(true).GatewayId == (int)TxObjects.TxGateWay.GlobalPayment);
                        InitializeSearchList();
                        InitializeControlsAndColumnFormatting();

                        // Chooses the saved-settings key by software type; a value matching none
                        // of the three cases loads no settings. For Weigh_iT the key depends on
                        // the first character of sCompanyType: "1" gives "Search Tool (HW)" and
                        // anything else gives "Search Tool (W)". Substring(0,1) requires
                        // sCompanyType to have at least one character.
                        switch ( MelveZo.User.iHaulIt )
                        {
                                case (int)MelveZo.User.SoftwareType.Haul_iT:
                                        TxObjects.TxUserPrefs.LoadTableSettings("Search Tool (H)", this.dgSearchResults);
                                        break;
                                case (int)MelveZo.User.SoftwareType.Weigh_iT:
                                        TxObjects.TxUserPrefs.LoadTableSettings((MelveZo.User.sCompanyType.Substring(0,1) == "1" ? "Search Tool (HW)" : "Search Tool (W)"), this.dgSearchResults);
                                        break;
                                case (int)MelveZo.User.SoftwareType.Manage_iT:
                                        TxObjects.TxUserPrefs.LoadTableSettings( "Search Tool (M)", this.dgSearchResults);
                                        break;
                        }

                        //Weigh-It Only Users
                        if (MelveZo.User.sCompanyType.Substring(0,1) != "1")
                        {
                                // A width of 0 and an empty header hide these five columns while
                                // leaving them in the grid. The same columns therefore exist for
                                // every company type, and code that reads them by name keeps
                                // working.
                                colSite.Width = 0;
                                colSite.HeaderText = "";
                                colServ.Width = 0;
                                colServ.HeaderText = "";
                                colServiceCategory.Width = 0;
                                colServiceCategory.HeaderText = "";
                                colBusinessCode.Width = 0;
                                colBusinessCode.HeaderText = "";
                                colSchedPriority.Width = 0;
                                colSchedPriority.HeaderText = "";
                        }

                        // _strSearch holds text supplied before the control loads. When it is
                        // non-empty, the results are filled immediately, so the row selection
                        // below can find rows.
                        if (_strSearch.Length > 0)
                                DoSearch(_strSearch);
                        // Notes access is true when the note-type query, extended with the
                        // notetypes_name column, returns at least one row. The result is stored
                        // for later use rather than being tested here.
                        _bHasNotesAccess = dbMELTEREN_DATA.GetDataView(_CurrentNoteTypeQuery(", notetypes_name "),"notetype").Count > 0;
                        // Selects the first result row and runs the click handler with null
                        // arguments so the selection-dependent state matches the grid as soon as
                        // the control is shown. The handler is therefore called with null sender
                        // and args.
                        // (Mono's DataGrid throws when a row is selected in an empty grid, and
                        // reports row 0 there, not -1.)
                        if (dataView_searchResults.Count > 0)
                        {
                                this.dgSearchResults.CurrentRowIndex = 0;
                                dgSearchResults_Click(null, null);
                        }

                        // With _giveFocusToGrid set, the grid moves to the front of the tab order
                        // and the close button follows it. The grid then receives focus first when
                        // the form opens.
                        if (_giveFocusToGrid)
                        {
                                dgSearchResults.TabIndex = 0;
                                btnClose.TabIndex = 1;
                        }

                }
                #region InitializeSearchList
                /// <summary>
                /// Fills the searchText dropdown with hints in the form "Label = PREFIX:". The
                /// entries depend on the software type, the gateway flag and the sales module
                /// setting. Items are only added, so a second call would list every entry twice.
                /// For example, a Haul_iT user gets Billing Cycle, Business Code, Service Type and
                /// Work Order entries, a Weigh_iT user gets Contract Note instead, and a Manage_iT
                /// user gets none of these.
                /// </summary>
                private void InitializeSearchList() {
                        searchText.Items.Add("Site Address = ADD:");
                        searchText.Items.Add("Customer Address = STN:");
                        searchText.Items.Add("Alpha Code = ALPHA:");
                        searchText.Items.Add("Bank Account Number = BA:");
                        if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT) {
                                searchText.Items.Add("Billing Cycle Code = BI:");
                                searchText.Items.Add("Business Code = BU: ");
                        }
                        searchText.Items.Add("Check Number = CH:");
                        searchText.Items.Add("City = CITY:");
                        searchText.Items.Add("Contact Name = CN:");
                        searchText.Items.Add("Container Number = CO:");
                        searchText.Items.Add("Contract Number = CT:");

                        if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
                        {
                             searchText.Items.Add("Contract Note = N:");
                        }


                        // The credit card search is offered only when the company's gateway is not
                        // GlobalPayment.
                        if (!_bGlobalPaymentGateway) {
                                searchText.Items.Add("Credit Card Number = CC:");
                        }
                        searchText.Items.Add("Custom Field = CF:");
                        // Both branches add the Customer Issue Number entry. With the sales
                        // module, the NA: entry is labelled Customer/Prospect and there is no
                        // Customer Type entry. Without the sales module, NA: is labelled Customer
                        // Name and T: is added.
                        if (MelveZo.User.AllowSalesModule) {
                                searchText.Items.Add("Customer Issue Number = SC:");
                                searchText.Items.Add("Customer/Prospect Name = NA:");
                        } else {
                                searchText.Items.Add("Customer Issue Number = SC:");
                                searchText.Items.Add("Customer Name = NA:");
                                searchText.Items.Add("Customer Type = T:");
                        }
                        searchText.Items.Add("Disposal Ticket Number = DT:");
                        searchText.Items.Add("Invoice Number = I:");
                        searchText.Items.Add("Old Customer Number = OC:");
                        searchText.Items.Add("Purchase Order Number = PO:");
                        searchText.Items.Add("Sales Rep Code = SR:");
                        if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT) {
                                searchText.Items.Add("Service Type Code = ST:");
                                searchText.Items.Add("Work Order Number = WO:");
                        }
                        searchText.Items.Add("Zip Code = ZP:");
                        // The dashed separator is always the last item, after every prefix entry.
                        searchText.Items.Add("--------------------------------");
                }
                #endregion InitializeSearchList
                #region Button Clicking
                /// <summary>
                /// The search itself, including reading searchText and the check boxes, happens in
                /// InitiateSearch.
                /// </summary>
                private void btnSearch_Click(object sender, System.EventArgs e)
                {
                        InitiateSearch();
                }
                /// <summary>
                /// Clearing is delegated to ResetSearchControl, which restores the control's
                /// initial search state.
                /// </summary>
                private void btnClear_Click(object sender, System.EventArgs e)
                {
                        ResetSearchControl();
                }
                /// <summary>
                /// Casts Parent directly to Form, so the control must sit directly on a Form. Any
                /// other container as parent makes the cast throw InvalidCastException.
                /// </summary>
                private void btnClose_Click(object sender, System.EventArgs e)
                {
                        ((System.Windows.Forms.Form)(this.Parent)).Close();
                }

                #endregion

                #region Right Click Menu Handling
                /// <summary>
                /// Reruns the search for the current row's customer number. It first writes the
                /// number into searchText, clears the check boxes and turns off the service filter.
                /// It then narrows SFTSearchForType by row type, searches, and restores the saved
                /// value so later searches are unaffected. Example: a "PCUST" row with Customer
                /// 1042 sets searchText to "1042" and searches ProspectOnly, then restores the
                /// previous filter.
                /// </summary>
                private void menuItemCustDetails_Click(object sender, System.EventArgs e)
                {
                        // Pull the CUSTOMER number from the search results and refresh the page with that page.
                        if(dgSearchResults.CurrentRowIndex >= 0) {
                                // A direct string cast, so a DBNull Type would throw
                                // InvalidCastException here.
                                string strType = (string)dataView_searchResults[dgSearchResults.CurrentRowIndex]["Type"];

                                string strSearch = dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString();
                                this.searchText.Text = strSearch;
                                ResetCheckBoxes();
                                this.flagServ = false;
                                this.cbServ.Checked = false;

                                // Saved so the temporary narrowing below lasts only for this one
                                // DoSearch call. Row types other than PCUST and CUST keep the
                                // current filter.
                                SearchForType sft = this.SFTSearchForType;
                                // if the customer was a prospect - tell the search to look for a prospect only
                                if (strType == "PCUST")
                                {
                                        this.SFTSearchForType = SearchForType.ProspectOnly;
                                }
                                else if (strType == "CUST")
                                {
                                        this.SFTSearchForType = SearchForType.CustomerOnly;
                                }
                                DoSearch(strSearch);

                                this.SFTSearchForType = sft;

                        }
                }
                /// <summary>
                /// Reruns the search for the current row's site using the key "Customer.Site"; for
                /// example, customer 1042, site 3 gives "1042.3". PSITE narrows to prospects and
                /// SITE narrows to customers, and the previous filter is restored afterwards.
                /// Unlike the customer handler, this one leaves flagServ and cbServ unchanged.
                /// </summary>
                private void menuItemSiteDetails_Click(object sender, System.EventArgs e)
                {
                        // Pull the SITE number from the search results and refresh the page with that page.
                        if(dgSearchResults.CurrentRowIndex >= 0) {
                                string strType = (string)dataView_searchResults[dgSearchResults.CurrentRowIndex]["Type"];

                                string strSearch = dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString()
                                        + "." + dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"].ToString();
                                this.searchText.Text = strSearch;
                                ResetCheckBoxes();
                                SearchForType sft = this.SFTSearchForType;
                                // if the customer was a prospect - tell the search to look for a prospect only
                                if (strType == "PSITE")
                                {
                                        this.SFTSearchForType = SearchForType.ProspectOnly;
                                }
                                else if (strType == "SITE")
                                {
                                        this.SFTSearchForType = SearchForType.CustomerOnly;
                                }
                                DoSearch(strSearch);
                                this.SFTSearchForType = sft;
                        }
                }
                /// <summary>
                /// Reads the row through the grid's DataSource cast to DataView, so the grid must
                /// be bound to a DataView. Customer and site are both sent only when Site is not
                /// DBNull and CM03_BILLTO reads "3"; otherwise only the customer number is sent.
                /// int.Parse throws on non-numeric or empty values.
                /// </summary>
                private void menuItemAR_Click(object sender, System.EventArgs e)
                {
                        // Pull the CUSTOMER number from the search results.
                        if(dgSearchResults.CurrentRowIndex >= 0) {
                                DataRowView row = ((DataView)dgSearchResults.DataSource)[dgSearchResults.CurrentRowIndex];

                                if (row["Site"] != DBNull.Value && row["CM03_BILLTO"].ToString().Equals("3"))
                                        MelveZo.WMessage.SendCommandMessage(
                                        MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_BILLED_PRIVATE_SITE, new object[] {
                                                                                                                            int.Parse(row["Customer"].ToString()),
                                                                                                                            int.Parse(row["Site"].ToString())
                                                                                                                    });
                                else
                                        MelveZo.WMessage.SendCommandMessage(
                                        MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_BILLED_PRIVATE_SITE, new object[] {int.Parse(row["Customer"].ToString())});
                        }
                }
                /// <summary>
                /// Sends the owning form and the customer, site and service numbers of the current
                /// row. DBNull columns turn into empty strings through ToString, which int.Parse
                /// rejects, so this works only for rows that have a site and a service.
                /// </summary>
                private void menuSchedule_Click(object sender, System.EventArgs e)
                {
                        // Pull the CUSTOMER number from the search results.
                        if(dgSearchResults.CurrentRowIndex >= 0)
                        {
                                DataRowView row = ((DataView)dgSearchResults.DataSource)[dgSearchResults.CurrentRowIndex];
                                int nCustNo = int.Parse(row["Customer"].ToString());
                                int nSiteNo = int.Parse(row["Site"].ToString());
                                int nServNo = int.Parse(row["Service"].ToString());
                                MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_SCHEDULE_SEARCH_INFO, this.FindForm(), new object[] {nCustNo, nSiteNo, nServNo});
                        }
                }
                /// <summary>
                /// Only the customer number is sent, so this works for any row with a numeric
                /// Customer value.
                /// </summary>
                private void menuVehicle_Click(object sender, System.EventArgs e)
                {
                        // Pull the CUSTOMER number from the search results.
                        if(dgSearchResults.CurrentRowIndex >= 0)
                        {
                                DataRowView row = ((DataView)dgSearchResults.DataSource)[dgSearchResults.CurrentRowIndex];
                                int nCustNo = int.Parse(row["Customer"].ToString());
                                MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_VEHICLE_SEARCH_INFO, this.FindForm(), new object[] {nCustNo});
                        }
                }

                /// <summary>
                /// Opens the modal customer/site notes dialog for the current row. The customer
                /// number, and the site number or 0 when Site is DBNull, are stored in the shared
                /// MelveZo.User fields before the dialog is constructed. The constructor overload
                /// depends on Type: PCUST passes the customer prospect flag, PSITE passes both
                /// flags, and every other type passes none.
                /// </summary>
                private void menuNotes_Click(object sender, System.EventArgs e) {
                        if (dgSearchResults.CurrentRowIndex >= 0) {
                                DataRowView row = ((DataView)dgSearchResults.DataSource)[dgSearchResults.CurrentRowIndex];
                                bool isCustomerProspect = true;
                                bool isSiteProspect = true;
                                // A "(" anywhere in a display value marks that entity as a
                                // prospect. For example, a Customer_Display value containing "("
                                // sets isCustomerProspect to true.
                                if (row["Customer_Display"].ToString().Contains("(")) {
                                                isCustomerProspect = true ;
                                } else {
                                                isCustomerProspect = false;
                                }
                                if (row["Site_Display"].ToString().Contains("(")) {
                                                isSiteProspect = true ;
                                } else {
                                                isSiteProspect = false;
                                }
                                MelveZo.User.CustSiteNotes_CustNo = int.Parse(row["Customer"].ToString());
                                if (row["Site"] != DBNull.Value)
                                        MelveZo.User.CustSiteNotes_SiteNo = int.Parse(row["Site"].ToString());
                                else
                                        MelveZo.User.CustSiteNotes_SiteNo = 0;

                                // Type is read with ToString rather than a cast, so a DBNull Type
                                // falls through to the parameterless dialog instead of throwing.
                                string type = row["Type"].ToString();
                                JalreRa.CustomerNotes.frmCustSiteNotes dlg;
                                if (type == "PCUST") {
                                        dlg = new JalreRa.CustomerNotes.frmCustSiteNotes(isCustomerProspect);
                                } else if (type == "PSITE"){
                                        dlg = new JalreRa.CustomerNotes.frmCustSiteNotes(isCustomerProspect,isSiteProspect);
                                } else {
                                        dlg = new JalreRa.CustomerNotes.frmCustSiteNotes(); //donot pass any parameter.
                                }
                                   dlg.ShowDialog();

                        }
                }

                /// <summary>
                /// The payload shape depends on how far down the row goes. A filled Service sends
                /// customer, site and service. A filled Site alone sends customer and site.
                /// Otherwise it sends true followed by the customer number. DBNull columns become
                /// "" through ToString, so empty columns select the shorter forms.
                /// </summary>
                private void menuServiceCall_Click(object sender, System.EventArgs e) {
                        // Pull the CUSTOMER and SITE numbers from the search results.
                        if(dgSearchResults.CurrentRowIndex >= 0)
                        {
                                DataRowView row = ((DataView)dgSearchResults.DataSource)[dgSearchResults.CurrentRowIndex];
                                if(row["Service"].ToString() != "")
                                {
                                        int nCustNo = int.Parse(row["Customer"].ToString());
                                        int nSiteNo = int.Parse(row["Site"].ToString());
                                        int nServNo = int.Parse(row["Service"].ToString());
                                        MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_SERVICE_CALL, this.FindForm(), new object[] {nCustNo, nSiteNo, nServNo});
                                }
                                else if (row["Site"].ToString() != "")
                                {
                                        int nCustNo = int.Parse(row["Customer"].ToString());
                                        int nSiteNo = int.Parse(row["Site"].ToString());
                                        MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_SERVICE_CALL, this.FindForm(), new object[] {nCustNo, nSiteNo});
                                }
                                else
                                {
                                        int nCustNo = int.Parse(row["Customer"].ToString());
                                        MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.CMD_SERVICE_CALL, this.FindForm(), new object[] {true, nCustNo});
                                }

                        }

                }

                /// <summary>
                /// Reads the current row straight from dataView_searchResults and opens the
                /// site/service notes dialog for one service. Convert.ToInt32 on the empty string
                /// produced by a DBNull column throws FormatException, so the row must have a site
                /// and a service.
                /// </summary>
                private void menuServMessages_Click(object sender, System.EventArgs e) {
                        int nCustNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString());
                        int nSiteNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"].ToString());
                        int nServNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Service"].ToString());
                        JalreRa.SiteServiceNotes.dlgSiteServiceNotes dlg = new JalreRa.SiteServiceNotes.dlgSiteServiceNotes(nCustNo,nSiteNo, nServNo);
                        dlg.ShowDialog();
                }

                /// <summary>
                /// Uses the two-argument dialog constructor, giving site-level rather than
                /// service-level messages. The row must carry numeric Customer and Site values.
                /// </summary>
                private void menuSiteMessages_Click(object sender, System.EventArgs e)
                {
                        int nCustNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString());
							{
								int nSiteNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"].ToString());
								JalreRa.SiteServiceNotes.dlgSiteServiceNotes dlg = new JalreRa.SiteServiceNotes.dlgSiteServiceNotes(nCustNo,nSiteNo);
								dlg.ShowDialog();
							}
                }
                /// <summary>
                /// A DBNull Site becomes -1, which this dialog receives for customer-level rows.
                /// This differs from the notes handler, which stores 0 for the same case.
                /// </summary>
                private void menuContacts_Click(object sender, System.EventArgs e)
                {
                        int nCustNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString());
                        int nSiteNo;
                        if (this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"] == System.DBNull.Value)
                                nSiteNo = -1;
                        else
                                nSiteNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"].ToString());
                        JalreRa.CustomerContacts.dlgViewContacts dlg = new JalreRa.CustomerContacts.dlgViewContacts(nCustNo, nSiteNo);
                        dlg.ShowDialog();
                }

                /// <summary>
                /// Follows the same pattern as the contacts handler: a DBNull Site maps to -1
                /// before the phone dialog is opened.
                /// </summary>
                private void menuPhone_Click(object sender, System.EventArgs e)
                {
                        int nCustNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Customer"].ToString());
                        int nSiteNo;
                        if (this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"] == System.DBNull.Value)
                                nSiteNo = -1;
                        else
                                nSiteNo = Convert.ToInt32(this.dataView_searchResults[dgSearchResults.CurrentRowIndex]["Site"].ToString());
                        JalreRa.CustSitePhone.dlgCustSitePhone dlg = new JalreRa.CustSitePhone.dlgCustSitePhone(nCustNo, nSiteNo);
                        dlg.ShowDialog();
                }

                #endregion

                #region ToolTip Handling
                /// <summary>
                /// Tool tips appear only over the first column. Moving to any other column clears
                /// the tip and resets currentRow to -1, so coming back to the same row rebuilds the
                /// tip. HitTest reports row -1 outside the cells, and the bounds check filters that
                /// out. Objects are loaded only when the hovered row differs from currentRow, not
                /// on every mouse move.
                /// </summary>
                private void dgSearchResults_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
                        int hitRow = dgSearchResults.HitTest(e.X, e.Y).Row;
                        int hitColumn = dgSearchResults.HitTest(e.X, e.Y).Column;

                        if (hitColumn != 0) {
                                this.toolTip1.RemoveAll();
                                this.currentRow = -1;
                                return;
                        }

                        if ((hitRow >= 0) && (hitRow < this.dataView_searchResults.Count) && (this.dataView_searchResults.Count > 0)) {
                                if (hitRow != this.currentRow) {
                                        // currentRow is updated before the tip is built. If an
                                        // exception or the error dialog below occurs, further
                                        // moves over the same row do not retry.
                                        this.currentRow = hitRow;
                                        string toolTipText;
                                        string type = (string)dataView_searchResults[hitRow]["Type"];

                                        // PCUST rows load a prospect with a second argument of 0,
                                        // and CUST and CUSTONLINE rows load a customer. Each field
                                        // below is taken from whichever of the two objects was
                                        // created.
                                        if ((type == "CUST") || (type == "PCUST") || (type == "CUSTONLINE")) {
                                                TxObjects.TxCustomer cust = null;
                                                TxObjects.Contract.TxContProspect contProspect = null;
                                                if (type == "PCUST")
                                                        contProspect = new TxObjects.Contract.TxContProspect(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), 0);
                                                else
                                                        cust = new TxObjects.TxCustomer(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()));

                                                string name = contProspect == null ? cust.Name : contProspect.Name;
                                                string address = contProspect == null ? cust.GetAddress() : contProspect.GetAddress();
                                                string phone = contProspect == null ? cust.PhoneNumber.Trim() : contProspect.PhoneNumber.Trim();
                                                string fax = contProspect == null ? cust.FaxNumber.Trim() : contProspect.FaxNumber.Trim();

                                                toolTipText = ("Customer Info:\n");
                                                toolTipText += (name);
                                                toolTipText += ("\n" + address);

                                                // Phone and fax strings must be digits only, because
                                                // Convert.ToInt64 throws FormatException on dashes
                                                // or spaces. The format pads with leading zeros. For
                                                // example, "5551234567" becomes "(555) 123-4567" and
                                                // "1234567" becomes "(000) 123-4567".
                                                if (phone.Length > 0) {
                                                        toolTipText += "\nPhone #: " + (Convert.ToInt64(phone)).ToString("(000) 000-0000");
                                                }
                                                if (fax.Length > 0) {
                                                        toolTipText += "\nFax #: " + (Convert.ToInt64(fax)).ToString("(000) 000-0000");
                                                }

                                                // Container numbers are added only for CUST rows,
                                                // with site and service passed as 0; PCUST and
                                                // CUSTONLINE rows get none.
                                                if (type == "CUST") {
                                                        string str = _GetContainerNumbers(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), 0, 0);
                                                        if (str != "")
                                                                toolTipText += "\n\nContainer(s) : " + str;
                                                }

                                        } else if ((type == "SITE") || (type == "PSITE") || (type == "SITEONLINE")) {
                                                TxObjects.Contract.TxContProspect contProspect = null;
                                                TxObjects.TxSite siteOnly = null;
                                                TxObjects.Contract.TxContSite contProspectSite = null;

                                                // For PSITE rows, the position of the customer
                                                // number depends on the display text. A "(" in
                                                // Customer_Display puts it in the first constructor
                                                // argument with 0 in the second; otherwise 0 goes
                                                // first and the number second. The site and prospect
                                                // objects are built with the same arrangement.
                                                if (type == "PSITE") {
                                                        if (this.dataView_searchResults[hitRow]["Customer_Display"].ToString().Contains("(")) {
                                                                contProspectSite = new TxObjects.Contract.TxContSite(
                                                                        Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), 0,
                                                                        Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()), 0);
                                                                contProspect = new TxObjects.Contract.TxContProspect(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), 0);
                                                        } else {
                                                                contProspectSite = new TxObjects.Contract.TxContSite(0, Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()),
                                                                        Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()), 0);
                                                                contProspect = new TxObjects.Contract.TxContProspect(0, Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()));
                                                        }
                                                } else
                                                        siteOnly = new TxObjects.TxSite(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()));

                                                // The choice is keyed on contProspectSite. Non-PSITE
                                                // rows take customer details from siteOnly.Customer,
                                                // and PSITE rows take them from contProspect.
                                                string name = contProspectSite == null ? siteOnly.Customer.Name : contProspect.Name;
                                                string address = contProspectSite == null ? siteOnly.Customer.GetAddress() : contProspect.GetAddress();
                                                string phone = contProspectSite == null ? siteOnly.Customer.PhoneNumber.Trim() : contProspect.PhoneNumber.Trim();
                                                string fax = contProspectSite == null ? siteOnly.Customer.FaxNumber.Trim() : contProspect.FaxNumber.Trim();

                                                toolTipText = ("Customer Info:\n");
                                                toolTipText += (name);
                                                toolTipText += ("\n" + address);

                                                if (phone.Length > 0) {
                                                        toolTipText += "\nPhone #: " + (Convert.ToInt64(phone)).ToString("(000) 000-0000");
                                                }
                                                if (fax.Length > 0) {
                                                        toolTipText += "\nFax #: " + (Convert.ToInt64(fax)).ToString("(000) 000-0000");
                                                }

                                                string siteName = contProspectSite == null ? siteOnly.Name : contProspectSite.Name;
                                                // Regular sites show their billing address, while
                                                // prospect sites show GetAddress.
                                                string siteAddress = contProspectSite == null ? siteOnly.GetBillingAddress() : contProspectSite.GetAddress();
                                                string sitePhone = contProspectSite == null ? siteOnly.PhoneNumber.Trim() : contProspectSite.PhoneNumber.Trim();
                                                string siteFax = contProspectSite == null ? siteOnly.FaxNumber.Trim() : contProspectSite.FaxNumber.Trim();

                                                toolTipText += ("\n\nSite Info:\n");
                                                toolTipText += (siteName);
                                                toolTipText += ("\n" + siteAddress);
                                                if (sitePhone.Length > 0) {
                                                        toolTipText += "\nPhone #: " + Convert.ToInt64(sitePhone).ToString("(000) 000-0000");
                                                }
                                                if (siteFax.Length > 0) {
                                                        toolTipText += "\nFax #: " + Convert.ToInt64(siteFax).ToString("(000) 000-0000");
                                                }

                                                // Only SITE rows get container numbers, looked up
                                                // with service 0; PSITE and SITEONLINE rows get
                                                // none.
                                                if (type == "SITE") {
                                                        string str = _GetContainerNumbers(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()), 0);
                                                        if (str != "")
                                                                toolTipText += "\n\nContainer(s) : " + str;
                                                }

                                        } else if (type == "SERV") {
                                                TxObjects.TxService service = null;
                                                // Customer and site are parsed from their string
                                                // forms, but Service is unboxed directly. The
                                                // Service column must therefore hold a boxed Int32,
                                                // or the cast throws InvalidCastException.
                                                service = new TxObjects.TxService(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()),
                                                        Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()),
                                                        (System.Int32)dataView_searchResults[hitRow]["Service"]);

                                                string name = service.Customer.Name;
                                                string address = service.Customer.GetAddress();
                                                string phone = service.Customer.PhoneNumber.Trim();
                                                string fax = service.Customer.FaxNumber.Trim();

                                                toolTipText = ("Customer Info:\n");
                                                toolTipText += (name);
                                                toolTipText += ("\n" + address);

                                                if (phone.Length > 0) {
                                                        toolTipText += "\nPhone #: " + Convert.ToInt64(phone).ToString("(000) 000-0000");
                                                }
                                                if (fax.Length > 0) {
                                                        toolTipText += "\nFax #: " + Convert.ToInt64(fax).ToString("(000) 000-0000");
                                                }

                                                string siteName = service.Site.Name;
                                                string siteAddress = service.Site.GetBillingAddress();
                                                string sitePhone = service.Site.PhoneNumber.Trim();
                                                string siteFax = service.Site.FaxNumber.Trim();

                                                toolTipText += ("\n\nSite Info:\n");
                                                toolTipText += (siteName);
                                                toolTipText += ("\n" + siteAddress);
                                                if (sitePhone.Length > 0) {
                                                        toolTipText += "\nPhone #: " + Convert.ToInt64(sitePhone).ToString("(000) 000-0000");
                                                }
                                                if (siteFax.Length > 0) {
                                                        toolTipText += "\nFax #: " + Convert.ToInt64(siteFax).ToString("(000) 000-0000");
                                                }

                                                string conQty = service.ContainerQuantity.ToString();
                                                string conSize = service.ContainerSize.ToString();
                                                string units = service.UnitOfMeasure.Description;
                                                string serviceType = service.Type.Description;
                                                string startDate = service.StartDate.ToShortDateString();
                                                string stopDate = service.StopDate.ToShortDateString();
                                                DateTime stopDateObj = service.StopDate;
                                                string billDate = service.BilledToDate.ToShortDateString();


                                                toolTipText += "\n\nService Info:\n";
                                                toolTipText += conQty + " - " + conSize + " " + units + " - " + serviceType + "\n";

                                                toolTipText += "Start Date: " + startDate;
                                                // Stop and bill-through dates are shown only when a
                                                // stop date is set (not MinValue) and is today or
                                                // earlier. Example: a stop date of yesterday adds
                                                // both lines, while a stop date next month, or none,
                                                // adds only a newline.
                                                if (stopDateObj <= DateTime.Today && stopDateObj != DateTime.MinValue) {
                                                        toolTipText += "   Stop Date: " + stopDate + "\n";
                                                        toolTipText += "Bill Through Date: " + billDate + "\n";
                                                }
                                                else {
                                                        toolTipText += "\n";
                                                }

                                                int weekCode = service.WeekCode;
                                                string maxLifts = service.MaxLiftsPerWeek.ToString();
                                                bool isServiceActive = service.IsServiceActive();
                                                string weekCodeDesc = service.GetWeekCodeDescription();
                                                string weekDays = service.GetScheduledDaysOfTheWeek();
                                                string routeNumbers = service.GetRouteNumbers();

                                                // The max-lifts line appears only for a non-zero
                                                // week code. The week-code description is appended
                                                // only for an active service, and the day list gets
                                                // brackets only when it is non-empty.
                                                if (weekCode != 0)
                                                        toolTipText += "\nRoute Information:\n    " + maxLifts + " Max Lifts";
                                                if (isServiceActive)
                                                        toolTipText += "  - " + weekCodeDesc + " " + (weekDays.Length > 0 ? "[ " + weekDays + " ]" : "");

                                                // The Routes line is always added, and is left blank
                                                // after the label when the service has no route
                                                // numbers.
                                                toolTipText = toolTipText + "\nRoutes: " + (routeNumbers.Length > 0 ? routeNumbers : "");

                                                // Here container numbers are looked up with all
                                                // three keys, so only this service's containers are
                                                // listed.
                                                string str = _GetContainerNumbers(Int32.Parse(dataView_searchResults[hitRow]["Customer"].ToString()), Int32.Parse(dataView_searchResults[hitRow]["Site"].ToString()), (System.Int32)dataView_searchResults[hitRow]["Service"]);
                                                if (str != "")
                                                        toolTipText += "\n\nContainer(s) : " + str;
                                        } else {
                                                // Any Type outside the handled values shows a modal
                                                // error and a placeholder tip. Because currentRow
                                                // was already updated, the dialog does not reappear
                                                // until the mouse leaves that row.
                                                MelveZo.MessageDialogs.TxMessageDialog.Show(
                                                        "Error in detecting the row type for the tool tip", "Tool Tip Error");
                                                toolTipText = "Tooltip Error!";
                                        }

                                        // RemoveAll clears the previous text before the new tip is
                                        // attached to the whole grid, so only one tip is
                                        // registered at a time.
                                        this.toolTip1.RemoveAll();
                                        this.toolTip1.SetToolTip(this.dgSearchResults, toolTipText);
                                }
                        }
                }
                #endregion ToolTip Handling
        }
}
