/*
 * Report-criteria panel for asset master lists. On load it fills a vehicle-type and a
 * container-type drop-down and a grid of unusable-reason codes from company data. The asset radio
 * buttons switch between vehicle and container criteria, and read-only properties expose the
 * choices. The grid is bound to _dvUnusReas, whose INCLUDE tick column starts false on every
 * fetch. The all-reasons box writes that column, the cell formatter reads CD15_ACTIVE from the
 * same view, and GetUnusableSelections turns ticked rows into a quoted code list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using TxInterface;
using TxReport;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.VehicleMasterList
{
	public class ucVehicleMasterList : JalreRa.ReportCenter.Common.ucBase
	{
		private System.ComponentModel.IContainer components;

		#region UI Components

		private System.Windows.Forms.Label lblVehTypes;
		private TxInterface.ComboBox cmbVehicleType;
		private System.Windows.Forms.GroupBox gAssetType;
		public System.Windows.Forms.RadioButton rbVehicles;
		private System.Windows.Forms.RadioButton rbContainers;
		private System.Windows.Forms.CheckBox chkUnusable;
		private TxInterface.TxDataGrid dgUnusableReasons;
		private TxInterface.TableStylesCollection tscUnusableReasons;
		private TxInterface.BoolColumn col_Include;
		private TxInterface.TextBoxColumn col_Desc;
		private System.Windows.Forms.CheckBox chkAllReasons;
		private System.Windows.Forms.Label lblContTypes;
		private TxInterface.ComboBox cmbContainerType;
		public JalreRa.TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
        #endregion

        #region Variables
        private DataView _dvUnusReas = null;
		
		
		#endregion

		/// <summary>
		/// Sizes the control to fill the given panel from its top-left corner, using the panel's
		/// size at construction time.
		/// </summary>
		public ucVehicleMasterList(
			System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null;
			this.Parent = parent;
			this.SetBounds(0,0,parent.Size.Width,parent.Size.Height);
		}

		#region Events
		private void ucVehicleMasterList_Load(object sender, EventArgs e)
		{
			// A '- ALL -' row with an empty code and active flag 1 is added. Sorting by active
			// flag descending, then code, puts it ahead of every non-empty active code, so
			// SelectedIndex 0 selects it.
			string query = @"
                            SELECT '' as cd13_code, '- ALL -' as cd13_desc, 1 as cd13_active
                            UNION
                            select cd13_code, cd13_desc, cd13_active from cd13
                            ";

			DataView dv = _m_dbCompany.GetDataView(query, "cd13");
			dv.Sort = "cd13_active desc, cd13_code";	
			cmbVehicleType.DataSource = dv;
			// Names CD13_ACTIVE as the combo's inactive-item field, coloured red; the sort already
			// places inactive rows after active ones.
			cmbVehicleType.InactiveField = "CD13_ACTIVE";
			cmbVehicleType.InactiveItemColor = Brushes.Red;
			cmbVehicleType.DisplayMember = "cd13_desc";
			cmbVehicleType.ValueMember = "CD13_CODE";
			cmbVehicleType.SelectedIndex = 0;      // This has to be after the DataSource is set.
            
            query = @"
                            SELECT '' as cd16_code, '- ALL -' as cd16_desc, 1 as cd16_active
                            UNION
                            select cd16_code, cd16_desc, cd16_active from cd16
                            ";

            dv = _m_dbCompany.GetDataView(query, "cd16");
            dv.Sort = "cd16_active desc, cd16_code";
            cmbContainerType.DataSource = dv;
            cmbContainerType.InactiveField = "CD16_ACTIVE";
            cmbContainerType.InactiveItemColor = Brushes.Red;
            cmbContainerType.DisplayMember = "cd16_desc";
            cmbContainerType.ValueMember = "CD16_CODE";
            cmbContainerType.SelectedIndex = 0;

            // The first reason list matches the default Vehicles button (CD15_TUCK = 1).
            _dvUnusReas = _m_dbCompany.GetDataView("select cast(0 as bit) as INCLUDE, CD15_CODE, CD15_DESC, CD15_ACTIVE from CD15 where CD15_TUCK = 1", "CD15");
            _dvUnusReas.AllowDelete = false;    // Don't allow deletes 
            _dvUnusReas.AllowNew = false;       // Don't allow new rows

            tscUnusableReasons.MappingName = "CD15";
			col_Include.MappingName = "INCLUDE";
			col_Desc.MappingName = "CD15_DESC";
			dgUnusableReasons.DataSource = _dvUnusReas;

			// Code to Handle the Unusuable Color Coding
			col_Include.CellFormatHandler += new CellFormatEventHandler(ColourInactiveReasons);
			col_Desc.CellFormatHandler += new CellFormatEventHandler(ColourInactiveReasons);

            // Splits the grid width 25% for the tick column, 75% for the description.
            dgUnusableReasons.PercentageSizeColumns(new int[] { 25, 75 });
        }

		/// <summary>
		/// Runs per painted cell, and e.Row indexes _dvUnusReas directly, so the grid must stay
		/// bound to that view. The current row gets a pale-yellow background and the others white.
		/// Inactive codes get red text on any row.
		/// </summary>
		protected void ColourInactiveReasons(object sender,
			CellFormatEventArgs e)
		{
			if (e.Row == dgUnusableReasons.CurrentRowIndex)  // current row is yellow
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			}
			else // all other rows are white
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
			if ((bool)_dvUnusReas[e.Row]["CD15_ACTIVE"] == false)		// inactive code, show in red
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		/// <summary>
		/// Wired only to rbVehicles, but that button losing its check also raises CheckedChanged,
		/// so this runs on both switches.
		/// </summary>
		private void rbAsset_CheckedChanged(object sender, EventArgs e)
		{
			string whereClause = "";
			
			if (rbVehicles.Checked)
			{
				lblVehTypes.Visible = true;
				cmbVehicleType.Visible = true;

				lblContTypes.Visible = false;
				cmbContainerType.Visible = false;

				chkUnusable.Text = "Include Unusable Vehicles"; 

				whereClause = "where CD15_TUCK = 1";
			}
			else
			{
				lblVehTypes.Visible = false;
				cmbVehicleType.Visible = false;

				lblContTypes.Visible = true;
				cmbContainerType.Visible = true;

                chkUnusable.Text = "Include Unusable Containers";

                whereClause = "where CD15_CONT = 1";
			}

            // The refetched rows arrive unticked, and chkAllReasons is left as it was.
            _dvUnusReas = _m_dbCompany.GetDataView("select cast(0 as bit) as INCLUDE, CD15_CODE, CD15_DESC, CD15_ACTIVE from CD15 " + whereClause, "CD15");
            _dvUnusReas.AllowDelete = false;    // Don't allow deletes 
            _dvUnusReas.AllowNew = false;       // Don't allow new rows
            dgUnusableReasons.DataSource = _dvUnusReas;
        }

        private void chkIncludeUnusable_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUnusable.Checked)
            {
                // Clearing the all-reasons box raises its handler only if it was checked, which
                // unticks every row. If it was already clear, existing ticks stay.
                chkAllReasons.Checked = false;

                dgUnusableReasons.Visible = true;
                chkAllReasons.Visible = true;
            }
            else
            {
                dgUnusableReasons.Visible = false;
                chkAllReasons.Visible = false;
            }
        }

        private void chkAllReasons_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRowView row in _dvUnusReas)
            {
                row["INCLUDE"] = chkAllReasons.Checked;
            }
            dgUnusableReasons.Refresh();
        }
        #endregion

        #region Public Properties
        public bool VehicleReport
		{
			get {return rbVehicles.Checked;}
		}

		/// <summary>
		/// An empty string means the '- ALL -' entry.
		/// </summary>
		public string VehicleType 
		{
			get 
			{ 
				return cmbVehicleType.SelectedValue.ToString();
			}
		}

        public string ContainerType
        {
            get
            {
                return cmbContainerType.SelectedValue.ToString();
            }
        }

        public bool IncludeUnusable
		{
			get {return chkUnusable.Checked;}
		}

		/// <summary>
		/// Joins the ticked codes with commas, quoting each and doubling embedded quotes: ticked A
		/// and O'K give 'A', 'O''K'. allCodes stays true only when no row is unticked. An empty
		/// view therefore yields true, "" and a false return. When nothing is ticked a message is
		/// shown, false is returned, and both ref values are still overwritten.
		/// </summary>
		public bool GetUnusableSelections(
			ref string codes, 
			ref bool allCodes)
		{
			bool anySelected = false;
			allCodes = true;
			codes = "";

			foreach(DataRowView row in _dvUnusReas)
			{
				if ((bool)row["INCLUDE"])
				{
					anySelected = true;
					if (codes.Length != 0)
					{
						codes = codes + ", ";
					}
					codes = codes + "'" + row["CD15_CODE"].ToString().Replace("'", "''") + "'";
				}
				else
				{
					allCodes = false;
				}
			}

			if (!anySelected)
			{
				TxMessageDialog.Show("At least one Unusable Reason Code must be selected to run the report.",
					"Asset Master Lists");
			}
			return anySelected;
        }
        #endregion

        #region Auto Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// The constructor sets components to null, so only the base disposal runs.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblVehTypes = new System.Windows.Forms.Label();
			this.cmbVehicleType = new TxInterface.ComboBox();
			this.gAssetType = new System.Windows.Forms.GroupBox();
			this.rbVehicles = new System.Windows.Forms.RadioButton();
			this.rbContainers = new System.Windows.Forms.RadioButton();
			this.chkUnusable = new System.Windows.Forms.CheckBox();
			this.dgUnusableReasons = new TxInterface.TxDataGrid();
			this.tscUnusableReasons = new TxInterface.TableStylesCollection();
			this.col_Include = new TxInterface.BoolColumn();
			this.col_Desc = new TxInterface.TextBoxColumn();
			this.chkAllReasons = new System.Windows.Forms.CheckBox();
			this.lblContTypes = new System.Windows.Forms.Label();
			this.cmbContainerType = new TxInterface.ComboBox();
			this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
			this.gAssetType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUnusableReasons)).BeginInit();
			this.SuspendLayout();
			// 
			// lblVehTypes
			// 
			this.lblVehTypes.Location = new System.Drawing.Point(9, 72);
			this.lblVehTypes.Name = "lblVehTypes";
			this.lblVehTypes.Size = new System.Drawing.Size(73, 23);
			this.lblVehTypes.TabIndex = 341;
			this.lblVehTypes.Text = "Vehicle Type:";
			this.lblVehTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbVehicleType
			// 
			this.cmbVehicleType.AllowDropListBoundChange = false;
			this.cmbVehicleType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cmbVehicleType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbVehicleType.AutoDropDownWidthSizing = true;
			this.cmbVehicleType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVehicleType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbVehicleType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVehicleType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVehicleType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbVehicleType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbVehicleType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbVehicleType.ComboItemFormatHandler = null;
			this.cmbVehicleType.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVehicleType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbVehicleType.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbVehicleType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbVehicleType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbVehicleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVehicleType.DropDownWithSpace = true;
			this.cmbVehicleType.EmptyDisplayMember = null;
			this.cmbVehicleType.EmptyValue = false;
			this.cmbVehicleType.EmptyValueMember = null;
			this.cmbVehicleType.FormattingEnabled = true;
			this.cmbVehicleType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbVehicleType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbVehicleType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbVehicleType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbVehicleType.InactiveField = null;
			this.cmbVehicleType.Location = new System.Drawing.Point(102, 72);
			this.cmbVehicleType.Name = "cmbVehicleType";
			this.cmbVehicleType.Size = new System.Drawing.Size(198, 22);
			this.cmbVehicleType.TabIndex = 338;
			// 
			// gAssetType
			// 
			this.gAssetType.Controls.Add(this.rbVehicles);
			this.gAssetType.Controls.Add(this.rbContainers);
			this.gAssetType.Location = new System.Drawing.Point(18, 13);
			this.gAssetType.Name = "gAssetType";
			this.gAssetType.Size = new System.Drawing.Size(282, 53);
			this.gAssetType.TabIndex = 343;
			this.gAssetType.TabStop = false;
			this.gAssetType.Text = "Asset Type";
			// 
			// rbVehicles
			// 
			this.rbVehicles.AutoSize = true;
			this.rbVehicles.Checked = true;
			this.rbVehicles.Location = new System.Drawing.Point(37, 26);
			this.rbVehicles.Name = "rbVehicles";
			this.rbVehicles.Size = new System.Drawing.Size(63, 17);
			this.rbVehicles.TabIndex = 11;
			this.rbVehicles.TabStop = true;
			this.rbVehicles.Text = "Vehicles";
			this.rbVehicles.UseVisualStyleBackColor = true;
			this.rbVehicles.CheckedChanged += new System.EventHandler(this.rbAsset_CheckedChanged);
			// 
			// rbContainers
			// 
			this.rbContainers.AutoSize = true;
			this.rbContainers.Location = new System.Drawing.Point(155, 26);
			this.rbContainers.Name = "rbContainers";
			this.rbContainers.Size = new System.Drawing.Size(77, 17);
			this.rbContainers.TabIndex = 10;
			this.rbContainers.Text = "Containers";
			this.rbContainers.UseVisualStyleBackColor = true;
			// 
			// chkUnusable
			// 
			this.chkUnusable.AutoSize = true;
			this.chkUnusable.Location = new System.Drawing.Point(102, 103);
			this.chkUnusable.Name = "chkUnusable";
			this.chkUnusable.Size = new System.Drawing.Size(149, 17);
			this.chkUnusable.TabIndex = 344;
			this.chkUnusable.Text = "Include Unusable Vehicles";
			this.chkUnusable.UseVisualStyleBackColor = true;
			this.chkUnusable.CheckedChanged += new System.EventHandler(this.chkIncludeUnusable_CheckedChanged);
			// 
			// dgUnusableReasons
			// 
			this.dgUnusableReasons.AllowColumnMoving = false;
			this.dgUnusableReasons.AllowColumnResizing = false;
			this.dgUnusableReasons.AllowMouseWheelScroll = true;
			this.dgUnusableReasons.AllowRowDelete = false;
			this.dgUnusableReasons.AllowRowMoving = false;
			this.dgUnusableReasons.AllowRowResizing = false;
			this.dgUnusableReasons.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgUnusableReasons.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgUnusableReasons.CannotMoveRowsBefore = -1;
			this.dgUnusableReasons.CaptionVisible = false;
			this.dgUnusableReasons.CatchCmdKeys = false;
			this.dgUnusableReasons.DataMember = "";
			this.dgUnusableReasons.FlatMode = true;
			this.dgUnusableReasons.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgUnusableReasons.HScrollPosition = 0;
			this.dgUnusableReasons.IgnoreMiddleClick = false;
			this.dgUnusableReasons.IntelligentContextMenu = null;
			this.dgUnusableReasons.KeyboardComboBox = false;
			this.dgUnusableReasons.Location = new System.Drawing.Point(23, 126);
			this.dgUnusableReasons.Name = "dgUnusableReasons";
			this.dgUnusableReasons.OnlyDoubleClickOnCell = true;
			this.dgUnusableReasons.OnlySelectEntireRow = false;
			this.dgUnusableReasons.OnlySelectOneRow = false;
			this.dgUnusableReasons.OnlySingleClickOnCell = false;
			this.dgUnusableReasons.RequireMouseDownBeforeMouseUp = false;
			this.dgUnusableReasons.RightMouseSelects = false;
			this.dgUnusableReasons.SelectEntireRowOnCellClick = false;
			this.dgUnusableReasons.Size = new System.Drawing.Size(277, 180);
			this.dgUnusableReasons.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscUnusableReasons});
			this.dgUnusableReasons.TabIndex = 345;
			this.dgUnusableReasons.Visible = false;
			this.dgUnusableReasons.VScrollPosition = 0;
			// 
			// tscUnusableReasons
			// 
			this.tscUnusableReasons.DataGrid = this.dgUnusableReasons;
			this.tscUnusableReasons.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Include,
            this.col_Desc});
			this.tscUnusableReasons.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscUnusableReasons.HeaderForeColor = System.Drawing.Color.White;
			this.tscUnusableReasons.RowHeadersVisible = false;
			this.tscUnusableReasons.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscUnusableReasons.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_Include
			// 
			this.col_Include.CellFormatHandler = null;
			this.col_Include.ColumnNumber = 0;
			this.col_Include.PaintRed = false;
			this.col_Include.SingleClickCheckBoxChange = true;
			this.col_Include.Width = 75;
			// 
			// col_Desc
			// 
			this.col_Desc.CellFormatHandler = null;
			this.col_Desc.ColumnNumber = 0;
			this.col_Desc.Format = "";
			this.col_Desc.FormatInfo = null;
			this.col_Desc.HeaderText = "Unusable Reason";
			this.col_Desc.IsPhoneNumber = false;
			this.col_Desc.MakeCellsUnEditable = true;
			this.col_Desc.MaxLength = 32767;
			this.col_Desc.NullText = "";
			this.col_Desc.ReadOnly = true;
			this.col_Desc.Width = 75;
			// 
			// chkAllReasons
			// 
			this.chkAllReasons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkAllReasons.Location = new System.Drawing.Point(47, 129);
			this.chkAllReasons.Name = "chkAllReasons";
			this.chkAllReasons.Size = new System.Drawing.Size(13, 13);
			this.chkAllReasons.TabIndex = 346;
			this.chkAllReasons.UseVisualStyleBackColor = false;
			this.chkAllReasons.Visible = false;
			this.chkAllReasons.CheckedChanged += new System.EventHandler(this.chkAllReasons_CheckedChanged);
			// 
			// lblContTypes
			// 
			this.lblContTypes.Location = new System.Drawing.Point(9, 72);
			this.lblContTypes.Name = "lblContTypes";
			this.lblContTypes.Size = new System.Drawing.Size(91, 23);
			this.lblContTypes.TabIndex = 348;
			this.lblContTypes.Text = "Container Type:";
			this.lblContTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblContTypes.Visible = false;
			// 
			// cmbContainerType
			// 
			this.cmbContainerType.AllowDropListBoundChange = false;
			this.cmbContainerType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.cmbContainerType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbContainerType.AutoDropDownWidthSizing = true;
			this.cmbContainerType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbContainerType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbContainerType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbContainerType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbContainerType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbContainerType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.cmbContainerType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbContainerType.ComboItemFormatHandler = null;
			this.cmbContainerType.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbContainerType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbContainerType.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbContainerType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbContainerType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbContainerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbContainerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbContainerType.DropDownWithSpace = true;
			this.cmbContainerType.EmptyDisplayMember = null;
			this.cmbContainerType.EmptyValue = false;
			this.cmbContainerType.EmptyValueMember = null;
			this.cmbContainerType.FormattingEnabled = true;
			this.cmbContainerType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbContainerType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbContainerType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.cmbContainerType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
			this.cmbContainerType.InactiveField = null;
			this.cmbContainerType.Location = new System.Drawing.Point(102, 72);
			this.cmbContainerType.Name = "cmbContainerType";
			this.cmbContainerType.Size = new System.Drawing.Size(198, 22);
			this.cmbContainerType.TabIndex = 345;
			this.cmbContainerType.Visible = false;
			// 
			// ucTransferableCompany1
			// 
			this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTransferableCompany1.Location = new System.Drawing.Point(23, 312);
			this.ucTransferableCompany1.Name = "ucTransferableCompany1";
			this.ucTransferableCompany1.Size = new System.Drawing.Size(277, 217);
			this.ucTransferableCompany1.TabIndex = 349;
			// 
			// ucVehicleMasterList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucTransferableCompany1);
			this.Controls.Add(this.lblVehTypes);
			this.Controls.Add(this.lblContTypes);
			this.Controls.Add(this.cmbVehicleType);
			this.Controls.Add(this.cmbContainerType);
			this.Controls.Add(this.chkUnusable);
			this.Controls.Add(this.chkAllReasons);
			this.Controls.Add(this.gAssetType);
			this.Controls.Add(this.dgUnusableReasons);
			this.Name = "ucVehicleMasterList";
			this.Load += new System.EventHandler(this.ucVehicleMasterList_Load);
			this.gAssetType.ResumeLayout(false);
			this.gAssetType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUnusableReasons)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion

	}
}
