using System;
using System.Data;
using System.Windows.Forms;
using TxInterface;


namespace JalreRa.ReportCenter.Common {
	public class ucCustomerMaterialSelection : ucBase {
		#region Auto-Generated Components

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbFilter;
		public System.Windows.Forms.RadioButton radAll;
		public System.Windows.Forms.RadioButton radSpecific;
		public System.Windows.Forms.RadioButton radRange;
		public System.Windows.Forms.RadioButton radGroup;
		private TxInterface.TxMaskedTextBox txtSpecific;
		private TxInterface.TxMaskedTextBox txtRangeTo;
		private System.Windows.Forms.Label lblTo;
		private TxInterface.TxMaskedTextBox txtRangeFrom;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Button btnSearch;
		private TxInterface.TxDataGrid dgTypeGroup;
		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radCustomer;
		public System.Windows.Forms.RadioButton radMaterial;
		private TxInterface.TableStylesCollection tsGroups;
		private TxInterface.MaskedTextBoxColumn colID;
		private TxInterface.BoolColumn colInclude;
		private TxInterface.TextBoxColumn colGroupName;

		#endregion

		#region Public Properties

		public bool ByCustomer {
			get {
				if(this.radCustomer.Checked)
					return true;
				else
					return false;
			}
		}

		public int[] GroupsSelected {
			get {
				System.Collections.ArrayList keys = new System.Collections.ArrayList();
				int i = -1;
				foreach(DataRow dr in dv.Table.Rows) {
					i++;
					if (dr["include"].ToString() == "True")
						keys.Add((int)dv[i][0]);
				}
				int[] gr = new int[keys.Count];
				keys.CopyTo(gr);
				return gr;
			}

		}

		/// <summary>
		/// Returns the selected filter type.
		/// </summary>
		public TxReport.ReportBase.TxReport.FilterType Filter {
			get {
				if (this.radAll.Checked == true)
					return TxReport.ReportBase.TxReport.FilterType.All;
				else if (this.radSpecific.Checked == true)
					return TxReport.ReportBase.TxReport.FilterType.Specific;
				else if (this.radRange.Checked == true)
					return TxReport.ReportBase.TxReport.FilterType.Range;
				else
					return TxReport.ReportBase.TxReport.FilterType.Group;
			}
		}


		/// <summary>
		/// Returns the specific item that is to be reported on.
		/// </summary>
		public string Specific {
			get {
				return this.txtSpecific.Text;
			}
		}

		/// <summary>
		/// Returns the Range-From value.
		/// Used only with FilterType.Range.
		/// </summary>
		public string RangeFrom {
			get {
				return this.txtRangeFrom.Text;
			}
		}

		/// <summary>
		/// Returns the Range-To value.
		/// Used only with FilterType.Range.
		/// </summary>
		public string RangeTo {
			get {
				return this.txtRangeTo.Text;
			}
		}

		#endregion



		#region Private Variables

		private string sGroupTableCode = "23";
		//default customer group table
		private DataView dv = new DataView();


		#endregion

		#region Constructor

		public ucCustomerMaterialSelection() {

			// This code is required for the Windows Form Designer.
			InitializeComponent();

		}
		#endregion

		#region Event Handlers

		private void ucCustomerMaterialSelection_Load(object sender, EventArgs e) {
			this._setAvailableOptions();
		}

		private void radCustomer_CheckedChanged(object sender, EventArgs e) {
			this._setAvailableOptions();
			this._refreshGrid();
		}

		private void radMaterial_CheckedChanged(object sender, EventArgs e) {
			this._setAvailableOptions();
			this._refreshGrid();
		}

		private void btnSearch_Click(object sender, EventArgs e) {
			if(this.radCustomer.Checked) {
				SearchDialog.frmSearchDlg.SearchString = "";
				this._search();
			} else if(this.radMaterial.Checked) {
				((MDIChildFormBase.TxUIBaseForm)this.Parent.Parent.Parent).ReturnValues = null;
				MelveZo.WMessage.SendCommandMessage(MelveZo.WMessage.WIN_WPARAM_TYPE.OPEN_MATERIALS, (System.Windows.Forms.Form)this.Parent.Parent.Parent,
					new object[] {"lm04", "Materials"});
				if(((MDIChildFormBase.TxUIBaseForm)this.Parent.Parent.Parent).ReturnValues != null)
					this.txtSpecific.Text = ((MDIChildFormBase.TxUIBaseForm)this.Parent.Parent.Parent).ReturnValues[0].ToString();
			}
		}

