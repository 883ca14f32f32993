/*
 * Provides a part-search panel: text typed into a combo box drives one SQL query over parts,
 * vendor parts, stock movements and locations, and the rows are bound to a read-only grid. Picking
 * a row by double-click or Enter wraps its part number and id in a SearchResultPart and raises
 * OnSearchResultsFound to the host. The Load handler has to run before any search, because it
 * creates the database object every query uses and restores the grid layout that Dispose saves
 * again under the same key. Hovering a cell runs a second query for per-location quantities.
 * Right-clicking a row whose vendor part reads 'Multiple' offers a vendor list dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using TxInterface;
using TxObjects;
using MelveZo;

namespace JalreRa.SearchDialog
{
	public class ucSearchControlPart : System.Windows.Forms.UserControl
	{
		#region Delegate
		public delegate void SearchResultsEventHandler(object sender, SearchResultPartEventArgs e);
		#endregion

		#region member variables
		private string							_strSearch;
		/// <summary>
		/// Company database name; left empty unless the company-code constructor finds a code, in
		/// which case InitializeConnectionString uses it instead of the user's default database.
		/// </summary>
		private string							_strDBComp="";
		private SearchResultPart				_searchResults;
		private SearchResultPart.ReturnTypes	_returnType;
		private bool							_disableDoubleClicking;
		/// <summary>
		/// Row count of the last search; Load reads it to decide whether a current row can be set.
		/// </summary>
		private int								numResults;
		private bool							flagDisplayInactive;
		private bool							flagUseGenericSearch=true;
		#endregion member variables
		#region my controls
		private TableStylesCollection	tableStylesCollection1;
		private TextBoxColumn			colDescription;
		private TextBoxColumn			colNumber;
		private TextBoxColumn			colLOC;
		private TextBoxColumn			colUOM;
		private TextBoxColumn			colAvgCost;
		private TextBoxColumn			colQTYOnHand;
		private TextBoxColumn			colQTYOnOrder;
		private TextBoxColumn			colVPNumber;
		private Database dbMELTEREN_COMP;
		private Database dbMELTEREN_DATA;
		private System.Data.DataView dataView_searchResults;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private TxContextMenu contextMenu1;
		private System.Data.SqlClient.SqlConnection sqlCon_MELTEREN_COMP;
		private System.Windows.Forms.Label lblResults;
		private System.Windows.Forms.ToolStripMenuItem mnuVendor;
		private System.Windows.Forms.ContextMenuStrip cmsVendors;
		private System.Windows.Forms.CheckBox chkShowInactive;
		/// <summary>
		/// Grid row under the last mouse press, or -1 when the press was off the rows;
		/// mnuVendor_Click reads the part from this row.
		/// </summary>
		private int _Selelcted_Row;
		public bool _giveFocusToGrid;
		public TxInterface.ComboBox searchText;
		private System.Data.SqlClient.SqlDataAdapter sqlDAProspects;
		private System.Data.SqlClient.SqlCommand sqlCmdProspects;
		private TextBoxColumn colType;
		public TxDataGrid dgSearchResults;
		#endregion my controls
		public ucSearchControlPart():base()
		{
			InitializeComponent();
			_Initialize();

			components=null;
			_strSearch="";
		}
		/// <summary>
		///		This is the constructor to use if a search value is being passed in.
		/// </summary>
		/// <strSearch="pipe"></strSearch>
		public ucSearchControlPart(string strSearch,bool gridFocus):base()
		{
			InitializeComponent();
			_Initialize();

			components=null;
			_strSearch=strSearch.Trim();
			searchText.Text=strSearch;
		}
		public ucSearchControlPart(bool gridFocus):base()
		{
			InitializeComponent();
			_Initialize();

			components=null;
			_strSearch="";
		}

		public ucSearchControlPart(string strSearch):base()
		{
			InitializeComponent();
			_Initialize();

			components=null;
			_strSearch=strSearch.Trim();
			searchText.Text=strSearch;
		}

		/// <summary>
		/// A blank company code keeps the user's default database and title; otherwise the
		/// company's own database and name are used for every search this panel runs.
		/// </summary>
		public ucSearchControlPart(string strCompCode, string strSearch):base()
		{
			InitializeComponent();
			_Initialize();

			components=null;

			if(strCompCode.Trim().Length != 0)
			{
				TxCompany comp = new TxCompany(strCompCode);
				_strDBComp=comp.CompanyDataBase;
				WindowTitle=comp.Name;
			}
			
			_strSearch=strSearch.Trim();
			searchText.Text=strSearch;
		}

		/// <summary>
		/// Saves the grid layout under the same per-software-type key that the Load handler reads.
		/// Each constructor sets components to null after InitializeComponent, so the
		/// components.Dispose branch below does not run for instances built by these constructors.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			switch(MelveZo.User.iHaulIt)
			{
				case (int)MelveZo.User.SoftwareType.Haul_iT:
					TxObjects.TxUserPrefs.SaveTableSettings("Search Tool Part (H)", this.dgSearchResults);
					break;
				case (int)MelveZo.User.SoftwareType.Weigh_iT:
					// The first character of the company type picks between the two keys, so
					// layouts saved in one mode are not loaded in the other.
					TxObjects.TxUserPrefs.SaveTableSettings(MelveZo.User.sCompanyType.Substring(0,1)=="1" ? "Search Tool Part (HW)" : "Search Tool Part (W)", this.dgSearchResults);
					break;
				case (int)MelveZo.User.SoftwareType.Manage_iT:
					TxObjects.TxUserPrefs.SaveTableSettings("Search Tool Part (M)", this.dgSearchResults);
					break;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSearchControlPart));
			TxMenuItems menuItems1 = new TxMenuItems();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dataView_searchResults = new System.Data.DataView();
			this.sqlCon_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.lblResults = new System.Windows.Forms.Label();
			this.sqlDAProspects = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlCmdProspects = new System.Data.SqlClient.SqlCommand();
			this.searchText = new TxInterface.ComboBox();
			this.chkShowInactive = new System.Windows.Forms.CheckBox();
			this.dgSearchResults = new TxInterface.TxDataGrid();
			this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
			this.colNumber = new TxInterface.TextBoxColumn();
			this.colVPNumber = new TxInterface.TextBoxColumn();
			this.colDescription = new TxInterface.TextBoxColumn();
			this.colType = new TxInterface.TextBoxColumn();
			this.colLOC = new TxInterface.TextBoxColumn();
			this.colUOM = new TxInterface.TextBoxColumn();
			this.colAvgCost = new TxInterface.TextBoxColumn();
			this.colQTYOnHand = new TxInterface.TextBoxColumn();
			this.colQTYOnOrder = new TxInterface.TextBoxColumn();
			this.contextMenu1 = new TxInterface.TxContextMenu();
			this.cmsVendors = new System.Windows.Forms.ContextMenuStrip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_searchResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Location = new System.Drawing.Point(8, 60);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(676, 1);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 76;
			this.pictureBox3.TabStop = false;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.Location = new System.Drawing.Point(8, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 21);
			this.label4.TabIndex = 9;
			this.label4.Text = "Search Parameters";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.label6.Location = new System.Drawing.Point(8, 40);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(676, 21);
			this.label6.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(676, 1);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 73;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(188, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "Melteren 7 Quick Search";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(608, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(76, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "C&lose";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClear.BackColor = System.Drawing.SystemColors.Control;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.Location = new System.Drawing.Point(608, 93);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 4;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Location = new System.Drawing.Point(527, 93);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "&Search";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dataView_searchResults
			// 
			this.dataView_searchResults.AllowDelete = false;
			this.dataView_searchResults.AllowEdit = false;
			this.dataView_searchResults.AllowNew = false;
			// 
			// sqlCon_MELTEREN_COMP
			// 
			this.sqlCon_MELTEREN_COMP.ConnectionString = "workstation id=dbserver.example;packet size=4096;integrated security=SSPI;data source=dbserver.example" +
				";persist security info=True;initial catalog=MELTEREN_A1_COMP";
			this.sqlCon_MELTEREN_COMP.FireInfoMessageEventOnUserErrors = false;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// toolTip2
			// 
			this.toolTip2.AutoPopDelay = 5000;
			this.toolTip2.InitialDelay = 500;
			this.toolTip2.ReshowDelay = 100;
			// 
			// lblResults
			// 
			this.lblResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblResults.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.lblResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblResults.Location = new System.Drawing.Point(333, 64);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(347, 20);
			this.lblResults.TabIndex = 8;
			this.lblResults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblResults.MouseHover += new System.EventHandler(this.lblResults_MouseHover);
			// 
			// sqlDAProspects
			// 
			this.sqlDAProspects.SelectCommand = this.sqlCmdProspects;
			// 
			// sqlCmdProspects
			// 
			this.sqlCmdProspects.Connection = this.sqlCon_MELTEREN_COMP;
			// 
			// searchText
			// 
			this.searchText.AllowDropListBoundChange = false;
			this.searchText.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.searchText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.searchText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.searchText.AutoDropDownWidthSizing = true;
			this.searchText.ComboBoxArrow = System.Drawing.Color.Black;
			this.searchText.ComboBoxBackground = System.Drawing.Color.White;
			this.searchText.ComboBoxBorder = System.Drawing.Color.Black;
			this.searchText.ComboBoxButton = System.Drawing.Color.LightGray;
			this.searchText.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.searchText.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.searchText.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.searchText.ComboItemFormatHandler = null;
			this.searchText.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.searchText.DisabledComboBoxBackground = System.Drawing.SystemColors.ControlText;
			this.searchText.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.searchText.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.searchText.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
			this.searchText.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.searchText.DropDownWithSpace = false;
			this.searchText.EmptyDisplayMember = null;
			this.searchText.EmptyValue = false;
			this.searchText.EmptyValueMember = null;
			this.searchText.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.searchText.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.searchText.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.searchText.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.searchText.InactiveField = null;
			this.searchText.Location = new System.Drawing.Point(8, 93);
			this.searchText.Name = "searchText";
			this.searchText.Size = new System.Drawing.Size(512, 22);
			this.searchText.AutoSort = false;
			this.searchText.TabIndex = 2;
			this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
			// 
			// chkShowInactive
			// 
			this.chkShowInactive.AutoSize = true;
			this.chkShowInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkShowInactive.Location = new System.Drawing.Point(12, 70);
			this.chkShowInactive.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.chkShowInactive.Name = "chkShowInactive";
			this.chkShowInactive.Size = new System.Drawing.Size(62, 17);
			this.chkShowInactive.TabIndex = 1;
			this.chkShowInactive.Text = "Inactive";
			this.chkShowInactive.CheckedChanged += new System.EventHandler(this.chkShowClosed_CheckedChanged);
			// 
			// dgSearchResults
			// 
			this.dgSearchResults.AllowColumnMoving = true;
			this.dgSearchResults.AllowColumnResizing = true;
			this.dgSearchResults.AllowMouseWheelScroll = true;
			this.dgSearchResults.AllowRowDelete = false;
			this.dgSearchResults.AllowRowMoving = false;
			this.dgSearchResults.AllowRowResizing = false;
			this.dgSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgSearchResults.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSearchResults.CannotMoveRowsBefore = -1;
			this.dgSearchResults.CaptionVisible = false;
			this.dgSearchResults.CatchCmdKeys = false;
			this.dgSearchResults.DataMember = "";
			this.dgSearchResults.DataSource = this.dataView_searchResults;
			this.dgSearchResults.FlatMode = true;
			this.dgSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSearchResults.HScrollPosition = 0;
			this.dgSearchResults.IgnoreMiddleClick = false;
			this.dgSearchResults.IntelligentContextMenu = null;
			this.dgSearchResults.KeyboardComboBox = false;
			this.dgSearchResults.Location = new System.Drawing.Point(8, 121);
			this.dgSearchResults.Name = "dgSearchResults";
			this.dgSearchResults.OnlyDoubleClickOnCell = true;
			this.dgSearchResults.OnlySelectEntireRow = false;
			this.dgSearchResults.OnlySelectOneRow = false;
			this.dgSearchResults.OnlySingleClickOnCell = false;
			this.dgSearchResults.ReadOnly = true;
			this.dgSearchResults.RequireMouseDownBeforeMouseUp = false;
			this.dgSearchResults.RightMouseSelects = false;
			this.dgSearchResults.SelectEntireRowOnCellClick = true;
			this.dgSearchResults.Size = new System.Drawing.Size(676, 230);
			this.dgSearchResults.TabIndex = 0;
			this.dgSearchResults.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										this.tableStylesCollection1});
			this.dgSearchResults.VScrollPosition = 0;
			this.dgSearchResults.ContextMenuStrip = this.cmsVendors;
			this.dgSearchResults.DoubleClick += new System.EventHandler(this.dgSearchResults_DoubleClick);
			this.dgSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgSearchResults_KeyDown);
			this.dgSearchResults.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgSearchResults_MouseMove);
			this.dgSearchResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearchResults_MouseDown);
			// 
			// tableStylesCollection1
			// 
			this.tableStylesCollection1.DataGrid = this.dgSearchResults;
			this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													this.colNumber,
																													this.colDescription,
																													this.colType,
																													this.colLOC,
																													this.colUOM,
																													this.colAvgCost,
																													this.colQTYOnHand,
																													this.colQTYOnOrder,
																													this.colVPNumber});
			this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStylesCollection1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
			this.tableStylesCollection1.MappingName = "Table";
			this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colNumber
			// 
			this.colNumber.CellFormatHandler = null;
			this.colNumber.ColumnNumber = 0;
			this.colNumber.Format = "";
			this.colNumber.FormatInfo = null;
			this.colNumber.HeaderText = "Part No.";
			this.colNumber.IsPhoneNumber = false;
			this.colNumber.MakeCellsUnEditable = true;
			this.colNumber.MappingName = "PT01_NUMBER";
			this.colNumber.MaxLength = 32767;
			this.colNumber.NullText = "";
			this.colNumber.ReadOnly = true;
			this.colNumber.Width = 36;
			// 
			// colVPNumber
			// 
			this.colVPNumber.CellFormatHandler = null;
			this.colVPNumber.ColumnNumber = 1;
			this.colVPNumber.Format = "";
			this.colVPNumber.FormatInfo = null;
			this.colVPNumber.HeaderText = "Vendor Part No.";
			this.colVPNumber.IsPhoneNumber = false;
			this.colVPNumber.MakeCellsUnEditable = true;
			this.colVPNumber.MappingName = "VPART";
			this.colVPNumber.MaxLength = 32767;
			this.colVPNumber.NullText = "";
			this.colVPNumber.ReadOnly = true;
			this.colVPNumber.Width = 150;
			// 
			// colDescription
			// 
			this.colDescription.CellFormatHandler = null;
			this.colDescription.ColumnNumber = 2;
			this.colDescription.Format = "";
			this.colDescription.FormatInfo = null;
			this.colDescription.HeaderText = "Part Name";
			this.colDescription.IsPhoneNumber = false;
			this.colDescription.MakeCellsUnEditable = true;
			this.colDescription.MappingName = "PT01_DESC";
			this.colDescription.MaxLength = 32767;
			this.colDescription.NullText = "";
			this.colDescription.ReadOnly = true;
			this.colDescription.Width = 40;
			// 
			// colType
			// 
			this.colType.CellFormatHandler = null;
			this.colType.ColumnNumber = 3;
			this.colType.Format = "";
			this.colType.FormatInfo = null;
			this.colType.HeaderText = "Part Type";
			this.colType.IsPhoneNumber = false;
			this.colType.MakeCellsUnEditable = true;
			this.colType.MappingName = "CD46_DESC";
			this.colType.MaxLength = 32767;
			this.colType.NullText = "";
			this.colType.ReadOnly = true;
			this.colType.Width = 75;
			// 
			// colUOM
			// 
			this.colUOM.CellFormatHandler = null;
			this.colUOM.ColumnNumber = 4;
			this.colUOM.Format = "";
			this.colUOM.FormatInfo = null;
			this.colUOM.HeaderText = "Unit of Measure";
			this.colUOM.IsPhoneNumber = false;
			this.colUOM.MakeCellsUnEditable = true;
			this.colUOM.MappingName = "PT01_UOMDESC";
			this.colUOM.MaxLength = 32767;
			this.colUOM.NullText = "";
			this.colUOM.ReadOnly = true;
			this.colUOM.Width = 130;
			// 
			// colLOC
			// 
			this.colLOC.CellFormatHandler = null;
			this.colLOC.ColumnNumber = 5;
			this.colLOC.Format = "";
			this.colLOC.FormatInfo = null;
			this.colLOC.HeaderText = "Location";
			this.colLOC.IsPhoneNumber = false;
			this.colLOC.MakeCellsUnEditable = true;
			this.colLOC.MappingName = "LOC";
			this.colLOC.MaxLength = 32767;
			this.colLOC.NullText = "";
			this.colLOC.ReadOnly = true;
			this.colLOC.Width = 130;
			// 
			// colAvgCost
			// 
			this.colAvgCost.CellFormatHandler = null;
			this.colAvgCost.ColumnNumber = 6;
			this.colAvgCost.Format = "";
			this.colAvgCost.FormatInfo = null;
			this.colAvgCost.HeaderText = "Cost";
			this.colAvgCost.IsPhoneNumber = false;
			this.colAvgCost.MakeCellsUnEditable = true;
			this.colAvgCost.MappingName = "PT01_AVGCOST";
			this.colAvgCost.MaxLength = 32767;
			this.colAvgCost.NullText = "";
			this.colAvgCost.ReadOnly = true;
			this.colAvgCost.Width = 70;
			// 
			// colQTYOnHand
			// 
			this.colQTYOnHand.CellFormatHandler = null;
			this.colQTYOnHand.ColumnNumber = 7;
			this.colQTYOnHand.Format = "";
			this.colQTYOnHand.FormatInfo = null;
			this.colQTYOnHand.HeaderText = "QTY On Hand";
			this.colQTYOnHand.IsPhoneNumber = false;
			this.colQTYOnHand.MakeCellsUnEditable = true;
			this.colQTYOnHand.MappingName = "PT03_QTYONHAND";
			this.colQTYOnHand.MaxLength = 32767;
			this.colQTYOnHand.NullText = "";
			this.colQTYOnHand.ReadOnly = true;
			this.colQTYOnHand.Width = 70;
			// 
			// colQTYOnOrder
			// 
			this.colQTYOnOrder.CellFormatHandler = null;
			this.colQTYOnOrder.ColumnNumber = 8;
			this.colQTYOnOrder.Format = "";
			this.colQTYOnOrder.FormatInfo = null;
			this.colQTYOnOrder.HeaderText = "QTY On Order";
			this.colQTYOnOrder.IsPhoneNumber = false;
			this.colQTYOnOrder.MakeCellsUnEditable = true;
			this.colQTYOnOrder.MappingName = "PT03_QTYOnOrder";
			this.colQTYOnOrder.MaxLength = 32767;
			this.colQTYOnOrder.NullText = "";
			this.colQTYOnOrder.ReadOnly = true;
			this.colQTYOnOrder.Width = 150;
			// 
			// cmsVendors
			// 
			this.cmsVendors.Name = "cmsVendors";
			this.cmsVendors.Size = new System.Drawing.Size(61, 4);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems = menuItems1;
			// 
			// ucSearchControlPart
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.lblResults);
			this.Controls.Add(this.chkShowInactive);
			this.Controls.Add(this.searchText);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.dgSearchResults);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "ucSearchControlPart";
			this.Size = new System.Drawing.Size(692, 372);
			this.Load += new System.EventHandler(this.ucSearchControlPart_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_searchResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Hooks ColourCells to all nine columns, so each cell of a row gets the same highlight and
		/// inactive colouring.
		/// </summary>
		private void _Initialize()
		{
			this.colDescription.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colType.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colAvgCost.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colQTYOnHand.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colQTYOnOrder.CellFormatHandler += new CellFormatEventHandler(ColourCells);

			this.colNumber.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colVPNumber.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colUOM.CellFormatHandler += new CellFormatEventHandler(ColourCells);
			this.colLOC.CellFormatHandler += new CellFormatEventHandler(ColourCells);
		}
		#endregion  Component Designer generated code
		#region properties
		public bool ShowTitlesAndCloseButton
		{
			// Reports the close button's visibility as the state of all three controls the setter
			// toggles together.
			get {return btnClose.Visible;}
			set 
			{
				label1.Visible = value;
				pictureBox1.Visible = value;
				btnClose.Visible = value;
			}
		}
		public string WindowTitle
		{
			get {return label1.Text;}
			set {label1.Text = value;}
		}
		public SearchResultPart ResultsOfSearch
		{
			get{return _searchResults;}
		}
		public SearchResultPart.ReturnTypes ReturnType
		{
			get{return _returnType;}
			set{_returnType = value;}
		}
		public bool DisableDoubleClicking
		{
			get{return _disableDoubleClicking;}
			set{_disableDoubleClicking = value;}
		}
		public bool DisplayClosedCustomers
		{
			get{return flagDisplayInactive;}
			// Setting the check box raises CheckedChanged, which writes the same value back into
			// the flag, so flag and box stay in step.
			set{flagDisplayInactive = value; chkShowInactive.Checked=value;}
		}
		public bool UseGenericSearch
		{
			get{return flagUseGenericSearch;}
			set{flagUseGenericSearch = value;}
		}



		#endregion properties
		#region event handling
		private SearchResultsEventHandler nu;
		/// <summary>
		/// Handlers are kept in the private delegate nu and invoked by SearchResultsFound.
		/// </summary>
		public event SearchResultsEventHandler OnSearchResultsFound
		{
			add{nu = (SearchResultsEventHandler)Delegate.Combine(nu, value);}
			remove{nu = (SearchResultsEventHandler)Delegate.Remove(nu, value);}
		}
		#endregion
		#region event handlers
		/// <summary>
		/// Order matters: the database object must exist before DoSearch, and mnuVendor must be
		/// created before a right-click can add it to the context menu.
		/// </summary>
		private void ucSearchControlPart_Load(object sender, EventArgs e)
		{
			InitializeConnectionString();
			InitializeControlsAndColumnFormatting();
			switch(MelveZo.User.iHaulIt)
			{
				case (int)MelveZo.User.SoftwareType.Haul_iT:
					TxObjects.TxUserPrefs.LoadTableSettings("Search Tool Part (H)", this.dgSearchResults);
					break;
				case (int)MelveZo.User.SoftwareType.Weigh_iT:
					TxObjects.TxUserPrefs.LoadTableSettings(MelveZo.User.sCompanyType.Substring(0,1)=="1" ? "Search Tool Part (HW)" : "Search Tool Part (W)", this.dgSearchResults);
					break;
				case (int)MelveZo.User.SoftwareType.Manage_iT:
					TxObjects.TxUserPrefs.LoadTableSettings("Search Tool Part (M)", this.dgSearchResults);
					break;
			}
			CreateMenuItems();

			// Only the search-text constructors set a non-empty value, so the other constructors
			// open with an empty grid.
			if (_strSearch.Length>0)
				DoSearch(_strSearch);

			// (Mono's DataGrid throws when a row is selected in an empty grid.)
			if (numResults>0)
				this.dgSearchResults.CurrentRowIndex=0;
			this.dgSearchResults.TabIndex = 0;
			SetFocusToSearchText();
		}
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			InitiateSearch();
		}
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			ResetSearchControl();
		}
		/// <summary>
		/// Assumes the panel sits directly on a Form; the cast fails for any other parent.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			((Form)this.Parent).Close();
		}
		private void dgSearchResults_DoubleClick(object sender, System.EventArgs e)
		{
			if (!_disableDoubleClicking)
				GetSearchResults();
		}
		private void dgSearchResults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyData == Keys.Return) && (!_disableDoubleClicking))
				GetSearchResults();
			else  if (e.KeyData == Keys.Escape)
				this.searchText.Focus();
		}
		/// <summary>
		/// The context menu is emptied on every press, so it shows an item only when this handler
		/// adds one; left clicks still record the row for later use.
		/// </summary>
		private void dgSearchResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			cmsVendors.Items.Clear();
			DataGrid.HitTestInfo info;
			info = dgSearchResults.HitTest(e.X,e.Y);
			_Selelcted_Row=info.Row;
			if(e.Button == MouseButtons.Right)
			{
				this.dgSearchResults.CurrentRowIndex=_Selelcted_Row;
				// 'Multiple' is the VPART text the search query produces for parts with more than
				// one vendor-part row.
				if((info.Row!=-1) && (((DataView)dgSearchResults.DataSource)[_Selelcted_Row]["VPART"].ToString()=="Multiple"))
				{
					cmsVendors.Items.Add(mnuVendor);
				}
			}
		}
		private void mnuVendor_Click(object sender, System.EventArgs e)
		{
			dlgPartVendor dlgVend = new dlgPartVendor(((DataView)dgSearchResults.DataSource)[_Selelcted_Row]["PT01_NUMBER"].ToString(),((DataView)dgSearchResults.DataSource)[_Selelcted_Row]["PT01_DESC"].ToString());
			dlgVend.ShowDialog();
		}
		/// <summary>
		/// Only updates the flag; the new setting takes effect on the next search, not on the rows
		/// already shown.
		/// </summary>
		private void chkShowClosed_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkShowInactive.Checked)
				flagDisplayInactive = true;
			else
				flagDisplayInactive = false;
		}
		private void searchText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
				InitiateSearch();
		}
		private void lblStatus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			PerformGenericSearch((string)e.Link.LinkData);

			if (numResults==0)
			{
				lblResults.Text = "Search:   No Results Found.";
			}
			else
			{
				lblResults.Text =  String.Format("Search:   {0} Result(s) Found.",numResults);
				dgSearchResults.Focus();
			}
		}

		private void lblResults_MouseHover(object sender, System.EventArgs e)
		{
			toolTip1.SetToolTip(lblResults, lblResults.Text);
		}


		#endregion event handlers
		#region public methods
		/// <summary>
		/// Public entry point for a search; it relies on dbMELTEREN_COMP, which the Load handler
		/// creates. Unlike InitiateSearch it does not add the text to the drop-down history.
		/// </summary>
		public void DoSearch(string search)
		{
			this.numResults = 0;
			this.lblResults.Text = "";
			searchText.Text = search;

			this.Cursor = Cursors.WaitCursor;

			PerformGenericSearch(search);

			if (numResults==0)
			{
				lblResults.Text = "No Results Found On '" + search + "'";
			}
			else
			{
				lblResults.Text =  String.Format("{0} Result(s) Found On '{1}'",numResults, search);

			}

			this.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Reads the count from the view that GenericSearch has just rebound to the grid.
		/// </summary>
		private void PerformGenericSearch(string search)
		{
			GenericSearch(search);
			numResults = this.dataView_searchResults.Count;
		}
		private void GenericSearch(string search)
		{
			// Each part can match many vendor and stock rows, so DISTINCT collapses the joined
			// rows back to one row per distinct set of selected values.
			string strSQL = @"SELECT Distinct PT01_NUMBER,VP.VPARTID as VPART,PT01_DESC,PT01_MIN, PT01_MAX, PT01_OQTY, PT01_TYPE, isnull(CD46_DESC,'') as CD46_DESC,
                    dbo.fn_avgcost(getdate(),pt01_number) as pt01_avgcost, PT01_UOM, CD04_DESC AS PT01_UOMDESC, PT01_ACTIVE,PT01_ID,ISNUll(Q1.PT03_QTYONHAND,0) as PT03_QTYONHAND,ISNULL(Q2.PT03_QTYONORDER,0) as PT03_QTYONORDER, LOC.LOC as LOC
                FROM PT01
                INNER JOIN CD04 ON CD04_CODE = PT01_UOM 
                LEFT OUTER JOIN CD46 ON CD46_CODE=PT01_TYPE";
			if (search.Trim()!="")
			{
				// With text given, this join marks parts that have a vendor part number or a
				// vendor name containing the text; the WHERE clause below then accepts those parts
				// too. Every embedded copy of the text has its single quotes doubled.
				strSQL = strSQL + @" LEFT OUTER JOIN
                          (
						        Select distinct VE02_INVPARTID 
						        from VE02 
						        LEFT OUTER JOIN VE01 on VE01_CODE=VE02_VEND 
						        where VE02_PARTNUM like '%" + search.Replace("'","''") + @"%' or VE01_NAME like '%" + search.Replace("'","''") + @"%'
                          ) VE02 on VE02.VE02_INVPARTID=PT01_NUMBER ";
			}

			// VPARTID is 'Multiple' when the part has more than one VE02 row, because V2 keeps
			// only parts with exactly one. A part with three vendor rows yields three 'Multiple'
			// rows, which DISTINCT merges. A part with one row shows its part number followed by
			// the vendor name in parentheses. On hand sums A and R rows dated up to the end of
			// today. On order is O quantities minus R quantities that carry an order id, so 10
			// ordered and 4 received gives 6. LOC shows 'Multiple' when more than one location
			// description holds A or R rows.
			strSQL = strSQL + @" LEFT OUTER JOIN 
                (
				    Select VE02.VE02_INVPARTID, case when V2.VE02_INVPARTID is null then 'Multiple' else VE02.VE02_PARTNUM+ '('+VE01_NAME+')' end as VPARTID
                    from VE02
				    LEFT OUTER JOIN VE01 on VE01_CODE=VE02_VEND 
				    LEFT OUTER JOIN (
								    select VE02_INVPARTID
								    from VE02 
								    group by VE02_INVPARTID
								    having count(*)=1
								    ) V2 on V2.VE02_INVPARTID=VE02.VE02_INVPARTID
                ) VP on VP.VE02_INVPARTID=PT01_NUMBER 
                Left outer Join (Select PT03_PARTID,isnull(sum(isnull(PT03_QTY,0.00)),0.00) as PT03_QTYONHAND    
		                    from PT03     
		                    where  ((PT03_TYPE = 'A') OR PT03_TYPE = 'R') and PT03_DATE <= cast(convert(nvarchar(100), getdate(),101) + ' 11:59 PM' as smalldatetime) 
		                    group by PT03_PARTID) Q1 on Q1.PT03_PARTID=PT01_NUMBER 
                Left outer join (Select PT03_PARTID,isnull(sum(isnull(QTY,0.00)),0.00) as PT03_QTYONORDER
                            from
                            (
                                Select PT03_PARTID,isnull(sum(isnull(PT03_QTY,0.00)),0.00) as QTY
                                from PT03
                                where PT03_TYPE='O' 
                                group by PT03_PARTID

                                Union

                                select PT03_PARTID, -isnull(sum(isnull(PT03_QTY,0.00)),0.00) as QTY
                                from PT03 
                                where PT03_TYPE='R' and PT03_OID is not null
                                group by PT03_PARTID
                            ) Ord
                            group by PT03_PARTID) Q2 on Q2.PT03_PARTID=PT01_NUMBER 
                Left outer join (
						            Select PT03_PartID, case when LOCNUM>1 then 'Multiple' else FirstLOC end as LOC  from
						            (
							            select PT03_PartID, count(CD38_DESC) as LOCNUM, min(CD38_DESC) as FirstLOC from 
							            (
								            Select PT03_PartID, CD38_DESC, Sum(PT03_QTY) as TOTAL
								            from PT03
								            left outer join CD38 on CD38_CODE=PT03_LOC
								            where PT03_LOC is not null and PT03_TYPE in ('R','A')
								            group by PT03_PARTID, CD38_DESC
							            )B
							            group by PT03_PartID
						            )A
                                )LOC on LOC.PT03_PARTID=PT01_NUMBER 
			    WHERE (PT01_DESC LIKE '%" + search.Replace("'","''") + @"%' OR UPPER(PT01_NUMBER) LIKE '%" + search.Replace("'","''").ToUpper() + @"%'  or CD46_DESC LIKE '%" + search.Replace("'","''") + @"%' " + 
				(search.Trim()!=""?" or VE02.VE02_INVPARTID is not null ":"") + ")";

			// Appended after the closing parenthesis, so the active test applies to the whole OR
			// group. With empty text, the LIKE '%%' tests match every row whose value is non-null,
			// so all active parts are listed.
			if (!flagDisplayInactive)
				strSQL+=" and PT01_Active=1";

			// Active parts sort first (1 before 0), then by part number.
			strSQL+=" order by PT01_ACTIVE desc,PT01_NUMBER ;";

			DataTable table1;

			table1 = dbMELTEREN_COMP.GetDataView(strSQL,"Table").Table;
			// The view is replaced, not refilled, so GetSearchResults and ColourCells must keep
			// reading this field to match the grid's rows.
			this.dataView_searchResults = table1.DefaultView;
			this.dgSearchResults.DataSource = this.dataView_searchResults;
			numResults = this.dataView_searchResults.Count;

		}
		private void GetSearchResults()
		{
			// CurrentRowIndex is -1 when no row is current; then no event is raised.
			if (this.dgSearchResults.CurrentRowIndex >= 0)
			{
				System.Data.DataRowView r;

				r = dataView_searchResults[dgSearchResults.CurrentRowIndex];

				_searchResults = new SearchResultPart(r["PT01_NUMBER"].ToString(),(int)r["PT01_ID"]);

				SearchResultsFound(new SearchResultPartEventArgs(_searchResults));
			}
		}

		/// <summary>
		/// Builds the hover text from one row per location with A or R movements, each as the
		/// description, a colon and the summed quantity, joined by a semicolon and two spaces, for
		/// example 'Bin 1: 5;  Bin 2: 12'. Returns an empty string when the part has no located
		/// stock.
		/// </summary>
		private string GetLocTip(string PartID)
		{
			string LocTip="";
			string Sql= @"select PT03_PARTID, CD38_DESC+ ': ' + cast(Sum(PT03_QTY) as varchar) as LOCTIP
                            from PT03 
                            left outer join CD38 on CD38_CODE=PT03_LOC
                            where PT03_LOC is not null and PT03_TYPE in ('R','A') and  PT03_PARTID='" + PartID.Replace("'","''") + @"'
                            group by PT03_PARTID, CD38_DESC";
			DataView dv=this.dbMELTEREN_COMP.GetDataView(Sql,"LocTip");
			foreach(DataRowView row in dv)
			{
				if(LocTip=="")
					LocTip=LocTip + row["LOCTIP"].ToString();
				else
					LocTip=LocTip + ";  " + row["LOCTIP"].ToString();
			}
			return LocTip;
		}
		/// <summary>
		/// Runs GetLocTip, and so one database query, on every mouse move over a data cell; the 0
		/// to 8 range covers the grid's nine columns.
		/// </summary>
		private void dgSearchResults_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo info = dgSearchResults.HitTest(e.X, e.Y);
			if(info.Type == DataGrid.HitTestType.Cell && info.Row < ((DataView)dgSearchResults.DataSource).Count && info.Column >= 0)
			{
				DataRowView row = ((DataView)dgSearchResults.DataSource)[info.Row];

				if(info.Column >= 0 && info.Column <= 8)
				{
					toolTip2.SetToolTip(dgSearchResults, GetLocTip(row["PT01_NUMBER"].ToString()));
				}
				else
				{
					toolTip2.Hide(dgSearchResults);
				}
			}
			else
			{
				toolTip2.Hide(dgSearchResults);
			}
		}
		#endregion public methods
		#region private methods
		/// <summary>
		/// This method assumes the search textbox has just been loaded or contains a value
		/// </summary>
		private void AddToSearchList(string text)
		{
			// Removing first and then inserting at index 0 keeps one copy of each text, with the
			// newest at the top; blank text is not stored.
			if (text.Trim()!="")
			{
				this.searchText.Items.Remove(text); // try to remove an existing value, so we can add it to the top of our list
				this.searchText.Items.Insert(0,text);
				this.searchText.SelectedIndex=0;
			}
		}
		private void InitiateSearch()
		{
			// The trimmed text is both searched and stored in the history.
			_strSearch = this.searchText.Text.Trim();
			DoSearch(_strSearch);
			AddToSearchList(_strSearch);
		}
		private void InitializeConnectionString()
		{
			if (this._strDBComp.Length == 0)
				dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			else
				dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, this._strDBComp, true);
			// The designer connection is repointed to the same database so the designer-built
			// command does not use its placeholder server.
			this.sqlCon_MELTEREN_COMP.ConnectionString = this.dbMELTEREN_COMP.GetConnection().ConnectionString;
			dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_DATA", true);
		}
		private void InitializeControlsAndColumnFormatting()
		{
			// Load sets the box from the current flag, so a DisplayClosedCustomers value set before
			// load is kept here.
			chkShowInactive.Checked = flagDisplayInactive;
			chkShowInactive.Location = new System.Drawing.Point(12, 70);
			
		}

		#endregion private methods
		
		#region Format Cells Code
		/// <summary>
		/// Paints the current row in the same colour as the grid's selection colour and draws
		/// inactive parts in red; e.Row indexes dataView_searchResults, which is the grid's current
		/// data source.
		/// </summary>
		private void ColourCells(object sender, CellFormatEventArgs e)
		{
			if(e.Row == this.dgSearchResults.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			}
			if((bool)dataView_searchResults[e.Row]["PT01_ACTIVE"]==false)
				e.ForeBrush = Brushes.Red;
		}
		#endregion Format Cells Code
		private void CreateMenuItems()
		{
			this.mnuVendor = new System.Windows.Forms.ToolStripMenuItem();
			// 
			// mnuVendor
			// 
			this.mnuVendor.Name = "mnuVendor";
			this.mnuVendor.Size = new System.Drawing.Size(123, 22);
			this.mnuVendor.Text = "View Vendor List";
			this.mnuVendor.Click += new System.EventHandler(this.mnuVendor_Click);
		}

		#region public methods
		/// <summary>
		/// Raises OnSearchResultsFound only when at least one handler is attached.
		/// </summary>
		protected void SearchResultsFound(SearchResultPartEventArgs e)
		{
			if(nu != null)
				nu(this, e);
		}

		#endregion public methods

		#region public methods
		public void SetFocusToSearchText()
		{
			searchText.Focus();
		}
		public void ResetSearchControl()
		{
			this.searchText.Text = "";
			// Clearing the table's rows empties the grid while it stays bound to the same view;
			// Table is null before any search has created one.
			if (dataView_searchResults.Table != null)
				dataView_searchResults.Table.Clear();
			this.searchText.Focus();

			lblResults.Text = "";
		}
		#endregion public methods
	}
}
