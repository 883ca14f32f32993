using TxInterface;

namespace JalreRa.ReportCenter.SalesPersonPerformance
{
    partial class ucSalesPersonPerformance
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
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radContractList = new System.Windows.Forms.RadioButton();
            this.dgvSalesPeople = new System.Windows.Forms.DataGridView();
            this.dgvCommTypes = new System.Windows.Forms.DataGridView();
            this.dgvCStatuses = new System.Windows.Forms.DataGridView();
            this.lblContractRevenue = new System.Windows.Forms.Label();
            this.txtCFrom = new TxInterface.TxMaskedTextBox();
            this.lblCTo = new System.Windows.Forms.Label();
            this.txtCTo = new TxInterface.TxMaskedTextBox();
            this.lblProspectRevenue = new System.Windows.Forms.Label();
            this.txtPFrom = new TxInterface.TxMaskedTextBox();
            this.lblPTo = new System.Windows.Forms.Label();
            this.txtPTo = new TxInterface.TxMaskedTextBox();
            this.lblPeriodType = new System.Windows.Forms.Label();
            this.cmbPeriodType = new System.Windows.Forms.ComboBox();
            this.lblPeriodFrom = new System.Windows.Forms.Label();
            this.dtPeriodFrom = new System.Windows.Forms.DateTimePicker();
            this.lblPeriodTo = new System.Windows.Forms.Label();
            this.dtPeriodTo = new System.Windows.Forms.DateTimePicker();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.dgvSalesPeopleSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvSalesPeopleDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCommTypesSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvCommTypesDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCStatusesSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvCStatusesDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.Location = new System.Drawing.Point(8, 16);
            this.radSummary.Size = new System.Drawing.Size(120, 20);
            this.radSummary.Text = "Summary";
            this.radSummary.Name = "radSummary";
            // 
            // radDetail
            // 
            this.radDetail.Location = new System.Drawing.Point(8, 38);
            this.radDetail.Size = new System.Drawing.Size(120, 20);
            this.radDetail.Text = "Detail";
            this.radDetail.Name = "radDetail";
            // 
            // radContractList
            // 
            this.radContractList.Location = new System.Drawing.Point(8, 60);
            this.radContractList.Size = new System.Drawing.Size(120, 20);
            this.radContractList.Text = "Contract List";
            this.radContractList.Name = "radContractList";
            // 
            // dgvSalesPeople
            // 
            this.dgvSalesPeople.AllowUserToAddRows = false;
            this.dgvSalesPeople.AllowUserToDeleteRows = false;
            this.dgvSalesPeople.AutoGenerateColumns = false;
            this.dgvSalesPeople.Location = new System.Drawing.Point(8, 100);
            this.dgvSalesPeople.RowHeadersVisible = false;
            this.dgvSalesPeople.Size = new System.Drawing.Size(200, 150);
            this.dgvSalesPeople.Name = "dgvSalesPeople";
            // 
            // dgvCommTypes
            // 
            this.dgvCommTypes.AllowUserToAddRows = false;
            this.dgvCommTypes.AllowUserToDeleteRows = false;
            this.dgvCommTypes.AutoGenerateColumns = false;
            this.dgvCommTypes.Location = new System.Drawing.Point(216, 100);
            this.dgvCommTypes.RowHeadersVisible = false;
            this.dgvCommTypes.Size = new System.Drawing.Size(200, 150);
            this.dgvCommTypes.Name = "dgvCommTypes";
            // 
            // dgvCStatuses
            // 
            this.dgvCStatuses.AllowUserToAddRows = false;
            this.dgvCStatuses.AllowUserToDeleteRows = false;
            this.dgvCStatuses.AutoGenerateColumns = false;
            this.dgvCStatuses.Location = new System.Drawing.Point(424, 100);
            this.dgvCStatuses.RowHeadersVisible = false;
            this.dgvCStatuses.Size = new System.Drawing.Size(200, 150);
            this.dgvCStatuses.Name = "dgvCStatuses";
            // 
            // lblContractRevenue
            // 
            this.lblContractRevenue.Location = new System.Drawing.Point(8, 260);
            this.lblContractRevenue.Size = new System.Drawing.Size(170, 21);
            this.lblContractRevenue.Text = "Contract Est. Revenue From:";
            this.lblContractRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblContractRevenue.Name = "lblContractRevenue";
            // 
            // txtCFrom
            // 
            this.txtCFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCFrom.Location = new System.Drawing.Point(180, 260);
            this.txtCFrom.Masked = TxInterface.Mask.Currency;
            this.txtCFrom.MaxDecimalPlaces = 2;
            this.txtCFrom.MaxIntegerPlaces = 12;
            this.txtCFrom.Size = new System.Drawing.Size(100, 21);
            this.txtCFrom.Text = "";
            this.txtCFrom.UnMaskedText = null;
            this.txtCFrom.Name = "txtCFrom";
            // 
            // lblCTo
            // 
            this.lblCTo.Location = new System.Drawing.Point(284, 260);
            this.lblCTo.Size = new System.Drawing.Size(30, 21);
            this.lblCTo.Text = "To:";
            this.lblCTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCTo.Name = "lblCTo";
            // 
            // txtCTo
            // 
            this.txtCTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCTo.Location = new System.Drawing.Point(318, 260);
            this.txtCTo.Masked = TxInterface.Mask.Currency;
            this.txtCTo.MaxDecimalPlaces = 2;
            this.txtCTo.MaxIntegerPlaces = 12;
            this.txtCTo.Size = new System.Drawing.Size(100, 21);
            this.txtCTo.Text = "";
            this.txtCTo.UnMaskedText = null;
            this.txtCTo.Name = "txtCTo";
            // 
            // lblProspectRevenue
            // 
            this.lblProspectRevenue.Location = new System.Drawing.Point(8, 288);
            this.lblProspectRevenue.Size = new System.Drawing.Size(170, 21);
            this.lblProspectRevenue.Text = "Prospect Est. Revenue From:";
            this.lblProspectRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProspectRevenue.Name = "lblProspectRevenue";
            // 
            // txtPFrom
            // 
            this.txtPFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPFrom.Location = new System.Drawing.Point(180, 288);
            this.txtPFrom.Masked = TxInterface.Mask.Currency;
            this.txtPFrom.MaxDecimalPlaces = 2;
            this.txtPFrom.MaxIntegerPlaces = 12;
            this.txtPFrom.Size = new System.Drawing.Size(100, 21);
            this.txtPFrom.Text = "";
            this.txtPFrom.UnMaskedText = null;
            this.txtPFrom.Name = "txtPFrom";
            // 
            // lblPTo
            // 
            this.lblPTo.Location = new System.Drawing.Point(284, 288);
            this.lblPTo.Size = new System.Drawing.Size(30, 21);
            this.lblPTo.Text = "To:";
            this.lblPTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPTo.Name = "lblPTo";
            // 
            // txtPTo
            // 
            this.txtPTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPTo.Location = new System.Drawing.Point(318, 288);
            this.txtPTo.Masked = TxInterface.Mask.Currency;
            this.txtPTo.MaxDecimalPlaces = 2;
            this.txtPTo.MaxIntegerPlaces = 12;
            this.txtPTo.Size = new System.Drawing.Size(100, 21);
            this.txtPTo.Text = "";
            this.txtPTo.UnMaskedText = null;
            this.txtPTo.Name = "txtPTo";
            // 
            // lblPeriodType
            // 
            this.lblPeriodType.Location = new System.Drawing.Point(8, 320);
            this.lblPeriodType.Size = new System.Drawing.Size(170, 21);
            this.lblPeriodType.Text = "Period Type:";
            this.lblPeriodType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPeriodType.Name = "lblPeriodType";
            // 
            // cmbPeriodType
            // 
            this.cmbPeriodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriodType.Location = new System.Drawing.Point(180, 320);
            this.cmbPeriodType.Size = new System.Drawing.Size(100, 21);
            this.cmbPeriodType.Name = "cmbPeriodType";
            // 
            // lblPeriodFrom
            // 
            this.lblPeriodFrom.Location = new System.Drawing.Point(8, 348);
            this.lblPeriodFrom.Size = new System.Drawing.Size(170, 21);
            this.lblPeriodFrom.Text = "Periods From:";
            this.lblPeriodFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPeriodFrom.Name = "lblPeriodFrom";
            // 
            // dtPeriodFrom
            // 
            this.dtPeriodFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPeriodFrom.Location = new System.Drawing.Point(180, 348);
            this.dtPeriodFrom.Size = new System.Drawing.Size(100, 21);
            this.dtPeriodFrom.Name = "dtPeriodFrom";
            // 
            // lblPeriodTo
            // 
            this.lblPeriodTo.Location = new System.Drawing.Point(284, 348);
            this.lblPeriodTo.Size = new System.Drawing.Size(30, 21);
            this.lblPeriodTo.Text = "To:";
            this.lblPeriodTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPeriodTo.Name = "lblPeriodTo";
            // 
            // dtPeriodTo
            // 
            this.dtPeriodTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPeriodTo.Location = new System.Drawing.Point(318, 348);
            this.dtPeriodTo.Size = new System.Drawing.Size(100, 21);
            this.dtPeriodTo.Name = "dtPeriodTo";
            this.dgvSalesPeople.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvSalesPeopleSelected, this.dgvSalesPeopleDesc });
            this.dgvSalesPeopleSelected.DataPropertyName = "SELECTED";
            this.dgvSalesPeopleSelected.HeaderText = "";
            this.dgvSalesPeopleSelected.Width = 30;
            this.dgvSalesPeopleDesc.DataPropertyName = "DESCRIPTION";
            this.dgvSalesPeopleDesc.HeaderText = "Sales Representative";
            this.dgvSalesPeopleDesc.ReadOnly = true;
            this.dgvSalesPeopleDesc.Width = 150;
            this.dgvCommTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvCommTypesSelected, this.dgvCommTypesDesc });
            this.dgvCommTypesSelected.DataPropertyName = "SELECTED";
            this.dgvCommTypesSelected.HeaderText = "";
            this.dgvCommTypesSelected.Width = 30;
            this.dgvCommTypesDesc.DataPropertyName = "DESCRIPTION";
            this.dgvCommTypesDesc.HeaderText = "Commission Type";
            this.dgvCommTypesDesc.ReadOnly = true;
            this.dgvCommTypesDesc.Width = 150;
            this.dgvCStatuses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvCStatusesSelected, this.dgvCStatusesDesc });
            this.dgvCStatusesSelected.DataPropertyName = "SELECTED";
            this.dgvCStatusesSelected.HeaderText = "";
            this.dgvCStatusesSelected.Width = 30;
            this.dgvCStatusesDesc.DataPropertyName = "DESCRIPTION";
            this.dgvCStatusesDesc.HeaderText = "Contract Status";
            this.dgvCStatusesDesc.ReadOnly = true;
            this.dgvCStatusesDesc.Width = 150;
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radContractList);
            this.gReportType.Location = new System.Drawing.Point(8, 4);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(200, 88);
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // ucSalesPersonPerformance
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.dgvSalesPeople);
            this.Controls.Add(this.dgvCommTypes);
            this.Controls.Add(this.dgvCStatuses);
            this.Controls.Add(this.lblContractRevenue);
            this.Controls.Add(this.txtCFrom);
            this.Controls.Add(this.lblCTo);
            this.Controls.Add(this.txtCTo);
            this.Controls.Add(this.lblProspectRevenue);
            this.Controls.Add(this.txtPFrom);
            this.Controls.Add(this.lblPTo);
            this.Controls.Add(this.txtPTo);
            this.Controls.Add(this.lblPeriodType);
            this.Controls.Add(this.cmbPeriodType);
            this.Controls.Add(this.lblPeriodFrom);
            this.Controls.Add(this.dtPeriodFrom);
            this.Controls.Add(this.lblPeriodTo);
            this.Controls.Add(this.dtPeriodTo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucSalesPersonPerformance";
            this.Size = new System.Drawing.Size(642, 532);
            this.gReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radContractList;
        public System.Windows.Forms.DataGridView dgvSalesPeople;
        public System.Windows.Forms.DataGridView dgvCommTypes;
        public System.Windows.Forms.DataGridView dgvCStatuses;
        private System.Windows.Forms.Label lblContractRevenue;
        public TxInterface.TxMaskedTextBox txtCFrom;
        private System.Windows.Forms.Label lblCTo;
        public TxInterface.TxMaskedTextBox txtCTo;
        private System.Windows.Forms.Label lblProspectRevenue;
        public TxInterface.TxMaskedTextBox txtPFrom;
        private System.Windows.Forms.Label lblPTo;
        public TxInterface.TxMaskedTextBox txtPTo;
        private System.Windows.Forms.Label lblPeriodType;
        public System.Windows.Forms.ComboBox cmbPeriodType;
        private System.Windows.Forms.Label lblPeriodFrom;
        public System.Windows.Forms.DateTimePicker dtPeriodFrom;
        private System.Windows.Forms.Label lblPeriodTo;
        public System.Windows.Forms.DateTimePicker dtPeriodTo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvSalesPeopleSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSalesPeopleDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvCommTypesSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCommTypesDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvCStatusesSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCStatusesDesc;
        private System.Windows.Forms.GroupBox gReportType;
        private System.ComponentModel.IContainer components;
    }
}
