namespace JalreRa.Attachment
{
    partial class ucAttachFiles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.scAttachment = new System.Windows.Forms.SplitContainer();
            this.dsFilesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsFiles = new dsFiles();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.ofdFiles = new System.Windows.Forms.OpenFileDialog();
            this.btnEmail = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.dgvAttachments = new TxInterface.TxDataGridView();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullPathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAttachmentType = new TxInterface.DataGridViewTxComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.scAttachment)).BeginInit();
            this.scAttachment.Panel1.SuspendLayout();
            this.scAttachment.Panel2.SuspendLayout();
            this.scAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsFilesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFiles)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachments)).BeginInit();
            this.SuspendLayout();
            // 
            // scAttachment
            // 
            this.scAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scAttachment.Location = new System.Drawing.Point(3, 32);
            this.scAttachment.Name = "scAttachment";
            // 
            // scAttachment.Panel1
            // 
            this.scAttachment.Panel1.Controls.Add(this.dgvAttachments);
            // 
            // scAttachment.Panel2
            // 
            this.scAttachment.Panel2.Controls.Add(this.tbNote);
            this.scAttachment.Panel2.Controls.Add(this.lblNote);
            this.scAttachment.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.scAttachment_Panel2_Paint);
            this.scAttachment.Size = new System.Drawing.Size(598, 176);
            this.scAttachment.SplitterDistance = 433;
            this.scAttachment.TabIndex = 22;
            // 
            // dsFilesBindingSource
            // 
            this.dsFilesBindingSource.DataMember = "File";
            this.dsFilesBindingSource.DataSource = this.dsFiles;
            // 
            // dsFiles
            // 
            this.dsFiles.DataSetName = "dsFiles";
            this.dsFiles.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tbNote
            // 
            this.tbNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNote.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.dsFilesBindingSource, "Note", true));
            this.tbNote.Location = new System.Drawing.Point(3, 20);
            this.tbNote.MaxLength = 500;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(155, 153);
            this.tbNote.TabIndex = 3;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(4, 4);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(33, 13);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "Note:";
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.SystemColors.Control;
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Location = new System.Drawing.Point(89, 3);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(80, 23);
            this.btnScan.TabIndex = 21;
            this.btnScan.Text = "&Scan";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(175, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 23);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "&Remove";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 23);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "&Browse";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // ofdFiles
            // 
            this.ofdFiles.Multiselect = true;
            // 
            // btnEmail
            // 
            this.btnEmail.BackColor = System.Drawing.SystemColors.Control;
            this.btnEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmail.Location = new System.Drawing.Point(261, 3);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(75, 23);
            this.btnEmail.TabIndex = 23;
            this.btnEmail.Text = "&Email";
            this.btnEmail.UseVisualStyleBackColor = false;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnAdd);
            this.flowLayoutPanel1.Controls.Add(this.btnScan);
            this.flowLayoutPanel1.Controls.Add(this.btnDelete);
            this.flowLayoutPanel1.Controls.Add(this.btnEmail);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(601, 31);
            this.flowLayoutPanel1.TabIndex = 24;
            // 
            // dgvAttachments
            // 
            this.dgvAttachments.AllowUserToDeleteRows = false;
            this.dgvAttachments.AutoGenerateColumns = false;
            this.dgvAttachments.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvAttachments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAttachments.ColumnHeadersHeight = 21;
            this.dgvAttachments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn,
            this.fileNameDataGridViewTextBoxColumn,
            this.noteDataGridViewTextBoxColumn,
            this.fullPathDataGridViewTextBoxColumn,
            this.colTable,
            this.colAttachmentType});
            this.dgvAttachments.DataSource = this.dsFilesBindingSource;
            this.dgvAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAttachments.Location = new System.Drawing.Point(0, 0);
            this.dgvAttachments.MultiSelect = true;
            this.dgvAttachments.Name = "dgvAttachments";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvAttachments.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAttachments.RowHeadersWidth = 25;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvAttachments.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAttachments.RowTemplate.Height = 18;
            this.dgvAttachments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAttachments.ShowCellErrors = false;
            this.dgvAttachments.ShowRowErrors = false;
            this.dgvAttachments.Size = new System.Drawing.Size(433, 176);
            this.dgvAttachments.TabIndex = 0;
            this.dgvAttachments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAttachments_CellDoubleClick);
            this.dgvAttachments.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvAttachments_CellFormatting);
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.Visible = false;
            // 
            // fileNameDataGridViewTextBoxColumn
            // 
            this.fileNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fileNameDataGridViewTextBoxColumn.DataPropertyName = "FileName";
            this.fileNameDataGridViewTextBoxColumn.HeaderText = "File Name";
            this.fileNameDataGridViewTextBoxColumn.Name = "fileNameDataGridViewTextBoxColumn";
            this.fileNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // noteDataGridViewTextBoxColumn
            // 
            this.noteDataGridViewTextBoxColumn.DataPropertyName = "Note";
            this.noteDataGridViewTextBoxColumn.HeaderText = "Note";
            this.noteDataGridViewTextBoxColumn.Name = "noteDataGridViewTextBoxColumn";
            this.noteDataGridViewTextBoxColumn.Visible = false;
            // 
            // fullPathDataGridViewTextBoxColumn
            // 
            this.fullPathDataGridViewTextBoxColumn.DataPropertyName = "FullPath";
            this.fullPathDataGridViewTextBoxColumn.HeaderText = "FullPath";
            this.fullPathDataGridViewTextBoxColumn.Name = "fullPathDataGridViewTextBoxColumn";
            this.fullPathDataGridViewTextBoxColumn.Visible = false;
            // 
            // colTable
            // 
            this.colTable.DataPropertyName = "Table";
            this.colTable.HeaderText = "Table";
            this.colTable.Name = "colTable";
            this.colTable.Visible = false;
            // 
            // colAttachmentType
            // 
            this.colAttachmentType.DataPropertyName = "AttachmentType";
            this.colAttachmentType.DataSource = null;
            this.colAttachmentType.DisplayMember = "ATTACHMENTTYPES_TYPE";
            this.colAttachmentType.HeaderText = "Type";
            this.colAttachmentType.InactiveField = "ATTACHMENTTYPES_ACTIVE";
            this.colAttachmentType.Name = "colAttachmentType";
            this.colAttachmentType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAttachmentType.ValidatingType = null;
            this.colAttachmentType.ValueMember = "ATTACHMENTTYPES_ID";
            // 
            // ucAttachFiles
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.scAttachment);
            this.Name = "ucAttachFiles";
            this.Size = new System.Drawing.Size(601, 208);
            this.Load += new System.EventHandler(this.ucAttachFiles_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ucAttachFiles_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ucAttachFiles_DragEnter);
            this.scAttachment.Panel1.ResumeLayout(false);
            this.scAttachment.Panel2.ResumeLayout(false);
            this.scAttachment.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scAttachment)).EndInit();
            this.scAttachment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsFilesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsFiles)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttachments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer scAttachment;
        private TxInterface.TxDataGridView dgvAttachments;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.OpenFileDialog ofdFiles;
        private System.Windows.Forms.BindingSource dsFilesBindingSource;
        private dsFiles dsFiles;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noteDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullPathDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTable;
        private TxInterface.DataGridViewTxComboBoxColumn colAttachmentType;
    }
}
