namespace JalreRa.ReportCenter.AssetMaintenanceHistory
{
    partial class ucAssetMaintenanceHistory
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
            this.rdoTrucks = new System.Windows.Forms.RadioButton();
            this.rdoContainers = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAssetType = new TxInterface.ComboBox();
            this.ucTransferable = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.chkNoSubsystem = new System.Windows.Forms.CheckBox();
            this.chkNoPart = new System.Windows.Forms.CheckBox();
            this.chkNoMechanic = new System.Windows.Forms.CheckBox();
            this.dgAssets = new TxInterface.TxDataGrid();
            this.tscAssets = new TxInterface.TableStylesCollection();
            this.col_USEAsset = new TxInterface.BoolColumn();
            this.col_DESCAsset = new TxInterface.TextBoxColumn();
            this.dgComponents = new TxInterface.TxDataGrid();
            this.tscComponents = new TxInterface.TableStylesCollection();
            this.col_USEComponent = new TxInterface.BoolColumn();
            this.col_DESCComponent = new TxInterface.TextBoxColumn();
            this.dgMechanics = new TxInterface.TxDataGrid();
            this.tscMechanics = new TxInterface.TableStylesCollection();
            this.col_USEMechanic = new TxInterface.BoolColumn();
            this.col_DESCMechanic = new TxInterface.TextBoxColumn();
            this.dgParts = new TxInterface.TxDataGrid();
            this.tscParts = new TxInterface.TableStylesCollection();
            this.col_USEPart = new TxInterface.BoolColumn();
            this.col_DESCPart = new TxInterface.TextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMechanics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 23);
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(104, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(190, 21);
            this.dtpStart.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 23);
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.TabIndex = 3;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(104, 40);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(190, 21);
            this.dtpEnd.TabIndex = 4;
            // 
            // rdoTrucks
            // 
            this.rdoTrucks.Checked = true;
            this.rdoTrucks.Location = new System.Drawing.Point(104, 68);
            this.rdoTrucks.Name = "rdoTrucks";
            this.rdoTrucks.Size = new System.Drawing.Size(80, 20);
            this.rdoTrucks.TabStop = true;
            this.rdoTrucks.Text = "Vehicles";
            this.rdoTrucks.CheckedChanged += new System.EventHandler(this.rdoTrucks_CheckedChanged);
            this.rdoTrucks.TabIndex = 5;
            // 
            // rdoContainers
            // 
            this.rdoContainers.Location = new System.Drawing.Point(190, 68);
            this.rdoContainers.Name = "rdoContainers";
            this.rdoContainers.Size = new System.Drawing.Size(90, 20);
            this.rdoContainers.Text = "Containers";
            this.rdoContainers.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 23);
            this.label3.Text = "Asset Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.TabIndex = 7;
            // 
            // cmbAssetType
            // 
            this.cmbAssetType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAssetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAssetType.Location = new System.Drawing.Point(104, 94);
            this.cmbAssetType.Name = "cmbAssetType";
            this.cmbAssetType.Size = new System.Drawing.Size(190, 22);
            this.cmbAssetType.SelectedIndexChanged += new System.EventHandler(this.cmbAssetType_SelectedIndexChanged);
            this.cmbAssetType.TabIndex = 8;
            // 
            // ucTransferable
            // 
            this.ucTransferable.Location = new System.Drawing.Point(300, 8);
            this.ucTransferable.Name = "ucTransferable";
            this.ucTransferable.Size = new System.Drawing.Size(300, 104);
            this.ucTransferable.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferable_SelectedCompaniesChanged);
            this.ucTransferable.TabIndex = 9;
            // 
            // radDetail
            // 
            this.radDetail.Checked = true;
            this.radDetail.Location = new System.Drawing.Point(104, 122);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(80, 20);
            this.radDetail.TabStop = true;
            this.radDetail.Text = "Detail";
            this.radDetail.TabIndex = 10;
            // 
            // radSummary
            // 
            this.radSummary.Location = new System.Drawing.Point(190, 122);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(90, 20);
            this.radSummary.Text = "Summary";
            this.radSummary.TabIndex = 11;
            // 
            // chkNoSubsystem
            // 
            this.chkNoSubsystem.Location = new System.Drawing.Point(104, 150);
            this.chkNoSubsystem.Name = "chkNoSubsystem";
            this.chkNoSubsystem.Size = new System.Drawing.Size(190, 20);
            this.chkNoSubsystem.Text = "Orders with no subsystem";
            this.chkNoSubsystem.TabIndex = 12;
            // 
            // chkNoPart
            // 
            this.chkNoPart.Location = new System.Drawing.Point(104, 174);
            this.chkNoPart.Name = "chkNoPart";
            this.chkNoPart.Size = new System.Drawing.Size(190, 20);
            this.chkNoPart.Text = "Orders with no part";
            this.chkNoPart.TabIndex = 13;
            // 
            // chkNoMechanic
            // 
            this.chkNoMechanic.Location = new System.Drawing.Point(104, 198);
            this.chkNoMechanic.Name = "chkNoMechanic";
            this.chkNoMechanic.Size = new System.Drawing.Size(190, 20);
            this.chkNoMechanic.Text = "Orders with no mechanic";
            this.chkNoMechanic.TabIndex = 14;
            // 
            // tscAssets
            // 
            this.tscAssets.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEAsset,
            this.col_DESCAsset});
            this.tscAssets.MappingName = "Asset";
            // 
            // col_USEAsset
            // 
            this.col_USEAsset.AllowNull = false;
            this.col_USEAsset.MappingName = "USE";
            this.col_USEAsset.SingleClickCheckBoxChange = true;
            this.col_USEAsset.Width = 40;
            // 
            // col_DESCAsset
            // 
            this.col_DESCAsset.HeaderText = "Vehicle";
            this.col_DESCAsset.MakeCellsUnEditable = true;
            this.col_DESCAsset.MappingName = "desc";
            this.col_DESCAsset.Width = 240;
            // 
            // dgAssets
            // 
            this.dgAssets.CaptionVisible = false;
            this.dgAssets.DataMember = "";
            this.dgAssets.Location = new System.Drawing.Point(300, 120);
            this.dgAssets.Name = "dgAssets";
            this.dgAssets.Size = new System.Drawing.Size(300, 150);
            this.dgAssets.TabIndex = 15;
            this.dgAssets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscAssets});
            // 
            // tscComponents
            // 
            this.tscComponents.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEComponent,
            this.col_DESCComponent});
            this.tscComponents.MappingName = "CD44";
            // 
            // col_USEComponent
            // 
            this.col_USEComponent.AllowNull = false;
            this.col_USEComponent.MappingName = "USE";
            this.col_USEComponent.SingleClickCheckBoxChange = true;
            this.col_USEComponent.Width = 40;
            // 
            // col_DESCComponent
            // 
            this.col_DESCComponent.HeaderText = "Subsystem";
            this.col_DESCComponent.MakeCellsUnEditable = true;
            this.col_DESCComponent.MappingName = "CD44_DESC";
            this.col_DESCComponent.Width = 230;
            // 
            // dgComponents
            // 
            this.dgComponents.CaptionVisible = false;
            this.dgComponents.DataMember = "";
            this.dgComponents.Location = new System.Drawing.Point(8, 300);
            this.dgComponents.Name = "dgComponents";
            this.dgComponents.Size = new System.Drawing.Size(290, 120);
            this.dgComponents.TabIndex = 16;
            this.dgComponents.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscComponents});
            // 
            // tscMechanics
            // 
            this.tscMechanics.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEMechanic,
            this.col_DESCMechanic});
            this.tscMechanics.MappingName = "RM04";
            // 
            // col_USEMechanic
            // 
            this.col_USEMechanic.AllowNull = false;
            this.col_USEMechanic.MappingName = "USE";
            this.col_USEMechanic.SingleClickCheckBoxChange = true;
            this.col_USEMechanic.Width = 40;
            // 
            // col_DESCMechanic
            // 
            this.col_DESCMechanic.HeaderText = "Mechanic";
            this.col_DESCMechanic.MakeCellsUnEditable = true;
            this.col_DESCMechanic.MappingName = "NAME";
            this.col_DESCMechanic.Width = 240;
            // 
            // dgMechanics
            // 
            this.dgMechanics.CaptionVisible = false;
            this.dgMechanics.DataMember = "";
            this.dgMechanics.Location = new System.Drawing.Point(300, 300);
            this.dgMechanics.Name = "dgMechanics";
            this.dgMechanics.Size = new System.Drawing.Size(300, 120);
            this.dgMechanics.TabIndex = 17;
            this.dgMechanics.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscMechanics});
            // 
            // tscParts
            // 
            this.tscParts.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USEPart,
            this.col_DESCPart});
            this.tscParts.MappingName = "PT01";
            // 
            // col_USEPart
            // 
            this.col_USEPart.AllowNull = false;
            this.col_USEPart.MappingName = "INCLUDEPART";
            this.col_USEPart.SingleClickCheckBoxChange = true;
            this.col_USEPart.Width = 40;
            // 
            // col_DESCPart
            // 
            this.col_DESCPart.HeaderText = "Part";
            this.col_DESCPart.MakeCellsUnEditable = true;
            this.col_DESCPart.MappingName = "PT01_DESC";
            this.col_DESCPart.Width = 530;
            // 
            // dgParts
            // 
            this.dgParts.CaptionVisible = false;
            this.dgParts.DataMember = "";
            this.dgParts.Location = new System.Drawing.Point(8, 450);
            this.dgParts.Name = "dgParts";
            this.dgParts.Size = new System.Drawing.Size(590, 120);
            this.dgParts.TabIndex = 18;
            this.dgParts.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscParts});
            // 
            // ucAssetMaintenanceHistory
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.dgParts);
            this.Controls.Add(this.dgMechanics);
            this.Controls.Add(this.dgComponents);
            this.Controls.Add(this.dgAssets);
            this.Controls.Add(this.chkNoMechanic);
            this.Controls.Add(this.chkNoPart);
            this.Controls.Add(this.chkNoSubsystem);
            this.Controls.Add(this.radSummary);
            this.Controls.Add(this.radDetail);
            this.Controls.Add(this.ucTransferable);
            this.Controls.Add(this.cmbAssetType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdoContainers);
            this.Controls.Add(this.rdoTrucks);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucAssetMaintenanceHistory";
            this.Size = new System.Drawing.Size(642, 600);
            ((System.ComponentModel.ISupportInitialize)(this.dgAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgMechanics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgParts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dtpEnd;
        public System.Windows.Forms.RadioButton rdoTrucks;
        public System.Windows.Forms.RadioButton rdoContainers;
        private System.Windows.Forms.Label label3;
        public TxInterface.ComboBox cmbAssetType;
        public JalreRa.TransferableCompanySelection.ucTransferableCompany ucTransferable;
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
        public System.Windows.Forms.CheckBox chkNoSubsystem;
        public System.Windows.Forms.CheckBox chkNoPart;
        public System.Windows.Forms.CheckBox chkNoMechanic;
        public TxInterface.TxDataGrid dgAssets;
        private TxInterface.TableStylesCollection tscAssets;
        private TxInterface.BoolColumn col_USEAsset;
        private TxInterface.TextBoxColumn col_DESCAsset;
        public TxInterface.TxDataGrid dgComponents;
        private TxInterface.TableStylesCollection tscComponents;
        private TxInterface.BoolColumn col_USEComponent;
        private TxInterface.TextBoxColumn col_DESCComponent;
        public TxInterface.TxDataGrid dgMechanics;
        private TxInterface.TableStylesCollection tscMechanics;
        private TxInterface.BoolColumn col_USEMechanic;
        private TxInterface.TextBoxColumn col_DESCMechanic;
        public TxInterface.TxDataGrid dgParts;
        private TxInterface.TableStylesCollection tscParts;
        private TxInterface.BoolColumn col_USEPart;
        private TxInterface.TextBoxColumn col_DESCPart;
        private System.ComponentModel.IContainer components;
    }
}
