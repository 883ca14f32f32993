using TxInterface;

namespace JalreRa.ReportCenter.PaidInterestCharge
{
    partial class ucPaidInterestCharge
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
            this.lblPaymentFrom = new System.Windows.Forms.Label();
            this.dtPaymentFrom = new System.Windows.Forms.DateTimePicker();
            this.lblPaymentTo = new System.Windows.Forms.Label();
            this.dtPaymentTo = new System.Windows.Forms.DateTimePicker();
            this.lblMiscTransCode = new System.Windows.Forms.Label();
            this.cmbMiscTransCode = new TxInterface.ComboBox();
            this.lblARAdjustCode = new System.Windows.Forms.Label();
            this.cmbARAdjustCode = new TxInterface.ComboBox();
            this.SuspendLayout();
            // 
            // lblPaymentFrom
            // 
            this.lblPaymentFrom.Location = new System.Drawing.Point(8, 8);
            this.lblPaymentFrom.Name = "lblPaymentFrom";
            this.lblPaymentFrom.Size = new System.Drawing.Size(176, 21);
            this.lblPaymentFrom.TabIndex = 0;
            this.lblPaymentFrom.Text = "Payment Date From:";
            this.lblPaymentFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtPaymentFrom
            // 
            this.dtPaymentFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPaymentFrom.Location = new System.Drawing.Point(184, 8);
            this.dtPaymentFrom.Name = "dtPaymentFrom";
            this.dtPaymentFrom.Size = new System.Drawing.Size(100, 21);
            this.dtPaymentFrom.TabIndex = 1;
            // 
            // lblPaymentTo
            // 
            this.lblPaymentTo.Location = new System.Drawing.Point(8, 36);
            this.lblPaymentTo.Name = "lblPaymentTo";
            this.lblPaymentTo.Size = new System.Drawing.Size(176, 21);
            this.lblPaymentTo.TabIndex = 2;
            this.lblPaymentTo.Text = "Payment Date To:";
            this.lblPaymentTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtPaymentTo
            // 
            this.dtPaymentTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPaymentTo.Location = new System.Drawing.Point(184, 36);
            this.dtPaymentTo.Name = "dtPaymentTo";
            this.dtPaymentTo.Size = new System.Drawing.Size(100, 21);
            this.dtPaymentTo.TabIndex = 3;
            // 
            // lblMiscTransCode
            // 
            this.lblMiscTransCode.Location = new System.Drawing.Point(8, 64);
            this.lblMiscTransCode.Name = "lblMiscTransCode";
            this.lblMiscTransCode.Size = new System.Drawing.Size(176, 21);
            this.lblMiscTransCode.TabIndex = 4;
            this.lblMiscTransCode.Text = "Miscellaneous Transaction Code:";
            this.lblMiscTransCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMiscTransCode
            // 
            this.cmbMiscTransCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMiscTransCode.Location = new System.Drawing.Point(184, 64);
            this.cmbMiscTransCode.Name = "cmbMiscTransCode";
            this.cmbMiscTransCode.Size = new System.Drawing.Size(276, 21);
            this.cmbMiscTransCode.TabIndex = 5;
            // 
            // lblARAdjustCode
            // 
            this.lblARAdjustCode.Location = new System.Drawing.Point(8, 92);
            this.lblARAdjustCode.Name = "lblARAdjustCode";
            this.lblARAdjustCode.Size = new System.Drawing.Size(176, 21);
            this.lblARAdjustCode.TabIndex = 6;
            this.lblARAdjustCode.Text = "A/R Adjustment Code:";
            this.lblARAdjustCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbARAdjustCode
            // 
            this.cmbARAdjustCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbARAdjustCode.Location = new System.Drawing.Point(184, 92);
            this.cmbARAdjustCode.Name = "cmbARAdjustCode";
            this.cmbARAdjustCode.Size = new System.Drawing.Size(276, 21);
            this.cmbARAdjustCode.TabIndex = 7;
            // 
            // ucPaidInterestCharge
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.cmbARAdjustCode);
            this.Controls.Add(this.lblARAdjustCode);
            this.Controls.Add(this.cmbMiscTransCode);
            this.Controls.Add(this.lblMiscTransCode);
            this.Controls.Add(this.dtPaymentTo);
            this.Controls.Add(this.lblPaymentTo);
            this.Controls.Add(this.dtPaymentFrom);
            this.Controls.Add(this.lblPaymentFrom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucPaidInterestCharge";
            this.Size = new System.Drawing.Size(642, 532);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label lblPaymentFrom;
        public System.Windows.Forms.DateTimePicker dtPaymentFrom;
        private System.Windows.Forms.Label lblPaymentTo;
        public System.Windows.Forms.DateTimePicker dtPaymentTo;
        private System.Windows.Forms.Label lblMiscTransCode;
        public TxInterface.ComboBox cmbMiscTransCode;
        private System.Windows.Forms.Label lblARAdjustCode;
        public TxInterface.ComboBox cmbARAdjustCode;
        private System.ComponentModel.IContainer components;
    }
}
