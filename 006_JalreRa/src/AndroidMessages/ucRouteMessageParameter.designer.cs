namespace JalreRa.AndroidMessages
{
    partial class ucRouteMessageParameter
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
            this.dtpRouteDate = new TxInterface.TxDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dgRoutes = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_use = new TxInterface.BoolColumn();
            this.col_route = new TxInterface.TextBoxColumn();
            this.chkAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpRouteDate
            // 
            this.dtpRouteDate.AllowNoDate = false;
            this.dtpRouteDate.DateText = "Wed., May 25, 2016";
            this.dtpRouteDate.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpRouteDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpRouteDate.Format = TxInterface.DateFormats.Standard_Date;
            this.dtpRouteDate.Location = new System.Drawing.Point(66, 12);
            this.dtpRouteDate.Name = "dtpRouteDate";
            this.dtpRouteDate.Size = new System.Drawing.Size(145, 20);
            this.dtpRouteDate.TabIndex = 7;
            this.dtpRouteDate.Value = new System.DateTime(2016, 5, 25, 0, 0, 0, 0);
            this.dtpRouteDate.Leave += new System.EventHandler(this.dtpRouteDate_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Start Date:";
            // 
            // dgRoutes
            // 
            this.dgRoutes.AllowColumnMoving = false;
            this.dgRoutes.AllowColumnResizing = false;
            this.dgRoutes.AllowMouseWheelScroll = true;
            this.dgRoutes.AllowRowDelete = false;
            this.dgRoutes.AllowRowMoving = false;
            this.dgRoutes.AllowRowResizing = false;
            this.dgRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRoutes.BackgroundColor = System.Drawing.SystemColors.Control;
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
            this.dgRoutes.Location = new System.Drawing.Point(0, 38);
            this.dgRoutes.Name = "dgRoutes";
            this.dgRoutes.OnlyDoubleClickOnCell = true;
            this.dgRoutes.OnlySelectEntireRow = false;
            this.dgRoutes.OnlySelectOneRow = false;
            this.dgRoutes.OnlySingleClickOnCell = false;
            this.dgRoutes.RequireMouseDownBeforeMouseUp = false;
            this.dgRoutes.RightMouseSelects = false;
            this.dgRoutes.SelectEntireRowOnCellClick = true;
            this.dgRoutes.Size = new System.Drawing.Size(448, 198);
            this.dgRoutes.TabIndex = 8;
            this.dgRoutes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgRoutes.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgRoutes;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_use,
            this.col_route});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "RM01";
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
            // col_route
            // 
            this.col_route.CellFormatHandler = null;
            this.col_route.ColumnNumber = 0;
            this.col_route.Format = "";
            this.col_route.FormatInfo = null;
            this.col_route.HeaderText = "Route";
            this.col_route.IsPhoneNumber = false;
            this.col_route.MakeCellsUnEditable = false;
            this.col_route.MappingName = "description";
            this.col_route.MaxLength = 32767;
            this.col_route.NullText = "";
            this.col_route.Width = 75;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.Location = new System.Drawing.Point(34, 41);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 9;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // ucRouteMessageParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgRoutes);
            this.Controls.Add(this.dtpRouteDate);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "ucRouteMessageParameter";
            this.Size = new System.Drawing.Size(448, 236);
            this.Load += new System.EventHandler(this.ucRouteMessageParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TxInterface.TxDateTimePicker dtpRouteDate;
        private System.Windows.Forms.Label label3;
        private TxInterface.TxDataGrid dgRoutes;
        private System.Windows.Forms.CheckBox chkAll;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_use;
        private TxInterface.TextBoxColumn col_route;
    }
}
