using TxInterface;

namespace JalreRa.ReportCenter.ProspectContractListing
{
    partial class ucProspectContractListing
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
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblProspectFrom = new System.Windows.Forms.Label();
            this.udProspectFrom = new TxInterface.TxNumericUpDown();
            this.lblProspectTo = new System.Windows.Forms.Label();
            this.udProspectTo = new TxInterface.TxNumericUpDown();
            this.lblCustomerFrom = new System.Windows.Forms.Label();
            this.udCustomerFrom = new TxInterface.TxNumericUpDown();
            this.lblCustomerTo = new System.Windows.Forms.Label();
            this.udCustomerTo = new TxInterface.TxNumericUpDown();
            this.lblContractNum = new System.Windows.Forms.Label();
            this.txtContractNum = new System.Windows.Forms.TextBox();
            this.dgvContractStatus = new System.Windows.Forms.DataGridView();
            this.dgvSalesRep = new System.Windows.Forms.DataGridView();
            this.dgvContractType = new System.Windows.Forms.DataGridView();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radProspect = new System.Windows.Forms.RadioButton();
            this.radSaleRep = new System.Windows.Forms.RadioButton();
            this.radDate = new System.Windows.Forms.RadioButton();
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.gSort = new System.Windows.Forms.GroupBox();
            this.dgvContractStatusSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvContractStatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSalesRepSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvSalesRepDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvContractTypeSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvContractTypeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuspendLayout();
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.Location = new System.Drawing.Point(8, 8);
            this.lblDateFrom.Size = new System.Drawing.Size(110, 21);
            this.lblDateFrom.Text = "Start Date From:";
            this.lblDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDateFrom.Name = "lblDateFrom";
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFrom.Location = new System.Drawing.Point(120, 8);
            this.dtFrom.Size = new System.Drawing.Size(100, 21);
            this.dtFrom.Name = "dtFrom";
            // 
            // lblDateTo
            // 
            this.lblDateTo.Location = new System.Drawing.Point(220, 8);
            this.lblDateTo.Size = new System.Drawing.Size(40, 21);
            this.lblDateTo.Text = "To:";
            this.lblDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDateTo.Name = "lblDateTo";
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTo.Location = new System.Drawing.Point(264, 8);
            this.dtTo.Size = new System.Drawing.Size(100, 21);
            this.dtTo.Name = "dtTo";
            // 
            // lblProspectFrom
            // 
            this.lblProspectFrom.Location = new System.Drawing.Point(8, 36);
            this.lblProspectFrom.Size = new System.Drawing.Size(110, 21);
            this.lblProspectFrom.Text = "Prospect From:";
            this.lblProspectFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProspectFrom.Name = "lblProspectFrom";
            // 
            // udProspectFrom
            // 
            this.udProspectFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udProspectFrom.Location = new System.Drawing.Point(120, 36);
            this.udProspectFrom.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udProspectFrom.Size = new System.Drawing.Size(100, 21);
            this.udProspectFrom.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.udProspectFrom.Name = "udProspectFrom";
            // 
            // lblProspectTo
            // 
            this.lblProspectTo.Location = new System.Drawing.Point(220, 36);
            this.lblProspectTo.Size = new System.Drawing.Size(40, 21);
            this.lblProspectTo.Text = "To:";
            this.lblProspectTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProspectTo.Name = "lblProspectTo";
            // 
            // udProspectTo
            // 
            this.udProspectTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udProspectTo.Location = new System.Drawing.Point(264, 36);
            this.udProspectTo.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udProspectTo.Size = new System.Drawing.Size(100, 21);
            this.udProspectTo.Value = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udProspectTo.Name = "udProspectTo";
            // 
            // lblCustomerFrom
            // 
            this.lblCustomerFrom.Location = new System.Drawing.Point(8, 64);
            this.lblCustomerFrom.Size = new System.Drawing.Size(110, 21);
            this.lblCustomerFrom.Text = "Customer From:";
            this.lblCustomerFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCustomerFrom.Name = "lblCustomerFrom";
            // 
            // udCustomerFrom
            // 
            this.udCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerFrom.Location = new System.Drawing.Point(120, 64);
            this.udCustomerFrom.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udCustomerFrom.Size = new System.Drawing.Size(100, 21);
            this.udCustomerFrom.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.udCustomerFrom.Name = "udCustomerFrom";
            // 
            // lblCustomerTo
            // 
            this.lblCustomerTo.Location = new System.Drawing.Point(220, 64);
            this.lblCustomerTo.Size = new System.Drawing.Size(40, 21);
            this.lblCustomerTo.Text = "To:";
            this.lblCustomerTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCustomerTo.Name = "lblCustomerTo";
            // 
            // udCustomerTo
            // 
            this.udCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udCustomerTo.Location = new System.Drawing.Point(264, 64);
            this.udCustomerTo.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udCustomerTo.Size = new System.Drawing.Size(100, 21);
            this.udCustomerTo.Value = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udCustomerTo.Name = "udCustomerTo";
            // 
            // lblContractNum
            // 
            this.lblContractNum.Location = new System.Drawing.Point(8, 92);
            this.lblContractNum.Size = new System.Drawing.Size(110, 21);
            this.lblContractNum.Text = "Contract Number:";
            this.lblContractNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblContractNum.Name = "lblContractNum";
            // 
            // txtContractNum
            // 
            this.txtContractNum.Location = new System.Drawing.Point(120, 92);
            this.txtContractNum.Size = new System.Drawing.Size(100, 21);
            this.txtContractNum.Name = "txtContractNum";
            // 
            // dgvContractStatus
            // 
            this.dgvContractStatus.AllowUserToAddRows = false;
            this.dgvContractStatus.AllowUserToDeleteRows = false;
            this.dgvContractStatus.AutoGenerateColumns = false;
            this.dgvContractStatus.Location = new System.Drawing.Point(8, 124);
            this.dgvContractStatus.RowHeadersVisible = false;
            this.dgvContractStatus.Size = new System.Drawing.Size(200, 150);
            this.dgvContractStatus.Name = "dgvContractStatus";
            this.dgvContractStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvContractStatusSelected, this.dgvContractStatusDesc });
            this.dgvContractStatusSelected.DataPropertyName = "SELECTED";
            this.dgvContractStatusSelected.HeaderText = "";
            this.dgvContractStatusSelected.Width = 30;
            this.dgvContractStatusDesc.DataPropertyName = "CD34P_DESC";
            this.dgvContractStatusDesc.HeaderText = "Contract Status";
            this.dgvContractStatusDesc.ReadOnly = true;
            this.dgvContractStatusDesc.Width = 150;
            // 
            // dgvSalesRep
            // 
            this.dgvSalesRep.AllowUserToAddRows = false;
            this.dgvSalesRep.AllowUserToDeleteRows = false;
            this.dgvSalesRep.AutoGenerateColumns = false;
            this.dgvSalesRep.Location = new System.Drawing.Point(216, 124);
            this.dgvSalesRep.RowHeadersVisible = false;
            this.dgvSalesRep.Size = new System.Drawing.Size(200, 150);
            this.dgvSalesRep.Name = "dgvSalesRep";
            this.dgvSalesRep.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvSalesRepSelected, this.dgvSalesRepDesc });
            this.dgvSalesRepSelected.DataPropertyName = "SELECTED";
            this.dgvSalesRepSelected.HeaderText = "";
            this.dgvSalesRepSelected.Width = 30;
            this.dgvSalesRepDesc.DataPropertyName = "CD07_DESC";
            this.dgvSalesRepDesc.HeaderText = "Sales Rep.";
            this.dgvSalesRepDesc.ReadOnly = true;
            this.dgvSalesRepDesc.Width = 150;
            // 
            // dgvContractType
            // 
            this.dgvContractType.AllowUserToAddRows = false;
            this.dgvContractType.AllowUserToDeleteRows = false;
            this.dgvContractType.AutoGenerateColumns = false;
            this.dgvContractType.Location = new System.Drawing.Point(424, 124);
            this.dgvContractType.RowHeadersVisible = false;
            this.dgvContractType.Size = new System.Drawing.Size(200, 150);
            this.dgvContractType.Name = "dgvContractType";
            this.dgvContractType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvContractTypeSelected, this.dgvContractTypeDesc });
            this.dgvContractTypeSelected.DataPropertyName = "SELECTED";
            this.dgvContractTypeSelected.HeaderText = "";
            this.dgvContractTypeSelected.Width = 30;
            this.dgvContractTypeDesc.DataPropertyName = "CONTRACTTYPE_DESC";
            this.dgvContractTypeDesc.HeaderText = "Contract Type";
            this.dgvContractTypeDesc.ReadOnly = true;
            this.dgvContractTypeDesc.Width = 150;
            // 
            // radSummary
            // 
            this.radSummary.Location = new System.Drawing.Point(8, 16);
            this.radSummary.Size = new System.Drawing.Size(160, 20);
            this.radSummary.Text = "Summary";
            this.radSummary.Checked = true;
            this.radSummary.Name = "radSummary";
            // 
            // radDetail
            // 
            this.radDetail.Location = new System.Drawing.Point(8, 40);
            this.radDetail.Size = new System.Drawing.Size(160, 20);
            this.radDetail.Text = "Detail";
            this.radDetail.Name = "radDetail";
            // 
            // radProspect
            // 
            this.radProspect.Location = new System.Drawing.Point(8, 16);
            this.radProspect.Size = new System.Drawing.Size(160, 20);
            this.radProspect.Text = "Sort by Prospect and Customer";
            this.radProspect.Checked = true;
            this.radProspect.Name = "radProspect";
            // 
            // radSaleRep
            // 
            this.radSaleRep.Location = new System.Drawing.Point(8, 40);
            this.radSaleRep.Size = new System.Drawing.Size(160, 20);
            this.radSaleRep.Text = "Sort by Sales Rep.";
            this.radSaleRep.Name = "radSaleRep";
            // 
            // radDate
            // 
            this.radDate.Location = new System.Drawing.Point(8, 64);
            this.radDate.Size = new System.Drawing.Size(160, 20);
            this.radDate.Text = "Sort by Date";
            this.radDate.Name = "radDate";
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Location = new System.Drawing.Point(8, 280);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(200, 70);
            this.gReportType.Text = "Report Type";
            // 
            // gSort
            // 
            this.gSort.Controls.Add(this.radProspect);
            this.gSort.Controls.Add(this.radSaleRep);
            this.gSort.Controls.Add(this.radDate);
            this.gSort.Location = new System.Drawing.Point(216, 280);
            this.gSort.Name = "gSort";
            this.gSort.Size = new System.Drawing.Size(250, 94);
            this.gSort.Text = "Sort";
            // 
            // ucProspectContractListing
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.lblDateFrom);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.lblDateTo);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.lblProspectFrom);
            this.Controls.Add(this.udProspectFrom);
            this.Controls.Add(this.lblProspectTo);
            this.Controls.Add(this.udProspectTo);
            this.Controls.Add(this.lblCustomerFrom);
            this.Controls.Add(this.udCustomerFrom);
            this.Controls.Add(this.lblCustomerTo);
            this.Controls.Add(this.udCustomerTo);
            this.Controls.Add(this.lblContractNum);
            this.Controls.Add(this.txtContractNum);
            this.Controls.Add(this.dgvContractStatus);
            this.Controls.Add(this.dgvSalesRep);
            this.Controls.Add(this.dgvContractType);
            this.Controls.Add(this.gReportType);
            this.Controls.Add(this.gSort);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucProspectContractListing";
            this.Size = new System.Drawing.Size(642, 532);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label lblDateFrom;
        public System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblDateTo;
        public System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblProspectFrom;
        public TxInterface.TxNumericUpDown udProspectFrom;
        private System.Windows.Forms.Label lblProspectTo;
        public TxInterface.TxNumericUpDown udProspectTo;
        private System.Windows.Forms.Label lblCustomerFrom;
        public TxInterface.TxNumericUpDown udCustomerFrom;
        private System.Windows.Forms.Label lblCustomerTo;
        public TxInterface.TxNumericUpDown udCustomerTo;
        private System.Windows.Forms.Label lblContractNum;
        public System.Windows.Forms.TextBox txtContractNum;
        public System.Windows.Forms.DataGridView dgvContractStatus;
        public System.Windows.Forms.DataGridView dgvSalesRep;
        public System.Windows.Forms.DataGridView dgvContractType;
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radProspect;
        public System.Windows.Forms.RadioButton radSaleRep;
        public System.Windows.Forms.RadioButton radDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvContractStatusSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvContractStatusDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvSalesRepSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSalesRepDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvContractTypeSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvContractTypeDesc;
        private System.Windows.Forms.GroupBox gReportType;
        private System.Windows.Forms.GroupBox gSort;
        private System.ComponentModel.IContainer components;
    }
}
