using TxInterface;

namespace JalreRa.ReportCenter.AgedTrialBalance
{
    partial class ucAgedTrialBalance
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
            this.lblUpToDate = new System.Windows.Forms.Label();
            this.dtUpToDate = new System.Windows.Forms.DateTimePicker();
            this.lblCustomerFrom = new System.Windows.Forms.Label();
            this.udCustomerFrom = new TxInterface.TxNumericUpDown();
            this.lblCustomerTo = new System.Windows.Forms.Label();
            this.udCustomerTo = new TxInterface.TxNumericUpDown();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.radDetail = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).BeginInit();
            this.gReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUpToDate
            // 
            this.lblUpToDate.Location = new System.Drawing.Point(8, 8);
            this.lblUpToDate.Name = "lblUpToDate";
            this.lblUpToDate.Size = new System.Drawing.Size(120, 21);
            this.lblUpToDate.TabIndex = 0;
            this.lblUpToDate.Text = "Aged As Of:";
            this.lblUpToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtUpToDate
            // 
            this.dtUpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUpToDate.Location = new System.Drawing.Point(128, 8);
            this.dtUpToDate.Name = "dtUpToDate";
            this.dtUpToDate.Size = new System.Drawing.Size(100, 21);
            this.dtUpToDate.TabIndex = 1;
            // 
            // lblCustomerFrom
            // 
            this.lblCustomerFrom.Location = new System.Drawing.Point(8, 36);
            this.lblCustomerFrom.Name = "lblCustomerFrom";
            this.lblCustomerFrom.Size = new System.Drawing.Size(120, 21);
            this.lblCustomerFrom.TabIndex = 2;
            this.lblCustomerFrom.Text = "Customer From:";
            this.lblCustomerFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udCustomerFrom
            // 
            this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new System.Drawing.Point(128, 36);
            this.udCustomerFrom.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udCustomerFrom.Name = "udCustomerFrom";
            this.udCustomerFrom.Size = new System.Drawing.Size(100, 21);
            this.udCustomerFrom.TabIndex = 3;
            // 
            // lblCustomerTo
            // 
            this.lblCustomerTo.Location = new System.Drawing.Point(8, 64);
            this.lblCustomerTo.Name = "lblCustomerTo";
            this.lblCustomerTo.Size = new System.Drawing.Size(120, 21);
            this.lblCustomerTo.TabIndex = 4;
            this.lblCustomerTo.Text = "Customer To:";
            this.lblCustomerTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udCustomerTo
            // 
            this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new System.Drawing.Point(128, 64);
            this.udCustomerTo.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udCustomerTo.Name = "udCustomerTo";
            this.udCustomerTo.Size = new System.Drawing.Size(100, 21);
            this.udCustomerTo.TabIndex = 5;
            this.udCustomerTo.Value = new decimal(new int[] { 999999, 0, 0, 0 });
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(16, 96);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(212, 72);
            this.gReportType.TabIndex = 6;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.Location = new System.Drawing.Point(16, 20);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 20);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // radDetail
            // 
            this.radDetail.Location = new System.Drawing.Point(16, 44);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 20);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // ucAgedTrialBalance
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.udCustomerTo);
            this.Controls.Add(this.lblCustomerTo);
            this.Controls.Add(this.udCustomerFrom);
            this.Controls.Add(this.lblCustomerFrom);
            this.Controls.Add(this.dtUpToDate);
            this.Controls.Add(this.lblUpToDate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucAgedTrialBalance";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCustomerTo)).EndInit();
            this.gReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label lblUpToDate;
        public System.Windows.Forms.DateTimePicker dtUpToDate;
        private System.Windows.Forms.Label lblCustomerFrom;
        public TxInterface.TxNumericUpDown udCustomerFrom;
        private System.Windows.Forms.Label lblCustomerTo;
        public TxInterface.TxNumericUpDown udCustomerTo;
        private System.Windows.Forms.GroupBox gReportType;
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.RadioButton radDetail;
        private System.ComponentModel.IContainer components;
    }
}
