namespace JalreRa.ReportCenter.VehicleCost
{
	partial class ucVehicleCost
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpStart = new TxInterface.TxDateTimePicker();
			this.dtpEnd = new TxInterface.TxDateTimePicker();
			this.dgAssets = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.col_USE = new TxInterface.BoolColumn();
			this.col_Name = new TxInterface.TextBoxColumn();
			this.dgCostCategories = new TxInterface.TxDataGrid();
			this.tscCostCategories = new TxInterface.TableStylesCollection();
			this.colInclude = new TxInterface.BoolColumn();
			this.colCost = new TxInterface.TextBoxColumn();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.rdoTrucks = new System.Windows.Forms.RadioButton();
			this.rdoContainers = new System.Windows.Forms.RadioButton();
			this.gAssetType = new System.Windows.Forms.GroupBox();
			this.chkAll2 = new System.Windows.Forms.CheckBox();
			this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
			this.chkIncludeMechanic = new System.Windows.Forms.CheckBox();
			this.dgMechanic = new TxInterface.TxDataGrid();
			this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
			this.col_USEMechanic = new TxInterface.BoolColumn();
			this.col_Mechanic = new TxInterface.TextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCostCategories)).BeginInit();
			this.gAssetType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMechanic)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(317, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpStart
			// 
			this.dtpStart.AllowNoDate = false;
			this.dtpStart.DateText = "Wed., October 29, 2008";
			this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpStart.Format = TxInterface.DateFormats.Short;
			this.dtpStart.Location = new System.Drawing.Point(115, 13);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(196, 20);
			this.dtpStart.TabIndex = 0;
			this.dtpStart.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
			// 
			// dtpEnd
			// 
			this.dtpEnd.AllowNoDate = false;
			this.dtpEnd.DateText = "Wed., October 29, 2008";
			this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpEnd.Format = TxInterface.DateFormats.Short;
			this.dtpEnd.Location = new System.Drawing.Point(387, 13);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(196, 20);
			this.dtpEnd.TabIndex = 1;
			this.dtpEnd.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
			// 
			// dgAssets
			// 
			this.dgAssets.AllowColumnMoving = false;
			this.dgAssets.AllowColumnResizing = false;
			this.dgAssets.AllowMouseWheelScroll = true;
			this.dgAssets.AllowRowDelete = false;
			this.dgAssets.AllowRowMoving = false;
			this.dgAssets.AllowRowResizing = false;
			this.dgAssets.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgAssets.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgAssets.CannotMoveRowsBefore = -1;
			this.dgAssets.CaptionVisible = false;
			this.dgAssets.CatchCmdKeys = false;
			this.dgAssets.DataMember = "";
			this.dgAssets.FlatMode = true;
			this.dgAssets.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgAssets.HScrollPosition = 0;
			this.dgAssets.IgnoreMiddleClick = false;
			this.dgAssets.IntelligentContextMenu = null;
			this.dgAssets.KeyboardComboBox = false;
			this.dgAssets.Location = new System.Drawing.Point(115, 130);
			this.dgAssets.Name = "dgAssets";
			this.dgAssets.OnlyDoubleClickOnCell = false;
			this.dgAssets.OnlySelectEntireRow = false;
			this.dgAssets.OnlySelectOneRow = false;
			this.dgAssets.OnlySingleClickOnCell = true;
			this.dgAssets.RequireMouseDownBeforeMouseUp = false;
			this.dgAssets.RightMouseSelects = false;
			this.dgAssets.RowHeadersVisible = false;
			this.dgAssets.SelectEntireRowOnCellClick = true;
			this.dgAssets.Size = new System.Drawing.Size(468, 149);
			this.dgAssets.TabIndex = 4;
			this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
			this.dgAssets.VScrollPosition = 0;
			// 
			// tableStylesCollection1
			// 
			this.tableStylesCollection1.DataGrid = this.dgAssets;
			this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_Name});
			this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection1.MappingName = "Asset";
			this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_USE
			// 
			this.col_USE.CellFormatHandler = null;
			this.col_USE.ColumnNumber = 0;
			this.col_USE.MappingName = "USE";
			this.col_USE.PaintRed = false;
			this.col_USE.ReadOnly = true;
			this.col_USE.SingleClickCheckBoxChange = true;
			this.col_USE.Width = 75;
			// 
			// col_Name
			// 
			this.col_Name.CellFormatHandler = null;
			this.col_Name.ColumnNumber = 0;
			this.col_Name.Format = "";
			this.col_Name.FormatInfo = null;
			this.col_Name.HeaderText = "Asset";
			this.col_Name.IsPhoneNumber = false;
			this.col_Name.MakeCellsUnEditable = false;
			this.col_Name.MappingName = "Asset_desc";
			this.col_Name.MaxLength = 32767;
			this.col_Name.NullText = "";
			this.col_Name.ReadOnly = true;
			this.col_Name.Width = 75;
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
			this.dgCostCategories.Location = new System.Drawing.Point(115, 288);
			this.dgCostCategories.Name = "dgCostCategories";
			this.dgCostCategories.OnlyDoubleClickOnCell = true;
			this.dgCostCategories.OnlySelectEntireRow = false;
			this.dgCostCategories.OnlySelectOneRow = false;
			this.dgCostCategories.OnlySingleClickOnCell = false;
			this.dgCostCategories.RequireMouseDownBeforeMouseUp = false;
			this.dgCostCategories.RightMouseSelects = false;
			this.dgCostCategories.RowHeadersVisible = false;
			this.dgCostCategories.SelectEntireRowOnCellClick = false;
			this.dgCostCategories.Size = new System.Drawing.Size(468, 162);
			this.dgCostCategories.TabIndex = 6;
			this.dgCostCategories.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCostCategories});
			this.dgCostCategories.VScrollPosition = 0;
			// 
			// tscCostCategories
			// 
			this.tscCostCategories.DataGrid = this.dgCostCategories;
			this.tscCostCategories.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colCost});
			this.tscCostCategories.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscCostCategories.HeaderForeColor = System.Drawing.Color.White;
			this.tscCostCategories.MappingName = "CD51";
			this.tscCostCategories.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscCostCategories.SelectionForeColor = System.Drawing.SystemColors.WindowText;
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
			// chkAll
			// 
			this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkAll.Location = new System.Drawing.Point(131, 134);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(13, 13);
			this.chkAll.TabIndex = 9;
			this.chkAll.UseVisualStyleBackColor = false;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// rdoTrucks
			// 
			this.rdoTrucks.AutoSize = true;
			this.rdoTrucks.Checked = true;
			this.rdoTrucks.Location = new System.Drawing.Point(28, 20);
			this.rdoTrucks.Name = "rdoTrucks";
			this.rdoTrucks.Size = new System.Drawing.Size(63, 17);
			this.rdoTrucks.TabIndex = 18;
			this.rdoTrucks.TabStop = true;
			this.rdoTrucks.Text = "Vehicles";
			this.rdoTrucks.UseVisualStyleBackColor = true;
			this.rdoTrucks.CheckedChanged += new System.EventHandler(this.rdoTrucks_CheckedChanged);
			// 
			// rdoContainers
			// 
			this.rdoContainers.AutoSize = true;
			this.rdoContainers.Location = new System.Drawing.Point(28, 45);
			this.rdoContainers.Name = "rdoContainers";
			this.rdoContainers.Size = new System.Drawing.Size(77, 17);
			this.rdoContainers.TabIndex = 17;
			this.rdoContainers.Text = "Containers";
			this.rdoContainers.UseVisualStyleBackColor = true;
			// 
			// gAssetType
			// 
			this.gAssetType.Controls.Add(this.rdoTrucks);
			this.gAssetType.Controls.Add(this.rdoContainers);
			this.gAssetType.Location = new System.Drawing.Point(114, 41);
			this.gAssetType.Name = "gAssetType";
			this.gAssetType.Size = new System.Drawing.Size(197, 76);
			this.gAssetType.TabIndex = 19;
			this.gAssetType.TabStop = false;
			this.gAssetType.Text = "Asset Type";
			// 
			// chkAll2
			// 
			this.chkAll2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkAll2.Location = new System.Drawing.Point(137, 290);
			this.chkAll2.Name = "chkAll2";
			this.chkAll2.Size = new System.Drawing.Size(13, 13);
			this.chkAll2.TabIndex = 20;
			this.chkAll2.UseVisualStyleBackColor = false;
			this.chkAll2.CheckedChanged += new System.EventHandler(this.chkAll2_CheckedChanged);
			// 
			// ucTransferableCompany1
			// 
			this.ucTransferableCompany1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucTransferableCompany1.Location = new System.Drawing.Point(114, 622);
			this.ucTransferableCompany1.Name = "ucTransferableCompany1";
			this.ucTransferableCompany1.Size = new System.Drawing.Size(469, 220);
			this.ucTransferableCompany1.TabIndex = 21;
			this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany_SelectedCompaniesChanged);
			// 
			// chkIncludeMechanic
			// 
			this.chkIncludeMechanic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkIncludeMechanic.Location = new System.Drawing.Point(137, 477);
			this.chkIncludeMechanic.Name = "chkIncludeMechanic";
			this.chkIncludeMechanic.Size = new System.Drawing.Size(13, 13);
			this.chkIncludeMechanic.TabIndex = 25;
			this.chkIncludeMechanic.UseVisualStyleBackColor = false;
			this.chkIncludeMechanic.CheckedChanged += new System.EventHandler(this.chkIncludeMechanic_CheckedChanged);
			// 
			// dgMechanic
			// 
			this.dgMechanic.AllowColumnMoving = false;
			this.dgMechanic.AllowColumnResizing = false;
			this.dgMechanic.AllowMouseWheelScroll = true;
			this.dgMechanic.AllowRowDelete = false;
			this.dgMechanic.AllowRowMoving = false;
			this.dgMechanic.AllowRowResizing = false;
			this.dgMechanic.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgMechanic.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgMechanic.CannotMoveRowsBefore = -1;
			this.dgMechanic.CaptionVisible = false;
			this.dgMechanic.CatchCmdKeys = false;
			this.dgMechanic.DataMember = "";
			this.dgMechanic.FlatMode = true;
			this.dgMechanic.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgMechanic.HScrollPosition = 0;
			this.dgMechanic.IgnoreMiddleClick = false;
			this.dgMechanic.IntelligentContextMenu = null;
			this.dgMechanic.KeyboardComboBox = false;
			this.dgMechanic.Location = new System.Drawing.Point(114, 471);
			this.dgMechanic.Name = "dgMechanic";
			this.dgMechanic.OnlyDoubleClickOnCell = true;
			this.dgMechanic.OnlySelectEntireRow = false;
			this.dgMechanic.OnlySelectOneRow = false;
			this.dgMechanic.OnlySingleClickOnCell = false;
			this.dgMechanic.RequireMouseDownBeforeMouseUp = false;
			this.dgMechanic.RightMouseSelects = false;
			this.dgMechanic.RowHeadersVisible = false;
			this.dgMechanic.SelectEntireRowOnCellClick = true;
			this.dgMechanic.Size = new System.Drawing.Size(439, 124);
			this.dgMechanic.TabIndex = 19;
			this.dgMechanic.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
			this.dgMechanic.VScrollPosition = 0;
			// 
			// tableStylesCollection2
			// 
			this.tableStylesCollection2.DataGrid = this.dgMechanic;
			this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEMechanic,
            this.col_Mechanic});
			this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection2.MappingName = "Mechanic";
			this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_USEMechanic
			// 
			this.col_USEMechanic.CellFormatHandler = null;
			this.col_USEMechanic.ColumnNumber = 0;
			this.col_USEMechanic.MappingName = "USE";
			this.col_USEMechanic.PaintRed = false;
			this.col_USEMechanic.ReadOnly = true;
			this.col_USEMechanic.SingleClickCheckBoxChange = true;
			this.col_USEMechanic.Width = 75;
			// 
			// col_Mechanic
			// 
			this.col_Mechanic.CellFormatHandler = null;
			this.col_Mechanic.ColumnNumber = 0;
			this.col_Mechanic.Format = "";
			this.col_Mechanic.FormatInfo = null;
			this.col_Mechanic.HeaderText = "Mechanic";
			this.col_Mechanic.IsPhoneNumber = false;
			this.col_Mechanic.MakeCellsUnEditable = false;
			this.col_Mechanic.MappingName = "Mechanic";
			this.col_Mechanic.MaxLength = 32767;
			this.col_Mechanic.NullText = "";
			this.col_Mechanic.ReadOnly = true;
			this.col_Mechanic.Width = 75;
			// 
			// ucVehicleCost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkIncludeMechanic);
			this.Controls.Add(this.dgMechanic);
			this.Controls.Add(this.ucTransferableCompany1);
			this.Controls.Add(this.chkAll2);
			this.Controls.Add(this.gAssetType);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.dgCostCategories);
			this.Controls.Add(this.dgAssets);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "ucVehicleCost";
			this.Size = new System.Drawing.Size(607, 898);
			((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCostCategories)).EndInit();
			this.gAssetType.ResumeLayout(false);
			this.gAssetType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMechanic)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public TxInterface.TxDateTimePicker dtpStart;
		public TxInterface.TxDateTimePicker dtpEnd;
		private TxInterface.TableStylesCollection tableStylesCollection1;
		private TxInterface.BoolColumn col_USE;
		private TxInterface.TextBoxColumn col_Name;
		public TxInterface.TxDataGrid dgAssets;
		private TxInterface.TxDataGrid dgCostCategories;
		private TxInterface.TableStylesCollection tscCostCategories;
		private TxInterface.TextBoxColumn colCost;
		private TxInterface.BoolColumn colInclude;
		private System.Windows.Forms.CheckBox chkAll;
		public System.Windows.Forms.RadioButton rdoTrucks;
		private System.Windows.Forms.RadioButton rdoContainers;
		private System.Windows.Forms.GroupBox gAssetType;
		private System.Windows.Forms.CheckBox chkAll2;
        public JalreRa.TransferableCompanySelection.ucTransferableCompany ucTransferableCompany1;
		private System.Windows.Forms.CheckBox chkIncludeMechanic;
		public TxInterface.TxDataGrid dgMechanic;
		private TxInterface.TableStylesCollection tableStylesCollection2;
		private TxInterface.BoolColumn col_USEMechanic;
		private TxInterface.TextBoxColumn col_Mechanic;
	}
}
