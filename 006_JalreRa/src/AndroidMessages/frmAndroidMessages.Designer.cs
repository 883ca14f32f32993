namespace JalreRa.AndroidMessages
{
    partial class frmAndroidMessages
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkShowAllMessages = new System.Windows.Forms.CheckBox();
            this.txGradientLabel1 = new TxInterface.TxGradientLabel();
            this.dgDriver = new TxInterface.TxDataGridView();
            this.col_driver_sender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_driver_time = new TxInterface.DataGridViewMaskedTextBoxColumn();
            this.col_driver_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_driver_recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_driver_received = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_driver_seen = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_driver_must_read = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_driver_read = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_driver_details = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgRoute = new TxInterface.TxDataGridView();
            this.col_route_sender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_route_time = new TxInterface.DataGridViewMaskedTextBoxColumn();
            this.col_route_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_route_recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_routeDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_route_received = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_route_hasseen = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_route_mustread = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_route_hasread = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_route_details = new System.Windows.Forms.DataGridViewButtonColumn();
            this.txGradientLabel2 = new TxInterface.TxGradientLabel();
            this.dgTruck = new TxInterface.TxDataGridView();
            this.txGradientLabel3 = new TxInterface.TxGradientLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpStart = new TxInterface.TxDateTimePicker();
            this.dtpEnd = new TxInterface.TxDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txGradientLabel4 = new TxInterface.TxGradientLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.col_truck_sender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_time = new TxInterface.DataGridViewMaskedTextBoxColumn();
            this.col_truck_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_recipient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_startDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_endDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_received = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_seen = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_truck_mustread = new System.Windows.Forms.DataGridViewImageColumn();
            this.col_truck_read = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_truck_details = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTruck)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Location = new System.Drawing.Point(809, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(890, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkShowAllMessages
            // 
            this.chkShowAllMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowAllMessages.AutoSize = true;
            this.chkShowAllMessages.Location = new System.Drawing.Point(794, 83);
            this.chkShowAllMessages.Name = "chkShowAllMessages";
            this.chkShowAllMessages.Size = new System.Drawing.Size(171, 17);
            this.chkShowAllMessages.TabIndex = 4;
            this.chkShowAllMessages.Text = "Show Messages from All Users";
            this.chkShowAllMessages.UseVisualStyleBackColor = true;
            this.chkShowAllMessages.CheckedChanged += new System.EventHandler(this.chkShowAllMessages_CheckedChanged);
            // 
            // txGradientLabel1
            // 
            this.txGradientLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txGradientLabel1.Location = new System.Drawing.Point(1, 112);
            this.txGradientLabel1.Name = "txGradientLabel1";
            this.txGradientLabel1.RightAlignedText = "";
            this.txGradientLabel1.Size = new System.Drawing.Size(979, 22);
            this.txGradientLabel1.TabIndex = 5;
            this.txGradientLabel1.Text = "Driver Messages";
            // 
            // dgDriver
            // 
            this.dgDriver.AllowUserToDeleteRows = false;
            this.dgDriver.AllowUserToResizeColumns = true;
            this.dgDriver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDriver.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDriver.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgDriver.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgDriver.ColumnHeadersHeight = 22;
            this.dgDriver.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgDriver.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_driver_sender,
            this.col_driver_time,
            this.col_driver_message,
            this.col_driver_recipient,
            this.col_driver_received,
            this.col_driver_seen,
            this.col_driver_must_read,
            this.col_driver_read,
            this.col_driver_details});
            this.dgDriver.Location = new System.Drawing.Point(12, 140);
            this.dgDriver.Name = "dgDriver";
            this.dgDriver.ReadOnly = true;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgDriver.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
            this.dgDriver.RowHeadersWidth = 25;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgDriver.RowsDefaultCellStyle = dataGridViewCellStyle23;
            this.dgDriver.RowTemplate.Height = 18;
            this.dgDriver.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDriver.Size = new System.Drawing.Size(953, 150);
            this.dgDriver.TabIndex = 6;
            this.dgDriver.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDriver_CellContentClick);
            this.dgDriver.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDriver_CellFormatting);
            this.dgDriver.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgDriver_CellMouseDoubleClick);
            this.dgDriver.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgDriver_CellPainting);
            // 
            // col_driver_sender
            // 
            this.col_driver_sender.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_sender.DataPropertyName = "sender";
            this.col_driver_sender.FillWeight = 10F;
            this.col_driver_sender.HeaderText = "Sender";
            this.col_driver_sender.Name = "col_driver_sender";
            this.col_driver_sender.ReadOnly = true;
            this.col_driver_sender.Visible = false;
            // 
            // col_driver_time
            // 
            this.col_driver_time.AllowNegetives = false;
            this.col_driver_time.AllowNullValue = false;
            this.col_driver_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_time.DataPropertyName = "timestamp";
            this.col_driver_time.DefaultMeridiem = null;
            this.col_driver_time.FillWeight = 12F;
            this.col_driver_time.HeaderText = "Time";
            this.col_driver_time.Mask = TxInterface.Mask.Numeric;
            this.col_driver_time.MaxDecimalPlaces = 0;
            this.col_driver_time.MaxIntegerPlaces = 0;
            this.col_driver_time.MaxLength = 0;
            this.col_driver_time.Name = "col_driver_time";
            this.col_driver_time.ReadOnly = true;
            this.col_driver_time.UseErrorNotification = false;
            this.col_driver_time.ValidatingType = null;
            // 
            // col_driver_message
            // 
            this.col_driver_message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_message.DataPropertyName = "message";
            this.col_driver_message.FillWeight = 30F;
            this.col_driver_message.HeaderText = "Message";
            this.col_driver_message.Name = "col_driver_message";
            this.col_driver_message.ReadOnly = true;
            // 
            // col_driver_recipient
            // 
            this.col_driver_recipient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_recipient.DataPropertyName = "driver";
            this.col_driver_recipient.FillWeight = 15F;
            this.col_driver_recipient.HeaderText = "Recipient";
            this.col_driver_recipient.Name = "col_driver_recipient";
            this.col_driver_recipient.ReadOnly = true;
            // 
            // col_driver_received
            // 
            this.col_driver_received.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_received.DataPropertyName = "receive";
            this.col_driver_received.FillWeight = 12F;
            this.col_driver_received.HeaderText = "Received";
            this.col_driver_received.Name = "col_driver_received";
            this.col_driver_received.ReadOnly = true;
            // 
            // col_driver_seen
            // 
            this.col_driver_seen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_seen.DataPropertyName = "hasseen";
            this.col_driver_seen.FillWeight = 5F;
            this.col_driver_seen.HeaderText = "Seen";
            this.col_driver_seen.Name = "col_driver_seen";
            this.col_driver_seen.ReadOnly = true;
            // 
            // col_driver_must_read
            // 
            this.col_driver_must_read.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_must_read.DataPropertyName = "mustread";
            this.col_driver_must_read.FillWeight = 8F;
            this.col_driver_must_read.HeaderText = "Must Read";
            this.col_driver_must_read.Name = "col_driver_must_read";
            this.col_driver_must_read.ReadOnly = true;
            // 
            // col_driver_read
            // 
            this.col_driver_read.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_read.DataPropertyName = "hasread";
            this.col_driver_read.FillWeight = 12F;
            this.col_driver_read.HeaderText = "Read";
            this.col_driver_read.Name = "col_driver_read";
            this.col_driver_read.ReadOnly = true;
            // 
            // col_driver_details
            // 
            this.col_driver_details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_driver_details.DataPropertyName = "buttonColumn";
            this.col_driver_details.FillWeight = 5F;
            this.col_driver_details.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.col_driver_details.HeaderText = "";
            this.col_driver_details.Name = "col_driver_details";
            this.col_driver_details.ReadOnly = true;
            // 
            // dgRoute
            // 
            this.dgRoute.AllowUserToDeleteRows = false;
            this.dgRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRoute.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgRoute.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRoute.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgRoute.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle24;
            this.dgRoute.ColumnHeadersHeight = 22;
            this.dgRoute.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgRoute.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_route_sender,
            this.col_route_time,
            this.col_route_message,
            this.col_route_recipient,
            this.col_routeDate,
            this.col_route_received,
            this.col_route_hasseen,
            this.col_route_mustread,
            this.col_route_hasread,
            this.col_route_details});
            this.dgRoute.Location = new System.Drawing.Point(10, 326);
            this.dgRoute.Name = "dgRoute";
            this.dgRoute.ReadOnly = true;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgRoute.RowHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dgRoute.RowHeadersWidth = 25;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgRoute.RowsDefaultCellStyle = dataGridViewCellStyle26;
            this.dgRoute.RowTemplate.Height = 18;
            this.dgRoute.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgRoute.Size = new System.Drawing.Size(953, 150);
            this.dgRoute.TabIndex = 8;
            this.dgRoute.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgRoute_CellContentClick);
            this.dgRoute.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgRoute_CellFormatting);
            this.dgRoute.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgRoute_CellMouseDoubleClick);
            this.dgRoute.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgRoute_CellPainting);
            // 
            // col_route_sender
            // 
            this.col_route_sender.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_sender.DataPropertyName = "sender";
            this.col_route_sender.FillWeight = 10F;
            this.col_route_sender.HeaderText = "Sender";
            this.col_route_sender.Name = "col_route_sender";
            this.col_route_sender.ReadOnly = true;
            this.col_route_sender.Visible = false;
            // 
            // col_route_time
            // 
            this.col_route_time.AllowNegetives = false;
            this.col_route_time.AllowNullValue = false;
            this.col_route_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_time.DataPropertyName = "timestamp";
            this.col_route_time.DefaultMeridiem = null;
            this.col_route_time.FillWeight = 12F;
            this.col_route_time.HeaderText = "Time";
            this.col_route_time.Mask = TxInterface.Mask.Numeric;
            this.col_route_time.MaxDecimalPlaces = 0;
            this.col_route_time.MaxIntegerPlaces = 0;
            this.col_route_time.MaxLength = 0;
            this.col_route_time.Name = "col_route_time";
            this.col_route_time.ReadOnly = true;
            this.col_route_time.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_route_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.col_route_time.UseErrorNotification = false;
            this.col_route_time.ValidatingType = null;
            // 
            // col_route_message
            // 
            this.col_route_message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_message.DataPropertyName = "message";
            this.col_route_message.FillWeight = 30F;
            this.col_route_message.HeaderText = "Message";
            this.col_route_message.Name = "col_route_message";
            this.col_route_message.ReadOnly = true;
            // 
            // col_route_recipient
            // 
            this.col_route_recipient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_recipient.DataPropertyName = "route";
            this.col_route_recipient.FillWeight = 15F;
            this.col_route_recipient.HeaderText = "Route";
            this.col_route_recipient.Name = "col_route_recipient";
            this.col_route_recipient.ReadOnly = true;
            // 
            // col_routeDate
            // 
            this.col_routeDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_routeDate.DataPropertyName = "routeDate";
            this.col_routeDate.FillWeight = 8F;
            this.col_routeDate.HeaderText = "Route Date";
            this.col_routeDate.Name = "col_routeDate";
            this.col_routeDate.ReadOnly = true;
            // 
            // col_route_received
            // 
            this.col_route_received.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_received.DataPropertyName = "receive";
            this.col_route_received.FillWeight = 12F;
            this.col_route_received.HeaderText = "Received";
            this.col_route_received.Name = "col_route_received";
            this.col_route_received.ReadOnly = true;
            this.col_route_received.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_route_received.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_route_hasseen
            // 
            this.col_route_hasseen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_hasseen.DataPropertyName = "hasseen";
            this.col_route_hasseen.FillWeight = 5F;
            this.col_route_hasseen.HeaderText = "Seen";
            this.col_route_hasseen.Name = "col_route_hasseen";
            this.col_route_hasseen.ReadOnly = true;
            // 
            // col_route_mustread
            // 
            this.col_route_mustread.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_mustread.DataPropertyName = "mustread";
            this.col_route_mustread.FillWeight = 8F;
            this.col_route_mustread.HeaderText = "Must Read";
            this.col_route_mustread.Name = "col_route_mustread";
            this.col_route_mustread.ReadOnly = true;
            // 
            // col_route_hasread
            // 
            this.col_route_hasread.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_hasread.DataPropertyName = "hasread";
            this.col_route_hasread.FillWeight = 12F;
            this.col_route_hasread.HeaderText = "Read";
            this.col_route_hasread.Name = "col_route_hasread";
            this.col_route_hasread.ReadOnly = true;
            // 
            // col_route_details
            // 
            this.col_route_details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_route_details.DataPropertyName = "buttonColumn";
            this.col_route_details.FillWeight = 5F;
            this.col_route_details.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.col_route_details.HeaderText = "";
            this.col_route_details.Name = "col_route_details";
            this.col_route_details.ReadOnly = true;
            // 
            // txGradientLabel2
            // 
            this.txGradientLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txGradientLabel2.Location = new System.Drawing.Point(-1, 298);
            this.txGradientLabel2.Name = "txGradientLabel2";
            this.txGradientLabel2.RightAlignedText = "";
            this.txGradientLabel2.Size = new System.Drawing.Size(979, 22);
            this.txGradientLabel2.TabIndex = 7;
            this.txGradientLabel2.Text = "Route Messages";
            // 
            // dgTruck
            // 
            this.dgTruck.AllowUserToDeleteRows = false;
            this.dgTruck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgTruck.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgTruck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgTruck.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgTruck.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dgTruck.ColumnHeadersHeight = 22;
            this.dgTruck.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgTruck.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_truck_sender,
            this.col_truck_time,
            this.col_truck_message,
            this.col_truck_recipient,
            this.col_truck_startDate,
            this.col_truck_endDate,
            this.col_truck_received,
            this.col_truck_seen,
            this.col_truck_mustread,
            this.col_truck_read,
            this.col_truck_details});
            this.dgTruck.Location = new System.Drawing.Point(12, 510);
            this.dgTruck.Name = "dgTruck";
            this.dgTruck.ReadOnly = true;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgTruck.RowHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.dgTruck.RowHeadersWidth = 25;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgTruck.RowsDefaultCellStyle = dataGridViewCellStyle29;
            this.dgTruck.RowTemplate.Height = 18;
            this.dgTruck.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTruck.Size = new System.Drawing.Size(953, 150);
            this.dgTruck.TabIndex = 10;
            this.dgTruck.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTruck_CellContentClick);
            this.dgTruck.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgTruck_CellFormatting);
            this.dgTruck.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTruck_CellMouseDoubleClick);
            this.dgTruck.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgTruck_CellPainting);
            // 
            // txGradientLabel3
            // 
            this.txGradientLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txGradientLabel3.Location = new System.Drawing.Point(1, 482);
            this.txGradientLabel3.Name = "txGradientLabel3";
            this.txGradientLabel3.RightAlignedText = "";
            this.txGradientLabel3.Size = new System.Drawing.Size(979, 22);
            this.txGradientLabel3.TabIndex = 9;
            this.txGradientLabel3.Text = "Truck Messages";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Start:";
            // 
            // dtpStart
            // 
            this.dtpStart.AllowNoDate = false;
            this.dtpStart.DateText = "Tue., May 24, 2016";
            this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpStart.Format = TxInterface.DateFormats.ddd__MMMM_d__yyyy;
            this.dtpStart.Location = new System.Drawing.Point(54, 81);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(196, 20);
            this.dtpStart.TabIndex = 12;
            this.dtpStart.Value = new System.DateTime(2016, 5, 24, 0, 0, 0, 0);
            this.dtpStart.Leave += new System.EventHandler(this.dtpStart_Leave);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowNoDate = false;
            this.dtpEnd.DateText = "Tue., May 24, 2016";
            this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpEnd.Format = TxInterface.DateFormats.ddd__MMMM_d__yyyy;
            this.dtpEnd.Location = new System.Drawing.Point(315, 81);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(196, 20);
            this.dtpEnd.TabIndex = 14;
            this.dtpEnd.Value = new System.DateTime(2016, 5, 24, 0, 0, 0, 0);
            this.dtpEnd.Leave += new System.EventHandler(this.dtpEnd_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(274, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "End:";
            // 
            // txGradientLabel4
            // 
            this.txGradientLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txGradientLabel4.Location = new System.Drawing.Point(-1, 48);
            this.txGradientLabel4.Name = "txGradientLabel4";
            this.txGradientLabel4.RightAlignedText = "";
            this.txGradientLabel4.Size = new System.Drawing.Size(979, 22);
            this.txGradientLabel4.TabIndex = 15;
            this.txGradientLabel4.Text = "Filter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 19);
            this.label3.TabIndex = 16;
            this.label3.Text = "RouteAssist Messages";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.BackColor = System.Drawing.SystemColors.Control;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(728, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 17;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // col_truck_sender
            // 
            this.col_truck_sender.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_sender.DataPropertyName = "sender";
            this.col_truck_sender.FillWeight = 10F;
            this.col_truck_sender.HeaderText = "Sender";
            this.col_truck_sender.Name = "col_truck_sender";
            this.col_truck_sender.ReadOnly = true;
            this.col_truck_sender.Visible = false;
            // 
            // col_truck_time
            // 
            this.col_truck_time.AllowNegetives = false;
            this.col_truck_time.AllowNullValue = false;
            this.col_truck_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_time.DataPropertyName = "timestamp";
            this.col_truck_time.DefaultMeridiem = null;
            this.col_truck_time.FillWeight = 12F;
            this.col_truck_time.HeaderText = "Time";
            this.col_truck_time.Mask = TxInterface.Mask.Numeric;
            this.col_truck_time.MaxDecimalPlaces = 0;
            this.col_truck_time.MaxIntegerPlaces = 0;
            this.col_truck_time.MaxLength = 0;
            this.col_truck_time.Name = "col_truck_time";
            this.col_truck_time.ReadOnly = true;
            this.col_truck_time.UseErrorNotification = false;
            this.col_truck_time.ValidatingType = null;
            // 
            // col_truck_message
            // 
            this.col_truck_message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_message.DataPropertyName = "message";
            this.col_truck_message.FillWeight = 20F;
            this.col_truck_message.HeaderText = "Message";
            this.col_truck_message.Name = "col_truck_message";
            this.col_truck_message.ReadOnly = true;
            // 
            // col_truck_recipient
            // 
            this.col_truck_recipient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_recipient.DataPropertyName = "truck";
            this.col_truck_recipient.FillWeight = 15F;
            this.col_truck_recipient.HeaderText = "Truck";
            this.col_truck_recipient.Name = "col_truck_recipient";
            this.col_truck_recipient.ReadOnly = true;
            // 
            // col_truck_startDate
            // 
            this.col_truck_startDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_startDate.DataPropertyName = "startDate";
            this.col_truck_startDate.FillWeight = 8F;
            this.col_truck_startDate.HeaderText = "Start Date";
            this.col_truck_startDate.Name = "col_truck_startDate";
            this.col_truck_startDate.ReadOnly = true;
            // 
            // col_truck_endDate
            // 
            this.col_truck_endDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_endDate.DataPropertyName = "endDate";
            this.col_truck_endDate.FillWeight = 8F;
            this.col_truck_endDate.HeaderText = "End Date";
            this.col_truck_endDate.Name = "col_truck_endDate";
            this.col_truck_endDate.ReadOnly = true;
            // 
            // col_truck_received
            // 
            this.col_truck_received.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_received.DataPropertyName = "receive";
            this.col_truck_received.FillWeight = 12F;
            this.col_truck_received.HeaderText = "Received";
            this.col_truck_received.Name = "col_truck_received";
            this.col_truck_received.ReadOnly = true;
            // 
            // col_truck_seen
            // 
            this.col_truck_seen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_seen.DataPropertyName = "hasseen";
            this.col_truck_seen.FillWeight = 5F;
            this.col_truck_seen.HeaderText = "Seen";
            this.col_truck_seen.Name = "col_truck_seen";
            this.col_truck_seen.ReadOnly = true;
            // 
            // col_truck_mustread
            // 
            this.col_truck_mustread.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_mustread.DataPropertyName = "mustread";
            this.col_truck_mustread.FillWeight = 8F;
            this.col_truck_mustread.HeaderText = "Must Read";
            this.col_truck_mustread.Name = "col_truck_mustread";
            this.col_truck_mustread.ReadOnly = true;
            // 
            // col_truck_read
            // 
            this.col_truck_read.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_read.DataPropertyName = "hasread";
            this.col_truck_read.FillWeight = 12F;
            this.col_truck_read.HeaderText = "Read";
            this.col_truck_read.Name = "col_truck_read";
            this.col_truck_read.ReadOnly = true;
            // 
            // col_truck_details
            // 
            this.col_truck_details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_truck_details.DataPropertyName = "buttonColumn";
            this.col_truck_details.FillWeight = 5F;
            this.col_truck_details.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.col_truck_details.HeaderText = "";
            this.col_truck_details.Name = "col_truck_details";
            this.col_truck_details.ReadOnly = true;
            // 
            // frmAndroidMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(977, 671);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txGradientLabel4);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgTruck);
            this.Controls.Add(this.txGradientLabel3);
            this.Controls.Add(this.dgRoute);
            this.Controls.Add(this.txGradientLabel2);
            this.Controls.Add(this.dgDriver);
            this.Controls.Add(this.txGradientLabel1);
            this.Controls.Add(this.chkShowAllMessages);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNew);
            this.DisplayAsDialog = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "frmAndroidMessages";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RouteAssist Messages";
            this.Load += new System.EventHandler(this.frmAndroidMessages_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTruck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkShowAllMessages;
        private TxInterface.TxGradientLabel txGradientLabel1;
        private TxInterface.TxDataGridView dgDriver;
        private TxInterface.TxDataGridView dgRoute;
        private TxInterface.TxGradientLabel txGradientLabel2;
        private TxInterface.TxDataGridView dgTruck;
        private TxInterface.TxGradientLabel txGradientLabel3;
        private System.Windows.Forms.Label label1;
        private TxInterface.TxDateTimePicker dtpStart;
        private TxInterface.TxDateTimePicker dtpEnd;
        private System.Windows.Forms.Label label2;
        private TxInterface.TxGradientLabel txGradientLabel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_driver_sender;
        private TxInterface.DataGridViewMaskedTextBoxColumn col_driver_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_driver_message;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_driver_recipient;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_driver_received;
        private System.Windows.Forms.DataGridViewImageColumn col_driver_seen;
        private System.Windows.Forms.DataGridViewImageColumn col_driver_must_read;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_driver_read;
        private System.Windows.Forms.DataGridViewButtonColumn col_driver_details;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_route_sender;
        private TxInterface.DataGridViewMaskedTextBoxColumn col_route_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_route_message;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_route_recipient;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_routeDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_route_received;
        private System.Windows.Forms.DataGridViewImageColumn col_route_hasseen;
        private System.Windows.Forms.DataGridViewImageColumn col_route_mustread;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_route_hasread;
        private System.Windows.Forms.DataGridViewButtonColumn col_route_details;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_sender;
        private TxInterface.DataGridViewMaskedTextBoxColumn col_truck_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_message;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_recipient;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_startDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_endDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_received;
        private System.Windows.Forms.DataGridViewImageColumn col_truck_seen;
        private System.Windows.Forms.DataGridViewImageColumn col_truck_mustread;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_truck_read;
        private System.Windows.Forms.DataGridViewButtonColumn col_truck_details;
    }
}
