namespace JalreRa.ContainerManagement
{
    partial class dlgContainerAvailabilityCalendar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override async void Dispose(bool disposing)
        {
            // Before Load the semaphores are not yet released, so waiting on them would never end.
            if (_loaded)
            {
                await tokenLock.WaitAsync();
                cancellationTokenSource.Cancel();
                await calendarLock.WaitAsync();
                tokenLock.Release();
            }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            TxInterface.TxMenuItems txMenuItems1 = new TxInterface.TxMenuItems();
            this.label1 = new System.Windows.Forms.Label();
            this.txCalendar = new TxInterface.TxMonth();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvContainers = new TxInterface.TxDataGridView();
            this.colSelected = new TxInterface.TxDataGridViewCheckBoxColumn();
            this.colContainerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContainerInv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtpCalendarDate = new System.Windows.Forms.DateTimePicker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSeptember = new System.Windows.Forms.Button();
            this.btnAugust = new System.Windows.Forms.Button();
            this.btnJuly = new System.Windows.Forms.Button();
            this.btnJune = new System.Windows.Forms.Button();
            this.btnMay = new System.Windows.Forms.Button();
            this.btnMarch = new System.Windows.Forms.Button();
            this.btnFebruary = new System.Windows.Forms.Button();
            this.btnOctober = new System.Windows.Forms.Button();
            this.btnNovember = new System.Windows.Forms.Button();
            this.btnDecember = new System.Windows.Forms.Button();
            this.btnJanuary = new System.Windows.Forms.Button();
            this.btnApril = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cmCalendar = new TxInterface.TxContextMenu();
            this.miInventoryDetail = new TxInterface.MenuItemEx();
            this.miScheduleCallIn = new TxInterface.MenuItemEx();
            this.lblCalendarMonth = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContainers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Container Availability Calendar";
            // 
            // txCalendar
            // 
            this.txCalendar.AutoSize = true;
            this.txCalendar.DayAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.txCalendar.DayColour = System.Drawing.SystemColors.ControlLight;
            this.txCalendar.DaySize = 103;
            this.txCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txCalendar.HideMonth = true;
            this.txCalendar.Location = new System.Drawing.Point(0, 0);
            this.txCalendar.Month = 5;
            this.txCalendar.MonthName = "May";
            this.txCalendar.MultiSelect = false;
            this.txCalendar.Name = "txCalendar";
            this.txCalendar.NumberOfDays = 31;
            this.txCalendar.ShowFullCalendar = true;
            this.txCalendar.Size = new System.Drawing.Size(724, 643);
            this.txCalendar.StartingDayOfWeek = System.DayOfWeek.Saturday;
            this.txCalendar.TabIndex = 2;
            this.txCalendar.Year = 2018;
            this.txCalendar.DayDoubleClicked += new TxInterface.TxMonth.DayDoubleClickedEventHandler(this.txCalendar_DayDoubleClicked);
            this.txCalendar.DayMouseDown += new TxInterface.TxMonth.DayMouseDownEventHandler(this.txCalendar_DayMouseDown);
            this.txCalendar.SizeChanged += new System.EventHandler(this.txCalendar_SizeChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Container Inventory:";
            // 
            // dgvContainers
            // 
            this.dgvContainers.AllowUserToDeleteRows = false;
            this.dgvContainers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvContainers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvContainers.ColumnHeadersHeight = 21;
            this.dgvContainers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colContainerType,
            this.colContainerSize,
            this.colContainerInv});
            this.dgvContainers.Location = new System.Drawing.Point(6, 181);
            this.dgvContainers.Name = "dgvContainers";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvContainers.RowHeadersWidth = 25;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvContainers.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvContainers.RowTemplate.Height = 18;
            this.dgvContainers.Size = new System.Drawing.Size(288, 459);
            this.dgvContainers.TabIndex = 15;
            // 
            // colSelected
            // 
            this.colSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSelected.DataPropertyName = "SELECTED";
            this.colSelected.HeaderCheckBox = true;
            this.colSelected.HeaderText = "";
            this.colSelected.MinimumWidth = 20;
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 20;
            // 
            // colContainerType
            // 
            this.colContainerType.DataPropertyName = "cd16_desc";
            this.colContainerType.HeaderText = "Type";
            this.colContainerType.Name = "colContainerType";
            this.colContainerType.ReadOnly = true;
            this.colContainerType.Width = 60;
            // 
            // colContainerSize
            // 
            this.colContainerSize.DataPropertyName = "Size";
            this.colContainerSize.HeaderText = "Size";
            this.colContainerSize.Name = "colContainerSize";
            this.colContainerSize.ReadOnly = true;
            this.colContainerSize.Width = 53;
            // 
            // colContainerInv
            // 
            this.colContainerInv.DataPropertyName = "Inventory";
            this.colContainerInv.HeaderText = "Inventory";
            this.colContainerInv.Name = "colContainerInv";
            this.colContainerInv.ReadOnly = true;
            this.colContainerInv.Width = 85;
            // 
            // dtpCalendarDate
            // 
            this.dtpCalendarDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpCalendarDate.CustomFormat = "yyyy";
            this.dtpCalendarDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCalendarDate.Location = new System.Drawing.Point(6, 6);
            this.dtpCalendarDate.Name = "dtpCalendarDate";
            this.dtpCalendarDate.ShowUpDown = true;
            this.dtpCalendarDate.Size = new System.Drawing.Size(213, 20);
            this.dtpCalendarDate.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(12, 36);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.btnRefresh);
            this.splitContainer1.Panel1.Controls.Add(this.dtpCalendarDate);
            this.splitContainer1.Panel1.Controls.Add(this.dgvContainers);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1MinSize = 200;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txCalendar);
            this.splitContainer1.Panel2.SizeChanged += new System.EventHandler(this.splitContainer1_Panel2_SizeChanged);
            this.splitContainer1.Size = new System.Drawing.Size(1025, 643);
            this.splitContainer1.SplitterDistance = 297;
            this.splitContainer1.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.btnSeptember, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnAugust, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnJuly, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnJune, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMay, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMarch, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFebruary, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOctober, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnNovember, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnDecember, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnJanuary, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApril, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 133);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // btnSeptember
            // 
            this.btnSeptember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSeptember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeptember.Location = new System.Drawing.Point(195, 69);
            this.btnSeptember.Name = "btnSeptember";
            this.btnSeptember.Size = new System.Drawing.Size(90, 27);
            this.btnSeptember.TabIndex = 11;
            this.btnSeptember.Text = "&September";
            this.btnSeptember.UseVisualStyleBackColor = true;
            this.btnSeptember.Click += new System.EventHandler(this.btnSeptember_Click);
            // 
            // btnAugust
            // 
            this.btnAugust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAugust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAugust.Location = new System.Drawing.Point(99, 69);
            this.btnAugust.Name = "btnAugust";
            this.btnAugust.Size = new System.Drawing.Size(90, 27);
            this.btnAugust.TabIndex = 10;
            this.btnAugust.Text = "Au&gust";
            this.btnAugust.UseVisualStyleBackColor = true;
            this.btnAugust.Click += new System.EventHandler(this.btnAugust_Click);
            // 
            // btnJuly
            // 
            this.btnJuly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJuly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJuly.Location = new System.Drawing.Point(3, 69);
            this.btnJuly.Name = "btnJuly";
            this.btnJuly.Size = new System.Drawing.Size(90, 27);
            this.btnJuly.TabIndex = 9;
            this.btnJuly.Text = "Ju&ly";
            this.btnJuly.UseVisualStyleBackColor = true;
            this.btnJuly.Click += new System.EventHandler(this.btnJuly_Click);
            // 
            // btnJune
            // 
            this.btnJune.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJune.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJune.Location = new System.Drawing.Point(195, 36);
            this.btnJune.Name = "btnJune";
            this.btnJune.Size = new System.Drawing.Size(90, 27);
            this.btnJune.TabIndex = 8;
            this.btnJune.Text = "J&une";
            this.btnJune.UseVisualStyleBackColor = true;
            this.btnJune.Click += new System.EventHandler(this.btnJune_Click);
            // 
            // btnMay
            // 
            this.btnMay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMay.Location = new System.Drawing.Point(99, 36);
            this.btnMay.Name = "btnMay";
            this.btnMay.Size = new System.Drawing.Size(90, 27);
            this.btnMay.TabIndex = 7;
            this.btnMay.Text = "Ma&y";
            this.btnMay.UseVisualStyleBackColor = true;
            this.btnMay.Click += new System.EventHandler(this.btnMay_Click);
            // 
            // btnMarch
            // 
            this.btnMarch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMarch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarch.Location = new System.Drawing.Point(195, 3);
            this.btnMarch.Name = "btnMarch";
            this.btnMarch.Size = new System.Drawing.Size(90, 27);
            this.btnMarch.TabIndex = 5;
            this.btnMarch.Text = "&Mar";
            this.btnMarch.UseVisualStyleBackColor = true;
            this.btnMarch.Click += new System.EventHandler(this.btnMarch_Click);
            // 
            // btnFebruary
            // 
            this.btnFebruary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFebruary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFebruary.Location = new System.Drawing.Point(99, 3);
            this.btnFebruary.Name = "btnFebruary";
            this.btnFebruary.Size = new System.Drawing.Size(90, 27);
            this.btnFebruary.TabIndex = 4;
            this.btnFebruary.Text = "&February";
            this.btnFebruary.UseVisualStyleBackColor = true;
            this.btnFebruary.Click += new System.EventHandler(this.btnFebruary_Click);
            // 
            // btnOctober
            // 
            this.btnOctober.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOctober.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOctober.Location = new System.Drawing.Point(3, 102);
            this.btnOctober.Name = "btnOctober";
            this.btnOctober.Size = new System.Drawing.Size(90, 28);
            this.btnOctober.TabIndex = 12;
            this.btnOctober.Text = "&October";
            this.btnOctober.UseVisualStyleBackColor = true;
            this.btnOctober.Click += new System.EventHandler(this.btnOctober_Click);
            // 
            // btnNovember
            // 
            this.btnNovember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNovember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNovember.Location = new System.Drawing.Point(99, 102);
            this.btnNovember.Name = "btnNovember";
            this.btnNovember.Size = new System.Drawing.Size(90, 28);
            this.btnNovember.TabIndex = 13;
            this.btnNovember.Text = "&November";
            this.btnNovember.UseVisualStyleBackColor = true;
            this.btnNovember.Click += new System.EventHandler(this.btnNovember_Click);
            // 
            // btnDecember
            // 
            this.btnDecember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDecember.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDecember.Location = new System.Drawing.Point(195, 102);
            this.btnDecember.Name = "btnDecember";
            this.btnDecember.Size = new System.Drawing.Size(90, 28);
            this.btnDecember.TabIndex = 14;
            this.btnDecember.Text = "&December";
            this.btnDecember.UseVisualStyleBackColor = true;
            this.btnDecember.Click += new System.EventHandler(this.btnDecember_Click);
            // 
            // btnJanuary
            // 
            this.btnJanuary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJanuary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJanuary.Location = new System.Drawing.Point(3, 3);
            this.btnJanuary.Name = "btnJanuary";
            this.btnJanuary.Size = new System.Drawing.Size(90, 27);
            this.btnJanuary.TabIndex = 3;
            this.btnJanuary.Text = "&January";
            this.btnJanuary.UseVisualStyleBackColor = true;
            this.btnJanuary.Click += new System.EventHandler(this.btnJanuary_Click);
            // 
            // btnApril
            // 
            this.btnApril.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnApril.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApril.Location = new System.Drawing.Point(3, 36);
            this.btnApril.Name = "btnApril";
            this.btnApril.Size = new System.Drawing.Size(90, 27);
            this.btnApril.TabIndex = 6;
            this.btnApril.Text = "&April";
            this.btnApril.UseVisualStyleBackColor = true;
            this.btnApril.Click += new System.EventHandler(this.btnApril_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(225, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(69, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cmCalendar
            // 
            this.cmCalendar.MenuItems = txMenuItems1;
            // 
            // miInventoryDetail
            // 
            this.miInventoryDetail.bAutoLoginMenu = false;
            this.miInventoryDetail.bCustMenu = false;
            this.miInventoryDetail.ClickHandler = null;
            this.miInventoryDetail.Icon = null;
            this.miInventoryDetail.ImageIndex = -1;
            this.miInventoryDetail.ImageList = null;
            this.miInventoryDetail.Index = -1;
            this.miInventoryDetail.nAutoLoginProfileID = 0;
            this.miInventoryDetail.OwnerDraw = true;
            this.miInventoryDetail.ShortcutText = "";
            this.miInventoryDetail.strProgram = "";
            this.miInventoryDetail.Text = "Inventory Detail";
            this.miInventoryDetail.TextColor = null;
            this.miInventoryDetail.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.miInventoryDetail.TxMenuID = "2101";
            this.miInventoryDetail.Click += new System.EventHandler(this.miInventoryDetail_Click);
            // 
            // miScheduleCallIn
            // 
            this.miScheduleCallIn.bAutoLoginMenu = false;
            this.miScheduleCallIn.bCustMenu = false;
            this.miScheduleCallIn.ClickHandler = null;
            this.miScheduleCallIn.Icon = null;
            this.miScheduleCallIn.ImageIndex = -1;
            this.miScheduleCallIn.ImageList = null;
            this.miScheduleCallIn.Index = -1;
            this.miScheduleCallIn.nAutoLoginProfileID = 0;
            this.miScheduleCallIn.OwnerDraw = true;
            this.miScheduleCallIn.ShortcutText = "";
            this.miScheduleCallIn.strProgram = "";
            this.miScheduleCallIn.Text = "Schedule a Call in";
            this.miScheduleCallIn.TextColor = null;
            this.miScheduleCallIn.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.miScheduleCallIn.TxMenuID = "2102";
            this.miScheduleCallIn.Click += new System.EventHandler(this.miScheduleCallIn_Click);
            // 
            // lblCalendarMonth
            // 
            this.lblCalendarMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalendarMonth.Location = new System.Drawing.Point(312, 4);
            this.lblCalendarMonth.Name = "lblCalendarMonth";
            this.lblCalendarMonth.Size = new System.Drawing.Size(748, 24);
            this.lblCalendarMonth.TabIndex = 12;
            this.lblCalendarMonth.Text = "May 2018";
            this.lblCalendarMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dlgContainerAvailabilityCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 691);
            this.Controls.Add(this.lblCalendarMonth);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label1);
            this.DisplayAsDialog = true;
            this.MinimumSize = new System.Drawing.Size(626, 357);
            this.Name = "dlgContainerAvailabilityCalendar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Container Availability Calendar";
            this.Load += new System.EventHandler(this.dlgContainerAvailabilityCalendar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContainers)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TxInterface.TxMonth txCalendar;
        private System.Windows.Forms.Label label2;
        private TxInterface.TxDataGridView dgvContainers;
        private System.Windows.Forms.DateTimePicker dtpCalendarDate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnRefresh;
        private TxInterface.TxContextMenu cmCalendar;
        private TxInterface.MenuItemEx miInventoryDetail;
        private TxInterface.MenuItemEx miScheduleCallIn;
        private System.Windows.Forms.Label lblCalendarMonth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnSeptember;
        private System.Windows.Forms.Button btnAugust;
        private System.Windows.Forms.Button btnJuly;
        private System.Windows.Forms.Button btnJune;
        private System.Windows.Forms.Button btnMay;
        private System.Windows.Forms.Button btnMarch;
        private System.Windows.Forms.Button btnFebruary;
        private System.Windows.Forms.Button btnOctober;
        private System.Windows.Forms.Button btnNovember;
        private System.Windows.Forms.Button btnDecember;
        private System.Windows.Forms.Button btnJanuary;
        private System.Windows.Forms.Button btnApril;
        private TxInterface.TxDataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContainerInv;
    }
}
