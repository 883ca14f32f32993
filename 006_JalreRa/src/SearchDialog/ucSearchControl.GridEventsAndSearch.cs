/*
 * Runs the search box and results grid of a search control. Grid, key and checkbox events update
 * the control's search flags and remember the selected row, and DoSearch runs the actual search.
 * DoSearch unbinds the grid and tries an intelligent search when text is given. It falls back to a
 * generic search when the text is blank or the intelligent search returns "Nothing", then writes a
 * summary to lblResults. Both search paths fill dsSearch.Table, merge in prospect rows from
 * DTProspectResult, and set numResults from its count. A left click on the first column of a
 * customer or site row searches again, narrowed to that row, while a right click rebuilds
 * contextMenu1 from the row type, product setting and menu permissions.
 */
using System;

using System.Data;





using System.Windows.Forms;

namespace JalreRa.SearchDialog

{
    public partial class ucSearchControl : UserControl

    {

        #region DataMembers

        #endregion DataMembers

        #region Events

        /// <summary>
        /// Clicks that miss a cell are ignored. Type is read from dataView_searchResults at the
        /// grid's hit row, so the grid row index must match the view index, which holds while the
        /// grid is bound to that view.
        /// </summary>
        private void dgSearchResults_MouseDown(object sender, MouseEventArgs e)

