namespace JalreRa.ReportCenter.OutstandingWarrantyCredits
{
    partial class ucOutstandingWarrantyCredits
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dgVendors = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_NAME = new TxInterface.TextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgVendors)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(134, 20);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(202, 21);
            this.dtpStart.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(134, 48);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(202, 21);
            this.dtpEnd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Vendors:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgVendors
            // 
            this.dgVendors.CaptionVisible = false;
            this.dgVendors.DataMember = "";
            this.dgVendors.Location = new System.Drawing.Point(134, 80);
            this.dgVendors.Name = "dgVendors";
            this.dgVendors.Size = new System.Drawing.Size(300, 250);
            this.dgVendors.TabIndex = 5;
            this.dgVendors.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgVendors;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_NAME});
            this.tableStylesCollection1.MappingName = "VE01";
            // 
            // col_USE
            // 
            this.col_USE.AllowNull = false;
            this.col_USE.MappingName = "USE";
            this.col_USE.SingleClickCheckBoxChange = true;
            this.col_USE.Width = 40;
            // 
            // col_NAME
            // 
            this.col_NAME.HeaderText = "Vendor";
            this.col_NAME.MakeCellsUnEditable = true;
            this.col_NAME.MappingName = "VE01_NAME";
            this.col_NAME.Width = 220;
            // 
            // ucOutstandingWarrantyCredits
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.dgVendors);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucOutstandingWarrantyCredits";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.dgVendors)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label3;
        public TxInterface.TxDataGrid dgVendors;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE;
        private TxInterface.TextBoxColumn col_NAME;
        private System.ComponentModel.IContainer components;
    }
}
