namespace JalreRa.AndroidMessages
{
    partial class ucDriverMessageParameter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.dgDriver = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_use = new TxInterface.BoolColumn();
            this.col_desc = new TxInterface.TextBoxColumn();
            this.chkAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).BeginInit();
            this.SuspendLayout();
            // 
            // dgDriver
            // 
            this.dgDriver.AllowColumnMoving = false;
            this.dgDriver.AllowColumnResizing = false;
            this.dgDriver.AllowMouseWheelScroll = true;
            this.dgDriver.AllowRowDelete = false;
            this.dgDriver.AllowRowMoving = false;
            this.dgDriver.AllowRowResizing = false;
            this.dgDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDriver.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDriver.CannotMoveRowsBefore = -1;
            this.dgDriver.CaptionVisible = false;
            this.dgDriver.CatchCmdKeys = false;
            this.dgDriver.DataMember = "";
            this.dgDriver.FlatMode = true;
            this.dgDriver.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDriver.HScrollPosition = 0;
            this.dgDriver.IgnoreMiddleClick = false;
            this.dgDriver.IntelligentContextMenu = null;
            this.dgDriver.KeyboardComboBox = false;
            this.dgDriver.Location = new System.Drawing.Point(0, 0);
            this.dgDriver.Name = "dgDriver";
            this.dgDriver.OnlyDoubleClickOnCell = true;
            this.dgDriver.OnlySelectEntireRow = false;
            this.dgDriver.OnlySelectOneRow = false;
            this.dgDriver.OnlySingleClickOnCell = false;
            this.dgDriver.RequireMouseDownBeforeMouseUp = false;
            this.dgDriver.RightMouseSelects = false;
            this.dgDriver.SelectEntireRowOnCellClick = true;
            this.dgDriver.Size = new System.Drawing.Size(448, 236);
            this.dgDriver.TabIndex = 1;
            this.dgDriver.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgDriver.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgDriver;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_use,
            this.col_desc});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "RM04";
            this.tableStylesCollection1.ReadOnly = true;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_use
            // 
            this.col_use.AllowNull = false;
            this.col_use.CellFormatHandler = null;
            this.col_use.ColumnNumber = 0;
            this.col_use.MappingName = "use";
            this.col_use.PaintRed = false;
            this.col_use.SingleClickCheckBoxChange = true;
            this.col_use.Width = 75;
            // 
            // col_desc
            // 
            this.col_desc.CellFormatHandler = null;
            this.col_desc.ColumnNumber = 0;
            this.col_desc.Format = "";
            this.col_desc.FormatInfo = null;
            this.col_desc.HeaderText = "Driver Name";
            this.col_desc.IsPhoneNumber = false;
            this.col_desc.MakeCellsUnEditable = false;
            this.col_desc.MappingName = "description";
            this.col_desc.MaxLength = 32767;
            this.col_desc.NullText = "";
            this.col_desc.Width = 75;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.Location = new System.Drawing.Point(34, 4);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 2;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // ucDriverMessageParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgDriver);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ucDriverMessageParameter";
            this.Size = new System.Drawing.Size(448, 236);
            this.Load += new System.EventHandler(this.ucDriverMessageParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TxInterface.TxDataGrid dgDriver;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_use;
        private TxInterface.TextBoxColumn col_desc;
        private System.Windows.Forms.CheckBox chkAll;
    }
}
