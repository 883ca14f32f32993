namespace JalreRa.ReportCenter.IndirectLabor
{
    partial class ucIndirectLabor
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
            this.dgMechanics = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE = new TxInterface.BoolColumn();
            this.col_NAME = new TxInterface.TextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.dgLTypes = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USE2 = new TxInterface.BoolColumn();
            this.col_DESC2 = new TxInterface.TextBoxColumn();
            this.radMechanic = new System.Windows.Forms.RadioButton();
            this.radLaborType = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgMechanics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLTypes)).BeginInit();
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
            this.label3.Text = "Mechanics:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgMechanics
            // 
            this.dgMechanics.CaptionVisible = false;
            this.dgMechanics.DataMember = "";
            this.dgMechanics.Location = new System.Drawing.Point(134, 80);
            this.dgMechanics.Name = "dgMechanics";
            this.dgMechanics.Size = new System.Drawing.Size(300, 200);
            this.dgMechanics.TabIndex = 5;
            this.dgMechanics.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgMechanics;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE,
            this.col_NAME});
            this.tableStylesCollection1.MappingName = "RM04";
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
            this.col_NAME.HeaderText = "Mechanic";
            this.col_NAME.MakeCellsUnEditable = true;
            this.col_NAME.MappingName = "NAME";
            this.col_NAME.Width = 220;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 290);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Labor Types:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgLTypes
            // 
            this.dgLTypes.CaptionVisible = false;
            this.dgLTypes.DataMember = "";
            this.dgLTypes.Location = new System.Drawing.Point(134, 290);
            this.dgLTypes.Name = "dgLTypes";
            this.dgLTypes.Size = new System.Drawing.Size(300, 150);
            this.dgLTypes.TabIndex = 7;
            this.dgLTypes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgLTypes;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE2,
            this.col_DESC2});
            this.tableStylesCollection2.MappingName = "CD37";
            // 
            // col_USE2
            // 
            this.col_USE2.AllowNull = false;
            this.col_USE2.MappingName = "USE";
            this.col_USE2.SingleClickCheckBoxChange = true;
            this.col_USE2.Width = 40;
            // 
            // col_DESC2
            // 
            this.col_DESC2.HeaderText = "Labor Type";
            this.col_DESC2.MakeCellsUnEditable = true;
            this.col_DESC2.MappingName = "CD37_DESC";
            this.col_DESC2.Width = 220;
            // 
            // radMechanic
            // 
            this.radMechanic.Checked = true;
            this.radMechanic.Location = new System.Drawing.Point(134, 450);
            this.radMechanic.Name = "radMechanic";
            this.radMechanic.Size = new System.Drawing.Size(150, 20);
            this.radMechanic.TabIndex = 8;
            this.radMechanic.TabStop = true;
            this.radMechanic.Text = "Group by Mechanics";
            // 
            // radLaborType
            // 
            this.radLaborType.Location = new System.Drawing.Point(290, 450);
            this.radLaborType.Name = "radLaborType";
            this.radLaborType.Size = new System.Drawing.Size(150, 20);
            this.radLaborType.TabIndex = 9;
            this.radLaborType.Text = "Group by Labor Types";
            // 
            // ucIndirectLabor
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.radLaborType);
            this.Controls.Add(this.radMechanic);
            this.Controls.Add(this.dgLTypes);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgMechanics);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucIndirectLabor";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.dgMechanics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLTypes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label3;
        public TxInterface.TxDataGrid dgMechanics;
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE;
        private TxInterface.TextBoxColumn col_NAME;
        private System.Windows.Forms.Label label4;
        public TxInterface.TxDataGrid dgLTypes;
        private TxInterface.TableStylesCollection tableStylesCollection2;
        private TxInterface.BoolColumn col_USE2;
        private TxInterface.TextBoxColumn col_DESC2;
        public System.Windows.Forms.RadioButton radMechanic;
        public System.Windows.Forms.RadioButton radLaborType;
        private System.ComponentModel.IContainer components;
    }
}