		private void txtRangeTo_Leave(object sender, EventArgs e) {
			if(this.txtRangeFrom.Text.Length !=0 && 
				this.txtRangeTo.Text.Length !=0 && 
				int.Parse(this.txtRangeFrom.Text) > int.Parse(this.txtRangeTo.Text)) 
			{
				this.txtRangeFrom.Text = "0";
				this.txtRangeFrom.Focus();

				MelveZo.MessageDialogs.TxMessageDialog.Show("Invalid customer range!", "Melteren7 Report");
			}
		}

		private void radAll_CheckedChanged(object sender, EventArgs e) {
			this.txtSpecific.Enabled = false;
			this.btnSearch.Enabled = false;
			this.txtRangeFrom.Enabled = false;
			this.txtRangeTo.Enabled = false;
			this.dgTypeGroup.Enabled = false;
		}


		private void radSpecific_CheckedChanged(object sender, EventArgs e) {
			this.txtSpecific.Enabled = true;
			this.btnSearch.Enabled = true;
			this.txtRangeFrom.Enabled = false;
			this.txtRangeTo.Enabled = false;
			this.dgTypeGroup.Enabled = false;
		}

		private void radRange_CheckedChanged(object sender, EventArgs e) {
			this.txtSpecific.Enabled = false;
			this.btnSearch.Enabled = false;
			this.dgTypeGroup.Enabled = false;
			if(this.radCustomer.Checked) {
				this.txtRangeFrom.Enabled = true;
				this.txtRangeTo.Enabled = true;
			}
			else {
				this.txtRangeFrom.Enabled = false;
				this.txtRangeTo.Enabled = false;
			}
		}

