namespace JalreRa.ReportCenter.AssetPartAssociation
{
    partial class ucAssetPartAssociation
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
            this.gbReptFilter = new System.Windows.Forms.GroupBox();
            this.rbPart = new System.Windows.Forms.RadioButton();
            this.rbAsset = new System.Windows.Forms.RadioButton();
            this.chkIncludeAll = new System.Windows.Forms.CheckBox();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tscVehicle = new TxInterface.TableStylesCollection();
            this.colVehicleUse = new TxInterface.BoolColumn();
            this.colVehicleDesc = new TxInterface.TextBoxColumn();
            this.tscPart = new TxInterface.TableStylesCollection();
            this.colPartUse = new TxInterface.BoolColumn();
            this.colPartDesc = new TxInterface.TextBoxColumn();
            this.tscContainer = new TxInterface.TableStylesCollection();
            this.colContainerUse = new TxInterface.BoolColumn();
            this.colContainerDesc = new TxInterface.TextBoxColumn();
            this.gbAssetType = new System.Windows.Forms.GroupBox();
            this.rbVehicle = new System.Windows.Forms.RadioButton();
            this.rbContainer = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbGroupAsset = new System.Windows.Forms.RadioButton();
            this.gbReptFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            this.gbAssetType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbReptFilter
            // 
            this.gbReptFilter.Controls.Add(this.rbPart);
            this.gbReptFilter.Controls.Add(this.rbAsset);
            this.gbReptFilter.Location = new System.Drawing.Point(3, 61);
            this.gbReptFilter.Name = "gbReptFilter";
            this.gbReptFilter.Size = new System.Drawing.Size(292, 53);
            this.gbReptFilter.TabIndex = 12;
            this.gbReptFilter.TabStop = false;
            this.gbReptFilter.Text = "Report Filter";
            // 
            // rbPart
            // 
            this.rbPart.AutoSize = true;
            this.rbPart.Location = new System.Drawing.Point(78, 22);
            this.rbPart.Name = "rbPart";
            this.rbPart.Size = new System.Drawing.Size(45, 17);
            this.rbPart.TabIndex = 1;
            this.rbPart.Text = "Part";
            this.rbPart.UseVisualStyleBackColor = true;
            // 
            // rbAsset
            // 
            this.rbAsset.AutoSize = true;
            this.rbAsset.Checked = true;
            this.rbAsset.Location = new System.Drawing.Point(9, 22);
            this.rbAsset.Name = "rbAsset";
            this.rbAsset.Size = new System.Drawing.Size(52, 17);
            this.rbAsset.TabIndex = 0;
            this.rbAsset.TabStop = true;
            this.rbAsset.Text = "Asset";
            this.rbAsset.UseVisualStyleBackColor = true;
            this.rbAsset.CheckedChanged += new System.EventHandler(this.rbAsset_CheckedChanged);
            // 
            // chkIncludeAll
            // 
            this.chkIncludeAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkIncludeAll.Checked = true;
            this.chkIncludeAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeAll.Location = new System.Drawing.Point(19, 183);
            this.chkIncludeAll.Name = "chkIncludeAll";
            this.chkIncludeAll.Size = new System.Drawing.Size(13, 13);
            this.chkIncludeAll.TabIndex = 10;
            this.chkIncludeAll.UseVisualStyleBackColor = false;
            this.chkIncludeAll.CheckedChanged += new System.EventHandler(this.chkIncludeAll_CheckedChanged);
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
            this.dgAssets.Location = new System.Drawing.Point(0, 179);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = false;
            this.dgAssets.Size = new System.Drawing.Size(292, 350);
            this.dgAssets.TabIndex = 11;
            this.dgAssets.VScrollPosition = 0;
            // 
            // tscVehicle
            // 
            this.tscVehicle.DataGrid = this.dgAssets;
            this.tscVehicle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colVehicleUse,
            this.colVehicleDesc});
            this.tscVehicle.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscVehicle.HeaderForeColor = System.Drawing.Color.White;
            this.tscVehicle.MappingName = "Vehicle";
            this.tscVehicle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscVehicle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colVehicleUse
            // 
            this.colVehicleUse.CellFormatHandler = null;
            this.colVehicleUse.ColumnNumber = 0;
            this.colVehicleUse.MappingName = "use";
            this.colVehicleUse.PaintRed = false;
            this.colVehicleUse.SingleClickCheckBoxChange = true;
            this.colVehicleUse.Width = 75;
            // 
            // colVehicleDesc
            // 
            this.colVehicleDesc.CellFormatHandler = null;
            this.colVehicleDesc.ColumnNumber = 0;
            this.colVehicleDesc.Format = "";
            this.colVehicleDesc.FormatInfo = null;
            this.colVehicleDesc.HeaderText = "Vehicle";
            this.colVehicleDesc.IsPhoneNumber = false;
            this.colVehicleDesc.MakeCellsUnEditable = true;
            this.colVehicleDesc.MappingName = "DESC";
            this.colVehicleDesc.MaxLength = 32767;
            this.colVehicleDesc.NullText = "";
            this.colVehicleDesc.ReadOnly = true;
            this.colVehicleDesc.Width = 75;
            // 
            // tscPart
            // 
            this.tscPart.DataGrid = this.dgAssets;
            this.tscPart.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colPartUse,
            this.colPartDesc});
            this.tscPart.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscPart.HeaderForeColor = System.Drawing.Color.White;
            this.tscPart.MappingName = "Part";
            this.tscPart.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscPart.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colPartUse
            // 
            this.colPartUse.CellFormatHandler = null;
            this.colPartUse.ColumnNumber = 0;
            this.colPartUse.MappingName = "use";
            this.colPartUse.PaintRed = false;
            this.colPartUse.SingleClickCheckBoxChange = true;
            this.colPartUse.Width = 75;
            // 
            // colPartDesc
            // 
            this.colPartDesc.CellFormatHandler = null;
            this.colPartDesc.ColumnNumber = 0;
            this.colPartDesc.Format = "";
            this.colPartDesc.FormatInfo = null;
            this.colPartDesc.HeaderText = "Part";
            this.colPartDesc.IsPhoneNumber = false;
            this.colPartDesc.MakeCellsUnEditable = true;
            this.colPartDesc.MappingName = "DESC";
            this.colPartDesc.MaxLength = 32767;
            this.colPartDesc.NullText = "";
            this.colPartDesc.ReadOnly = true;
            this.colPartDesc.Width = 75;
            // 
            // tscContainer
            // 
            this.tscContainer.DataGrid = this.dgAssets;
            this.tscContainer.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colContainerUse,
            this.colContainerDesc});
            this.tscContainer.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscContainer.HeaderForeColor = System.Drawing.Color.White;
            this.tscContainer.MappingName = "Container";
            this.tscContainer.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscContainer.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colContainerUse
            // 
            this.colContainerUse.CellFormatHandler = null;
            this.colContainerUse.ColumnNumber = 0;
            this.colContainerUse.MappingName = "use";
            this.colContainerUse.PaintRed = false;
            this.colContainerUse.SingleClickCheckBoxChange = true;
            this.colContainerUse.Width = 75;
            // 
            // colContainerDesc
            // 
            this.colContainerDesc.CellFormatHandler = null;
            this.colContainerDesc.ColumnNumber = 0;
            this.colContainerDesc.Format = "";
            this.colContainerDesc.FormatInfo = null;
            this.colContainerDesc.HeaderText = "Container";
            this.colContainerDesc.IsPhoneNumber = false;
            this.colContainerDesc.MakeCellsUnEditable = true;
            this.colContainerDesc.MappingName = "DESC";
            this.colContainerDesc.MaxLength = 32767;
            this.colContainerDesc.NullText = "";
            this.colContainerDesc.ReadOnly = true;
            this.colContainerDesc.Width = 75;
            // The styles go to the grid once their mapping names are set: Mono's grid refuses two
            // styles of the same (empty) mapping name.
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscVehicle,
            this.tscPart,
            this.tscContainer});
            // 
            // gbAssetType
            // 
            this.gbAssetType.Controls.Add(this.rbVehicle);
            this.gbAssetType.Controls.Add(this.rbContainer);
            this.gbAssetType.Location = new System.Drawing.Point(3, 3);
            this.gbAssetType.Name = "gbAssetType";
            this.gbAssetType.Size = new System.Drawing.Size(292, 52);
            this.gbAssetType.TabIndex = 9;
            this.gbAssetType.TabStop = false;
            this.gbAssetType.Text = "Asset Type";
            // 
            // rbVehicle
            // 
            this.rbVehicle.AutoSize = true;
            this.rbVehicle.Checked = true;
            this.rbVehicle.Location = new System.Drawing.Point(14, 22);
            this.rbVehicle.Name = "rbVehicle";
            this.rbVehicle.Size = new System.Drawing.Size(58, 17);
            this.rbVehicle.TabIndex = 0;
            this.rbVehicle.TabStop = true;
            this.rbVehicle.Text = "Vehicle";
            this.rbVehicle.UseVisualStyleBackColor = true;
            this.rbVehicle.CheckedChanged += new System.EventHandler(this.rbVehicle_CheckedChanged);
            // 
            // rbContainer
            // 
            this.rbContainer.AutoSize = true;
            this.rbContainer.Location = new System.Drawing.Point(78, 22);
            this.rbContainer.Name = "rbContainer";
            this.rbContainer.Size = new System.Drawing.Size(72, 17);
            this.rbContainer.TabIndex = 1;
            this.rbContainer.Text = "Container";
            this.rbContainer.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.rbGroupAsset);
            this.groupBox1.Location = new System.Drawing.Point(0, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 53);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Group By";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(78, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(45, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Text = "Part";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbGroupAsset
            // 
            this.rbGroupAsset.AutoSize = true;
            this.rbGroupAsset.Checked = true;
            this.rbGroupAsset.Location = new System.Drawing.Point(9, 22);
            this.rbGroupAsset.Name = "rbGroupAsset";
            this.rbGroupAsset.Size = new System.Drawing.Size(52, 17);
            this.rbGroupAsset.TabIndex = 0;
            this.rbGroupAsset.TabStop = true;
            this.rbGroupAsset.Text = "Asset";
            this.rbGroupAsset.UseVisualStyleBackColor = true;
            // 
            // ucAssetPartAssociation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbReptFilter);
            this.Controls.Add(this.chkIncludeAll);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.gbAssetType);
            this.Name = "ucAssetPartAssociation";
            this.Load += new System.EventHandler(this.ucAssetPartAssociation_Load);
            this.gbReptFilter.ResumeLayout(false);
            this.gbReptFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            this.gbAssetType.ResumeLayout(false);
            this.gbAssetType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbReptFilter;
        public System.Windows.Forms.RadioButton rbPart;
        public System.Windows.Forms.RadioButton rbAsset;
        private System.Windows.Forms.CheckBox chkIncludeAll;
        public TxInterface.TxDataGrid dgAssets;
        private System.Windows.Forms.GroupBox gbAssetType;
        public System.Windows.Forms.RadioButton rbVehicle;
        private System.Windows.Forms.RadioButton rbContainer;
        private TxInterface.TableStylesCollection tscVehicle;
        private TxInterface.TableStylesCollection tscPart;
        private TxInterface.TableStylesCollection tscContainer;
        private TxInterface.BoolColumn colVehicleUse;
        private TxInterface.BoolColumn colPartUse;
        private TxInterface.BoolColumn colContainerUse;
        private TxInterface.TextBoxColumn colVehicleDesc;
        private TxInterface.TextBoxColumn colPartDesc;
        private TxInterface.TextBoxColumn colContainerDesc;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.RadioButton rbGroupAsset;
    }
}
