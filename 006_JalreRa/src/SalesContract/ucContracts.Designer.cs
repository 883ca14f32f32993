namespace JalreRa.SalesContract
{
    partial class ucContracts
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgContracts = new System.Windows.Forms.DataGridView();
            this.colContractNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExistingSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAccountNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPropectCustomerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServiceSiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSiteAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSalesRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFinalizeStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEstimatedRevenue = new TxInterface.DataGridViewMaskedTextBoxColumn();
            this.colPoNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExistingCustomer = new System.Windows.Forms.DataGridViewImageColumn();
            this.colContractId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsContracts = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgContracts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgContracts
            // 
            this.dgContracts.AllowUserToAddRows = false;
            this.dgContracts.AllowUserToDeleteRows = false;
            this.dgContracts.AllowUserToResizeColumns = false;
            this.dgContracts.AllowUserToResizeRows = false;
            this.dgContracts.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgContracts.CausesValidation = false;
            this.dgContracts.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgContracts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgContracts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgContracts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colContractNumber,
            this.colExistingSite,
            this.colAccountNumber,
            this.colPropectCustomerName,
            this.colServiceSiteName,
            this.colSiteAddress,
            this.colSalesRep,
            this.colDate,
            this.colStatus,
            this.colFinalizeStatus,
            this.colType,
            this.colEstimatedRevenue,
            this.colPoNumber,
            this.colExistingCustomer,
            this.colContractId});
            this.dgContracts.ContextMenuStrip = this.cmsContracts;
            this.dgContracts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgContracts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgContracts.Location = new System.Drawing.Point(0, 0);
            this.dgContracts.MultiSelect = false;
            this.dgContracts.Name = "dgContracts";
            this.dgContracts.ReadOnly = true;
            this.dgContracts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgContracts.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgContracts.RowHeadersVisible = false;
            this.dgContracts.RowHeadersWidth = 25;
            this.dgContracts.RowTemplate.Height = 18;
            this.dgContracts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgContracts.ShowCellToolTips = false;
            this.dgContracts.Size = new System.Drawing.Size(786, 388);
            this.dgContracts.TabIndex = 65;
            this.dgContracts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgContracts_CellDoubleClick);
            this.dgContracts.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgContracts_CellFormatting);
            this.dgContracts.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgContracts_ColumnHeaderMouseClick);
            this.dgContracts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgContracts_MouseDown);
            // 
            // colContractNumber
            // 
            this.colContractNumber.DataPropertyName = "CONTH_NUMB";
            this.colContractNumber.HeaderText = "Contract#";
            this.colContractNumber.Name = "colContractNumber";
            this.colContractNumber.ReadOnly = true;
            this.colContractNumber.Width = 90;
            // 
            // colExistingSite
            // 
            this.colExistingSite.DataPropertyName = "ExistingSite";
            this.colExistingSite.HeaderText = "";
            this.colExistingSite.Name = "colExistingSite";
            this.colExistingSite.ReadOnly = true;
            this.colExistingSite.Visible = false;
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.DataPropertyName = "AccountNumber";
            this.colAccountNumber.HeaderText = "Account #";
            this.colAccountNumber.Name = "colAccountNumber";
            this.colAccountNumber.ReadOnly = true;
            // 
            // colPropectCustomerName
            // 
            this.colPropectCustomerName.DataPropertyName = "CustomerName";
            this.colPropectCustomerName.HeaderText = "Prospect/Customer Name";
            this.colPropectCustomerName.Name = "colPropectCustomerName";
            this.colPropectCustomerName.ReadOnly = true;
            this.colPropectCustomerName.Width = 150;
            // 
            // colServiceSiteName
            // 
            this.colServiceSiteName.DataPropertyName = "SiteName";
            this.colServiceSiteName.HeaderText = "Site Name";
            this.colServiceSiteName.Name = "colServiceSiteName";
            this.colServiceSiteName.ReadOnly = true;
            this.colServiceSiteName.Width = 150;
            // 
            // colSiteAddress
            // 
            this.colSiteAddress.DataPropertyName = "SiteAddress";
            this.colSiteAddress.HeaderText = "Site Address";
            this.colSiteAddress.Name = "colSiteAddress";
            this.colSiteAddress.ReadOnly = true;
            this.colSiteAddress.Width = 90;
            // 
            // colSalesRep
            // 
            this.colSalesRep.DataPropertyName = "SalesRep";
            this.colSalesRep.HeaderText = "Sales Rep";
            this.colSalesRep.Name = "colSalesRep";
            this.colSalesRep.ReadOnly = true;
            this.colSalesRep.Width = 90;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "CONTH_STARTDATE";
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 89;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 150;
            // 
            // colFinalizeStatus
            // 
            this.colFinalizeStatus.DataPropertyName = "CONTH_FINALIZED";
            this.colFinalizeStatus.HeaderText = "Finalize";
            this.colFinalizeStatus.Name = "colFinalizeStatus";
            this.colFinalizeStatus.ReadOnly = true;
            this.colFinalizeStatus.Width = 90;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "ContractType";
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 90;
            // 
            // colEstimatedRevenue
            // 
            this.colEstimatedRevenue.AllowNegetives = false;
            this.colEstimatedRevenue.AllowNullValue = false;
            this.colEstimatedRevenue.DataPropertyName = "CONTH_ESTREV";
            this.colEstimatedRevenue.DefaultMeridiem = null;
            this.colEstimatedRevenue.HeaderText = "Estimated Revenue";
            this.colEstimatedRevenue.Mask = TxInterface.Mask.None;
            this.colEstimatedRevenue.MaxDecimalPlaces = 0;
            this.colEstimatedRevenue.MaxIntegerPlaces = 0;
            this.colEstimatedRevenue.MaxLength = 0;
            this.colEstimatedRevenue.Name = "colEstimatedRevenue";
            this.colEstimatedRevenue.ReadOnly = true;
            this.colEstimatedRevenue.UseErrorNotification = false;
            this.colEstimatedRevenue.ValidatingType = null;
            this.colEstimatedRevenue.Visible = false;
            this.colEstimatedRevenue.Width = 90;
            // 
            // colPoNumber
            // 
            this.colPoNumber.DataPropertyName = "CONTH_PONUM";
            this.colPoNumber.HeaderText = "PO Number";
            this.colPoNumber.Name = "colPoNumber";
            this.colPoNumber.ReadOnly = true;
            this.colPoNumber.Width = 90;
            // 
            // colExistingCustomer
            // 
            this.colExistingCustomer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colExistingCustomer.DataPropertyName = "siteImage";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colExistingCustomer.DefaultCellStyle = dataGridViewCellStyle3;
            this.colExistingCustomer.HeaderText = "Existing Customer";
            this.colExistingCustomer.Name = "colExistingCustomer";
            this.colExistingCustomer.ReadOnly = true;
            this.colExistingCustomer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colExistingCustomer.Width = 99;
            // 
            // colContractId
            // 
            this.colContractId.DataPropertyName = "CONTH_ID";
            this.colContractId.HeaderText = "Contract Id";
            this.colContractId.Name = "colContractId";
            this.colContractId.ReadOnly = true;
            this.colContractId.Visible = false;
            // 
            // cmsContracts
            // 
            this.cmsContracts.Name = "cmsContracts";
            this.cmsContracts.Size = new System.Drawing.Size(61, 4);
            // 
            // ucContracts
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.dgContracts);
            this.Name = "ucContracts";
            this.Size = new System.Drawing.Size(786, 388);
            this.Load += new System.EventHandler(this.ucContracts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgContracts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgContracts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContractNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExistingSite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccountNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPropectCustomerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colServiceSiteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSiteAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSalesRep;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFinalizeStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private TxInterface.DataGridViewMaskedTextBoxColumn colEstimatedRevenue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPoNumber;
        private System.Windows.Forms.DataGridViewImageColumn colExistingCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContractId;
    }
}