		private void radGroup_CheckedChanged(object sender, EventArgs e) {
			this.txtSpecific.Enabled = false;
			this.btnSearch.Enabled = false;
			this.txtRangeFrom.Enabled = false;
			this.txtRangeTo.Enabled = false;
			this.dgTypeGroup.Enabled = true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Refreshes the grid of Groups.
		/// </summary>
		private void _refreshGrid() {
            dv = _m_dbData.GetDataView("Select groupname_id as id, groupname_desc as groupname from groupnames where groupname_grouptype=" + sGroupTableCode, "groups");
            dv.Table.Columns.Add("include", typeof(bool));
            foreach (DataRowView drv in dv) {
                drv["include"] = false;
            }
            this.colInclude.MappingName = "Include";
            this.dgTypeGroup.DataSource = dv;
            dv.AllowNew = false;
            dv.AllowDelete = false;
            this.dgTypeGroup.DataSource = dv;
            this.dgTypeGroup.Visible = true;

        }

		/// <summary>
		/// Sets the controls for customer and material.
		/// </summary>
		private void _setAvailableOptions() {

				this.txtSpecific.UnMaskedText = "";
			this.txtSpecific.Masked = TxInterface.Mask.NoMask;

			if (radMaterial.Checked) {
				if (radRange.Checked) {
					radSpecific.Checked = true;
				}
				radRange.Enabled = false;
				radRange.Visible = false;
				lblFrom.Visible = false;
				txtRangeFrom.Enabled = false;
				txtRangeFrom.Visible = false;
				lblTo.Visible = false;
				txtRangeTo.Enabled = false;
				txtRangeTo.Visible = false;
				this.sGroupTableCode = "20";  //stock types
				//intialize controls for material
				txtSpecific.MaxLength = 2;  //material length
			}
			if (radCustomer.Checked) {
				//intialize the controls for customer
				//set the customer group table
				this.sGroupTableCode = "23";  //cutomer types
				//set the mask and length for the specific box
				txtSpecific.Masked = TxInterface.Mask.NumbersNoNegetivesNoSpaces;
				txtSpecific.MaxLength = 6;
				radRange.Enabled = true;
				radRange.Visible = true;
				lblFrom.Visible = true;
				txtRangeFrom.Enabled = true;
				txtRangeFrom.Visible = true;
				lblTo.Visible = true;
				txtRangeTo.Enabled = true;
				txtRangeTo.Visible = true;
			}
			this._refreshGrid();
		}

		/// <summary>
		/// Opens the Customer Search Dialog.
		/// </summary>
		private void _search() {
			SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.Customer;
			SearchDialog.frmSearchDlg.DisplayCustomer = true;
			SearchDialog.frmSearchDlg.DisplayService = false;
			SearchDialog.frmSearchDlg.DisplaySite = false;
			SearchDialog.frmSearchDlg.DoSearch = false;
			MelveZo.WMessage.SendCommandMessage((int)this.Parent.Parent.Parent.Handle, MelveZo.WMessage.WIN_WPARAM_TYPE.OPEN_SEARCH_DIALOG);

			SearchDialog.SearchResult sr = SearchDialog.frmSearchDlg.SearchResult;
			if (sr != null) {
				//isolate the customer value
				this.txtSpecific.UnMaskedText = sr.CustomerID.ToString();
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Validates the entries.
		/// </summary>
		/// <returns>returns true if passed validation.</returns>
		public bool ValidateEntry(string strReportTitle) {
			//Depending on selection in radio buttons test the appropriate items that are filled.
			switch (this.Filter) {
				case TxReport.ReportBase.TxReport.FilterType.Specific:
					if (this.Specific.Length == 0) {
						if (ByCustomer)
							MelveZo.MessageDialogs.TxMessageDialog.Show("No Customer is specified", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						else
							MelveZo.MessageDialogs.TxMessageDialog.Show("No Material is specified", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return false;
					} else {
						if (ByCustomer) {
							//validate the custommer number
							TxObjects.TxCustomer oCustomer = new TxObjects.TxCustomer(int.Parse(this.Specific));
							if (oCustomer.Number == -1) {
								MelveZo.MessageDialogs.TxMessageDialog.Show("The customer number you entered does not exist.", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						} else {
							//validate the material code
							TxObjects.TxMaterial oMat = new TxObjects.TxMaterial(this.Specific);
							if (string.IsNullOrEmpty(oMat.Code)) {
								MelveZo.MessageDialogs.TxMessageDialog.Show("The material code you entered does not exist.", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						}
					}
					break;
				case TxReport.ReportBase.TxReport.FilterType.Range:
					if (this.ByCustomer) {
						if (string.IsNullOrEmpty(this.RangeTo) || string.IsNullOrEmpty(this.RangeFrom)) {
							MelveZo.MessageDialogs.TxMessageDialog.Show("A valid 'Range From' and 'Range To' must be entered.", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return false;
						} else if (Convert.ToInt32(this.RangeTo) < Convert.ToInt32(this.RangeFrom)) {
							MelveZo.MessageDialogs.TxMessageDialog.Show("The 'Range To' cannot precede the 'Range From'", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return false;
						}
					}
					break;
				case TxReport.ReportBase.TxReport.FilterType.Group:
					if (GroupsSelected.Length == 0) {
						MelveZo.MessageDialogs.TxMessageDialog.Show("At least one Group must be selected to run report", strReportTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return false;
					}
					break;
			}
			return true;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			this.gbFilter = new System.Windows.Forms.GroupBox();
			this.radAll = new System.Windows.Forms.RadioButton();
			this.radSpecific = new System.Windows.Forms.RadioButton();
			this.radRange = new System.Windows.Forms.RadioButton();
			this.radGroup = new System.Windows.Forms.RadioButton();
			this.txtSpecific = new TxInterface.TxMaskedTextBox();
			this.txtRangeTo = new TxInterface.TxMaskedTextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.txtRangeFrom = new TxInterface.TxMaskedTextBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dgTypeGroup = new TxInterface.TxDataGrid();
			this.tsGroups = new TxInterface.TableStylesCollection();
			this.colID = new TxInterface.MaskedTextBoxColumn();
			this.colInclude = new TxInterface.BoolColumn();
			this.colGroupName = new TxInterface.TextBoxColumn();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.radCustomer = new System.Windows.Forms.RadioButton();
			this.radMaterial = new System.Windows.Forms.RadioButton();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTypeGroup)).BeginInit();
			this.gReportType.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbFilter
			// 
			this.gbFilter.Controls.Add(this.radAll);
			this.gbFilter.Controls.Add(this.radSpecific);
			this.gbFilter.Controls.Add(this.radRange);
			this.gbFilter.Controls.Add(this.radGroup);
			this.gbFilter.Controls.Add(this.txtSpecific);
			this.gbFilter.Controls.Add(this.txtRangeTo);
			this.gbFilter.Controls.Add(this.lblTo);
			this.gbFilter.Controls.Add(this.txtRangeFrom);
			this.gbFilter.Controls.Add(this.lblFrom);
			this.gbFilter.Controls.Add(this.btnSearch);
			this.gbFilter.Controls.Add(this.dgTypeGroup);
			this.gbFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbFilter.Location = new System.Drawing.Point(138, 7);
			this.gbFilter.Name = "gbFilter";
			this.gbFilter.Size = new System.Drawing.Size(303, 281);
			this.gbFilter.TabIndex = 1;
			this.gbFilter.TabStop = false;
			this.gbFilter.Text = "Filter Type";
			// 
			// radAll
			// 
			this.radAll.Checked = true;
			this.radAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAll.Location = new System.Drawing.Point(20, 16);
			this.radAll.Name = "radAll";
			this.radAll.Size = new System.Drawing.Size(60, 24);
			this.radAll.TabIndex = 0;
			this.radAll.TabStop = true;
			this.radAll.Text = "All";
			this.radAll.CheckedChanged += new System.EventHandler(this.radAll_CheckedChanged);
			// 
			// radSpecific
			// 
			this.radSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSpecific.Location = new System.Drawing.Point(20, 48);
			this.radSpecific.Name = "radSpecific";
			this.radSpecific.Size = new System.Drawing.Size(60, 24);
			this.radSpecific.TabIndex = 1;
			this.radSpecific.Text = "Specific";
			this.radSpecific.CheckedChanged += new System.EventHandler(this.radSpecific_CheckedChanged);
			// 
			// radRange
			// 
			this.radRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radRange.Location = new System.Drawing.Point(20, 86);
			this.radRange.Name = "radRange";
			this.radRange.Size = new System.Drawing.Size(60, 24);
			this.radRange.TabIndex = 2;
			this.radRange.Text = "Range";
			this.radRange.CheckedChanged += new System.EventHandler(this.radRange_CheckedChanged);
			// 
			// radGroup
			// 
			this.radGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radGroup.Location = new System.Drawing.Point(20, 120);
			this.radGroup.Name = "radGroup";
			this.radGroup.Size = new System.Drawing.Size(60, 24);
			this.radGroup.TabIndex = 3;
			this.radGroup.Text = "Group";
			this.radGroup.CheckedChanged += new System.EventHandler(this.radGroup_CheckedChanged);
			// 
			// txtSpecific
			// 
			this.txtSpecific.AllowNegetives = false;
			this.txtSpecific.AllowNullValue = false;
			this.txtSpecific.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSpecific.DefaultMeridiem = "AM";
			this.txtSpecific.Enabled = false;
			this.txtSpecific.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSpecific.Location = new System.Drawing.Point(88, 48);
			this.txtSpecific.Masked = TxInterface.Mask.NoMask;
			this.txtSpecific.MaxDecimalPlaces = 0;
			this.txtSpecific.MaxIntegerPlaces = 6;
			this.txtSpecific.Name = "txtSpecific";
			this.txtSpecific.Size = new System.Drawing.Size(74, 21);
			this.txtSpecific.TabIndex = 4;
			this.txtSpecific.UnMaskedText = null;
			this.txtSpecific.UseErrorNotification = true;
			// 
			// txtRangeTo
			// 
			this.txtRangeTo.AllowNegetives = false;
			this.txtRangeTo.AllowNullValue = false;
			this.txtRangeTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRangeTo.DefaultMeridiem = "AM";
			this.txtRangeTo.Enabled = false;
			this.txtRangeTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRangeTo.Location = new System.Drawing.Point(224, 88);
			this.txtRangeTo.Masked = TxInterface.Mask.NumbersNoNegetivesNoSpaces;
			this.txtRangeTo.MaxDecimalPlaces = 0;
			this.txtRangeTo.MaxIntegerPlaces = 6;
			this.txtRangeTo.Name = "txtRangeTo";
			this.txtRangeTo.Size = new System.Drawing.Size(64, 21);
			this.txtRangeTo.TabIndex = 9;
			this.txtRangeTo.Text = "999999";
			this.txtRangeTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRangeTo.UnMaskedText = "999999";
			this.txtRangeTo.UseErrorNotification = true;
			this.txtRangeTo.Leave += new System.EventHandler(this.txtRangeTo_Leave);
			// 
			// lblTo
			// 
			this.lblTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.lblTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTo.Location = new System.Drawing.Point(200, 88);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(24, 20);
			this.lblTo.TabIndex = 8;
			this.lblTo.Text = "To:";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRangeFrom
			// 
			this.txtRangeFrom.AllowNegetives = false;
			this.txtRangeFrom.AllowNullValue = false;
			this.txtRangeFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRangeFrom.DefaultMeridiem = "AM";
			this.txtRangeFrom.Enabled = false;
			this.txtRangeFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRangeFrom.Location = new System.Drawing.Point(121, 88);
			this.txtRangeFrom.Masked = TxInterface.Mask.NumbersNoNegetivesNoSpaces;
			this.txtRangeFrom.MaxDecimalPlaces = 0;
			this.txtRangeFrom.MaxIntegerPlaces = 6;
			this.txtRangeFrom.Name = "txtRangeFrom";
			this.txtRangeFrom.Size = new System.Drawing.Size(64, 21);
			this.txtRangeFrom.TabIndex = 7;
			this.txtRangeFrom.Text = "0";
			this.txtRangeFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRangeFrom.UnMaskedText = "0";
			this.txtRangeFrom.UseErrorNotification = true;
			// 
			// lblFrom
			// 
			this.lblFrom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.lblFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFrom.Location = new System.Drawing.Point(88, 88);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(36, 20);
			this.lblFrom.TabIndex = 6;
			this.lblFrom.Text = "From:";
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.btnSearch.Enabled = false;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSearch.Location = new System.Drawing.Point(165, 49);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(20, 20);
			this.btnSearch.TabIndex = 5;
			this.btnSearch.Text = "?";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dgTypeGroup
			// 
			this.dgTypeGroup.AllowColumnMoving = false;
			this.dgTypeGroup.AllowColumnResizing = false;
			this.dgTypeGroup.AllowMouseWheelScroll = true;
			this.dgTypeGroup.AllowRowDelete = false;
			this.dgTypeGroup.AllowRowMoving = false;
			this.dgTypeGroup.AllowRowResizing = false;
			this.dgTypeGroup.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgTypeGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgTypeGroup.CannotMoveRowsBefore = -1;
			this.dgTypeGroup.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgTypeGroup.CaptionVisible = false;
			this.dgTypeGroup.CatchCmdKeys = false;
			this.dgTypeGroup.DataMember = "";
			this.dgTypeGroup.Enabled = false;
			this.dgTypeGroup.FlatMode = true;
			this.dgTypeGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgTypeGroup.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTypeGroup.HScrollPosition = 0;
			this.dgTypeGroup.IgnoreMiddleClick = false;
			this.dgTypeGroup.IntelligentContextMenu = null;
			this.dgTypeGroup.KeyboardComboBox = false;
			this.dgTypeGroup.Location = new System.Drawing.Point(88, 120);
			this.dgTypeGroup.Name = "dgTypeGroup";
			this.dgTypeGroup.OnlyDoubleClickOnCell = true;
			this.dgTypeGroup.OnlySelectEntireRow = false;
			this.dgTypeGroup.OnlySelectOneRow = false;
			this.dgTypeGroup.OnlySingleClickOnCell = false;
			this.dgTypeGroup.RequireMouseDownBeforeMouseUp = false;
			this.dgTypeGroup.RightMouseSelects = false;
			this.dgTypeGroup.SelectEntireRowOnCellClick = false;
			this.dgTypeGroup.Size = new System.Drawing.Size(200, 142);
			this.dgTypeGroup.TabIndex = 10;
			this.dgTypeGroup.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.tsGroups});
			this.dgTypeGroup.VScrollPosition = 0;
			// 
			// tsGroups
			// 
			this.tsGroups.DataGrid = this.dgTypeGroup;
			this.tsGroups.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.colID,
			this.colInclude,
			this.colGroupName});
			this.tsGroups.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tsGroups.HeaderForeColor = System.Drawing.Color.White;
			this.tsGroups.MappingName = "groups";
			this.tsGroups.RowHeadersVisible = false;
			this.tsGroups.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tsGroups.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colID
			// 
			this.colID.AllowNegetives = true;
			this.colID.CellFormatHandler = null;
			this.colID.ColumnNumber = 0;
			this.colID.Format = "";
			this.colID.FormatInfo = null;
			this.colID.IsPhoneNumber = false;
			this.colID.MakeCellsUnEditable = true;
			this.colID.MappingName = "id";
			this.colID.MaskType = TxInterface.ColumnMaskTypes.Numeric;
			this.colID.MaxDecimalNumbers = 2;
			this.colID.MaxLength = 32767;
			this.colID.MaxWholeNumbers = 3;
			this.colID.NullText = "";
			this.colID.ReadOnly = true;
			this.colID.Width = 0;
			// 
			// colInclude
			// 
			this.colInclude.CellFormatHandler = null;
			this.colInclude.ColumnNumber = 1;
			this.colInclude.PaintRed = false;
			this.colInclude.SingleClickCheckBoxChange = true;
			this.colInclude.Width = 50;
			// 
			// colGroupName
			// 
			this.colGroupName.CellFormatHandler = null;
			this.colGroupName.ColumnNumber = 2;
			this.colGroupName.Format = "";
			this.colGroupName.FormatInfo = null;
			this.colGroupName.HeaderText = "Group Name";
			this.colGroupName.IsPhoneNumber = false;
			this.colGroupName.MakeCellsUnEditable = true;
			this.colGroupName.MappingName = "groupname";
			this.colGroupName.MaxLength = 32767;
			this.colGroupName.NullText = "";
			this.colGroupName.ReadOnly = true;
			this.colGroupName.Width = 150;
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.radCustomer);
			this.gReportType.Controls.Add(this.radMaterial);
			this.gReportType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gReportType.Location = new System.Drawing.Point(3, 7);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(124, 76);
			this.gReportType.TabIndex = 0;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// radCustomer
			// 
			this.radCustomer.Checked = true;
			this.radCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustomer.Location = new System.Drawing.Point(12, 20);
			this.radCustomer.Name = "radCustomer";
			this.radCustomer.Size = new System.Drawing.Size(72, 16);
			this.radCustomer.TabIndex = 0;
			this.radCustomer.TabStop = true;
			this.radCustomer.Text = "Customer";
			this.radCustomer.CheckedChanged += new System.EventHandler(this.radCustomer_CheckedChanged);
			// 
			// radMaterial
			// 
			this.radMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radMaterial.Location = new System.Drawing.Point(12, 44);
			this.radMaterial.Name = "radMaterial";
			this.radMaterial.Size = new System.Drawing.Size(72, 16);
			this.radMaterial.TabIndex = 1;
			this.radMaterial.Text = "Material";
			this.radMaterial.CheckedChanged += new System.EventHandler(this.radMaterial_CheckedChanged);
			// 
			// ucCustomerMaterialSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.gbFilter);
			this.Controls.Add(this.gReportType);
			this.Name = "ucCustomerMaterialSelection";
			this.Size = new System.Drawing.Size(457, 299);
			this.Load += new System.EventHandler(this.ucCustomerMaterialSelection_Load);
			this.gbFilter.ResumeLayout(false);
			this.gbFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTypeGroup)).EndInit();
			this.gReportType.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion


	}
}
