/*
 * Lets the user search vehicle records and open a report for one of them. On load and on each
 * search, the form queries TR01 joined to CD13, binds the result to the grid and updates the
 * result-count text. Search stores the term in strSearch, and InitializeVehicleGrid and
 * RefreshLabels read it back, so Search must set it before the grid is rebuilt. A double-click or
 * Enter on a row previews the master list report for that vehicle number and closes the form. A
 * right-click on a cell can add a messaging item to the context menu.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Web.WebView2.WinForms;

using TxInterface;
using TxObjects;
using MelveZo;
using TxReport;
using TxReport.ReportVehicleMasterList;
using JalreRa.MDIChildFormBase;
using JalreRa.AndroidMessages;

namespace JalreRa.SearchDialog 
{
	public class frmSearchVehicle : TxUIBaseForm
	{
		private PictureBox pictureBox3;
		private TextBox lblResults;
		private TableStylesCollection tscSearchVehicle;
		private TextBoxColumn colNumber;
		private TxDataGrid dgSearchResults;
		private Label label4;
		private Label label6;
		private TxInterface.ComboBox searchText;
		private Button btnClear;
		private Button btnSearch;
		
		private TextBoxColumn colDescription;
		private TextBoxColumn colLicence;
		private TextBoxColumn colType;
		private DataView dvVehicle;

		private TxContextMenu txContextMenu;
		/// <summary>
		/// Holds the quote-processed term from the last Search. While it is empty there is no
		/// filter, so the load-time query lists every row with TR01_MI=1.
		/// </summary>
		private string strSearch = "";

		private System.ComponentModel.IContainer components;
		public frmSearchVehicle()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			components = null;
		}
	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				while (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchVehicle));
			TxInterface.TxMenuItems txMenuItems1 = new TxInterface.TxMenuItems();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblResults = new System.Windows.Forms.TextBox();
			this.tscSearchVehicle = new TxInterface.TableStylesCollection();
			this.dgSearchResults = new TxInterface.TxDataGrid();
			this.colNumber = new TxInterface.TextBoxColumn();
			this.colDescription = new TxInterface.TextBoxColumn();
			this.colLicence = new TxInterface.TextBoxColumn();
			this.colType = new TxInterface.TextBoxColumn();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.searchText = new TxInterface.ComboBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnSearch = new System.Windows.Forms.Button();
			this.txContextMenu = new TxInterface.TxContextMenu();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Location = new System.Drawing.Point(8, 34);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(680, 1);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 116;
			this.pictureBox3.TabStop = false;
			// 
			// lblResults
			// 
			this.lblResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
															| System.Windows.Forms.AnchorStyles.Right)));
			this.lblResults.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.lblResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblResults.Location = new System.Drawing.Point(392, 78);
			this.lblResults.Name = "lblResults";
			this.lblResults.ReadOnly = true;
			this.lblResults.Size = new System.Drawing.Size(284, 14);
			this.lblResults.TabIndex = 114;
			this.lblResults.TabStop = false;
			this.lblResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tscSearchVehicle
			// 
			this.tscSearchVehicle.DataGrid = this.dgSearchResults;
			this.tscSearchVehicle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											   this.colNumber,
																											   this.colDescription,
																											   this.colLicence,
																											   this.colType});
			this.tscSearchVehicle.HeaderBackColor = System.Drawing.Color.FromArgb(103, 144, 117);
			this.tscSearchVehicle.HeaderForeColor = System.Drawing.Color.White;
			this.tscSearchVehicle.MappingName = "TR01";
			this.tscSearchVehicle.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179);
			this.tscSearchVehicle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// dgSearchResults
			// 
			this.dgSearchResults.AllowColumnMoving = false;
			this.dgSearchResults.AllowColumnResizing = false;
			this.dgSearchResults.AllowMouseWheelScroll = true;
			this.dgSearchResults.AllowRowDelete = false;
			this.dgSearchResults.AllowRowMoving = false;
			this.dgSearchResults.AllowRowResizing = false;
			this.dgSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dgSearchResults.BackgroundColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.dgSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSearchResults.CannotMoveRowsBefore = -1;
			this.dgSearchResults.CaptionVisible = false;
			this.dgSearchResults.CatchCmdKeys = false;
			this.dgSearchResults.DataMember = "";
			this.dgSearchResults.FlatMode = true;
			this.dgSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSearchResults.HScrollPosition = 0;
			this.dgSearchResults.IgnoreMiddleClick = false;
			this.dgSearchResults.IntelligentContextMenu = null;
			this.dgSearchResults.KeyboardComboBox = false;
			this.dgSearchResults.Location = new System.Drawing.Point(8, 98);
			this.dgSearchResults.Name = "dgSearchResults";
			this.dgSearchResults.OnlyDoubleClickOnCell = true;
			this.dgSearchResults.OnlySelectEntireRow = false;
			this.dgSearchResults.OnlySelectOneRow = false;
			this.dgSearchResults.OnlySingleClickOnCell = false;
			this.dgSearchResults.RequireMouseDownBeforeMouseUp = false;
			this.dgSearchResults.RightMouseSelects = false;
			this.dgSearchResults.SelectEntireRowOnCellClick = false;
			this.dgSearchResults.Size = new System.Drawing.Size(680, 264);
			this.dgSearchResults.TabIndex = 115;
			this.dgSearchResults.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										 this.tscSearchVehicle});
			this.dgSearchResults.VScrollPosition = 0;
			this.dgSearchResults.DoubleClick += new System.EventHandler(this.dgSearchResults_DoubleClick);
			this.dgSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgSearchResults_KeyDown);
			this.dgSearchResults.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearchResults_MouseDown);
			// 
			// colNumber
			// 
			this.colNumber.CellFormatHandler = null;
			this.colNumber.ColumnNumber = 0;
			this.colNumber.Format = "";
			this.colNumber.FormatInfo = null;
			this.colNumber.HeaderText = "Vehicle #";
			this.colNumber.IsPhoneNumber = false;
			this.colNumber.MakeCellsUnEditable = true;
			this.colNumber.MappingName = "TR01_NUMB";
			this.colNumber.MaxLength = 32767;
			this.colNumber.NullText = "";
			this.colNumber.ReadOnly = true;
			this.colNumber.Width = 50;
			// 
			// colDescription
			// 
			this.colDescription.CellFormatHandler = null;
			this.colDescription.ColumnNumber = 1;
			this.colDescription.Format = "";
			this.colDescription.FormatInfo = null;
			this.colDescription.HeaderText = "Description";
			this.colDescription.IsPhoneNumber = false;
			this.colDescription.MakeCellsUnEditable = true;
			this.colDescription.MappingName = "TR01_DESC";
			this.colDescription.MaxLength = 32767;
			this.colDescription.NullText = "";
			this.colDescription.ReadOnly = true;
			this.colDescription.Width = 75;
			// 
			// colLicence
			// 
			this.colLicence.CellFormatHandler = null;
			this.colLicence.ColumnNumber = 2;
			this.colLicence.Format = "";
			this.colLicence.FormatInfo = null;
			this.colLicence.HeaderText = "Licence";
			this.colLicence.IsPhoneNumber = false;
			this.colLicence.MakeCellsUnEditable = true;
			this.colLicence.MappingName = "TR01_LICN";
			this.colLicence.MaxLength = 32767;
			this.colLicence.NullText = "";
			this.colLicence.ReadOnly = true;
			this.colLicence.Width = 75;
			// 
			// colType
			// 
			this.colType.CellFormatHandler = null;
			this.colType.ColumnNumber = 0;
			this.colType.Format = "";
			this.colType.FormatInfo = null;
			this.colType.HeaderText = "Type";
			this.colType.IsPhoneNumber = false;
			this.colType.MakeCellsUnEditable = true;
			this.colType.MappingName = "CD13_DESC";
			this.colType.MaxLength = 32767;
			this.colType.NullText = "";
			this.colType.ReadOnly = true;
			this.colType.Width = 75;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label4.Location = new System.Drawing.Point(8, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 21);
			this.label4.TabIndex = 109;
			this.label4.Text = "Search Parameters";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
			this.label6.Location = new System.Drawing.Point(8, 14);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(680, 21);
			this.label6.TabIndex = 110;
			// 
			// searchText
			// 
			this.searchText.AllowDropListBoundChange = false;
			this.searchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.searchText.AutoDropDownWidthSizing = true;
			this.searchText.AutoSort = false;
			this.searchText.ComboBoxArrow = System.Drawing.Color.Black;
			this.searchText.ComboBoxBackground = System.Drawing.Color.White;
			this.searchText.ComboBoxBorder = System.Drawing.Color.Black;
			this.searchText.ComboBoxButton = System.Drawing.Color.LightGray;
			this.searchText.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.searchText.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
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
			this.searchText.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0, 64, 0);
			this.searchText.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162, 198, 172);
			this.searchText.InactiveField = null;
			this.searchText.Location = new System.Drawing.Point(8, 46);
			this.searchText.Name = "searchText";
			this.searchText.Size = new System.Drawing.Size(516, 21);
			this.searchText.TabIndex = 111;
			this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClear.BackColor = System.Drawing.SystemColors.Control;
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClear.Location = new System.Drawing.Point(612, 46);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 113;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Location = new System.Drawing.Point(532, 46);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 112;
			this.btnSearch.Text = "&Search";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txContextMenu
			// 
			this.txContextMenu.MenuItems = txMenuItems1;
			// 
			// frmSearchVehicle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(248, 248, 243);
			this.ClientSize = new System.Drawing.Size(696, 377);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.lblResults);
			this.Controls.Add(this.dgSearchResults);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.searchText);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSearch);
			this.DisplayAsDialog = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSearchVehicle";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search Vehicles";
			this.Load += new System.EventHandler(this.frmSearchVehicle_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSearchResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		private void InitializeVehicleGrid()
		{
            String sqlString = "";
            // The LEFT OUTER JOIN keeps vehicles whose TR01_TYPE has no CD13 match; their
            // CD13_DESC is null, and the Type column shows its empty NullText.
            sqlString = "SELECT TR01.*, CD13_DESC FROM TR01 LEFT OUTER JOIN CD13 ON CD13_CODE = TR01_TYPE  WHERE TR01_MI=1 ";
            if (strSearch != "")
            {
                // The surrounding % wildcards mean a term such as ab matches any row whose number,
                // description or licence contains ab anywhere.
                sqlString += " and (TR01_NUMB LIKE '%" + strSearch + "%' OR TR01_DESC LIKE '%" + strSearch + "%' OR TR01_LICN LIKE '%" + strSearch + "%')";
            }

			// The new view replaces the previous one, so the grid, ColourCell and the row lookups
			// all read from this latest dvVehicle.
			dvVehicle	= _m_dbCompany.GetDataView(sqlString, "TR01");
			dvVehicle.AllowNew = false;
            dvVehicle.AllowDelete = false;
			// A descending sort on TR01_ACTIVE puts active (true) vehicles ahead of inactive ones,
			// and each group is ordered by number.
			dvVehicle.Sort = "TR01_ACTIVE DESC, TR01_NUMB";

			tscSearchVehicle.RowHeadersVisible = true;
			this.dgSearchResults.DataSource = dvVehicle;
			this.dgSearchResults.PercentageSizeColumns(0, new int[]{25, 25, 25, 25}, true);
			dgSearchResults.Visible = true;
			this.dgSearchResults.Refresh();
		}

        private void InitializeDataGridFormatting()
        {
            // All four columns share ColourCell, so every cell in a row gets the same background
            // and text colour.
            this.colNumber.CellFormatHandler += new CellFormatEventHandler(ColourCell);
            this.colDescription.CellFormatHandler += new CellFormatEventHandler(ColourCell);
            this.colType.CellFormatHandler += new CellFormatEventHandler(ColourCell);
            this.colLicence.CellFormatHandler += new CellFormatEventHandler(ColourCell);
            this.dgSearchResults.ContextMenu = this.txContextMenu;
        }

        private void ColourCell(object sender, CellFormatEventArgs e)
        {
            // e.Row indexes dvVehicle. The current row gets the same colour as the table style's
            // selection, and every other row gets white.
            if (e.Row == dgSearchResults.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
                }
            // Inactive vehicles, where TR01_ACTIVE is false, get red text on whichever background
            // was chosen above.
            if (!(bool)dvVehicle[e.Row]["TR01_ACTIVE"])
            {                
                e.ForeBrush = new SolidBrush(Color.Red);
            }
        }

        private void ResetSearchControl()
        {
            this.searchText.Text = "";
            // Clearing the table behind the view empties the grid without running the query again;
            // strSearch keeps its last value until the next Search.
            dvVehicle.Table.Clear();
            searchText.Focus();
            lblResults.Text = "";
        }

        private void RefreshLabels()
        {
            // Example: a search for ab with 3 matches shows "3 Result(s) Found ( Generic ) On
            // 'ab'" and moves focus to the grid; with no matches, focus stays where it was.
            if (dvVehicle.Count == 0)
            {
                if (strSearch == "")
                {
                    lblResults.Text = "No Results Found ( Generic ) ";
                }
                else
                {
                    // The label quotes the box text as typed, not the quote-processed strSearch.
                    lblResults.Text = "No Results Found ( Generic ) On '" + this.searchText.Text + "' ";
                }
            }
            else
            {
                if (strSearch == "")
                {
                    lblResults.Text = $"{dvVehicle.Count} Result(s) Found ( Generic ) ";
                }
                else
                {
                    lblResults.Text = $"{dvVehicle.Count} Result(s) Found ( Generic ) On '{this.searchText.Text}' ";
                }
                dgSearchResults.Focus();
            }
        }
        private void AddToSearchList(string text)
        {
            // Blank terms are not stored. A repeated term is removed and then reinserted, so the
            // list holds it once, at the top as the most recent.
            if (text.Trim() != "")
            {
                this.searchText.Items.Remove(text);
                this.searchText.Items.Insert(0, text);
            }
        }
        private void Search(string text)
		{

			// The term is read from searchText.Text, and it must be stored before
			// InitializeVehicleGrid builds its query from it.
			strSearch = CommonUtility.CheckSingleQuotation(searchText.Text);
			AddToSearchList(this.searchText.Text); 
            InitializeVehicleGrid();
			RefreshLabels();
		}	
		
		private void frmSearchVehicle_Load(object sender, System.EventArgs e)
		{
			// The formatting handlers are hooked here once; the first fill then runs with no
			// filter because strSearch starts empty.
			InitializeDataGridFormatting();
            InitializeVehicleGrid();
			RefreshLabels();
		}
		
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			Search(strSearch);
			
		}
		
		
		private void btnClear_Click(object sender, System.EventArgs e)
		{
            ResetSearchControl();
		}
		
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			LaunchForm.ReturnValues = null;
			this.Close();
			// A modeless form is disposed explicitly after closing; a modal one is left undisposed
			// here.
			if (!this.Modal)
			{
				Dispose(true);
			}
		}
		
		
		private void searchText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == Keys.Enter)
			{
				Search(strSearch);
				searchText.Focus();
			}
		}
		
		private void dgSearchResults_DoubleClick(object sender, System.EventArgs e)
		{
			// A negative index means no row is current, so nothing opens.
			if (dgSearchResults.CurrentRowIndex < 0)
			{
				return;
			}
			// TR01_NUMB is parsed as an int from its text, so a non-numeric value throws here
			// before the report opens.
			new Report_VehicleMasterList(int.Parse(dvVehicle[dgSearchResults.CurrentRowIndex]["TR01_NUMB"].ToString())).Preview();
		
			this.Close();
			if (!this.Modal)
			{
				Dispose(true);
			}
		}
		
		private void dgSearchResults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData == Keys.Enter)
			{
				// Enter on the grid takes the same path as a double-click and opens the report for
				// the current row.
				dgSearchResults_DoubleClick(sender, e);
			}
			else if(e.KeyData == Keys.Escape)
			{
				searchText.Focus();
			}
		}

		private void dgSearchResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The menu is emptied on every mouse press, so it has items only after a right-click
			// on a cell that passes the permission check.
			txContextMenu.MenuItems.Clear();
			DataGrid.HitTestInfo hit = dgSearchResults.HitTest(e.X, e.Y);
			if(e.Button == MouseButtons.Right && hit.Type == DataGrid.HitTestType.Cell)
			{
				// Because && binds tighter than ||, the item is added either for an admin Android
				// user in an Android company or for any user with menu permission 51801.
				if (User.bAndroid && TxObjects.TxAndroid.AndroidCompany && User.UserIsAdmin || CommonUtility.HasMenuPermissions(51801))
				{
					MenuItemEx menu = new MenuItemEx();
					menu.Text = "Message Vehicle";
					menu.Click += new EventHandler(contextMenu_message_vehicle_Click);
					menu.TxMenuID = "1801";
					txContextMenu.MenuItems.Add(menu);
				}
			}
		}

		private void contextMenu_message_vehicle_Click(object sender, EventArgs e)
        {
			if (dgSearchResults.CurrentRowIndex > -1)
			{
				// Uses the grid's current row at the moment the menu item is clicked, and passes
				// its vehicle number to the message dialog, which is shown modally.
				int iVehicle = Convert.ToInt32(dvVehicle[dgSearchResults.CurrentRowIndex]["TR01_NUMB"]);
				dlgNewAndroidMessage dlg = new dlgNewAndroidMessage(iVehicle);
				dlg.ShowDialog();
			}
		}
    }
}
