/*
 * Collects a date range, two option checkboxes and an optional list of customers or sites for a
 * report. The Load handler builds a CUST/SITE/NAME table bound to the grid and starts in
 * all-customers mode, with the grid and search button hidden. The radio buttons show or hide them,
 * and choosing all customers clears the table. When the grid's current cell moves, the handler
 * checks the cell just left, whose position is kept in _lastRow and _lastColumn: it looks up the
 * customer or site, then fills NAME or resets the row. btnSearch_Click fills a row from the search
 * dialog, and ValidEntry checks the dates and prunes empty rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;
using JalreRa.SearchDialog;


namespace JalreRa.ReportCenter.HistoricalLEEDAudit
{
	public class ucHistoricalLEEDAudit : JalreRa.ReportCenter.Common.ucBase
	{
		#region Properties

        /// <summary>
        /// When false, dgSelectCustomers_CurrentCellChanged does nothing; btnSearch_Click clears it
        /// while it edits dt and sets it again just before moving the current cell.
        /// </summary>
        private bool bCurrentCellChanged;
        /// <summary>
        /// Position in dt.DefaultView of the cell that was current before the latest move, which is
        /// the cell the change handler checks; updated only after that check passes.
        /// </summary>
        private Int32 _lastRow;
        private Int32 _lastColumn;
        public System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Holds the selected customers and is shown through its DefaultView; it has no columns
        /// until InitializeCustomerGrid runs from Load.
        /// </summary>
        public System.Data.DataTable dt = new System.Data.DataTable();
		#endregion	
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gDates;
		private System.Windows.Forms.Button btnSearch;
		public System.Windows.Forms.RadioButton radAllCustomers;
		public System.Windows.Forms.RadioButton radSelectCustomers;
		private System.Windows.Forms.GroupBox groupBox5;
		private TxInterface.TableStylesCollection tscCustomers;
		private TxInterface.MaskedTextBoxColumn colCustNumber;
		private TxInterface.MaskedTextBoxColumn colSiteNumber;
		private TxInterface.TextBoxColumn colCustName;
		public System.Windows.Forms.DateTimePicker dtDateTo;
		public System.Windows.Forms.DateTimePicker dtDateFrom;
        private Label label1;
        private Label label2;
        public System.Windows.Forms.CheckBox chkPercent;
        public TxDataGrid dgSelectCustomers;
        public System.Windows.Forms.CheckBox chkInactive;

		#region Constructors
		public ucHistoricalLEEDAudit()
		{
			InitializeComponent();
			components = null;
		}
		
		/// <summary>
		/// Parent must be assigned before SetBounds, which reads Parent.Width and Parent.Height to
		/// fill the panel.
		/// </summary>
		public ucHistoricalLEEDAudit(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null;
			Parent = parent;
			SetBounds( 0,0,Parent.Width,Parent.Height );
		}
		#endregion
		
        #region Event Handlers
        private void ucHistoricalLEEDAudit_Load(object sender, System.EventArgs e)
        {
            // Adding a column whose name already exists makes DataTable throw, so the grid setup
            // runs only here.
            InitializeCustomerGrid();
            dtDateFrom.Value = DateTime.Today;
            dtDateTo.Value = DateTime.Today;
            radAllCustomers.Checked = true;
            dgSelectCustomers.Enabled = false;
            dgSelectCustomers.Hide();
            btnSearch.Enabled = false;
            btnSearch.Hide();
            
        }
		#endregion

        #region Customer
        private void dgSelectCustomers_Enter(object sender, System.EventArgs e)
        {
            // Enter and Leave set the flag again so cell checking resumes after focus has been
            // elsewhere, such as on the search button.
            bCurrentCellChanged = true;
        }

        private void dgSelectCustomers_Leave(object sender, System.EventArgs e)
        {
            bCurrentCellChanged = true;
        }

        /// <summary>
        /// Validates the cell that was left, at (_lastRow, _lastColumn), not the newly current
        /// cell, then records the new position.
        /// </summary>
        private void dgSelectCustomers_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (bCurrentCellChanged)
            {
                // Clamps a stale row index after rows were deleted, e.g. 2 rows and _lastRow 3
                // gives 1; skipped while the search button has focus, so btnSearch_Click still
                // sees the index past the end and appends a row.
                if (dt.DefaultView.Count - 1 < _lastRow)
                    if( !btnSearch.Focused)
                        _lastRow = dt.DefaultView.Count - 1;
                // An empty view gives -1 above, so this resets it to 0.
                if (_lastRow < 0)
                    _lastRow = 0;
                // Replaces DBNull with 0 so the (int) casts below do not throw
                // InvalidCastException.
                if (dt.DefaultView.Count > 0 && dt.DefaultView[_lastRow]["CUST"] == System.DBNull.Value)
                    dt.DefaultView[_lastRow]["CUST"] = 0;
                if (dt.DefaultView.Count > 0 && dt.DefaultView[_lastRow]["SITE"] == System.DBNull.Value)
                    dt.DefaultView[_lastRow]["SITE"] = 0;
                if (_lastRow >= 0 && dt.DefaultView.Count > 0)
                {
                    int nCustomer;
                    int nSite;
                    switch (_lastColumn)
                    {
                        case 0:
                            nCustomer = (int)dt.DefaultView[_lastRow]["CUST"];
                            // Looks up the customer only when one was entered and the current cell
                            // really moved; a zero customer takes the else branch.
                            if (nCustomer != 0 && ((_lastRow != dgSelectCustomers.CurrentCell.RowNumber) || (_lastColumn != dgSelectCustomers.CurrentCell.ColumnNumber)))
                            {
                                // default Site 0 and search name and check validity
                                TxCustomer Cust = new TxCustomer(nCustomer);
                                // The code treats a Number of -1 as not found.
                                if (Cust.Number == -1)
                                {
                                    TxMessageDialog.Show("Customer not found!", "Invalid Entry");
                                    if (_lastRow < dt.DefaultView.Count)
                                    {
                                        dt.DefaultView[_lastRow]["CUST"] = 0;
                                        dt.DefaultView[_lastRow]["SITE"] = 0;
                                        dt.DefaultView[_lastRow]["NAME"] = "";
                                        dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow, _lastColumn);
                                    }
                                    // Returns before updating _lastRow/_lastColumn, so the same
                                    // cell is checked again on the next move.
                                    return;
                                }
                                else
                                {
                                    dt.DefaultView[_lastRow]["NAME"] = Cust.Name;
                                }
                                _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                                _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            }
                            else
                            {
                                if (nCustomer == 0)
                                    dt.DefaultView[_lastRow].Delete();
                                _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                                _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            }
                            break;
                        case 1:
                            nCustomer = (int)dt.DefaultView[_lastRow]["CUST"];
                            nSite = (int)dt.DefaultView[_lastRow]["SITE"];
                            // Same rule as the customer column: it checks only a nonzero site, and
                            // only when the cell actually moved.
                            if (nSite != 0 && ((_lastRow != dgSelectCustomers.CurrentCell.RowNumber) || (_lastColumn != dgSelectCustomers.CurrentCell.ColumnNumber)))
                            {
                                // search name and check validity
                                TxSite Site = new TxSite(nCustomer, nSite);
                                // An unknown site is set back to 0, and the row shows the
                                // customer's name, or a blank if the customer is also unknown.
                                if (Site.Number == -1)
                                {
                                    TxMessageDialog.Show("Site not found!", "Error");
                                    dt.DefaultView[_lastRow]["SITE"] = 0;
                                    dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow, _lastColumn);

                                    TxCustomer Cust = new TxCustomer(nCustomer);
                                    if (Cust.Number != -1) dt.DefaultView[_lastRow]["NAME"] = Cust.Name;
                                    else dt.DefaultView[_lastRow]["NAME"] = "";
                                }

                                // Guards against _lastRow falling outside the view before writing
                                // to it.
                                if (_lastRow <= (dt.DefaultView.Count - 1))
                                {
                                    if (ValidateCustomerSiteCombination())
                                    {
                                        // ConstructName gives the site name when nSite is above 0
                                        // and the customer name otherwise.
                                        dt.DefaultView[_lastRow]["NAME"] = ConstructName(nCustomer, nSite);

                                        _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                                        _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                                    }
                                    else
                                    {
                                        // Steps _lastRow back one, but not below 0, before the
                                        // current row is deleted, so it stays inside the shorter
                                        // view.
                                        _lastRow = (_lastRow == 0) ? 0 : _lastRow - 1;
                                        dt.DefaultView.Delete(dgSelectCustomers.CurrentRowIndex);
                                    }
                                }
                                else
                                    TxMessageDialog.Show("You must enter a Customer Number!", "Invalid Entry");
                            }
                            else
                            {
                                if (nCustomer == 0)
                                    dt.DefaultView[_lastRow].Delete();
                                _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                                _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            }
                            break;
                        // Moving off the read-only name column needs no check, only tracking.
                        default:
                            _lastRow = dgSelectCustomers.CurrentCell.RowNumber;
                            _lastColumn = dgSelectCustomers.CurrentCell.ColumnNumber;
                            break;
                    }
                }
            }
        }
        #endregion

        #region Subroutines
        /// <summary>
        /// Picks the name source by site number: (12, 3) returns the site's Name, while (12, 0) or
        /// a negative site returns the customer's Name.
        /// </summary>
        private string ConstructName(Int32 nCustomer, Int32 nSite)
        {
            string sName = "";
            if (nSite > 0)
            {
                TxObjects.TxSite Site = new TxObjects.TxSite(nCustomer, nSite);
                if (Site != null) sName = Site.Name;
            }
            else
            {
                TxObjects.TxCustomer Cust = new TxObjects.TxCustomer(nCustomer);
                if (Cust != null) sName = Cust.Name;
            }
            return sName;
        }

        private bool ValidateCustomerSiteCombination()
        {
            bool bRet = true;

            for (int i = 0; i < dt.DefaultView.Count; i++)
            {
                if (dt.DefaultView[i].Row.RowState != DataRowState.Detached && dt.DefaultView[i].Row.RowState != DataRowState.Deleted)
                {
                    int nCustomer = 0;
                    int nSite = 0;
                    int.TryParse(dt.DefaultView[i]["CUST"].ToString(), out nCustomer);
                    int.TryParse(dt.DefaultView[i]["SITE"].ToString(), out nSite);
                }
            }
            return bRet;
        }

        private void InitializeCustomerGrid()
        {
            // Column order matters: the change handler's column cases 0 and 1 are CUST and SITE.
            dt.Columns.Add("CUST", typeof(Int32));
            dt.Columns.Add("SITE", typeof(Int32));
            dt.Columns.Add("NAME", typeof(string));
            // Matches tscCustomers.MappingName, so the grid applies the custom column styles to
            // this table.
            dt.TableName = "CUSTOMER";

            // These defaults make rows added through the grid start with 0, 0 and "" instead of
            // DBNull.
            dt.Columns[0].DefaultValue = 0;
            dt.Columns[1].DefaultValue = 0;
            dt.Columns[2].DefaultValue = "";

            // In Haul_iT mode the site column is shown; otherwise a width of 0 hides it and the
            // customer columns widen.
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                colCustNumber.Width = 75;
                colCustName.Width = 200;
                colSiteNumber.Width = 75;
            }
            else
            {
                colCustNumber.Width = 100;
                colCustName.Width = 250;
                colSiteNumber.Width = 0;
            }

            dgSelectCustomers.DataSource = dt.DefaultView;
            dgSelectCustomers.Visible = true;
            // Starts tracking at the first cell with checking enabled.
            _lastRow = 0;
            _lastColumn = 0;
            bCurrentCellChanged = true;
        }
        #endregion

        #region Validation
        private bool ValidateCustomer(int iCust)
        {
            int nCount = 0;
            if (iCust != 0)
            {
                for (int i = 0; i < dt.DefaultView.Count; i++)
                {
                    if ((dt.DefaultView[i]["CUST"] != null) && ((int)dt.DefaultView[i]["CUST"] == iCust))
                        nCount++;
                }
            }
            if (nCount > 1)
            {
                TxMessageDialog.Show("Duplicate customer number!", "Invalid Entry");
                return false;
            }
            else
                return true;
        }
        public bool ValidEntry()
        {
            DateTime d1 = dtDateFrom.Value;
            DateTime d2 = dtDateTo.Value;
            
            // validate date
            if (d1.Date > d2.Date)
            {
                TxMessageDialog.Show("The 'Date From' must precede 'Date To'. Please Revise.", "Invalid Entry");
                return false;
            }

            // Committing first makes every row Unchanged, so Delete in the loop only marks rows
            // Deleted. Deleting a newly added row would remove it at once and change dt.Rows
            // during the foreach.
            dt.AcceptChanges();
            
            foreach (System.Data.DataRow drow in dt.Rows)
            {
                if (drow["CUST"] == System.DBNull.Value || (int)drow["CUST"] == 0)
                {
                    drow.Delete();
                }
            }
            // This second commit removes the marked rows, so Rows.Count counts only rows that have
            // a customer.
            dt.AcceptChanges();
            
            // In all-customers mode an empty table is accepted.
            if (radSelectCustomers.Checked == true)
            {
                if (dt.Rows.Count == 0)
                {
                    TxMessageDialog.Show("You have to enter at least one selected customer!", "Invalid Entry");
                    return false;
                }
            }
            return true;
        }

        #endregion

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Suspends cell checking so the table edits below do not run the change handler.
            bCurrentCellChanged = false;
            frmSearchDlg.DisplayCustomer = true;
            frmSearchDlg.DisplayService = false;
            if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
            {
                frmSearchDlg.DisplaySite = true;
                // Both modes show the site column in the dialog; only Haul_iT mode accepts a site
                // as the result.
                frmSearchDlg.ReturnType = SearchResult.ReturnTypes.CustomerOrSite;
            }
            else
            {
                frmSearchDlg.DisplaySite = true;
                frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
            }
            frmSearchDlg.DoSearch = false;
            // Sends the search command to the window of the parent's parent. The result is then
            // read from frmSearchDlg.SearchResult, and nothing changes when it is null.
            WMessage.SendCommandMessage((int)Parent.Parent.Handle, WMessage.WIN_WPARAM_TYPE.CMD_PERFORM_SEARCH);

            SearchResult result = frmSearchDlg.SearchResult;
            if (result != null)
            {
                Int32 nCustomer = result.CustomerID;
                Int32 nSite = result.SiteID;

                // If _lastRow is past the end, for example 2 rows with _lastRow 2, a row is
                // appended and _lastRow becomes 2, pointing at it.
                if (dt.DefaultView.Count - 1 < _lastRow)
                {
                    if (nSite <= 0)
                        dt.Rows.Add(new object[] { nCustomer, 0, "" });
                    else
                        dt.Rows.Add(new object[] { nCustomer, nSite, "" });
                    dt.AcceptChanges();
                    _lastRow = dt.DefaultView.Count - 1;
                }

                dt.DefaultView[_lastRow]["CUST"] = nCustomer;
                // A negative site ID is stored as 0.
                dt.DefaultView[_lastRow]["SITE"] = (nSite < 0 ? 0 : nSite);
                // NAME takes the customer's name even when a site was chosen.
                dt.DefaultView[_lastRow]["NAME"] = result.Customer.Name;

                dgSelectCustomers.Refresh();
                bCurrentCellChanged = true;
                // Moves the current cell to the next row with checking enabled, so the change
                // handler checks the row just filled.
                dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow + 1, _lastColumn);
            }
        }

        private void radSelectCustomers_CheckedChanged(object sender, EventArgs e)
        {
            if (radSelectCustomers.Checked)
            {
                dgSelectCustomers.Enabled = true;
                dgSelectCustomers.Show();
                btnSearch.Show();
                btnSearch.Enabled = true;
            }
        }

        private void radAllCustomers_CheckedChanged(object sender, EventArgs e)
        {
            if (radAllCustomers.Checked)
            {
                dgSelectCustomers.Enabled = false;
                dgSelectCustomers.Hide();
                btnSearch.Enabled = false;
                btnSearch.Hide();
                // Clear removes all rows but keeps the columns, so the grid can be used again when
                // Select Customers is chosen.
                dt.Clear();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.gDates = new System.Windows.Forms.GroupBox();
			this.dtDateTo = new System.Windows.Forms.DateTimePicker();
			this.dtDateFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.radAllCustomers = new System.Windows.Forms.RadioButton();
			this.radSelectCustomers = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dgSelectCustomers = new TxInterface.TxDataGrid();
            this.tscCustomers = new TxInterface.TableStylesCollection();
			this.colCustNumber = new TxInterface.MaskedTextBoxColumn();
			this.colSiteNumber = new TxInterface.MaskedTextBoxColumn();
			this.colCustName = new TxInterface.TextBoxColumn();
            this.chkPercent = new System.Windows.Forms.CheckBox();
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.gDates.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).BeginInit();
            this.SuspendLayout();
            // 
            // gDates
            // 
            this.gDates.Controls.Add(this.dtDateTo);
            this.gDates.Controls.Add(this.dtDateFrom);
            this.gDates.Controls.Add(this.label1);
            this.gDates.Controls.Add(this.label2);
            this.gDates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gDates.Location = new System.Drawing.Point(21, 52);
            this.gDates.Name = "gDates";
            this.gDates.Size = new System.Drawing.Size(378, 88);
            this.gDates.TabIndex = 1;
            this.gDates.TabStop = false;
            this.gDates.Text = "Date Selection";
            // 
            // dtDateTo
            // 
            this.dtDateTo.Location = new System.Drawing.Point(131, 46);
            this.dtDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.Name = "dtDateTo";
            this.dtDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtDateTo.TabIndex = 3;
            // 
            // dtDateFrom
            // 
            this.dtDateFrom.Location = new System.Drawing.Point(131, 20);
            this.dtDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.Name = "dtDateFrom";
            this.dtDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtDateFrom.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(31, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Date To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(280, 43);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // radAllCustomers
            // 
            this.radAllCustomers.Checked = true;
            this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllCustomers.Location = new System.Drawing.Point(7, 17);
            this.radAllCustomers.Name = "radAllCustomers";
            this.radAllCustomers.Size = new System.Drawing.Size(112, 24);
            this.radAllCustomers.TabIndex = 0;
            this.radAllCustomers.TabStop = true;
            this.radAllCustomers.Text = "All Customers";
            this.radAllCustomers.CheckedChanged += new System.EventHandler(this.radAllCustomers_CheckedChanged);
            // 
            // radSelectCustomers
            // 
            this.radSelectCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectCustomers.Location = new System.Drawing.Point(7, 42);
            this.radSelectCustomers.Name = "radSelectCustomers";
            this.radSelectCustomers.Size = new System.Drawing.Size(112, 24);
            this.radSelectCustomers.TabIndex = 1;
            this.radSelectCustomers.Text = "Select Customers";
            this.radSelectCustomers.CheckedChanged += new System.EventHandler(this.radSelectCustomers_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dgSelectCustomers);
            this.groupBox5.Controls.Add(this.btnSearch);
            this.groupBox5.Controls.Add(this.radSelectCustomers);
            this.groupBox5.Controls.Add(this.radAllCustomers);
            this.groupBox5.Location = new System.Drawing.Point(21, 185);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(378, 285);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Customer Selection";
            // 
            // dgSelectCustomers
            // 
            this.dgSelectCustomers.AllowColumnMoving = false;
            this.dgSelectCustomers.AllowColumnResizing = false;
            this.dgSelectCustomers.AllowMouseWheelScroll = true;
            this.dgSelectCustomers.AllowRowDelete = false;
            this.dgSelectCustomers.AllowRowMoving = false;
            this.dgSelectCustomers.AllowRowResizing = false;
            this.dgSelectCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgSelectCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSelectCustomers.CannotMoveRowsBefore = -1;
            this.dgSelectCustomers.CaptionVisible = false;
            this.dgSelectCustomers.CatchCmdKeys = false;
            this.dgSelectCustomers.DataMember = "";
            this.dgSelectCustomers.FlatMode = true;
            this.dgSelectCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSelectCustomers.HScrollPosition = 0;
            this.dgSelectCustomers.IgnoreMiddleClick = false;
            this.dgSelectCustomers.IntelligentContextMenu = null;
            this.dgSelectCustomers.KeyboardComboBox = false;
            this.dgSelectCustomers.Location = new System.Drawing.Point(9, 88);
            this.dgSelectCustomers.Name = "dgSelectCustomers";
            this.dgSelectCustomers.OnlyDoubleClickOnCell = true;
            this.dgSelectCustomers.OnlySelectEntireRow = false;
            this.dgSelectCustomers.OnlySelectOneRow = false;
            this.dgSelectCustomers.OnlySingleClickOnCell = false;
            this.dgSelectCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgSelectCustomers.RightMouseSelects = false;
            this.dgSelectCustomers.SelectEntireRowOnCellClick = false;
            this.dgSelectCustomers.Size = new System.Drawing.Size(350, 174);
            this.dgSelectCustomers.TabIndex = 3;
            this.dgSelectCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCustomers});
            this.dgSelectCustomers.VScrollPosition = 0;
            this.dgSelectCustomers.CurrentCellChanged += new System.EventHandler(this.dgSelectCustomers_CurrentCellChanged);
            this.dgSelectCustomers.Enter += new System.EventHandler(this.dgSelectCustomers_Enter);
            this.dgSelectCustomers.Leave += new System.EventHandler(this.dgSelectCustomers_Leave);
            // 
            // tscCustomers
            // 
            this.tscCustomers.DataGrid = this.dgSelectCustomers;
            this.tscCustomers.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCustNumber,
            this.colSiteNumber,
            this.colCustName});
            this.tscCustomers.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscCustomers.HeaderForeColor = System.Drawing.Color.White;
            this.tscCustomers.MappingName = "CUSTOMER";
            this.tscCustomers.RowHeadersVisible = false;
            this.tscCustomers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscCustomers.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colCustNumber
            // 
            this.colCustNumber.AllowNegetives = true;
            this.colCustNumber.CellFormatHandler = null;
            this.colCustNumber.ColumnNumber = 0;
            this.colCustNumber.Format = "";
            this.colCustNumber.FormatInfo = null;
            this.colCustNumber.HeaderText = "Customer";
            this.colCustNumber.IsPhoneNumber = false;
            this.colCustNumber.MakeCellsUnEditable = false;
            this.colCustNumber.MappingName = "cust";
            this.colCustNumber.MaskType = TxInterface.ColumnMaskTypes.IntegerMask;
            this.colCustNumber.MaxDecimalNumbers = 0;
            this.colCustNumber.MaxLength = 6;
            this.colCustNumber.MaxWholeNumbers = 6;
            this.colCustNumber.NullText = "";
            this.colCustNumber.Width = 75;
            // 
            // colSiteNumber
            // 
            this.colSiteNumber.AllowNegetives = true;
            this.colSiteNumber.CellFormatHandler = null;
            this.colSiteNumber.ColumnNumber = 0;
            this.colSiteNumber.Format = "";
            this.colSiteNumber.FormatInfo = null;
            this.colSiteNumber.HeaderText = "Site";
            this.colSiteNumber.IsPhoneNumber = false;
            this.colSiteNumber.MakeCellsUnEditable = false;
            this.colSiteNumber.MappingName = "SITE";
            this.colSiteNumber.MaskType = TxInterface.ColumnMaskTypes.IntegerMask;
            this.colSiteNumber.MaxDecimalNumbers = 0;
            this.colSiteNumber.MaxLength = 4;
            this.colSiteNumber.MaxWholeNumbers = 4;
            this.colSiteNumber.NullText = "";
            this.colSiteNumber.Width = 75;
            // 
            // colCustName
            // 
            this.colCustName.CellFormatHandler = null;
            this.colCustName.ColumnNumber = 0;
            this.colCustName.Format = "";
            this.colCustName.FormatInfo = null;
            this.colCustName.HeaderText = "Name";
            this.colCustName.IsPhoneNumber = false;
            this.colCustName.MakeCellsUnEditable = true;
            this.colCustName.MappingName = "name";
            this.colCustName.MaxLength = 50;
            this.colCustName.NullText = "";
            this.colCustName.ReadOnly = true;
            this.colCustName.Width = 75;
            // 
            // chkPercent
            // 
            this.chkPercent.AutoSize = true;
            this.chkPercent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPercent.Location = new System.Drawing.Point(21, 14);
            this.chkPercent.Name = "chkPercent";
            this.chkPercent.Size = new System.Drawing.Size(112, 17);
            this.chkPercent.TabIndex = 0;
            this.chkPercent.Text = "Show Percentages";
            this.chkPercent.UseVisualStyleBackColor = true;
            // 
            // chkInactive
            // 
            this.chkInactive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInactive.Location = new System.Drawing.Point(152, 155);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(247, 24);
            this.chkInactive.TabIndex = 15;
            this.chkInactive.Text = "Exclude Inactive LEED Materials";
            this.chkInactive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucHistoricalLEEDAudit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkInactive);
            this.Controls.Add(this.chkPercent);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.gDates);
            this.Name = "ucHistoricalLEEDAudit";
            this.Load += new System.EventHandler(this.ucHistoricalLEEDAudit_Load);
            this.gDates.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
