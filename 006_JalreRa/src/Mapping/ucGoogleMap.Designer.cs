namespace JalreRa.Mapping {
    partial class ucGoogleMap {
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TxInterface.TxMenuItems txMenuItems1 = new TxInterface.TxMenuItems();
            this.pnlDirections = new System.Windows.Forms.Panel();
            this.dgDirections = new TxInterface.TxDataGrid();
            this.tscDirections = new TxInterface.TableStylesCollection();
            this.col_Directions = new TxInterface.TextBoxColumn();
            this.col_Distance = new TxInterface.TextBoxColumn();
            this.col_Duration = new TxInterface.TextBoxColumn();
            this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.contextMenu = new TxInterface.TxContextMenu();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.wbBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.sfdPrint = new System.Windows.Forms.SaveFileDialog();
            this.pnlDirections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDirections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wbBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDirections
            // 
            this.pnlDirections.BackColor = System.Drawing.Color.White;
            this.pnlDirections.Controls.Add(this.dgDirections);
            this.pnlDirections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDirections.Location = new System.Drawing.Point(0, 0);
            this.pnlDirections.Name = "pnlDirections";
            this.pnlDirections.Size = new System.Drawing.Size(150, 56);
            this.pnlDirections.TabIndex = 1;
            // 
            // dgDirections
            // 
            this.dgDirections.AllowColumnMoving = false;
            this.dgDirections.AllowColumnResizing = true;
            this.dgDirections.AllowMouseWheelScroll = true;
            this.dgDirections.AllowRowDelete = false;
            this.dgDirections.AllowRowMoving = false;
            this.dgDirections.AllowRowResizing = false;
            this.dgDirections.AllowSorting = false;
            this.dgDirections.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgDirections.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDirections.CannotMoveRowsBefore = -1;
            this.dgDirections.CaptionVisible = false;
            this.dgDirections.CatchCmdKeys = false;
            this.dgDirections.DataMember = "";
            this.dgDirections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDirections.FlatMode = true;
            this.dgDirections.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDirections.HScrollPosition = 0;
            this.dgDirections.IgnoreMiddleClick = false;
            this.dgDirections.IntelligentContextMenu = null;
            this.dgDirections.KeyboardComboBox = false;
            this.dgDirections.Location = new System.Drawing.Point(0, 0);
            this.dgDirections.Name = "dgDirections";
            this.dgDirections.OnlyDoubleClickOnCell = true;
            this.dgDirections.OnlySelectEntireRow = false;
            this.dgDirections.OnlySelectOneRow = false;
            this.dgDirections.OnlySingleClickOnCell = false;
            this.dgDirections.ReadOnly = true;
            this.dgDirections.RequireMouseDownBeforeMouseUp = false;
            this.dgDirections.RightMouseSelects = false;
            this.dgDirections.SelectEntireRowOnCellClick = false;
            this.dgDirections.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.dgDirections.Size = new System.Drawing.Size(150, 56);
            this.dgDirections.TabIndex = 100;
            this.dgDirections.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscDirections});
            this.dgDirections.VScrollPosition = 0;
            // 
            // tscDirections
            // 
            this.tscDirections.DataGrid = this.dgDirections;
            this.tscDirections.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Directions,
            this.col_Distance,
            this.col_Duration});
            this.tscDirections.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.tscDirections.HeaderForeColor = System.Drawing.Color.White;
            this.tscDirections.MappingName = "INSTRUCTIONS";
            this.tscDirections.ReadOnly = true;
            this.tscDirections.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
            this.tscDirections.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_Directions
            // 
            this.col_Directions.CellFormatHandler = null;
            this.col_Directions.ColumnNumber = 0;
            this.col_Directions.Format = "";
            this.col_Directions.FormatInfo = null;
            this.col_Directions.HeaderText = "Directions";
            this.col_Directions.IsPhoneNumber = false;
            this.col_Directions.MakeCellsUnEditable = true;
            this.col_Directions.MappingName = "DETAILS";
            this.col_Directions.MaxLength = 32767;
            this.col_Directions.NullText = "";
            this.col_Directions.ReadOnly = true;
            this.col_Directions.Width = 75;
            // 
            // col_Distance
            // 
            this.col_Distance.CellFormatHandler = null;
            this.col_Distance.ColumnNumber = 0;
            this.col_Distance.Format = "";
            this.col_Distance.FormatInfo = null;
            this.col_Distance.HeaderText = "Distance";
            this.col_Distance.IsPhoneNumber = false;
            this.col_Distance.MakeCellsUnEditable = false;
            this.col_Distance.MappingName = "DISTANCE";
            this.col_Distance.MaxLength = 32767;
            this.col_Distance.NullText = "";
            this.col_Distance.Width = 75;
            // 
            // col_Duration
            // 
            this.col_Duration.CellFormatHandler = null;
            this.col_Duration.ColumnNumber = 0;
            this.col_Duration.Format = "";
            this.col_Duration.FormatInfo = null;
            this.col_Duration.HeaderText = "Duration";
            this.col_Duration.IsPhoneNumber = false;
            this.col_Duration.MakeCellsUnEditable = false;
            this.col_Duration.MappingName = "DURATION";
            this.col_Duration.MaxLength = 32767;
            this.col_Duration.NullText = "";
            this.col_Duration.Width = 75;
            // 
            // oleDbDataAdapter1
            // 
            this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
            this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
            this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems = txMenuItems1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlDirections);
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.wbBrowser);
            this.splitContainer1.Size = new System.Drawing.Size(187, 175);
            this.splitContainer1.SplitterDistance = 56;
            this.splitContainer1.TabIndex = 2;
            // 
            // wbBrowser
            // 
            this.wbBrowser.CreationProperties = null;
            this.wbBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            this.wbBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBrowser.Location = new System.Drawing.Point(0, 0);
            this.wbBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbBrowser.Name = "wbBrowser";
            this.wbBrowser.Size = new System.Drawing.Size(187, 175);
            this.wbBrowser.TabIndex = 0;
            this.wbBrowser.ZoomFactor = 1D;
            // 
            // sfdPrint
            // 
            this.sfdPrint.DefaultExt = "pdf";
            this.sfdPrint.Filter = "PDF files|*.pdf";
            // 
            // ucGoogleMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.splitContainer1);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Name = "ucGoogleMap";
            this.Size = new System.Drawing.Size(187, 175);
            this.Load += new System.EventHandler(this.ucGoogleMap_Load);
            this.pnlDirections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDirections)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wbBrowser)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
        System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
        System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
        System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
        System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
        System.Data.OleDb.OleDbConnection oleDbConnection1;
        System.Data.OleDb.OleDbCommand oleDbCommand1;
        TxInterface.TextBoxColumn col_Directions;
        TxInterface.TextBoxColumn col_Distance;
        TxInterface.TextBoxColumn col_Duration;

        private System.Windows.Forms.Panel pnlDirections;
        protected TxInterface.TxDataGrid dgDirections;
        TxInterface.TableStylesCollection tscDirections;
        private TxInterface.TxContextMenu contextMenu;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Microsoft.Web.WebView2.WinForms.WebView2 wbBrowser;
        private System.Windows.Forms.SaveFileDialog sfdPrint;
    }
}