        {

            if (dgSearchResults.HitTest(e.X, e.Y).Type != DataGrid.HitTestType.Cell)

                return;



            // Both hit tests use the same coordinates, so row and column describe the same cell.
            int rowNumIndex = this.dgSearchResults.HitTest(e.X, e.Y).Row;

            int colNumIndex = this.dgSearchResults.HitTest(e.X, e.Y).Column;

            string type = (string)dataView_searchResults[rowNumIndex]["Type"];



            // A left click on column 0 drills down: the row's key text becomes the search text and
            // a narrowed search runs. A left click on any other column does nothing.
            if ((colNumIndex == 0) && (e.Button == MouseButtons.Left))

            {

                if (type == "CUST" || type == "PCUST")

                {

                    string thisCell = dataView_searchResults[rowNumIndex]["Customer"].ToString();

                    ResetCheckBoxes();

                    this.searchText.Text = thisCell;



                    // The user's search type is saved and restored after DoSearch, so the
                    // drill-down narrows only this one search. Without the restore, the dropdown
                    // choice would be lost for later searches.
                    SearchForType soriginalSearchForType = this.SFTSearchForType;



                    // Prospect rows ("PCUST") search prospects only, and customer rows ("CUST")
                    // search customers only.
                    if (type == "PCUST")

                    {

                        this.SFTSearchForType = SearchForType.ProspectOnly;

                    }

                    else if (type == "CUST")

                    {

                        this.SFTSearchForType = SearchForType.CustomerOnly;

                    }



                    this.DoSearch(thisCell);



                    this.SFTSearchForType = soriginalSearchForType;



                }

                else if (type == "SITE" || type == "PSITE")

                {

                    // The site key is "Customer.Site". For example, customer 120 and site 3 give
                    // "120.3", which DoSearch then uses as its search text.
                    string thisCell = dataView_searchResults[rowNumIndex]["Customer"].ToString() + "." +

                          dataView_searchResults[rowNumIndex]["Site"].ToString();

                    ResetCheckBoxes();

                    this.searchText.Text = thisCell;



                    SearchForType soriginalSearchForType = this.SFTSearchForType;



                    if (type == "PSITE")

                    {

                        this.SFTSearchForType = SearchForType.ProspectOnly;

                    }

                    else if (type == "SITE")

                    {

                        this.SFTSearchForType = SearchForType.CustomerOnly;

                    }



                    this.DoSearch(thisCell);



                    this.SFTSearchForType = soriginalSearchForType;

                }

            }

            else if (e.Button == MouseButtons.Right)

            {

                // The current row moves to the right-clicked row first, because the menu click
                // handlers read CurrentRowIndex to find the record they act on.
                this.dgSearchResults.CurrentRowIndex = rowNumIndex;

                // The menu is emptied and rebuilt on every right click. All items are created each
                // time, but only those that pass the type, product and permission checks are
                // added, so a row can end up with an empty menu.
                this.contextMenu1.MenuItems.Clear();





                TxInterface.MenuItemEx menuItemCustDetails = new TxInterface.MenuItemEx();

                menuItemCustDetails.Text = "View Customer Details";

                menuItemCustDetails.TxMenuID = "901";

                menuItemCustDetails.Click += new EventHandler(this.menuItemCustDetails_Click);



                TxInterface.MenuItemEx menuItemSiteDetails = new TxInterface.MenuItemEx();

                menuItemSiteDetails.Text = "View Site Details";

                menuItemSiteDetails.TxMenuID = "902";

                menuItemSiteDetails.Click += new EventHandler(this.menuItemSiteDetails_Click);



                TxInterface.MenuItemEx menuItemAR = new TxInterface.MenuItemEx();

                menuItemAR.Text = "Account Inquiry";

                menuItemAR.TxMenuID = "903";

                menuItemAR.Click += new EventHandler(this.menuItemAR_Click);



                TxInterface.MenuItemEx menuServiceCall = new TxInterface.MenuItemEx();

                menuServiceCall.Text = "Create A New Customer Issue";

                menuServiceCall.TxMenuID = "904";

                menuServiceCall.Click += new EventHandler(this.menuServiceCall_Click);



                TxInterface.MenuItemEx menuSchedule = new TxInterface.MenuItemEx();

                menuSchedule.Text = "Schedule A Call-In";

                menuSchedule.TxMenuID = "905";

                menuSchedule.Click += new EventHandler(this.menuSchedule_Click);



                TxInterface.MenuItemEx menuVehicle = new TxInterface.MenuItemEx();

                menuVehicle.Text = "Vehicles";

                menuVehicle.TxMenuID = "906";

                menuVehicle.Click += new EventHandler(this.menuVehicle_Click);



                TxInterface.MenuItemEx menuNotes = new TxInterface.MenuItemEx();

                menuNotes.Text = "Display Notes";

                menuNotes.TxMenuID = "907";

                menuNotes.Click += new EventHandler(this.menuNotes_Click);



                TxInterface.MenuItemEx menuSiteMessages = new TxInterface.MenuItemEx();

                menuSiteMessages.Text = "Site/Service Messages";

                menuSiteMessages.TxMenuID = "908";

                menuSiteMessages.Click += new EventHandler(this.menuSiteMessages_Click);



                // This item shares its text and TxMenuID with menuSiteMessages but uses its own
                // click handler. Only one of the two is ever added, depending on whether the row
                // is a site or a service.
                TxInterface.MenuItemEx menuServMessages = new TxInterface.MenuItemEx();

                menuServMessages.Text = "Site/Service Messages";

                menuServMessages.TxMenuID = "908";

                menuServMessages.Click += new EventHandler(this.menuServMessages_Click);



                TxInterface.MenuItemEx menuContacts = new TxInterface.MenuItemEx();

                menuContacts.Text = "View Contacts";

                menuContacts.TxMenuID = "909";

                menuContacts.Click += new EventHandler(this.menuContacts_Click);



                TxInterface.MenuItemEx menuPhone = new TxInterface.MenuItemEx();

                menuPhone.Text = "View Phone Numbers";

                menuPhone.TxMenuID = "910";

                menuPhone.Click += new EventHandler(this.menuPhone_Click);

                TxInterface.MenuItemEx menuServiceCalendar = new TxInterface.MenuItemEx();

                menuServiceCalendar.Text = "Service Calendar";

                menuServiceCalendar.TxMenuID = "911";

                menuServiceCalendar.Click += new EventHandler(this.menuServiceCalendar_Click);

                // Customer rows are "CUST" or "CUSTONLINE". The order of the Add calls sets the
                // menu order, and the Vehicles item appears only when iHaulIt equals Weigh_iT.
                if (type == "CUST" || type == "CUSTONLINE")

                {

                    #region Customer

                    if (MelveZo.CommonUtility.HasMenuPermissions(50904))

                    {

                        this.contextMenu1.MenuItems.Add(menuServiceCall);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50901))

                    {

                        this.contextMenu1.MenuItems.Add(menuItemCustDetails);

                    }

                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)

                    {

                        if (MelveZo.CommonUtility.HasMenuPermissions(50906))

                        {

                            this.contextMenu1.MenuItems.Add(menuVehicle);

                        }

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50903))

