/*
 * Collects the parameters for a repair cost report: a date range, an asset type, and a group-by
 * choice whose codes fill a checkbox grid. On load, and whenever a group-by button turns on, the
 * grid is rebuilt from the current company database or, while the company picker is enabled, from
 * all selected companies merged by code. The USE column of the grid's DataView is the shared
 * state: chkAll writes it on every row, isValid needs at least one set, and GroupList turns the
 * set rows into a quoted code list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using MelveZo;
using MelveZo.MessageDialogs;
using TxInterface;
using JalreRa.ReportCenter.Common;


namespace JalreRa.ReportCenter.RepairCost
{
	/// <summary>
	/// Summary description for ucRepairCost.
	/// </summary>
	public class ucRepairCost : ucBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radContainer;
		private System.Windows.Forms.RadioButton radVehicle;
		private System.Windows.Forms.RadioButton radRepairReason;
		private System.Windows.Forms.RadioButton radRepairClass;
		private TxInterface.TxDataGrid dgSelection;
		private TxInterface.TableStylesCollection tableStylesCollection1;
		private TxInterface.BoolColumn col_USE;
		private TxInterface.TextBoxColumn col_DESC;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.RadioButton radFailCode;
		public JalreRa.TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;


		#region Constructor Methods
	
		public ucRepairCost()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ucRepairCost(Panel parent) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Set Parent
			this.components = null;
			this.Parent = parent;
			// Parent must be non-null, because its Width and Height are read right after it is
			// assigned, so the control fills the panel.
			this.SetBounds(0,0,this.Parent.Width,this.Parent.Height);
		}
		#endregion

		#region "Properties"

		/// <summary>
		/// Gets the Report Start Date
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				return this.dtpStart.Value;
			}
		}

		/// <summary>
		/// Gets the Report End Date
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				return this.dtpEnd.Value;
			}
		}

		/// <summary>
		/// Gets the Report IsTruck value
		/// </summary>
		public bool IsTruck
		{
			get
			{
				return this.radVehicle.Checked;
			}
		}

		/// <summary>
		/// Gets the Report GroupByClass value
		/// </summary>
		public bool GroupByClass
		{
			get
			{
				return this.radRepairClass.Checked;
			}
		}

		/// <summary>
		/// Maps the group-by buttons to the report enum: Repair Priority gives RepairPriority and
		/// Repair Reason gives RepairReason. Any other state, including none checked, falls through
		/// to FailureCode.
		/// </summary>
		public TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason.RepairCostGroup Group
		{
			get
			{
				TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason.RepairCostGroup group;
				if( this.radRepairClass.Checked )
				{
					group = TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason.RepairCostGroup.RepairPriority;
				}
				else if( this.radRepairReason.Checked )
				{
					group = TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason.RepairCostGroup.RepairReason;
				}
				else
				{
					group = TxReport.ReportRepairCostByClassOrReason.Report_RepairCostByClassOrReason.RepairCostGroup.FailureCode;
				}
				return group;
			}
		}

		/// <summary>
		/// Gets the Report Group By values
		/// </summary>
		public string GroupList
		{
			get
			{
				string groups = "";
				// Builds the list from the rows whose USE is set, in view order, doubling single
				// quotes so each code stays one SQL string literal. For example, ticked codes A
				// and O'B give 'A','O''B'. The blank placeholder row contributes '', and the
				// result is empty when nothing is ticked.
				DataView dv = (DataView)dgSelection.DataSource;
				foreach (DataRowView currentRow in dv)
				{
					if ( Convert.ToBoolean(currentRow["USE"]) )
					{
						if(groups!="") groups += ",";
						groups += "'" + currentRow["CODE"].ToString().Replace("'","''") + "'";
					}
				}
				return groups;
			}
		}


		#endregion

		#region Methods

		/// <summary>
		/// Sets up the form controls
		/// </summary>
		private void ucRepairCost_Load(object sender, System.EventArgs e)
		{
			dtpStart.Value = System.DateTime.Today;
			dtpEnd.Value =  System.DateTime.Today;

			// The designer leaves both CellFormatHandler values null, so coloring only starts
			// after Load attaches ColorGrid here.
			this.col_USE.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorGrid);
			this.col_DESC.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColorGrid);

			this.LoadGrid();
		}

		private void ColorGrid(Object sender, CellFormatEventArgs e)
		{
			// e.Row indexes the DataView, not the table, so it follows the view's sort order.
			// Inactive codes are drawn red.
			DataRow drCurrent = ((DataView)this.dgSelection.DataSource)[e.Row].Row;
			//forecolor
			if( Convert.ToBoolean(Convert.ToBoolean(drCurrent["ACTIVE"])) )
			{
				e.ForeBrush = Brushes.Black;
			}
			else
			{
				e.ForeBrush = Brushes.Red;
			}

			//backcolor
			if( e.Row == this.dgSelection.CurrentRowIndex)
			{
				// The current row gets the same colour as the table style's SelectionBackColor.
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
		}

		private void LoadGrid()
		{
			string codeField = "";
			string nullDesc = "";

			// The checked button picks the code table and the caption of the placeholder row. For
			// example, Repair Priority reads CD39_code, CD39_desc and CD39_active from CD39.
			if ( radRepairClass.Checked )
			{
				codeField = "CD39";
				nullDesc = "'No Repair Priority'";
			}
			else if( radRepairReason.Checked )
			{
				codeField = "CD40";
				nullDesc = "'No Repair Reason'";
			}
			else if( radFailCode.Checked )
			{
				codeField = "CD55";
				nullDesc = "'No Failure Code'";
			}
			string query = "";
			// The UNION prepends a row with an empty code that is always active and unticked, so
			// the "No ..." entry can be selected. Rows sort with active codes first, then by code.
			query =    " Select '' as code," + nullDesc + " as [desc] ,CAST(1 as bit) as [active],CAST(0 as bit) as [use] Union " +
				"select " + codeField + "_code as code, " + codeField + "_desc as [desc], \r\n" +
				"                            " + codeField + "_active as [active], CAST(0 as bit) as [use]\r\n" +
				"                        from " + codeField + "\r\n" +
				"                        order by [active] desc,code asc";
			DataView dv;
			dv = new DataView();
			// The table name REPAIR matches the table style's MappingName, which the USE and DESC
			// column styles need in order to apply.
			dv = _m_dbCompany.GetDataView(query,"REPAIR");
			dv.AllowNew = false;
			dv.AllowDelete = false;
			this.dgSelection.DataSource = dv; 
			this.dgSelection.PercentageSizeColumns(new int[] {20,80});
			// Clears the select-all box for the new rows; if it was ticked, its handler runs and
			// clears USE on every row.
			this.chkAll.Checked = false;
		}

		private void rad_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for the button turning off and for the one turning on. This
			// test reloads the grid once per switch.
			if( ((RadioButton)sender).Checked )
			{
				if (this.ucTransferableCompany1.Enabled)
				{
					this.dgSelection.DataSource = GetSelection(this.ucTransferableCompany1.SelectedCompanies());
				}
				else
				{
					LoadGrid();
				}
			}
		}

		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every row in the view is set to the box's state. Invalidate repaints the grid,
			// because these values change outside user editing.
			foreach(DataRowView dvr in (System.Data.DataView)dgSelection.DataSource)
			{
				dvr["USE"] = this.chkAll.Checked;
			}
			dgSelection.Invalidate();
		}

		public bool isValid()
		{
			// A start date equal to the end date passes; only a later start date is rejected.
			if( dtpStart.Value > dtpEnd.Value )
			{
				TxMessageDialog.Show("Start Date must be less than End Date.","Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			bool blnOneFound = false;
			foreach(DataRowView drv in (DataView)this.dgSelection.DataSource)
			{
				if( Convert.ToBoolean(drv["USE"]) )
				{
					blnOneFound = true;
					break;
				}
			}

			if(!blnOneFound)
			{
				// The message names the current grouping, using the same order of buttons as
				// Group.
				TxMessageDialog.Show("At least one " + (radRepairClass.Checked ? "Repair Priority" : (radRepairReason.Checked ? "Repair Reason" : "Failure Code")) + " must be selected.","Required Field", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			return true;
		}

		#endregion

		#region Event Methods

		#region ucTransferableCompany1

		/// <summary>
		/// This method is a call back function that gets called when the value of ucTransferableCompany1's SelectedCompanies property has changed, 
		/// which a new value is stored.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, System.EventArgs e)
		{
			// A change in the company selection reloads the grid for the new set, whichever
			// group-by button is on.
			this.dgSelection.DataSource = GetSelection(this.ucTransferableCompany1.SelectedCompanies());
		}

		/// <summary>
		/// method to get the repair reason ,repairpriority or Failure code from the database
		/// </summary>
		/// <param name="selectedCompanies"></param>
		/// <returns></returns>
		private DataView GetSelection(string[] selectedCompanies)
		{
			// With no companies selected, the grid gets an empty view and chkAll is hidden.
			// isValid then finds no ticked row and reports the grouping as required.
			if( selectedCompanies.Length < 1 )
			{
				this.chkAll.Visible = false;
				return new DataView(){AllowDelete = false,AllowNew=false};
			}

			//process the request
			string tableName = "";
			string nullDesc = "";

			if (this.radRepairClass.Checked)
			{
				tableName = "CD39";
				nullDesc = "'No Repair Priority'";
			}
			else if (this.radRepairReason.Checked)
			{
				tableName = "CD40";
				nullDesc = "'No Repair Reason'";
			}
			else if (this.radFailCode.Checked)
			{
				tableName = "CD55";
				nullDesc = "'No Failure Code'";
			}

			// The outer query groups the rows from all companies by code. MAX picks one
			// description when companies differ, and a code counts as active if any company marks
			// it active.
			String query =
				"Select \r\n\t                code,\r\n\t                MAX([desc]) as [desc],\r\n\t                CAST(MAX(CASE WHEN [active] = 1 THEN 1 ELSE 0 END) as bit) as [active],\r\n\t                CAST(MAX(CASE WHEN [use]  = 1 THEN 1 ELSE 0 END) as bit) as [use] \r\n                FROM\r\n                (\r\n\t                Select \r\n\t\t                '' as code,\r\n\t\t                " + nullDesc + " as [desc],\r\n\t\t                CAST(1 as bit) as [active],\r\n\t\t                CAST(0 as bit) as [use] \r\n\t                Union ";

			
			String innerQuery =
				" select \r\n\t                " + tableName + "_code as code, \r\n\t                " + tableName + "_desc as [desc], \r\n\t                " + tableName + "_active as [active], \r\n\t                CAST(0 as bit) as [use]\r\n                from \r\n\t                @TRUXDB.dbo." + tableName;

			// CommonUtility.UnionQuery combines the outer prefix with the per-company inner select
			// (its table qualified with @TRUXDB) and the GROUP BY and ORDER BY suffix, for the
			// given companies.
			query = CommonUtility.UnionQuery( query, innerQuery, " )a\r\n                GROUP BY \r\n\t                code\r\n                order by \r\n\t                [active] desc,\r\n\t                code asc", selectedCompanies,true );

			DataView dv = _m_dbCompany.GetDataView(query,"REPAIR");
			dv.AllowNew = false;
			dv.AllowDelete = false;
			this.chkAll.Checked = false;
			// The select-all box is shown only when the merged result has rows.
			this.chkAll.Visible = dv.Table.Rows.Count > 0;
			return dv;
		}
		#endregion

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radContainer = new System.Windows.Forms.RadioButton();
			this.radVehicle = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radFailCode = new System.Windows.Forms.RadioButton();
			this.radRepairReason = new System.Windows.Forms.RadioButton();
			this.radRepairClass = new System.Windows.Forms.RadioButton();
			this.dgSelection = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.col_USE = new TxInterface.BoolColumn();
			this.col_DESC = new TxInterface.TextBoxColumn();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSelection)).BeginInit();
			this.SuspendLayout();
			// 
			// dtpStart
			// 
			this.dtpStart.Location = new System.Drawing.Point(100, 39);
			this.dtpStart.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(200, 21);
			this.dtpStart.TabIndex = 0;
			// 
			// dtpEnd
			// 
			this.dtpEnd.Location = new System.Drawing.Point(100, 75);
			this.dtpEnd.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(200, 21);
			this.dtpEnd.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(-3, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(-3, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radContainer);
			this.groupBox1.Controls.Add(this.radVehicle);
			this.groupBox1.Location = new System.Drawing.Point(326, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(108, 66);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Asset Type";
			// 
			// radContainer
			// 
			this.radContainer.AutoSize = true;
			this.radContainer.Location = new System.Drawing.Point(15, 40);
			this.radContainer.Name = "radContainer";
			this.radContainer.Size = new System.Drawing.Size(72, 17);
			this.radContainer.TabIndex = 1;
			this.radContainer.Text = "Container";
			this.radContainer.UseVisualStyleBackColor = true;
			// 
			// radVehicle
			// 
			this.radVehicle.AutoSize = true;
			this.radVehicle.Checked = true;
			this.radVehicle.Location = new System.Drawing.Point(15, 17);
			this.radVehicle.Name = "radVehicle";
			this.radVehicle.Size = new System.Drawing.Size(58, 17);
			this.radVehicle.TabIndex = 0;
			this.radVehicle.TabStop = true;
			this.radVehicle.Text = "Vehicle";
			this.radVehicle.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radFailCode);
			this.groupBox2.Controls.Add(this.radRepairReason);
			this.groupBox2.Controls.Add(this.radRepairClass);
			this.groupBox2.Location = new System.Drawing.Point(28, 115);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(406, 46);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Group By";
			// 
			// radFailCode
			// 
			this.radFailCode.AutoSize = true;
			this.radFailCode.Location = new System.Drawing.Point(276, 19);
			this.radFailCode.Name = "radFailCode";
			this.radFailCode.Size = new System.Drawing.Size(85, 17);
			this.radFailCode.TabIndex = 2;
			this.radFailCode.Text = "Failure Code";
			this.radFailCode.UseVisualStyleBackColor = true;
			this.radFailCode.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// radRepairReason
			// 
			this.radRepairReason.AutoSize = true;
			this.radRepairReason.Location = new System.Drawing.Point(152, 19);
			this.radRepairReason.Name = "radRepairReason";
			this.radRepairReason.Size = new System.Drawing.Size(95, 17);
			this.radRepairReason.TabIndex = 1;
			this.radRepairReason.Text = "Repair Reason";
			this.radRepairReason.UseVisualStyleBackColor = true;
			this.radRepairReason.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// radRepairClass
			// 
			this.radRepairClass.AutoSize = true;
			this.radRepairClass.Checked = true;
			this.radRepairClass.Location = new System.Drawing.Point(25, 19);
			this.radRepairClass.Name = "radRepairClass";
			this.radRepairClass.Size = new System.Drawing.Size(93, 17);
			this.radRepairClass.TabIndex = 0;
			this.radRepairClass.TabStop = true;
			this.radRepairClass.Text = "Repair Priority";
			this.radRepairClass.UseVisualStyleBackColor = true;
			this.radRepairClass.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// dgSelection
			// 
			this.dgSelection.AllowColumnMoving = false;
			this.dgSelection.AllowColumnResizing = false;
			this.dgSelection.AllowMouseWheelScroll = true;
			this.dgSelection.AllowRowDelete = false;
			this.dgSelection.AllowRowMoving = false;
			this.dgSelection.AllowRowResizing = false;
			this.dgSelection.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSelection.CannotMoveRowsBefore = -1;
			this.dgSelection.CaptionVisible = false;
			this.dgSelection.CatchCmdKeys = false;
			this.dgSelection.DataMember = "";
			this.dgSelection.FlatMode = true;
			this.dgSelection.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSelection.HScrollPosition = 0;
			this.dgSelection.IgnoreMiddleClick = false;
			this.dgSelection.IntelligentContextMenu = null;
			this.dgSelection.KeyboardComboBox = false;
			this.dgSelection.Location = new System.Drawing.Point(28, 167);
			this.dgSelection.Name = "dgSelection";
			this.dgSelection.OnlyDoubleClickOnCell = true;
			this.dgSelection.OnlySelectEntireRow = false;
			this.dgSelection.OnlySelectOneRow = false;
			this.dgSelection.OnlySingleClickOnCell = false;
			this.dgSelection.RequireMouseDownBeforeMouseUp = false;
			this.dgSelection.RightMouseSelects = false;
			this.dgSelection.RowHeadersVisible = false;
			this.dgSelection.SelectEntireRowOnCellClick = false;
			this.dgSelection.Size = new System.Drawing.Size(406, 125);
			this.dgSelection.TabIndex = 6;
			this.dgSelection.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
			this.dgSelection.VScrollPosition = 0;
			// 
			// tableStylesCollection1
			// 
			this.tableStylesCollection1.DataGrid = this.dgSelection;
			this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
			this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection1.MappingName = "REPAIR";
			this.tableStylesCollection1.RowHeadersVisible = false;
			this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_USE
			// 
			this.col_USE.AllowNull = false;
			this.col_USE.CellFormatHandler = null;
			this.col_USE.ColumnNumber = 0;
			this.col_USE.MappingName = "USE";
			this.col_USE.PaintRed = false;
			this.col_USE.SingleClickCheckBoxChange = true;
			this.col_USE.Width = 75;
			// 
			// col_DESC
			// 
			this.col_DESC.CellFormatHandler = null;
			this.col_DESC.ColumnNumber = 0;
			this.col_DESC.Format = "";
			this.col_DESC.FormatInfo = null;
			this.col_DESC.HeaderText = "Repair Priority";
			this.col_DESC.IsPhoneNumber = false;
			this.col_DESC.MakeCellsUnEditable = true;
			this.col_DESC.MappingName = "DESC";
			this.col_DESC.MaxLength = 32767;
			this.col_DESC.NullText = "";
			this.col_DESC.Width = 75;
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.BackColor = System.Drawing.Color.SeaGreen;
			this.chkAll.Location = new System.Drawing.Point(45, 170);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(15, 14);
			this.chkAll.TabIndex = 15;
			this.chkAll.UseVisualStyleBackColor = false;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// ucTransferableCompany1
			// 
			this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTransferableCompany1.Location = new System.Drawing.Point(28, 298);
			this.ucTransferableCompany1.Name = "ucTransferableCompany1";
			this.ucTransferableCompany1.Size = new System.Drawing.Size(406, 135);
			this.ucTransferableCompany1.TabIndex = 16;
			this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
			// 
			// ucRepairCost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucTransferableCompany1);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.dgSelection);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.dtpStart);
			this.Name = "ucRepairCost";
			this.Size = new System.Drawing.Size(516, 436);
			this.Load += new System.EventHandler(this.ucRepairCost_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSelection)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
