namespace JalreRa.ReportCenter.RouteAuditSummary
{
    partial class ucRouteAuditSummary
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
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 40);
            this.label6.Name = "label6";
            this.label6.TabIndex = 6;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(112, 40);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.TabIndex = 7;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(112, 12);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucRouteAuditSummary
            // 
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Name = "ucRouteAuditSummary";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucRouteAuditSummary_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
    }
}
