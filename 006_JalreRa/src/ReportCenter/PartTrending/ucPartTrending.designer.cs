namespace JalreRa.ReportCenter.PartTrending
{
    partial class ucPartTrending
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgParts = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_DESC = new TxInterface.TextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 11;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 10;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(109, 64);
            this.dtpEnd.MaxDate = new System.DateTime(2079, 1, 6, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(200, 21);
            this.dtpEnd.TabIndex = 9;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(109, 29);
            this.dtpStart.MaxDate = new System.DateTime(2079, 1, 6, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 21);
            this.dtpStart.TabIndex = 8;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = System.Drawing.Color.SeaGreen;
            this.chkAll.Location = new System.Drawing.Point(135, 105);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 13;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgParts
            // 
            this.dgParts.AllowColumnMoving = false;
            this.dgParts.AllowColumnResizing = false;
            this.dgParts.AllowMouseWheelScroll = true;
            this.dgParts.AllowRowDelete = false;
            this.dgParts.AllowRowMoving = false;
            this.dgParts.AllowRowResizing = false;
            this.dgParts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgParts.CannotMoveRowsBefore = -1;
            this.dgParts.CaptionVisible = false;
            this.dgParts.CatchCmdKeys = false;
            this.dgParts.DataMember = "";
            this.dgParts.FlatMode = true;
            this.dgParts.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgParts.HScrollPosition = 0;
            this.dgParts.IgnoreMiddleClick = false;
            this.dgParts.IntelligentContextMenu = null;
            this.dgParts.KeyboardComboBox = false;
            this.dgParts.Location = new System.Drawing.Point(109, 102);
            this.dgParts.Name = "dgParts";
            this.dgParts.OnlyDoubleClickOnCell = true;
            this.dgParts.OnlySelectEntireRow = false;
            this.dgParts.OnlySelectOneRow = true;
            this.dgParts.OnlySingleClickOnCell = false;
            this.dgParts.RequireMouseDownBeforeMouseUp = false;
            this.dgParts.RightMouseSelects = false;
            this.dgParts.SelectEntireRowOnCellClick = true;
            this.dgParts.Size = new System.Drawing.Size(365, 273);
            this.dgParts.TabIndex = 15;
            this.dgParts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgParts.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgParts;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_DESC});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "PARTS";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE
            // 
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
            this.col_DESC.HeaderText = "Part";
            this.col_DESC.IsPhoneNumber = false;
            this.col_DESC.MakeCellsUnEditable = true;
            this.col_DESC.MappingName = "DESC";
            this.col_DESC.MaxLength = 32767;
            this.col_DESC.NullText = "";
            this.col_DESC.Width = 75;
            // 
            // ucPartTrending
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.dgParts);
            this.Name = "ucPartTrending";
            this.Load += new System.EventHandler(this.ucPartTrending_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

  
        #endregion
    }
}