                    {

                        this.contextMenu1.MenuItems.Add(menuItemAR);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50909))

                    {

                        this.contextMenu1.MenuItems.Add(menuContacts);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50910))

                    {

                        this.contextMenu1.MenuItems.Add(menuPhone);

                    }

                }

                #endregion

                else if (type == "PCUST")

                {

                    #region Prospect

                    // Prospect rows reuse the customer details item and its click handler; only
                    // the label changes.
                    menuItemCustDetails.Text = "View Prospect Details";

                    if (MelveZo.CommonUtility.HasMenuPermissions(50901))

                    {

                        this.contextMenu1.MenuItems.Add(menuItemCustDetails);

                    }

                    #endregion

                }

                // Site rows get menu items only when iHaulIt equals Haul_iT. Otherwise a site
                // row's menu can hold at most the Notes item added below.
                if ((type == "SITE") || (type == "SITEONLINE"))

                {

                    #region Site

                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)

                    {

                        if (MelveZo.CommonUtility.HasMenuPermissions(50904))

                        {

                            this.contextMenu1.MenuItems.Add(menuServiceCall);

                        }

                        if (MelveZo.CommonUtility.HasMenuPermissions(50902))

                        {

                            this.contextMenu1.MenuItems.Add(menuItemSiteDetails);

                        }

                        if (MelveZo.CommonUtility.HasMenuPermissions(50903))

                        {

                            this.contextMenu1.MenuItems.Add(menuItemAR);

                        }

                        if (MelveZo.CommonUtility.HasMenuPermissions(50908))

                        {

                            this.contextMenu1.MenuItems.Add(menuSiteMessages);

                        }

                        if (MelveZo.CommonUtility.HasMenuPermissions(50909))

                        {

                            this.contextMenu1.MenuItems.Add(menuContacts);

                        }

                        if (MelveZo.CommonUtility.HasMenuPermissions(50910))

                        {

                            this.contextMenu1.MenuItems.Add(menuPhone);

                        }

                    } 

                }

                #endregion

                else if (type == "PSITE")

                {

                    #region ProspectSite

                    // Prospect sites get only the site details item, and only under Haul_iT with
                    // the matching permission.
                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT &&

                        MelveZo.CommonUtility.HasMenuPermissions(50902))

                    {

                        this.contextMenu1.MenuItems.Add(menuItemSiteDetails);

                    }

                    #endregion

                }

                // Service rows also need Haul_iT, and they are the only rows that get the schedule
                // and service calendar items.
                if ((type == "SERV") && (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT))

                {

                    #region Service

                    if (MelveZo.CommonUtility.HasMenuPermissions(50904))

                    {

                        this.contextMenu1.MenuItems.Add(menuServiceCall);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50905))

                    {

                        this.contextMenu1.MenuItems.Add(menuSchedule);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50908))

                    {

                        this.contextMenu1.MenuItems.Add(menuServMessages);

                    }

                    if (MelveZo.CommonUtility.HasMenuPermissions(50911))

                    {

                        this.contextMenu1.MenuItems.Add(menuServiceCalendar);

                    }

                    #endregion

                }

                // Notes is appended after any type branch, including for row types no branch
                // matched, when notes access, Haul_iT and the permission all hold.
                if (_bHasNotesAccess && MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT

                    && MelveZo.CommonUtility.HasMenuPermissions(50907))

                {

                    this.contextMenu1.MenuItems.Add(menuNotes);

                }

            }

        }
        /// <summary>
        /// Sends the current row's customer, site and service codes as a command message. int.Parse
        /// throws a FormatException if any of the three columns holds DBNull or non-numeric text.
        /// </summary>
        private void menuServiceCalendar_Click(object sender, System.EventArgs e)
        {
            if (this.dgSearchResults.CurrentRowIndex >= 0)
            {

                // The row comes from the grid's DataSource cast to DataView. DoSearch sets that to
                // dataView_searchResults, and it is null while DoSearch runs.
                DataRowView drv = ((DataView)this.dgSearchResults.DataSource)[this.dgSearchResults.CurrentRowIndex];

                int custCode = int.Parse(drv["Customer"].ToString());
                int siteCode = int.Parse(drv["Site"].ToString());
                int serviceCode = int.Parse(drv["Service"].ToString());

                MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.ShowServiceCalendarReport, custCode, siteCode, serviceCode);
            }
        }



        /// <summary>
        /// Double-click and Enter (see KeyDown) both hand the selection on through GetSearchResults
        /// unless _disableDoubleClicking is set.
        /// </summary>
        private void dgSearchResults_DoubleClick(object sender, EventArgs e)

        {

            if (_disableDoubleClicking == false)

            {

                this.GetSearchResults();

            }

        }



        /// <summary>
        /// Records the clicked row's key fields, trimmed, with DBNull turned into "".
        /// HighLightSortedRecord matches on these strings after a sort, because a sort changes row
        /// positions.
        /// </summary>
        private void dgSearchResults_Click(object sender, EventArgs e)

        {

            if (this.dgSearchResults.CurrentRowIndex >= 0)

            {

                DataRowView drv = dataView_searchResults[this.dgSearchResults.CurrentRowIndex];



                this.strSelectedCust = (drv["Customer"] != System.DBNull.Value) ? drv["Customer"].ToString().Trim() : "";

                this.strSelectedSite = (drv["Site"] != System.DBNull.Value) ? drv["Site"].ToString().Trim() : "";

                this.strSelectedServ = (drv["Service"] != System.DBNull.Value) ? drv["Service"].ToString().Trim() : "";

                this.strSelectedType = drv["Type"].ToString().Trim();

            }

        }



        /// <summary>
        /// A sort reorders the view, so the record that was selected is looked up again and
        /// reselected.
        /// </summary>
        private void dgSearchResults_OnSortRows(object sender, TxInterface.OnSortRowsEventArgs e)

        {

            this.HighLightSortedRecord();

        }



        /// <summary>
        /// Scans the view from the top for the first row whose trimmed Customer, Site and Service
        /// equal the stored values and whose Type equals strSelectedType untrimmed. If nothing
        /// matches, rowNum stays 0 and the first row is selected.
        /// </summary>
        private void HighLightSortedRecord()

        {

            int rowNum = 0;



            Cursor.Current = Cursors.WaitCursor;

            for (int i = 0; i < dataView_searchResults.Count; i++)

            {

                DataRowView drv = dataView_searchResults[i];

                if (this.strSelectedCust.Equals(drv["Customer"].ToString().Trim())

                    && this.strSelectedSite.Equals(drv["Site"].ToString().Trim())

                    && this.strSelectedServ.Equals(drv["Service"].ToString().Trim())

                    && this.strSelectedType.Equals(drv["Type"].ToString()))

                {

                    rowNum = i;

                    break;

                }

            }

            Cursor.Current = Cursors.Default;



            this.dgSearchResults.CurrentRowIndex = rowNum;

            this.dgSearchResults.Select(rowNum);

        }



        /// <summary>
        /// Enter opens the selection like a double-click. Escape sends focus back to the search box
        /// so the user can type a new search.
        /// </summary>
        private void dgSearchResults_KeyDown(object sender, KeyEventArgs e)

        {

            if (e.KeyData == Keys.Return)

            {

                if (_disableDoubleClicking == false)

                {

                    this.GetSearchResults();

                }

            }

            else if (e.KeyData == Keys.Escape)

            {

                this.searchText.Focus();

            }

        }


        private void dgSearchResults_MouseEnter(object sender, EventArgs e)

        {

        }

        /// <summary>
        /// Enter in the search box starts a search through InitiateSearch.
        /// </summary>
        private void searchText_KeyDown(object sender, KeyEventArgs e)

        {

            if (e.KeyData == Keys.Return)

            {

                InitiateSearch();

            }

        }



        /// <summary>
        /// The clicked link's LinkData is the generic search text. The summary label is rewritten
        /// here with a "Generic Search:" prefix, and focus moves to the grid only when rows were
        /// found.
        /// </summary>
        private void lblStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)

        {

            this.PerformGenericSearch((string)e.Link.LinkData);

            if (this.numResults == 0)

            {

                this.lblResults.Text = "Generic Search:   No Results Found.";

            }

            else

            {

                this.lblResults.Text = "Generic Search:   " + this.numResults.ToString() + " Result(s) Found.";

                this.dgSearchResults.Focus();

            }

        }



        /// <summary>
        /// flagCust is true when the customer/prospect box is checked or when sCompanyType starts
        /// with "0", so for those companies it stays true even when the box is unchecked. An empty
        /// sCompanyType makes Substring throw.
        /// </summary>
        private void cbCust_CheckedChanged(object sender, EventArgs e)

        {

            this.flagCust = (this.cbCustOrPros.Checked || MelveZo.User.sCompanyType.Substring(0, 1) == "0");

        }



        private void cbSite_CheckedChanged(object sender, EventArgs e)

        {

            // flagSite needs both the box checked and sCompanyType starting with "1". For a "0"
            // company it stays false even when the box is checked.
            this.flagSite = (this.cbSite.Checked && MelveZo.User.sCompanyType.Substring(0, 1) == "1");

        }



        private void cbServ_CheckedChanged(object sender, EventArgs e)

        {

            // flagServ follows the same rule as flagSite: the box must be checked and sCompanyType
            // must start with "1".
            this.flagServ = (this.cbServ.Checked && MelveZo.User.sCompanyType.Substring(0, 1) == "1");

        }



        /// <summary>
        /// flagDisplayClosed always mirrors the checkbox state.
        /// </summary>
        private void chkShowClosed_CheckedChanged(object sender, EventArgs e)

        {

            if (this.chkShowClosed.Checked)

            {

                flagDisplayClosed = true;

            }

            else

            {

                flagDisplayClosed = false;

            }

        }



        private void chkServiceAddresses_CheckedChanged(object sender, EventArgs e)

        {

            this.flagServiceAddresses = this.chkServiceAddresses.Checked;

        }



        /// <summary>
        /// Index 0 selects All, index 1 selects prospects only, and any other index selects
        /// customers only. The checkbox label follows the choice.
        /// </summary>
        private void cmbDisplayType_SelectionChangeCommitted(object sender, EventArgs e)

        {

            if (this.cmbDisplayType.SelectedIndex == 0)

            {

                this.SFTSearchForType = SearchForType.All;

                this.cbCustOrPros.Text = "Customer/Prospect";

                this.cbServ.Visible = true;

                this.chkServiceAddresses.Visible = true;

            }

            else if (this.cmbDisplayType.SelectedIndex == 1)

            {

                this.SFTSearchForType = SearchForType.ProspectOnly;

                this.cbCustOrPros.Text = "Prospect";

                // The chained assignment sets Checked to false and then copies that false into
                // Visible, so prospect mode hides the service box and clears it in one statement.
                this.cbServ.Visible = this.cbServ.Checked = false;

                this.chkServiceAddresses.Visible = false;



                this.chkServiceAddresses.Checked = false;



            }

            else

            {

                this.SFTSearchForType = SearchForType.CustomerOnly;

                this.cbCustOrPros.Text = "Customer";

                this.cbServ.Visible = true;

                this.chkServiceAddresses.Visible = true;

            }

        }



        /// <summary>
        /// The tooltip is reset to the label's current text on each hover, so it always shows the
        /// latest summary.
        /// </summary>
        private void lblResults_MouseHover(object sender, EventArgs e)

        {

            this.toolTip1.SetToolTip(this.lblResults, this.lblResults.Text);

        }

        #endregion Events



        #region Public Methods

        /// <summary>
        /// Resets numResults and unbinds the grid before searching, then rebinds it at the end.
        /// Text that is blank after trimming goes straight to the generic search; any other text
        /// tries the intelligent search first. The search box is set to the given text, so callers
        /// such as the drill-down click can run a search without typing.
        /// </summary>
        public void DoSearch(string search)

        {

            numResults = 0;
            this.dgSearchResults.DataSource = null;



            this.lblResults.Text = "";
            this.searchText.Text = search;



            this.Cursor = Cursors.WaitCursor;



            // Whitespace-only text such as "   " trims to "" and counts as blank, while searchText
            // keeps the untrimmed value.
            if (search.Trim() == "")

            {



                // The status dialog is shown only when the parent's ToString contains that text,
                // and the using block closes it when the search returns. Under any other parent,
                // the search runs without a dialog.
                if (this.Parent.ToString().Contains("SysSecurity.Search.frmSearch"))

                {

                    using (new MelveZo.StatusDialog.LaunchStatus("Searching..."))

                    {

                        this.PerformGenericSearch(search);

                    }

                } 

                else

                {

                    this.PerformGenericSearch(search);

                }



                if (numResults == 0)

                {

                    this.lblResults.Text = "No Results Found ( Generic )";

                }

                else

                {

                    this.lblResults.Text = numResults.ToString() + " Result(s) Found ( Generic )";

                }

            }

            else

            {

                string resultType;



                if (this.Parent.ToString().Contains("SysSecurity.Search.frmSearch"))

                {

                    using (new MelveZo.StatusDialog.LaunchStatus("Searching..."))

                    {

                        resultType = this.PerformIntelligentSearch(search);

                    }

                } 

                else 

                {



                    resultType = this.PerformIntelligentSearch(search);

                }



                // "Nothing" is the value PerformIntelligentSearch starts with and returns when no
                // branch replaces it. In that case the same text is searched generically and the
                // label says "( Generic )".
                if (resultType == "Nothing")

                {

                    if (this.Parent.ToString().Contains("SysSecurity.Search.frmSearch"))

                    {

                        using (new MelveZo.StatusDialog.LaunchStatus("Searching..."))

                        {

                            this.PerformGenericSearch(search);

                        }

                    } 

                    else

                    {

                        this.PerformGenericSearch(search);

                    }



                    if (numResults == 0)

                    {

                        this.lblResults.Text = "No Results Found ( Generic ) On '" + search + "'";

                    }

                    else

                    {

                        this.lblResults.Text = numResults.ToString() +

                              " Result(s) Found ( Generic ) On '" + search + "'";

                    }

                }

                else

                {

                    if (numResults > 0)

                    {

                        // For example, with search "120", resultType "A & B" and 3 rows, the label
                        // reads "3 Result(s) Found ( Intelligent - A & B ) On '120'".
                        this.lblResults.Text = numResults.ToString() + " Result(s) Found ( Intelligent - "

                        + resultType + " ) On '" + search + "'";

                    }

                    else

                    {

                        this.lblResults.Text = "No Results Found ( Intelligent - " + resultType + " ) On '" + search + "'";

                    }

                }

            }



            // (Mono's DataGrid misses rows a fill loads while it is bound, and rows added to
            // an empty bound list leave it unable to change its current row.)
            this.dgSearchResults.DataSource = this.dataView_searchResults;
            this.Cursor = Cursors.Default;

        }



        /// <summary>
        /// The customer search runs for All or CustomerOnly, and the prospect part runs for All or
        /// ProspectOnly. In ProspectOnly the table is cleared first, so only prospect rows remain;
        /// in All the prospect rows are added onto the customer rows. The merge runs even when the
        /// sales module is off, using whatever DTProspectResult holds, and an exception from the
        /// merge is swallowed, leaving the table as it was.
        /// </summary>
        private void PerformGenericSearch(String search)

        {

            if (this.SFTSearchForType == SearchForType.All || this.SFTSearchForType == SearchForType.CustomerOnly)

            {

                GenericSearch(search);

            }



            if (this.SFTSearchForType == SearchForType.All || this.SFTSearchForType == SearchForType.ProspectOnly)

            {

                if (MelveZo.User.AllowSalesModule)

                {

                    this.GenericSearchProspect(search);

                }

                if (this.SFTSearchForType == SearchForType.ProspectOnly)

                {

                    dsSearch.Table.Clear();

                }

                try
                {
                    dsSearch.Table.Merge(this.DTProspectResult);
                }
                catch (Exception )
                {

                }

            }

            // numResults is the table's row count after all merges, and DoSearch reads it to build
            // the summary label.
            numResults = dsSearch.Table.Count;

        }



        /// <summary>
        /// Returns a label for the kind of match, which DoSearch shows in the summary, or "Nothing"
        /// to make DoSearch fall back to the generic search. In ProspectOnly mode without the sales
        /// module, no search runs and "Nothing" is returned.
        /// </summary>
        private string PerformIntelligentSearch(String search)

        {

            string IntelligentSearchCustomerResult = "Nothing";

            string IntelligentSearchProspectResults = "Nothing";

            string returnValue = "Nothing";



            if (this.SFTSearchForType == SearchForType.All)

            {

                IntelligentSearchCustomerResult = IntelligentSearch(search);

                returnValue = IntelligentSearchCustomerResult;

                if (MelveZo.User.AllowSalesModule)

                {

                    IntelligentSearchProspectResults = IntelligentSearchProspect(search);

                }

                // In All mode, prospect rows are merged even when the sales module is off. In that
                // case the prospect label stays "Nothing", so the combined label can read "X &
                // Nothing".
                dsSearch.Table.Merge(DTProspectResult);



                // The prospect label is added to the result only when IsCustomer accepts the
                // search text; otherwise the label is the customer result alone, even if prospect
                // rows were merged.
                if (IsCustomer(search))

                {

                    returnValue = IntelligentSearchCustomerResult + " & " + IntelligentSearchProspectResults;

                }

                else

                {

                    returnValue = IntelligentSearchCustomerResult;

                }

            }

            else if (this.SFTSearchForType == SearchForType.ProspectOnly)

            {

                if (MelveZo.User.AllowSalesModule)

                {

                    IntelligentSearchProspectResults = IntelligentSearchProspect(search);

                    // The table is cleared before the merge, so only prospect rows count toward
                    // numResults in this mode.
                    dsSearch.Table.Clear();

                    dsSearch.Table.Merge(DTProspectResult);

                    returnValue = IntelligentSearchProspectResults;

                }

            }

            else if (this.SFTSearchForType == SearchForType.CustomerOnly)

            {

                IntelligentSearchCustomerResult = IntelligentSearch(search);

                returnValue = IntelligentSearchCustomerResult;

            }



            // numResults is taken after the merges, so it counts customer and prospect rows
            // together in All mode.
            numResults = dsSearch.Table.Count;

            return returnValue;

        }

        #endregion Public Methods

    }





}
