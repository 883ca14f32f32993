namespace JalreRa.ReportCenter.EmployeeLicense
{
    partial class ucEmployeeLicense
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
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.chkMStaff = new System.Windows.Forms.CheckBox();
            this.chkNMStaff = new System.Windows.Forms.CheckBox();
            this.chkInactive = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Renewal Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(134, 20);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(202, 21);
            this.dtStartDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Renewal End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(134, 48);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(202, 21);
            this.dtEndDate.TabIndex = 3;
            // 
            // chkMStaff
            // 
            this.chkMStaff.Checked = true;
            this.chkMStaff.Location = new System.Drawing.Point(134, 80);
            this.chkMStaff.Name = "chkMStaff";
            this.chkMStaff.Size = new System.Drawing.Size(202, 20);
            this.chkMStaff.TabIndex = 4;
            this.chkMStaff.Text = "Maintain-It Staff";
            // 
            // chkNMStaff
            // 
            this.chkNMStaff.Checked = true;
            this.chkNMStaff.Location = new System.Drawing.Point(134, 104);
            this.chkNMStaff.Name = "chkNMStaff";
            this.chkNMStaff.Size = new System.Drawing.Size(202, 20);
            this.chkNMStaff.TabIndex = 5;
            this.chkNMStaff.Text = "Non Maintain-It Staff";
            // 
            // chkInactive
            // 
            this.chkInactive.Location = new System.Drawing.Point(134, 128);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(202, 20);
            this.chkInactive.TabIndex = 6;
            this.chkInactive.Text = "Include Inactive Employees";
            // 
            // ucEmployeeLicense
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.chkInactive);
            this.Controls.Add(this.chkNMStaff);
            this.Controls.Add(this.chkMStaff);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucEmployeeLicense";
            this.Size = new System.Drawing.Size(642, 532);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.CheckBox chkMStaff;
        public System.Windows.Forms.CheckBox chkNMStaff;
        public System.Windows.Forms.CheckBox chkInactive;
        private System.ComponentModel.IContainer components;
    }
}
