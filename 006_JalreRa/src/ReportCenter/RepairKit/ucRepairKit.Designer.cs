namespace JalreRa.ReportCenter.RepairKit
{
    partial class ucRepairKit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radContainer = new System.Windows.Forms.RadioButton();
            this.radVehicle = new System.Windows.Forms.RadioButton();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            this.dgKits = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USEKIT = new TxInterface.BoolColumn();
            this.col_DESCKIT = new TxInterface.TextBoxColumn();
            this.chkAllAssets = new System.Windows.Forms.CheckBox();
            this.chkAllKits = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKits)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radContainer);
            this.groupBox1.Controls.Add(this.radVehicle);
            this.groupBox1.Location = new System.Drawing.Point(17, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(198, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Asset Type";
            // 
            // radContainer
            // 
            this.radContainer.AutoSize = true;
            this.radContainer.Location = new System.Drawing.Point(109, 20);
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
            this.radVehicle.Location = new System.Drawing.Point(15, 21);
            this.radVehicle.Name = "radVehicle";
            this.radVehicle.Size = new System.Drawing.Size(58, 17);
            this.radVehicle.TabIndex = 0;
            this.radVehicle.TabStop = true;
            this.radVehicle.Text = "Vehicle";
            this.radVehicle.UseVisualStyleBackColor = true;
            this.radVehicle.CheckedChanged += new System.EventHandler(this.radVehicle_CheckedChanged);
            // 
            // dgAssets
            // 
            this.dgAssets.AllowColumnMoving = false;
            this.dgAssets.AllowColumnResizing = false;
            this.dgAssets.AllowMouseWheelScroll = true;
            this.dgAssets.AllowRowDelete = false;
            this.dgAssets.AllowRowMoving = false;
            this.dgAssets.AllowRowResizing = false;
            this.dgAssets.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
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
            this.dgAssets.Location = new System.Drawing.Point(17, 74);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.OnlyDoubleClickOnCell = true;
            this.dgAssets.OnlySelectEntireRow = false;
            this.dgAssets.OnlySelectOneRow = false;
            this.dgAssets.OnlySingleClickOnCell = false;
            this.dgAssets.RequireMouseDownBeforeMouseUp = false;
            this.dgAssets.RightMouseSelects = false;
            this.dgAssets.SelectEntireRowOnCellClick = false;
            this.dgAssets.Size = new System.Drawing.Size(269, 313);
            this.dgAssets.TabIndex = 1;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgAssets.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgAssets;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "ASSETS";
            this.tableStylesCollection1.RowHeadersVisible = false;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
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
            this.col_DESC.HeaderText = "Vehicle";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // dgKits
            // 
            this.dgKits.AllowColumnMoving = false;
            this.dgKits.AllowColumnResizing = false;
            this.dgKits.AllowMouseWheelScroll = true;
            this.dgKits.AllowRowDelete = false;
            this.dgKits.AllowRowMoving = false;
            this.dgKits.AllowRowResizing = false;
            this.dgKits.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgKits.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgKits.CannotMoveRowsBefore = -1;
            this.dgKits.CaptionVisible = false;
            this.dgKits.CatchCmdKeys = false;
            this.dgKits.DataMember = "";
            this.dgKits.FlatMode = true;
            this.dgKits.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgKits.HScrollPosition = 0;
            this.dgKits.IgnoreMiddleClick = false;
            this.dgKits.IntelligentContextMenu = null;
            this.dgKits.KeyboardComboBox = false;
            this.dgKits.Location = new System.Drawing.Point(310, 74);
            this.dgKits.Name = "dgKits";
            this.dgKits.OnlyDoubleClickOnCell = true;
            this.dgKits.OnlySelectEntireRow = false;
            this.dgKits.OnlySelectOneRow = false;
            this.dgKits.OnlySingleClickOnCell = false;
            this.dgKits.RequireMouseDownBeforeMouseUp = false;
            this.dgKits.RightMouseSelects = false;
            this.dgKits.SelectEntireRowOnCellClick = false;
            this.dgKits.Size = new System.Drawing.Size(269, 313);
            this.dgKits.TabIndex = 2;
            this.dgKits.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgKits.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgKits;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEKIT,
            this.col_DESCKIT});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "KT01";
            this.tableStylesCollection2.RowHeadersVisible = false;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USEKIT
            // 
            this.col_USEKIT.AllowNull = false;
            this.col_USEKIT.CellFormatHandler = null;
            this.col_USEKIT.ColumnNumber = 0;
            this.col_USEKIT.MappingName = "USE";
            this.col_USEKIT.PaintRed = false;
            this.col_USEKIT.SingleClickCheckBoxChange = true;
            this.col_USEKIT.Width = 75;
            // 
            // col_DESCKIT
            // 
            this.col_DESCKIT.CellFormatHandler = null;
            this.col_DESCKIT.ColumnNumber = 0;
            this.col_DESCKIT.Format = "";
            this.col_DESCKIT.FormatInfo = null;
            this.col_DESCKIT.HeaderText = "Repair Kit";
            this.col_DESCKIT.IsPhoneNumber = false;
            this.col_DESCKIT.MakeCellsUnEditable = true;
            this.col_DESCKIT.MappingName = "DESC";
            this.col_DESCKIT.MaxLength = 32767;
            this.col_DESCKIT.NullText = "";
            this.col_DESCKIT.Width = 75;
            // 
            // chkAllAssets
            // 
            this.chkAllAssets.AutoSize = true;
            this.chkAllAssets.BackColor = System.Drawing.Color.SeaGreen;
            this.chkAllAssets.Location = new System.Drawing.Point(33, 76);
            this.chkAllAssets.Name = "chkAllAssets";
            this.chkAllAssets.Size = new System.Drawing.Size(15, 14);
            this.chkAllAssets.TabIndex = 14;
            this.chkAllAssets.UseVisualStyleBackColor = false;
            this.chkAllAssets.CheckedChanged += new System.EventHandler(this.chkAllAssets_CheckedChanged);
            // 
            // chkAllKits
            // 
            this.chkAllKits.AutoSize = true;
            this.chkAllKits.BackColor = System.Drawing.Color.SeaGreen;
            this.chkAllKits.Location = new System.Drawing.Point(325, 76);
            this.chkAllKits.Name = "chkAllKits";
            this.chkAllKits.Size = new System.Drawing.Size(15, 14);
            this.chkAllKits.TabIndex = 15;
            this.chkAllKits.UseVisualStyleBackColor = false;
            this.chkAllKits.CheckedChanged += new System.EventHandler(this.chkAllKits_CheckedChanged);
            // 
            // ucRepairKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAllKits);
            this.Controls.Add(this.chkAllAssets);
            this.Controls.Add(this.dgKits);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucRepairKit";
            this.Size = new System.Drawing.Size(619, 435);
            this.Load += new System.EventHandler(this.ucRepairKit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radContainer;
        private System.Windows.Forms.RadioButton radVehicle;
        private TxInterface.TxDataGrid dgAssets;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE;
        private TxInterface.TextBoxColumn col_DESC;
        private TxInterface.TxDataGrid dgKits;
        private TxInterface.TableStylesCollection tableStylesCollection2;
        private TxInterface.BoolColumn col_USEKIT;
        private TxInterface.TextBoxColumn col_DESCKIT;
        private System.Windows.Forms.CheckBox chkAllAssets;
        private System.Windows.Forms.CheckBox chkAllKits;
    }
}
