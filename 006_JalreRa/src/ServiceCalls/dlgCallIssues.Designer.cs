namespace JalreRa.ServiceCalls
{
	partial class dlgCallIssues
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSite;
		private System.Windows.Forms.Label lblService;
		private System.Windows.Forms.Label lblRoute;
		private System.Windows.Forms.Label lblCustInfo;
		private System.Windows.Forms.Label lblSiteInfo;
		private System.Windows.Forms.Label lblServiceInfo;
		private System.Windows.Forms.Label lblRouteInfo;
		private System.Windows.Forms.TableLayoutPanel layoutTable;
		private TxInterface.TxDataGridView dgvIssues;
		private System.Windows.Forms.DataGridViewTextBoxColumn colID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSite;
		private System.Windows.Forms.DataGridViewTextBoxColumn colService;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUrgency;
		private System.Windows.Forms.DataGridViewTextBoxColumn colType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSubject;
		private TxInterface.DataGridViewDateTimeColumn colReceived;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUserCreated;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUserAssigned;
		private TxInterface.DataGridViewDateTimeColumn colPromiseDate;
		private System.Windows.Forms.CheckBox chkDisplayClosed;
		private System.Windows.Forms.DataGridViewImageColumn colImage;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label1 = new System.Windows.Forms.Label();
			this.lblSite = new System.Windows.Forms.Label();
			this.lblService = new System.Windows.Forms.Label();
			this.lblRoute = new System.Windows.Forms.Label();
			this.lblCustInfo = new System.Windows.Forms.Label();
			this.lblSiteInfo = new System.Windows.Forms.Label();
			this.lblServiceInfo = new System.Windows.Forms.Label();
			this.lblRouteInfo = new System.Windows.Forms.Label();
			this.layoutTable = new System.Windows.Forms.TableLayoutPanel();
			this.dgvIssues = new TxInterface.TxDataGridView();
			this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colService = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUrgency = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReceived = new TxInterface.DataGridViewDateTimeColumn();
			this.colUserCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUserAssigned = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPromiseDate = new TxInterface.DataGridViewDateTimeColumn();
			this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
			this.chkDisplayClosed = new System.Windows.Forms.CheckBox();
			this.layoutTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvIssues)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Customer:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSite
			// 
			this.lblSite.Location = new System.Drawing.Point(3, 23);
			this.lblSite.Name = "lblSite";
			this.lblSite.Size = new System.Drawing.Size(80, 23);
			this.lblSite.TabIndex = 7;
			this.lblSite.Text = "Site:";
			this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblService
			// 
			this.lblService.Location = new System.Drawing.Point(3, 46);
			this.lblService.Name = "lblService";
			this.lblService.Size = new System.Drawing.Size(80, 23);
			this.lblService.TabIndex = 8;
			this.lblService.Text = "Service:";
			this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRoute
			// 
			this.lblRoute.Location = new System.Drawing.Point(3, 69);
			this.lblRoute.Name = "lblRoute";
			this.lblRoute.Size = new System.Drawing.Size(80, 23);
			this.lblRoute.TabIndex = 9;
			this.lblRoute.Text = "Route:";
			this.lblRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCustInfo
			// 
			this.layoutTable.SetColumnSpan(this.lblCustInfo, 2);
			this.lblCustInfo.Location = new System.Drawing.Point(89, 0);
			this.lblCustInfo.Name = "lblCustInfo";
			this.lblCustInfo.Size = new System.Drawing.Size(412, 23);
			this.lblCustInfo.TabIndex = 10;
			this.lblCustInfo.Text = "Customer # and Name";
			this.lblCustInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSiteInfo
			// 
			this.layoutTable.SetColumnSpan(this.lblSiteInfo, 2);
			this.lblSiteInfo.Location = new System.Drawing.Point(89, 23);
			this.lblSiteInfo.Name = "lblSiteInfo";
			this.lblSiteInfo.Size = new System.Drawing.Size(412, 23);
			this.lblSiteInfo.TabIndex = 11;
			this.lblSiteInfo.Text = "Site # and Name";
			this.lblSiteInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblServiceInfo
			// 
			this.layoutTable.SetColumnSpan(this.lblServiceInfo, 2);
			this.lblServiceInfo.Location = new System.Drawing.Point(89, 46);
			this.lblServiceInfo.Name = "lblServiceInfo";
			this.lblServiceInfo.Size = new System.Drawing.Size(412, 23);
			this.lblServiceInfo.TabIndex = 12;
			this.lblServiceInfo.Text = "Service # , Service Qty, Size and Type";
			this.lblServiceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRouteInfo
			// 
			this.lblRouteInfo.Location = new System.Drawing.Point(89, 69);
			this.lblRouteInfo.Name = "lblRouteInfo";
			this.lblRouteInfo.Size = new System.Drawing.Size(412, 23);
			this.lblRouteInfo.TabIndex = 13;
			this.lblRouteInfo.Text = "Route Date, Number and Description";
			this.lblRouteInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// layoutTable
			// 
			this.layoutTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutTable.ColumnCount = 3;
			this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.layoutTable.Controls.Add(this.label1, 0, 0);
			this.layoutTable.Controls.Add(this.dgvIssues, 0, 4);
			this.layoutTable.Controls.Add(this.lblSite, 0, 1);
			this.layoutTable.Controls.Add(this.lblRouteInfo, 1, 3);
			this.layoutTable.Controls.Add(this.lblService, 0, 2);
			this.layoutTable.Controls.Add(this.lblServiceInfo, 1, 2);
			this.layoutTable.Controls.Add(this.lblRoute, 0, 3);
			this.layoutTable.Controls.Add(this.lblSiteInfo, 1, 1);
			this.layoutTable.Controls.Add(this.lblCustInfo, 1, 0);
			this.layoutTable.Controls.Add(this.chkDisplayClosed, 2, 3);
			this.layoutTable.Location = new System.Drawing.Point(12, 12);
			this.layoutTable.Name = "layoutTable";
			this.layoutTable.RowCount = 5;
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.layoutTable.Size = new System.Drawing.Size(960, 267);
			this.layoutTable.TabIndex = 15;
			// 
			// dgvIssues
			// 
			this.dgvIssues.AllowUserToDeleteRows = false;
			this.dgvIssues.AllowUserToResizeColumns = true;
			this.dgvIssues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvIssues.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgvIssues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvIssues.ColumnHeadersHeight = 21;
			this.dgvIssues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colSite,
            this.colService,
            this.colUrgency,
            this.colType,
            this.colSubject,
            this.colReceived,
            this.colUserCreated,
            this.colUserAssigned,
            this.colPromiseDate,
            this.colImage});
			this.layoutTable.SetColumnSpan(this.dgvIssues, 3);
			this.dgvIssues.Location = new System.Drawing.Point(3, 102);
			this.dgvIssues.Name = "dgvIssues";
			this.dgvIssues.ReadOnly = true;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgvIssues.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvIssues.RowHeadersWidth = 25;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			this.dgvIssues.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvIssues.RowTemplate.Height = 18;
			this.dgvIssues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvIssues.Size = new System.Drawing.Size(954, 162);
			this.dgvIssues.TabIndex = 0;
			this.dgvIssues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIssues_CellDoubleClick);
			// 
			// colID
			// 
			this.colID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colID.HeaderText = "Issue";
			this.colID.Name = "colID";
			this.colID.ReadOnly = true;
			this.colID.Width = 60;
			// 
			// colSite
			// 
			this.colSite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colSite.HeaderText = "Site";
			this.colSite.Name = "colSite";
			this.colSite.ReadOnly = true;
			this.colSite.Width = 53;
			// 
			// colService
			// 
			this.colService.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colService.HeaderText = "Service";
			this.colService.Name = "colService";
			this.colService.ReadOnly = true;
			this.colService.Width = 71;
			// 
			// colUrgency
			// 
			this.colUrgency.HeaderText = "Urgency";
			this.colUrgency.Name = "colUrgency";
			this.colUrgency.ReadOnly = true;
			this.colUrgency.Width = 77;
			// 
			// colType
			// 
			this.colType.HeaderText = "Type";
			this.colType.Name = "colType";
			this.colType.ReadOnly = true;
			this.colType.Width = 60;
			// 
			// colSubject
			// 
			this.colSubject.HeaderText = "Subject";
			this.colSubject.Name = "colSubject";
			this.colSubject.ReadOnly = true;
			this.colSubject.Width = 124;
			// 
			// colReceived
			// 
			this.colReceived.HeaderText = "Received";
			this.colReceived.Name = "colReceived";
			this.colReceived.ReadOnly = true;
			this.colReceived.ValidatingType = null;
			this.colReceived.Width = 124;
			// 
			// colUserCreated
			// 
			this.colUserCreated.HeaderText = "User Created";
			this.colUserCreated.Name = "colUserCreated";
			this.colUserCreated.ReadOnly = true;
			this.colUserCreated.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colUserCreated.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colUserCreated.Width = 84;
			// 
			// colUserAssigned
			// 
			this.colUserAssigned.HeaderText = "User Assigned";
			this.colUserAssigned.Name = "colUserAssigned";
			this.colUserAssigned.ReadOnly = true;
			this.colUserAssigned.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colUserAssigned.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colUserAssigned.Width = 89;
			// 
			// colPromiseDate
			// 
			this.colPromiseDate.HeaderText = "Promise Date";
			this.colPromiseDate.Name = "colPromiseDate";
			this.colPromiseDate.ReadOnly = true;
			this.colPromiseDate.ValidatingType = null;
			this.colPromiseDate.Width = 85;
			// 
			// colImage
			// 
			this.colImage.HeaderText = "Images";
			this.colImage.Name = "colImage";
			this.colImage.ReadOnly = true;
			this.colImage.Width = 124;
			// 
			// chkDisplayClosed
			// 
			this.chkDisplayClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkDisplayClosed.BackColor = System.Drawing.Color.Transparent;
			this.chkDisplayClosed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkDisplayClosed.Location = new System.Drawing.Point(808, 72);
			this.chkDisplayClosed.Name = "chkDisplayClosed";
			this.chkDisplayClosed.Size = new System.Drawing.Size(149, 24);
			this.chkDisplayClosed.TabIndex = 15;
			this.chkDisplayClosed.Text = "Display Resolved Issues";
			this.chkDisplayClosed.UseVisualStyleBackColor = false;
			this.chkDisplayClosed.CheckedChanged += new System.EventHandler(this.chkDisplayClosed_CheckedChanged);
			// 
			// dlgCallIssues
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(230)))));
			this.ClientSize = new System.Drawing.Size(984, 291);
			this.Controls.Add(this.layoutTable);
			this.DisplayAsDialog = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "dlgCallIssues";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customer Issues";
			this.Load += new System.EventHandler(this.dlgCallIssues_Load);
			this.layoutTable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvIssues)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
