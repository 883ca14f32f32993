namespace JalreRa.ReportCenter.RouteCarryOver
{
    partial class ucRouteCarryOver
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.dgActivityCodes = new TxInterface.TxDataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityCodes)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(14, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(114, 40);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 11;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(114, 12);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkShowAll
            // 
            this.chkShowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkShowAll.Location = new System.Drawing.Point(336, 14);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(114, 18);
            this.chkShowAll.TabIndex = 12;
            this.chkShowAll.Text = "Show All Calls";
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(329, 91);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(20, 16);
            this.checkBox2.TabIndex = 17;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(9, 91);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(20, 16);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dgServiceTypes
            // 
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgServiceTypes.CannotMoveRowsBefore = -1;
            this.dgServiceTypes.CaptionVisible = false;
            this.dgServiceTypes.CatchCmdKeys = false;
            this.dgServiceTypes.DataMember = "";
            this.dgServiceTypes.FlatMode = true;
            this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgServiceTypes.HScrollPosition = 0;
            this.dgServiceTypes.IgnoreMiddleClick = false;
            this.dgServiceTypes.IntelligentContextMenu = null;
            this.dgServiceTypes.KeyboardComboBox = false;
            this.dgServiceTypes.Location = new System.Drawing.Point(325, 87);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new System.Drawing.Size(284, 268);
            this.dgServiceTypes.TabIndex = 16;
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // dgActivityCodes
            // 
            this.dgActivityCodes.AllowColumnMoving = false;
            this.dgActivityCodes.AllowColumnResizing = false;
            this.dgActivityCodes.AllowMouseWheelScroll = true;
            this.dgActivityCodes.AllowRowDelete = false;
            this.dgActivityCodes.AllowRowMoving = false;
            this.dgActivityCodes.AllowRowResizing = false;
            this.dgActivityCodes.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.dgActivityCodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgActivityCodes.CannotMoveRowsBefore = -1;
            this.dgActivityCodes.CaptionVisible = false;
            this.dgActivityCodes.CatchCmdKeys = false;
            this.dgActivityCodes.DataMember = "";
            this.dgActivityCodes.FlatMode = true;
            this.dgActivityCodes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgActivityCodes.HScrollPosition = 0;
            this.dgActivityCodes.IgnoreMiddleClick = false;
            this.dgActivityCodes.IntelligentContextMenu = null;
            this.dgActivityCodes.KeyboardComboBox = false;
            this.dgActivityCodes.Location = new System.Drawing.Point(5, 87);
            this.dgActivityCodes.Name = "dgActivityCodes";
            this.dgActivityCodes.OnlyDoubleClickOnCell = true;
            this.dgActivityCodes.OnlySelectEntireRow = false;
            this.dgActivityCodes.OnlySelectOneRow = false;
            this.dgActivityCodes.OnlySingleClickOnCell = false;
            this.dgActivityCodes.RequireMouseDownBeforeMouseUp = false;
            this.dgActivityCodes.RightMouseSelects = false;
            this.dgActivityCodes.SelectEntireRowOnCellClick = false;
            this.dgActivityCodes.Size = new System.Drawing.Size(312, 268);
            this.dgActivityCodes.TabIndex = 14;
            this.dgActivityCodes.VScrollPosition = 0;
            // 
            // ucRouteCarryOver
            // 
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.dgServiceTypes);
            this.Controls.Add(this.dgActivityCodes);
            this.Controls.Add(this.chkShowAll);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucRouteCarryOver";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgActivityCodes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private TxInterface.TxDataGrid dgServiceTypes;
        private TxInterface.TxDataGrid dgActivityCodes;
    }
}
