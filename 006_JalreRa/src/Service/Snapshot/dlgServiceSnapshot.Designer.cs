namespace JalreRa.Service.Snapshot
{
    public partial class dlgServiceSnapshot : JalreRa.MDIChildFormBase.TxUIBaseForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgServiceSnapshot));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.flpBody = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlRates = new System.Windows.Forms.Panel();
            this.btnAddMaterial = new System.Windows.Forms.Button();
            this.btnAddNewActivity = new System.Windows.Forms.Button();
            this.chkActivityRates = new System.Windows.Forms.CheckBox();
            this.lblRates = new System.Windows.Forms.Label();
            this.dgvActivityRates = new TxInterface.TxDataGridView();
            this.colActivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivityRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivityUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivityEffectiveDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivityBilledUpTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivityInvoiceDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMaterialRates = new TxInterface.TxDataGridView();
            this.colMaterial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialRateType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialFacility = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialCap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialConstraint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialEffectiveDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterialInvoiceDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlActivities = new System.Windows.Forms.Panel();
            this.lblNextService = new System.Windows.Forms.Label();
            this.lblNextServiceValue = new System.Windows.Forms.Label();
            this.chkActivities = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.dgvActivities = new TxInterface.TxDataGridView();
            this.colActivitiesWorkOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesScheduled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesDOW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesRoute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesSequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesActivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesLifts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesContainers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesDispatched = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesDriver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActivitiesDisposal = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlDisposalTickets = new System.Windows.Forms.Panel();
            this.lblAverageWeight = new System.Windows.Forms.Label();
            this.lblAverageWeightValue = new System.Windows.Forms.Label();
            this.chkDisposalTickets = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvDisposalTickets = new TxInterface.TxDataGridView();
            this.colDisposalWorkOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalFacility = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalTicketNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalMaterial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalBilling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalBillingAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisposalInvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlCustomerIssues = new System.Windows.Forms.Panel();
            this.chkCustomerIssues = new System.Windows.Forms.CheckBox();
            this.lblRecentCustomerIssues = new System.Windows.Forms.Label();
            this.dgvCustomerIssues = new TxInterface.TxDataGridView();
            this.colIssueIssue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueUrgency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueUserCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueUserAssigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueReceived = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssueSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIssuePromiseDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.flpLastPayment = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLastPayment = new System.Windows.Forms.Label();
            this.lblLastPaymentValue = new System.Windows.Forms.Label();
            this.flpReference = new System.Windows.Forms.FlowLayoutPanel();
            this.lblReference = new System.Windows.Forms.Label();
            this.lblReferenceValue = new System.Windows.Forms.Label();
            this.flpAverageDaysToPay = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAverageDaysToPay = new System.Windows.Forms.Label();
            this.lblAverageDaysToPayValue = new System.Windows.Forms.Label();
            this.dgvReceivables = new TxInterface.TxDataGridView();
            this.colReceivableInvoice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivableDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivablePending = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivableMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivableAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivableAdjustments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivablePayments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReceivableBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlReceivableBuckets = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Bin030Label = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblOver120 = new System.Windows.Forms.Label();
            this.lbl_BinOver120Label = new System.Windows.Forms.Label();
            this.lbl0To30 = new System.Windows.Forms.Label();
            this.lbl_Bin3160Label = new System.Windows.Forms.Label();
            this.lbl_Bin91120Label = new System.Windows.Forms.Label();
            this.lbl91120 = new System.Windows.Forms.Label();
            this.lbl61To90 = new System.Windows.Forms.Label();
            this.lbl31To60 = new System.Windows.Forms.Label();
            this.lbl_Bin6190Label = new System.Windows.Forms.Label();
            this.pnlAssignedContainer = new System.Windows.Forms.Panel();
            this.btnAddRemoveContainer = new System.Windows.Forms.Button();
            this.chkContainers = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.dgvContainers = new TxInterface.TxDataGridView();
            this.colContainerContainerNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerLidType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerLock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerCompacted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerAssigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerUnassigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerRfid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlServiceMessages = new System.Windows.Forms.Panel();
            this.dtDriverNoteStarts_330 = new TxInterface.TxDateTimePicker();
            this.label_330 = new System.Windows.Forms.Label();
            this.dtDriverNoteExpiry_331 = new TxInterface.TxDateTimePicker();
            this.txtDriverNote_329 = new System.Windows.Forms.TextBox();
            this.label_331 = new System.Windows.Forms.Label();
            this.label_329 = new System.Windows.Forms.Label();
            this.txtServiceNote2_313 = new System.Windows.Forms.TextBox();
            this.label_313 = new System.Windows.Forms.Label();
            this.txtServiceNote1_311 = new System.Windows.Forms.TextBox();
            this.label_311 = new System.Windows.Forms.Label();
            this.chkPrintNote2_314 = new System.Windows.Forms.CheckBox();
            this.chkPrintNote1_312 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblServiceMessages = new System.Windows.Forms.Label();
            this.flpContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.flpHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.flpHeader1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flpName = new System.Windows.Forms.FlowLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNameValue = new System.Windows.Forms.Label();
            this.flpAddress = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblAddressValue = new System.Windows.Forms.Label();
            this.flpSalesRep = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSalesRep = new System.Windows.Forms.Label();
            this.lblSalesRepValue = new System.Windows.Forms.Label();
            this.flpContact = new System.Windows.Forms.FlowLayoutPanel();
            this.lblContact = new System.Windows.Forms.Label();
            this.lblContactValue = new System.Windows.Forms.Label();
            this.flpServiceType = new System.Windows.Forms.FlowLayoutPanel();
            this.lblServiceType = new System.Windows.Forms.Label();
            this.lblServiceTypeValue = new System.Windows.Forms.Label();
            this.flpSize = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblSizeValue = new System.Windows.Forms.Label();
            this.pnlCompacted = new System.Windows.Forms.Panel();
            this.lblCompactedValue = new System.Windows.Forms.Label();
            this.flpQty = new System.Windows.Forms.FlowLayoutPanel();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblQtyValue = new System.Windows.Forms.Label();
            this.flpCustomerOwned = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCustomerOwnedValue = new System.Windows.Forms.Label();
            this.flpStartDate = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblStartDateValue = new System.Windows.Forms.Label();
            this.flpWeekCode = new System.Windows.Forms.FlowLayoutPanel();
            this.lblWeekCode = new System.Windows.Forms.Label();
            this.lblWeekCodeValue = new System.Windows.Forms.Label();
            this.flpMaxLifts = new System.Windows.Forms.FlowLayoutPanel();
            this.lblMaxLifts = new System.Windows.Forms.Label();
            this.lblMaxLiftsValue = new System.Windows.Forms.Label();
            this.flpBillingCycle = new System.Windows.Forms.FlowLayoutPanel();
            this.lblBillingCycle = new System.Windows.Forms.Label();
            this.lblBillingCycleValue = new System.Windows.Forms.Label();
            this.flpClosedDate = new System.Windows.Forms.FlowLayoutPanel();
            this.lblClosedDate = new System.Windows.Forms.Label();
            this.lblClosedDateValue = new System.Windows.Forms.Label();
            this.flpSuspendDate = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSuspendDate = new System.Windows.Forms.Label();
            this.lblSuspendDateValue = new System.Windows.Forms.Label();
            this.panelGreenLine = new System.Windows.Forms.Panel();
            this.flpBody.SuspendLayout();
            this.pnlRates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivityRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialRates)).BeginInit();
            this.pnlActivities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivities)).BeginInit();
            this.pnlDisposalTickets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDisposalTickets)).BeginInit();
            this.pnlCustomerIssues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerIssues)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flpLastPayment.SuspendLayout();
            this.flpReference.SuspendLayout();
            this.flpAverageDaysToPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceivables)).BeginInit();
            this.pnlReceivableBuckets.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlAssignedContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContainers)).BeginInit();
            this.pnlServiceMessages.SuspendLayout();
            this.flpContainer.SuspendLayout();
            this.flpHeader.SuspendLayout();
            this.flpHeader1.SuspendLayout();
            this.flpName.SuspendLayout();
            this.flpAddress.SuspendLayout();
            this.flpSalesRep.SuspendLayout();
            this.flpContact.SuspendLayout();
            this.flpServiceType.SuspendLayout();
            this.flpSize.SuspendLayout();
            this.pnlCompacted.SuspendLayout();
            this.flpQty.SuspendLayout();
            this.flpCustomerOwned.SuspendLayout();
            this.flpStartDate.SuspendLayout();
            this.flpWeekCode.SuspendLayout();
            this.flpMaxLifts.SuspendLayout();
            this.flpBillingCycle.SuspendLayout();
            this.flpClosedDate.SuspendLayout();
            this.flpSuspendDate.SuspendLayout();
            this.panelGreenLine.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.label7.Location = new System.Drawing.Point(189, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(693, 21);
            this.label7.TabIndex = 264;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Location = new System.Drawing.Point(-43, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 21);
            this.label6.TabIndex = 265;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpBody
            // 
            this.flpBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpBody.AutoScroll = true;
            this.flpBody.Controls.Add(this.pnlRates);
            this.flpBody.Controls.Add(this.dgvActivityRates);
            this.flpBody.Controls.Add(this.dgvMaterialRates);
            this.flpBody.Controls.Add(this.pnlActivities);
            this.flpBody.Controls.Add(this.dgvActivities);
            this.flpBody.Controls.Add(this.pnlDisposalTickets);
            this.flpBody.Controls.Add(this.dgvDisposalTickets);
            this.flpBody.Controls.Add(this.pnlCustomerIssues);
            this.flpBody.Controls.Add(this.dgvCustomerIssues);
            this.flpBody.Controls.Add(this.flowLayoutPanel1);
            this.flpBody.Controls.Add(this.dgvReceivables);
            this.flpBody.Controls.Add(this.pnlReceivableBuckets);
            this.flpBody.Controls.Add(this.pnlAssignedContainer);
            this.flpBody.Controls.Add(this.dgvContainers);
            this.flpBody.Controls.Add(this.pnlServiceMessages);
            this.flpBody.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpBody.Location = new System.Drawing.Point(3, 99);
            this.flpBody.Name = "flpBody";
            this.flpBody.Size = new System.Drawing.Size(882, 610);
            this.flpBody.TabIndex = 275;
            this.flpBody.WrapContents = false;
            // 
            // pnlRates
            // 
            this.pnlRates.Controls.Add(this.btnAddMaterial);
            this.pnlRates.Controls.Add(this.btnAddNewActivity);
            this.pnlRates.Controls.Add(this.chkActivityRates);
            this.pnlRates.Controls.Add(this.lblRates);
            this.pnlRates.Location = new System.Drawing.Point(3, 3);
            this.pnlRates.Name = "pnlRates";
            this.pnlRates.Size = new System.Drawing.Size(855, 25);
            this.pnlRates.TabIndex = 0;
            // 
            // btnAddMaterial
            // 
            this.btnAddMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddMaterial.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddMaterial.Location = new System.Drawing.Point(555, 1);
            this.btnAddMaterial.Name = "btnAddMaterial";
            this.btnAddMaterial.Size = new System.Drawing.Size(126, 23);
            this.btnAddMaterial.TabIndex = 530;
            this.btnAddMaterial.Text = "Add Material Rate";
            this.btnAddMaterial.UseVisualStyleBackColor = false;
            this.btnAddMaterial.Click += new System.EventHandler(this.btnAddMaterial_Click);
            // 
            // btnAddNewActivity
            // 
            this.btnAddNewActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewActivity.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddNewActivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddNewActivity.Location = new System.Drawing.Point(444, 1);
            this.btnAddNewActivity.Name = "btnAddNewActivity";
            this.btnAddNewActivity.Size = new System.Drawing.Size(105, 23);
            this.btnAddNewActivity.TabIndex = 70;
            this.btnAddNewActivity.Text = "Add &Activity";
            this.btnAddNewActivity.UseVisualStyleBackColor = false;
            this.btnAddNewActivity.Click += new System.EventHandler(this.btnAddNewActivity_Click);
            // 
            // chkActivityRates
            // 
            this.chkActivityRates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkActivityRates.AutoSize = true;
            this.chkActivityRates.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActivityRates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkActivityRates.Location = new System.Drawing.Point(687, 4);
            this.chkActivityRates.Name = "chkActivityRates";
            this.chkActivityRates.Size = new System.Drawing.Size(165, 17);
            this.chkActivityRates.TabIndex = 6;
            this.chkActivityRates.Text = "Include Historic / Future Items";
            this.chkActivityRates.UseVisualStyleBackColor = true;
            this.chkActivityRates.CheckedChanged += new System.EventHandler(this.chkActivityRates_CheckedChanged);
            // 
            // lblRates
            // 
            this.lblRates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRates.Location = new System.Drawing.Point(9, 0);
            this.lblRates.Name = "lblRates";
            this.lblRates.Size = new System.Drawing.Size(44, 23);
            this.lblRates.TabIndex = 5;
            this.lblRates.Text = "Rates:";
            this.lblRates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvActivityRates
            // 
            this.dgvActivityRates.AllowUserToDeleteRows = false;
            this.dgvActivityRates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActivityRates.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivityRates.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvActivityRates.ColumnHeadersHeight = 21;
            this.dgvActivityRates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActivity,
            this.colActivityRate,
            this.colActivityUnit,
            this.colActivityEffectiveDate,
            this.colActivityBilledUpTo,
            this.colActivityInvoiceDescription});
            this.dgvActivityRates.Location = new System.Drawing.Point(3, 34);
            this.dgvActivityRates.Name = "dgvActivityRates";
            this.dgvActivityRates.ReadOnly = true;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivityRates.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvActivityRates.RowHeadersWidth = 25;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivityRates.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvActivityRates.RowTemplate.Height = 18;
            this.dgvActivityRates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActivityRates.Size = new System.Drawing.Size(855, 108);
            this.dgvActivityRates.TabIndex = 6;
            this.dgvActivityRates.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActivityRates_CellDoubleClick);
            // 
            // colActivity
            // 
            this.colActivity.DataPropertyName = "CM12_DESC";
            this.colActivity.HeaderText = "Activity";
            this.colActivity.Name = "colActivity";
            this.colActivity.ReadOnly = true;
            this.colActivity.Width = 72;
            // 
            // colActivityRate
            // 
            this.colActivityRate.DataPropertyName = "CM19_RATE";
            dataGridViewCellStyle4.Format = "C2";
            dataGridViewCellStyle4.NullValue = null;
            this.colActivityRate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colActivityRate.HeaderText = "Rate";
            this.colActivityRate.Name = "colActivityRate";
            this.colActivityRate.ReadOnly = true;
            this.colActivityRate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colActivityRate.Width = 57;
            // 
            // colActivityUnit
            // 
            this.colActivityUnit.DataPropertyName = "DEFAULTUNIT_DESC";
            this.colActivityUnit.HeaderText = "Billing Unit";
            this.colActivityUnit.Name = "colActivityUnit";
            this.colActivityUnit.ReadOnly = true;
            this.colActivityUnit.Width = 87;
            // 
            // colActivityEffectiveDate
            // 
            this.colActivityEffectiveDate.DataPropertyName = "CM19_EFFD";
            this.colActivityEffectiveDate.HeaderText = "Effective Date";
            this.colActivityEffectiveDate.Name = "colActivityEffectiveDate";
            this.colActivityEffectiveDate.ReadOnly = true;
            this.colActivityEffectiveDate.Width = 110;
            // 
            // colActivityBilledUpTo
            // 
            this.colActivityBilledUpTo.DataPropertyName = "CM19_BILL";
            this.colActivityBilledUpTo.HeaderText = "Billed Up To";
            this.colActivityBilledUpTo.Name = "colActivityBilledUpTo";
            this.colActivityBilledUpTo.ReadOnly = true;
            this.colActivityBilledUpTo.Width = 102;
            // 
            // colActivityInvoiceDescription
            // 
            this.colActivityInvoiceDescription.DataPropertyName = "CM19_DESC";
            this.colActivityInvoiceDescription.HeaderText = "Invoice Description";
            this.colActivityInvoiceDescription.Name = "colActivityInvoiceDescription";
            this.colActivityInvoiceDescription.ReadOnly = true;
            this.colActivityInvoiceDescription.Width = 135;
            // 
            // dgvMaterialRates
            // 
            this.dgvMaterialRates.AllowUserToDeleteRows = false;
            this.dgvMaterialRates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMaterialRates.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvMaterialRates.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvMaterialRates.ColumnHeadersHeight = 21;
            this.dgvMaterialRates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaterial,
            this.colMaterialRateType,
            this.colMaterialRate,
            this.colMaterialUnit,
            this.colMaterialFacility,
            this.colMaterialCap,
            this.colMaterialConstraint,
            this.colMaterialEffectiveDate,
            this.colMaterialInvoiceDescription});
            this.dgvMaterialRates.Location = new System.Drawing.Point(3, 148);
            this.dgvMaterialRates.Name = "dgvMaterialRates";
            this.dgvMaterialRates.ReadOnly = true;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvMaterialRates.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvMaterialRates.RowHeadersWidth = 25;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvMaterialRates.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMaterialRates.RowTemplate.Height = 18;
            this.dgvMaterialRates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaterialRates.Size = new System.Drawing.Size(855, 79);
            this.dgvMaterialRates.TabIndex = 7;
            this.dgvMaterialRates.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaterialRates_CellDoubleClick);
            // 
            // colMaterial
            // 
            this.colMaterial.DataPropertyName = "LM04_DESC";
            this.colMaterial.HeaderText = "Material";
            this.colMaterial.Name = "colMaterial";
            this.colMaterial.ReadOnly = true;
            this.colMaterial.Width = 73;
            // 
            // colMaterialRateType
            // 
            this.colMaterialRateType.DataPropertyName = "PRICETYPE";
            this.colMaterialRateType.HeaderText = "Rate Type";
            this.colMaterialRateType.Name = "colMaterialRateType";
            this.colMaterialRateType.ReadOnly = true;
            this.colMaterialRateType.Width = 89;
            // 
            // colMaterialRate
            // 
            this.colMaterialRate.DataPropertyName = "CM09_RATE";
            dataGridViewCellStyle8.Format = "C2";
            dataGridViewCellStyle8.NullValue = null;
            this.colMaterialRate.DefaultCellStyle = dataGridViewCellStyle8;
            this.colMaterialRate.HeaderText = "Rate";
            this.colMaterialRate.Name = "colMaterialRate";
            this.colMaterialRate.ReadOnly = true;
            this.colMaterialRate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colMaterialRate.Width = 57;
            // 
            // colMaterialUnit
            // 
            this.colMaterialUnit.DataPropertyName = "CD04_DESC";
            this.colMaterialUnit.HeaderText = "Unit";
            this.colMaterialUnit.Name = "colMaterialUnit";
            this.colMaterialUnit.ReadOnly = true;
            this.colMaterialUnit.Width = 54;
            // 
            // colMaterialFacility
            // 
            this.colMaterialFacility.DataPropertyName = "facility";
            this.colMaterialFacility.HeaderText = "Facility";
            this.colMaterialFacility.Name = "colMaterialFacility";
            this.colMaterialFacility.ReadOnly = true;
            this.colMaterialFacility.Width = 67;
            // 
            // colMaterialCap
            // 
            this.colMaterialCap.DataPropertyName = "WeightCap";
            this.colMaterialCap.HeaderText = "Min / Max";
            this.colMaterialCap.Name = "colMaterialCap";
            this.colMaterialCap.ReadOnly = true;
            this.colMaterialCap.Width = 84;
            // 
            // colMaterialConstraint
            // 
            this.colMaterialConstraint.DataPropertyName = "CM09_CAP";
            this.colMaterialConstraint.HeaderText = "Constraint";
            this.colMaterialConstraint.Name = "colMaterialConstraint";
            this.colMaterialConstraint.ReadOnly = true;
            this.colMaterialConstraint.Width = 87;
            // 
            // colMaterialEffectiveDate
            // 
            this.colMaterialEffectiveDate.DataPropertyName = "CM09_EFFD";
            this.colMaterialEffectiveDate.HeaderText = "Effective Date";
            this.colMaterialEffectiveDate.Name = "colMaterialEffectiveDate";
            this.colMaterialEffectiveDate.ReadOnly = true;
            this.colMaterialEffectiveDate.Width = 110;
            // 
            // colMaterialInvoiceDescription
            // 
            this.colMaterialInvoiceDescription.DataPropertyName = "CM09_INOTE";
            this.colMaterialInvoiceDescription.HeaderText = "Invoice Description";
            this.colMaterialInvoiceDescription.Name = "colMaterialInvoiceDescription";
            this.colMaterialInvoiceDescription.ReadOnly = true;
            this.colMaterialInvoiceDescription.Width = 135;
            // 
            // pnlActivities
            // 
            this.pnlActivities.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlActivities.Controls.Add(this.lblNextService);
            this.pnlActivities.Controls.Add(this.lblNextServiceValue);
            this.pnlActivities.Controls.Add(this.chkActivities);
            this.pnlActivities.Controls.Add(this.label16);
            this.pnlActivities.Location = new System.Drawing.Point(3, 233);
            this.pnlActivities.Name = "pnlActivities";
            this.pnlActivities.Size = new System.Drawing.Size(855, 25);
            this.pnlActivities.TabIndex = 8;
            // 
            // lblNextService
            // 
            this.lblNextService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNextService.Location = new System.Drawing.Point(118, 2);
            this.lblNextService.Name = "lblNextService";
            this.lblNextService.Size = new System.Drawing.Size(84, 23);
            this.lblNextService.TabIndex = 289;
            this.lblNextService.Text = "Next Service:";
            this.lblNextService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNextServiceValue
            // 
            this.lblNextServiceValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNextServiceValue.Location = new System.Drawing.Point(208, 3);
            this.lblNextServiceValue.Name = "lblNextServiceValue";
            this.lblNextServiceValue.Size = new System.Drawing.Size(533, 23);
            this.lblNextServiceValue.TabIndex = 290;
            this.lblNextServiceValue.Text = "1: Fridat 5501-1.00 3/23/2018";
            this.lblNextServiceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkActivities
            // 
            this.chkActivities.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkActivities.AutoSize = true;
            this.chkActivities.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkActivities.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkActivities.Location = new System.Drawing.Point(756, 6);
            this.chkActivities.Name = "chkActivities";
            this.chkActivities.Size = new System.Drawing.Size(96, 17);
            this.chkActivities.TabIndex = 9;
            this.chkActivities.Text = "Last 12 Months";
            this.chkActivities.UseVisualStyleBackColor = true;
            this.chkActivities.CheckedChanged += new System.EventHandler(this.chkActivities_CheckedChanged);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(3, 2);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(109, 23);
            this.label16.TabIndex = 8;
            this.label16.Text = "Recent Activities:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvActivities
            // 
            this.dgvActivities.AllowUserToDeleteRows = false;
            this.dgvActivities.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActivities.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivities.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvActivities.ColumnHeadersHeight = 21;
            this.dgvActivities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActivitiesWorkOrder,
            this.colActivitiesScheduled,
            this.colActivitiesDOW,
            this.colActivitiesRoute,
            this.colActivitiesSequence,
            this.colActivitiesActivity,
            this.colActivitiesLifts,
            this.colActivitiesContainers,
            this.colActivitiesDispatched,
            this.colActivitiesStatus,
            this.colActivitiesReference,
            this.colActivitiesDriver,
            this.colActivitiesDisposal});
            this.dgvActivities.Location = new System.Drawing.Point(3, 264);
            this.dgvActivities.Name = "dgvActivities";
            this.dgvActivities.ReadOnly = true;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivities.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvActivities.RowHeadersWidth = 25;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvActivities.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvActivities.RowTemplate.Height = 18;
            this.dgvActivities.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActivities.Size = new System.Drawing.Size(855, 108);
            this.dgvActivities.TabIndex = 9;
            this.dgvActivities.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvActivities_CellDoubleClick);
            this.dgvActivities.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvActivities_CellFormatting);
            // 
            // colActivitiesWorkOrder
            // 
            this.colActivitiesWorkOrder.DataPropertyName = "WO";
            this.colActivitiesWorkOrder.HeaderText = "WO No.";
            this.colActivitiesWorkOrder.Name = "colActivitiesWorkOrder";
            this.colActivitiesWorkOrder.ReadOnly = true;
            // 
            // colActivitiesScheduled
            // 
            this.colActivitiesScheduled.DataPropertyName = "CALL_DATE";
            this.colActivitiesScheduled.HeaderText = "Scheduled";
            this.colActivitiesScheduled.Name = "colActivitiesScheduled";
            this.colActivitiesScheduled.ReadOnly = true;
            // 
            // colActivitiesDOW
            // 
            this.colActivitiesDOW.DataPropertyName = "DAY";
            this.colActivitiesDOW.HeaderText = "Day of the Week";
            this.colActivitiesDOW.Name = "colActivitiesDOW";
            this.colActivitiesDOW.ReadOnly = true;
            // 
            // colActivitiesRoute
            // 
            this.colActivitiesRoute.DataPropertyName = "CALL_ROUTE";
            this.colActivitiesRoute.HeaderText = "Route";
            this.colActivitiesRoute.Name = "colActivitiesRoute";
            this.colActivitiesRoute.ReadOnly = true;
            // 
            // colActivitiesSequence
            // 
            this.colActivitiesSequence.DataPropertyName = "SEQU";
            this.colActivitiesSequence.HeaderText = "Sequence";
            this.colActivitiesSequence.Name = "colActivitiesSequence";
            this.colActivitiesSequence.ReadOnly = true;
            // 
            // colActivitiesActivity
            // 
            this.colActivitiesActivity.DataPropertyName = "Activity";
            this.colActivitiesActivity.HeaderText = "Activity";
            this.colActivitiesActivity.Name = "colActivitiesActivity";
            this.colActivitiesActivity.ReadOnly = true;
            // 
            // colActivitiesLifts
            // 
            this.colActivitiesLifts.DataPropertyName = "Quantity";
            this.colActivitiesLifts.HeaderText = "Lifts";
            this.colActivitiesLifts.Name = "colActivitiesLifts";
            this.colActivitiesLifts.ReadOnly = true;
            // 
            // colActivitiesContainers
            // 
            this.colActivitiesContainers.DataPropertyName = "ContainersInService";
            this.colActivitiesContainers.HeaderText = "Containers in Service";
            this.colActivitiesContainers.Name = "colActivitiesContainers";
            this.colActivitiesContainers.ReadOnly = true;
            // 
            // colActivitiesDispatched
            // 
            this.colActivitiesDispatched.DataPropertyName = "DATEC";
            this.colActivitiesDispatched.HeaderText = "Dispatched";
            this.colActivitiesDispatched.Name = "colActivitiesDispatched";
            this.colActivitiesDispatched.ReadOnly = true;
            // 
            // colActivitiesStatus
            // 
            this.colActivitiesStatus.DataPropertyName = "callStatus";
            this.colActivitiesStatus.HeaderText = "Status";
            this.colActivitiesStatus.Name = "colActivitiesStatus";
            this.colActivitiesStatus.ReadOnly = true;
            // 
            // colActivitiesReference
            // 
            this.colActivitiesReference.DataPropertyName = "REFERENCE";
            this.colActivitiesReference.HeaderText = "Reference";
            this.colActivitiesReference.Name = "colActivitiesReference";
            this.colActivitiesReference.ReadOnly = true;
            // 
            // colActivitiesDriver
            // 
            this.colActivitiesDriver.DataPropertyName = "Driver";
            this.colActivitiesDriver.HeaderText = "Driver";
            this.colActivitiesDriver.Name = "colActivitiesDriver";
            this.colActivitiesDriver.ReadOnly = true;
            // 
            // colActivitiesDisposal
            // 
            this.colActivitiesDisposal.HeaderText = "Disposal Ticket";
            this.colActivitiesDisposal.Name = "colActivitiesDisposal";
            this.colActivitiesDisposal.ReadOnly = true;
            this.colActivitiesDisposal.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colActivitiesDisposal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // pnlDisposalTickets
            // 
            this.pnlDisposalTickets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDisposalTickets.Controls.Add(this.lblAverageWeight);
            this.pnlDisposalTickets.Controls.Add(this.lblAverageWeightValue);
            this.pnlDisposalTickets.Controls.Add(this.chkDisposalTickets);
            this.pnlDisposalTickets.Controls.Add(this.label17);
            this.pnlDisposalTickets.Location = new System.Drawing.Point(3, 378);
            this.pnlDisposalTickets.Name = "pnlDisposalTickets";
            this.pnlDisposalTickets.Size = new System.Drawing.Size(855, 25);
            this.pnlDisposalTickets.TabIndex = 10;
            // 
            // lblAverageWeight
            // 
            this.lblAverageWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAverageWeight.Location = new System.Drawing.Point(159, 2);
            this.lblAverageWeight.Name = "lblAverageWeight";
            this.lblAverageWeight.Size = new System.Drawing.Size(102, 23);
            this.lblAverageWeight.TabIndex = 288;
            this.lblAverageWeight.Text = "Average Weight:";
            this.lblAverageWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAverageWeightValue
            // 
            this.lblAverageWeightValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAverageWeightValue.Location = new System.Drawing.Point(267, 2);
            this.lblAverageWeightValue.Name = "lblAverageWeightValue";
            this.lblAverageWeightValue.Size = new System.Drawing.Size(477, 23);
            this.lblAverageWeightValue.TabIndex = 289;
            this.lblAverageWeightValue.Text = "50KG";
            this.lblAverageWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDisposalTickets
            // 
            this.chkDisposalTickets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisposalTickets.AutoSize = true;
            this.chkDisposalTickets.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDisposalTickets.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDisposalTickets.Location = new System.Drawing.Point(756, 6);
            this.chkDisposalTickets.Name = "chkDisposalTickets";
            this.chkDisposalTickets.Size = new System.Drawing.Size(96, 17);
            this.chkDisposalTickets.TabIndex = 11;
            this.chkDisposalTickets.Text = "Last 12 Months";
            this.chkDisposalTickets.UseVisualStyleBackColor = true;
            this.chkDisposalTickets.CheckedChanged += new System.EventHandler(this.chkDisposalTickets_CheckedChanged);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(3, 2);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(153, 23);
            this.label17.TabIndex = 10;
            this.label17.Text = "Recent Disposal Tickets:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvDisposalTickets
            // 
            this.dgvDisposalTickets.AllowUserToDeleteRows = false;
            this.dgvDisposalTickets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDisposalTickets.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDisposalTickets.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvDisposalTickets.ColumnHeadersHeight = 21;
            this.dgvDisposalTickets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDisposalWorkOrder,
            this.colDisposalFacility,
            this.colDisposalTicketNumber,
            this.colDisposalDate,
            this.colDisposalMaterial,
            this.colDisposalWeight,
            this.colDisposalBilling,
            this.colDisposalBillingAmount,
            this.colDisposalInvoiceDate});
            this.dgvDisposalTickets.Location = new System.Drawing.Point(3, 409);
            this.dgvDisposalTickets.Name = "dgvDisposalTickets";
            this.dgvDisposalTickets.ReadOnly = true;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDisposalTickets.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvDisposalTickets.RowHeadersWidth = 25;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDisposalTickets.RowsDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvDisposalTickets.RowTemplate.Height = 18;
            this.dgvDisposalTickets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDisposalTickets.Size = new System.Drawing.Size(855, 108);
            this.dgvDisposalTickets.TabIndex = 11;
            this.dgvDisposalTickets.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDisposalTickets_CellDoubleClick);
            // 
            // colDisposalWorkOrder
            // 
            this.colDisposalWorkOrder.DataPropertyName = "WORKORDER";
            this.colDisposalWorkOrder.HeaderText = "Work Order";
            this.colDisposalWorkOrder.Name = "colDisposalWorkOrder";
            this.colDisposalWorkOrder.ReadOnly = true;
            // 
            // colDisposalFacility
            // 
            this.colDisposalFacility.DataPropertyName = "Facility";
            this.colDisposalFacility.HeaderText = "Facility";
            this.colDisposalFacility.Name = "colDisposalFacility";
            this.colDisposalFacility.ReadOnly = true;
            // 
            // colDisposalTicketNumber
            // 
            this.colDisposalTicketNumber.DataPropertyName = "Ticket Number";
            this.colDisposalTicketNumber.HeaderText = "Ticket Number";
            this.colDisposalTicketNumber.Name = "colDisposalTicketNumber";
            this.colDisposalTicketNumber.ReadOnly = true;
            // 
            // colDisposalDate
            // 
            this.colDisposalDate.DataPropertyName = "Date";
            this.colDisposalDate.HeaderText = "Ticket Date";
            this.colDisposalDate.Name = "colDisposalDate";
            this.colDisposalDate.ReadOnly = true;
            // 
            // colDisposalMaterial
            // 
            this.colDisposalMaterial.DataPropertyName = "Material";
            this.colDisposalMaterial.HeaderText = "Material";
            this.colDisposalMaterial.Name = "colDisposalMaterial";
            this.colDisposalMaterial.ReadOnly = true;
            // 
            // colDisposalWeight
            // 
            this.colDisposalWeight.DataPropertyName = "Disposal";
            this.colDisposalWeight.HeaderText = "Disposal";
            this.colDisposalWeight.Name = "colDisposalWeight";
            this.colDisposalWeight.ReadOnly = true;
            // 
            // colDisposalBilling
            // 
            this.colDisposalBilling.DataPropertyName = "Billing";
            this.colDisposalBilling.HeaderText = "Billing";
            this.colDisposalBilling.Name = "colDisposalBilling";
            this.colDisposalBilling.ReadOnly = true;
            // 
            // colDisposalBillingAmount
            // 
            this.colDisposalBillingAmount.DataPropertyName = "Amount";
            this.colDisposalBillingAmount.HeaderText = "Billing Amount";
            this.colDisposalBillingAmount.Name = "colDisposalBillingAmount";
            this.colDisposalBillingAmount.ReadOnly = true;
            // 
            // colDisposalInvoiceDate
            // 
            this.colDisposalInvoiceDate.DataPropertyName = "IDTE";
            this.colDisposalInvoiceDate.HeaderText = "Invoiced Date";
            this.colDisposalInvoiceDate.Name = "colDisposalInvoiceDate";
            this.colDisposalInvoiceDate.ReadOnly = true;
            // 
            // pnlCustomerIssues
            // 
            this.pnlCustomerIssues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCustomerIssues.Controls.Add(this.chkCustomerIssues);
            this.pnlCustomerIssues.Controls.Add(this.lblRecentCustomerIssues);
            this.pnlCustomerIssues.Location = new System.Drawing.Point(3, 523);
            this.pnlCustomerIssues.Name = "pnlCustomerIssues";
            this.pnlCustomerIssues.Size = new System.Drawing.Size(855, 25);
            this.pnlCustomerIssues.TabIndex = 12;
            // 
            // chkCustomerIssues
            // 
            this.chkCustomerIssues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCustomerIssues.AutoSize = true;
            this.chkCustomerIssues.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCustomerIssues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCustomerIssues.Location = new System.Drawing.Point(756, 5);
            this.chkCustomerIssues.Name = "chkCustomerIssues";
            this.chkCustomerIssues.Size = new System.Drawing.Size(96, 17);
            this.chkCustomerIssues.TabIndex = 13;
            this.chkCustomerIssues.Text = "Last 12 Months";
            this.chkCustomerIssues.UseVisualStyleBackColor = true;
            this.chkCustomerIssues.CheckedChanged += new System.EventHandler(this.chkCustomerIssues_CheckedChanged);
            // 
            // lblRecentCustomerIssues
            // 
            this.lblRecentCustomerIssues.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentCustomerIssues.Location = new System.Drawing.Point(3, 2);
            this.lblRecentCustomerIssues.Name = "lblRecentCustomerIssues";
            this.lblRecentCustomerIssues.Size = new System.Drawing.Size(153, 23);
            this.lblRecentCustomerIssues.TabIndex = 12;
            this.lblRecentCustomerIssues.Text = "Recent Customer Issues:";
            this.lblRecentCustomerIssues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvCustomerIssues
            // 
            this.dgvCustomerIssues.AllowUserToDeleteRows = false;
            this.dgvCustomerIssues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCustomerIssues.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvCustomerIssues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvCustomerIssues.ColumnHeadersHeight = 21;
            this.dgvCustomerIssues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIssueIssue,
            this.colIssueUrgency,
            this.colIssueType,
            this.colIssueUserCreated,
            this.colIssueUserAssigned,
            this.colIssueReceived,
            this.colIssueSubject,
            this.colIssuePromiseDate});
            this.dgvCustomerIssues.Location = new System.Drawing.Point(3, 554);
            this.dgvCustomerIssues.Name = "dgvCustomerIssues";
            this.dgvCustomerIssues.ReadOnly = true;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvCustomerIssues.RowHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvCustomerIssues.RowHeadersWidth = 25;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvCustomerIssues.RowsDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvCustomerIssues.RowTemplate.Height = 18;
            this.dgvCustomerIssues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomerIssues.Size = new System.Drawing.Size(855, 108);
            this.dgvCustomerIssues.TabIndex = 13;
            this.dgvCustomerIssues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomerIssues_CellDoubleClick);
            this.dgvCustomerIssues.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCustomerIssues_CellFormatting);
            // 
            // colIssueIssue
            // 
            this.colIssueIssue.DataPropertyName = "sc01_call";
            this.colIssueIssue.HeaderText = "Issue";
            this.colIssueIssue.Name = "colIssueIssue";
            this.colIssueIssue.ReadOnly = true;
            // 
            // colIssueUrgency
            // 
            this.colIssueUrgency.DataPropertyName = "urgency";
            this.colIssueUrgency.HeaderText = "Urgency";
            this.colIssueUrgency.Name = "colIssueUrgency";
            this.colIssueUrgency.ReadOnly = true;
            // 
            // colIssueType
            // 
            this.colIssueType.DataPropertyName = "TYPE";
            this.colIssueType.HeaderText = "Type";
            this.colIssueType.Name = "colIssueType";
            this.colIssueType.ReadOnly = true;
            // 
            // colIssueUserCreated
            // 
            this.colIssueUserCreated.DataPropertyName = "SC01_UREC";
            this.colIssueUserCreated.HeaderText = "User Created";
            this.colIssueUserCreated.Name = "colIssueUserCreated";
            this.colIssueUserCreated.ReadOnly = true;
            // 
            // colIssueUserAssigned
            // 
            this.colIssueUserAssigned.DataPropertyName = "SC01_UAGN";
            this.colIssueUserAssigned.HeaderText = "User Assigned";
            this.colIssueUserAssigned.Name = "colIssueUserAssigned";
            this.colIssueUserAssigned.ReadOnly = true;
            // 
            // colIssueReceived
            // 
            this.colIssueReceived.DataPropertyName = "sC01_drec";
            this.colIssueReceived.HeaderText = "Received";
            this.colIssueReceived.Name = "colIssueReceived";
            this.colIssueReceived.ReadOnly = true;
            // 
            // colIssueSubject
            // 
            this.colIssueSubject.DataPropertyName = "sc01_cmnt";
            this.colIssueSubject.HeaderText = "Subject";
            this.colIssueSubject.Name = "colIssueSubject";
            this.colIssueSubject.ReadOnly = true;
            // 
            // colIssuePromiseDate
            // 
            this.colIssuePromiseDate.DataPropertyName = "Datep";
            this.colIssuePromiseDate.HeaderText = "Promise Date";
            this.colIssuePromiseDate.Name = "colIssuePromiseDate";
            this.colIssuePromiseDate.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.label19);
            this.flowLayoutPanel1.Controls.Add(this.flpLastPayment);
            this.flowLayoutPanel1.Controls.Add(this.flpReference);
            this.flowLayoutPanel1.Controls.Add(this.flpAverageDaysToPay);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 668);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(855, 23);
            this.flowLayoutPanel1.TabIndex = 286;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 23);
            this.label19.TabIndex = 14;
            this.label19.Text = "Receivables:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpLastPayment
            // 
            this.flpLastPayment.AutoSize = true;
            this.flpLastPayment.Controls.Add(this.lblLastPayment);
            this.flpLastPayment.Controls.Add(this.lblLastPaymentValue);
            this.flpLastPayment.Location = new System.Drawing.Point(98, 3);
            this.flpLastPayment.Name = "flpLastPayment";
            this.flpLastPayment.Size = new System.Drawing.Size(191, 13);
            this.flpLastPayment.TabIndex = 287;
            this.flpLastPayment.WrapContents = false;
            // 
            // lblLastPayment
            // 
            this.lblLastPayment.AutoSize = true;
            this.lblLastPayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastPayment.Location = new System.Drawing.Point(3, 0);
            this.lblLastPayment.Name = "lblLastPayment";
            this.lblLastPayment.Size = new System.Drawing.Size(87, 13);
            this.lblLastPayment.TabIndex = 3;
            this.lblLastPayment.Text = "Last Payment:";
            this.lblLastPayment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLastPaymentValue
            // 
            this.lblLastPaymentValue.AutoSize = true;
            this.lblLastPaymentValue.Location = new System.Drawing.Point(96, 0);
            this.lblLastPaymentValue.Name = "lblLastPaymentValue";
            this.lblLastPaymentValue.Size = new System.Drawing.Size(92, 13);
            this.lblLastPaymentValue.TabIndex = 283;
            this.lblLastPaymentValue.Text = "12/21/2017 $100";
            this.lblLastPaymentValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpReference
            // 
            this.flpReference.AutoSize = true;
            this.flpReference.Controls.Add(this.lblReference);
            this.flpReference.Controls.Add(this.lblReferenceValue);
            this.flpReference.Location = new System.Drawing.Point(295, 3);
            this.flpReference.Name = "flpReference";
            this.flpReference.Size = new System.Drawing.Size(74, 13);
            this.flpReference.TabIndex = 294;
            this.flpReference.WrapContents = false;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReference.Location = new System.Drawing.Point(3, 0);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(31, 13);
            this.lblReference.TabIndex = 3;
            this.lblReference.Text = "Ref:";
            this.lblReference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReferenceValue
            // 
            this.lblReferenceValue.AutoSize = true;
            this.lblReferenceValue.Location = new System.Drawing.Point(40, 0);
            this.lblReferenceValue.Name = "lblReferenceValue";
            this.lblReferenceValue.Size = new System.Drawing.Size(31, 13);
            this.lblReferenceValue.TabIndex = 283;
            this.lblReferenceValue.Text = "1234";
            this.lblReferenceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpAverageDaysToPay
            // 
            this.flpAverageDaysToPay.AutoSize = true;
            this.flpAverageDaysToPay.Controls.Add(this.lblAverageDaysToPay);
            this.flpAverageDaysToPay.Controls.Add(this.lblAverageDaysToPayValue);
            this.flpAverageDaysToPay.Location = new System.Drawing.Point(375, 3);
            this.flpAverageDaysToPay.Name = "flpAverageDaysToPay";
            this.flpAverageDaysToPay.Size = new System.Drawing.Size(165, 13);
            this.flpAverageDaysToPay.TabIndex = 288;
            this.flpAverageDaysToPay.WrapContents = false;
            // 
            // lblAverageDaysToPay
            // 
            this.lblAverageDaysToPay.AutoSize = true;
            this.lblAverageDaysToPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAverageDaysToPay.Location = new System.Drawing.Point(3, 0);
            this.lblAverageDaysToPay.Name = "lblAverageDaysToPay";
            this.lblAverageDaysToPay.Size = new System.Drawing.Size(134, 13);
            this.lblAverageDaysToPay.TabIndex = 284;
            this.lblAverageDaysToPay.Text = "Average Days To Pay:";
            this.lblAverageDaysToPay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAverageDaysToPayValue
            // 
            this.lblAverageDaysToPayValue.AutoSize = true;
            this.lblAverageDaysToPayValue.Location = new System.Drawing.Point(143, 0);
            this.lblAverageDaysToPayValue.Name = "lblAverageDaysToPayValue";
            this.lblAverageDaysToPayValue.Size = new System.Drawing.Size(19, 13);
            this.lblAverageDaysToPayValue.TabIndex = 285;
            this.lblAverageDaysToPayValue.Text = "50";
            this.lblAverageDaysToPayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvReceivables
            // 
            this.dgvReceivables.AllowUserToDeleteRows = false;
            this.dgvReceivables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvReceivables.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReceivables.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvReceivables.ColumnHeadersHeight = 21;
            this.dgvReceivables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colReceivableInvoice,
            this.colReceivableDate,
            this.colReceivablePending,
            this.colReceivableMemo,
            this.colReceivableAmount,
            this.colReceivableAdjustments,
            this.colReceivablePayments,
            this.colReceivableBalance});
            this.dgvReceivables.Location = new System.Drawing.Point(3, 697);
            this.dgvReceivables.Name = "dgvReceivables";
            this.dgvReceivables.ReadOnly = true;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReceivables.RowHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvReceivables.RowHeadersWidth = 25;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReceivables.RowsDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvReceivables.RowTemplate.Height = 18;
            this.dgvReceivables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReceivables.Size = new System.Drawing.Size(855, 108);
            this.dgvReceivables.TabIndex = 15;
            this.dgvReceivables.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReceivables_CellDoubleClick);
            // 
            // colReceivableInvoice
            // 
            this.colReceivableInvoice.DataPropertyName = "DM01_INVC";
            this.colReceivableInvoice.HeaderText = "Invoice #";
            this.colReceivableInvoice.Name = "colReceivableInvoice";
            this.colReceivableInvoice.ReadOnly = true;
            // 
            // colReceivableDate
            // 
            this.colReceivableDate.DataPropertyName = "DM01_DATE";
            this.colReceivableDate.HeaderText = "Date";
            this.colReceivableDate.Name = "colReceivableDate";
            this.colReceivableDate.ReadOnly = true;
            // 
            // colReceivablePending
            // 
            this.colReceivablePending.DataPropertyName = "PENDADJ";
            this.colReceivablePending.HeaderText = "Pending Adj";
            this.colReceivablePending.Name = "colReceivablePending";
            this.colReceivablePending.ReadOnly = true;
            // 
            // colReceivableMemo
            // 
            this.colReceivableMemo.DataPropertyName = "MEMO";
            this.colReceivableMemo.HeaderText = "Cr. Memo";
            this.colReceivableMemo.Name = "colReceivableMemo";
            this.colReceivableMemo.ReadOnly = true;
            // 
            // colReceivableAmount
            // 
            this.colReceivableAmount.DataPropertyName = "INVAMNT";
            this.colReceivableAmount.HeaderText = "Amount";
            this.colReceivableAmount.Name = "colReceivableAmount";
            this.colReceivableAmount.ReadOnly = true;
            // 
            // colReceivableAdjustments
            // 
            this.colReceivableAdjustments.DataPropertyName = "ADJMTS";
            this.colReceivableAdjustments.HeaderText = "Adjustments";
            this.colReceivableAdjustments.Name = "colReceivableAdjustments";
            this.colReceivableAdjustments.ReadOnly = true;
            // 
            // colReceivablePayments
            // 
            this.colReceivablePayments.DataPropertyName = "PAYMTS";
            this.colReceivablePayments.HeaderText = "Payments";
            this.colReceivablePayments.Name = "colReceivablePayments";
            this.colReceivablePayments.ReadOnly = true;
            // 
            // colReceivableBalance
            // 
            this.colReceivableBalance.DataPropertyName = "DM01_AMNT";
            this.colReceivableBalance.HeaderText = "Balance";
            this.colReceivableBalance.Name = "colReceivableBalance";
            this.colReceivableBalance.ReadOnly = true;
            // 
            // pnlReceivableBuckets
            // 
            this.pnlReceivableBuckets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReceivableBuckets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReceivableBuckets.Controls.Add(this.tableLayoutPanel1);
            this.pnlReceivableBuckets.Location = new System.Drawing.Point(3, 811);
            this.pnlReceivableBuckets.Name = "pnlReceivableBuckets";
            this.pnlReceivableBuckets.Padding = new System.Windows.Forms.Padding(5);
            this.pnlReceivableBuckets.Size = new System.Drawing.Size(855, 32);
            this.pnlReceivableBuckets.TabIndex = 15;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 12;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_Bin030Label, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTotal, 11, 0);
            this.tableLayoutPanel1.Controls.Add(this.label26, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOver120, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_BinOver120Label, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl0To30, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Bin3160Label, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Bin91120Label, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl91120, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl61To90, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl31To60, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_Bin6190Label, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(843, 20);
            this.tableLayoutPanel1.TabIndex = 333;
            // 
            // lbl_Bin030Label
            // 
            this.lbl_Bin030Label.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_Bin030Label.Location = new System.Drawing.Point(3, 0);
            this.lbl_Bin030Label.Name = "lbl_Bin030Label";
            this.lbl_Bin030Label.Size = new System.Drawing.Size(51, 20);
            this.lbl_Bin030Label.TabIndex = 321;
            this.lbl_Bin030Label.Text = "0 - 30";
            this.lbl_Bin030Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotal.Location = new System.Drawing.Point(760, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(80, 20);
            this.lblTotal.TabIndex = 330;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label26.Location = new System.Drawing.Point(703, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(51, 20);
            this.label26.TabIndex = 325;
            this.label26.Text = "Total";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOver120
            // 
            this.lblOver120.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOver120.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOver120.Location = new System.Drawing.Point(620, 0);
            this.lblOver120.Name = "lblOver120";
            this.lblOver120.Size = new System.Drawing.Size(77, 20);
            this.lblOver120.TabIndex = 332;
            this.lblOver120.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_BinOver120Label
            // 
            this.lbl_BinOver120Label.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_BinOver120Label.Location = new System.Drawing.Point(563, 0);
            this.lbl_BinOver120Label.Name = "lbl_BinOver120Label";
            this.lbl_BinOver120Label.Size = new System.Drawing.Size(51, 20);
            this.lbl_BinOver120Label.TabIndex = 331;
            this.lbl_BinOver120Label.Text = "Over 120";
            this.lbl_BinOver120Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl0To30
            // 
            this.lbl0To30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl0To30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl0To30.Location = new System.Drawing.Point(60, 0);
            this.lbl0To30.Name = "lbl0To30";
            this.lbl0To30.Size = new System.Drawing.Size(77, 20);
            this.lbl0To30.TabIndex = 326;
            this.lbl0To30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Bin3160Label
            // 
            this.lbl_Bin3160Label.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_Bin3160Label.Location = new System.Drawing.Point(143, 0);
            this.lbl_Bin3160Label.Name = "lbl_Bin3160Label";
            this.lbl_Bin3160Label.Size = new System.Drawing.Size(51, 20);
            this.lbl_Bin3160Label.TabIndex = 322;
            this.lbl_Bin3160Label.Text = "31 - 60";
            this.lbl_Bin3160Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Bin91120Label
            // 
            this.lbl_Bin91120Label.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_Bin91120Label.Location = new System.Drawing.Point(423, 0);
            this.lbl_Bin91120Label.Name = "lbl_Bin91120Label";
            this.lbl_Bin91120Label.Size = new System.Drawing.Size(51, 20);
            this.lbl_Bin91120Label.TabIndex = 324;
            this.lbl_Bin91120Label.Text = "91 - 120";
            this.lbl_Bin91120Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl91120
            // 
            this.lbl91120.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl91120.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl91120.Location = new System.Drawing.Point(480, 0);
            this.lbl91120.Name = "lbl91120";
            this.lbl91120.Size = new System.Drawing.Size(77, 20);
            this.lbl91120.TabIndex = 329;
            this.lbl91120.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl61To90
            // 
            this.lbl61To90.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl61To90.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl61To90.Location = new System.Drawing.Point(340, 0);
            this.lbl61To90.Name = "lbl61To90";
            this.lbl61To90.Size = new System.Drawing.Size(77, 20);
            this.lbl61To90.TabIndex = 328;
            this.lbl61To90.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl31To60
            // 
            this.lbl31To60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl31To60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl31To60.Location = new System.Drawing.Point(200, 0);
            this.lbl31To60.Name = "lbl31To60";
            this.lbl31To60.Size = new System.Drawing.Size(77, 20);
            this.lbl31To60.TabIndex = 327;
            this.lbl31To60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Bin6190Label
            // 
            this.lbl_Bin6190Label.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_Bin6190Label.Location = new System.Drawing.Point(283, 0);
            this.lbl_Bin6190Label.Name = "lbl_Bin6190Label";
            this.lbl_Bin6190Label.Size = new System.Drawing.Size(51, 20);
            this.lbl_Bin6190Label.TabIndex = 323;
            this.lbl_Bin6190Label.Text = "61 - 90";
            this.lbl_Bin6190Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlAssignedContainer
            // 
            this.pnlAssignedContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAssignedContainer.Controls.Add(this.btnAddRemoveContainer);
            this.pnlAssignedContainer.Controls.Add(this.chkContainers);
            this.pnlAssignedContainer.Controls.Add(this.label20);
            this.pnlAssignedContainer.Location = new System.Drawing.Point(3, 849);
            this.pnlAssignedContainer.Name = "pnlAssignedContainer";
            this.pnlAssignedContainer.Size = new System.Drawing.Size(855, 25);
            this.pnlAssignedContainer.TabIndex = 16;
            // 
            // btnAddRemoveContainer
            // 
            this.btnAddRemoveContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddRemoveContainer.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddRemoveContainer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRemoveContainer.Location = new System.Drawing.Point(627, 2);
            this.btnAddRemoveContainer.Name = "btnAddRemoveContainer";
            this.btnAddRemoveContainer.Size = new System.Drawing.Size(115, 23);
            this.btnAddRemoveContainer.TabIndex = 18;
            this.btnAddRemoveContainer.Text = "Manage Containers";
            this.btnAddRemoveContainer.UseVisualStyleBackColor = false;
            this.btnAddRemoveContainer.Click += new System.EventHandler(this.btnAddRemoveContainer_Click);
            // 
            // chkContainers
            // 
            this.chkContainers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkContainers.AutoSize = true;
            this.chkContainers.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkContainers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkContainers.Location = new System.Drawing.Point(748, 5);
            this.chkContainers.Name = "chkContainers";
            this.chkContainers.Size = new System.Drawing.Size(104, 17);
            this.chkContainers.TabIndex = 17;
            this.chkContainers.Text = "Include Historical";
            this.chkContainers.UseVisualStyleBackColor = true;
            this.chkContainers.CheckedChanged += new System.EventHandler(this.chkContainers_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(3, 2);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(172, 23);
            this.label20.TabIndex = 16;
            this.label20.Text = "Assigned Container:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvContainers
            // 
            this.dgvContainers.AllowUserToDeleteRows = false;
            this.dgvContainers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvContainers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvContainers.ColumnHeadersHeight = 21;
            this.dgvContainers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colContainerContainerNumber,
            this.colContainerType,
            this.colContainerSize,
            this.colContainerLidType,
            this.colContainerLock,
            this.colContainerCompacted,
            this.colContainerAssigned,
            this.colContainerUnassigned,
            this.colContainerRfid});
            this.dgvContainers.Location = new System.Drawing.Point(3, 880);
            this.dgvContainers.Name = "dgvContainers";
            this.dgvContainers.ReadOnly = true;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgvContainers.RowHeadersWidth = 25;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.RowsDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvContainers.RowTemplate.Height = 18;
            this.dgvContainers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvContainers.Size = new System.Drawing.Size(855, 108);
            this.dgvContainers.TabIndex = 17;
            this.dgvContainers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContainers_CellDoubleClick);
            // 
            // colContainerContainerNumber
            // 
            this.colContainerContainerNumber.DataPropertyName = "CI02_UNIT";
            this.colContainerContainerNumber.HeaderText = "Container No.";
            this.colContainerContainerNumber.Name = "colContainerContainerNumber";
            this.colContainerContainerNumber.ReadOnly = true;
            // 
            // colContainerType
            // 
            this.colContainerType.DataPropertyName = "TYPE";
            this.colContainerType.HeaderText = "Container Type";
            this.colContainerType.Name = "colContainerType";
            this.colContainerType.ReadOnly = true;
            // 
            // colContainerSize
            // 
            this.colContainerSize.DataPropertyName = "SIZE";
            this.colContainerSize.HeaderText = "Size";
            this.colContainerSize.Name = "colContainerSize";
            this.colContainerSize.ReadOnly = true;
            // 
            // colContainerLidType
            // 
            this.colContainerLidType.DataPropertyName = "LID";
            this.colContainerLidType.HeaderText = "Lid Type";
            this.colContainerLidType.Name = "colContainerLidType";
            this.colContainerLidType.ReadOnly = true;
            // 
            // colContainerLock
            // 
            this.colContainerLock.DataPropertyName = "LOCK";
            this.colContainerLock.HeaderText = "Lock";
            this.colContainerLock.Name = "colContainerLock";
            this.colContainerLock.ReadOnly = true;
            // 
            // colContainerCompacted
            // 
            this.colContainerCompacted.DataPropertyName = "COMPACTED";
            this.colContainerCompacted.HeaderText = "Compacted";
            this.colContainerCompacted.Name = "colContainerCompacted";
            this.colContainerCompacted.ReadOnly = true;
            // 
            // colContainerAssigned
            // 
            this.colContainerAssigned.DataPropertyName = "ASSIGNED";
            this.colContainerAssigned.HeaderText = "Assigned";
            this.colContainerAssigned.Name = "colContainerAssigned";
            this.colContainerAssigned.ReadOnly = true;
            // 
            // colContainerUnassigned
            // 
            this.colContainerUnassigned.DataPropertyName = "UNASSIGNED";
            this.colContainerUnassigned.HeaderText = "Unassigned";
            this.colContainerUnassigned.Name = "colContainerUnassigned";
            this.colContainerUnassigned.ReadOnly = true;
            // 
            // colContainerRfid
            // 
            this.colContainerRfid.DataPropertyName = "CI01_RFID";
            this.colContainerRfid.HeaderText = "RFID";
            this.colContainerRfid.Name = "colContainerRfid";
            this.colContainerRfid.ReadOnly = true;
            // 
            // pnlServiceMessages
            // 
            this.pnlServiceMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlServiceMessages.Controls.Add(this.dtDriverNoteStarts_330);
            this.pnlServiceMessages.Controls.Add(this.label_330);
            this.pnlServiceMessages.Controls.Add(this.dtDriverNoteExpiry_331);
            this.pnlServiceMessages.Controls.Add(this.txtDriverNote_329);
            this.pnlServiceMessages.Controls.Add(this.label_331);
            this.pnlServiceMessages.Controls.Add(this.label_329);
            this.pnlServiceMessages.Controls.Add(this.txtServiceNote2_313);
            this.pnlServiceMessages.Controls.Add(this.label_313);
            this.pnlServiceMessages.Controls.Add(this.txtServiceNote1_311);
            this.pnlServiceMessages.Controls.Add(this.label_311);
            this.pnlServiceMessages.Controls.Add(this.chkPrintNote2_314);
            this.pnlServiceMessages.Controls.Add(this.chkPrintNote1_312);
            this.pnlServiceMessages.Controls.Add(this.label1);
            this.pnlServiceMessages.Controls.Add(this.label2);
            this.pnlServiceMessages.Controls.Add(this.lblServiceMessages);
            this.pnlServiceMessages.Location = new System.Drawing.Point(3, 994);
            this.pnlServiceMessages.Name = "pnlServiceMessages";
            this.pnlServiceMessages.Size = new System.Drawing.Size(855, 347);
            this.pnlServiceMessages.TabIndex = 14;
            // 
            // dtDriverNoteStarts_330
            // 
            this.dtDriverNoteStarts_330.AllignedToRight = false;
            this.dtDriverNoteStarts_330.AllowNoDate = true;
            this.dtDriverNoteStarts_330.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtDriverNoteStarts_330.DateText = "Fri., June 25, 2004";
            this.dtDriverNoteStarts_330.DateTextForeColor = System.Drawing.Color.Black;
            this.dtDriverNoteStarts_330.Enabled = false;
            this.dtDriverNoteStarts_330.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtDriverNoteStarts_330.Format = TxInterface.DateFormats.Short;
            this.dtDriverNoteStarts_330.Location = new System.Drawing.Point(411, 321);
            this.dtDriverNoteStarts_330.Name = "dtDriverNoteStarts_330";
            this.dtDriverNoteStarts_330.Size = new System.Drawing.Size(216, 20);
            this.dtDriverNoteStarts_330.TabIndex = 277;
            this.dtDriverNoteStarts_330.Value = new System.DateTime(2004, 6, 25, 0, 0, 0, 0);
            // 
            // label_330
            // 
            this.label_330.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_330.Location = new System.Drawing.Point(411, 301);
            this.label_330.Name = "label_330";
            this.label_330.Size = new System.Drawing.Size(136, 23);
            this.label_330.TabIndex = 276;
            this.label_330.Text = "Activation Date:";
            this.label_330.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtDriverNoteExpiry_331
            // 
            this.dtDriverNoteExpiry_331.AllignedToRight = false;
            this.dtDriverNoteExpiry_331.AllowNoDate = true;
            this.dtDriverNoteExpiry_331.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtDriverNoteExpiry_331.DateText = "Fri., June 25, 2004";
            this.dtDriverNoteExpiry_331.DateTextForeColor = System.Drawing.Color.Black;
            this.dtDriverNoteExpiry_331.Enabled = false;
            this.dtDriverNoteExpiry_331.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtDriverNoteExpiry_331.Format = TxInterface.DateFormats.Short;
            this.dtDriverNoteExpiry_331.Location = new System.Drawing.Point(633, 321);
            this.dtDriverNoteExpiry_331.Name = "dtDriverNoteExpiry_331";
            this.dtDriverNoteExpiry_331.Size = new System.Drawing.Size(216, 20);
            this.dtDriverNoteExpiry_331.TabIndex = 279;
            this.dtDriverNoteExpiry_331.Value = new System.DateTime(2004, 6, 25, 0, 0, 0, 0);
            // 
            // txtDriverNote_329
            // 
            this.txtDriverNote_329.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDriverNote_329.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDriverNote_329.Location = new System.Drawing.Point(8, 241);
            this.txtDriverNote_329.MaxLength = 500;
            this.txtDriverNote_329.Multiline = true;
            this.txtDriverNote_329.Name = "txtDriverNote_329";
            this.txtDriverNote_329.ReadOnly = true;
            this.txtDriverNote_329.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDriverNote_329.Size = new System.Drawing.Size(838, 55);
            this.txtDriverNote_329.TabIndex = 275;
            // 
            // label_331
            // 
            this.label_331.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_331.Location = new System.Drawing.Point(632, 301);
            this.label_331.Name = "label_331";
            this.label_331.Size = new System.Drawing.Size(152, 23);
            this.label_331.TabIndex = 278;
            this.label_331.Text = "Expiration Date:";
            this.label_331.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_329
            // 
            this.label_329.Location = new System.Drawing.Point(8, 221);
            this.label_329.Name = "label_329";
            this.label_329.Size = new System.Drawing.Size(96, 23);
            this.label_329.TabIndex = 274;
            this.label_329.Text = "Driver Message:";
            this.label_329.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtServiceNote2_313
            // 
            this.txtServiceNote2_313.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceNote2_313.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServiceNote2_313.Location = new System.Drawing.Point(8, 152);
            this.txtServiceNote2_313.MaxLength = 500;
            this.txtServiceNote2_313.Multiline = true;
            this.txtServiceNote2_313.Name = "txtServiceNote2_313";
            this.txtServiceNote2_313.ReadOnly = true;
            this.txtServiceNote2_313.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtServiceNote2_313.Size = new System.Drawing.Size(838, 55);
            this.txtServiceNote2_313.TabIndex = 272;
            // 
            // label_313
            // 
            this.label_313.Location = new System.Drawing.Point(12, 132);
            this.label_313.Name = "label_313";
            this.label_313.Size = new System.Drawing.Size(80, 23);
            this.label_313.TabIndex = 271;
            this.label_313.Text = "Message 2:";
            this.label_313.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtServiceNote1_311
            // 
            this.txtServiceNote1_311.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceNote1_311.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServiceNote1_311.Location = new System.Drawing.Point(8, 66);
            this.txtServiceNote1_311.MaxLength = 500;
            this.txtServiceNote1_311.Multiline = true;
            this.txtServiceNote1_311.Name = "txtServiceNote1_311";
            this.txtServiceNote1_311.ReadOnly = true;
            this.txtServiceNote1_311.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtServiceNote1_311.Size = new System.Drawing.Size(838, 55);
            this.txtServiceNote1_311.TabIndex = 269;
            // 
            // label_311
            // 
            this.label_311.Location = new System.Drawing.Point(12, 46);
            this.label_311.Name = "label_311";
            this.label_311.Size = new System.Drawing.Size(80, 23);
            this.label_311.TabIndex = 268;
            this.label_311.Text = "Message 1:";
            this.label_311.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkPrintNote2_314
            // 
            this.chkPrintNote2_314.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrintNote2_314.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintNote2_314.Enabled = false;
            this.chkPrintNote2_314.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintNote2_314.Location = new System.Drawing.Point(730, 211);
            this.chkPrintNote2_314.Name = "chkPrintNote2_314";
            this.chkPrintNote2_314.Size = new System.Drawing.Size(116, 24);
            this.chkPrintNote2_314.TabIndex = 273;
            this.chkPrintNote2_314.Text = "Print Message";
            this.chkPrintNote2_314.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrintNote1_312
            // 
            this.chkPrintNote1_312.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrintNote1_312.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintNote1_312.Enabled = false;
            this.chkPrintNote1_312.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintNote1_312.Location = new System.Drawing.Point(722, 122);
            this.chkPrintNote1_312.Name = "chkPrintNote1_312";
            this.chkPrintNote1_312.Size = new System.Drawing.Size(124, 24);
            this.chkPrintNote1_312.TabIndex = 270;
            this.chkPrintNote1_312.Text = "Print Message";
            this.chkPrintNote1_312.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(-35, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 21);
            this.label1.TabIndex = 267;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.label2.Location = new System.Drawing.Point(197, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(693, 21);
            this.label2.TabIndex = 266;
            // 
            // lblServiceMessages
            // 
            this.lblServiceMessages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceMessages.Location = new System.Drawing.Point(3, 2);
            this.lblServiceMessages.Name = "lblServiceMessages";
            this.lblServiceMessages.Size = new System.Drawing.Size(153, 23);
            this.lblServiceMessages.TabIndex = 12;
            this.lblServiceMessages.Text = "Service Messages:";
            this.lblServiceMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpContainer
            // 
            this.flpContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpContainer.Controls.Add(this.flpHeader);
            this.flpContainer.Controls.Add(this.panelGreenLine);
            this.flpContainer.Controls.Add(this.flpBody);
            this.flpContainer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpContainer.Location = new System.Drawing.Point(0, 0);
            this.flpContainer.Name = "flpContainer";
            this.flpContainer.Size = new System.Drawing.Size(885, 721);
            this.flpContainer.TabIndex = 289;
            this.flpContainer.WrapContents = false;
            // 
            // flpHeader
            // 
            this.flpHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpHeader.AutoSize = true;
            this.flpHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpHeader.Controls.Add(this.flpHeader1);
            this.flpHeader.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpHeader.Location = new System.Drawing.Point(3, 3);
            this.flpHeader.Name = "flpHeader";
            this.flpHeader.Size = new System.Drawing.Size(882, 63);
            this.flpHeader.TabIndex = 287;
            this.flpHeader.WrapContents = false;
            // 
            // flpHeader1
            // 
            this.flpHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpHeader1.AutoSize = true;
            this.flpHeader1.Controls.Add(this.flpName);
            this.flpHeader1.Controls.Add(this.flpAddress);
            this.flpHeader1.Controls.Add(this.flpSalesRep);
            this.flpHeader1.Controls.Add(this.flpContact);
            this.flpHeader1.Controls.Add(this.flpServiceType);
            this.flpHeader1.Controls.Add(this.flpSize);
            this.flpHeader1.Controls.Add(this.pnlCompacted);
            this.flpHeader1.Controls.Add(this.flpQty);
            this.flpHeader1.Controls.Add(this.flpCustomerOwned);
            this.flpHeader1.Controls.Add(this.flpStartDate);
            this.flpHeader1.Controls.Add(this.flpWeekCode);
            this.flpHeader1.Controls.Add(this.flpMaxLifts);
            this.flpHeader1.Controls.Add(this.flpBillingCycle);
            this.flpHeader1.Controls.Add(this.flpClosedDate);
            this.flpHeader1.Controls.Add(this.flpSuspendDate);
            this.flpHeader1.Location = new System.Drawing.Point(3, 3);
            this.flpHeader1.Name = "flpHeader1";
            this.flpHeader1.Size = new System.Drawing.Size(794, 57);
            this.flpHeader1.TabIndex = 285;
            // 
            // flpName
            // 
            this.flpName.AutoSize = true;
            this.flpName.Controls.Add(this.lblName);
            this.flpName.Controls.Add(this.lblNameValue);
            this.flpName.Location = new System.Drawing.Point(3, 3);
            this.flpName.Name = "flpName";
            this.flpName.Size = new System.Drawing.Size(147, 13);
            this.flpName.TabIndex = 287;
            this.flpName.WrapContents = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(43, 13);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameValue
            // 
            this.lblNameValue.AutoSize = true;
            this.lblNameValue.Location = new System.Drawing.Point(52, 0);
            this.lblNameValue.Name = "lblNameValue";
            this.lblNameValue.Size = new System.Drawing.Size(92, 13);
            this.lblNameValue.TabIndex = 283;
            this.lblNameValue.Text = "Sample Customer";
            this.lblNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpAddress
            // 
            this.flpAddress.AutoSize = true;
            this.flpAddress.Controls.Add(this.lblAddress);
            this.flpAddress.Controls.Add(this.lblAddressValue);
            this.flpAddress.Location = new System.Drawing.Point(156, 3);
            this.flpAddress.Name = "flpAddress";
            this.flpAddress.Size = new System.Drawing.Size(318, 13);
            this.flpAddress.TabIndex = 294;
            this.flpAddress.WrapContents = false;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.Location = new System.Drawing.Point(3, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(56, 13);
            this.lblAddress.TabIndex = 3;
            this.lblAddress.Text = "Address:";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAddressValue
            // 
            this.lblAddressValue.AutoSize = true;
            this.lblAddressValue.Location = new System.Drawing.Point(65, 0);
            this.lblAddressValue.Name = "lblAddressValue";
            this.lblAddressValue.Size = new System.Drawing.Size(250, 13);
            this.lblAddressValue.TabIndex = 283;
            this.lblAddressValue.Text = "100 Sample Street, Sample Town 555-0100";
            this.lblAddressValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpSalesRep
            // 
            this.flpSalesRep.AutoSize = true;
            this.flpSalesRep.Controls.Add(this.lblSalesRep);
            this.flpSalesRep.Controls.Add(this.lblSalesRepValue);
            this.flpSalesRep.Location = new System.Drawing.Point(480, 3);
            this.flpSalesRep.Name = "flpSalesRep";
            this.flpSalesRep.Size = new System.Drawing.Size(139, 13);
            this.flpSalesRep.TabIndex = 288;
            this.flpSalesRep.WrapContents = false;
            // 
            // lblSalesRep
            // 
            this.lblSalesRep.AutoSize = true;
            this.lblSalesRep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSalesRep.Location = new System.Drawing.Point(3, 0);
            this.lblSalesRep.Name = "lblSalesRep";
            this.lblSalesRep.Size = new System.Drawing.Size(69, 13);
            this.lblSalesRep.TabIndex = 284;
            this.lblSalesRep.Text = "Sales Rep:";
            this.lblSalesRep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalesRepValue
            // 
            this.lblSalesRepValue.AutoSize = true;
            this.lblSalesRepValue.Location = new System.Drawing.Point(78, 0);
            this.lblSalesRepValue.Name = "lblSalesRepValue";
            this.lblSalesRepValue.Size = new System.Drawing.Size(58, 13);
            this.lblSalesRepValue.TabIndex = 285;
            this.lblSalesRepValue.Text = "Sample Rep";
            this.lblSalesRepValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpContact
            // 
            this.flpContact.AutoSize = true;
            this.flpContact.Controls.Add(this.lblContact);
            this.flpContact.Controls.Add(this.lblContactValue);
            this.flpContact.Location = new System.Drawing.Point(625, 3);
            this.flpContact.Name = "flpContact";
            this.flpContact.Size = new System.Drawing.Size(117, 13);
            this.flpContact.TabIndex = 289;
            this.flpContact.WrapContents = false;
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.Location = new System.Drawing.Point(3, 0);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(55, 13);
            this.lblContact.TabIndex = 286;
            this.lblContact.Text = "Contact:";
            this.lblContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContactValue
            // 
            this.lblContactValue.AutoSize = true;
            this.lblContactValue.Location = new System.Drawing.Point(64, 0);
            this.lblContactValue.Name = "lblContactValue";
            this.lblContactValue.Size = new System.Drawing.Size(50, 13);
            this.lblContactValue.TabIndex = 287;
            this.lblContactValue.Text = "Sample Contact";
            this.lblContactValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpServiceType
            // 
            this.flpServiceType.AutoSize = true;
            this.flpServiceType.Controls.Add(this.lblServiceType);
            this.flpServiceType.Controls.Add(this.lblServiceTypeValue);
            this.flpServiceType.Location = new System.Drawing.Point(3, 22);
            this.flpServiceType.Name = "flpServiceType";
            this.flpServiceType.Size = new System.Drawing.Size(211, 13);
            this.flpServiceType.TabIndex = 286;
            this.flpServiceType.WrapContents = false;
            // 
            // lblServiceType
            // 
            this.lblServiceType.AutoSize = true;
            this.lblServiceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceType.Location = new System.Drawing.Point(3, 0);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Size = new System.Drawing.Size(86, 13);
            this.lblServiceType.TabIndex = 3;
            this.lblServiceType.Text = "Service Type:";
            this.lblServiceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceTypeValue
            // 
            this.lblServiceTypeValue.AutoSize = true;
            this.lblServiceTypeValue.Location = new System.Drawing.Point(95, 0);
            this.lblServiceTypeValue.Name = "lblServiceTypeValue";
            this.lblServiceTypeValue.Size = new System.Drawing.Size(113, 13);
            this.lblServiceTypeValue.TabIndex = 278;
            this.lblServiceTypeValue.Text = "Front Load Corrugated";
            this.lblServiceTypeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpSize
            // 
            this.flpSize.AutoSize = true;
            this.flpSize.Controls.Add(this.lblSize);
            this.flpSize.Controls.Add(this.lblSizeValue);
            this.flpSize.Location = new System.Drawing.Point(220, 22);
            this.flpSize.Name = "flpSize";
            this.flpSize.Size = new System.Drawing.Size(85, 13);
            this.flpSize.TabIndex = 287;
            this.flpSize.WrapContents = false;
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSize.Location = new System.Drawing.Point(3, 0);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(35, 13);
            this.lblSize.TabIndex = 280;
            this.lblSize.Text = "Size:";
            this.lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSizeValue
            // 
            this.lblSizeValue.AutoSize = true;
            this.lblSizeValue.Location = new System.Drawing.Point(44, 0);
            this.lblSizeValue.Name = "lblSizeValue";
            this.lblSizeValue.Size = new System.Drawing.Size(38, 13);
            this.lblSizeValue.TabIndex = 281;
            this.lblSizeValue.Text = "8 Yard";
            this.lblSizeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCompacted
            // 
            this.pnlCompacted.AutoSize = true;
            this.pnlCompacted.Controls.Add(this.lblCompactedValue);
            this.pnlCompacted.Location = new System.Drawing.Point(311, 22);
            this.pnlCompacted.Name = "pnlCompacted";
            this.pnlCompacted.Size = new System.Drawing.Size(73, 13);
            this.pnlCompacted.TabIndex = 290;
            // 
            // lblCompactedValue
            // 
            this.lblCompactedValue.AutoSize = true;
            this.lblCompactedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompactedValue.Location = new System.Drawing.Point(0, 0);
            this.lblCompactedValue.Name = "lblCompactedValue";
            this.lblCompactedValue.Size = new System.Drawing.Size(70, 13);
            this.lblCompactedValue.TabIndex = 281;
            this.lblCompactedValue.Text = "Compacted";
            this.lblCompactedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpQty
            // 
            this.flpQty.AutoSize = true;
            this.flpQty.Controls.Add(this.lblQty);
            this.flpQty.Controls.Add(this.lblQtyValue);
            this.flpQty.Location = new System.Drawing.Point(390, 22);
            this.flpQty.Name = "flpQty";
            this.flpQty.Size = new System.Drawing.Size(76, 13);
            this.flpQty.TabIndex = 288;
            this.flpQty.WrapContents = false;
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQty.Location = new System.Drawing.Point(3, 0);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(36, 13);
            this.lblQty.TabIndex = 283;
            this.lblQty.Text = "QTY:";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQtyValue
            // 
            this.lblQtyValue.AutoSize = true;
            this.lblQtyValue.Location = new System.Drawing.Point(45, 0);
            this.lblQtyValue.Name = "lblQtyValue";
            this.lblQtyValue.Size = new System.Drawing.Size(28, 13);
            this.lblQtyValue.TabIndex = 284;
            this.lblQtyValue.Text = "2.00";
            this.lblQtyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpCustomerOwned
            // 
            this.flpCustomerOwned.AutoSize = true;
            this.flpCustomerOwned.Controls.Add(this.lblCustomerOwnedValue);
            this.flpCustomerOwned.Location = new System.Drawing.Point(472, 22);
            this.flpCustomerOwned.Name = "flpCustomerOwned";
            this.flpCustomerOwned.Size = new System.Drawing.Size(108, 13);
            this.flpCustomerOwned.TabIndex = 289;
            this.flpCustomerOwned.WrapContents = false;
            // 
            // lblCustomerOwnedValue
            // 
            this.lblCustomerOwnedValue.AutoSize = true;
            this.lblCustomerOwnedValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomerOwnedValue.Location = new System.Drawing.Point(3, 0);
            this.lblCustomerOwnedValue.Name = "lblCustomerOwnedValue";
            this.lblCustomerOwnedValue.Size = new System.Drawing.Size(102, 13);
            this.lblCustomerOwnedValue.TabIndex = 285;
            this.lblCustomerOwnedValue.Text = "Customer Owned";
            this.lblCustomerOwnedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpStartDate
            // 
            this.flpStartDate.AutoSize = true;
            this.flpStartDate.Controls.Add(this.lblStartDate);
            this.flpStartDate.Controls.Add(this.lblStartDateValue);
            this.flpStartDate.Location = new System.Drawing.Point(586, 22);
            this.flpStartDate.Name = "flpStartDate";
            this.flpStartDate.Size = new System.Drawing.Size(140, 13);
            this.flpStartDate.TabIndex = 290;
            this.flpStartDate.WrapContents = false;
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartDate.Location = new System.Drawing.Point(3, 0);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(69, 13);
            this.lblStartDate.TabIndex = 5;
            this.lblStartDate.Text = "Start Date:";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartDateValue
            // 
            this.lblStartDateValue.AutoSize = true;
            this.lblStartDateValue.Location = new System.Drawing.Point(78, 0);
            this.lblStartDateValue.Name = "lblStartDateValue";
            this.lblStartDateValue.Size = new System.Drawing.Size(59, 13);
            this.lblStartDateValue.TabIndex = 290;
            this.lblStartDateValue.Text = "1/20/2015";
            this.lblStartDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpWeekCode
            // 
            this.flpWeekCode.AutoSize = true;
            this.flpWeekCode.Controls.Add(this.lblWeekCode);
            this.flpWeekCode.Controls.Add(this.lblWeekCodeValue);
            this.flpWeekCode.Location = new System.Drawing.Point(3, 41);
            this.flpWeekCode.Name = "flpWeekCode";
            this.flpWeekCode.Size = new System.Drawing.Size(155, 13);
            this.flpWeekCode.TabIndex = 291;
            this.flpWeekCode.WrapContents = false;
            // 
            // lblWeekCode
            // 
            this.lblWeekCode.AutoSize = true;
            this.lblWeekCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeekCode.Location = new System.Drawing.Point(3, 0);
            this.lblWeekCode.Name = "lblWeekCode";
            this.lblWeekCode.Size = new System.Drawing.Size(77, 13);
            this.lblWeekCode.TabIndex = 271;
            this.lblWeekCode.Text = "Week Code:";
            this.lblWeekCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWeekCodeValue
            // 
            this.lblWeekCodeValue.AutoSize = true;
            this.lblWeekCodeValue.Location = new System.Drawing.Point(86, 0);
            this.lblWeekCodeValue.Name = "lblWeekCodeValue";
            this.lblWeekCodeValue.Size = new System.Drawing.Size(66, 13);
            this.lblWeekCodeValue.TabIndex = 290;
            this.lblWeekCodeValue.Text = "Every Week";
            this.lblWeekCodeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpMaxLifts
            // 
            this.flpMaxLifts.AutoSize = true;
            this.flpMaxLifts.Controls.Add(this.lblMaxLifts);
            this.flpMaxLifts.Controls.Add(this.lblMaxLiftsValue);
            this.flpMaxLifts.Location = new System.Drawing.Point(164, 41);
            this.flpMaxLifts.Name = "flpMaxLifts";
            this.flpMaxLifts.Size = new System.Drawing.Size(124, 13);
            this.flpMaxLifts.TabIndex = 292;
            this.flpMaxLifts.WrapContents = false;
            // 
            // lblMaxLifts
            // 
            this.lblMaxLifts.AutoSize = true;
            this.lblMaxLifts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLifts.Location = new System.Drawing.Point(3, 0);
            this.lblMaxLifts.Name = "lblMaxLifts";
            this.lblMaxLifts.Size = new System.Drawing.Size(62, 13);
            this.lblMaxLifts.TabIndex = 269;
            this.lblMaxLifts.Text = "Max Lifts:";
            this.lblMaxLifts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaxLiftsValue
            // 
            this.lblMaxLiftsValue.AutoSize = true;
            this.lblMaxLiftsValue.Location = new System.Drawing.Point(71, 0);
            this.lblMaxLiftsValue.Name = "lblMaxLiftsValue";
            this.lblMaxLiftsValue.Size = new System.Drawing.Size(50, 13);
            this.lblMaxLiftsValue.TabIndex = 291;
            this.lblMaxLiftsValue.Text = "2 / week";
            this.lblMaxLiftsValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpBillingCycle
            // 
            this.flpBillingCycle.AutoSize = true;
            this.flpBillingCycle.Controls.Add(this.lblBillingCycle);
            this.flpBillingCycle.Controls.Add(this.lblBillingCycleValue);
            this.flpBillingCycle.Location = new System.Drawing.Point(294, 41);
            this.flpBillingCycle.Name = "flpBillingCycle";
            this.flpBillingCycle.Size = new System.Drawing.Size(172, 13);
            this.flpBillingCycle.TabIndex = 293;
            this.flpBillingCycle.WrapContents = false;
            // 
            // lblBillingCycle
            // 
            this.lblBillingCycle.AutoSize = true;
            this.lblBillingCycle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBillingCycle.Location = new System.Drawing.Point(3, 0);
            this.lblBillingCycle.Name = "lblBillingCycle";
            this.lblBillingCycle.Size = new System.Drawing.Size(80, 13);
            this.lblBillingCycle.TabIndex = 275;
            this.lblBillingCycle.Text = "Billing Cycle:";
            this.lblBillingCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillingCycleValue
            // 
            this.lblBillingCycleValue.AutoSize = true;
            this.lblBillingCycleValue.Location = new System.Drawing.Point(89, 0);
            this.lblBillingCycleValue.Name = "lblBillingCycleValue";
            this.lblBillingCycleValue.Size = new System.Drawing.Size(80, 13);
            this.lblBillingCycleValue.TabIndex = 284;
            this.lblBillingCycleValue.Text = "Monthly Arrears";
            this.lblBillingCycleValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpClosedDate
            // 
            this.flpClosedDate.AutoSize = true;
            this.flpClosedDate.Controls.Add(this.lblClosedDate);
            this.flpClosedDate.Controls.Add(this.lblClosedDateValue);
            this.flpClosedDate.Location = new System.Drawing.Point(472, 41);
            this.flpClosedDate.Name = "flpClosedDate";
            this.flpClosedDate.Size = new System.Drawing.Size(151, 13);
            this.flpClosedDate.TabIndex = 295;
            this.flpClosedDate.Visible = false;
            this.flpClosedDate.WrapContents = false;
            // 
            // lblClosedDate
            // 
            this.lblClosedDate.AutoSize = true;
            this.lblClosedDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClosedDate.Location = new System.Drawing.Point(3, 0);
            this.lblClosedDate.Name = "lblClosedDate";
            this.lblClosedDate.Size = new System.Drawing.Size(80, 13);
            this.lblClosedDate.TabIndex = 275;
            this.lblClosedDate.Text = "Closed Date:";
            this.lblClosedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClosedDateValue
            // 
            this.lblClosedDateValue.AutoSize = true;
            this.lblClosedDateValue.Location = new System.Drawing.Point(89, 0);
            this.lblClosedDateValue.Name = "lblClosedDateValue";
            this.lblClosedDateValue.Size = new System.Drawing.Size(59, 13);
            this.lblClosedDateValue.TabIndex = 284;
            this.lblClosedDateValue.Text = "1/20/2015";
            this.lblClosedDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpSuspendDate
            // 
            this.flpSuspendDate.AutoSize = true;
            this.flpSuspendDate.Controls.Add(this.lblSuspendDate);
            this.flpSuspendDate.Controls.Add(this.lblSuspendDateValue);
            this.flpSuspendDate.Location = new System.Drawing.Point(629, 41);
            this.flpSuspendDate.Name = "flpSuspendDate";
            this.flpSuspendDate.Size = new System.Drawing.Size(162, 13);
            this.flpSuspendDate.TabIndex = 296;
            this.flpSuspendDate.Visible = false;
            this.flpSuspendDate.WrapContents = false;
            // 
            // lblSuspendDate
            // 
            this.lblSuspendDate.AutoSize = true;
            this.lblSuspendDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuspendDate.Location = new System.Drawing.Point(3, 0);
            this.lblSuspendDate.Name = "lblSuspendDate";
            this.lblSuspendDate.Size = new System.Drawing.Size(91, 13);
            this.lblSuspendDate.TabIndex = 275;
            this.lblSuspendDate.Text = "Suspend Date:";
            this.lblSuspendDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSuspendDateValue
            // 
            this.lblSuspendDateValue.AutoSize = true;
            this.lblSuspendDateValue.Location = new System.Drawing.Point(100, 0);
            this.lblSuspendDateValue.Name = "lblSuspendDateValue";
            this.lblSuspendDateValue.Size = new System.Drawing.Size(59, 13);
            this.lblSuspendDateValue.TabIndex = 284;
            this.lblSuspendDateValue.Text = "1/20/2015";
            this.lblSuspendDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelGreenLine
            // 
            this.panelGreenLine.Controls.Add(this.label6);
            this.panelGreenLine.Controls.Add(this.label7);
            this.panelGreenLine.Location = new System.Drawing.Point(3, 72);
            this.panelGreenLine.Name = "panelGreenLine";
            this.panelGreenLine.Size = new System.Drawing.Size(882, 21);
            this.panelGreenLine.TabIndex = 288;
            // 
            // dlgServiceSnapshot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 721);
            this.Controls.Add(this.flpContainer);
            this.DisplayAsDialog = true;
            this.MinimumSize = new System.Drawing.Size(725, 340);
            this.Name = "dlgServiceSnapshot";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Service Snapshot";
            this.Load += new System.EventHandler(this.dlgServiceSnapshot_Load);
            this.SizeChanged += new System.EventHandler(this.dlgServiceSnapshot_SizeChanged);
            this.flpBody.ResumeLayout(false);
            this.flpBody.PerformLayout();
            this.pnlRates.ResumeLayout(false);
            this.pnlRates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivityRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaterialRates)).EndInit();
            this.pnlActivities.ResumeLayout(false);
            this.pnlActivities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivities)).EndInit();
            this.pnlDisposalTickets.ResumeLayout(false);
            this.pnlDisposalTickets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDisposalTickets)).EndInit();
            this.pnlCustomerIssues.ResumeLayout(false);
            this.pnlCustomerIssues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomerIssues)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flpLastPayment.ResumeLayout(false);
            this.flpLastPayment.PerformLayout();
            this.flpReference.ResumeLayout(false);
            this.flpReference.PerformLayout();
            this.flpAverageDaysToPay.ResumeLayout(false);
            this.flpAverageDaysToPay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReceivables)).EndInit();
            this.pnlReceivableBuckets.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlAssignedContainer.ResumeLayout(false);
            this.pnlAssignedContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContainers)).EndInit();
            this.pnlServiceMessages.ResumeLayout(false);
            this.pnlServiceMessages.PerformLayout();
            this.flpContainer.ResumeLayout(false);
            this.flpContainer.PerformLayout();
            this.flpHeader.ResumeLayout(false);
            this.flpHeader.PerformLayout();
            this.flpHeader1.ResumeLayout(false);
            this.flpHeader1.PerformLayout();
            this.flpName.ResumeLayout(false);
            this.flpName.PerformLayout();
            this.flpAddress.ResumeLayout(false);
            this.flpAddress.PerformLayout();
            this.flpSalesRep.ResumeLayout(false);
            this.flpSalesRep.PerformLayout();
            this.flpContact.ResumeLayout(false);
            this.flpContact.PerformLayout();
            this.flpServiceType.ResumeLayout(false);
            this.flpServiceType.PerformLayout();
            this.flpSize.ResumeLayout(false);
            this.flpSize.PerformLayout();
            this.pnlCompacted.ResumeLayout(false);
            this.pnlCompacted.PerformLayout();
            this.flpQty.ResumeLayout(false);
            this.flpQty.PerformLayout();
            this.flpCustomerOwned.ResumeLayout(false);
            this.flpCustomerOwned.PerformLayout();
            this.flpStartDate.ResumeLayout(false);
            this.flpStartDate.PerformLayout();
            this.flpWeekCode.ResumeLayout(false);
            this.flpWeekCode.PerformLayout();
            this.flpMaxLifts.ResumeLayout(false);
            this.flpMaxLifts.PerformLayout();
            this.flpBillingCycle.ResumeLayout(false);
            this.flpBillingCycle.PerformLayout();
            this.flpClosedDate.ResumeLayout(false);
            this.flpClosedDate.PerformLayout();
            this.flpSuspendDate.ResumeLayout(false);
            this.flpSuspendDate.PerformLayout();
            this.panelGreenLine.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel flpBody;
        private System.Windows.Forms.Panel pnlRates;
        private TxInterface.TxDataGridView dgvActivityRates;
        private TxInterface.TxDataGridView dgvMaterialRates;
        private System.Windows.Forms.Panel pnlActivities;
        private TxInterface.TxDataGridView dgvActivities;
        private System.Windows.Forms.Panel pnlDisposalTickets;
        private TxInterface.TxDataGridView dgvDisposalTickets;
        private System.Windows.Forms.Panel pnlCustomerIssues;
        private TxInterface.TxDataGridView dgvCustomerIssues;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label19;
        private TxInterface.TxDataGridView dgvReceivables;
        private System.Windows.Forms.Panel pnlReceivableBuckets;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbl_Bin030Label;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblOver120;
        private System.Windows.Forms.Label lbl_BinOver120Label;
        private System.Windows.Forms.Label lbl0To30;
        private System.Windows.Forms.Label lbl_Bin3160Label;
        private System.Windows.Forms.Label lbl_Bin91120Label;
        private System.Windows.Forms.Label lbl91120;
        private System.Windows.Forms.Label lbl61To90;
        private System.Windows.Forms.Label lbl31To60;
        private System.Windows.Forms.Label lbl_Bin6190Label;
        private System.Windows.Forms.Panel pnlAssignedContainer;
        private System.Windows.Forms.Button btnAddRemoveContainer;
        private System.Windows.Forms.CheckBox chkContainers;
        private System.Windows.Forms.Label label20;
        private TxInterface.TxDataGridView dgvContainers;
        private System.Windows.Forms.Panel pnlServiceMessages;
        private TxInterface.TxDateTimePicker dtDriverNoteStarts_330;
        private System.Windows.Forms.Label label_330;
        private TxInterface.TxDateTimePicker dtDriverNoteExpiry_331;
        private System.Windows.Forms.TextBox txtDriverNote_329;
        private System.Windows.Forms.Label label_331;
        private System.Windows.Forms.Label label_329;
        private System.Windows.Forms.TextBox txtServiceNote2_313;
        private System.Windows.Forms.Label label_313;
        private System.Windows.Forms.TextBox txtServiceNote1_311;
        private System.Windows.Forms.Label label_311;
        private System.Windows.Forms.CheckBox chkPrintNote2_314;
        private System.Windows.Forms.CheckBox chkPrintNote1_312;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblServiceMessages;
        private System.Windows.Forms.FlowLayoutPanel flpContainer;
        private System.Windows.Forms.FlowLayoutPanel flpHeader;
        private System.Windows.Forms.FlowLayoutPanel flpHeader1;
        private System.Windows.Forms.FlowLayoutPanel flpName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNameValue;
        private System.Windows.Forms.FlowLayoutPanel flpAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblAddressValue;
        private System.Windows.Forms.FlowLayoutPanel flpSalesRep;
        private System.Windows.Forms.Label lblSalesRep;
        private System.Windows.Forms.Label lblSalesRepValue;
        private System.Windows.Forms.FlowLayoutPanel flpContact;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label lblContactValue;
        private System.Windows.Forms.FlowLayoutPanel flpServiceType;
        private System.Windows.Forms.Label lblServiceType;
        private System.Windows.Forms.Label lblServiceTypeValue;
        private System.Windows.Forms.FlowLayoutPanel flpSize;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblSizeValue;
        private System.Windows.Forms.FlowLayoutPanel flpQty;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblQtyValue;
        private System.Windows.Forms.FlowLayoutPanel flpCustomerOwned;
        private System.Windows.Forms.Label lblCustomerOwnedValue;
        private System.Windows.Forms.FlowLayoutPanel flpStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblStartDateValue;
        private System.Windows.Forms.FlowLayoutPanel flpWeekCode;
        private System.Windows.Forms.Label lblWeekCode;
        private System.Windows.Forms.Label lblWeekCodeValue;
        private System.Windows.Forms.FlowLayoutPanel flpMaxLifts;
        private System.Windows.Forms.Label lblMaxLifts;
        private System.Windows.Forms.Label lblMaxLiftsValue;
        private System.Windows.Forms.FlowLayoutPanel flpBillingCycle;
        private System.Windows.Forms.Label lblBillingCycle;
        private System.Windows.Forms.Label lblBillingCycleValue;
        private System.Windows.Forms.Panel panelGreenLine;
        private System.Windows.Forms.Panel pnlCompacted;
        private System.Windows.Forms.Label lblCompactedValue;
        private System.Windows.Forms.FlowLayoutPanel flpClosedDate;
        private System.Windows.Forms.Label lblClosedDate;
        private System.Windows.Forms.Label lblClosedDateValue;
        private System.Windows.Forms.FlowLayoutPanel flpSuspendDate;
        private System.Windows.Forms.Label lblSuspendDate;
        private System.Windows.Forms.Label lblSuspendDateValue;
        private System.Windows.Forms.Label lblRates;
        private System.Windows.Forms.Label lblNextService;
        private System.Windows.Forms.Label lblNextServiceValue;
        private System.Windows.Forms.CheckBox chkActivities;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblAverageWeight;
        private System.Windows.Forms.Label lblAverageWeightValue;
        private System.Windows.Forms.CheckBox chkDisposalTickets;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox chkCustomerIssues;
        private System.Windows.Forms.Label lblRecentCustomerIssues;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueIssue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueUrgency;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueUserCreated;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueUserAssigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueReceived;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssueSubject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIssuePromiseDate;
        private System.Windows.Forms.Button btnAddNewActivity;
        private System.Windows.Forms.CheckBox chkActivityRates;
        private System.Windows.Forms.FlowLayoutPanel flpLastPayment;
        private System.Windows.Forms.Label lblLastPayment;
        private System.Windows.Forms.Label lblLastPaymentValue;
        private System.Windows.Forms.FlowLayoutPanel flpReference;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblReferenceValue;
        private System.Windows.Forms.FlowLayoutPanel flpAverageDaysToPay;
        private System.Windows.Forms.Label lblAverageDaysToPay;
        private System.Windows.Forms.Label lblAverageDaysToPayValue;
        private System.Windows.Forms.Button btnAddMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesWorkOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesScheduled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesDOW;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesRoute;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesSequence;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesActivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesLifts;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesContainers;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesDispatched;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivitiesDriver;
        private System.Windows.Forms.DataGridViewImageColumn colActivitiesDisposal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalWorkOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalFacility;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalTicketNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalWeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalBilling;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalBillingAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisposalInvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableInvoice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivablePending;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableAdjustments;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivablePayments;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReceivableBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerContainerNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerLidType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerLock;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerCompacted;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerAssigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerUnassigned;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerRfid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivityRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivityUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivityEffectiveDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivityBilledUpTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActivityInvoiceDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialRateType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialFacility;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialCap;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialConstraint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialEffectiveDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaterialInvoiceDescription;
    }
}
