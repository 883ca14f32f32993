/*
 * Loads the contacts of one customer, or of one customer site, into an editable grid, and writes
 * the user's edits back as a single batch of SQL text. Site mode (_iSite not -1) also shows the
 * customer's shared contacts. It drops duplicate names and lets a shared contact be copied into a
 * new site-owned row. FillDataGridForContacts replaces dsContacts and dataView_cc01 each time it
 * runs, so every other method works on whatever table the last fill produced. A right-click menu
 * sets the clicked contact as primary in CM03 or CM04. Closing asks about unsaved edits and, when
 * configured, refuses to close until a primary contact exists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelveZo;
using MelveZo.ErrorLogging;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;

#endregion
namespace JalreRa.CustomerContacts
{
	public partial class dlgViewContacts : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		/// <summary>
		/// These pick the statement kind in buildSQLString. SaveChanges only passes SQL_INSERT and
		/// SQL_UPDATE and builds its DELETE text inline.
		/// </summary>
		private const int SQL_INSERT = 1;
		private const int SQL_DELETE = 2;
		private const int SQL_UPDATE = 3;

		/// <summary>
		/// _iSite of -1 means customer mode: the query, the column mappings and the primary-contact
		/// table (CM03 or CM04) all test -1. The log calls test _iSite &gt; 0 instead, so the two
		/// tests agree only for -1 and positive site numbers.
		/// </summary>
		private int _iCust;		//Holds the Cust Number
		private int _iSite;		//Holds the Site Number
		/// <summary>
		/// The same text is both the message and the marker. RowChanged clears RowError only when
		/// it equals this exact string, so any other row error is left in place.
		/// </summary>
		string _emailRequired = "Contact email is required.";

		//keep track of the # of contacts at all time
		//used for editing the contacts
		private int numberContacts = -1;
		//numberContacts displays the number of contact

		//Display Primary Contact
		private int _primaryContact = -1;
		/// <summary>
		/// _primaryContact and _primaryContactName start as -1 and empty. They change only after a
		/// primary-contact update here, and they feed LogFieldChange as the old values.
		/// </summary>
		private string _primaryContactName = "";

		/// <summary>
		/// While this is false, Load enables the grid and Save button, and each fill lets the view
		/// add, delete and edit rows.
		/// </summary>
		private bool _bIsReadOnlyAccess = false;
		/// <summary>
		/// Set by the Close button once it has handled the unsaved-changes question, so FormClosing
		/// does not ask it a second time. FormClosing always resets it.
		/// </summary>
		private bool _bCloseClick = false;

        /// <summary>
        /// Methods that index Tables["cc01"] rely on Load having run FillDataGridForContacts first.
        /// This initial empty DataSet has no such table.
        /// </summary>
        DataSet dsContacts = new DataSet();
        /// <summary>
        /// The grid binds to this view, so the grid row numbers (CurrentRowIndex, e.Row) are view
        /// positions, not table positions.
        /// </summary>
        DataView dataView_cc01 = new DataView();

		#region Class Constructor

		/// <summary>
		/// Customer-only mode: a site of -1 makes the query return contacts whose cc01_site is
		/// null.
		/// </summary>
		public dlgViewContacts(int customerNumber)
		{
			_iCust = customerNumber;
			_iSite = -1;
			// Required for Windows Form Designer support
			InitializeComponent();
			// With components null, Dispose skips its components.Dispose() branch.
			components = null; 
		}

		/// <summary>
		/// Site mode: the query returns this site's contacts plus the customer's shared ones.
		/// </summary>
		public dlgViewContacts(int customerNumber, int siteNumber)
		{
			_iCust = customerNumber;
			_iSite = siteNumber;
			// Required for Windows Form Designer support
			InitializeComponent();
			components = null; 
		}

		#endregion

		#region FormEvents
		/// <summary>
		/// Setup order: hook the Site Contact formatter, fill the salutation combo, set widths,
		/// then null text, lengths and highlight handlers, and only then fill. numberContacts is
		/// taken after the fill, so the context menu is offered only when rows were loaded.
		/// </summary>
		private void frmViewContacts_Load(object sender, System.EventArgs e)
		{
			this.colCopy.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.colCopy_CellFormatHandler);
			FillDataGridComboBoxes();
			ResizeDataGridColumns();
			InitialColumnDefaultsAndFormatting();

			FillDataGridForContacts(this._iCust, this._iSite);

			// Read-only access disables the whole grid, not just editing.
			this.dgContacts.Enabled = !_bIsReadOnlyAccess;

			btnSave.Enabled = !_bIsReadOnlyAccess;

			numberContacts = dataView_cc01.Table.Rows.Count;
		}

		/// <summary>
		/// Locks the Site Contact check box on any row whose CC01_SHARED is not exactly boolean
		/// true. A DBNull or false value both lock it, so only shared contacts can be ticked for
		/// copying.
		/// </summary>
		private void colCopy_CellFormatHandler(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (sender is DataGridBoolColumn)
			{
				// Set contact as uneditable if the contact is not shared.
				if (!(this.dataView_cc01[e.Row]["CC01_SHARED"].Equals(true)))
				{
					e.UnEditable = true;
				}
			}
		}

		/// <summary>
		/// Deletes the current row from the view when both first and last name are DBNull or empty.
		/// For example, FNAME "" with LNAME DBNull is deleted, while FNAME "Ann" is kept. The
		/// string casts run only after the DBNull test fails.
		/// </summary>
		private void dgContacts_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (this.dgContacts.CurrentRowIndex >= 0)
			{
				if (dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_FNAME"] == DBNull.Value || (string)dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_FNAME"] == "")
				{
					if (dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_LNAME"] == DBNull.Value || (string)dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_LNAME"] == "")
					{
						dataView_cc01.Delete(this.dgContacts.CurrentRowIndex);
					}
				}
			}
		}
		#endregion


        #region ControlEvents
        /// <summary>
        /// The dialog closes only when SaveChanges returns true. A failed email check or an
        /// execution returning zero keeps it open. After a successful save AcceptChanges has run,
        /// so FormClosing finds no changes to ask about.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if (SaveChanges())
            {
                TxMessageDialog.Show("Changes Saved.", "Save");
                Close();
            }
        }

        /// <summary>
        /// _bCloseClick is set before asking, so FormClosing skips its own prompt. Answering No
        /// resets the flag and leaves the dialog open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bCloseClick = true;
            if (DataSetHasChanges())
            {
                if (TxMessageDialog.Show("Do you want to cancel your changes?", "Save",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Close();
                    return;
                }
                else
                {
                    _bCloseClick = false;
                    return;
                }
            }
            else
                Close();

        }
        /// <summary>
        /// Makes the right-clicked row the primary contact. It refuses a shared contact, refuses an
        /// unsaved row, and offers to save pending edits. It then updates CM03 or CM04, records the
        /// new primary in the fields, and refills so the blue highlight moves.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Both queries give CC01_COPY a value only for rows loaded as shared. So a contact
            // just ticked as shared in the grid, but not yet saved, still has a null CC01_COPY and
            // passes this test.
            if (dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_SHARED"] != DBNull.Value && Convert.ToBoolean(dataView_cc01[this.dgContacts.CurrentRowIndex]["CC01_SHARED"])
                && dataView_cc01[dgContacts.CurrentRowIndex]["CC01_COPY"] != DBNull.Value)
            {
                TxMessageDialog.Show("You cannot save a shared contact as a primary contact.  Please save the contact as a site contact.", "Action Denied");
                return;
            }

            DataView dv;
			dv = (DataView)	dgContacts.DataSource;

			// Check to see if the row has been saved.  If the contact is not saved, it will not have an ID number.
			string id = dv[this.dgContacts.CurrentRowIndex]["CC01_NUM"].ToString();
			// A row added in the grid has a DBNull CC01_NUM, whose ToString is empty. The database
			// assigns the number, and nothing here reads it back until a refill.
			if (string.IsNullOrEmpty(id.Trim()))
			{
				TxMessageDialog.Show("Cannot save as primary contact, this contact has not been saved.", "Primary Contact");
				return;
			}

			// Built as "Last, First Middle". With all three empty it is "," plus two spaces, which
			// the next test turns into "".
			string newPrimaryContactName = dv[this.dgContacts.CurrentRowIndex]["CC01_LNAME"].ToString() + ", " +
										   dv[this.dgContacts.CurrentRowIndex]["CC01_FNAME"].ToString() + " " +
										   dv[this.dgContacts.CurrentRowIndex]["CC01_MNAME"].ToString();

			if (newPrimaryContactName == ",  ")
			{
				newPrimaryContactName = "";
			}

			string cmWhere = "";
			string cmWhere2 = "";
			string cmTableName = "";
			bool needSaving = false;

			DataRow row = dv[this.dgContacts.CurrentRowIndex].Row;

			// needSaving is true when any column differs between Original and Current versions, or
			// when the row lacks one of them (an added row has no Original). Equals compares boxed
			// values, so DBNull against DBNull counts as unchanged.
			for (int i = 0; i < dsContacts.Tables["cc01"].Columns.Count; i++)
			{
				if (!row.HasVersion(DataRowVersion.Original) || !row.HasVersion(DataRowVersion.Current) ||
					!row[i, DataRowVersion.Original].Equals(row[i, DataRowVersion.Current]))
				{
					needSaving = true;
					break;
				}
			}


			if (needSaving)
			{
				// Answering No stops without touching the primary contact. If SaveChanges returns
				// false the grid is not refilled, but the code still goes on to the update below.
				if (TxMessageDialog.Show("Changes must be saved before making this contact a primary contact. Continue?",
					"Save Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (SaveChanges())
					{
						TxMessageDialog.Show("Changes Saved.", "Save");

						// The refill replaces dsContacts and the view, so earlier row references
						// are stale. The captured id string is still used below.
						FillDataGridForContacts(this._iCust, this._iSite);
					}
					this.dgContacts.Select();
				}
				else
				{
					return;
				}
			}

			// A customer's primary contact is kept in CM03 by customer. A site's is kept in CM04
			// by customer and site. The first string names the contact column with the id, and the
			// second names the key columns.
			if (_iSite == -1)
			{
				cmTableName = "CM03";
				cmWhere = "CM03_CONT = " + id;
				cmWhere2 = "CM03_CUST = " + _iCust.ToString();
			}
			else
			{
				cmTableName = "CM04";
				cmWhere = "CM04_CONT = " + id;
				cmWhere2 = "CM04_CUST = " + _iCust.ToString() + " AND CM04_SITE = " + _iSite.ToString();
			}

			_m_dbCompany.UpdateRecord(cmTableName, cmWhere, cmWhere2);

			// LogFieldChange has an empty body, so this call records nothing.
			LogFieldChange(_primaryContactName, newPrimaryContactName,
						   _primaryContact.ToString(), id);

			_primaryContact = Convert.ToInt32(id);
			_primaryContactName = newPrimaryContactName;

			// Refilling recomputes PRIMARYCONT from the join, which is what PrimaryContactBlue
			// reads.
			FillDataGridForContacts(this._iCust, this._iSite);
			this.dgContacts.Select();
			this.Refresh();
		}
        /// <summary>
        /// The menu is cleared on every mouse press, so left clicks leave it empty and items never
        /// pile up. numberContacts is the count from Load or the last save, not the live row count.
        /// </summary>
        private void dgContacts_MouseDown(object sender, MouseEventArgs e)
        {
            txContextMenu1.MenuItems.Clear();

            if (e.Button == System.Windows.Forms.MouseButtons.Right
                && numberContacts > 0)
            {
                // HitTest gives -1 for the header or the empty area below the rows, and then no
                // menu item is added.
                int rowNumber = this.dgContacts.HitTest(e.X, e.Y).Row; //Gets the Row the mouse right clicked on

                if (rowNumber == -1)
                {
                    return;
                }
                // Moving the current row matters because menuItem1_Click reads CurrentRowIndex to
                // find the clicked contact.
                this.dgContacts.CurrentRowIndex = rowNumber; //Highlights the Row the mouse right clicked on
                TxInterface.MenuItemEx primaryContactMenuItem = new TxInterface.MenuItemEx();
                primaryContactMenuItem.Text = "Set as primary contact";
                primaryContactMenuItem.TxMenuID = "301";
                primaryContactMenuItem.Click += new System.EventHandler(menuItem1_Click);
                txContextMenu1.MenuItems.Add(primaryContactMenuItem);
            }
        }

        #endregion

        #region PrivateMethodsAndFunctions

        /// <summary>
        /// These widths override the column widths set at construction and turn row headers on.
        /// Share with Sites and Site Contact keep their width of 90.
        /// </summary>
        private void ResizeDataGridColumns()
		{
			this.tscContacts.RowHeadersVisible = true;
			this.tscContacts.RowHeaderWidth = 25;
			this.colSalutation.Width = 45;
			this.colFirstName.Width = 85;
			this.colMiddleName.Width = 75;
			this.colLastName.Width = 85;
			this.colPosition.Width = 85;
			this.colPhone.Width = 85;
			this.colExt.Width = 45;
			this.colFax.Width = 85;
			this.colMobile.Width = 85;
			this.colEmailAddress.Width = 100;
		}
		private void FillDataGridComboBoxes()
		{
			this.colSalutation.SetAsSalutationsCombo(true);
		}

		/// <summary>
		/// The query uses the _iCust and _iSite fields. It also chooses the mapping names of the
		/// Share and Site Contact columns for the mode, so it must run before the grid is shown.
		/// </summary>
		private void FillDataGridForContacts(int cust, int site)
		{
			string sqltext = "";
            //Create filter string based on intended user functionality
			if (_iSite != -1)
			{
                // Site query: takes this site's rows plus the customer's shared rows, numbered per
                // customer and full name by CC01_SITE descending, and keeps rank 1. In SQL Server
                // NULL sorts last in DESC order. So "Smith, Ann" stored at site 5 and also shared
                // at customer level keeps only the site 5 row. PRIMARYCONT is 1 when CM04 links
                // it, CC01_COPY is false for shared rows and null otherwise, and
                // notificationSetting is 1 when any en01 row links the contact.
                sqltext += $@"select 
	                    SiteContacts.*, CAST(CASE WHEN notificationSetting.EN01_LINK IS NULL THEN 0 ELSE 1 END as bit) as notificationSetting
                    from
                    (
	                    Select 
		                    CC01.*, 
		                    CASE 
			                    WHEN CM04_CONT is not null then 
				                    1 
			                    else 
				                    0 
		                    end as PRIMARYCONT,
                            CAST(CASE 
			                    CC01_SHARED 
		                    WHEN 1 then 
			                    'False' 
		                    else 
			                    null 
		                    end as bit) as CC01_COPY,
		                    ROW_NUMBER() OVER(PARTITION BY CC01_CUST,CC01_FNAME,CC01_MNAME,CC01_LNAME ORDER BY CC01_SITE DESC) AS Rank
	                    from 
		                    cc01 
	                    LEFT OUTER JOIN CM04 ON
		                    CM04_CUST = CC01_CUST AND 
		                    CM04_SITE = CC01_SITE AND 
		                    CM04_CONT = CC01_NUM 
	                    where 
		                    cc01_cust = {_iCust} and 
		                    (cc01_site = {_iSite} or CC01_SHARED = 1)
                    ) SiteContacts
                    LEFT join
                    (
	                    select EN01_LINK from en01 group by EN01_LINK
                    ) notificationSetting on notificationSetting.EN01_LINK = CC01_NUM
                    where
	                    SiteContacts.rank = 1";
				// In site mode the Site Contact box binds to CC01_COPY, which the query fills for
				// shared rows and which SaveChanges reads to decide on copying.
				colShared.MappingName = "CC01_NOTSHARED";
				colCopy.MappingName = "CC01_COPY";
			}
			else
			{
				// Customer query: only contacts with a null cc01_site, with PRIMARYCONT from CM03
				// and the same CC01_COPY and notificationSetting rules as the site query.
				sqltext += "Select CC01.*, CAST(CASE CC01_SHARED WHEN 1 THEN 0 ELSE NULL END AS BIT) AS CC01_COPY,\r\n                    CASE WHEN CM03_CONT is not null then 1 else 0 end as PRIMARYCONT, CAST(CASE WHEN notificationSetting.EN01_LINK IS NULL THEN 0 ELSE 1 END as bit) as notificationSetting from cc01 LEFT OUTER JOIN CM03 ON CM03_CUST = CC01_CUST AND CM03_CONT = CC01_NUM \r\n                    LEFT join\r\n                    (\r\n\t                    select EN01_LINK from en01 group by EN01_LINK\r\n                    ) notificationSetting on notificationSetting.EN01_LINK = CC01_NUM where cc01_cust = " + _iCust.ToString() + " and cc01_site is null ";
				// The Share column binds to CC01_SHARED only when the user's software type equals
				// Haul_iT. Otherwise it maps to CC01_NOTSHARED.
				colShared.MappingName = MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT ? "CC01_SHARED" : "CC01_NOTSHARED";
				colCopy.MappingName = "CC01_NOCOPY";
			}

			// The table arrives named "cc01". The "CC01" lookups below still find it, because
			// DataTableCollection falls back to a case-insensitive match.
			dsContacts = _m_dbCompany.GetDataSet(sqltext, "cc01");
			System.Data.DataColumnCollection columns = dsContacts.Tables["CC01"].Columns;
			// Added with false, so it is a unique constraint, not a primary key, on the first,
			// middle and last name. Adding or editing a row so it repeats another row's full name
			// makes the DataTable throw. In site mode, the rank filter already leaves one loaded
			// row per name.
			dsContacts.Tables["CC01"].Constraints.Add(new System.Data.UniqueConstraint("Constraint2", new System.Data.DataColumn[] {
						columns["CC01_FNAME"],
						columns["CC01_MNAME"],
						columns["CC01_LNAME"]}, false));

			// New rows need these defaults: RowChanged and SaveChanges cast notificationSetting to
			// bool, and buildSQLString converts CC01_SHARED to an int.
			dsContacts.Tables["cc01"].Columns["notificationSetting"].DefaultValue = false;
			dsContacts.Tables["cc01"].Columns["CC01_SHARED"].DefaultValue = "False";
			// The handlers attach to the freshly loaded table. The previous table, with its own
			// handlers, is dropped along with the old DataSet.
			dsContacts.Tables["cc01"].RowDeleted += new System.Data.DataRowChangeEventHandler(this.dsContacts_cc01_RowDeleted);
			dsContacts.Tables["cc01"].RowDeleting += new System.Data.DataRowChangeEventHandler(this.dsContacts_cc01_RowDeleting);

			dsContacts.Tables["cc01"].RowChanged += new DataRowChangeEventHandler(dsContacts_cc01_RowChanged);

			this.dataView_cc01 = dsContacts.Tables["cc01"].DefaultView;

            /// <summary>
            /// Sets the Table View depending on whether or not the user is in readOnly mode
            /// </summary>

			this.dataView_cc01.AllowNew = (_bIsReadOnlyAccess == false);
			// The view rules follow the read-only flag, matching what Load does to the grid and
			// Save button.
			this.dataView_cc01.AllowDelete = (_bIsReadOnlyAccess == false);
			this.dataView_cc01.AllowEdit = (_bIsReadOnlyAccess == false);

			this.dgContacts.DataSource = this.dataView_cc01;
		}

		/// <summary>
		/// Caps the editor lengths (50 for names, 150 for position, 80 for email) and hooks the
		/// blue highlight onto every column except Share with Sites and Site Contact.
		/// </summary>
		private void InitialColumnDefaultsAndFormatting()
		{
			this.colEmailAddress.NullText = "";
			this.colFax.NullText = "";
			this.colFirstName.NullText = "";
			this.colLastName.NullText = "";
			this.colMiddleName.NullText = "";
			this.colMobile.NullText = "";
			this.colPhone.NullText = "";
			this.colExt.NullText = "";
			this.colPosition.NullText = "";
			this.colSalutation.NullText = "";

			this.colFirstName.TextBox.MaxLength = 50;
			this.colMiddleName.TextBox.MaxLength = 50;
			this.colLastName.TextBox.MaxLength = 50;
			this.colPosition.TextBox.MaxLength = 150;

			this.colEmailAddress.TextBox.MaxLength = 80;

			this.colEmailAddress.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colFax.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colFirstName.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colLastName.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colMiddleName.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colMobile.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colPhone.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colExt.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colSalutation.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
			this.colPosition.CellFormatHandler += new TxInterface.CellFormatEventHandler(PrimaryContactBlue);
		}
        #endregion

        #region RowHandlers
        /// <summary>
        /// Keeps the email row error in step with edits. It is set when the email is blank or
        /// whitespace and notificationSetting is true, and cleared only when it is the email
        /// message. New, deleted and detached rows are skipped here and checked by SaveChanges
        /// instead.
        /// </summary>
        void dsContacts_cc01_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Row == null || e.Row.RowState == DataRowState.Deleted ||
				e.Row.RowState == DataRowState.Detached ||
				e.Row.RowState == DataRowState.Added)
				return;

            // We need to test the row to see if it should have the error
            if (string.IsNullOrWhiteSpace(e.Row["CC01_EMAIL"].ToString()))
            {
                // The query returns notificationSetting as a non-null bit, and new rows get the
                // false default, so this cast sees a bool.
                if ((bool)e.Row["notificationSetting"])
                {
                    e.Row.RowError = _emailRequired;
                }
                else
                {
                    if (e.Row.RowError == _emailRequired)
                        e.Row.RowError = "";
                }
            }
            else if (e.Row.RowError == _emailRequired)
                e.Row.RowError = "";
        }

        /// <summary>
        /// Event used to add color coding to the main contact in the Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrimaryContactBlue(object sender, TxInterface.CellFormatEventArgs e)
        {
            // A new row has a DBNull PRIMARYCONT, so the int cast throws and the catch leaves it
            // uncoloured. The e.Row bound check guards the extra row the grid paints for new
            // entries.
            try
            {
                ///Set fore color to color of primary contact if it is the primary contact
                if (e.Row < dataView_cc01.Count && (int)dataView_cc01[e.Row]["PRIMARYCONT"] == 1)
                {
                    e.ForeBrush = Brushes.Blue;
                }
            }
            catch
            {
                ///Do Nothing.  Should take effect on load of datagrid.  We need to catch because
                ///formatting happens while creating the dataGrid.  If we try to access an event
                ///point that is not really there then we will throw and exception.
            }
        }

        /// <summary>
        /// Runs in order: commit the pending cell edit, check emails, build one SQL batch, run it,
        /// write the change log if required, then AcceptChanges. It returns true with no SQL when
        /// the table has no rows or nothing produced a statement.
        /// </summary>
        private bool SaveChanges()
        {
            bool recordSavedPassed = false;
            String strLogNotes = "";
            String sqlString = "";
            bool isContactMissingEmail = false;
            // Ends the grid's pending cell edit so the last typed value is part of the row before
            // states are read.
            this.BindingContext[dsContacts.Tables["cc01"]].EndCurrentEdit();
            foreach (DataRow row in dsContacts.Tables["cc01"].Rows)
            {
                // Only rows already in the database are checked. An added row starts with
                // notificationSetting false, so it never needs an email here.
                if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Unchanged)
                {
                    if( (bool)row["notificationSetting"] && string.IsNullOrWhiteSpace(row["CC01_EMAIL"].ToString()))
                    {
                        row.RowError = _emailRequired;
                        isContactMissingEmail = true;
                    }
                }
            }

            if(isContactMissingEmail)
            {
                TxMessageDialog.Show("Email address is required when contact is set to receive notifications.", "View Contacts", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Create SQL statement
            foreach (DataRow row in dsContacts.Tables["cc01"].Rows)
            {
                // Deleted rows have no current values, so their DELETE text reads CC01_NUM from
                // the Original version. Added and Modified rows go through buildSQLString, and
                // Unchanged rows add nothing.
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // Concerned with copying contacts and only querying cc01_copy, so a shared contact will only be copied if copy is exclusively set to true.
                    if (row["CC01_COPY"].Equals(true))
                    {
                        // A shared contact with Site Contact ticked becomes a new row owned by
                        // this site. RejectChanges first drops any other edits on that row, and
                        // SetAdded makes it an INSERT with CC01_SHARED 0. For example, shared
                        // contact 12 ticked at site 5 inserts a copy at site 5 and leaves 12 as it
                        // was.
                        row.RejectChanges();
                        row.SetAdded();
                        row["CC01_SITE"] = _iSite;
                        row["CC01_SHARED"] = false;
                    }
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            sqlString += buildSQLString(row, SQL_INSERT);
                            break;
                        case DataRowState.Modified:
                            sqlString += buildSQLString(row, SQL_UPDATE);
                            break;
                    }

                    // This runs after the statement text is built, so it only changes the
                    // in-memory row. It uses a lower-case name, which DataColumnCollection
                    // resolves case-insensitively.
                    if (row["cc01_pext"] == DBNull.Value)
                        row["cc01_pext"] = "";
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    //No need to check if it is a primary contact or not.  We force either the primary contact
                    //or prompt for the correct columns and delete is a legit option for these records.
                    sqlString += ' ' + "DELETE FROM CC01 WHERE CC01_NUM =" + row["CC01_NUM",
                        DataRowVersion.Original];
                }
            }

			// Rows deleted in the grid still count here until AcceptChanges. So deleting every
			// contact still runs the DELETE batch.
			if (dsContacts.Tables["cc01"].Rows.Count == 0)
			{
				recordSavedPassed = true;
			}
			else if (sqlString.Length > 0)
			{
				// The whole batch goes in one call, and success means the call returned more than
				// zero.
				recordSavedPassed = _m_dbCompany.ExcuteSqlNonQuery(sqlString) > 0;

                if (recordSavedPassed)
                {
                    try
                    {
                        // The logging switch is read from ca01 with a different ca01_FNUM for site
                        // and customer mode, and the result is cast straight to bool.
                        bool isContactsLoggingRequired = (bool)_m_dbCompany.ExecuteScalar((_iSite > 0) ? "select ca01_logged from ca01 where ca01_FNUM = 225" : "select ca01_logged from ca01 where ca01_FNUM = 118");

                        // Check for contact change logging requirement
                        if (isContactsLoggingRequired)
                        {
                            foreach (DataRow row in dsContacts.Tables["cc01"].Rows.Cast<DataRow>().Where(row => row != null))
                            {
                                switch (row.RowState)
                                {
                                    case DataRowState.Added:
                                        // Joins only non-blank names. "Smith" with an empty first
                                        // name gives "[Smith] was created.", and two blank names
                                        // give "[] was created."
                                        strLogNotes = "[" + string.Join(", ", new string[] {
													row["CC01_LNAME"].ToString(),
													row["CC01_FNAME"].ToString()
												}.Where(name => !string.IsNullOrWhiteSpace(name)).ToArray()) + "] was created.";

                                        ContactCreateLog((_iSite > 0 ? "Site Contact " : "Customer Contact ") + strLogNotes);
                                        break;
                                    case DataRowState.Deleted:
                                        // Deleted rows expose only their Original version, so the
                                        // names come from it.
                                        strLogNotes = "[" + string.Join(", ", new string[] {
													row["CC01_LNAME", DataRowVersion.Original].ToString(),
													row["CC01_FNAME", DataRowVersion.Original].ToString()
												}.Where(name => !string.IsNullOrWhiteSpace(name)).ToArray()) + "] was deleted.";


                                        ContactDeleteLog((_iSite > 0 ? "Site Contact " : "Customer Contact ") + strLogNotes);
                                        break;
                                    case DataRowState.Modified:
                                        // Every column is compared as a string. sourceColumns only
                                        // decides whether anything changed. The log record lists
                                        // all original values and all current values, not just the
                                        // changed ones.
                                        if (row.HasVersion(DataRowVersion.Current) && row.HasVersion(DataRowVersion.Original))
                                        {
                                            List<string> origColumns;
                                            List<string> currentColumns;
                                            List<string> sourceColumns;
                                            List<string> destColumns;

                                            origColumns = new List<string>();
                                            currentColumns = new List<string>();
                                            sourceColumns = new List<string>();
                                            destColumns = new List<string>();
                                            foreach (DataColumn column in dsContacts.Tables["cc01"].Columns)
                                            {
                                                origColumns.Add(row[column, DataRowVersion.Original].ToString());
                                                currentColumns.Add(row[column, DataRowVersion.Current].ToString());
                                                if (!row[column, DataRowVersion.Current].ToString().Equals(row[column, DataRowVersion.Original].ToString()))
                                                {
                                                    sourceColumns.Add(row[column, DataRowVersion.Original].ToString());
                                                    destColumns.Add(row[column, DataRowVersion.Current].ToString());
                                                }
                                            }
                                            if (sourceColumns.Count > 0)
                                            {
                                                string originalValues = string.Join(", ", origColumns.ToArray());
                                                string currentValues = string.Join(", ", currentColumns.ToArray());
                                                string logRecord = string.Format("Contact {0} changed from '{1}' to '{2}'", row["CC01_NUM"], originalValues, currentValues);
                                                if (_iSite > 0)
                                                {
                                                    TxLog.WriteEventLog(TxLog.LogTypes.MISC_CUSTOMERCONTACT, logRecord, _iCust, _iSite, -1, 225, "", originalValues, currentValues);
                                                }
                                                else
                                                {
                                                    TxLog.WriteEventLog(TxLog.LogTypes.MISC_CUSTOMERCONTACT, logRecord, _iCust, -1, -1, 118, "", originalValues, currentValues);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A logging failure is written to the error log and does not undo the
                        // save. AcceptChanges below still runs.
                        ErrorLogger errorLogger = new ErrorLogger(ex);
                        errorLogger.Write("Error logging contact");
                    }
                    // Runs only after execution returned more than zero. Added and Modified rows
                    // become Unchanged and deleted rows leave the table. New rows keep a DBNull
                    // CC01_NUM until the next fill.
                    dsContacts.AcceptChanges();
                }
			}
			else
			{
				// Nothing produced a statement, for example every row was Unchanged, so the save
				// counts as done.
				recordSavedPassed = true;
			}

			// Counted after AcceptChanges when the save ran. This count is what gates the
			// right-click menu.
			numberContacts = dsContacts.Tables["cc01"].Rows.Count;

			return recordSavedPassed;
		}

		/// <summary>
		/// HasChanges is only a first filter. A row whose edits were typed back to their original
		/// values counts as unchanged. Added and deleted rows lack one version and always count.
		/// The break leaves only the column loop.
		/// </summary>
		private bool DataSetHasChanges()
		{
			bool hasChanges = false;
			this.BindingContext[dsContacts.Tables["cc01"]].EndCurrentEdit();

			if (dsContacts.HasChanges())
			{
				foreach (DataRow row in dsContacts.Tables["cc01"].Rows)
				{
					for (int i = 0; i < dsContacts.Tables["cc01"].Columns.Count; i++)
					{
						if (!row.HasVersion(DataRowVersion.Original) || !row.HasVersion(DataRowVersion.Current) ||
							!row[i, DataRowVersion.Original].Equals(row[i, DataRowVersion.Current]))
						{
							hasChanges = true;
							break;
						}
					}
				}
			}

			return hasChanges;
		}

		private void ContactCreateLog(string notes)
		{
			// The log type and site argument switch on _iSite > 0, and customer mode passes -1 as
			// the site.
			TxLog.WriteEventLog(_iSite > 0 ? TxLog.LogTypes.OTHER_SITECONTACTADD : TxLog.LogTypes.OTHER_CUSTOMERCONTACTADD,
				notes, _iCust, _iSite > 0 ? _iSite : -1, -1, -1, "", null, "Contact Created");
		}

		private void ContactDeleteLog(string notes)
		{
			TxLog.WriteEventLog(_iSite > 0 ? TxLog.LogTypes.OTHER_SITECONTACTDELETED : TxLog.LogTypes.OTHER_CUSTOMERCONTACTDELETED,
				notes, _iCust, _iSite > 0 ? _iSite : -1, -1, -1, "", null, "Contact Deleted");
		}

		/// <summary>
		/// Builds one statement for a row, starting with a space so statements can be joined into a
		/// single batch. Each text value goes through CheckSingleQuotation before being put in
		/// quotes.
		/// </summary>
		private string buildSQLString(System.Data.DataRow drCC01, int iType)
		{
			string sqlString = "";
			// This becomes CC01_SITE in the INSERT: the literal null in customer mode, otherwise
			// the site number, whatever site the row held.
			string sqlWhere = _iSite == -1 ? "null" : _iSite.ToString();
			switch (iType)
			{
				case SQL_INSERT:
					// First, middle and last names become SQL null when DBNull. Every other text
					// column is always quoted, so DBNull there is written as ''.
					sqlString = " INSERT INTO cc01(CC01_CUST, CC01_SITE, CC01_SALU, " +
						"CC01_FNAME, CC01_MNAME, CC01_LNAME, CC01_TITLE, CC01_PHON, " +
						"CC01_PEXT, CC01_FAX, CC01_MOBILE, CC01_EMAIL,CC01_SHARED)" +
						" " + "VALUES (" + _iCust + "," + sqlWhere + ",'" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_SALU"].ToString()) + "'," +
						(drCC01["CC01_FNAME"] == DBNull.Value ? "null" : "'" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FNAME"].ToString()) + "'") + "," +
						(drCC01["CC01_MNAME"] == DBNull.Value ? "null" : "'" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MNAME"].ToString()) + "'") + "," +
						(drCC01["CC01_LNAME"] == DBNull.Value ? "null" : "'" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_LNAME"].ToString()) + "'") + ",'" +
						MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_TITLE"].ToString()) + "','" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_PHON"].ToString()) + "','" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_PEXT"].ToString()) + "','" +
						MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FAX"].ToString()) + "','" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MOBILE"].ToString()) + "','" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_EMAIL"].ToString()) +"', "+ Convert.ToInt32(drCC01["CC01_SHARED"]) + ")";
					break;

				// SaveChanges does not pass SQL_DELETE and builds its DELETE text itself.
				case SQL_DELETE:
					sqlString = ' ' + "DELETE FROM CC01 WHERE CC01_NUM =" + drCC01["CC01_NUM"];
					break;

				// The WHERE clause matches the original CC01_NUM plus the original names. An
				// originally empty or DBNull name (ToString gives "") matches either '' or NULL
				// through the CASE. If the names changed in the database since loading, no row
				// matches. CC01_SHARED is written only for customer-level rows; site rows get 0.
				case SQL_UPDATE:
					sqlString = " UPDATE CC01 SET CC01_SALU= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_SALU"].ToString())
						+ "',CC01_FNAME= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FNAME"].ToString())
						+ "', CC01_MNAME= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MNAME"].ToString())
						+ "', CC01_LNAME= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_LNAME"].ToString())
						+ "', CC01_TITLE= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_TITLE"].ToString())
						+ "', CC01_PHON= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_PHON"].ToString())
						+ "', CC01_PEXT= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_PEXT"].ToString())
						+ "', CC01_FAX= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FAX"].ToString())
						+ "', CC01_MOBILE= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MOBILE"].ToString())
						+ "', CC01_EMAIL= '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_EMAIL"].ToString())
                        + "', CC01_SHARED = (CASE WHEN CC01_SITE IS NULL THEN " + Convert.ToInt32(drCC01["CC01_SHARED"]) + " ELSE 0 END)"
						+ "WHERE " +
						// use Original version to updateCC01 table with DataSet
						"(CC01_NUM = " + drCC01["CC01_NUM", DataRowVersion.Original].ToString() + ")" +
						" AND " +
						"(CC01_FNAME = '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FNAME", DataRowVersion.Original].ToString()) + "' OR (CASE '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_FNAME", DataRowVersion.Original].ToString()) + "' WHEN '' then NULL else '' end IS NULL AND CC01_FNAME IS NULL))" +
						" AND " +
						"(CC01_MNAME = '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MNAME", DataRowVersion.Original].ToString()) + "' OR (CASE '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_MNAME", DataRowVersion.Original].ToString()) + "' WHEN '' then NULL else '' end IS NULL AND CC01_MNAME IS NULL))" +
						" AND " +
						"(CC01_LNAME = '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_LNAME", DataRowVersion.Original].ToString()) + "' OR (CASE '" + MelveZo.CommonUtility.CheckSingleQuotation(drCC01["CC01_LNAME", DataRowVersion.Original].ToString()) + "' WHEN '' then NULL else '' end IS NULL AND CC01_LNAME IS NULL))";
                        
					break;
				default:
					sqlString = "";
					break;
			}
			return sqlString;
		}
		#endregion

		#region Log To File

		/// <summary>
		/// Has an empty body, so every call is a no-op.
		/// </summary>
		private void LogFieldChange(string original, string current, string originalValue, string currentValue)
		{
		}
		#endregion

		#region Events called at form Close

		/// <summary>
		/// Marks a shared row with the "shared" error before it is deleted. RowDeleted relies on
		/// that exact text to undo the delete.
		/// </summary>
		private void dsContacts_cc01_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// We need to check if the row being deleted is a shared contact, and not delete it if it is.
			if (e.Row["CC01_SHARED"] != DBNull.Value && Convert.ToBoolean(e.Row["CC01_SHARED"]))
			{
				e.Row.RowError = "shared";
			}
		}
		private void dsContacts_cc01_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			// RowError is "" when no error is set, so Equals works on unmarked rows.
			if (e.Row.RowError.Equals("shared"))
			{
				e.Row.ClearErrors();
				// Clears the marker, then RejectChanges brings the deleted row back into the table
				// and the grid.
				e.Row.RejectChanges();

				TxMessageDialog.Show("Cannot delete a shared contact. To delete a shared contact you must first unshare it from the customer level.","Action Denied");
			}
		}

		/// <summary>
		/// Every close passes through here, including the Close() calls after Save and Cancel.
		/// Focus moves off the grid first. The changes prompt runs only when the Close button has
		/// not already asked. After that, the required-primary check runs.
		/// </summary>
		private void dlgViewContacts_FormClosing(object sender, FormClosingEventArgs e)
		{
			btnCancel.Focus();
			if (!_bCloseClick)
			{
				if (DataSetHasChanges())
				{
					if (TxMessageDialog.CancelMessage() != DialogResult.Yes)
					{
						_bCloseClick = false;
						e.Cancel = true;
						return;
					}
				}
			}
			_bCloseClick = false;

			/// <remarks>
			/// This part forces the User to select a Main contact for a primary
			/// or secondary contact
			/// </remarks>
			object objPrimaryContactCustRequired = _m_dbCompany.ExecuteScalar("select ca01_required from ca01 where ca01_FNUM = 119");
			// A null setting counts as not required. The customer setting is applied only in
			// customer mode and the site setting only in site mode.
			object objPrimaryContactSiteRequired = _m_dbCompany.ExecuteScalar("select ca01_required from ca01 where ca01_FNUM = 224");

			if (((objPrimaryContactCustRequired != null && (bool)objPrimaryContactCustRequired) && _iSite == -1) ||
					((objPrimaryContactSiteRequired != null && (bool)objPrimaryContactSiteRequired) && _iSite != -1))
			{
				object primaryContact;
				if (_iSite == -1)
				{
					DataView dvPrimaryContact = _m_dbCompany.GetDataView("SELECT * FROM CM03 WHERE CM03_CUST = " + _iCust, "CM03");
					// Reads the contact column of the first CM03 row for this customer. An empty
					// or DBNull value means no primary is set.
					primaryContact = dvPrimaryContact[0]["CM03_CONT"];
				}
				else
				{
					DataView dvPrimaryContact = _m_dbCompany.GetDataView("SELECT * FROM CM04 WHERE CM04_CUST = " + _iCust + " AND CM04_SITE = " + _iSite, "CM04");
					primaryContact = dvPrimaryContact[0]["CM04_CONT"];
				}

				//if the primary contact is not set then a required field must be set to let the user proceed
				if (primaryContact == null || primaryContact.ToString().Length == 0)
				{
					//Refill the dataset so that the current contacts are shown
					this.FillDataGridForContacts(this._iCust, this._iSite);

					// After the refill, exactly one contact is made primary automatically. Any
					// other count, zero included, shows the message and cancels the close. The
					// refill replaces the table, so unsaved grid edits are gone from this point
					// on.
					if (dataView_cc01.Count == 1)
					{
						this.dgContacts.Select();

						DataView dv;
						dv = (DataView)this.dgContacts.DataSource;

						string id = dv[0]["CC01_NUM"].ToString();
						string newPrimaryContactName = dv[0]["CC01_LNAME"] + ", " +
													   dv[0]["CC01_FNAME"] + " " +
													   dv[0]["CC01_MNAME"];


						if (newPrimaryContactName == ",  ")
						{
							newPrimaryContactName = "";
						}

						string cmWhere = "";
						string cmWhere2 = "";
						string cmTableName = "";

						if (_iSite == -1)
						{
							cmTableName = "CM03";
							// With a single row, table row 0 and view row 0 are the same contact,
							// so this id matches the one read from the view.
							cmWhere = "CM03_CONT = " + dsContacts.Tables["cc01"].Rows[0]["CC01_NUM"];
							cmWhere2 = "CM03_CUST = " + _iCust;
						}
						else
						{
							cmTableName = "CM04";
							cmWhere = "CM04_CONT = " + dsContacts.Tables["cc01"].Rows[0]["CC01_NUM"];
							cmWhere2 = "CM04_CUST = " + _iCust + " AND CM04_SITE = " + _iSite;
						}

						_m_dbCompany.UpdateRecord(cmTableName, cmWhere, cmWhere2);

						LogFieldChange(_primaryContactName, newPrimaryContactName,
									   _primaryContact.ToString(), id);

						_primaryContact = Convert.ToInt32(id);
						_primaryContactName = newPrimaryContactName;
						this.Refresh();
					}
					else
					{
						TxMessageDialog.Show("Primary Contact Required.", "Required Field");
						// Cancelling keeps the dialog open even after a successful save, until a
						// primary contact is chosen from the menu.
						e.Cancel = true;
					}
				}
			}
		}

		#endregion
	}
}
