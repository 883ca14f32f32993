/*
 * A Windows Forms panel with three check-box grids (routes, service types, map codes) whose ticked
 * rows are turned into comma-separated strings for a report. Each grid is filled from a company
 * database query when the control loads, starts with every row ticked, and shows inactive rows in
 * red. A check box above each grid ticks or clears every row of that grid at once. Callers read
 * the current choices through the three string properties, which return an empty string when
 * nothing is ticked or no grid data has been loaded.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using MelveZo;
using JalreRa.ReportCenter.Common;
using TxInterface;

namespace JalreRa.ReportCenter.GridRoutingAnalysis
{
	public class ucGridRoutingAnalysis : ucBase
	{
		private TxDataGrid dgServiceTypes;
		private TxDataGrid dgMapCodes;
		private TableStylesCollection tableStylesCollection1;
		private TextBoxColumn colService;
		private BoolColumn colServiceChecked;
		private CheckBox checkBox2;
		private CheckBox checkBox1;
		private TableStylesCollection tableStylesCollection2;
		private TextBoxColumn colMapCode;
		private BoolColumn colMapCodeSelected;
		private TxDataGrid dgRoutes;
		private TableStylesCollection tscRoutes;
		private BoolColumn colIncludeRoute;
		private TextBoxColumn colRouteNumber;
		private System.ComponentModel.IContainer components;
        private CheckBox checkBox3;

		/// <summary>
		/// Builds an unquoted list of ticked route numbers by appending "number," per row and
		/// trimming the last comma; ticking routes 3 and 7 gives "3,7". The two added rows
		/// contribute 0 and 1 when ticked.
		/// </summary>
		public string SelectedRoute
		{			
			get
			{	
				string TempSelectedRoute="";

				if ((dgRoutes.DataSource != null) && (((DataView)dgRoutes.DataSource).Count > 0))
				{
					
					foreach (DataRowView dr in (DataView)dgRoutes.DataSource)
					{ 
						if (((bool)dr["RM01_INCLUDE"]==true))
							TempSelectedRoute+=dr["RM01_NUMB"].ToString()+",";
					}

				
					if (TempSelectedRoute.Length > 0)
						TempSelectedRoute = TempSelectedRoute.Substring(0,TempSelectedRoute.Length-1);
				}

				return TempSelectedRoute;
			}
		}


		/// <summary>
		/// Same pattern as SelectedRoute, but each code is wrapped in single quotes with embedded
		/// quotes doubled; codes A and O'B give "'A','O''B'".
		/// </summary>
		public string ServiceTypes
		{			
			get
			{	
				string TempServiceTypes="";

				if ((dgServiceTypes.DataSource != null) && (((DataView)dgServiceTypes.DataSource).Count > 0))
				{
					
					foreach (DataRowView dr in (DataView)dgServiceTypes.DataSource)
					{ 
						if (((bool)dr["Selected"]==true))
							TempServiceTypes+="'"+dr["cd05_code"].ToString().Replace("'", "''")+"',";
					}

				
					if (TempServiceTypes.Length > 0)
						TempServiceTypes = TempServiceTypes.Substring(0,TempServiceTypes.Length-1);
				}

				return TempServiceTypes;
			}
		}


		/// <summary>
		/// Quoted and escaped like ServiceTypes, built from RM06_CODE rather than the displayed
		/// Description column.
		/// </summary>
		public string MapCodes
		{			
			get
			{	
				string TempMapCodes="";

				if ((dgMapCodes.DataSource != null) && (((DataView)dgMapCodes.DataSource).Count > 0))
				{
					
					foreach (DataRowView dr in (DataView)dgMapCodes.DataSource)
					{ 
						if (((bool)dr["Selected"]==true))
							TempMapCodes+="'"+dr["RM06_CODE"].ToString().Replace("'", "''")+"',";
					}

				
					if (TempMapCodes.Length > 0)
						TempMapCodes = TempMapCodes.Substring(0,TempMapCodes.Length-1);
				}

				return TempMapCodes;
			}
		}


		/// <summary>
		/// The control takes its parent panel and sizes itself to fill it from the top-left corner.
		/// </summary>
		public ucGridRoutingAnalysis( System.Windows.Forms.Panel parent )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			components = null;

			this.Parent = parent;
			this.SetBounds( 0, 0, parent.Size.Width, parent.Size.Height );					
		}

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

        private void InitializeComponent()
        {
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.dgRoutes = new TxInterface.TxDataGrid();
            this.tscRoutes = new TxInterface.TableStylesCollection();
            this.colIncludeRoute = new TxInterface.BoolColumn();
            this.colRouteNumber = new TxInterface.TextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.dgMapCodes = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.colMapCodeSelected = new TxInterface.BoolColumn();
            this.colMapCode = new TxInterface.TextBoxColumn();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.colServiceChecked = new TxInterface.BoolColumn();
            this.colService = new TxInterface.TextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMapCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox3
            // 
            this.checkBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(3, 13);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(20, 16);
            this.checkBox3.TabIndex = 7;
            this.checkBox3.UseVisualStyleBackColor = false;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // dgRoutes
            // 
            this.dgRoutes.AllowColumnMoving = false;
            this.dgRoutes.AllowColumnResizing = false;
            this.dgRoutes.AllowMouseWheelScroll = true;
            this.dgRoutes.AllowRowDelete = false;
            this.dgRoutes.AllowRowMoving = false;
            this.dgRoutes.AllowRowResizing = false;
            this.dgRoutes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgRoutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRoutes.CannotMoveRowsBefore = -1;
            this.dgRoutes.CaptionVisible = false;
            this.dgRoutes.CatchCmdKeys = false;
            this.dgRoutes.DataMember = "";
            this.dgRoutes.FlatMode = true;
            this.dgRoutes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRoutes.HScrollPosition = 0;
            this.dgRoutes.IgnoreMiddleClick = false;
            this.dgRoutes.IntelligentContextMenu = null;
            this.dgRoutes.KeyboardComboBox = false;
            this.dgRoutes.Location = new System.Drawing.Point(2, 11);
            this.dgRoutes.Name = "dgRoutes";
            this.dgRoutes.OnlyDoubleClickOnCell = true;
            this.dgRoutes.OnlySelectEntireRow = false;
            this.dgRoutes.OnlySelectOneRow = false;
            this.dgRoutes.OnlySingleClickOnCell = false;
            this.dgRoutes.RequireMouseDownBeforeMouseUp = false;
            this.dgRoutes.RightMouseSelects = false;
            this.dgRoutes.SelectEntireRowOnCellClick = false;
            this.dgRoutes.Size = new System.Drawing.Size(237, 493);
            this.dgRoutes.TabIndex = 6;
            this.dgRoutes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscRoutes});
            this.dgRoutes.VScrollPosition = 0;
            // 
            // tscRoutes
            // 
            this.tscRoutes.DataGrid = this.dgRoutes;
            this.tscRoutes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeRoute,
            this.colRouteNumber});
            this.tscRoutes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscRoutes.HeaderForeColor = System.Drawing.Color.White;
            this.tscRoutes.MappingName = "RM01";
            this.tscRoutes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscRoutes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colIncludeRoute
            // 
            this.colIncludeRoute.CellFormatHandler = null;
            this.colIncludeRoute.ColumnNumber = 0;
            this.colIncludeRoute.MappingName = "RM01_INCLUDE";
            this.colIncludeRoute.PaintRed = false;
            this.colIncludeRoute.SingleClickCheckBoxChange = true;
            this.colIncludeRoute.Width = 75;
            // 
            // colRouteNumber
            // 
            this.colRouteNumber.CellFormatHandler = null;
            this.colRouteNumber.ColumnNumber = 0;
            this.colRouteNumber.Format = "";
            this.colRouteNumber.FormatInfo = null;
            this.colRouteNumber.HeaderText = "Route Number";
            this.colRouteNumber.IsPhoneNumber = false;
            this.colRouteNumber.MakeCellsUnEditable = true;
            this.colRouteNumber.MappingName = "RouteDesc";
            this.colRouteNumber.MaxLength = 32767;
            this.colRouteNumber.NullText = "";
            this.colRouteNumber.ReadOnly = true;
            this.colRouteNumber.Width = 75;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(495, 13);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(20, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(250, 13);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(20, 16);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dgMapCodes
            // 
            this.dgMapCodes.AllowColumnMoving = false;
            this.dgMapCodes.AllowColumnResizing = false;
            this.dgMapCodes.AllowMouseWheelScroll = true;
            this.dgMapCodes.AllowRowDelete = false;
            this.dgMapCodes.AllowRowMoving = false;
            this.dgMapCodes.AllowRowResizing = false;
            this.dgMapCodes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgMapCodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgMapCodes.CannotMoveRowsBefore = -1;
            this.dgMapCodes.CaptionVisible = false;
            this.dgMapCodes.CatchCmdKeys = false;
            this.dgMapCodes.DataMember = "";
            this.dgMapCodes.FlatMode = true;
            this.dgMapCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgMapCodes.HScrollPosition = 0;
            this.dgMapCodes.IgnoreMiddleClick = false;
            this.dgMapCodes.IntelligentContextMenu = null;
            this.dgMapCodes.KeyboardComboBox = false;
            this.dgMapCodes.Location = new System.Drawing.Point(494, 11);
            this.dgMapCodes.Name = "dgMapCodes";
            this.dgMapCodes.OnlyDoubleClickOnCell = true;
            this.dgMapCodes.OnlySelectEntireRow = false;
            this.dgMapCodes.OnlySelectOneRow = false;
            this.dgMapCodes.OnlySingleClickOnCell = false;
            this.dgMapCodes.RequireMouseDownBeforeMouseUp = false;
            this.dgMapCodes.RightMouseSelects = false;
            this.dgMapCodes.SelectEntireRowOnCellClick = false;
            this.dgMapCodes.Size = new System.Drawing.Size(237, 493);
            this.dgMapCodes.TabIndex = 4;
            this.dgMapCodes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgMapCodes.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgMapCodes;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colMapCodeSelected,
            this.colMapCode});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colMapCodeSelected
            // 
            this.colMapCodeSelected.AllowNull = false;
            this.colMapCodeSelected.CellFormatHandler = null;
            this.colMapCodeSelected.ColumnNumber = 0;
            this.colMapCodeSelected.PaintRed = false;
            this.colMapCodeSelected.SingleClickCheckBoxChange = true;
            this.colMapCodeSelected.Width = 75;
            // 
            // colMapCode
            // 
            this.colMapCode.CellFormatHandler = null;
            this.colMapCode.ColumnNumber = 0;
            this.colMapCode.Format = "";
            this.colMapCode.FormatInfo = null;
            this.colMapCode.HeaderText = "Map Code";
            this.colMapCode.IsPhoneNumber = false;
            this.colMapCode.MakeCellsUnEditable = true;
            this.colMapCode.MaxLength = 32767;
            this.colMapCode.NullText = "";
            this.colMapCode.ReadOnly = true;
            this.colMapCode.Width = 75;
            // 
            // dgServiceTypes
            // 
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgServiceTypes.CannotMoveRowsBefore = -1;
            this.dgServiceTypes.CaptionVisible = false;
            this.dgServiceTypes.CatchCmdKeys = false;
            this.dgServiceTypes.DataMember = "";
            this.dgServiceTypes.FlatMode = true;
            this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgServiceTypes.HScrollPosition = 0;
            this.dgServiceTypes.IgnoreMiddleClick = false;
            this.dgServiceTypes.IntelligentContextMenu = null;
            this.dgServiceTypes.KeyboardComboBox = false;
            this.dgServiceTypes.Location = new System.Drawing.Point(249, 11);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new System.Drawing.Size(237, 493);
            this.dgServiceTypes.TabIndex = 2;
            this.dgServiceTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgServiceTypes;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colServiceChecked,
            this.colService});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colServiceChecked
            // 
            this.colServiceChecked.AllowNull = false;
            this.colServiceChecked.CellFormatHandler = null;
            this.colServiceChecked.ColumnNumber = 0;
            this.colServiceChecked.PaintRed = false;
            this.colServiceChecked.SingleClickCheckBoxChange = true;
            this.colServiceChecked.Width = 75;
            // 
            // colService
            // 
            this.colService.CellFormatHandler = null;
            this.colService.ColumnNumber = 0;
            this.colService.Format = "";
            this.colService.FormatInfo = null;
            this.colService.HeaderText = "Service Type";
            this.colService.IsPhoneNumber = false;
            this.colService.MakeCellsUnEditable = true;
            this.colService.MaxLength = 32767;
            this.colService.NullText = "";
            this.colService.ReadOnly = true;
            this.colService.Width = 75;
            // 
            // ucGridRoutingAnalysis
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.dgRoutes);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.dgMapCodes);
            this.Controls.Add(this.dgServiceTypes);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucGridRoutingAnalysis";
            this.Size = new System.Drawing.Size(745, 532);
            this.Load += new System.EventHandler(this.ucGridRoutingAnalysis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMapCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// The grids are bound here rather than in the constructor, so the properties return empty
		/// strings until Load has run.
		/// </summary>
		private void ucGridRoutingAnalysis_Load(object sender, System.EventArgs e)
		{
			_SetupServiceTypesGrid();
			_SetupMapGrid();
			_SetupRouteGrid();
		}

		private void _SetupRouteGrid()
		{
			// Two synthetic rows numbered 0 and 1 are appended to the real routes; both are always
			// active and included.
			string SQLStatement = "select cast(1 as bit) as rm01_include, rm01_numb, convert(varchar(4), rm01_numb) + ' - ' + rm01_desc as RouteDesc, rm01_active FROM RM01\r\n"+
                "UNION ALL\r\n"+
                "select cast(1 as bit) as rm01_include, 0 as rm01_numb, 'On-Call' as RouteDesc, cast(1 as bit) as rm01_active\r\n"+
                "UNION All \r\n"+
                "select cast(1 as bit) as rm01_include, 1 as rm01, 'Not Routed' as RouteDesc, cast(1 as bit) as rm01_active\r\n";

			DataView dView = _m_dbCompany.GetDataView(SQLStatement,"rm01");
            // Sorting active first puts inactive routes at the bottom, then by number within each
            // group.
            dView.Sort = "rm01_active desc, rm01_numb";
			// Blocking new and deleted rows keeps the grid to exactly the queried rows.
			dView.AllowNew=false;
			dView.AllowDelete=false;
			dgRoutes.DataSource = dView;

	
			// Splits the grid width 10/90 between the tick column and the description column.
			dgRoutes.PercentageSizeColumns(new int[] {10,90});
			
			colIncludeRoute.CellFormatHandler += new CellFormatEventHandler(ColourRouteGrid);
			colRouteNumber.CellFormatHandler += new CellFormatEventHandler(ColourRouteGrid);
		}


		private void _SetupServiceTypesGrid()
		{
			DataView dView = _m_dbCompany.GetDataView("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code","cd05");

			// The Selected column exists only in the local DataTable, and every row starts ticked,
			// matching the header check box's initial checked state.
			dView.Table.Columns.Add("Selected",typeof(bool));
			foreach (DataRowView drv in dView)
				drv["Selected"] = true;
		

			dView.AllowNew=false;
			dView.AllowDelete=false;
			// Mapping names must match the column names the query returns. They are set before
			// binding: Mono's grid adds a column for every field to a style that gets its name
			// after the grid is bound.
			colService.MappingName = "cd05_desc";
			colServiceChecked.MappingName = "Selected";
				
			tableStylesCollection1.DataGrid = dgServiceTypes;
			tableStylesCollection1.MappingName = "cd05";
			dgServiceTypes.DataSource = dView;
	
			dgServiceTypes.PercentageSizeColumns(new int[] {10,90});
			
			colService.CellFormatHandler += new CellFormatEventHandler(ColourServiceCells);
			colServiceChecked.CellFormatHandler += new CellFormatEventHandler(ColourServiceCells);
		}



		private void ColourServiceCells(Object sender, CellFormatEventArgs e)
		{
			// e.Row indexes the DataView, so it follows the view's order. A false bit becomes
			// "False" through ToString, while a null value becomes an empty string and stays
			// uncoloured.
			if (((DataView)dgServiceTypes.DataSource)[e.Row]["cd05_active"].ToString() == "False")
				e.ForeBrush = Brushes.Red;
		}


		private void _SetupMapGrid()
		{
            DataView dView = _m_dbCompany.GetDataView("SELECT RM06_CODE + ' - ' + RM06_DESC AS Description, RM06_CODE, RM06_ACTIVE FROM RM06 ORDER BY RM06_ACTIVE DESC, RM06_CODE", "RM06");
            
            // The same client-side Selected column as in the service-type grid, also pre-ticked
            // for every row.
            dView.Table.Columns.Add("Selected", typeof(bool));
			foreach (DataRowView drv in dView)
				drv["Selected"] = true;
		

			dView.AllowNew=false;
			dView.AllowDelete=false;
			colMapCode.MappingName = "Description";
			colMapCodeSelected.MappingName = "Selected";

			tableStylesCollection2.DataGrid = dgMapCodes;
			tableStylesCollection2.MappingName = "rm06";
			dgMapCodes.DataSource = dView;
	
			dgMapCodes.PercentageSizeColumns(new int[] {10,90});

			
			colMapCode.CellFormatHandler += new CellFormatEventHandler(ColourMapCells);
			colMapCodeSelected.CellFormatHandler += new CellFormatEventHandler(ColourMapCells);
		}



		private void ColourMapCells(Object sender, CellFormatEventArgs e)
		{
			if (((DataView)dgMapCodes.DataSource)[e.Row]["RM06_ACTIVE"].ToString() == "False")
				e.ForeBrush = Brushes.Red;
		}


		private void ColourRouteGrid(Object sender, CellFormatEventArgs e)
		{
			// Unlike the other two handlers, this one casts the value directly to bool rather than
			// comparing its text.
			if ((bool)(((DataView)dgRoutes.DataSource)[e.Row]["RM01_ACTIVE"]) == false )
				e.ForeBrush = Brushes.Red;
		}

#region Column Selection
		/// <summary>
		/// Sets Selected on every row in the view to match the header box, so unticking it clears
		/// the whole service-type grid.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			dgServiceTypes.Focus();

			if (dgServiceTypes.DataSource != null)
			{	
				foreach (DataRowView dr in ((DataView) dgServiceTypes.DataSource))
					dr["Selected"] = checkBox2.Checked;
			
			}		
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			dgMapCodes.Focus();

			if (dgMapCodes.DataSource != null)
			{	
				foreach (DataRowView dr in ((DataView) dgMapCodes.DataSource))
					dr["Selected"] = checkBox1.Checked;
			
			}		
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			dgRoutes.Focus();

			if (dgRoutes.DataSource != null)
			{	
				// Writes the include flag that SelectedRoute reads.
				foreach (DataRowView dr in ((DataView) dgRoutes.DataSource))
					dr["rm01_include"] = checkBox3.Checked;
			
			}		
		
		}


#endregion
	}
}
