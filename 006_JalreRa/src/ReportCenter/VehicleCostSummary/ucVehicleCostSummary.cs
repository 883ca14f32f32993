/*
 * Collects the settings for a vehicle cost summary report: a date range, summary or detail, asset
 * type, which cost categories get their own column, which vehicle types to include, and which
 * companies. On load, both grids are filled from the company database, each with an extra bit
 * column the user ticks. Changing the company selection re-queries both lists across the chosen
 * company databases, and switching asset type reloads the vehicle types. The public views
 * _dvCostCtgs and _dvVehicleTypes are replaced on each reload and are what the validation methods
 * and colour handlers read. ValidateCost and ValidateVehicleTypes show a message and return false
 * when the selection cannot be used.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ArrayList = System.Collections.ArrayList;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using System.Windows.Forms.VisualStyles;
using JalreRa.ReportCenter.Common;
using MelveZo.MessageDialogs;
using MessageDialogs = MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.VehicleCostSummary
{
	public class ucVehicleCostSummary : ucBase
	{
		public DataView _dvCostCtgs;
		public DataView _dvVehicleTypes;
		private System.ComponentModel.IContainer components = null;
		private Label label6;
		public DateTimePicker dtEndDate;
		public DateTimePicker dtStartDate;
		private Label label1;
		TxInterface.TxDataGrid dgCostCategories;
		public RadioButton radDetail;
		public RadioButton radSummary;
		TxInterface.TableStylesCollection tscCostCategories;
		TxInterface.TextBoxColumn colCost;
		TxInterface.BoolColumn colInclude;
		private GroupBox groupBox1;
		private GroupBox gReportType;
		public RadioButton rdoTrucks;
		public RadioButton rdoContainers;
		private CheckBox chkAllCostCtgs;
		TxInterface.TxDataGrid dgVehicleTypes;
		TxInterface.TableStylesCollection tscVehicleTypes;
		TxInterface.TextBoxColumn colVehicleType;
		TxInterface.BoolColumn colVTInclude;
		private CheckBox chkAllVehicleTypes;
		public TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;

		/// <summary>
		/// Sizes the control to fill the given panel. Nulling components after InitializeComponent
		/// makes Dispose skip disposing it.
		/// </summary>
		public ucVehicleCostSummary(Panel parent) : base()
		{
			InitializeComponent();

			components = null;
			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		/* DATA */     
		private void ucVehicleCostSummary_Load(object sender, System.EventArgs e)
		{
			dtStartDate.Value = DateTime.Today;
			dtEndDate.Value = DateTime.Today;

			// REP is not a table column: the query adds it as an editable bit that starts false,
			// and SetDefaultReportingCost then sets it.
			_dvCostCtgs = _m_dbCompany.GetDataView("SELECT CD51_CODE, CD51_DESC, CD51_ACTIVE, CAST(0 AS bit) AS REP FROM CD51", "CD51");
			_dvCostCtgs.AllowDelete = false;
			_dvCostCtgs.AllowNew = false;
            
			SetDefaultReportingCost();

			dgCostCategories.DataSource = _dvCostCtgs;
			dgCostCategories.PercentageSizeColumns(new int[]{80, 20});
			colCost.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCostCtg);
			colInclude.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCostCtg);

            _dvVehicleTypes = _m_dbCompany.GetDataView("SELECT CD13_CODE, CD13_DESC, CD13_ACTIVE, CAST(1 AS bit) AS CD13_INCLUDE FROM CD13 ORDER BY CD13_ACTIVE DESC, CD13_DESC", "CD13");
			_dvVehicleTypes.AllowDelete = false;
			_dvVehicleTypes.AllowNew = false;
			dgVehicleTypes.DataSource = _dvVehicleTypes;
			dgVehicleTypes.PercentageSizeColumns(new int[]{80, 20});
			colVehicleType.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourVehicleType);
			colVTInclude.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourVehicleType);
		}

		/// <summary>
		/// Ticks REP on the first eight rows in view order and clears the rest. For example, with
		/// 10 categories, rows 0–7 become true and rows 8–9 false. Which categories these are
		/// depends on the row order the query returns, since neither cost query has an ORDER BY.
		/// </summary>
		private void SetDefaultReportingCost()
		{
			int i = 0;
			foreach(DataRowView drv in _dvCostCtgs)
			{
				if( i < 8) // Showing only 8 cost categories for reporting
					drv["REP"] = 1;
				else
					drv["REP"] = 0;
				i++;
			}			
		}

		/// <summary>
		/// Counts the ticked REP rows and fails only above eight; ticking none passes. The (bool)
		/// cast needs non-null values, which both queries supply through CAST.
		/// </summary>
		public bool ValidateCost()
		{
			int cnt = 0;
			foreach(DataRowView drv in _dvCostCtgs)
			{
				if( (bool) drv["REP"])
				{
					cnt++;
				}	
			}	

			if( cnt > 8 )
			{
				MessageDialogs.TxMessageDialog.Show("Maximum 8 cost categories can be selected to be explicitly shown in the report.\n The unselected ones will be summarized together under 'Other costs' column.", "Cost Summary Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}	
			return true;
		}

		/// <summary>
		/// Only when Vehicle is chosen does this build a comma-separated list of quoted codes,
		/// doubling any embedded quote. For example, codes A and O'B give 'A','O''B'. When every
		/// row is ticked, the list is reset to empty, so all types are covered with no list. When
		/// nothing is ticked, it warns and returns false. For Container, it returns true with an
		/// empty list.
		/// </summary>
		public bool ValidateVehicleTypes(ref String strCodesList)
		{
			bool isValid = false;
			int cnt = 0;
			strCodesList = "";

			if(rdoTrucks.Checked)
			{
				foreach(DataRowView drv in _dvVehicleTypes)
				{
					if( (bool) drv["CD13_INCLUDE"])
					{
						cnt++;
						strCodesList = strCodesList + "'"+drv["CD13_CODE"].ToString().Replace("'", "''") + "'" + ",";
					}	
				}

				if( cnt > 0 )
				{
					isValid = true;

					// Compares against the view's Count, so "all ticked" means all rows currently
					// in the bound view.
					if(_dvVehicleTypes.Count == cnt)
						strCodesList = "";
					else
						strCodesList = strCodesList.TrimEnd(new char[] {','});
				}
			}
			else
			{
				isValid = true;
			}

			if( !isValid )
			{
				MessageDialogs.TxMessageDialog.Show("No Vehicle Type is selected", "Cost Summary Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			return isValid; 
		}

		///Identifies the current row and colours it yellow

		protected void ColourCostCtg (object sender, TxInterface.CellFormatEventArgs e)
		{
			// The current row gets the same yellow as the table style's SelectionBackColor; all
			// other rows are white.
			if (e.Row == dgCostCategories.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			} 
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}


			// e.Row is used as an index into _dvCostCtgs, so this relies on the grid being bound
			// to that same view. Inactive categories are painted red.
			if(!(bool) _dvCostCtgs[e.Row]["CD51_ACTIVE"])
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		protected void ColourVehicleType (object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row == dgVehicleTypes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			} 
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}


			// Same indexing assumption as ColourCostCtg, against _dvVehicleTypes.
			if(!(bool) _dvVehicleTypes[e.Row]["CD13_ACTIVE"])
			{
				e.ForeBrush = Brushes.Red;
			}
		}

		/// <summary>
		/// Sets REP on every row of the grid's current source. Ticking all can exceed eight, which
		/// ValidateCost then rejects.
		/// </summary>
		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			dgCostCategories.Focus();
			foreach(DataRowView drv in (DataView) dgCostCategories.DataSource)
				drv["REP"] =  chkAllCostCtgs.Checked;
		}

		private void chkAllVehicleTypes_CheckedChanged(object sender, EventArgs e)
		{
			foreach(DataRowView drv in (DataView) dgVehicleTypes.DataSource)
				drv["CD13_INCLUDE"] =  chkAllVehicleTypes.Checked;
			// Refresh repaints the grid so the changed tick boxes show at once.
			dgVehicleTypes.Refresh();
		}

		/// <summary>
		/// Both radio buttons share this handler, and both raise CheckedChanged on a switch, so the
		/// vehicle list is queried twice per switch. For Container, the grid and its tick-all box
		/// are hidden.
		/// </summary>
		private void rdoAsset_CheckedChanged(object sender, EventArgs e)
		{
            dgVehicleTypes.DataSource = GetEnterpriseVehicleTypes(ucTransferableCompany1.SelectedCompanies());
           
            dgVehicleTypes.Visible = rdoTrucks.Checked;
            chkAllVehicleTypes.Visible = rdoTrucks.Checked;
        }

        private void ucTransferableCompany_SelectedCompaniesChanged(object sender, EventArgs e)
        {
            // With no company selected, both grids are bound to empty views and both tick-all
            // boxes are hidden. The public view fields keep their previous contents.
            if (ucTransferableCompany1.SelectedCompanies().Length < 1)
            {
                chkAllVehicleTypes.Visible = false;
                chkAllCostCtgs.Visible = false;
                dgVehicleTypes.DataSource = new DataView();
                dgCostCategories.DataSource = new DataView();
            }
            else
            {
                dgCostCategories.DataSource = GetCostCategories(ucTransferableCompany1.SelectedCompanies());
                dgVehicleTypes.DataSource = GetEnterpriseVehicleTypes(ucTransferableCompany1.SelectedCompanies());
            }
        }

        private DataView GetEnterpriseVehicleTypes(string[] selectedCompanies)
        {
            string strFirstSelect = "";
            string strSubSetSelect = "";
            string strLastSelect = "";

            if (rdoTrucks.Checked)
            {
                strFirstSelect = "SELECT \r\n\t                    CD13_CODE, \r\n\t                    MAX(CD13_DESC) as CD13_DESC, \r\n\t                    CAST(MAX(CASE WHEN CD13_ACTIVE = 1 THEN 1 ELSE 0 END) as BIT) as CD13_ACTIVE, \r\n\t                    CAST(1 AS bit) AS CD13_INCLUDE \r\n                    FROM\r\n                    ( ";
                strSubSetSelect = " SELECT \r\n\t\t                CD13_CODE, \r\n\t\t                CD13_DESC, \r\n\t\t                CD13_ACTIVE\r\n\t                FROM \r\n\t\t                @TRUXDB.dbo.CD13 ";
                strLastSelect = " )a\r\n                    GROUP BY\r\n\t                    CD13_CODE\r\n                    ORDER BY \r\n\t                    CD13_ACTIVE DESC, \r\n\t                    CD13_DESC";


                _dvVehicleTypes = _m_dbCompany.GetDataView(CommonUtility.UnionQuery(strFirstSelect, strSubSetSelect, strLastSelect, selectedCompanies, true), "cd13");
                _dvVehicleTypes.AllowNew = false;
                _dvVehicleTypes.AllowDelete = false;
                
                // if there are no C13 codes return an empty DataView
                if (_dvVehicleTypes.Table.Rows.Count > 0)
                {
                    chkAllVehicleTypes.Visible = true;
                    return _dvVehicleTypes;
                }
                else //we have no data
                {
                    chkAllVehicleTypes.Visible = false;
                    _dvVehicleTypes = new DataView();
                    _dvVehicleTypes.AllowNew = false;
                    _dvVehicleTypes.AllowDelete = false;
                    return _dvVehicleTypes;
                }
            }
            else
            {
                chkAllVehicleTypes.Visible = false;
                _dvVehicleTypes = new DataView();
                _dvVehicleTypes.AllowNew = false;
                _dvVehicleTypes.AllowDelete = false;
                return _dvVehicleTypes;
            }

        }

        /// <summary>
        /// Builds cost categories across the selected companies, grouping by CD51_CODE in the same
        /// way as the vehicle types. SetDefaultReportingCost runs on every reload, so any earlier
        /// REP choices are replaced by the first-eight default.
        /// </summary>
        private DataView GetCostCategories(string[] selectedCompanies)
        {

            string strFirstSelect = "SELECT\r\n\t                CD51_CODE, \r\n\t                MAX(CD51_DESC) as CD51_DESC, \r\n\t                CAST(MAX(CASE WHEN CD51_ACTIVE = 1 THEN 1 ELSE 0 END) AS BIT) as CD51_ACTIVE,\r\n\t                CAST(0 AS bit) AS REP \r\n                FROM\r\n                ( ";
            string strSubSetSelect = " SELECT \r\n\t\t            CD51_CODE, \r\n\t\t            CD51_DESC, \r\n\t\t            CD51_ACTIVE, \r\n\t\t            CAST(0 AS bit) AS REP \r\n\t            FROM \r\n\t\t            @TRUXDB.dbo.CD51 ";
            string strLastSelect = " )a\r\n                    group by CD51_CODE";

            _dvCostCtgs = _m_dbCompany.GetDataView(CommonUtility.UnionQuery(strFirstSelect, strSubSetSelect, strLastSelect, selectedCompanies, true), "CD51");
           
            SetDefaultReportingCost();
            _dvCostCtgs.AllowDelete = false;
            _dvCostCtgs.AllowNew = false;

            
            // When no rows come back, a fresh empty view is returned and the tick-all box is
            // hidden.
            if (_dvCostCtgs.Table.Rows.Count > 0)
            {
                chkAllCostCtgs.Visible = true;
                return _dvCostCtgs;
            }
            else
            {
                chkAllCostCtgs.Visible = false;
                _dvCostCtgs = new DataView();
                _dvCostCtgs.AllowNew = false;
                _dvCostCtgs.AllowDelete = false;
                return _dvCostCtgs;
            }
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes components only when disposing is true and it is non-null; the constructor
			// sets it to null, so normally only the base cleanup runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label6 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dgCostCategories = new TxInterface.TxDataGrid();
			this.tscCostCategories = new TxInterface.TableStylesCollection();
			this.colCost = new TxInterface.TextBoxColumn();
			this.colInclude = new TxInterface.BoolColumn();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.rdoTrucks = new System.Windows.Forms.RadioButton();
			this.rdoContainers = new System.Windows.Forms.RadioButton();
			this.chkAllCostCtgs = new System.Windows.Forms.CheckBox();
			this.dgVehicleTypes = new TxInterface.TxDataGrid();
			this.tscVehicleTypes = new TxInterface.TableStylesCollection();
			this.colVehicleType = new TxInterface.TextBoxColumn();
			this.colVTInclude = new TxInterface.BoolColumn();
			this.chkAllVehicleTypes = new System.Windows.Forms.CheckBox();
			this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
			((System.ComponentModel.ISupportInitialize)(this.dgCostCategories)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.gReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgVehicleTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(132, 46);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Report End Date:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(232, 47);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(200, 21);
			this.dtEndDate.TabIndex = 3;
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(232, 18);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(200, 21);
			this.dtStartDate.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(132, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Report Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dgCostCategories
			// 
			this.dgCostCategories.AllowColumnMoving = false;
			this.dgCostCategories.AllowColumnResizing = false;
			this.dgCostCategories.AllowMouseWheelScroll = true;
			this.dgCostCategories.AllowRowDelete = false;
			this.dgCostCategories.AllowRowMoving = false;
			this.dgCostCategories.AllowRowResizing = false;
			this.dgCostCategories.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgCostCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgCostCategories.CannotMoveRowsBefore = -1;
			this.dgCostCategories.CaptionVisible = false;
			this.dgCostCategories.CatchCmdKeys = false;
			this.dgCostCategories.DataMember = "";
			this.dgCostCategories.FlatMode = true;
			this.dgCostCategories.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCostCategories.HScrollPosition = 0;
			this.dgCostCategories.IgnoreMiddleClick = false;
			this.dgCostCategories.IntelligentContextMenu = null;
			this.dgCostCategories.KeyboardComboBox = false;
			this.dgCostCategories.Location = new System.Drawing.Point(24, 83);
			this.dgCostCategories.Name = "dgCostCategories";
			this.dgCostCategories.OnlyDoubleClickOnCell = true;
			this.dgCostCategories.OnlySelectEntireRow = false;
			this.dgCostCategories.OnlySelectOneRow = false;
			this.dgCostCategories.OnlySingleClickOnCell = false;
			this.dgCostCategories.RequireMouseDownBeforeMouseUp = false;
			this.dgCostCategories.RightMouseSelects = false;
			this.dgCostCategories.RowHeadersVisible = false;
			this.dgCostCategories.SelectEntireRowOnCellClick = false;
			this.dgCostCategories.Size = new System.Drawing.Size(391, 138);
			this.dgCostCategories.TabIndex = 6;
			this.dgCostCategories.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCostCategories});
			this.dgCostCategories.VScrollPosition = 0;
			// 
			// tscCostCategories
			// 
			this.tscCostCategories.DataGrid = this.dgCostCategories;
			this.tscCostCategories.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colCost,
            this.colInclude});
			this.tscCostCategories.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscCostCategories.HeaderForeColor = System.Drawing.Color.White;
			this.tscCostCategories.MappingName = "CD51";
			this.tscCostCategories.RowHeadersVisible = false;
			this.tscCostCategories.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscCostCategories.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colCost
			// 
			this.colCost.CellFormatHandler = null;
			this.colCost.ColumnNumber = 0;
			this.colCost.Format = "";
			this.colCost.FormatInfo = null;
			this.colCost.HeaderText = "Cost Category";
			this.colCost.IsPhoneNumber = false;
			this.colCost.MakeCellsUnEditable = true;
			this.colCost.MappingName = "CD51_DESC";
			this.colCost.MaxLength = 32767;
			this.colCost.NullText = "";
			this.colCost.ReadOnly = true;
			this.colCost.Width = 75;
			// 
			// colInclude
			// 
			this.colInclude.CellFormatHandler = null;
			this.colInclude.ColumnNumber = 0;
			this.colInclude.MappingName = "REP";
			this.colInclude.NullValue = "False";
			this.colInclude.PaintRed = false;
			this.colInclude.SingleClickCheckBoxChange = true;
			this.colInclude.Width = 75;
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(6, 36);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(100, 20);
			this.radDetail.TabIndex = 5;
			this.radDetail.Text = "Detail";
			// 
			// radSummary
			// 
			this.radSummary.Checked = true;
			this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSummary.Location = new System.Drawing.Point(6, 11);
			this.radSummary.Name = "radSummary";
			this.radSummary.Size = new System.Drawing.Size(100, 24);
			this.radSummary.TabIndex = 4;
			this.radSummary.TabStop = true;
			this.radSummary.Text = "Summary";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radSummary);
			this.groupBox1.Controls.Add(this.radDetail);
			this.groupBox1.Location = new System.Drawing.Point(462, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(113, 58);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report Type";
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.rdoTrucks);
			this.gReportType.Controls.Add(this.rdoContainers);
			this.gReportType.Location = new System.Drawing.Point(24, 11);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(102, 57);
			this.gReportType.TabIndex = 0;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Asset Type";
			// 
			// rdoTrucks
			// 
			this.rdoTrucks.AutoSize = true;
			this.rdoTrucks.Checked = true;
			this.rdoTrucks.Location = new System.Drawing.Point(6, 36);
			this.rdoTrucks.Name = "rdoTrucks";
			this.rdoTrucks.Size = new System.Drawing.Size(58, 17);
			this.rdoTrucks.TabIndex = 1;
			this.rdoTrucks.TabStop = true;
			this.rdoTrucks.Text = "Vehicle";
			this.rdoTrucks.UseVisualStyleBackColor = true;
			this.rdoTrucks.CheckedChanged += new System.EventHandler(this.rdoAsset_CheckedChanged);
			// 
			// rdoContainers
			// 
			this.rdoContainers.AutoSize = true;
			this.rdoContainers.Location = new System.Drawing.Point(6, 17);
			this.rdoContainers.Name = "rdoContainers";
			this.rdoContainers.Size = new System.Drawing.Size(72, 17);
			this.rdoContainers.TabIndex = 0;
			this.rdoContainers.Text = "Container";
			this.rdoContainers.UseVisualStyleBackColor = true;
			this.rdoContainers.CheckedChanged += new System.EventHandler(this.rdoAsset_CheckedChanged);
			// 
			// chkAllCostCtgs
			// 
			this.chkAllCostCtgs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkAllCostCtgs.Location = new System.Drawing.Point(352, 86);
			this.chkAllCostCtgs.Name = "chkAllCostCtgs";
			this.chkAllCostCtgs.Size = new System.Drawing.Size(13, 13);
			this.chkAllCostCtgs.TabIndex = 20;
			this.chkAllCostCtgs.UseVisualStyleBackColor = false;
			this.chkAllCostCtgs.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// dgVehicleTypes
			// 
			this.dgVehicleTypes.AllowColumnMoving = false;
			this.dgVehicleTypes.AllowColumnResizing = false;
			this.dgVehicleTypes.AllowMouseWheelScroll = true;
			this.dgVehicleTypes.AllowRowDelete = false;
			this.dgVehicleTypes.AllowRowMoving = false;
			this.dgVehicleTypes.AllowRowResizing = false;
			this.dgVehicleTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgVehicleTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgVehicleTypes.CannotMoveRowsBefore = -1;
			this.dgVehicleTypes.CaptionVisible = false;
			this.dgVehicleTypes.CatchCmdKeys = false;
			this.dgVehicleTypes.DataMember = "";
			this.dgVehicleTypes.FlatMode = true;
			this.dgVehicleTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgVehicleTypes.HScrollPosition = 0;
			this.dgVehicleTypes.IgnoreMiddleClick = false;
			this.dgVehicleTypes.IntelligentContextMenu = null;
			this.dgVehicleTypes.KeyboardComboBox = false;
			this.dgVehicleTypes.Location = new System.Drawing.Point(24, 227);
			this.dgVehicleTypes.Name = "dgVehicleTypes";
			this.dgVehicleTypes.OnlyDoubleClickOnCell = true;
			this.dgVehicleTypes.OnlySelectEntireRow = false;
			this.dgVehicleTypes.OnlySelectOneRow = false;
			this.dgVehicleTypes.OnlySingleClickOnCell = false;
			this.dgVehicleTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgVehicleTypes.RightMouseSelects = false;
			this.dgVehicleTypes.RowHeadersVisible = false;
			this.dgVehicleTypes.SelectEntireRowOnCellClick = false;
			this.dgVehicleTypes.Size = new System.Drawing.Size(391, 138);
			this.dgVehicleTypes.TabIndex = 21;
			this.dgVehicleTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscVehicleTypes});
			this.dgVehicleTypes.VScrollPosition = 0;
			// 
			// tscVehicleTypes
			// 
			this.tscVehicleTypes.DataGrid = this.dgVehicleTypes;
			this.tscVehicleTypes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colVehicleType,
            this.colVTInclude});
			this.tscVehicleTypes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscVehicleTypes.HeaderForeColor = System.Drawing.Color.White;
			this.tscVehicleTypes.MappingName = "CD13";
			this.tscVehicleTypes.RowHeadersVisible = false;
			this.tscVehicleTypes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscVehicleTypes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colVehicleType
			// 
			this.colVehicleType.CellFormatHandler = null;
			this.colVehicleType.ColumnNumber = 0;
			this.colVehicleType.Format = "";
			this.colVehicleType.FormatInfo = null;
			this.colVehicleType.HeaderText = "Vehicle Type";
			this.colVehicleType.IsPhoneNumber = false;
			this.colVehicleType.MakeCellsUnEditable = true;
			this.colVehicleType.MappingName = "CD13_DESC";
			this.colVehicleType.MaxLength = 32767;
			this.colVehicleType.NullText = "";
			this.colVehicleType.ReadOnly = true;
			this.colVehicleType.Width = 75;
			// 
			// colVTInclude
			// 
			this.colVTInclude.CellFormatHandler = null;
			this.colVTInclude.ColumnNumber = 0;
			this.colVTInclude.MappingName = "CD13_INCLUDE";
			this.colVTInclude.PaintRed = false;
			this.colVTInclude.SingleClickCheckBoxChange = true;
			this.colVTInclude.Width = 75;
			// 
			// chkAllVehicleTypes
			// 
			this.chkAllVehicleTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkAllVehicleTypes.Checked = true;
			this.chkAllVehicleTypes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAllVehicleTypes.Location = new System.Drawing.Point(352, 230);
			this.chkAllVehicleTypes.Name = "chkAllVehicleTypes";
			this.chkAllVehicleTypes.Size = new System.Drawing.Size(13, 13);
			this.chkAllVehicleTypes.TabIndex = 22;
			this.chkAllVehicleTypes.UseVisualStyleBackColor = false;
			this.chkAllVehicleTypes.CheckedChanged += new System.EventHandler(this.chkAllVehicleTypes_CheckedChanged);
			// 
			// ucTransferableCompany1
			// 
			this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTransferableCompany1.Location = new System.Drawing.Point(24, 371);
			this.ucTransferableCompany1.Name = "ucTransferableCompany1";
			this.ucTransferableCompany1.Size = new System.Drawing.Size(391, 138);
			this.ucTransferableCompany1.TabIndex = 23;
			this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany_SelectedCompaniesChanged);
			// 
			// ucVehicleCostSummary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucTransferableCompany1);
			this.Controls.Add(this.chkAllVehicleTypes);
			this.Controls.Add(this.dgVehicleTypes);
			this.Controls.Add(this.chkAllCostCtgs);
			this.Controls.Add(this.gReportType);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dgCostCategories);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.label1);
			this.Name = "ucVehicleCostSummary";
			this.Load += new System.EventHandler(this.ucVehicleCostSummary_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgCostCategories)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.gReportType.ResumeLayout(false);
			this.gReportType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgVehicleTypes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
