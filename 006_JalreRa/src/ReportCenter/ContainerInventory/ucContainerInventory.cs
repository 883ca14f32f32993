/*
 * Hosts the options for the container inventory report; RC_ContainerInventory reads its public
 * fields when the report is built. On Load, _Initialize fills the size and yard drop-downs and a
 * grid of container types from the company database. It then adds a tick column to dtContainers
 * with every row ticked. checkBox1 ticks or clears every row at once. ColourContainerType
 * highlights the current grid row and shows inactive types in red.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TxInterface;
using MelveZo;

namespace JalreRa.ReportCenter.ContainerInventory
{
	public class ucContainerInventory : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.GroupBox gReportType;
		public  System.Windows.Forms.RadioButton radAssigned;
		public  System.Windows.Forms.RadioButton radUnassigned;
		public  System.Windows.Forms.RadioButton radAll;
		public  System.Windows.Forms.CheckBox chkIncludeUnusable;
		private System.Windows.Forms.Label label1;
		public  TxInterface.ComboBox cmbContainerSize;
		private TxInterface.TxDataGrid dgContainerTypes;
		public  System.Data.DataTable dtContainers;
		private System.Windows.Forms.CheckBox checkBox1;
		public  System.Windows.Forms.CheckBox chkStyle;
		public  System.Windows.Forms.CheckBox chkInactiveServices;
		private System.Windows.Forms.Label label2;
		public  TxInterface.ComboBox cmbContainerYard;
        private GroupBox groupBox1;
        public RadioButton radContainer;
        public RadioButton radCustomer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// Places the control at the top-left of the given panel and sizes it to fill the panel.
		/// </summary>
		public ucContainerInventory(Panel parent) {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            components = null;
            this.Parent = parent;
			this.SetBounds(0 , 0,
				           parent.Size.Width, parent.Size.Height);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				while (components != null) {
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
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radUnassigned = new System.Windows.Forms.RadioButton();
            this.radAssigned = new System.Windows.Forms.RadioButton();
            this.chkIncludeUnusable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbContainerSize = new TxInterface.ComboBox();
            this.dgContainerTypes = new TxInterface.TxDataGrid();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkStyle = new System.Windows.Forms.CheckBox();
            this.chkInactiveServices = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbContainerYard = new TxInterface.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radContainer = new System.Windows.Forms.RadioButton();
            this.radCustomer = new System.Windows.Forms.RadioButton();
            this.gReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgContainerTypes)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radAll);
            this.gReportType.Controls.Add(this.radUnassigned);
            this.gReportType.Controls.Add(this.radAssigned);
            this.gReportType.Location = new System.Drawing.Point(8, 4);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(164, 100);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radAll
            // 
            this.radAll.Checked = true;
            this.radAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAll.Location = new System.Drawing.Point(12, 22);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(144, 24);
            this.radAll.TabIndex = 0;
            this.radAll.TabStop = true;
            this.radAll.Text = "All Containers";
            // 
            // radUnassigned
            // 
            this.radUnassigned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radUnassigned.Location = new System.Drawing.Point(12, 68);
            this.radUnassigned.Name = "radUnassigned";
            this.radUnassigned.Size = new System.Drawing.Size(144, 24);
            this.radUnassigned.TabIndex = 2;
            this.radUnassigned.Text = "Unassigned Containers";
            // 
            // radAssigned
            // 
            this.radAssigned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAssigned.Location = new System.Drawing.Point(12, 44);
            this.radAssigned.Name = "radAssigned";
            this.radAssigned.Size = new System.Drawing.Size(144, 24);
            this.radAssigned.TabIndex = 1;
            this.radAssigned.Text = "Assigned Containers";
            // 
            // chkIncludeUnusable
            // 
            this.chkIncludeUnusable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeUnusable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkIncludeUnusable.Location = new System.Drawing.Point(679, 71);
            this.chkIncludeUnusable.Name = "chkIncludeUnusable";
            this.chkIncludeUnusable.Size = new System.Drawing.Size(112, 24);
            this.chkIncludeUnusable.TabIndex = 7;
            this.chkIncludeUnusable.Text = "Include Unusable";
            this.chkIncludeUnusable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(359, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Container Size:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbContainerSize
            // 
            this.cmbContainerSize.AllowDropListBoundChange = false;
            this.cmbContainerSize.AutoDropDownWidthSizing = true;
            this.cmbContainerSize.AutoSort = false;
            this.cmbContainerSize.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerSize.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerSize.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerSize.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerSize.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbContainerSize.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContainerSize.ComboItemFormatHandler = null;
            this.cmbContainerSize.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbContainerSize.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerSize.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerSize.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbContainerSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContainerSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContainerSize.DropDownWithSpace = true;
            this.cmbContainerSize.EmptyDisplayMember = null;
            this.cmbContainerSize.EmptyValue = false;
            this.cmbContainerSize.EmptyValueMember = null;
            this.cmbContainerSize.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerSize.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerSize.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerSize.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbContainerSize.InactiveField = null;
            this.cmbContainerSize.Location = new System.Drawing.Point(459, 48);
            this.cmbContainerSize.Name = "cmbContainerSize";
            this.cmbContainerSize.Size = new System.Drawing.Size(168, 22);
            this.cmbContainerSize.TabIndex = 4;
            // 
            // dgContainerTypes
            // 
            this.dgContainerTypes.AllowColumnMoving = false;
            this.dgContainerTypes.AllowColumnResizing = false;
            this.dgContainerTypes.AllowMouseWheelScroll = true;
            this.dgContainerTypes.AllowRowDelete = false;
            this.dgContainerTypes.AllowRowMoving = false;
            this.dgContainerTypes.AllowRowResizing = false;
            this.dgContainerTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgContainerTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgContainerTypes.CannotMoveRowsBefore = -1;
            this.dgContainerTypes.CaptionVisible = false;
            this.dgContainerTypes.CatchCmdKeys = false;
            this.dgContainerTypes.DataMember = "";
            this.dgContainerTypes.FlatMode = true;
            this.dgContainerTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgContainerTypes.HScrollPosition = 0;
            this.dgContainerTypes.IgnoreMiddleClick = false;
            this.dgContainerTypes.IntelligentContextMenu = null;
            this.dgContainerTypes.KeyboardComboBox = false;
            this.dgContainerTypes.Location = new System.Drawing.Point(8, 112);
            this.dgContainerTypes.Name = "dgContainerTypes";
            this.dgContainerTypes.OnlyDoubleClickOnCell = true;
            this.dgContainerTypes.OnlySelectEntireRow = false;
            this.dgContainerTypes.OnlySelectOneRow = false;
            this.dgContainerTypes.OnlySingleClickOnCell = false;
            this.dgContainerTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgContainerTypes.RightMouseSelects = false;
            this.dgContainerTypes.SelectEntireRowOnCellClick = false;
            this.dgContainerTypes.Size = new System.Drawing.Size(528, 416);
            this.dgContainerTypes.TabIndex = 8;
            this.dgContainerTypes.VScrollPosition = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(24, 112);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(16, 16);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkStyle
            // 
            this.chkStyle.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkStyle.Location = new System.Drawing.Point(679, 26);
            this.chkStyle.Name = "chkStyle";
            this.chkStyle.Size = new System.Drawing.Size(112, 24);
            this.chkStyle.TabIndex = 5;
            this.chkStyle.Text = "Group by Style";
            this.chkStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInactiveServices
            // 
            this.chkInactiveServices.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInactiveServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInactiveServices.Location = new System.Drawing.Point(647, 49);
            this.chkInactiveServices.Name = "chkInactiveServices";
            this.chkInactiveServices.Size = new System.Drawing.Size(144, 24);
            this.chkInactiveServices.TabIndex = 6;
            this.chkInactiveServices.Text = "Inactive Services Only";
            this.chkInactiveServices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(359, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Container Yard:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbContainerYard
            // 
            this.cmbContainerYard.AllowDropListBoundChange = false;
            this.cmbContainerYard.AutoDropDownWidthSizing = true;
            this.cmbContainerYard.AutoSort = false;
            this.cmbContainerYard.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerYard.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerYard.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerYard.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerYard.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerYard.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbContainerYard.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbContainerYard.ComboItemFormatHandler = null;
            this.cmbContainerYard.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerYard.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbContainerYard.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbContainerYard.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbContainerYard.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbContainerYard.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbContainerYard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContainerYard.DropDownWithSpace = true;
            this.cmbContainerYard.EmptyDisplayMember = null;
            this.cmbContainerYard.EmptyValue = false;
            this.cmbContainerYard.EmptyValueMember = null;
            this.cmbContainerYard.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbContainerYard.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbContainerYard.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbContainerYard.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbContainerYard.InactiveField = "cd30_active";
            this.cmbContainerYard.Location = new System.Drawing.Point(459, 20);
            this.cmbContainerYard.Name = "cmbContainerYard";
            this.cmbContainerYard.Size = new System.Drawing.Size(168, 22);
            this.cmbContainerYard.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radContainer);
            this.groupBox1.Controls.Add(this.radCustomer);
            this.groupBox1.Location = new System.Drawing.Point(178, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(164, 98);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Sort";
            // 
            // radContainer
            // 
            this.radContainer.Checked = true;
            this.radContainer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radContainer.Location = new System.Drawing.Point(12, 22);
            this.radContainer.Name = "radContainer";
            this.radContainer.Size = new System.Drawing.Size(144, 24);
            this.radContainer.TabIndex = 0;
            this.radContainer.TabStop = true;
            this.radContainer.Text = "Container";
            // 
            // radCustomer
            // 
            this.radCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCustomer.Location = new System.Drawing.Point(12, 44);
            this.radCustomer.Name = "radCustomer";
            this.radCustomer.Size = new System.Drawing.Size(144, 24);
            this.radCustomer.TabIndex = 1;
            this.radCustomer.Text = "Customer";
            // 
            // ucContainerInventory
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbContainerYard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkInactiveServices);
            this.Controls.Add(this.chkStyle);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgContainerTypes);
            this.Controls.Add(this.cmbContainerSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.chkIncludeUnusable);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucContainerInventory";
            this.Size = new System.Drawing.Size(818, 532);
            this.Load += new System.EventHandler(this.ucContainerInventory_Load);
            this.gReportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgContainerTypes)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        
		private void ucContainerInventory_Load(object sender, System.EventArgs e) {
			this._Initialize();
		}

		/// <summary>
		/// dtContainers is set only by _Initialize on Load. This handler writes the box's state
		/// into column 3 (cd16_used) of every row, so it selects or clears all types at once. The
		/// box sits over the top edge of the grid, above the tick column.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e) {
			foreach (DataRow rContainer in dtContainers.Rows) {
				rContainer[3] = checkBox1.Checked;
			}
		}

		private void _Initialize() {
			DataTable dtSize;
			DataRow rSize;

			// Set up the Container Size dropdown
			dtSize = _m_dbCompany.GetDataSet("select distinct CI01_SIZE, cast(CI01_SIZE as nvarchar(50)) as CI01_DESC from ci01",
											 "ci01").Tables[0];

			// Adds the "- All Sizes -" row at index 0 with value -1, so a drop-down list shows it
			// first; RC_ContainerInventory converts that -1 to a decimal.
			rSize						= dtSize.NewRow();
			rSize["CI01_DESC"]			= "- All Sizes -";
			rSize["CI01_SIZE"]			= -1;

			dtSize			.Rows      .InsertAt(rSize, 0);
			cmbContainerSize.DataSource	 = dtSize.DefaultView;

			cmbContainerSize.DisplayMember	= "CI01_DESC";
			cmbContainerSize.ValueMember	= "CI01_SIZE";

			string strSQL;
			DataView dv;

			// Next is for the Container Yards
			strSQL  = "select '' as cd30_code, '- All Container Yards -' as cd30_desc, cast(1 as bit) as cd30_active "
					+ "union "
					+ "select cd30_code, cd30_desc, cd30_active from cd30 order by cd30_active desc, cd30_desc";

			dv = _m_dbCompany.GetDataView(strSQL, "cd30");
			
			cmbContainerYard  .DataSource	    = dv;
			cmbContainerYard.DisplayMember		= "cd30_desc";
			cmbContainerYard.ValueMember		= "cd30_code";


			// This next function set up the grid to display Container Types that need
			// to be selected for the report

			TxInterface.TxDataGrid   dgTypes		= dgContainerTypes;
			TxInterface.BoolColumn   gCon			= new TxInterface.BoolColumn();
			TxInterface.TextBoxColumn colDesc		= new TxInterface.TextBoxColumn();
			TxInterface.TableStylesCollection dgTB	= new TxInterface.TableStylesCollection();

			dgTypes.TableStyles.Clear();
			dgTypes.CaptionVisible = false;

			gCon.MappingName = "cd16_used";
			gCon.NullValue   = System.DBNull.Value;
			gCon.FalseValue  = false;
			gCon.TrueValue   = true;
			gCon.AllowNull   = false;
			// Both columns take a share of the grid width: with the 528-pixel design width, the
			// tick column gets (int)(47.52) = 47 and the description (int)(464.64) = 464.
			gCon.Width       = (int)(dgTypes.Width * 0.09);
			gCon.HeaderText  = "";
			gCon.Alignment   = HorizontalAlignment.Left;
			gCon.SingleClickCheckBoxChange = true;
			gCon.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourContainerType);

			colDesc.Format			= "";
			colDesc.FormatInfo		= null;
			colDesc.MappingName		= "cd16_desc";
			colDesc.Width			= (int)(dgTypes.Width * 0.88);
			colDesc.HeaderText		= "Container Type";
			colDesc.MakeCellsUnEditable = true;
			colDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(this.ColourContainerType);

			dgTB.GridColumnStyles.Add(gCon);
			dgTB.GridColumnStyles.Add(colDesc);

			// This mapping name matches the table name "cd16" passed to GetDataSet below, which
			// ties these column styles to dtContainers.
			dgTB.MappingName		= "cd16";
			dgTB.RowHeadersVisible	= false;

			dgTB.SelectionBackColor		= Color.FromArgb(245, 247, 179);
			dgTB.SelectionForeColor		= Color.Black;
			dgTB.AllowSorting			= true;

			dgTypes.TableStyles.Add(dgTB);


			// The appended cd16_used column becomes index 3. Both this control and
			// RC_ContainerInventory read and write the tick by that index.
			dtContainers = _m_dbCompany.GetDataSet("select cd16_code, cd16_desc, cd16_active from cd16 order by cd16_active desc, cd16_code", "cd16").Tables[0];
			dtContainers.Columns.Add(new DataColumn("cd16_used", typeof(bool)));

			// New and deleted rows are blocked, so the grid lists only the types loaded from cd16.
			dtContainers.DefaultView.AllowNew    = false;
			dtContainers.DefaultView.AllowDelete = false;

			dgContainerTypes.DataSource = dtContainers.DefaultView;

			// Default all container types to selected
			foreach (DataRow rContainers in dtContainers.Rows) {
				// Starts with every type ticked, matching checkBox1, which is checked in the
				// designer.
				rContainers[3] = true;
			}
		}



		/// <summary>
		/// Both grid columns share this handler. e.Row is read as an index into
		/// dtContainers.DefaultView, so the red test follows the view's sort order, not the
		/// table's.
		/// </summary>
		protected void ColourContainerType(Object sender, TxInterface.CellFormatEventArgs e) {
			/* This is called for all rows/cols on data grid paint, so we check if this the active row, set it's
			 * colour. In general format, the function is passed a datarow, after which it decides what to
			 * do with it, so this also allows changing the colour of rows that aren't active as the user
			 * navigates the rows.
			 */
			
			// Colour individual rows
			if (e.Row == dgContainerTypes.CurrentRowIndex) {
				// Uses the same colour as the table style's SelectionBackColor.
				e.BackBrush = new System.Drawing.SolidBrush(Color.FromArgb(245,247,179));
			}
			else {
				e.BackBrush = new System.Drawing.SolidBrush(Color.White);
			}

			// Colours the Font based on 'cd16_active' - Red for 'False'
			if ((bool)dtContainers.DefaultView[e.Row]["cd16_active"] == false) {
				e.ForeBrush = Brushes.Red;
			}
		}
	}
}
