/*
 * Lays out the report criteria for online payment accounts: a registration date range, a sort
 * choice, an inactive-account checkbox and a customer grid that is used when specific customers
 * are chosen. The constructor builds the controls, sizes the panel to its parent and then calls
 * _Initialize, which adds the grid column styles and binds the grid to an empty customer view.
 * Customers reach the grid in two ways. A typed number is resolved to a name by checkBox and
 * dgSelectCustomers_CurrentCellChanged. Search opens the shared search dialog through a window
 * message and copies its result into the row at _lastRow. _lastRow and _lastColumn hold the cell
 * last left and are shared by Search and the cell-change handler.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace JalreRa.ReportCenter.OnlinePaymentAccount
{
	public class ucOnlinePaymentAccount : JalreRa.ReportCenter.Common.ucBase
	{
		#region Private Members

		/// <summary>
		/// _lastRow and _lastColumn record the grid cell the user was in before the current move.
		/// The cell-change handler checks that cell and then advances them, and Search writes its
		/// result into row _lastRow.
		/// </summary>
		private int _lastRow = 0;
		private int _lastColumn = 0;

		public DataTable dtServiceTypes = null;
		
		/// <summary>
		/// View over the cm03 query that backs the customer grid; rows are added, edited and
		/// deleted through it.
		/// </summary>
		private DataView dvSelectCustomers = null;
		private int _nLastCell = 0;

		private System.ComponentModel.IContainer components;
        public DateTimePicker dtDateTo;
        public DateTimePicker dtDateFrom;
        private Label label2;
        private Label label1;
        private Button btnSearch;
        public RadioButton radSelectCustomers;
        private GroupBox gCustomerSelection;
        public RadioButton radAllCustomers;
        public TxInterface.TxDataGrid dgSelectCustomers;
        public CheckBox chkShowInactive;
        private GroupBox grpRegistration;
		/// <summary>
		/// The customer-number column is kept as a field rather than a local because checkBox reads
		/// its edit TextBox text after the user leaves the cell.
		/// </summary>
		private TxInterface.MaskedTextBoxColumn col1 = new TxInterface.MaskedTextBoxColumn();
        private GroupBox grpSort;
        public RadioButton rbDeactDte;
        public RadioButton rbActvDte;
        public RadioButton rbCompany;
        public RadioButton rbEmail;
        #endregion

        #region Constructor
		public ucOnlinePaymentAccount(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// components is cleared after designer setup, so Dispose skips its components branch
			// and only base disposal does work.
			components = null;
			this.Parent = parent;
			// The panel fills its parent from the top-left corner; _Initialize needs the
			// designer-built grid, so it follows InitializeComponent.
			this.SetBounds(0,0,parent.Size.Width,parent.Size.Height);			
			_Initialize();
		}
		#endregion

		#region Region Events

		private void dtDateFrom_Leave(object sender, System.EventArgs e)
		{
			// If the start is later than the end, the start is pulled back to the end date, so the
			// range is not left inverted; for example, start on day 10 and end on day 3 becomes
			// start on day 3.
			if (this.dtDateFrom.Value > this.dtDateTo.Value)
			{
                this.dtDateFrom.Value = this.dtDateTo.Value;
				MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid start date","Online Payment Account", MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.dtDateFrom.Refresh();
			}
		}

		private void dtDateTo_Leave(object sender, System.EventArgs e)
		{
			// Mirror of the start-date check: an end before the start is raised to the start date
			// before the error is shown.
			if (this.dtDateTo.Value < this.dtDateFrom.Value)
			{
                this.dtDateTo.Value = this.dtDateFrom.Value;               
				MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid end date","Online Payment Account", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dtDateTo.Refresh();
			}
		}

        /// <summary>
        /// Choosing all customers hides and disables the grid and the Search button, the same state
        /// _Initialize sets at start.
        /// </summary>
        private void radAllCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dgSelectCustomers.Enabled = false;
            this.dgSelectCustomers.Visible = false;
            this.btnSearch.Enabled = false;
        }

        private void radSelectCustomers_CheckedChanged(object sender, System.EventArgs e)
        {
            this.dgSelectCustomers.Enabled = true;
            this.dgSelectCustomers.Visible = true;
            this.btnSearch.Enabled = true;
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The shared dialog's search text is emptied first so it opens without a previous
            // query.
            JalreRa.SearchDialog.frmSearchDlg.SearchString = "";
            Search();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Configures the static search dialog, asks the window two levels up to open it by sending
        /// a command message, then reads the result back from the same static property. A null
        /// result leaves the grid untouched. If _lastRow lies past the last view row, a row holding
        /// the result is appended and _lastRow moves to it. The row at _lastRow is then overwritten
        /// with the result and the cursor moves one row down.
        /// </summary>
        private void Search()
        {
            JalreRa.SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.CustomerOrSite;
            JalreRa.SearchDialog.frmSearchDlg.DisplayCustomer = true;
            JalreRa.SearchDialog.frmSearchDlg.DisplayService = false;
            // Sites are offered only when User.iHaulIt matches that software type; the same test
            // decides whether the grid has a site column.
            JalreRa.SearchDialog.frmSearchDlg.DisplaySite = MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT;
            JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;

            int iMessage = (int)MelveZo.WMessage.WIN_WPARAM_TYPE.ACCESS_SEARCH_CUST_DLG;
            MelveZo.WMessage.SendCommandMessage((int)Parent.Parent.Handle, (MelveZo.WMessage.WIN_WPARAM_TYPE)iMessage);

            JalreRa.SearchDialog.SearchResult srSearchResult = JalreRa.SearchDialog.frmSearchDlg.SearchResult;
            if (srSearchResult == null)
                return;

            DataTable dtTemp = ((DataView)this.dgSelectCustomers.DataSource).Table;
            // Example: with 2 rows (Count - 1 = 1) and _lastRow 2, a row is appended and _lastRow
            // stays 2. With _lastRow 0 the existing first row is reused instead.
            if (dtTemp.DefaultView.Count - 1 < _lastRow)
            {
                DataRow drNewRow = dtTemp.NewRow();
                drNewRow["cm03_cust"] = srSearchResult.CustomerID;
                drNewRow["cm03_name"] = srSearchResult.Customer.Name;
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT && srSearchResult.SiteID != -1)
                    drNewRow["cm04_site"] = srSearchResult.SiteID;
                ((DataView)this.dgSelectCustomers.DataSource).Table.Rows.Add(drNewRow);
                ((DataView)this.dgSelectCustomers.DataSource).Table.AcceptChanges();

                // AcceptChanges above commits the added row so it counts as unchanged; _lastRow
                // then points at the last view row.
                _lastRow = ((DataView)this.dgSelectCustomers.DataSource).Count - 1;
            }
            ((DataView)this.dgSelectCustomers.DataSource).Table.DefaultView[_lastRow]["CM03_CUST"] = srSearchResult.CustomerID;
            ((DataView)this.dgSelectCustomers.DataSource).Table.DefaultView[_lastRow]["CM03_Name"] = srSearchResult.Customer.Name;
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT && srSearchResult.SiteID != -1)
            {
                ((DataView)this.dgSelectCustomers.DataSource).Table.DefaultView[_lastRow]["CM04_SITE"] = srSearchResult.SiteID;
            }
            this.dgSelectCustomers.Refresh();
            // Moving to _lastRow + 1 puts the cursor below the filled row. This raises
            // CurrentCellChanged, so that handler processes the row just written.
            this.dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow + 1, _lastColumn);
        }

		/// <summary>
		/// Builds one table style for cm03 with customer, optional site and name columns, then
		/// binds the grid to a view. The query filters on cm03_cust = -1, so the view starts with
		/// the column schema, including a null cm04_site column for the site style to map to, and
		/// with no rows unless such a customer exists.
		/// </summary>
		private void _Initialize()
		{
			#region Customer Grid
			// Settings for the Data grid
			this.dgSelectCustomers.TableStyles.Clear();
			this.dgSelectCustomers.CaptionVisible = false;
			this.dgSelectCustomers.AllowSorting = false;
			this.dgSelectCustomers.AllowSorting = false;

			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = "cm03_cust";
			// Widths are fractions of the grid width. With the designer's 388 pixels, customer and
			// site get 46 each and name gets 213.
			col1.Width = (int)(dgSelectCustomers.Width * 0.12);
			col1.HeaderText = "Cust";
			col1.MakeCellsUnEditable = false;
			col1.MaskType = TxInterface.ColumnMaskTypes.DecimalNumeric;
			// Customer numbers are limited to 6 whole digits.
			col1.MaxWholeNumbers = 6;
			// Leave runs checkBox so the name appears as soon as a number is typed; Enter records
			// the row being entered.
			col1.TextBox.Leave +=new EventHandler(TextBox_Leave);
			col1.TextBox.Enter +=new EventHandler(TextBox_Enter);
			col1.TextBox.TabStop = true;
			col1.NullText = "";

			TxInterface.TextBoxColumn col2 = new TxInterface.TextBoxColumn();
			col2.Format = "";
			col2.FormatInfo = null;
			col2.MappingName = "cm04_site";
			col2.Width = (int)(dgSelectCustomers.Width * 0.12);
			col2.HeaderText = "Site";
			col2.MakeCellsUnEditable = false;
			col2.NullText = "";
			col2.TextBox.TabStop = true;

			TxInterface.TextBoxColumn col4 = new TxInterface.TextBoxColumn();
			col4.Format = "";
			col4.FormatInfo = null;
			col4.MappingName = "cm03_name";
			col4.Width = (int)(dgSelectCustomers.Width * 0.55);
			col4.HeaderText = "Name";
			// Name is for display only; it is filled from a lookup or a search result, not typed.
			col4.MakeCellsUnEditable = true;
			col4.NullText = "";
			col4.ReadOnly = true;
			col4.TextBox.TabStop = false;

			TxInterface.TableStylesCollection cst1 = new TxInterface.TableStylesCollection();
			cst1.GridColumnStyles.Add(col1); 
			// The site column is added only for that software type. The name column therefore sits
			// at index 2 there and at index 1 otherwise, which is what checkBox expects.
			if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
			{
				cst1.GridColumnStyles.Add(col2); 
			}					
			cst1.GridColumnStyles.Add(col4); 
			cst1.MappingName = "cm03";
			cst1.RowHeadersVisible = true;
			cst1.RowHeaderWidth = 6;
			cst1.SelectionBackColor = Color.FromArgb(245, 247, 179);
			cst1.SelectionForeColor = Color.Black;
			cst1.AllowSorting = false;
		
			this.dgSelectCustomers.TableStyles.Add(cst1);

			this.dvSelectCustomers = this._m_dbCompany.GetDataView("select cm03_cust, cm03_name, null as cm04_site from cm03 where cm03_cust = -1", "cm03");
			// AllowNew and AllowDelete let rows be added and deleted through the view that the
			// grid is bound to.
			this.dvSelectCustomers.AllowNew = true;
			this.dvSelectCustomers.AllowDelete = true;
			this.dgSelectCustomers.DataSource = this.dvSelectCustomers;		
			this.dgSelectCustomers.TabStop = false;
            // The grid starts hidden because All Customers is checked by default.
            this.dgSelectCustomers.Enabled = false;
            this.dgSelectCustomers.Visible = false;
            this.btnSearch.Enabled = false;
            #endregion            			

		}

		private void TextBox_Leave(object sender, System.EventArgs e)
		{
			checkBox();
		}

		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			_nLastCell = this.dgSelectCustomers.CurrentRowIndex;
		}

		/// <summary>
		/// Looks up the typed customer number and writes its name into the current row's name
		/// column. It does nothing when the grid has no rows, when the text is empty or "(null)",
		/// or when no cm03 row matches. Convert.ToInt32 throws on text that is not a whole number
		/// that fits an int.
		/// </summary>
		private void checkBox()
		{
			if(((DataView)this.dgSelectCustomers.DataSource).Count > 0)
			{
				int iRow = this.dgSelectCustomers.CurrentCell.RowNumber;
				DataView dv;
				// Customer Number
				if(!col1.TextBox.Text.Equals("") && !col1.TextBox.Text.Equals("(null)"))
				{
					dv = _m_dbCompany.GetDataView("select * from cm03 where cm03_cust = " + Convert.ToInt32(col1.TextBox.Text), "cm03");
					if(dv.Count > 0)
					{
						if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
						{
							// Column 2 is the name when the site column is shown; otherwise the
							// name is column 1.
							this.dgSelectCustomers[iRow,2] = dv[0]["cm03_name"].ToString();
						}
						else
						{
							this.dgSelectCustomers[iRow,1] = dv[0]["cm03_name"].ToString();
						}						
					}
				}
			}
		}

		/// <summary>
		/// Runs each time the grid's current cell moves and treats the cell at _lastRow/_lastColumn
		/// as the one just left. It first makes sure a row exists at _lastRow and that customer and
		/// site hold 0 rather than DBNull, so the conversions below get numbers. It then resolves
		/// the customer or site for the column left and writes the display name, or reports a
		/// lookup that is not found and puts the cursor back. Finally it records the new cell.
		/// </summary>
		private void dgSelectCustomers_CurrentCellChanged(object sender, System.EventArgs e)
		{
			int iSite = 0;
			int iCustomer = 0;
			int iService = 0;

			if(((dvSelectCustomers.Count - 1 ) < this._lastRow))
			{
				// Adds a placeholder row of customer 0, empty name and site 0 so that _lastRow has
				// a row to index; the values follow the query's column order of cust, name, site.
				this.dvSelectCustomers.Table.Rows.Add(new object[]{0, "", 0});
				this.dvSelectCustomers.Table.AcceptChanges();
				this._lastRow = this.dvSelectCustomers.Count - 1;
				// Setting CurrentCell here can raise this event again while this call is still
				// running.
				this.dgSelectCustomers.CurrentCell = new DataGridCell(_lastRow, _lastColumn);
			}

			if (this._lastRow < 0)
				this._lastRow = 0;

			// A DBNull customer marks an untouched new row; both keys are set to 0 so later code
			// reads them as empty.
			if(this.dvSelectCustomers[this._lastRow]["CM03_CUST"] == System.DBNull.Value)
			{
				this.dvSelectCustomers[this._lastRow]["CM03_CUST"] = 0;
				this.dvSelectCustomers[this._lastRow]["CM04_SITE"] = 0;
			}

			if(this.dvSelectCustomers[this._lastRow]["CM04_SITE"] == System.DBNull.Value)
			{
				this.dvSelectCustomers[this._lastRow]["CM04_SITE"] = 0;
			}

			// When the user moved to another row, the whole grid is checked. On failure the row
			// left is blanked and the cursor is put back on its first column, except for row 0.
			if(this._lastRow != this.dgSelectCustomers.CurrentCell.RowNumber)
			{						
				iCustomer = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM03_CUST"]);
				if(MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)			
					iSite = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM04_SITE"]);
				else
					iSite = 0;

				if(!ValidateCustomerSiteServiceCombination())
				{
					if(this._lastRow > 0 && this._lastRow < this.dvSelectCustomers.Count)
					{
						this.dvSelectCustomers[this._lastRow]["CM03_CUST"] = 0;
						this.dvSelectCustomers[this._lastRow]["CM04_SITE"] = 0;
						this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = "";
						this.dgSelectCustomers.CurrentCell = new DataGridCell(this._lastRow, 0);
					}		
				}					
			}

			if(this._lastRow >= 0 && dvSelectCustomers.Count > 0)
			{											
				// Switches on the index of the column left. Case 0 is the customer. Case 1 is the
				// site when the site column is shown; in the other layout column 1 is the name,
				// which also lands here with a site of 0.
				switch(this._lastColumn)
				{
					// Customer Column
					case 0:
					{
						iCustomer = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM03_CUST"]);
						if(MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)			
							iSite = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM04_SITE"]);
						else
							iSite = 0;

						// A nonzero customer is looked up only if the cursor really moved off the
						// cell. A Number of -1 is reported as not found, the name is cleared and
						// the cursor is returned.
						if(iCustomer != 0)
						{
							if(this._lastRow != this.dgSelectCustomers.CurrentCell.RowNumber || this._lastColumn != this.dgSelectCustomers.CurrentCell.ColumnNumber)
							{															
								TxObjects.TxCustomer customer = new TxObjects.TxCustomer(iCustomer);
								if(customer.Number == -1)
								{
									MelveZo.MessageDialogs.TxMessageDialog.Show("Customer not found!", "Error");
									if(this._lastRow < this.dvSelectCustomers.Count)
									{
										this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = "";
										this.dgSelectCustomers.CurrentCell = new DataGridCell(this._lastRow, this._lastColumn);	
									}
									return;
								}
								
								// iService stays 0 in this handler, so ConstructName yields the
								// customer name when the site is 0 and the site name otherwise.
								this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = ConstructName(iCustomer, iSite, iService);		

								this._lastRow = this.dgSelectCustomers.CurrentCell.RowNumber;
								this._lastColumn = this.dgSelectCustomers.CurrentCell.ColumnNumber;
								// Returning here skips the shared cell update below, which was
								// just done inline.
								return;
							}
						}

						// Customer 0 clears the name, so erasing a number leaves no stale name.
						if(iCustomer == 0)
						{
							this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = "";
						}

						this._lastRow = this.dgSelectCustomers.CurrentCell.RowNumber;
						this._lastColumn = this.dgSelectCustomers.CurrentCell.ColumnNumber;
						break;
					}
					case 1:
					{
						iCustomer = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM03_CUST"]);
						if(MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
							iSite = Convert.ToInt32(this.dvSelectCustomers[this._lastRow]["CM04_SITE"]);
						else
							iSite = 0;

						// For that software type, a nonzero site is looked up under the customer;
						// an unknown site is reset to 0 and the cursor returned to it.
						if(MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT && iSite != 0)						
						{
							if(this._lastRow != this.dgSelectCustomers.CurrentCell.RowNumber || this._lastColumn != this.dgSelectCustomers.CurrentCell.ColumnNumber)
							{															
								TxObjects.TxSite site = new TxObjects.TxSite(iCustomer, iSite);
								if(site.Number == -1)
								{
									MelveZo.MessageDialogs.TxMessageDialog.Show("Site not found!", "Error");
									this.dvSelectCustomers[this._lastRow]["CM04_SITE"] = 0;
									this.dgSelectCustomers.CurrentCell = new DataGridCell(this._lastRow, this._lastColumn);
									return;
								}

								if(this._lastRow > this.dvSelectCustomers.Count - 1)
								{
									MelveZo.MessageDialogs.TxMessageDialog.Show("You have to enter the Customer Number!", "Error");
									return;
								}

								// Check for Customer/Site/Service Duplicates
								if(ValidateCustomerSiteServiceCombination())
								{									
									this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = ConstructName(iCustomer, iSite, iService);
									this._lastRow = this.dgSelectCustomers.CurrentCell.RowNumber;
									this._lastColumn = this.dgSelectCustomers.CurrentCell.ColumnNumber;
								}								
								else
								{							
									// On a failed check, _lastRow steps back one row, never below
									// 0, and the row under the cursor is deleted from the view.
									this._lastRow = (this._lastRow == 0)?0:this._lastRow - 1;
									this.dvSelectCustomers.Delete(this.dgSelectCustomers.CurrentRowIndex);
								}
								return;
							}
						}

						// Check for Customer/Site/Service Duplicates
						if(!ValidateCustomerSiteServiceCombination())
						{
							this._lastRow = (this._lastRow == 0)?0:this._lastRow - 1;
							this.dvSelectCustomers.Delete(this.dgSelectCustomers.CurrentRowIndex);
							return;
						}
						else
						{
							this.dvSelectCustomers[this._lastRow]["CM03_NAME"] = ConstructName(iCustomer, iSite, iService);
						}										
						this._lastRow = this.dgSelectCustomers.CurrentCell.RowNumber;
						this._lastColumn = this.dgSelectCustomers.CurrentCell.ColumnNumber;
						break;
					}
						
					// Leaving any other column only advances the tracked cell.
					default:
						this._lastRow = this.dgSelectCustomers.CurrentCell.RowNumber;
						this._lastColumn = this.dgSelectCustomers.CurrentCell.ColumnNumber;
						break;
				}				
			}
		}

		private bool ValidateCustomer()
		{
			bool boolRet = true;
			int iCustomer = 0;
			int iSite = 0;

			for(int i = 0; i < dvSelectCustomers.Count; i++)
			{
				if(dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Detached && dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Deleted)
				{	
					iCustomer = iSite = -1;
					if(dvSelectCustomers[i]["CM03_CUST"] != System.DBNull.Value)	
						iCustomer = Convert.ToInt32(dvSelectCustomers[i]["CM03_CUST"]);
					if(dvSelectCustomers[i]["CM04_SITE"] != System.DBNull.Value)	
						iSite = Convert.ToInt32(dvSelectCustomers[i]["CM04_SITE"]);

					if(!ValidateCustomer(iCustomer, iSite, i))
					{
						boolRet = false;
						break;
					}
				}				
			}
			
			return boolRet;
		}

		private bool ValidateCustomer(int nCustomer, int nSite, int iRow)
		{
			bool boolRet = true;
			for(int i = 0; i < this.dvSelectCustomers.Count; i++)
			{
				if(iRow != i)
				{
					if(dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Detached && dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Deleted)
					{
						if(nCustomer > 0)
						{
							if((int)dvSelectCustomers[i]["CM03_CUST"] == nCustomer && (int)dvSelectCustomers[i]["CM04_SITE"] == nSite)
							{			
								this._lastRow = i;
								boolRet = false;
								break;															
							}
						}
					}
				}
			}
			
			if(!boolRet)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("Duplicate entry detected. Please revise!", "Customer Activity");
			}
			
			return boolRet;
		}

		private bool ValidateCustomerSiteServiceCombination(int nCustomer, int nSite, int iRow)
		{
			bool boolRet = true;
			
			if(!boolRet)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("Duplicate or overlapping entry detected. Please revise!", "Error");
			}
			return boolRet;
		}

		/// <summary>
		/// Walks every view row except detached and deleted ones and stops at the first row the
		/// three-argument overload rejects. The int casts need int values, not DBNull, in both the
		/// customer and the site column.
		/// </summary>
		private bool ValidateCustomerSiteServiceCombination()
		{
			bool boolRet = true;
			for(int i = 0; i < dvSelectCustomers.Count; i++)
			{
				if(dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Detached && dvSelectCustomers[i].Row.RowState != System.Data.DataRowState.Deleted)
				{	
					if(!ValidateCustomerSiteServiceCombination((int)dvSelectCustomers[i]["CM03_CUST"],
						(int)dvSelectCustomers[i]["CM04_SITE"], i))
					{
						boolRet = false;
						break;
					}
				}				
			}

			return boolRet;
		}

		/// <summary>
		/// Picks the label by which keys are positive. A positive site with a positive service
		/// gives the site name, the service type description when present, and the container size.
		/// A positive site alone gives the site name. Anything else gives the customer name; for
		/// example, customer 12 with site 0 returns that customer's Name.
		/// </summary>
		private string ConstructName(int nCustomer, int nSite, int nService)
		{
			string sName = "";
			if (nSite > 0)
			{
				if (nService > 0)
				{
					TxObjects.TxService service = new TxObjects.TxService(nCustomer, nSite, nService);
					if(service != null)
					{
						if (service.Type.Description != null)
						{
							sName = service.Site.Name.Trim() + " " + service.Type.Description.Trim() + " " + service.ContainerSize.ToString();
						}
						else 
						{
							sName = service.Site.Name.Trim() + " " + service.ContainerSize.ToString();
						}

					}
				}
				else
				{
					TxObjects.TxSite site = new TxObjects.TxSite(nCustomer, nSite);
					if(site != null)
					{
						sName = site.Name;
					}
				}
			}
			else
			{
				TxObjects.TxCustomer customer = new TxObjects.TxCustomer(nCustomer);
				if(customer != null)
				{
					sName = customer.Name;
				}				
			}
			
			return sName;
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose touches components; base.Dispose runs in both cases.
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
            this.dtDateTo = new System.Windows.Forms.DateTimePicker();
            this.dtDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgSelectCustomers = new TxInterface.TxDataGrid();
            this.radSelectCustomers = new System.Windows.Forms.RadioButton();
            this.gCustomerSelection = new System.Windows.Forms.GroupBox();
            this.radAllCustomers = new System.Windows.Forms.RadioButton();
            this.chkShowInactive = new System.Windows.Forms.CheckBox();
            this.grpRegistration = new System.Windows.Forms.GroupBox();
            this.grpSort = new System.Windows.Forms.GroupBox();
            this.rbDeactDte = new System.Windows.Forms.RadioButton();
            this.rbActvDte = new System.Windows.Forms.RadioButton();
            this.rbCompany = new System.Windows.Forms.RadioButton();
            this.rbEmail = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).BeginInit();
            this.gCustomerSelection.SuspendLayout();
            this.grpRegistration.SuspendLayout();
            this.grpSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtDateTo
            // 
            this.dtDateTo.Location = new System.Drawing.Point(133, 54);
            this.dtDateTo.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateTo.Name = "dtDateTo";
            this.dtDateTo.Size = new System.Drawing.Size(200, 21);
            this.dtDateTo.TabIndex = 7;
            this.dtDateTo.Leave += new System.EventHandler(this.dtDateTo_Leave);
            // 
            // dtDateFrom
            // 
            this.dtDateFrom.Location = new System.Drawing.Point(133, 23);
            this.dtDateFrom.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtDateFrom.Name = "dtDateFrom";
            this.dtDateFrom.Size = new System.Drawing.Size(200, 21);
            this.dtDateFrom.TabIndex = 5;
            this.dtDateFrom.Leave += new System.EventHandler(this.dtDateFrom_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(74, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(63, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(321, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgSelectCustomers
            // 
            this.dgSelectCustomers.AllowColumnMoving = false;
            this.dgSelectCustomers.AllowColumnResizing = false;
            this.dgSelectCustomers.AllowMouseWheelScroll = true;
            this.dgSelectCustomers.AllowRowDelete = true;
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
            this.dgSelectCustomers.Location = new System.Drawing.Point(8, 76);
            this.dgSelectCustomers.Name = "dgSelectCustomers";
            this.dgSelectCustomers.OnlyDoubleClickOnCell = true;
            this.dgSelectCustomers.OnlySelectEntireRow = false;
            this.dgSelectCustomers.OnlySelectOneRow = false;
            this.dgSelectCustomers.OnlySingleClickOnCell = false;
            this.dgSelectCustomers.RequireMouseDownBeforeMouseUp = false;
            this.dgSelectCustomers.RightMouseSelects = false;
            this.dgSelectCustomers.SelectEntireRowOnCellClick = false;
            this.dgSelectCustomers.Size = new System.Drawing.Size(388, 96);
            this.dgSelectCustomers.TabIndex = 3;
            this.dgSelectCustomers.VScrollPosition = 0;
            this.dgSelectCustomers.CurrentCellChanged += new System.EventHandler(this.dgSelectCustomers_CurrentCellChanged);
            // 
            // radSelectCustomers
            // 
            this.radSelectCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSelectCustomers.Location = new System.Drawing.Point(12, 48);
            this.radSelectCustomers.Name = "radSelectCustomers";
            this.radSelectCustomers.Size = new System.Drawing.Size(243, 24);
            this.radSelectCustomers.TabIndex = 1;
            this.radSelectCustomers.Text = "Select Customers (Current Company)";
            this.radSelectCustomers.CheckedChanged += new System.EventHandler(this.radSelectCustomers_CheckedChanged);
            // 
            // gCustomerSelection
            // 
            this.gCustomerSelection.Controls.Add(this.btnSearch);
            this.gCustomerSelection.Controls.Add(this.dgSelectCustomers);
            this.gCustomerSelection.Controls.Add(this.radSelectCustomers);
            this.gCustomerSelection.Controls.Add(this.radAllCustomers);
            this.gCustomerSelection.Location = new System.Drawing.Point(17, 116);
            this.gCustomerSelection.Name = "gCustomerSelection";
            this.gCustomerSelection.Size = new System.Drawing.Size(404, 180);
            this.gCustomerSelection.TabIndex = 8;
            this.gCustomerSelection.TabStop = false;
            this.gCustomerSelection.Text = "Customer Selection";
            // 
            // radAllCustomers
            // 
            this.radAllCustomers.Checked = true;
            this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllCustomers.Location = new System.Drawing.Point(12, 20);
            this.radAllCustomers.Name = "radAllCustomers";
            this.radAllCustomers.Size = new System.Drawing.Size(112, 24);
            this.radAllCustomers.TabIndex = 0;
            this.radAllCustomers.TabStop = true;
            this.radAllCustomers.Text = "All Customers";
            this.radAllCustomers.CheckedChanged += new System.EventHandler(this.radAllCustomers_CheckedChanged);
            // 
            // chkShowInactive
            // 
            this.chkShowInactive.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowInactive.Checked = true;
            this.chkShowInactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkShowInactive.Location = new System.Drawing.Point(17, 315);
            this.chkShowInactive.Name = "chkShowInactive";
            this.chkShowInactive.Size = new System.Drawing.Size(145, 24);
            this.chkShowInactive.TabIndex = 19;
            this.chkShowInactive.Text = "Show Inactive Account";
            this.chkShowInactive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpRegistration
            // 
            this.grpRegistration.Controls.Add(this.label1);
            this.grpRegistration.Controls.Add(this.label2);
            this.grpRegistration.Controls.Add(this.dtDateFrom);
            this.grpRegistration.Controls.Add(this.dtDateTo);
            this.grpRegistration.Location = new System.Drawing.Point(17, 11);
            this.grpRegistration.Name = "grpRegistration";
            this.grpRegistration.Size = new System.Drawing.Size(404, 88);
            this.grpRegistration.TabIndex = 20;
            this.grpRegistration.TabStop = false;
            this.grpRegistration.Text = "Registration";
            // 
            // grpSort
            // 
            this.grpSort.Controls.Add(this.rbDeactDte);
            this.grpSort.Controls.Add(this.rbActvDte);
            this.grpSort.Controls.Add(this.rbCompany);
            this.grpSort.Controls.Add(this.rbEmail);
            this.grpSort.Location = new System.Drawing.Point(443, 11);
            this.grpSort.Name = "grpSort";
            this.grpSort.Size = new System.Drawing.Size(269, 88);
            this.grpSort.TabIndex = 21;
            this.grpSort.TabStop = false;
            this.grpSort.Text = "Report Sort";
            // 
            // rbDeactDte
            // 
            this.rbDeactDte.AutoSize = true;
            this.rbDeactDte.Location = new System.Drawing.Point(129, 54);
            this.rbDeactDte.Name = "rbDeactDte";
            this.rbDeactDte.Size = new System.Drawing.Size(111, 17);
            this.rbDeactDte.TabIndex = 3;
            this.rbDeactDte.TabStop = true;
            this.rbDeactDte.Text = "Deactivation Date";
            this.rbDeactDte.UseVisualStyleBackColor = true;
            // 
            // rbActvDte
            // 
            this.rbActvDte.AutoSize = true;
            this.rbActvDte.Location = new System.Drawing.Point(129, 22);
            this.rbActvDte.Name = "rbActvDte";
            this.rbActvDte.Size = new System.Drawing.Size(99, 17);
            this.rbActvDte.TabIndex = 2;
            this.rbActvDte.TabStop = true;
            this.rbActvDte.Text = "Activation Date";
            this.rbActvDte.UseVisualStyleBackColor = true;
            // 
            // rbCompany
            // 
            this.rbCompany.AutoSize = true;
            this.rbCompany.Location = new System.Drawing.Point(17, 54);
            this.rbCompany.Name = "rbCompany";
            this.rbCompany.Size = new System.Drawing.Size(70, 17);
            this.rbCompany.TabIndex = 1;
            this.rbCompany.TabStop = true;
            this.rbCompany.Text = "Company";
            this.rbCompany.UseVisualStyleBackColor = true;
            // 
            // rbEmail
            // 
            this.rbEmail.AutoSize = true;
            this.rbEmail.Checked = true;
            this.rbEmail.Location = new System.Drawing.Point(17, 22);
            this.rbEmail.Name = "rbEmail";
            this.rbEmail.Size = new System.Drawing.Size(49, 17);
            this.rbEmail.TabIndex = 0;
            this.rbEmail.TabStop = true;
            this.rbEmail.Text = "Email";
            this.rbEmail.UseVisualStyleBackColor = true;
            // 
            // ucOnlinePaymentAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSort);
            this.Controls.Add(this.chkShowInactive);
            this.Controls.Add(this.grpRegistration);
            this.Controls.Add(this.gCustomerSelection);
            this.Name = "ucOnlinePaymentAccount";
            this.Size = new System.Drawing.Size(760, 576);
            ((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).EndInit();
            this.gCustomerSelection.ResumeLayout(false);
            this.grpRegistration.ResumeLayout(false);
            this.grpSort.ResumeLayout(false);
            this.grpSort.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion		
	}
}
