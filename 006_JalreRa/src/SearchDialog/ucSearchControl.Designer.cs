using System.Drawing;
using System.Windows.Forms;

namespace JalreRa.SearchDialog
{
	public partial class ucSearchControl
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.searchText = new TxInterface.ComboBox();
			this.cmbDisplayType = new TxInterface.ComboBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.cbCustOrPros = new System.Windows.Forms.CheckBox();
			this.cbSite = new System.Windows.Forms.CheckBox();
			this.cbServ = new System.Windows.Forms.CheckBox();
			this.chkShowClosed = new System.Windows.Forms.CheckBox();
			this.chkServiceAddresses = new System.Windows.Forms.CheckBox();
			this.linkSearchHelp = new System.Windows.Forms.LinkLabel();
			this.lblResults = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.imgTypes = new System.Windows.Forms.ImageList(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu1 = new TxInterface.TxContextMenu();
			this.dsSearch = new JalreRa.SearchDialog.DataSet_Search();
			this.dataView_searchResults = new System.Data.DataView();
			this.sqlCon_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			this.sqlSelect_Search = new System.Data.SqlClient.SqlCommand();
			this.sqlDA_Search = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlCmdProspects = new System.Data.SqlClient.SqlCommand();
			this.sqlDAProspects = new System.Data.SqlClient.SqlDataAdapter();
			this.dgSearchResults = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.colType = new TxInterface.ImageColumn();
			this.colLeed = new TxInterface.ImageColumn();
			this.colSchedPriority = new TxInterface.ImageColumn();
			this.colCust = new TxInterface.TextBoxColumn();
			this.colSite = new TxInterface.TextBoxColumn();
			this.colServ = new TxInterface.TextBoxColumn();
			this.colName = new TxInterface.TextBoxColumn();
			this.colAdd = new TxInterface.TextBoxColumn();
			this.colCity = new TxInterface.TextBoxColumn();
			this.colBillto = new TxInterface.TextBoxColumn();
			this.colServiceCategory = new TxInterface.TextBoxColumn();
			this.colCustType = new TxInterface.TextBoxColumn();
			this.colSuspendReason = new TxInterface.TextBoxColumn();
			this.colBusinessCode = new TxInterface.TextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_searchResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(760, 28);
			this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(0, 64, 0);
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(0, 64, 0);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 20);
			this.label1.Text = "Melteren 7 Quick Search";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(680, 36);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "C&lose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(0, 32);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(4, 4);
			this.pictureBox3.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 18);
			this.label4.Text = "Search Parameters";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 18);
			this.label2.Text = "Search:";
			// 
			// searchText
			// 
			this.searchText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.searchText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.searchText.Location = new System.Drawing.Point(76, 65);
			this.searchText.Name = "searchText";
			this.searchText.Size = new System.Drawing.Size(360, 21);
			this.searchText.TabIndex = 0;
			this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(444, 64);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(72, 24);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "&Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(522, 64);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(72, 24);
			this.btnClear.TabIndex = 2;
			this.btnClear.Text = "&Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// cmbDisplayType
			// 
			this.cmbDisplayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayType.Items.AddRange(new object[] { "Customers and Prospects", "Prospects", "Customers" });
			this.cmbDisplayType.Location = new System.Drawing.Point(600, 65);
			this.cmbDisplayType.Name = "cmbDisplayType";
			this.cmbDisplayType.Size = new System.Drawing.Size(152, 21);
			this.cmbDisplayType.TabIndex = 3;
			this.cmbDisplayType.SelectionChangeCommitted += new System.EventHandler(this.cmbDisplayType_SelectionChangeCommitted);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.cbCustOrPros);
			this.flowLayoutPanel1.Controls.Add(this.cbSite);
			this.flowLayoutPanel1.Controls.Add(this.cbServ);
			this.flowLayoutPanel1.Controls.Add(this.chkShowClosed);
			this.flowLayoutPanel1.Controls.Add(this.chkServiceAddresses);
			this.flowLayoutPanel1.Controls.Add(this.linkSearchHelp);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(72, 92);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(680, 26);
			// 
			// cbCustOrPros
			// 
			this.cbCustOrPros.AutoSize = true;
			this.cbCustOrPros.Checked = true;
			this.cbCustOrPros.Name = "cbCustOrPros";
			this.cbCustOrPros.Text = "Customer";
			this.cbCustOrPros.CheckedChanged += new System.EventHandler(this.cbCust_CheckedChanged);
			// 
			// cbSite
			// 
			this.cbSite.AutoSize = true;
			this.cbSite.Checked = true;
			this.cbSite.Name = "cbSite";
			this.cbSite.Text = "Site";
			this.cbSite.CheckedChanged += new System.EventHandler(this.cbSite_CheckedChanged);
			// 
			// cbServ
			// 
			this.cbServ.AutoSize = true;
			this.cbServ.Checked = true;
			this.cbServ.Name = "cbServ";
			this.cbServ.Text = "Service";
			this.cbServ.CheckedChanged += new System.EventHandler(this.cbServ_CheckedChanged);
			// 
			// chkShowClosed
			// 
			this.chkShowClosed.AutoSize = true;
			this.chkShowClosed.Name = "chkShowClosed";
			this.chkShowClosed.Text = "Show Closed";
			this.chkShowClosed.CheckedChanged += new System.EventHandler(this.chkShowClosed_CheckedChanged);
			// 
			// chkServiceAddresses
			// 
			this.chkServiceAddresses.AutoSize = true;
			this.chkServiceAddresses.Name = "chkServiceAddresses";
			this.chkServiceAddresses.Text = "Service Addresses";
			this.chkServiceAddresses.CheckedChanged += new System.EventHandler(this.chkServiceAddresses_CheckedChanged);
			// 
			// linkSearchHelp
			// 
			this.linkSearchHelp.AutoSize = true;
			this.linkSearchHelp.Name = "linkSearchHelp";
			this.linkSearchHelp.Text = "Search Help";
			this.linkSearchHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSearchHelp_LinkClicked);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 122);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 18);
			this.label6.Text = "Results:";
			// 
			// lblResults
			// 
			this.lblResults.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblResults.Location = new System.Drawing.Point(76, 122);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(676, 18);
			this.lblResults.MouseHover += new System.EventHandler(this.lblResults_MouseHover);
			// 
			// imgTypes, imageList1: blank placeholders for the type, LEED and priority icons
			// 
			this.imgTypes.ImageSize = new System.Drawing.Size(16, 16);
			for (int i = 0; i < 18; i++)
				this.imgTypes.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			for (int i = 0; i < 10; i++)
				this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// dataView_searchResults
			// 
			this.dataView_searchResults.AllowDelete = false;
			this.dataView_searchResults.AllowEdit = false;
			this.dataView_searchResults.AllowNew = false;
			this.dataView_searchResults.Table = this.dsSearch.Table;
			// 
			// sqlSelect_Search, sqlDA_Search, sqlCmdProspects, sqlDAProspects
			// 
			this.sqlSelect_Search.Connection = this.sqlCon_MELTEREN_COMP;
			this.sqlDA_Search.SelectCommand = this.sqlSelect_Search;
			this.sqlCmdProspects.Connection = this.sqlCon_MELTEREN_COMP;
			this.sqlDAProspects.SelectCommand = this.sqlCmdProspects;
			// 
			// dgSearchResults
			// 
			this.dgSearchResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgSearchResults.CaptionVisible = false;
			this.dgSearchResults.DataMember = "";
			this.dgSearchResults.DataSource = this.dataView_searchResults;
			this.dgSearchResults.ContextMenu = this.contextMenu1;
			this.dgSearchResults.Location = new System.Drawing.Point(8, 144);
			this.dgSearchResults.Name = "dgSearchResults";
			this.dgSearchResults.ReadOnly = true;
			this.dgSearchResults.Size = new System.Drawing.Size(744, 300);
			this.dgSearchResults.TabIndex = 4;
			this.dgSearchResults.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] { this.tableStylesCollection1 });
			this.dgSearchResults.Click += new System.EventHandler(this.dgSearchResults_Click);
			this.dgSearchResults.DoubleClick += new System.EventHandler(this.dgSearchResults_DoubleClick);
			this.dgSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgSearchResults_KeyDown);
			this.dgSearchResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearchResults_MouseDown);
			this.dgSearchResults.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgSearchResults_MouseMove);
			this.dgSearchResults.MouseEnter += new System.EventHandler(this.dgSearchResults_MouseEnter);
			this.dgSearchResults.OnSortRows += new TxInterface.OnSortRowsEventHandler(this.dgSearchResults_OnSortRows);
			// 
			// tableStylesCollection1
			// 
			this.tableStylesCollection1.DataGrid = this.dgSearchResults;
			this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
				this.colType, this.colLeed, this.colSchedPriority, this.colCust, this.colSite, this.colServ, this.colName,
				this.colAdd, this.colCity, this.colBillto, this.colCustType, this.colServiceCategory, this.colBusinessCode, this.colSuspendReason});
			this.tableStylesCollection1.MappingName = "Table";
			// 
			// columns
			// 
			this.colType.HeaderText = "";
			this.colType.MappingName = "Type";
			this.colType.Width = 20;
			this.colLeed.HeaderText = "";
			this.colLeed.MappingName = "Leed";
			this.colLeed.Width = 20;
			this.colSchedPriority.HeaderText = "";
			this.colSchedPriority.MappingName = "Sched_Priority";
			this.colSchedPriority.Width = 20;
			SetTextColumn(this.colCust, "Customer", "Customer_Display", 70);
			SetTextColumn(this.colSite, "Site", "Site_Display", 40);
			SetTextColumn(this.colServ, "Service", "Service", 40);
			SetTextColumn(this.colName, "Name/Description", "Name/Description", 200);
			SetTextColumn(this.colAdd, "Address/Note", "Address/Note", 160);
			SetTextColumn(this.colCity, "City/Note", "City/Note", 100);
			SetTextColumn(this.colBillto, "Bill To", "Billto", 70);
			SetTextColumn(this.colCustType, "Customer Type", "CustType", 90);
			SetTextColumn(this.colServiceCategory, "Service Category", "ServiceCategory", 90);
			SetTextColumn(this.colBusinessCode, "Business Code", "BusinessType", 90);
			SetTextColumn(this.colSuspendReason, "Suspend Reason", "SuspendReason", 120);
			// 
			// ucSearchControl
			// 
			this.Controls.Add(this.dgSearchResults);
			this.Controls.Add(this.lblResults);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.cmbDisplayType);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.searchText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "ucSearchControl";
			this.Size = new System.Drawing.Size(760, 452);
			this.Load += new System.EventHandler(this.ucSearchControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_searchResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private static void SetTextColumn(TxInterface.TextBoxColumn col, string header, string mapping, int width)
		{
			col.HeaderText = header;
			col.MappingName = mapping;
			col.NullText = "";
			col.ReadOnly = true;
			col.MakeCellsUnEditable = true;
			col.Width = width;
		}
		#endregion
	}
}
