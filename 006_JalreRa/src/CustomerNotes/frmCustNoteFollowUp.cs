/*
 * Lists customer notes (cn03) and site notes (cn04) whose follow-up date falls in a chosen range,
 * filtered by user, customer type, customer number range and ticked note types, and lets the user
 * print, open, delete or purge them. The constructor fills the user and customer-type combos and
 * the note-type grid. Refresh Listing builds a SQL batch from those filters, runs it on the
 * company database, adds computed purge-date and purge-flag columns and binds the result to the
 * listing grid. Delete and Purge mark rows deleted in a DataView and pass it to _Save, which
 * issues one DELETE per marked row and reloads the listing. dtNoteType is shared: the note-type
 * grid edits its tick column, and both the listing query and the purge query read it.
 */
namespace JalreRa.CustomerNotes
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using TxInterface;
	using TxReport;
	using TxReport.ReportCustNoteFollowUpReport;
	using MelveZo;
	using TxObjects;
	using System.Data;
	using JalreRa.SearchDialog;
	using System.Data.SqlClient;
	using System.Resources;
	using MelveZo.TxLogging;
	using MelveZo.MessageDialogs;

	/// <summary>
	/// Listing of customer and site notes due for follow up.
	/// </summary>
	public class frmCustNoteFollowUp : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		private Label label6;
		private Button btnClose;
		private PictureBox pictureBox1;
		private Label label1;
		private PictureBox pictureBox2;
		private TxDataGrid dgNoteListing;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;

		private Label label8;
		private Label label10;
		private Button btnPrint;
		private DateTimePicker dtRangeFrom;
		private DateTimePicker dtRangeTo;
		private TxMaskedTextBox txtCustomerFrom;
		private TxMaskedTextBox txtCustomerTo;
		private TxInterface.ComboBox cmbCustomerType;
		private TxInterface.ComboBox cmbUser;
		private Label lblCustomerFrom;
		private Label lblCustomerTo;
		private TxDataGrid dgNoteTypes;
		private Button btnSearchFrom;
		private Button btnSearchTo;
		private Button btnPurge;
		private Button btnDelete;
		private Button btnRefresh;
		private Label lblDateRange;

		// to store Notetype
		private DataTable dtNoteType;
		/// <summary>
		/// Current listing rows. _LoadCn03Cn04 rebuilds this table on every call and binds its
		/// DefaultView to dgNoteListing. Print, delete, double click and _ColourCells all reach it
		/// through the grid's DataSource.
		/// </summary>
		private DataTable dtCn03Cn04;

		private CheckBox chkNoteType;
		private Label label7;
		/// <summary>
		/// Last customer numbers accepted by the two Leave handlers. A Leave that finds the same
		/// number again returns before any lookup. Both start at 0.
		/// </summary>
		private int  _nFromCust, _nToCust;
		/// <summary>
		/// Shared re-entry guard for both Leave handlers. While either handler runs, a Leave raised
		/// for either box returns at once; the Focus calls inside the handlers can raise such a
		/// Leave.
		/// </summary>
		private bool _bEventFiring = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmCustNoteFollowUp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			components = null;

			DataRow dr;
			// The display column "a" is "last, first". When both names are empty the concatenation
			// is exactly ", ", which the CASE turns into an empty string. A null user_disabled
			// counts as 0, so enabled users sort first. The one user code named in the where
			// clause is excluded.
			DataTable dtUsers = _m_dbData.GetDataSet(
				"select CASE user_lname+', '+user_fname WHEN ', ' then '' else user_lname+', '+user_fname END as a, user_code, " +
				"isnull(user_disabled, 0) as user_disabled " +
				"from [user] where user_code <> '" + MelveZo.User.MELTEREN_USER +
				"' order by user_disabled ASC,user_lname, user_fname", "user").Tables[0];
			// Append a blank record
			dr = dtUsers.NewRow();
			// This extra first row has an empty user_code. _BuildWhere adds no user condition for
			// an empty code. Its user_disabled stays DBNull, so cmbUser_ComboItemFormatHandler
			// leaves it uncoloured.
			dr["a"]= "- ALL USER SELECTED -";
			dr["user_code"]= "";
			dtUsers.Rows.InsertAt(dr,0);

			cmbUser.DataSource = dtUsers.DefaultView;
			cmbUser.DisplayMember = "a";
			cmbUser.ValueMember = "user_code";
			cmbUser.ComboItemFormatHandler =
				new ComboItemFormatEventHandler(cmbUser_ComboItemFormatHandler);

			// A null cd11_active is read as 1, so customer types with no flag count as active.
			DataTable dtCustType = _m_dbCompany.GetDataSet(
				"select cd11_code, cd11_desc, isnull(cd11_active, 1) as cd11_active from cd11", 
				"cd11").Tables[0];
			// Append a blank record
			dr = dtCustType.NewRow();
			// An empty code makes _BuildWhere skip the customer-type condition. The row's
			// cd11_active is DBNull, so it is never drawn red.
			dr["cd11_desc"]= "- ALL -";
			dr["cd11_code"]= "";
			dtCustType.Rows.InsertAt(dr,0);
            
			this.cmbCustomerType.DataSource = dtCustType.DefaultView;
			this.cmbCustomerType.DisplayMember= "cd11_desc";
			this.cmbCustomerType.ValueMember= "cd11_code";
			cmbCustomerType.ComboItemFormatHandler =
                new ComboItemFormatEventHandler(cmbCustomerType_ComboItemFormatHandler);
							
            // Note Type datagrid
			_InitNoteTypeGrid();

			_LoadNoteTypeToGrid();

			// Listing Grid
			_InitNoteListingGrid();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCustNoteFollowUp));
			this.label6 = new System.Windows.Forms.Label();
			this.lblDateRange = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.dgNoteListing = new TxInterface.TxDataGrid();
			this.label2 = new System.Windows.Forms.Label();
			this.dtRangeFrom = new System.Windows.Forms.DateTimePicker();
			this.dtRangeTo = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCustomerFrom = new TxInterface.TxMaskedTextBox();
			this.txtCustomerTo = new TxInterface.TxMaskedTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbCustomerType = new TxInterface.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cmbUser = new TxInterface.ComboBox();
			this.lblCustomerFrom = new System.Windows.Forms.Label();
			this.lblCustomerTo = new System.Windows.Forms.Label();
			this.dgNoteTypes = new TxInterface.TxDataGrid();
			this.btnSearchFrom = new System.Windows.Forms.Button();
			this.btnSearchTo = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPurge = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.chkNoteType = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgNoteListing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgNoteTypes)).BeginInit();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Location = new System.Drawing.Point(8, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(240, 21);
			this.label6.TabIndex = 249;
			this.label6.Text = "Note Follow Up Listing";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDateRange
			// 
			this.lblDateRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblDateRange.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.lblDateRange.ForeColor = System.Drawing.Color.White;
			this.lblDateRange.Location = new System.Drawing.Point(8, 32);
			this.lblDateRange.Name = "lblDateRange";
			this.lblDateRange.Size = new System.Drawing.Size(854, 21);
			this.lblDateRange.TabIndex = 250;
			this.lblDateRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(808, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(56, 21);
			this.btnClose.TabIndex = 14;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 28);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(854, 1);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 247;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(204, 24);
			this.label1.TabIndex = 246;
			this.label1.Text = "Note Follow Up Listing";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 52);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(854, 1);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 252;
			this.pictureBox2.TabStop = false;
			// 
			// dgNoteListing
			// 
			this.dgNoteListing.AllowColumnMoving = false;
			this.dgNoteListing.AllowColumnResizing = false;
			this.dgNoteListing.AllowMouseWheelScroll = true;
			this.dgNoteListing.AllowRowDelete = false;
			this.dgNoteListing.AllowRowMoving = false;
			this.dgNoteListing.AllowRowResizing = false;
			this.dgNoteListing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgNoteListing.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgNoteListing.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgNoteListing.CannotMoveRowsBefore = -1;
			this.dgNoteListing.CaptionVisible = false;
			this.dgNoteListing.CatchCmdKeys = false;
			this.dgNoteListing.DataMember = "";
			this.dgNoteListing.FlatMode = true;
			this.dgNoteListing.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgNoteListing.HScrollPosition = 0;
			this.dgNoteListing.IgnoreMiddleClick = false;
			this.dgNoteListing.IntelligentContextMenu = null;
			this.dgNoteListing.KeyboardComboBox = false;
			this.dgNoteListing.Location = new System.Drawing.Point(-4, 188);
			this.dgNoteListing.Name = "dgNoteListing";
			this.dgNoteListing.OnlyDoubleClickOnCell = true;
			this.dgNoteListing.OnlySelectEntireRow = false;
			this.dgNoteListing.OnlySelectOneRow = false;
			this.dgNoteListing.OnlySingleClickOnCell = false;
			this.dgNoteListing.RequireMouseDownBeforeMouseUp = false;
			this.dgNoteListing.RightMouseSelects = false;
			this.dgNoteListing.SelectEntireRowOnCellClick = false;
			this.dgNoteListing.Size = new System.Drawing.Size(860, 436);
			this.dgNoteListing.TabIndex = 9;
			this.dgNoteListing.VScrollPosition = 0;
			this.dgNoteListing.DoubleClick += new System.EventHandler(this.dgNoteListing_DoubleClick);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 254;
			this.label2.Text = "Date Range:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtRangeFrom
			// 
			this.dtRangeFrom.Location = new System.Drawing.Point(96, 61);
			this.dtRangeFrom.Name = "dtRangeFrom";
			this.dtRangeFrom.TabIndex = 0;
			// 
			// dtRangeTo
			// 
			this.dtRangeTo.Location = new System.Drawing.Point(340, 61);
			this.dtRangeTo.Name = "dtRangeTo";
			this.dtRangeTo.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(296, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 23);
			this.label3.TabIndex = 257;
			this.label3.Text = "...to...";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 108);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 258;
			this.label4.Text = "Customer From:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 132);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 23);
			this.label5.TabIndex = 259;
			this.label5.Text = "Customer To:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCustomerFrom
			// 
			this.txtCustomerFrom.AllowNegetives = false;
			this.txtCustomerFrom.AllowNullValue = false;
			this.txtCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomerFrom.DefaultMeridiem = "AM";
			this.txtCustomerFrom.Location = new System.Drawing.Point(96, 109);
			this.txtCustomerFrom.Masked = TxInterface.Mask.IntegerMask;
			this.txtCustomerFrom.MaxDecimalPlaces = 0;
			this.txtCustomerFrom.MaxIntegerPlaces = 6;
			this.txtCustomerFrom.Name = "txtCustomerFrom";
			this.txtCustomerFrom.Size = new System.Drawing.Size(64, 21);
			this.txtCustomerFrom.TabIndex = 3;
			this.txtCustomerFrom.Text = "";
			this.txtCustomerFrom.UnMaskedText = null;
			this.txtCustomerFrom.UseErrorNotification = true;
			this.txtCustomerFrom.Leave += new System.EventHandler(this.txtCustomerFrom_Leave);
			// 
			// txtCustomerTo
			// 
			this.txtCustomerTo.AllowNegetives = false;
			this.txtCustomerTo.AllowNullValue = false;
			this.txtCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomerTo.DefaultMeridiem = "AM";
			this.txtCustomerTo.Location = new System.Drawing.Point(96, 133);
			this.txtCustomerTo.Masked = TxInterface.Mask.IntegerMask;
			this.txtCustomerTo.MaxDecimalPlaces = 0;
			this.txtCustomerTo.MaxIntegerPlaces = 6;
			this.txtCustomerTo.Name = "txtCustomerTo";
			this.txtCustomerTo.Size = new System.Drawing.Size(64, 21);
			this.txtCustomerTo.TabIndex = 5;
			this.txtCustomerTo.Text = "";
			this.txtCustomerTo.UnMaskedText = null;
			this.txtCustomerTo.UseErrorNotification = true;
			this.txtCustomerTo.Leave += new System.EventHandler(this.txtCustomerTo_Leave);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 156);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 23);
			this.label8.TabIndex = 262;
			this.label8.Text = "Customer Type:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCustomerType
			// 
			this.cmbCustomerType.AllowDropListBoundChange = false;
			this.cmbCustomerType.AutoDropDownWidthSizing = true;
			this.cmbCustomerType.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCustomerType.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbCustomerType.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCustomerType.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCustomerType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbCustomerType.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbCustomerType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbCustomerType.ComboItemFormatHandler = null;
			this.cmbCustomerType.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCustomerType.DisabledComboBoxBackground = System.Drawing.SystemColors.ControlText;
			this.cmbCustomerType.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbCustomerType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbCustomerType.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
			this.cmbCustomerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCustomerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCustomerType.DropDownWithSpace = true;
			this.cmbCustomerType.EmptyDisplayMember = null;
			this.cmbCustomerType.EmptyValue = false;
			this.cmbCustomerType.EmptyValueMember = null;
			this.cmbCustomerType.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbCustomerType.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbCustomerType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbCustomerType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbCustomerType.InactiveField = null;
			this.cmbCustomerType.Location = new System.Drawing.Point(96, 156);
			this.cmbCustomerType.Name = "cmbCustomerType";
			this.cmbCustomerType.Size = new System.Drawing.Size(200, 22);
			this.cmbCustomerType.TabIndex = 7;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 84);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 23);
			this.label10.TabIndex = 266;
			this.label10.Text = "User:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbUser
			// 
			this.cmbUser.AllowDropListBoundChange = false;
			this.cmbUser.AutoDropDownWidthSizing = true;
			this.cmbUser.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbUser.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUser.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUser.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbUser.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbUser.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbUser.ComboItemFormatHandler = null;
			this.cmbUser.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.DisabledComboBoxBackground = System.Drawing.SystemColors.ControlText;
			this.cmbUser.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbUser.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbUser.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
			this.cmbUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUser.DropDownWithSpace = true;
			this.cmbUser.EmptyDisplayMember = null;
			this.cmbUser.EmptyValue = false;
			this.cmbUser.EmptyValueMember = null;
			this.cmbUser.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbUser.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbUser.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbUser.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbUser.InactiveField = null;
			this.cmbUser.Location = new System.Drawing.Point(96, 84);
			this.cmbUser.Name = "cmbUser";
			this.cmbUser.Size = new System.Drawing.Size(200, 22);
			this.cmbUser.TabIndex = 2;
			// 
			// lblCustomerFrom
			// 
			this.lblCustomerFrom.Location = new System.Drawing.Point(188, 108);
			this.lblCustomerFrom.Name = "lblCustomerFrom";
			this.lblCustomerFrom.Size = new System.Drawing.Size(352, 23);
			this.lblCustomerFrom.TabIndex = 268;
			this.lblCustomerFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCustomerFrom.Visible = false;
			// 
			// lblCustomerTo
			// 
			this.lblCustomerTo.Location = new System.Drawing.Point(188, 132);
			this.lblCustomerTo.Name = "lblCustomerTo";
			this.lblCustomerTo.Size = new System.Drawing.Size(352, 23);
			this.lblCustomerTo.TabIndex = 269;
			this.lblCustomerTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCustomerTo.Visible = false;
			// 
			// dgNoteTypes
			// 
			this.dgNoteTypes.AllowColumnMoving = false;
			this.dgNoteTypes.AllowColumnResizing = false;
			this.dgNoteTypes.AllowMouseWheelScroll = true;
			this.dgNoteTypes.AllowRowDelete = false;
			this.dgNoteTypes.AllowRowMoving = false;
			this.dgNoteTypes.AllowRowResizing = false;
			this.dgNoteTypes.AllowSorting = false;
			this.dgNoteTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgNoteTypes.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgNoteTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgNoteTypes.CannotMoveRowsBefore = -1;
			this.dgNoteTypes.CaptionVisible = false;
			this.dgNoteTypes.CatchCmdKeys = false;
			this.dgNoteTypes.DataMember = "";
			this.dgNoteTypes.FlatMode = true;
			this.dgNoteTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgNoteTypes.HScrollPosition = 0;
			this.dgNoteTypes.IgnoreMiddleClick = false;
			this.dgNoteTypes.IntelligentContextMenu = null;
			this.dgNoteTypes.KeyboardComboBox = false;
			this.dgNoteTypes.Location = new System.Drawing.Point(548, 60);
			this.dgNoteTypes.Name = "dgNoteTypes";
			this.dgNoteTypes.OnlyDoubleClickOnCell = true;
			this.dgNoteTypes.OnlySelectEntireRow = false;
			this.dgNoteTypes.OnlySelectOneRow = false;
			this.dgNoteTypes.OnlySingleClickOnCell = false;
			this.dgNoteTypes.RequireMouseDownBeforeMouseUp = false;
			this.dgNoteTypes.RightMouseSelects = false;
			this.dgNoteTypes.SelectEntireRowOnCellClick = false;
			this.dgNoteTypes.Size = new System.Drawing.Size(308, 96);
			this.dgNoteTypes.TabIndex = 8;
			this.dgNoteTypes.VScrollPosition = 0;
			this.dgNoteTypes.SizeChanged += new System.EventHandler(this.dgNoteTypes_SizeChanged);
			// 
			// btnSearchFrom
			// 
			this.btnSearchFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearchFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearchFrom.Location = new System.Drawing.Point(164, 109);
			this.btnSearchFrom.Name = "btnSearchFrom";
			this.btnSearchFrom.Size = new System.Drawing.Size(16, 21);
			this.btnSearchFrom.TabIndex = 4;
			this.btnSearchFrom.Text = "?";
			this.btnSearchFrom.Click += new System.EventHandler(this.btnSearchFrom_Click);
			// 
			// btnSearchTo
			// 
			this.btnSearchTo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearchTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearchTo.Location = new System.Drawing.Point(164, 133);
			this.btnSearchTo.Name = "btnSearchTo";
			this.btnSearchTo.Size = new System.Drawing.Size(16, 21);
			this.btnSearchTo.TabIndex = 6;
			this.btnSearchTo.Text = "?";
			this.btnSearchTo.Click += new System.EventHandler(this.btnSearchTo_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Location = new System.Drawing.Point(604, 160);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 11;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPurge
			// 
			this.btnPurge.BackColor = System.Drawing.SystemColors.Control;
			this.btnPurge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPurge.Location = new System.Drawing.Point(788, 160);
			this.btnPurge.Name = "btnPurge";
			this.btnPurge.TabIndex = 13;
			this.btnPurge.Text = "&Purge";
			this.btnPurge.Click += new System.EventHandler(this.btnPurge_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Location = new System.Drawing.Point(708, 160);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 12;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefresh.Location = new System.Drawing.Point(484, 160);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(116, 23);
			this.btnRefresh.TabIndex = 10;
			this.btnRefresh.Text = "&Refresh Listing";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// chkNoteType
			// 
			this.chkNoteType.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.chkNoteType.Location = new System.Drawing.Point(552, 60);
			this.chkNoteType.Name = "chkNoteType";
			this.chkNoteType.Size = new System.Drawing.Size(16, 20);
			this.chkNoteType.TabIndex = 270;
			this.chkNoteType.CheckedChanged += new System.EventHandler(this.chkNoteType_CheckedChanged);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label7.Location = new System.Drawing.Point(836, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 100);
			this.label7.TabIndex = 271;
			// 
			// frmCustNoteFollowUp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(870, 632);
			this.ControlBox = false;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.chkNoteType);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnPurge);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnSearchTo);
			this.Controls.Add(this.btnSearchFrom);
			this.Controls.Add(this.dgNoteTypes);
			this.Controls.Add(this.lblCustomerTo);
			this.Controls.Add(this.lblCustomerFrom);
			this.Controls.Add(this.cmbUser);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.cmbCustomerType);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtCustomerTo);
			this.Controls.Add(this.txtCustomerFrom);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtRangeTo);
			this.Controls.Add(this.dtRangeFrom);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dgNoteListing);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblDateRange);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCustNoteFollowUp";
			this.Load += new System.EventHandler(this.frmCustNoteFollowUp_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgNoteListing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgNoteTypes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both lists come back empty, because SetRelatedTask adds nothing to them.
		/// </summary>
		public override void GetTaskInfo(
			out ArrayList strCommonTaskAry, out ArrayList strOtherTaskAry)
		{
			strCommonTaskAry =  new ArrayList();
			strOtherTaskAry =  new ArrayList();
			SetRelatedTask (ref strCommonTaskAry, ref strOtherTaskAry);
		}

		private void SetRelatedTask(
			ref ArrayList strCommonTaskAry, ref ArrayList strOtherTaskAry)
		{
		}
		
		/// <summary>
		/// Builds three column styles for the note-type grid: a tick box bound to notetypes_used,
		/// the type name, and a zero-width id column. The style's MappingName "notetypes" must
		/// equal the table name used in _LoadNoteTypeToGrid, or the style is not applied.
		/// </summary>
		private void _InitNoteTypeGrid()
		{			
			this.dgNoteTypes.TableStyles.Clear();

			this.dgNoteTypes.CaptionVisible = false;

			BoolColumn tscbForCheckBox = new BoolColumn();
			tscbForCheckBox.MappingName="notetypes_used";
			tscbForCheckBox.NullValue = System.DBNull.Value;
			tscbForCheckBox.FalseValue = false;
			tscbForCheckBox.TrueValue = true;
			tscbForCheckBox.AllowNull = false;
			// The initial width is 5% of the grid less one pixel. With the designer width of 308
			// this is (int)15.4 - 1 = 14.
			tscbForCheckBox.Width = ((int)(this.dgNoteTypes.Width * .05)) - 1;
			tscbForCheckBox.HeaderText = "";
			tscbForCheckBox.Alignment = HorizontalAlignment.Left;

			// A single click toggles the tick, so no separate edit click is needed.
			tscbForCheckBox.SingleClickCheckBoxChange = true;

			// Delegate.Combine appends ColourNoteType to any handler already attached rather than
			// replacing it.
			tscbForCheckBox.CellFormatHandler = (CellFormatEventHandler)
			System.Delegate.Combine(tscbForCheckBox.CellFormatHandler, 
				new CellFormatEventHandler(ColourNoteType));

			TextBoxColumn tscbForNoteTypeName = new TextBoxColumn();
			tscbForNoteTypeName.Format ="";
			tscbForNoteTypeName.FormatInfo = null;
			tscbForNoteTypeName.MappingName ="notetypes_name";
			tscbForNoteTypeName.Width = (int)(this.dgNoteTypes.Width * .95);
			tscbForNoteTypeName.HeaderText ="  Note Type";
			tscbForNoteTypeName.TextBox.MaxLength = 35;
			tscbForNoteTypeName.MakeCellsUnEditable = true;
			tscbForNoteTypeName.CellFormatHandler = (CellFormatEventHandler)
			System.Delegate.Combine(tscbForNoteTypeName.CellFormatHandler, 
				new CellFormatEventHandler(ColourNoteType));

			TextBoxColumn tscbForId = new TextBoxColumn();
			tscbForId.Format ="";
			tscbForId.FormatInfo = null;
			// A width of 0 keeps this column out of view.
			tscbForId.Width = 0;
			tscbForId.HeaderText = "id";
			tscbForId.MakeCellsUnEditable =false;
			tscbForId.TextBox.MaxLength = 2;
			tscbForId.MakeCellsUnEditable = true;
			tscbForId.CellFormatHandler = (CellFormatEventHandler)
			System.Delegate.Combine(tscbForId.CellFormatHandler, 
				new CellFormatEventHandler(ColourNoteType));

			TableStylesCollection myTS = new TableStylesCollection();
			myTS.GridColumnStyles.Add(tscbForCheckBox);
			myTS.GridColumnStyles.Add(tscbForNoteTypeName);
			myTS.GridColumnStyles.Add(tscbForId);
			myTS.MappingName = "notetypes";
			myTS.RowHeadersVisible = false;
			myTS.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179); // Yellow
			myTS.SelectionForeColor = System.Drawing.Color.Black;
			myTS.AllowSorting = false;
			this.dgNoteTypes.TableStyles.Add(myTS);

			// Reapplies the 5/95/0 split. dgNoteTypes_SizeChanged makes the same call on every
			// resize.
			this.dgNoteTypes.PercentageSizeColumns(0, new int[3] {5,95,0}, false);
			
		}

		private void _LoadNoteTypeToGrid()
		{	
			// Returns the id and name of each active note type that has a company note and a
			// profile note whose profile is linked to the logged-in user in the logged-in company.
			// DISTINCT removes the repeats produced by the joins.
			string sql = _CurrentNoteTypeQuery(", notetypes.notetypes_name ");
			dtNoteType = _m_dbData.GetDataSet(sql, "notetypes").Tables[0];
			
			// The new column lands at index 2 after id (0) and name (1). Code elsewhere reads
			// dr[0], dr[1] and dr[2] by position, so this column order must be kept.
			dtNoteType.Columns.Add(new DataColumn("notetypes_used",typeof(bool)));
			// Stops the grid from offering an empty new row.
			dtNoteType.DefaultView.AllowNew = false;
			this.dgNoteTypes.DataSource = dtNoteType;

			// Every type starts ticked, so the first listing includes all types the user can see.
			foreach (DataRow dr in dtNoteType.Rows)
			{
				dr[2] =  true;
			}			
		}

		private string _CurrentNoteTypeQuery(string  NoteTypeName)
		{
			// NoteTypeName is appended directly after notetypes_id, so callers must pass a leading
			// comma. For example, ", notetypes.notetypes_name " yields "select distinct
			// notetypes.notetypes_id, notetypes.notetypes_name". The user id and company code go
			// through CheckSingleQuotation before being placed inside quotes.
			return "select distinct notetypes.notetypes_id" +NoteTypeName+" " +
				"from notetypes  " +
				"inner join compnote on notetypes.notetypes_id=compnote.compnote_notetype " +
				"inner join profnote on notetypes.notetypes_id=profnote.profnote_notetype " +
				"inner join usercomp on profnote.profnote_profile=usercomp.usercomp_profile " +
				"where notetypes_active=1 and usercomp.usercomp_user='" +
				MelveZo.CommonUtility.CheckSingleQuotation(MelveZo.User.strUserId) + "' " + 
				"and usercomp.usercomp_company='" +
				MelveZo.CommonUtility.CheckSingleQuotation(MelveZo.User.strLoggedInCompanyCode) +
				"' ";
		}

		private void dgNoteTypes_SizeChanged(object sender, System.EventArgs e)
		{
			// The grid is anchored left and right, so its width changes with the form. This keeps
			// the column proportions in step.
			this.dgNoteTypes.PercentageSizeColumns(0, new int[3] {5,95,0}, false);
		}

		protected void ColourNoteType(object sender, CellFormatEventArgs e)
		{
			// The grid's current row is painted yellow and every other row white. All three
			// note-type columns use this handler.
			if (e.Row == this.dgNoteTypes.CurrentRowIndex)
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179)); // Yellow
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}
		}

		private void chkNoteType_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sets every note type's tick to match the header check box. Unticking clears them
			// all, and then _CurrentNoteTypeArray returns an empty string.
			foreach (DataRow dr in dtNoteType.Rows)
			{
				dr[2] =  chkNoteType.Checked;
			}		
		}

		private void frmCustNoteFollowUp_Load(object sender, System.EventArgs e)
		{
			chkNoteType.Checked = true;
			// The defaults 1 and 999999 span the whole six-digit range allowed by the masks.
			txtCustomerFrom.Text = "1";
			txtCustomerTo.Text = "999999";

			// Delete and Purge are shown only when the current TxUser has the matching permission.
			TxUser usr = new TxUser();
			btnDelete.Visible = usr.DeleteNotes;
			btnPurge.Visible = usr.PurgeNotes;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Dispose(true);		
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			// TimeSpan.Days truncates toward zero. A From only hours after To, for example 10:00
			// against 09:00 on the same day, gives -1 hour, which is 0 days, and passes this
			// check.
			TimeSpan NumberOfDays = dtRangeTo.Value.Subtract(dtRangeFrom.Value);
			if (NumberOfDays.Days < 0)
			{
				TxMessageDialog.Show("The To date must be later than the From date.", "Invalid Date Range");
				dtRangeFrom.Focus();
				return;
			}

			lblDateRange.Text = "Date Range:" +
				"    " + dtRangeFrom.Value.ToLongDateString() +
				"     ...to...    " + dtRangeTo.Value.ToLongDateString();

			// The listing is only loaded here, in _Save and after a double click, so changing a
			// filter has no effect until Refresh Listing is pressed.
			_LoadCn03Cn04();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
            // With an empty listing there is no current row, and nothing is printed.
            if (dgNoteListing.CurrentRowIndex < 0)
                return;
			// The report receives the grid's own DataView, so it holds exactly the rows loaded by
			// the last refresh. cmbUser.Text is the shown text, for example "- ALL USER SELECTED
			// -".
			Report_CustNoteFollowUp Report = new Report_CustNoteFollowUp(
				(DataView)this.dgNoteListing.DataSource,
				this.dtRangeFrom.Value.ToLongDateString() + " to " + this.dtRangeTo.Value.ToLongDateString(),
				this.txtCustomerFrom.Text.Trim() + " To " + this.txtCustomerTo.Text.Trim(),
				this.cmbUser.Text);
			Report.Preview();
		}

		private void btnSearchFrom_Click(object sender, System.EventArgs e)
		{
			
			// Configures the static search dialog and sends TX_SEARCH to the grandparent window.
			// The result is read as soon as the send returns. A null result leaves both the box
			// and its label unchanged.
			frmSearchDlg.DoSearch= false;
			
			frmSearchDlg.SearchString= txtCustomerFrom.Text.Trim();			
			
			frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
			MelveZo.WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, 
				MelveZo.WMessage.WIN_WPARAM_TYPE.TX_SEARCH);

			SearchResult sr = frmSearchDlg.SearchResult;
			if (sr != null)
			{
				txtCustomerFrom.Text = sr.CustomerID.ToString();
				lblCustomerFrom.Text = sr.Customer.Name;
			}
		}

		private void btnSearchTo_Click(object sender, System.EventArgs e)
		{
			// Same search flow as btnSearchFrom_Click, but for the upper bound of the range.
			frmSearchDlg.DoSearch= false;
			
			frmSearchDlg.SearchString= txtCustomerTo.Text.Trim();			
			
			frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
			MelveZo.WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, 
				MelveZo.WMessage.WIN_WPARAM_TYPE.TX_SEARCH);

			SearchResult sr = frmSearchDlg.SearchResult;
			if (sr != null)
			{
				txtCustomerTo.Text = sr.CustomerID.ToString();
				lblCustomerTo.Text = sr.Customer.Name;
			}		
		}

		// Customer From/To validation
		private void _validateCustFromTo(int CustFrom, int CustTo)
		{
			// Only a message is shown here. Callers carry on with the reversed numbers after the
			// message.
			if(CustFrom > CustTo)
			{
				TxMessageDialog.Show("The Customer From number must be less than or equal to the"+ 
					" Customer To number!", "Note Follow Up Listing");
			}
		}

		/// <summary>
		/// load data from database company tables cn03 and cn04
		/// </summary>
		private void _LoadCn03Cn04()
		{
			// The table name "MyNote" matches the listing grid's table style, so the column styles
			// apply once it is bound.
			dtCn03Cn04 = _m_dbCompany.GetDataSet(this._BuildCn03Cn04Query(),
				"MyNote").Tables["MyNote"];

			foreach (DataRow dr in dtCn03Cn04.Rows)
			{
				// The cn03 branch of the query selects the customer name as note_sitename. Here
				// that name is blanked for customer notes, so only site notes show a site name.
				if (dr["note_site"] == System.DBNull.Value)
				{
					dr["note_sitename"] = "";
				}
			}

			// These two columns are filled in memory only. Rows with no positive purge days leave
			// both columns DBNull.
			dtCn03Cn04.Columns.Add(new DataColumn("note_purgedate",typeof(string)));
			dtCn03Cn04.Columns.Add(new DataColumn("note_purgeflag",typeof(bool)));

			DateTime  date;
			DateTime purge;
			foreach (DataRow dr in dtCn03Cn04.Rows)
			{
				// A purge date is computed only when note_purg is above zero. Example: a note
				// dated day D with note_purg 30 gets purge date D+30. It is flagged for purge once
				// that moment is at or before now. Rows with no, zero or negative days keep both
				// columns null, so they are never flagged.
				if (dr["note_purg"] != System.DBNull.Value && (int)dr["note_purg"] > 0)
				{
					date = (DateTime)dr["note_date"];
					purge = date.AddDays((int)dr["note_purg"]);

					// The purge date is stored as a short-date string in the current culture, not
					// as a DateTime.
					dr["note_purgedate"] = purge.ToShortDateString();
					if (purge <= DateTime.Now)
					{
						dr["note_purgeflag"] = true;
					}
					else
					{
						dr["note_purgeflag"] = false;
					}
				}
			}

			dtCn03Cn04.DefaultView.AllowNew= false;
			// Binding a new view replaces the previous listing. Any pending row changes on the old
			// table go with it.
			this.dgNoteListing.DataSource = dtCn03Cn04.DefaultView;

		}

		/// <summary>
		/// Shapes rows exactly as _LoadCn03Cn04 does, but the query filters only by ticked note
		/// types. Date, user, customer and customer-type filters are not applied. The view is
		/// returned to btnPurge_Click and never bound to a grid.
		/// </summary>
		private DataView _LoadPurgeDV()
		{
			DataTable dtPurge = _m_dbCompany.GetDataSet(this._BuildPurgeCn03Cn04Query(),
				"MyNote").Tables["MyNote"];

			foreach (DataRow dr in dtPurge.Rows)
			{
				if (dr["note_site"] == System.DBNull.Value)
				{
					dr["note_sitename"] = "";
				}
			}

			dtPurge.Columns.Add(new DataColumn("note_purgedate",typeof(string)));
			dtPurge.Columns.Add(new DataColumn("note_purgeflag",typeof(bool)));

			DateTime  date;
			DateTime purge;
			foreach (DataRow dr in dtPurge.Rows)
			{
				if (dr["note_purg"] != System.DBNull.Value && (int)dr["note_purg"] > 0)
				{
					date = (DateTime)dr["note_date"];
					purge = date.AddDays((int)dr["note_purg"]);

					dr["note_purgedate"] = purge.ToShortDateString();
					if (purge <= DateTime.Now)
					{
						dr["note_purgeflag"] = true;
					}
					else
					{
						dr["note_purgeflag"] = false;
					}
				}
			}

			dtPurge.DefaultView.AllowNew= false;
			return dtPurge.DefaultView;
		}

		private string _CurrentNoteTypeArray()
		{
			// Builds an SQL list from the ticked rows. With ids 3 and 7 ticked the text grows "("
			// then "(3, " then "(3, 7, ". The cut at the last comma gives "(3, 7", and the closing
			// text makes "(3, 7 )".
			string ReturnValue="(";
			foreach (DataRow dr in dtNoteType.Rows)
			{
				if((bool)dr[2])
				{
					ReturnValue = ReturnValue + dr[0].ToString() + ", ";
				}
			}

			// With nothing ticked the text is just "(" and has no comma. The method then returns
			// an empty string, which callers replace with a fixed one-value list.
			int pos = ReturnValue.LastIndexOf(",");
			if(pos<0)
				return "";
			ReturnValue = ReturnValue.Substring(0,pos);
			ReturnValue +=" )";
			
			return ReturnValue;
		}

		private string _BuildCn03Cn04Query()
		{
			// cn04 and cn03 have same data structure
			string sql = "";

			// The range bounds _BuildWhere compares with, moved out by one day as in the purge query.
			sql = " declare @fromdate smalldatetime, @todate smalldatetime " +
				"set @fromdate = '" + (this.dtRangeFrom.Value.AddDays(-1)).ToShortDateString() +"' " +
				"set @todate = '" + (this.dtRangeTo.Value.AddDays(1)).ToShortDateString() + "' ";

			// Both selects use the same aliases, so UNION ALL merges them into one MyNote table.
			// Customer notes get a NULL site. The cn04 branch also joins cm04 on customer and site
			// to get the site name. Both branches join cm03, so _BuildWhere can use cm03_custtype
			// in either.
			sql = sql + "select cn03.cn03_cust as note_cust, cm03.cm03_name as note_custname," +
				" NULL as note_site,  cm03.cm03_name as note_sitename, " +
				"cn03.cn03_date as note_date, cn03.cn03_user as note_user, cn03.cn03_type as note_type, " +
				"cn03.cn03_fwup as note_fwup, cn03.cn03_purg as note_purg, cn03.cn03_data as note_data, " +
				"cn03.cn03_subj as note_subj " +
				"from cn03 inner join cm03 on cn03_cust=cm03_cust "+this._BuildWhere("cn03.cn03") +
				" union all " +
				"select cn04.cn04_cust as note_cust, cm03.cm03_name as note_custname," +
				" cn04.cn04_site as note_site,  cm04.cm04_name as note_sitename, " +
				"cn04.cn04_date as note_date, cn04.cn04_user as note_user, cn04.cn04_type as note_type, " +
				"cn04.cn04_fwup as note_fwup, cn04.cn04_purg as note_purg, cn04.cn04_data as note_data, " +
				"cn04.cn04_subj as note_subj " +
				"from cn04 inner join cm03 on cn04_cust=cm03_cust " +
				"inner join cm04 on cn04_cust=cm04_cust and cn04_site=cm04_site "+ this._BuildWhere("cn04.cn04");

			return sql;
		}

		private string _BuildPurgeCn03Cn04Query()
		{
			// cn04 and cn03 have same data structure
			string sql = "";
			// With From on day D and To on day E, @fromdate is D-1 and @todate is E+1, both as
			// short-date text.
			sql = sql +
				" declare @fromdate smalldatetime, @todate smalldatetime " +
				"set @fromdate = '" + (this.dtRangeFrom.Value.AddDays(-1)).ToShortDateString() +"' " +
				"set @todate = '" + (this.dtRangeTo.Value.AddDays(1)).ToShortDateString() + "' ";
			
			// Same select list and union as _BuildCn03Cn04Query, so _LoadPurgeDV can shape these
			// rows the same way.
			sql = sql + 
				" select cn03.cn03_cust as note_cust, cm03.cm03_name as note_custname," +
				" NULL as note_site,  cm03.cm03_name as note_sitename, "+
				"cn03.cn03_date as note_date, cn03.cn03_user as note_user, cn03.cn03_type as note_type, " +
				"cn03.cn03_fwup as note_fwup, cn03.cn03_purg as note_purg, cn03.cn03_data as note_data, " +
				"cn03.cn03_subj as note_subj " +
				"from cn03 inner join cm03 on cn03_cust=cm03_cust "+this._buildPurgeNoteTypeWhere("cn03.cn03") +
				" union all " +
				"select cn04.cn04_cust as note_cust, cm03.cm03_name as note_custname," +
				" cn04.cn04_site as note_site,  cm04.cm04_name as note_sitename, " +
				"cn04.cn04_date as note_date, cn04.cn04_user as note_user, cn04.cn04_type as note_type, " +
				"cn04.cn04_fwup as note_fwup, cn04.cn04_purg as note_purg, cn04.cn04_data as note_data, " +
				"cn04.cn04_subj as note_subj " +
				"from cn04 inner join cm03 on cn04_cust=cm03_cust " +
				"inner join cm04 on cn04_cust=cm04_cust and cn04_site=cm04_site "+ 
				this._buildPurgeNoteTypeWhere("cn04.cn04");

			return sql;
		}

		private string _buildPurgeNoteTypeWhere(string tablename)
		{
			string notetype = "";
			notetype = this._CurrentNoteTypeArray();
			if (notetype.Trim().Length==0)
			{
				// An "in" with nothing between the brackets would be invalid SQL, so a fixed
				// one-value list takes the place of an empty result.
				notetype = "(99999)";
			}
			return " where " + tablename + "_type in " +
				notetype;
		}

		private string _BuildWhere(string tablename)
		{
			string additional = "";

			// tablename is a column prefix, so "cn03.cn03" + "_fwup" gives "cn03.cn03_fwup". Both
			// bounds are strict, which is why the declared dates lie one day outside the chosen
			// range.
			additional = "" + 
				" where " + tablename + "_fwup > @fromdate " + 
				"and " + tablename + "_fwup < @todate ";

			// User
			string user = ((string)cmbUser.SelectedValue).Trim();
			// The blank first combo row has an empty code, so "all users" adds no user condition.
			if (user.Length != 0)
			{
				additional += " and " + tablename + "_user='" + MelveZo.CommonUtility.CheckSingleQuotation(user) +"'";
			}

			// CustomerType
			string custtype = ((string)cmbCustomerType.SelectedValue).Trim();
			if (custtype.Length != 0)
			{
				additional += " and cm03_custtype='" + MelveZo.CommonUtility.CheckSingleQuotation(custtype) +"'";
			}			

			// Cust
			int custno1 = int.Parse(this.txtCustomerFrom.Text.Trim().Equals("")?"0":this.txtCustomerFrom.Text);
			int custno2 = int.Parse(this.txtCustomerTo.Text.Trim().Equals("")?"999999":this.txtCustomerTo.Text);
			if(custno1 != 0 && custno2 != 0)
			{
				additional += " and " + tablename + "_cust>=" + custno1 + " and " + tablename + "_cust<=" + custno2;
			}

			// NoteType
			string notetype = "";
			notetype = this._CurrentNoteTypeArray();
			if (notetype.Trim().Length==0)
			{
				// Same substitution as in _buildPurgeNoteTypeWhere, so an untick-all still
				// produces valid SQL.
				notetype = "(99999)";
			}

			additional = additional + " and " + tablename + "_type in " +
				notetype;

			return additional;
		}

		/// <summary>
		/// Builds thirteen column styles for the table named "MyNote". Each width is a fixed share
		/// of the grid width at construction, less one pixel. note_data and note_purgeflag have
		/// width 0 and stay out of view.
		/// </summary>
		private void _InitNoteListingGrid()
		{			
			this.dgNoteListing.TableStyles.Clear();

			this.dgNoteListing.CaptionVisible = false;

			TextBoxColumn tscbForCustomerNo = new TextBoxColumn();
			tscbForCustomerNo.Format ="";
			tscbForCustomerNo.FormatInfo = null;
			tscbForCustomerNo.MappingName ="note_cust";
			tscbForCustomerNo.Width = ((int)(this.dgNoteListing.Width * .05)) -1;
			tscbForCustomerNo.HeaderText ="Cust #";
			tscbForCustomerNo.MakeCellsUnEditable = true;
			tscbForCustomerNo.Alignment = HorizontalAlignment.Center;
			tscbForCustomerNo.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForCustomerNo.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForCustomerName = new TextBoxColumn();
			tscbForCustomerName.Format ="";
			tscbForCustomerName.FormatInfo = null;
			tscbForCustomerName.MappingName ="note_custname";
			tscbForCustomerName.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForCustomerName.HeaderText ="Customer Name #";
			tscbForCustomerName.MakeCellsUnEditable = true;
			tscbForCustomerName.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForCustomerName.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForSiteNo = new TextBoxColumn();
			tscbForSiteNo.Format ="";
			tscbForSiteNo.FormatInfo = null;
			tscbForSiteNo.MappingName ="note_site";
			tscbForSiteNo.Width = ((int)(this.dgNoteListing.Width * .05)) -1;
			tscbForSiteNo.HeaderText ="Site #";
			tscbForSiteNo.MakeCellsUnEditable = true;
			tscbForSiteNo.Alignment = HorizontalAlignment.Center;
			tscbForSiteNo.NullText = "";
			tscbForSiteNo.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForSiteNo.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForSiteName = new TextBoxColumn();
			tscbForSiteName.Format ="";
			tscbForSiteName.FormatInfo = null;
			tscbForSiteName.MappingName ="note_sitename";
			tscbForSiteName.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForSiteName.HeaderText ="Site Name";
			tscbForSiteName.MakeCellsUnEditable = true;
			tscbForSiteName.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForSiteName.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForDate = new TextBoxColumn();
			tscbForDate.Format ="";
			tscbForDate.FormatInfo = null;
			tscbForDate.MappingName ="note_date";
			tscbForDate.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForDate.HeaderText ="Date & Time";
			tscbForDate.MakeCellsUnEditable = true;
			tscbForDate.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForDate.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForSubject = new TextBoxColumn();
			tscbForSubject.Format ="";
			tscbForSubject.FormatInfo = null;
			tscbForSubject.MappingName ="note_subj";
			tscbForSubject.Width = ((int)(this.dgNoteListing.Width * .20)) -1;
			tscbForSubject.HeaderText ="Subject";
			tscbForSubject.MakeCellsUnEditable = true;
			tscbForSubject.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForSubject.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			ComboBoxColumn tscbForUser = new ComboBoxColumn();
			tscbForUser.Format ="";
			tscbForUser.CellFormatHandler = null;
			tscbForUser.FormatInfo = null;
			tscbForUser.MappingName ="note_user";
			tscbForUser.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForUser.HeaderText ="User";
			tscbForUser.MakeCellsUnEditable = false;
			// The user column shows the name for each stored user code. The lookup holds only
			// enabled users, unlike the filter combo, which also lists disabled ones.
			tscbForUser.DataSource = _m_dbData.GetDataView("select " +
				"CASE user_lname+', '+user_fname WHEN ', ' then '' else user_lname+', '+user_fname END as a, user_code " +
				"from [user] where user_disabled=0 order by USER_LNAME,USER_FNAME", "user");
			tscbForUser.ValueMember="user_code";
			tscbForUser.DisplayMember="a";
			tscbForUser.ReadOnly = true;
			tscbForUser.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForUser.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			ComboBoxColumn tscbForNoteType = new ComboBoxColumn();
			tscbForNoteType.MappingName="note_type";
			tscbForNoteType.CellFormatHandler = null;
			tscbForNoteType.Format ="";
			tscbForNoteType.FormatInfo = null;
			tscbForNoteType.HeaderText ="Note Type";
			tscbForNoteType.MakeCellsUnEditable = false;
			tscbForNoteType.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			// Note type names are looked up from every note type, active or not.
			tscbForNoteType.DataSource = _m_dbData.GetDataView("select * from notetypes", "notetypes");
			tscbForNoteType.ValueMember="notetypes_id";
			tscbForNoteType.DisplayMember="notetypes_name";
			tscbForNoteType.ReadOnly = true;
			tscbForNoteType.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForNoteType.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForFollowUpDate = new TextBoxColumn();
			tscbForFollowUpDate.Format ="";
			tscbForFollowUpDate.FormatInfo = null;
			tscbForFollowUpDate.MappingName ="note_fwup";
			tscbForFollowUpDate.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForFollowUpDate.HeaderText ="Follow Up Date";
			tscbForFollowUpDate.MakeCellsUnEditable = true;
			tscbForFollowUpDate.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForFollowUpDate.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForPurgeDays = new TextBoxColumn();
			tscbForPurgeDays.Format ="";
			tscbForPurgeDays.FormatInfo = null;
			tscbForPurgeDays.MappingName ="note_purg";
			tscbForPurgeDays.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForPurgeDays.HeaderText ="Purge Days";
			tscbForPurgeDays.MakeCellsUnEditable = true;
			tscbForPurgeDays.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForPurgeDays.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForPurgeDate = new TextBoxColumn();
			tscbForPurgeDate.Format ="";
			tscbForPurgeDate.FormatInfo = null;
			tscbForPurgeDate.MappingName ="note_purgedate";
			tscbForPurgeDate.Width = ((int)(this.dgNoteListing.Width * .15)) -1;
			tscbForPurgeDate.HeaderText = "Purge Date";
			tscbForPurgeDate.MakeCellsUnEditable = true;
			tscbForPurgeDate.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForPurgeDate.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForNoteData = new TextBoxColumn();
			tscbForNoteData.Format ="";
			tscbForNoteData.FormatInfo = null;
			tscbForNoteData.MappingName ="note_data";
			tscbForNoteData.Width = 0;
			tscbForNoteData.HeaderText = "Data";
			tscbForNoteData.MakeCellsUnEditable = true;
			tscbForNoteData.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForNoteData.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));

			TextBoxColumn tscbForPurgeFlag = new TextBoxColumn();
			tscbForPurgeFlag.Format ="";
			tscbForPurgeFlag.FormatInfo = null;
			tscbForPurgeFlag.MappingName ="note_purgeflag";
			tscbForPurgeFlag.Width = 0;
			tscbForPurgeFlag.HeaderText = "flag";
			tscbForPurgeFlag.MakeCellsUnEditable = true;
			tscbForPurgeFlag.CellFormatHandler = (CellFormatEventHandler)
				System.Delegate.Combine(tscbForPurgeFlag.CellFormatHandler, 
				new CellFormatEventHandler(_ColourCells));
			
			TableStylesCollection myTS = new TableStylesCollection();
			myTS.GridColumnStyles.Add(tscbForCustomerNo);
			myTS.GridColumnStyles.Add(tscbForCustomerName);
			myTS.GridColumnStyles.Add(tscbForSiteNo);
			myTS.GridColumnStyles.Add(tscbForSiteName);
			myTS.GridColumnStyles.Add(tscbForDate);
			myTS.GridColumnStyles.Add(tscbForSubject);
			myTS.GridColumnStyles.Add(tscbForUser);
			myTS.GridColumnStyles.Add(tscbForNoteType);
			myTS.GridColumnStyles.Add(tscbForFollowUpDate);
			myTS.GridColumnStyles.Add(tscbForPurgeDays);
			myTS.GridColumnStyles.Add(tscbForPurgeDate);
			myTS.GridColumnStyles.Add(tscbForNoteData);
			myTS.GridColumnStyles.Add(tscbForPurgeFlag);

			myTS.MappingName = "MyNote";
			myTS.RowHeadersVisible = false;
			myTS.SelectionBackColor = System.Drawing.Color.FromArgb(245, 247, 179); // Yellow
			myTS.SelectionForeColor = System.Drawing.Color.Black;
			myTS.ReadOnly = true;
			this.dgNoteListing.TableStyles.Add(myTS);

		}

		/// <summary>
		/// Shares the yellow/white current-row rule with ColourNoteType. The text turns red when
		/// note_purgeflag is true. A DBNull flag gives "" from ToString, so rows with no purge days
		/// keep the default colour.
		/// </summary>
		private void _ColourCells(object sender, CellFormatEventArgs e)
		{
			if (e.Row ==  this.dgNoteListing.CurrentRowIndex )
			{
				e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179)); // Yellow
			}
			else
			{
				e.BackBrush = new SolidBrush(Color.White);
			}

			// e.Row indexes the bound DataView, so it must be the view set by _LoadCn03Cn04.
			if (((DataView)this.dgNoteListing.DataSource)[e.Row]["note_purgeflag"].ToString().ToUpper().Equals("TRUE"))
			{
				e.ForeBrush = Brushes.Red;
			}

		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (this.dgNoteListing.CurrentRowIndex <0)
				return;
			if (DialogResult.Yes ==
				TxMessageDialog.Show("Do you want to delete the current note?", "Melteren",
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
			{
				DataView dv = (DataView)this.dgNoteListing.DataSource;
				// Deleting from the view marks the underlying row Deleted. _Save then finds that
				// mark and removes the note from the database.
				dv.Delete(this.dgNoteListing.CurrentRowIndex);
				_Save(dv);
			}
		}

		private void btnPurge_Click(object sender, System.EventArgs e)
		{
			// The confirmation text and the log text both list every row in dtNoteType, using name
			// (dr[1]) and id (dr[0]) respectively.
			string notetypes="";
			string Message = "Purging notes will delete ALL notes of the following types who's purge date is before " +
				System.DateTime.Now.ToShortDateString() + ": \n";
			Message += "\n\n";
			foreach (DataRow dr in dtNoteType.Rows)
			{
				Message = Message + dr[1].ToString() + "\n ";
				notetypes = notetypes + " " + dr[0].ToString();
			}
			Message += "\n Do you wish to continue the purge?";
			if (DialogResult.Yes ==
				TxMessageDialog.Show(Message, "Melteren",
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
			{
				int PurgeCount = 0;
			
				DataView dvPurge = this._LoadPurgeDV();

				bool bNoneDeleted = false;
				// Each pass deletes at most one flagged row and then breaks. Deleted rows drop out
				// of the view's current rows, which changes the view being enumerated, so the scan
				// restarts from the top. Passes continue until one deletes nothing; three flagged
				// rows take four passes.
				while (!bNoneDeleted) // to control " looped after deletion"
				{
					bNoneDeleted = true;
					foreach (DataRowView dr in dvPurge)
					{
						if (dr["note_purgeflag"].ToString().ToUpper().Equals("TRUE"))
						{
							dr.Delete();
							bNoneDeleted = false;
							PurgeCount ++;
							break;
						}
					}//foreach
				}//while

				// _Save deletes the marked notes from the database and then reloads the visible
				// listing with its own filters.
				this._Save(dvPurge);

				TxMessageDialog.Show( PurgeCount.ToString() + " notes have been purged!","Melteren");

				// The log entry names the note type ids, the local time and the logged-in user id.
				string msg = string.Format("NoteType({0}) have been purged at {1}  by {2}",
					notetypes.Trim(), DateTime.Now.ToLocalTime().ToString(), MelveZo.User.strUserId);
				TxLog.WriteEventLog(TxLog.LogTypes.Information, msg);

			}
		}

		private void _Save(DataView dv)
		{
			// Scans the view's underlying table rather than the view, because rows marked Deleted
			// no longer appear in the view.
			DataTable dt = dv.Table;

			foreach (DataRow dr in dt.Rows)
			{
				if (dr.RowState == DataRowState.Deleted)
				{
					// A Deleted row's values cannot be read. RejectChanges restores them so the
					// row can be matched, and dr.Delete() at the end marks it deleted again.
					dr.RejectChanges();
					int cust = (int)dr["note_cust"];
					// A DBNull site gives 0, which selects the cn03 branch below.
					int site = dr["note_site"]==System.DBNull.Value?0:(int)dr["note_site"];
					DateTime date = (DateTime)dr["note_date"];

					string user = dr["note_user"].ToString();
					int type = (int)dr["note_type"];
					string fwup = dr["note_fwup"].ToString();
					// A null purge-days value gives "" and so 0, which lines up with the
					// isnull(..., 0) in the SQL.
					int purg = dr["note_purg"].ToString().Trim().Equals("")?0:(int)dr["note_purg"];
					// The note text is matched with LIKE, so it is escaped for LIKE wildcards.
					// Without this, text containing % or _ could match other notes as well.
					string data = _EscapeLikePattern(dr["note_data"].ToString());
					string subj = dr["note_subj"].ToString();

					string sql;

					// The row is found by its note date together with the columns shown, so only
					// this note is deleted.
					if(site != 0)
					{
						// Numeric values are written into the text. Date, user, note text and
						// subject go through the ? placeholders in that order, which must stay in
						// step with the argument order of ExecuteSqlNonQuery.
						sql = "delete from cn04 where cn04_cust=" + cust + 
							" and cn04_site=" + site + 
							" and cn04_date=?" +
							" and cn04_user=?" + 
							" and cn04_type=" + type + 
							" and isnull(cn04_purg,0)=" + purg + 
							" and cn04_data LIKE ?" + 
							" and cn04_subj=?";
					}
					else
					{
						sql = "delete from cn03 where cn03_cust=" + cust +  
							" and cn03_date=?" +
							" and cn03_user=?" + 
							" and cn03_type=" + type + 
							" and isnull(cn03_purg,0)=" + purg +
							" and cn03_data LIKE ?" + 
							" and cn03_subj=?";
					}
					// Arguments are passed in placeholder order: date, user, data, subj.
					_m_dbCompany.ExecuteSqlNonQuery(sql, date, user, data, subj);
					dr.Delete();
				}
			}

			// Reloading replaces the grid's source, and the table holding the deletion marks goes
			// with it.
			this._LoadCn03Cn04();
		}

		private static string _EscapeLikePattern(string value)
		{
			// "[" is replaced first so the brackets added for % and _ are not escaped again.
			// Example: "50%_a[b" becomes "50%_a[[]b", then "50[%]_a[[]b", then "50[%][_]a[[]b".
			return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
		}

		private void dgNoteListing_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.dgNoteListing.CurrentRowIndex < 0)
				return;

			// Both shared numbers are reset first, so a customer note does not keep the site
			// number of an earlier selection.
			MelveZo.User.CustSiteNotes_CustNo = 0;
			MelveZo.User.CustSiteNotes_SiteNo = 0;

			DataView dv = (DataView)this.dgNoteListing.DataSource;
			MelveZo.User.CustSiteNotes_CustNo = (int)dv[this.dgNoteListing.CurrentRowIndex]["note_cust"];
			if (dv[this.dgNoteListing.CurrentRowIndex]["note_site"] != System.DBNull.Value)
			{
				MelveZo.User.CustSiteNotes_SiteNo = (int)dv[this.dgNoteListing.CurrentRowIndex]["note_site"];
			}

			DataRow dr = (dgNoteListing.DataSource as DataView)[dgNoteListing.CurrentRowIndex].Row;
			// The selected row is sent with TX_SHOW_VIRTUALFORM to the grandparent form. The
			// static customer and site numbers set above travel alongside it.
			MelveZo.WMessage.SendCommandMessage(
				MelveZo.WMessage.WIN_WPARAM_TYPE. TX_SHOW_VIRTUALFORM,
				this.Parent.Parent as Form,
				new object[]{ dr});

			// after edit refresh listing
			this._LoadCn03Cn04();

		}

		private void cmbCustomerType_ComboItemFormatHandler(object sender, ComboItemFormatEventArgs e)
		{
			DataView dv = (DataView)cmbCustomerType.DataSource;
			// Rows with no active flag, such as "- ALL -", are left in the default colour. Only
			// types explicitly inactive are drawn red.
			if (dv[e.Index]["cd11_active"] != System.DBNull.Value)
			{
				if (((bool)dv[e.Index]["cd11_active"]) == false)
				{
					e.ForeBrush = System.Drawing.Brushes.Red;
				}
			}
		}

		private void cmbUser_ComboItemFormatHandler(object sender, ComboItemFormatEventArgs e)
		{
			DataView dv = (DataView)cmbUser.DataSource;
			if (dv[e.Index]["user_disabled"] != System.DBNull.Value)
			{
				// Disabled users are drawn red. The blank first row has DBNull and is skipped.
				if (((bool)dv[e.Index]["user_disabled"]) == true)
				{
					e.ForeBrush = System.Drawing.Brushes.Red;
				}
			}
		}

		private void txtCustomerFrom_Leave(object sender, System.EventArgs e)
		{
			if (_bEventFiring)
				return;

			_bEventFiring = true;
			try
			{
				// An empty box is skipped without any lookup.
				if (txtCustomerFrom.Text.Length > 0)
				{
					// The same number as last accepted needs no new lookup. This return still
					// passes through the finally block, which clears the guard.
					if (_nFromCust == int.Parse(txtCustomerFrom.Text.Trim()))
						return;

					int nFrom = int.Parse(txtCustomerFrom.Text.Trim());
					// If the To box is empty or not a number, int.Parse throws here, and the catch
					// shows "Customer Not Found!" on the From label.
					int nTo = int.Parse(txtCustomerTo.Text.Trim());
					_validateCustFromTo(nFrom, nTo);

					TxCustomer cust = new TxCustomer(nFrom);
					// A Number of -1 is the not-found case tested here. _nFromCust is left
					// unchanged, so the same number is looked up again on the next Leave.
					if (cust.Number == -1)
					{
						lblCustomerFrom.Text = "Customer Not Found!";
						txtCustomerFrom.Focus();
						return;
					}

					this.Refresh();
                    _nFromCust = nFrom;
					lblCustomerFrom.Text = cust.Name;
					// Focus moves on while _bEventFiring is still set, so any Leave raised by this
					// move returns at once.
					txtCustomerTo.Focus();
				}
			}
			catch(Exception)
			{
				lblCustomerFrom.Text = "Customer Not Found!";
			}
			finally
			{
				_bEventFiring = false;
			}
		}

		private void txtCustomerTo_Leave(object sender, System.EventArgs e)
		{
			if (_bEventFiring)
				return;

			_bEventFiring = true;
			try
			{
				if (txtCustomerTo.Text.Length > 0)
				{
					// Mirrors txtCustomerFrom_Leave, except a customer that is not found leaves
					// focus where it is.
					if (_nToCust == int.Parse(txtCustomerTo.Text.Trim()))
						return;

					int nFrom = int.Parse(txtCustomerFrom.Text.Trim());
					int nTo = int.Parse(txtCustomerTo.Text.Trim());
					_validateCustFromTo(nFrom, nTo);

					TxCustomer cust = new TxCustomer(nTo);
					if (cust.Number == -1)
					{
						lblCustomerTo.Text = "Customer Not Found!";
						return;
					}
					
					this.Refresh();
					_nToCust = nTo;
					lblCustomerTo.Text = cust.Name;
					cmbCustomerType.Focus();
				}
			}
			catch(Exception)
			{
				lblCustomerTo.Text = "Customer Not Found!";
			}
			finally
			{
				_bEventFiring = false;
			}

		}
	}
}
