namespace JalreRa.ReportCenter.Downtime
{
    partial class ucDowntime
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.GroupBox gReportType;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
        private System.Windows.Forms.CheckBox chkInclude;
        private TxInterface.TxDataGrid dgReasons;
        private TxInterface.TxDataGrid dgGroup;
        private TxInterface.TableStylesCollection tscDrivers;
        private TxInterface.BoolColumn col_Include_Driver;
        private TxInterface.TextBoxColumn col_Driver_Desc;
        private TxInterface.TableStylesCollection tscReason;
        private TxInterface.BoolColumn colInclude;
        private TxInterface.TextBoxColumn colDesc;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radRoute;
        private System.Windows.Forms.RadioButton radDriver;

        #region Designer Code
        private System.ComponentModel.IContainer components;



        private System.Windows.Forms.RadioButton radVehicle;
        private TxInterface.TableStylesCollection tscVehicles;
        private TxInterface.BoolColumn col_include_vehicle;
        private TxInterface.TextBoxColumn col_vehicle_desc;
        private TxInterface.TableStylesCollection tscRoutes;
        private TxInterface.BoolColumn col_include_route;
        private System.Windows.Forms.CheckBox chkAllReasons;
        private TxInterface.TextBoxColumn col_route_desc;


        private void InitializeComponent()
		{
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.dgReasons = new TxInterface.TxDataGrid();
            this.tscReason = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colDesc = new TxInterface.TextBoxColumn();
            this.dgGroup = new TxInterface.TxDataGrid();
            this.tscDrivers = new TxInterface.TableStylesCollection();
            this.col_Include_Driver = new TxInterface.BoolColumn();
            this.col_Driver_Desc = new TxInterface.TextBoxColumn();
            this.tscVehicles = new TxInterface.TableStylesCollection();
            this.col_include_vehicle = new TxInterface.BoolColumn();
            this.col_vehicle_desc = new TxInterface.TextBoxColumn();
            this.tscRoutes = new TxInterface.TableStylesCollection();
            this.col_include_route = new TxInterface.BoolColumn();
            this.col_route_desc = new TxInterface.TextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radVehicle = new System.Windows.Forms.RadioButton();
            this.radRoute = new System.Windows.Forms.RadioButton();
            this.radDriver = new System.Windows.Forms.RadioButton();
            this.chkAllReasons = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.gReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgReasons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroup)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(60, 28);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "From:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "To:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(60, 55);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtStartDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtEndDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(32, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 96);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Date Range";
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.groupBox2);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gReportType.Location = new System.Drawing.Point(337, 12);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(142, 96);
            this.gReportType.TabIndex = 5;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // groupBox2
            // 
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(364, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 76);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(19, 56);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 19);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(19, 29);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 19);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // chkInclude
            // 
            this.chkInclude.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkInclude.Checked = true;
            this.chkInclude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInclude.Location = new System.Drawing.Point(41, 331);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(20, 16);
            this.chkInclude.TabIndex = 6;
            this.chkInclude.UseVisualStyleBackColor = false;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // dgReasons
            // 
            this.dgReasons.AllowColumnMoving = false;
            this.dgReasons.AllowColumnResizing = false;
            this.dgReasons.AllowMouseWheelScroll = true;
            this.dgReasons.AllowRowDelete = false;
            this.dgReasons.AllowRowMoving = false;
            this.dgReasons.AllowRowResizing = false;
            this.dgReasons.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgReasons.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgReasons.CannotMoveRowsBefore = -1;
            this.dgReasons.CaptionVisible = false;
            this.dgReasons.CatchCmdKeys = false;
            this.dgReasons.DataMember = "";
            this.dgReasons.FlatMode = true;
            this.dgReasons.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgReasons.HScrollPosition = 0;
            this.dgReasons.IgnoreMiddleClick = false;
            this.dgReasons.IntelligentContextMenu = null;
            this.dgReasons.KeyboardComboBox = false;
            this.dgReasons.Location = new System.Drawing.Point(32, 114);
            this.dgReasons.Name = "dgReasons";
            this.dgReasons.OnlyDoubleClickOnCell = true;
            this.dgReasons.OnlySelectEntireRow = false;
            this.dgReasons.OnlySelectOneRow = false;
            this.dgReasons.OnlySingleClickOnCell = false;
            this.dgReasons.RequireMouseDownBeforeMouseUp = false;
            this.dgReasons.RightMouseSelects = false;
            this.dgReasons.SelectEntireRowOnCellClick = true;
            this.dgReasons.Size = new System.Drawing.Size(447, 153);
            this.dgReasons.TabIndex = 7;
            this.dgReasons.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscReason});
            this.dgReasons.VScrollPosition = 0;
            // 
            // tscReason
            // 
            this.tscReason.DataGrid = this.dgReasons;
            this.tscReason.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colDesc});
            this.tscReason.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscReason.HeaderForeColor = System.Drawing.Color.White;
            this.tscReason.MappingName = "CD22";
            this.tscReason.ReadOnly = true;
            this.tscReason.RowHeadersVisible = false;
            this.tscReason.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscReason.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.AllowNull = false;
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "include";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            // 
            // colDesc
            // 
            this.colDesc.CellFormatHandler = null;
            this.colDesc.ColumnNumber = 0;
            this.colDesc.Format = "";
            this.colDesc.FormatInfo = null;
            this.colDesc.HeaderText = "Reason";
            this.colDesc.IsPhoneNumber = false;
            this.colDesc.MakeCellsUnEditable = false;
            this.colDesc.MappingName = "DISP";
            this.colDesc.MaxLength = 32767;
            this.colDesc.NullText = "";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 75;
            // 
            // dgGroup
            // 
            this.dgGroup.AllowColumnMoving = false;
            this.dgGroup.AllowColumnResizing = false;
            this.dgGroup.AllowMouseWheelScroll = true;
            this.dgGroup.AllowRowDelete = false;
            this.dgGroup.AllowRowMoving = false;
            this.dgGroup.AllowRowResizing = false;
            this.dgGroup.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgGroup.CannotMoveRowsBefore = -1;
            this.dgGroup.CaptionVisible = false;
            this.dgGroup.CatchCmdKeys = false;
            this.dgGroup.DataMember = "";
            this.dgGroup.FlatMode = true;
            this.dgGroup.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgGroup.HScrollPosition = 0;
            this.dgGroup.IgnoreMiddleClick = false;
            this.dgGroup.IntelligentContextMenu = null;
            this.dgGroup.KeyboardComboBox = false;
            this.dgGroup.Location = new System.Drawing.Point(32, 329);
            this.dgGroup.Name = "dgGroup";
            this.dgGroup.OnlyDoubleClickOnCell = true;
            this.dgGroup.OnlySelectEntireRow = false;
            this.dgGroup.OnlySelectOneRow = false;
            this.dgGroup.OnlySingleClickOnCell = false;
            this.dgGroup.RequireMouseDownBeforeMouseUp = false;
            this.dgGroup.RightMouseSelects = false;
            this.dgGroup.SelectEntireRowOnCellClick = true;
            this.dgGroup.Size = new System.Drawing.Size(447, 211);
            this.dgGroup.TabIndex = 9;
            this.dgGroup.VScrollPosition = 0;
            // 
            // tscDrivers
            // 
            this.tscDrivers.DataGrid = this.dgGroup;
            this.tscDrivers.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Include_Driver,
            this.col_Driver_Desc});
            this.tscDrivers.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscDrivers.HeaderForeColor = System.Drawing.Color.White;
            this.tscDrivers.MappingName = "RM04";
            this.tscDrivers.ReadOnly = true;
            this.tscDrivers.RowHeadersVisible = false;
            this.tscDrivers.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscDrivers.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_Include_Driver
            // 
            this.col_Include_Driver.AllowNull = false;
            this.col_Include_Driver.CellFormatHandler = null;
            this.col_Include_Driver.ColumnNumber = 0;
            this.col_Include_Driver.MappingName = "INCLUDE";
            this.col_Include_Driver.PaintRed = false;
            this.col_Include_Driver.SingleClickCheckBoxChange = true;
            this.col_Include_Driver.Width = 40;
            // 
            // col_Driver_Desc
            // 
            this.col_Driver_Desc.CellFormatHandler = null;
            this.col_Driver_Desc.ColumnNumber = 0;
            this.col_Driver_Desc.Format = "";
            this.col_Driver_Desc.FormatInfo = null;
            this.col_Driver_Desc.HeaderText = "Driver";
            this.col_Driver_Desc.IsPhoneNumber = false;
            this.col_Driver_Desc.MakeCellsUnEditable = false;
            this.col_Driver_Desc.MappingName = "DISP";
            this.col_Driver_Desc.MaxLength = 32767;
            this.col_Driver_Desc.NullText = "";
            this.col_Driver_Desc.Width = 389;
            // 
            // tscVehicles
            // 
            this.tscVehicles.DataGrid = this.dgGroup;
            this.tscVehicles.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_include_vehicle,
            this.col_vehicle_desc});
            this.tscVehicles.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscVehicles.HeaderForeColor = System.Drawing.Color.White;
            this.tscVehicles.MappingName = "TR01";
            this.tscVehicles.ReadOnly = true;
            this.tscVehicles.RowHeadersVisible = false;
            this.tscVehicles.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscVehicles.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_include_vehicle
            // 
            this.col_include_vehicle.AllowNull = false;
            this.col_include_vehicle.CellFormatHandler = null;
            this.col_include_vehicle.ColumnNumber = 0;
            this.col_include_vehicle.MappingName = "INCLUDE";
            this.col_include_vehicle.PaintRed = false;
            this.col_include_vehicle.SingleClickCheckBoxChange = true;
            this.col_include_vehicle.Width = 40;
            // 
            // col_vehicle_desc
            // 
            this.col_vehicle_desc.CellFormatHandler = null;
            this.col_vehicle_desc.ColumnNumber = 0;
            this.col_vehicle_desc.Format = "";
            this.col_vehicle_desc.FormatInfo = null;
            this.col_vehicle_desc.HeaderText = "Truck";
            this.col_vehicle_desc.IsPhoneNumber = false;
            this.col_vehicle_desc.MakeCellsUnEditable = false;
            this.col_vehicle_desc.MappingName = "DISP";
            this.col_vehicle_desc.MaxLength = 32767;
            this.col_vehicle_desc.NullText = "";
            this.col_vehicle_desc.Width = 389;
            // 
            // tscRoutes
            // 
            this.tscRoutes.DataGrid = this.dgGroup;
            this.tscRoutes.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_include_route,
            this.col_route_desc});
            this.tscRoutes.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscRoutes.HeaderForeColor = System.Drawing.Color.White;
            this.tscRoutes.MappingName = "RM01";
            this.tscRoutes.ReadOnly = true;
            this.tscRoutes.RowHeadersVisible = false;
            this.tscRoutes.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscRoutes.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_include_route
            // 
            this.col_include_route.AllowNull = false;
            this.col_include_route.CellFormatHandler = null;
            this.col_include_route.ColumnNumber = 0;
            this.col_include_route.MappingName = "INCLUDE";
            this.col_include_route.PaintRed = false;
            this.col_include_route.SingleClickCheckBoxChange = true;
            this.col_include_route.Width = 40;
            // 
            // col_route_desc
            // 
            this.col_route_desc.CellFormatHandler = null;
            this.col_route_desc.ColumnNumber = 0;
            this.col_route_desc.Format = "";
            this.col_route_desc.FormatInfo = null;
            this.col_route_desc.HeaderText = "Route";
            this.col_route_desc.IsPhoneNumber = false;
            this.col_route_desc.MakeCellsUnEditable = false;
            this.col_route_desc.MappingName = "DISP";
            this.col_route_desc.MaxLength = 32767;
            this.col_route_desc.NullText = "";
            this.col_route_desc.Width = 389;
            // The styles go to the grid once their mapping names are set: Mono's grid refuses two
            // styles of the same (empty) mapping name.
            this.dgGroup.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscDrivers,
            this.tscVehicles,
            this.tscRoutes});
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radVehicle);
            this.groupBox3.Controls.Add(this.radRoute);
            this.groupBox3.Controls.Add(this.radDriver);
            this.groupBox3.Location = new System.Drawing.Point(32, 273);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(447, 50);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Group By";
            // 
            // radVehicle
            // 
            this.radVehicle.AutoSize = true;
            this.radVehicle.Checked = true;
            this.radVehicle.Location = new System.Drawing.Point(11, 20);
            this.radVehicle.Name = "radVehicle";
            this.radVehicle.Size = new System.Drawing.Size(51, 17);
            this.radVehicle.TabIndex = 3;
            this.radVehicle.TabStop = true;
            this.radVehicle.Text = "Truck";
            this.radVehicle.UseVisualStyleBackColor = true;
            this.radVehicle.CheckedChanged += new System.EventHandler(this.radVehicle_CheckedChanged);
            // 
            // radRoute
            // 
            this.radRoute.AutoSize = true;
            this.radRoute.Location = new System.Drawing.Point(374, 20);
            this.radRoute.Name = "radRoute";
            this.radRoute.Size = new System.Drawing.Size(54, 17);
            this.radRoute.TabIndex = 2;
            this.radRoute.Text = "Route";
            this.radRoute.UseVisualStyleBackColor = true;
            this.radRoute.CheckedChanged += new System.EventHandler(this.radRoute_CheckedChanged);
            // 
            // radDriver
            // 
            this.radDriver.AutoSize = true;
            this.radDriver.Location = new System.Drawing.Point(187, 20);
            this.radDriver.Name = "radDriver";
            this.radDriver.Size = new System.Drawing.Size(54, 17);
            this.radDriver.TabIndex = 1;
            this.radDriver.Text = "Driver";
            this.radDriver.UseVisualStyleBackColor = true;
            this.radDriver.CheckedChanged += new System.EventHandler(this.radDriver_CheckedChanged);
            // 
            // chkAllReasons
            // 
            this.chkAllReasons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllReasons.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkAllReasons.Checked = true;
            this.chkAllReasons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllReasons.Location = new System.Drawing.Point(42, 116);
            this.chkAllReasons.Name = "chkAllReasons";
            this.chkAllReasons.Size = new System.Drawing.Size(20, 16);
            this.chkAllReasons.TabIndex = 13;
            this.chkAllReasons.UseVisualStyleBackColor = false;
            this.chkAllReasons.CheckedChanged += new System.EventHandler(this.chkAllReasons_CheckedChanged);
            // 
            // ucDowntime
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkAllReasons);
            this.Controls.Add(this.chkInclude);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.dgGroup);
            this.Controls.Add(this.dgReasons);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucDowntime";
            this.Size = new System.Drawing.Size(636, 540);
            this.Load += new System.EventHandler(this.ucDowntime_Load);
            this.groupBox1.ResumeLayout(false);
            this.gReportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgReasons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgGroup)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
