using TxInterface;

namespace JalreRa.ReportCenter.ActivityReporting
{
    partial class ucActivityReporting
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
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblTicketType = new System.Windows.Forms.Label();
            this.cmbTicketType = new System.Windows.Forms.ComboBox();
            this.lblBound = new System.Windows.Forms.Label();
            this.cmbBound = new System.Windows.Forms.ComboBox();
            this.lblTicketStatus = new System.Windows.Forms.Label();
            this.cmbTicketStatus = new System.Windows.Forms.ComboBox();
            this.dgvFacility = new System.Windows.Forms.DataGridView();
            this.radByCustomer = new System.Windows.Forms.RadioButton();
            this.radByMaterial = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radSpecific = new System.Windows.Forms.RadioButton();
            this.radRange = new System.Windows.Forms.RadioButton();
            this.radGroup = new System.Windows.Forms.RadioButton();
            this.txtSpecific = new System.Windows.Forms.TextBox();
            this.txtRangeFrom = new System.Windows.Forms.TextBox();
            this.txtRangeTo = new System.Windows.Forms.TextBox();
            this.dgvGroups = new System.Windows.Forms.DataGridView();
            this.chkDetail = new System.Windows.Forms.CheckBox();
            this.chkReportSummary = new System.Windows.Forms.CheckBox();
            this.chkMaterialSummary = new System.Windows.Forms.CheckBox();
            this.chkIntercompany = new System.Windows.Forms.CheckBox();
            this.chkNonIntercompany = new System.Windows.Forms.CheckBox();
            this.chkPageBreak = new System.Windows.Forms.CheckBox();
            this.gType = new System.Windows.Forms.GroupBox();
            this.gFilter = new System.Windows.Forms.GroupBox();
            this.dgvFacilityInclude = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvFacilityDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvGroupsInclude = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvGroupsDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gType.SuspendLayout();
            this.gFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(8, 8);
            this.lblFrom.Size = new System.Drawing.Size(100, 21);
            this.lblFrom.Text = "Date From:";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFrom.Name = "lblFrom";
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFrom.Location = new System.Drawing.Point(112, 8);
            this.dtFrom.Size = new System.Drawing.Size(100, 21);
            this.dtFrom.Name = "dtFrom";
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(216, 8);
            this.lblTo.Size = new System.Drawing.Size(40, 21);
            this.lblTo.Text = "To:";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTo.Name = "lblTo";
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTo.Location = new System.Drawing.Point(260, 8);
            this.dtTo.Size = new System.Drawing.Size(100, 21);
            this.dtTo.Name = "dtTo";
            // 
            // lblTicketType
            // 
            this.lblTicketType.Location = new System.Drawing.Point(8, 36);
            this.lblTicketType.Size = new System.Drawing.Size(100, 21);
            this.lblTicketType.Text = "Ticket Type:";
            this.lblTicketType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTicketType.Name = "lblTicketType";
            // 
            // cmbTicketType
            // 
            this.cmbTicketType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketType.Location = new System.Drawing.Point(112, 36);
            this.cmbTicketType.Size = new System.Drawing.Size(140, 21);
            this.cmbTicketType.Name = "cmbTicketType";
            // 
            // lblBound
            // 
            this.lblBound.Location = new System.Drawing.Point(8, 64);
            this.lblBound.Size = new System.Drawing.Size(100, 21);
            this.lblBound.Text = "Bound:";
            this.lblBound.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBound.Name = "lblBound";
            // 
            // cmbBound
            // 
            this.cmbBound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBound.Location = new System.Drawing.Point(112, 64);
            this.cmbBound.Size = new System.Drawing.Size(140, 21);
            this.cmbBound.Name = "cmbBound";
            // 
            // lblTicketStatus
            // 
            this.lblTicketStatus.Location = new System.Drawing.Point(8, 92);
            this.lblTicketStatus.Size = new System.Drawing.Size(100, 21);
            this.lblTicketStatus.Text = "Ticket Status:";
            this.lblTicketStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTicketStatus.Name = "lblTicketStatus";
            // 
            // cmbTicketStatus
            // 
            this.cmbTicketStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketStatus.Location = new System.Drawing.Point(112, 92);
            this.cmbTicketStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbTicketStatus.Name = "cmbTicketStatus";
            // 
            // dgvFacility
            // 
            this.dgvFacility.AllowUserToAddRows = false;
            this.dgvFacility.AllowUserToDeleteRows = false;
            this.dgvFacility.AutoGenerateColumns = false;
            this.dgvFacility.Location = new System.Drawing.Point(380, 8);
            this.dgvFacility.RowHeadersVisible = false;
            this.dgvFacility.Size = new System.Drawing.Size(200, 110);
            this.dgvFacility.Name = "dgvFacility";
            // 
            // radByCustomer
            // 
            this.radByCustomer.Location = new System.Drawing.Point(8, 16);
            this.radByCustomer.Size = new System.Drawing.Size(110, 20);
            this.radByCustomer.Text = "Customer";
            this.radByCustomer.Checked = true;
            this.radByCustomer.Name = "radByCustomer";
            // 
            // radByMaterial
            // 
            this.radByMaterial.Location = new System.Drawing.Point(8, 38);
            this.radByMaterial.Size = new System.Drawing.Size(110, 20);
            this.radByMaterial.Text = "Material";
            this.radByMaterial.Name = "radByMaterial";
            // 
            // radAll
            // 
            this.radAll.Location = new System.Drawing.Point(8, 16);
            this.radAll.Size = new System.Drawing.Size(110, 20);
            this.radAll.Text = "All";
            this.radAll.Checked = true;
            this.radAll.Name = "radAll";
            // 
            // radSpecific
            // 
            this.radSpecific.Location = new System.Drawing.Point(8, 38);
            this.radSpecific.Size = new System.Drawing.Size(110, 20);
            this.radSpecific.Text = "Specific:";
            this.radSpecific.Name = "radSpecific";
            // 
            // radRange
            // 
            this.radRange.Location = new System.Drawing.Point(8, 60);
            this.radRange.Size = new System.Drawing.Size(110, 20);
            this.radRange.Text = "Range:";
            this.radRange.Name = "radRange";
            // 
            // radGroup
            // 
            this.radGroup.Location = new System.Drawing.Point(8, 82);
            this.radGroup.Size = new System.Drawing.Size(110, 20);
            this.radGroup.Text = "Groups";
            this.radGroup.Name = "radGroup";
            // 
            // txtSpecific
            // 
            this.txtSpecific.Location = new System.Drawing.Point(264, 162);
            this.txtSpecific.Size = new System.Drawing.Size(110, 21);
            this.txtSpecific.Name = "txtSpecific";
            // 
            // txtRangeFrom
            // 
            this.txtRangeFrom.Location = new System.Drawing.Point(264, 184);
            this.txtRangeFrom.Size = new System.Drawing.Size(52, 21);
            this.txtRangeFrom.Name = "txtRangeFrom";
            // 
            // txtRangeTo
            // 
            this.txtRangeTo.Location = new System.Drawing.Point(320, 184);
            this.txtRangeTo.Size = new System.Drawing.Size(52, 21);
            this.txtRangeTo.Name = "txtRangeTo";
            // 
            // dgvGroups
            // 
            this.dgvGroups.AllowUserToAddRows = false;
            this.dgvGroups.AllowUserToDeleteRows = false;
            this.dgvGroups.AutoGenerateColumns = false;
            this.dgvGroups.Location = new System.Drawing.Point(380, 124);
            this.dgvGroups.RowHeadersVisible = false;
            this.dgvGroups.Size = new System.Drawing.Size(200, 110);
            this.dgvGroups.Name = "dgvGroups";
            // 
            // chkDetail
            // 
            this.chkDetail.Location = new System.Drawing.Point(8, 248);
            this.chkDetail.Size = new System.Drawing.Size(180, 20);
            this.chkDetail.Text = "Detail";
            this.chkDetail.Checked = true;
            this.chkDetail.Name = "chkDetail";
            // 
            // chkReportSummary
            // 
            this.chkReportSummary.Location = new System.Drawing.Point(8, 270);
            this.chkReportSummary.Size = new System.Drawing.Size(180, 20);
            this.chkReportSummary.Text = "Summary";
            this.chkReportSummary.Name = "chkReportSummary";
            // 
            // chkMaterialSummary
            // 
            this.chkMaterialSummary.Location = new System.Drawing.Point(8, 292);
            this.chkMaterialSummary.Size = new System.Drawing.Size(180, 20);
            this.chkMaterialSummary.Text = "Material Summary";
            this.chkMaterialSummary.Name = "chkMaterialSummary";
            // 
            // chkIntercompany
            // 
            this.chkIntercompany.Location = new System.Drawing.Point(200, 248);
            this.chkIntercompany.Size = new System.Drawing.Size(180, 20);
            this.chkIntercompany.Text = "Intercompany Customers";
            this.chkIntercompany.Checked = true;
            this.chkIntercompany.Name = "chkIntercompany";
            // 
            // chkNonIntercompany
            // 
            this.chkNonIntercompany.Location = new System.Drawing.Point(200, 270);
            this.chkNonIntercompany.Size = new System.Drawing.Size(180, 20);
            this.chkNonIntercompany.Text = "Other Customers";
            this.chkNonIntercompany.Checked = true;
            this.chkNonIntercompany.Name = "chkNonIntercompany";
            // 
            // chkPageBreak
            // 
            this.chkPageBreak.Location = new System.Drawing.Point(200, 292);
            this.chkPageBreak.Size = new System.Drawing.Size(180, 20);
            this.chkPageBreak.Text = "Page Break";
            this.chkPageBreak.Name = "chkPageBreak";
            this.dgvFacility.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvFacilityInclude, this.dgvFacilityDesc });
            this.dgvFacilityInclude.DataPropertyName = "INCLUDE";
            this.dgvFacilityInclude.HeaderText = "";
            this.dgvFacilityInclude.Width = 30;
            this.dgvFacilityDesc.DataPropertyName = "DESCRIPTION";
            this.dgvFacilityDesc.HeaderText = "Facility";
            this.dgvFacilityDesc.ReadOnly = true;
            this.dgvFacilityDesc.Width = 150;
            this.dgvGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgvGroupsInclude, this.dgvGroupsDesc });
            this.dgvGroupsInclude.DataPropertyName = "INCLUDE";
            this.dgvGroupsInclude.HeaderText = "";
            this.dgvGroupsInclude.Width = 30;
            this.dgvGroupsDesc.DataPropertyName = "DESCRIPTION";
            this.dgvGroupsDesc.HeaderText = "Reporting Group";
            this.dgvGroupsDesc.ReadOnly = true;
            this.dgvGroupsDesc.Width = 150;
            // 
            // gType
            // 
            this.gType.Controls.Add(this.radByCustomer);
            this.gType.Controls.Add(this.radByMaterial);
            this.gType.Location = new System.Drawing.Point(8, 124);
            this.gType.Name = "gType";
            this.gType.Size = new System.Drawing.Size(120, 112);
            this.gType.TabStop = false;
            this.gType.Text = "Report By";
            // 
            // gFilter
            // 
            this.gFilter.Controls.Add(this.radAll);
            this.gFilter.Controls.Add(this.radSpecific);
            this.gFilter.Controls.Add(this.radRange);
            this.gFilter.Controls.Add(this.radGroup);
            this.gFilter.Location = new System.Drawing.Point(136, 124);
            this.gFilter.Name = "gFilter";
            this.gFilter.Size = new System.Drawing.Size(120, 112);
            this.gFilter.TabStop = false;
            this.gFilter.Text = "Which";
            // 
            // ucActivityReporting
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gType);
            this.Controls.Add(this.gFilter);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.lblTicketType);
            this.Controls.Add(this.cmbTicketType);
            this.Controls.Add(this.lblBound);
            this.Controls.Add(this.cmbBound);
            this.Controls.Add(this.lblTicketStatus);
            this.Controls.Add(this.cmbTicketStatus);
            this.Controls.Add(this.dgvFacility);
            this.Controls.Add(this.txtSpecific);
            this.Controls.Add(this.txtRangeFrom);
            this.Controls.Add(this.txtRangeTo);
            this.Controls.Add(this.dgvGroups);
            this.Controls.Add(this.chkDetail);
            this.Controls.Add(this.chkReportSummary);
            this.Controls.Add(this.chkMaterialSummary);
            this.Controls.Add(this.chkIntercompany);
            this.Controls.Add(this.chkNonIntercompany);
            this.Controls.Add(this.chkPageBreak);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucActivityReporting";
            this.Size = new System.Drawing.Size(642, 532);
            this.gType.ResumeLayout(false);
            this.gFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label lblFrom;
        public System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblTo;
        public System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblTicketType;
        public System.Windows.Forms.ComboBox cmbTicketType;
        private System.Windows.Forms.Label lblBound;
        public System.Windows.Forms.ComboBox cmbBound;
        private System.Windows.Forms.Label lblTicketStatus;
        public System.Windows.Forms.ComboBox cmbTicketStatus;
        public System.Windows.Forms.DataGridView dgvFacility;
        public System.Windows.Forms.RadioButton radByCustomer;
        public System.Windows.Forms.RadioButton radByMaterial;
        public System.Windows.Forms.RadioButton radAll;
        public System.Windows.Forms.RadioButton radSpecific;
        public System.Windows.Forms.RadioButton radRange;
        public System.Windows.Forms.RadioButton radGroup;
        public System.Windows.Forms.TextBox txtSpecific;
        public System.Windows.Forms.TextBox txtRangeFrom;
        public System.Windows.Forms.TextBox txtRangeTo;
        public System.Windows.Forms.DataGridView dgvGroups;
        public System.Windows.Forms.CheckBox chkDetail;
        public System.Windows.Forms.CheckBox chkReportSummary;
        public System.Windows.Forms.CheckBox chkMaterialSummary;
        public System.Windows.Forms.CheckBox chkIntercompany;
        public System.Windows.Forms.CheckBox chkNonIntercompany;
        public System.Windows.Forms.CheckBox chkPageBreak;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvFacilityInclude;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFacilityDesc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvGroupsInclude;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvGroupsDesc;
        private System.Windows.Forms.GroupBox gType;
        private System.Windows.Forms.GroupBox gFilter;
        private System.ComponentModel.IContainer components;
    }
}
