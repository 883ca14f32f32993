namespace JalreRa.ReportCenter.PartsNotUsed
{
    partial class ucPartsNotUsed
    {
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
            this.rdoRecevieRange = new System.Windows.Forms.RadioButton();
            this.radRange = new System.Windows.Forms.RadioButton();
            this.radAllDate = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.dgRepGroup = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.colGroupDesc = new TxInterface.TextBoxColumn();
            this.colInclude = new TxInterface.BoolColumn();
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.chkQTYOnHand = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRepGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoRecevieRange);
            this.groupBox1.Controls.Add(this.radRange);
            this.groupBox1.Controls.Add(this.radAllDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtpEnd);
            this.groupBox1.Controls.Add(this.dtpStart);
            this.groupBox1.Location = new System.Drawing.Point(3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(751, 142);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Date Parameters";
            // 
            // rdoRecevieRange
            // 
            this.rdoRecevieRange.AutoSize = true;
            this.rdoRecevieRange.Location = new System.Drawing.Point(285, 73);
            this.rdoRecevieRange.Name = "rdoRecevieRange";
            this.rdoRecevieRange.Size = new System.Drawing.Size(302, 17);
            this.rdoRecevieRange.TabIndex = 15;
            this.rdoRecevieRange.Text = "Parts received/purchased in date range, but not yet used";
            this.rdoRecevieRange.UseVisualStyleBackColor = true;
            this.rdoRecevieRange.CheckedChanged += new System.EventHandler(this.rdoRecevieRange_CheckedChanged);
            // 
            // radRange
            // 
            this.radRange.AutoSize = true;
            this.radRange.Location = new System.Drawing.Point(20, 73);
            this.radRange.Name = "radRange";
            this.radRange.Size = new System.Drawing.Size(162, 17);
            this.radRange.TabIndex = 1;
            this.radRange.Text = "Parts not used in date range";
            this.radRange.UseVisualStyleBackColor = true;
            this.radRange.CheckedChanged += new System.EventHandler(this.radRange_CheckedChanged);
            // 
            // radAllDate
            // 
            this.radAllDate.AutoSize = true;
            this.radAllDate.Checked = true;
            this.radAllDate.Location = new System.Drawing.Point(19, 33);
            this.radAllDate.Name = "radAllDate";
            this.radAllDate.Size = new System.Drawing.Size(107, 17);
            this.radAllDate.TabIndex = 0;
            this.radAllDate.TabStop = true;
            this.radAllDate.Text = "Parts never used";
            this.radAllDate.UseVisualStyleBackColor = true;
            this.radAllDate.CheckedChanged += new System.EventHandler(this.radAllDate_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(283, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 14;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(29, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 23);
            this.label1.TabIndex = 13;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(310, 103);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(189, 21);
            this.dtpEnd.TabIndex = 3;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(73, 103);
            this.dtpStart.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(199, 21);
            this.dtpStart.TabIndex = 2;
            // 
            // chkInclude
            // 
            this.chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkInclude.Location = new System.Drawing.Point(323, 190);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(13, 13);
            this.chkInclude.TabIndex = 3;
            this.chkInclude.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // dgRepGroup
            // 
            this.dgRepGroup.AllowColumnMoving = false;
            this.dgRepGroup.AllowColumnResizing = false;
            this.dgRepGroup.AllowMouseWheelScroll = true;
            this.dgRepGroup.AllowRowDelete = false;
            this.dgRepGroup.AllowRowMoving = false;
            this.dgRepGroup.AllowRowResizing = false;
            this.dgRepGroup.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgRepGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRepGroup.CannotMoveRowsBefore = -1;
            this.dgRepGroup.CaptionVisible = false;
            this.dgRepGroup.CatchCmdKeys = false;
            this.dgRepGroup.DataMember = "";
            this.dgRepGroup.FlatMode = true;
            this.dgRepGroup.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRepGroup.HScrollPosition = 0;
            this.dgRepGroup.IgnoreMiddleClick = false;
            this.dgRepGroup.IntelligentContextMenu = null;
            this.dgRepGroup.KeyboardComboBox = false;
            this.dgRepGroup.Location = new System.Drawing.Point(10, 189);
            this.dgRepGroup.Name = "dgRepGroup";
            this.dgRepGroup.OnlyDoubleClickOnCell = true;
            this.dgRepGroup.OnlySelectEntireRow = false;
            this.dgRepGroup.OnlySelectOneRow = false;
            this.dgRepGroup.OnlySingleClickOnCell = false;
            this.dgRepGroup.RequireMouseDownBeforeMouseUp = false;
            this.dgRepGroup.RightMouseSelects = false;
            this.dgRepGroup.SelectEntireRowOnCellClick = false;
            this.dgRepGroup.Size = new System.Drawing.Size(370, 122);
            this.dgRepGroup.TabIndex = 4;
            this.dgRepGroup.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgRepGroup.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgRepGroup;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colGroupDesc,
            this.colInclude});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "REPGROUPS";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colGroupDesc
            // 
            this.colGroupDesc.CellFormatHandler = null;
            this.colGroupDesc.ColumnNumber = 0;
            this.colGroupDesc.Format = "";
            this.colGroupDesc.FormatInfo = null;
            this.colGroupDesc.HeaderText = "Part Type";
            this.colGroupDesc.IsPhoneNumber = false;
            this.colGroupDesc.MakeCellsUnEditable = true;
            this.colGroupDesc.MappingName = "CD46_DESC";
            this.colGroupDesc.MaxLength = 32767;
            this.colGroupDesc.NullText = "";
            this.colGroupDesc.ReadOnly = true;
            this.colGroupDesc.Width = 300;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "INCLUDE";
            this.colInclude.NullValue = "False";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 40;
            // 
            // chkInactive
            // 
            this.chkInactive.AutoSize = true;
            this.chkInactive.Location = new System.Drawing.Point(21, 161);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(129, 17);
            this.chkInactive.TabIndex = 2;
            this.chkInactive.Text = "Include inactive parts";
            this.chkInactive.UseVisualStyleBackColor = true;
            // 
            // chkQTYOnHand
            // 
            this.chkQTYOnHand.AutoSize = true;
            this.chkQTYOnHand.Location = new System.Drawing.Point(192, 161);
            this.chkQTYOnHand.Name = "chkQTYOnHand";
            this.chkQTYOnHand.Size = new System.Drawing.Size(192, 17);
            this.chkQTYOnHand.TabIndex = 5;
            this.chkQTYOnHand.Text = "Only show parts with QTY on hand";
            this.chkQTYOnHand.UseVisualStyleBackColor = true;
            // 
            // ucPartsNotUsed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkQTYOnHand);
            this.Controls.Add(this.chkInactive);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkInclude);
            this.Controls.Add(this.dgRepGroup);
            this.Name = "ucPartsNotUsed";
            this.Size = new System.Drawing.Size(767, 369);
            this.Load += new System.EventHandler(this.ucPartsNotUsed_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRepGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

  
        #endregion
    }
}
