using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;
using System.ComponentModel;

using TxObjects;
using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.TxLogging;

namespace JalreRa.ContainerManagement
{
	/// <summary>
	/// ucContainerMgmt.
	/// </summary>
	public class ucContainerMgmt : System.Windows.Forms.UserControl
	{
		// Containers
		private bool _highlightGrid = false;

		// Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblService;
		private System.Windows.Forms.Label lblCustSite;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private TxInterface.TxDataGrid dgCurrentAssignments;
		private System.Windows.Forms.Button btnAssign;
		private TxInterface.TxMaskedTextBox txtContainerNum;
		private System.Windows.Forms.Label label6;
		private TxInterface.TxDataGrid dgContainerInventory;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblDisposalTickets;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblQuantity;
		private System.Windows.Forms.CheckBox chkShowAssigned;
		private TxInterface.TextBoxColumn col_Number;
		private TxInterface.TextBoxColumn col_Type;
		private TxInterface.TextBoxColumn col_Size;
		private TxInterface.TextBoxColumn col_Lids;
		private TxInterface.TextBoxColumn col_Yard;
		private TxInterface.TextBoxColumn col_Status;
		private TxInterface.TableStylesCollection tableStyle_ci01_inv;
		private TxInterface.TableStylesCollection tableStyle_ci01_asgn;
		private TxInterface.TextBoxColumn col_asgn_Number;
		private TxInterface.TextBoxColumn col_asgn_Type;
		private TxInterface.TextBoxColumn col_asgn_Size;
		private TxInterface.TextBoxColumn col_asgn_LidType;
		private TxInterface.TextBoxColumn col_asgn_Date;
		private TxInterface.ImageColumn col_asgn_Button;
		private TxInterface.ImageColumn col_Compacted;
		private TxInterface.ImageColumn col_Lock;
		private TxInterface.ImageColumn col_Castors;
		private TxInterface.ImageColumn col_asn_Comp;
		private TxInterface.ImageColumn col_asgn_Lock;
		private TxInterface.ImageColumn col_asgn_Cast;
		private System.Windows.Forms.ContextMenu contextMenu_inventory;

		// Data
		private DataSet_ucContainerMgmt dsContainerMgmt;
        private System.Data.SqlClient.SqlDataAdapter sqlDA_ci01_inv;
        private System.Data.SqlClient.SqlCommand sqlSelect_ci01_inv;
        private SqlConnection sqlCon_MELTEREN_COMP;
        private TxService _currentService;
        private decimal _numberOfLifts;
        private decimal _originalContainerQuantity = 0;
        private System.Data.SqlClient.SqlDataAdapter sqlDA_ci01_asgn;
        private System.Data.SqlClient.SqlCommand sqlSelect_ci01_asgn;
        private DataView dataView_ci01_inv;
        private DataView dataView_ci01_asgn;
        private ToolTip toolTip_inv;

        /// <summary>Event container inventory changed</summary>
        public event InventoryActionEventHandler OnContainerInventoryChanged;

        /// <summary>delegate</summary>
        public delegate void InventoryActionEventHandler( object sender, EventArgs e );

        /// <summary>
		/// Constructor.
		/// </summary>
		public ucContainerMgmt()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			components = null;

			this.col_Compacted.SetImageFormat = new ImageCellEventHandler( this.col_Compacted_ImageCellEventHandler );
			this.col_Lock.SetImageFormat = new ImageCellEventHandler( this.col_Lock_ImageCellEventHandler );
			this.col_Castors.SetImageFormat = new ImageCellEventHandler( this.col_Castors_ImageCellEventHandler );
			this.col_asn_Comp.SetImageFormat = new ImageCellEventHandler( this.col_Compacted_ImageCellEventHandler );
			this.col_asgn_Cast.SetImageFormat = new ImageCellEventHandler( this.col_Castors_ImageCellEventHandler );
			this.col_asgn_Lock.SetImageFormat = new ImageCellEventHandler( this.col_Lock_ImageCellEventHandler );
		}

		public TxService CurrentService
		{
			get { return _currentService; }
		}

		public decimal NumberOfLifts
		{
			get { return _numberOfLifts; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucContainerMgmt));
			this.lblService = new System.Windows.Forms.Label();
			this.lblCustSite = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.dgCurrentAssignments = new TxInterface.TxDataGrid();
			this.dataView_ci01_asgn = new System.Data.DataView();
			this.dsContainerMgmt = new DataSet_ucContainerMgmt();
			this.tableStyle_ci01_asgn = new TxInterface.TableStylesCollection();
			this.col_asgn_Number = new TxInterface.TextBoxColumn();
			this.col_asgn_Type = new TxInterface.TextBoxColumn();
			this.col_asgn_Size = new TxInterface.TextBoxColumn();
			this.col_asn_Comp = new TxInterface.ImageColumn();
			this.col_asgn_LidType = new TxInterface.TextBoxColumn();
			this.col_asgn_Lock = new TxInterface.ImageColumn();
			this.col_asgn_Cast = new TxInterface.ImageColumn();
			this.col_asgn_Date = new TxInterface.TextBoxColumn();
			this.col_asgn_Button = new TxInterface.ImageColumn();
			this.btnAssign = new System.Windows.Forms.Button();
			this.txtContainerNum = new TxInterface.TxMaskedTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dgContainerInventory = new TxInterface.TxDataGrid();
			this.contextMenu_inventory = new System.Windows.Forms.ContextMenu();
			this.dataView_ci01_inv = new System.Data.DataView();
			this.tableStyle_ci01_inv = new TxInterface.TableStylesCollection();
			this.col_Number = new TxInterface.TextBoxColumn();
			this.col_Type = new TxInterface.TextBoxColumn();
			this.col_Size = new TxInterface.TextBoxColumn();
			this.col_Compacted = new TxInterface.ImageColumn();
			this.col_Lids = new TxInterface.TextBoxColumn();
			this.col_Yard = new TxInterface.TextBoxColumn();
			this.col_Lock = new TxInterface.ImageColumn();
			this.col_Castors = new TxInterface.ImageColumn();
			this.col_Status = new TxInterface.TextBoxColumn();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblDisposalTickets = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.chkShowAssigned = new System.Windows.Forms.CheckBox();
			this.sqlDA_ci01_inv = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelect_ci01_inv = new System.Data.SqlClient.SqlCommand();
			this.sqlCon_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
			this.sqlDA_ci01_asgn = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelect_ci01_asgn = new System.Data.SqlClient.SqlCommand();
			this.toolTip_inv = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCurrentAssignments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ci01_asgn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsContainerMgmt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgContainerInventory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ci01_inv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// lblService
			// 
			this.lblService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblService.Location = new System.Drawing.Point(72, 28);
			this.lblService.Name = "lblService";
			this.lblService.Size = new System.Drawing.Size(408, 23);
			this.lblService.TabIndex = 353;
			this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCustSite
			// 
			this.lblCustSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCustSite.Location = new System.Drawing.Point(72, 4);
			this.lblCustSite.Name = "lblCustSite";
			this.lblCustSite.Size = new System.Drawing.Size(532, 23);
			this.lblCustSite.TabIndex = 352;
			this.lblCustSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 23);
			this.label4.TabIndex = 351;
			this.label4.Text = "Service:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 350;
			this.label3.Text = "Cust- Site:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 76);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(598, 1);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 356;
			this.pictureBox1.TabStop = false;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label5.Location = new System.Drawing.Point(5, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(240, 21);
			this.label5.TabIndex = 354;
			this.label5.Text = "Current Container Assignments";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.label9.Location = new System.Drawing.Point(5, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(598, 21);
			this.label9.TabIndex = 355;
			// 
			// dgCurrentAssignments
			// 
			this.dgCurrentAssignments.AllowColumnMoving = false;
			this.dgCurrentAssignments.AllowColumnResizing = false;
			this.dgCurrentAssignments.AllowMouseWheelScroll = true;
			this.dgCurrentAssignments.AllowRowDelete = false;
			this.dgCurrentAssignments.AllowRowMoving = false;
			this.dgCurrentAssignments.AllowRowResizing = false;
			this.dgCurrentAssignments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgCurrentAssignments.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgCurrentAssignments.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgCurrentAssignments.CannotMoveRowsBefore = -1;
			this.dgCurrentAssignments.CaptionVisible = false;
			this.dgCurrentAssignments.CatchCmdKeys = false;
			this.dgCurrentAssignments.DataMember = "";
			this.dgCurrentAssignments.DataSource = this.dataView_ci01_asgn;
			this.dgCurrentAssignments.FlatMode = true;
			this.dgCurrentAssignments.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCurrentAssignments.HScrollPosition = 0;
			this.dgCurrentAssignments.IgnoreMiddleClick = false;
			this.dgCurrentAssignments.IntelligentContextMenu = null;
			this.dgCurrentAssignments.KeyboardComboBox = false;
			this.dgCurrentAssignments.Location = new System.Drawing.Point(8, 84);
			this.dgCurrentAssignments.Name = "dgCurrentAssignments";
			this.dgCurrentAssignments.OnlyDoubleClickOnCell = true;
			this.dgCurrentAssignments.OnlySelectEntireRow = false;
			this.dgCurrentAssignments.OnlySelectOneRow = false;
			this.dgCurrentAssignments.OnlySingleClickOnCell = false;
			this.dgCurrentAssignments.RequireMouseDownBeforeMouseUp = false;
			this.dgCurrentAssignments.RightMouseSelects = false;
			this.dgCurrentAssignments.SelectEntireRowOnCellClick = false;
			this.dgCurrentAssignments.Size = new System.Drawing.Size(592, 116);
			this.dgCurrentAssignments.TabIndex = 357;
			this.dgCurrentAssignments.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_ci01_asgn});
			this.dgCurrentAssignments.VScrollPosition = 0;
			this.dgCurrentAssignments.SizeChanged += new System.EventHandler(this.dataGrids_SizeChanged);
			this.dgCurrentAssignments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgCurrentAssignments_MouseDown);
			// 
			// dataView_ci01_asgn
			// 
			this.dataView_ci01_asgn.AllowDelete = false;
			this.dataView_ci01_asgn.AllowEdit = false;
			this.dataView_ci01_asgn.AllowNew = false;
			this.dataView_ci01_asgn.Table = this.dsContainerMgmt.ci01_asgn;
			// 
			// dsContainerMgmt
			// 
			this.dsContainerMgmt.DataSetName = "DataSet_ucContainerMgmt";
			this.dsContainerMgmt.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsContainerMgmt.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// tableStyle_ci01_asgn
			// 
			this.tableStyle_ci01_asgn.DataGrid = this.dgCurrentAssignments;
			this.tableStyle_ci01_asgn.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_asgn_Number,
            this.col_asgn_Type,
            this.col_asgn_Size,
            this.col_asn_Comp,
            this.col_asgn_LidType,
            this.col_asgn_Lock,
            this.col_asgn_Cast,
            this.col_asgn_Date,
            this.col_asgn_Button});
			this.tableStyle_ci01_asgn.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStyle_ci01_asgn.HeaderForeColor = System.Drawing.Color.White;
			this.tableStyle_ci01_asgn.MappingName = "ci01_asgn";
			this.tableStyle_ci01_asgn.RowHeadersVisible = false;
			this.tableStyle_ci01_asgn.SelectionBackColor = System.Drawing.Color.White;
			this.tableStyle_ci01_asgn.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_asgn_Number
			// 
			this.col_asgn_Number.CellFormatHandler = null;
			this.col_asgn_Number.ColumnNumber = 0;
			this.col_asgn_Number.Format = "";
			this.col_asgn_Number.FormatInfo = null;
			this.col_asgn_Number.HeaderText = "Number";
			this.col_asgn_Number.IsPhoneNumber = false;
			this.col_asgn_Number.MakeCellsUnEditable = true;
			this.col_asgn_Number.MappingName = "CI01_UNIT";
			this.col_asgn_Number.MaxLength = 32767;
			this.col_asgn_Number.NullText = "";
			this.col_asgn_Number.ReadOnly = true;
			this.col_asgn_Number.Width = 110;
			// 
			// col_asgn_Type
			// 
			this.col_asgn_Type.CellFormatHandler = null;
			this.col_asgn_Type.ColumnNumber = 0;
			this.col_asgn_Type.Format = "";
			this.col_asgn_Type.FormatInfo = null;
			this.col_asgn_Type.HeaderText = "Type";
			this.col_asgn_Type.IsPhoneNumber = false;
			this.col_asgn_Type.MakeCellsUnEditable = true;
			this.col_asgn_Type.MappingName = "CD16_DESC";
			this.col_asgn_Type.MaxLength = 32767;
			this.col_asgn_Type.NullText = "";
			this.col_asgn_Type.ReadOnly = true;
			this.col_asgn_Type.Width = 70;
			// 
			// col_asgn_Size
			// 
			this.col_asgn_Size.CellFormatHandler = null;
			this.col_asgn_Size.ColumnNumber = 0;
			this.col_asgn_Size.Format = "";
			this.col_asgn_Size.FormatInfo = null;
			this.col_asgn_Size.HeaderText = "Size";
			this.col_asgn_Size.IsPhoneNumber = false;
			this.col_asgn_Size.MakeCellsUnEditable = true;
			this.col_asgn_Size.MappingName = "CI01_SIZE";
			this.col_asgn_Size.MaxLength = 32767;
			this.col_asgn_Size.NullText = "";
			this.col_asgn_Size.ReadOnly = true;
			this.col_asgn_Size.Width = 70;
			// 
			// col_asn_Comp
			// 
			this.col_asn_Comp.AllowBackgroundColour = true;
			this.col_asn_Comp.CellFormatHandler = null;
			this.col_asn_Comp.ColumnNumber = 0;
			this.col_asn_Comp.Format = "";
			this.col_asn_Comp.FormatInfo = null;
			this.col_asn_Comp.HeaderText = "Comp.";
			this.col_asn_Comp.ImageSize = new System.Drawing.Size(16, 16);
			this.col_asn_Comp.IsPhoneNumber = false;
			this.col_asn_Comp.MakeCellsUnEditable = false;
			this.col_asn_Comp.MappingName = "CI01_COMP";
			this.col_asn_Comp.MaxLength = 32767;
			this.col_asn_Comp.NullText = "";
			this.col_asn_Comp.SetImageFormat = null;
			this.col_asn_Comp.StretchImageToFitCell = false;
			this.col_asn_Comp.Width = 40;
			// 
			// col_asgn_LidType
			// 
			this.col_asgn_LidType.CellFormatHandler = null;
			this.col_asgn_LidType.ColumnNumber = 0;
			this.col_asgn_LidType.Format = "";
			this.col_asgn_LidType.FormatInfo = null;
			this.col_asgn_LidType.HeaderText = "Lid Type";
			this.col_asgn_LidType.IsPhoneNumber = false;
			this.col_asgn_LidType.MakeCellsUnEditable = true;
			this.col_asgn_LidType.MappingName = "LIDTYPE_DESC";
			this.col_asgn_LidType.MaxLength = 32767;
			this.col_asgn_LidType.NullText = "";
			this.col_asgn_LidType.ReadOnly = true;
			this.col_asgn_LidType.Width = 60;
			// 
			// col_asgn_Lock
			// 
			this.col_asgn_Lock.AllowBackgroundColour = true;
			this.col_asgn_Lock.CellFormatHandler = null;
			this.col_asgn_Lock.ColumnNumber = 0;
			this.col_asgn_Lock.Format = "";
			this.col_asgn_Lock.FormatInfo = null;
			this.col_asgn_Lock.HeaderText = "Lock";
			this.col_asgn_Lock.ImageSize = new System.Drawing.Size(16, 16);
			this.col_asgn_Lock.IsPhoneNumber = false;
			this.col_asgn_Lock.MakeCellsUnEditable = false;
			this.col_asgn_Lock.MappingName = "CI01_LOCK";
			this.col_asgn_Lock.MaxLength = 32767;
			this.col_asgn_Lock.NullText = "";
			this.col_asgn_Lock.SetImageFormat = null;
			this.col_asgn_Lock.StretchImageToFitCell = false;
			this.col_asgn_Lock.Width = 40;
			// 
			// col_asgn_Cast
			// 
			this.col_asgn_Cast.AllowBackgroundColour = true;
			this.col_asgn_Cast.CellFormatHandler = null;
			this.col_asgn_Cast.ColumnNumber = 0;
			this.col_asgn_Cast.Format = "";
			this.col_asgn_Cast.FormatInfo = null;
			this.col_asgn_Cast.HeaderText = "Cast";
			this.col_asgn_Cast.ImageSize = new System.Drawing.Size(16, 16);
			this.col_asgn_Cast.IsPhoneNumber = false;
			this.col_asgn_Cast.MakeCellsUnEditable = false;
			this.col_asgn_Cast.MappingName = "CI01_CAST";
			this.col_asgn_Cast.MaxLength = 32767;
			this.col_asgn_Cast.NullText = "";
			this.col_asgn_Cast.SetImageFormat = null;
			this.col_asgn_Cast.StretchImageToFitCell = false;
			this.col_asgn_Cast.Width = 40;
			// 
			// col_asgn_Date
			// 
			this.col_asgn_Date.CellFormatHandler = null;
			this.col_asgn_Date.ColumnNumber = 0;
			this.col_asgn_Date.Format = "d";
			this.col_asgn_Date.FormatInfo = null;
			this.col_asgn_Date.HeaderText = "Asgn. Date";
			this.col_asgn_Date.IsPhoneNumber = false;
			this.col_asgn_Date.MakeCellsUnEditable = true;
			this.col_asgn_Date.MappingName = "CI02_ADATE";
			this.col_asgn_Date.MaxLength = 32767;
			this.col_asgn_Date.NullText = "";
			this.col_asgn_Date.ReadOnly = true;
			this.col_asgn_Date.Width = 60;
			// 
			// col_asgn_Button
			// 
			this.col_asgn_Button.AllowBackgroundColour = false;
			this.col_asgn_Button.CellFormatHandler = null;
			this.col_asgn_Button.ColumnNumber = 0;
			this.col_asgn_Button.Format = "";
			this.col_asgn_Button.FormatInfo = null;
			this.col_asgn_Button.ImageSize = new System.Drawing.Size(16, 16);
			this.col_asgn_Button.IsPhoneNumber = false;
			this.col_asgn_Button.MakeCellsUnEditable = false;
			this.col_asgn_Button.MappingName = "CI01_BTN";
			this.col_asgn_Button.MaxLength = 32767;
			this.col_asgn_Button.NullText = "";
			this.col_asgn_Button.SetImageFormat = null;
			this.col_asgn_Button.StretchImageToFitCell = true;
			this.col_asgn_Button.Width = 60;
			// 
			// btnAssign
			// 
			this.btnAssign.BackColor = System.Drawing.SystemColors.Control;
			this.btnAssign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAssign.Location = new System.Drawing.Point(202, 236);
			this.btnAssign.Name = "btnAssign";
			this.btnAssign.Size = new System.Drawing.Size(48, 23);
			this.btnAssign.TabIndex = 364;
			this.btnAssign.Text = "Assign";
			this.btnAssign.UseVisualStyleBackColor = false;
			this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
			// 
			// txtContainerNum
			// 
			this.txtContainerNum.AllowNegetives = false;
			this.txtContainerNum.AllowNullValue = false;
			this.txtContainerNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContainerNum.DefaultMeridiem = "AM";
			this.txtContainerNum.Location = new System.Drawing.Point(80, 237);
			this.txtContainerNum.Masked = TxInterface.Mask.Anything;
			this.txtContainerNum.MaxDecimalPlaces = 2;
			this.txtContainerNum.MaxIntegerPlaces = 16;
			this.txtContainerNum.MaxLength = 12;
			this.txtContainerNum.Name = "txtContainerNum";
			this.txtContainerNum.Size = new System.Drawing.Size(116, 21);
			this.txtContainerNum.TabIndex = 363;
			this.txtContainerNum.UnMaskedText = null;
			this.txtContainerNum.UseErrorNotification = true;
			this.txtContainerNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContainerNum_KeyDown);
			this.txtContainerNum.TextChanged += new System.EventHandler(this.txtContainerNum_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 236);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 23);
			this.label6.TabIndex = 362;
			this.label6.Text = "Container #:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dgContainerInventory
			// 
			this.dgContainerInventory.AllowColumnMoving = false;
			this.dgContainerInventory.AllowColumnResizing = false;
			this.dgContainerInventory.AllowMouseWheelScroll = true;
			this.dgContainerInventory.AllowRowDelete = false;
			this.dgContainerInventory.AllowRowMoving = false;
			this.dgContainerInventory.AllowRowResizing = false;
			this.dgContainerInventory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgContainerInventory.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgContainerInventory.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgContainerInventory.CannotMoveRowsBefore = -1;
			this.dgContainerInventory.CaptionVisible = false;
			this.dgContainerInventory.CatchCmdKeys = true;
			this.dgContainerInventory.ContextMenu = this.contextMenu_inventory;
			this.dgContainerInventory.DataMember = "";
			this.dgContainerInventory.DataSource = this.dataView_ci01_inv;
			this.dgContainerInventory.FlatMode = true;
			this.dgContainerInventory.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgContainerInventory.HScrollPosition = 0;
			this.dgContainerInventory.IgnoreMiddleClick = false;
			this.dgContainerInventory.IntelligentContextMenu = null;
			this.dgContainerInventory.KeyboardComboBox = false;
			this.dgContainerInventory.Location = new System.Drawing.Point(8, 264);
			this.dgContainerInventory.Name = "dgContainerInventory";
			this.dgContainerInventory.OnlyDoubleClickOnCell = true;
			this.dgContainerInventory.OnlySelectEntireRow = false;
			this.dgContainerInventory.OnlySelectOneRow = false;
			this.dgContainerInventory.OnlySingleClickOnCell = false;
			this.dgContainerInventory.RequireMouseDownBeforeMouseUp = false;
			this.dgContainerInventory.RightMouseSelects = false;
			this.dgContainerInventory.SelectEntireRowOnCellClick = false;
			this.dgContainerInventory.Size = new System.Drawing.Size(592, 268);
			this.dgContainerInventory.TabIndex = 361;
			this.dgContainerInventory.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStyle_ci01_inv});
			this.dgContainerInventory.VScrollPosition = 0;
			this.dgContainerInventory.SizeChanged += new System.EventHandler(this.dataGrids_SizeChanged);
			this.dgContainerInventory.DoubleClick += new System.EventHandler(this.dgContainerInventory_DoubleClick);
			this.dgContainerInventory.MouseMove += new MouseEventHandler(this.dgContainerInventory_MouseMove);
			this.dgContainerInventory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgContainerInventory_MouseDown);
			this.dgContainerInventory.Click += new System.EventHandler(this.dgContainerInventory_Click);
			// 
			// dataView_ci01_inv
			// 
			this.dataView_ci01_inv.AllowDelete = false;
			this.dataView_ci01_inv.AllowNew = false;
			this.dataView_ci01_inv.Sort = "CI01_UNIT";
			this.dataView_ci01_inv.Table = this.dsContainerMgmt.ci01_inv;
			// 
			// tableStyle_ci01_inv
			// 
			this.tableStyle_ci01_inv.DataGrid = this.dgContainerInventory;
			this.tableStyle_ci01_inv.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_Number,
            this.col_Type,
            this.col_Size,
            this.col_Compacted,
            this.col_Lids,
            this.col_Yard,
            this.col_Lock,
            this.col_Castors,
            this.col_Status});
			this.tableStyle_ci01_inv.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tableStyle_ci01_inv.HeaderForeColor = System.Drawing.Color.White;
			this.tableStyle_ci01_inv.MappingName = "ci01_inv";
			this.tableStyle_ci01_inv.RowHeadersVisible = false;
			this.tableStyle_ci01_inv.SelectionBackColor = System.Drawing.Color.White;
			this.tableStyle_ci01_inv.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// col_Number
			// 
			this.col_Number.CellFormatHandler = null;
			this.col_Number.ColumnNumber = 0;
			this.col_Number.Format = "";
			this.col_Number.FormatInfo = null;
			this.col_Number.HeaderText = "Number";
			this.col_Number.IsPhoneNumber = false;
			this.col_Number.MakeCellsUnEditable = true;
			this.col_Number.MappingName = "CI01_UNIT";
			this.col_Number.MaxLength = 32767;
			this.col_Number.NullText = "";
			this.col_Number.ReadOnly = true;
			this.col_Number.Width = 110;
			// 
			// col_Type
			// 
			this.col_Type.CellFormatHandler = null;
			this.col_Type.ColumnNumber = 0;
			this.col_Type.Format = "";
			this.col_Type.FormatInfo = null;
			this.col_Type.HeaderText = "Type";
			this.col_Type.IsPhoneNumber = false;
			this.col_Type.MakeCellsUnEditable = true;
			this.col_Type.MappingName = "CD16_DESC";
			this.col_Type.MaxLength = 32767;
			this.col_Type.NullText = "";
			this.col_Type.ReadOnly = true;
			this.col_Type.Width = 60;
			// 
			// col_Size
			// 
			this.col_Size.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.col_Size.CellFormatHandler = null;
			this.col_Size.ColumnNumber = 0;
			this.col_Size.Format = "";
			this.col_Size.FormatInfo = null;
			this.col_Size.HeaderText = "Size";
			this.col_Size.IsPhoneNumber = false;
			this.col_Size.MakeCellsUnEditable = true;
			this.col_Size.MappingName = "CI01_SIZE";
			this.col_Size.MaxLength = 32767;
			this.col_Size.NullText = "";
			this.col_Size.ReadOnly = true;
			this.col_Size.Width = 70;
			// 
			// col_Compacted
			// 
			this.col_Compacted.AllowBackgroundColour = true;
			this.col_Compacted.CellFormatHandler = null;
			this.col_Compacted.ColumnNumber = 0;
			this.col_Compacted.Format = "";
			this.col_Compacted.FormatInfo = null;
			this.col_Compacted.HeaderText = "Comp.";
			this.col_Compacted.ImageSize = new System.Drawing.Size(16, 16);
			this.col_Compacted.IsPhoneNumber = false;
			this.col_Compacted.MakeCellsUnEditable = false;
			this.col_Compacted.MappingName = "CI01_COMP";
			this.col_Compacted.MaxLength = 32767;
			this.col_Compacted.NullText = "";
			this.col_Compacted.SetImageFormat = null;
			this.col_Compacted.StretchImageToFitCell = false;
			this.col_Compacted.Width = 40;
			// 
			// col_Lids
			// 
			this.col_Lids.CellFormatHandler = null;
			this.col_Lids.ColumnNumber = 0;
			this.col_Lids.Format = "";
			this.col_Lids.FormatInfo = null;
			this.col_Lids.HeaderText = "Lid Type";
			this.col_Lids.IsPhoneNumber = false;
			this.col_Lids.MakeCellsUnEditable = true;
			this.col_Lids.MappingName = "LIDTYPE_DESC";
			this.col_Lids.MaxLength = 32767;
			this.col_Lids.NullText = "";
			this.col_Lids.ReadOnly = true;
			this.col_Lids.Width = 75;
			// 
			// col_Yard
			// 
			this.col_Yard.CellFormatHandler = null;
			this.col_Yard.ColumnNumber = 0;
			this.col_Yard.Format = "";
			this.col_Yard.FormatInfo = null;
			this.col_Yard.HeaderText = "Yard";
			this.col_Yard.IsPhoneNumber = false;
			this.col_Yard.MakeCellsUnEditable = true;
			this.col_Yard.MappingName = "CD30_DESC";
			this.col_Yard.MaxLength = 32767;
			this.col_Yard.NullText = "";
			this.col_Yard.ReadOnly = true;
			this.col_Yard.Width = 70;
			// 
			// col_Lock
			// 
			this.col_Lock.AllowBackgroundColour = true;
			this.col_Lock.CellFormatHandler = null;
			this.col_Lock.ColumnNumber = 0;
			this.col_Lock.Format = "";
			this.col_Lock.FormatInfo = null;
			this.col_Lock.HeaderText = "Lock";
			this.col_Lock.ImageSize = new System.Drawing.Size(16, 16);
			this.col_Lock.IsPhoneNumber = false;
			this.col_Lock.MakeCellsUnEditable = false;
			this.col_Lock.MappingName = "CI01_LOCK";
			this.col_Lock.MaxLength = 32767;
			this.col_Lock.NullText = "";
			this.col_Lock.SetImageFormat = null;
			this.col_Lock.StretchImageToFitCell = false;
			this.col_Lock.Width = 40;
			// 
			// col_Castors
			// 
			this.col_Castors.AllowBackgroundColour = true;
			this.col_Castors.CellFormatHandler = null;
			this.col_Castors.ColumnNumber = 0;
			this.col_Castors.Format = "";
			this.col_Castors.FormatInfo = null;
			this.col_Castors.HeaderText = "Cast";
			this.col_Castors.ImageSize = new System.Drawing.Size(16, 16);
			this.col_Castors.IsPhoneNumber = false;
			this.col_Castors.MakeCellsUnEditable = false;
			this.col_Castors.MappingName = "CI01_CAST";
			this.col_Castors.MaxLength = 32767;
			this.col_Castors.NullText = "";
			this.col_Castors.SetImageFormat = null;
			this.col_Castors.StretchImageToFitCell = false;
			this.col_Castors.Width = 40;
			// 
			// col_Status
			// 
			this.col_Status.CellFormatHandler = null;
			this.col_Status.ColumnNumber = 0;
			this.col_Status.Format = "";
			this.col_Status.FormatInfo = null;
			this.col_Status.HeaderText = "Status";
			this.col_Status.IsPhoneNumber = false;
			this.col_Status.MakeCellsUnEditable = true;
			this.col_Status.MappingName = "CI01_ASSIGNED";
			this.col_Status.MaxLength = 32767;
			this.col_Status.NullText = "";
			this.col_Status.ReadOnly = true;
			this.col_Status.Width = 70;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 228);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(598, 1);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 360;
			this.pictureBox2.TabStop = false;
			// 
			// lblDisposalTickets
			// 
			this.lblDisposalTickets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDisposalTickets.Image = ((System.Drawing.Image)(resources.GetObject("lblDisposalTickets.Image")));
			this.lblDisposalTickets.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDisposalTickets.Location = new System.Drawing.Point(5, 208);
			this.lblDisposalTickets.Name = "lblDisposalTickets";
			this.lblDisposalTickets.Size = new System.Drawing.Size(240, 21);
			this.lblDisposalTickets.TabIndex = 358;
			this.lblDisposalTickets.Text = "Container Inventory";
			this.lblDisposalTickets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.label19.Location = new System.Drawing.Point(5, 208);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(598, 21);
			this.label19.TabIndex = 359;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(480, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 23);
			this.label1.TabIndex = 365;
			this.label1.Text = "Quantity:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblQuantity
			// 
			this.lblQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblQuantity.Location = new System.Drawing.Point(540, 28);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(64, 23);
			this.lblQuantity.TabIndex = 366;
			this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkShowAssigned
			// 
			this.chkShowAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkShowAssigned.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowAssigned.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkShowAssigned.Location = new System.Drawing.Point(440, 236);
			this.chkShowAssigned.Name = "chkShowAssigned";
			this.chkShowAssigned.Size = new System.Drawing.Size(160, 24);
			this.chkShowAssigned.TabIndex = 367;
			this.chkShowAssigned.Text = "Show Assigned Containers?";
			this.chkShowAssigned.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowAssigned.CheckedChanged += new System.EventHandler(this.chkShowAssigned_CheckedChanged);
			// 
			// sqlDA_ci01_inv
			// 
			this.sqlDA_ci01_inv.SelectCommand = this.sqlSelect_ci01_inv;
			this.sqlDA_ci01_inv.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "ci01_inv", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("CI01_UNIT", "CI01_UNIT"),
                        new System.Data.Common.DataColumnMapping("CI01_TYPE", "CI01_TYPE"),
                        new System.Data.Common.DataColumnMapping("CD16_DESC", "CD16_DESC"),
                        new System.Data.Common.DataColumnMapping("CI01_SIZE", "CI01_SIZE"),
                        new System.Data.Common.DataColumnMapping("CI01_COMP", "CI01_COMP"),
                        new System.Data.Common.DataColumnMapping("CI01_AVBL", "CI01_AVBL"),
                        new System.Data.Common.DataColumnMapping("CI01_CAST", "CI01_CAST"),
                        new System.Data.Common.DataColumnMapping("CI01_LIDS", "CI01_LIDS"),
                        new System.Data.Common.DataColumnMapping("LIDTYPE_DESC", "LIDTYPE_DESC"),
                        new System.Data.Common.DataColumnMapping("CI01_LOCK", "CI01_LOCK")})});
			// 
			// sqlSelect_ci01_inv
			// 
			this.sqlSelect_ci01_inv.CommandText = resources.GetString("sqlSelect_ci01_inv.CommandText");
			this.sqlSelect_ci01_inv.Connection = this.sqlCon_MELTEREN_COMP;
			// 
			// sqlCon_MELTEREN_COMP
			// 
			this.sqlCon_MELTEREN_COMP.ConnectionString = "workstation id=DEVPC;packet size=4096;integrated security=SSPI;data source=dbserver.example;" +
    "persist security info=False;initial catalog=MELTEREN_AL_COMP";
			this.sqlCon_MELTEREN_COMP.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlDA_ci01_asgn
			// 
			this.sqlDA_ci01_asgn.SelectCommand = this.sqlSelect_ci01_asgn;
			this.sqlDA_ci01_asgn.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "ci01_asgn", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("CI01_UNIT", "CI01_UNIT"),
                        new System.Data.Common.DataColumnMapping("CI01_TYPE", "CI01_TYPE"),
                        new System.Data.Common.DataColumnMapping("CD16_DESC", "CD16_DESC"),
                        new System.Data.Common.DataColumnMapping("CI01_SIZE", "CI01_SIZE"),
                        new System.Data.Common.DataColumnMapping("CI01_COMP", "CI01_COMP"),
                        new System.Data.Common.DataColumnMapping("CI01_LIDS", "CI01_LIDS"),
                        new System.Data.Common.DataColumnMapping("LIDTYPE_DESC", "LIDTYPE_DESC"),
                        new System.Data.Common.DataColumnMapping("CI01_LOCK", "CI01_LOCK"),
                        new System.Data.Common.DataColumnMapping("CI01_CAST", "CI01_CAST"),
                        new System.Data.Common.DataColumnMapping("CI02_ADATE", "CI02_ADATE")})});
			// 
			// sqlSelect_ci01_asgn
			// 
			this.sqlSelect_ci01_asgn.CommandText = resources.GetString("sqlSelect_ci01_asgn.CommandText");
			this.sqlSelect_ci01_asgn.Connection = this.sqlCon_MELTEREN_COMP;
			// 
			// ucContainerMgmt
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.chkShowAssigned);
			this.Controls.Add(this.lblQuantity);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnAssign);
			this.Controls.Add(this.txtContainerNum);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dgContainerInventory);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lblDisposalTickets);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.dgCurrentAssignments);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.lblService);
			this.Controls.Add(this.lblCustSite);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucContainerMgmt";
			this.Size = new System.Drawing.Size(608, 536);
			this.Load += new System.EventHandler(this.ucContainerMgmt_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgCurrentAssignments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ci01_asgn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsContainerMgmt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgContainerInventory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ci01_inv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ucContainerMgmt_Load(object sender, System.EventArgs e)
		{
			// Initialization
			InitializeDatabase();
			SetupFormatingEvents();

			// Display the data
			DisplayAssignedContainers( false );
			ResizeColumns();
		}

		private void chkShowAssigned_CheckedChanged(object sender, System.EventArgs e)
		{
			DisplayAssignedContainers( chkShowAssigned.Checked );
		}

		private void txtContainerNum_TextChanged(object sender, System.EventArgs e)
		{
			int index = dataView_ci01_inv.Find( txtContainerNum.Text );
			bool found = false;

			if (txtContainerNum.TextLength <= 0)
			{
				// Unhighlight grid
				_highlightGrid = false;
				dgContainerInventory.Refresh();
				txtContainerNum.Focus();
			}
			else if (index >= 0)
			{
				// Exact find
				_highlightGrid = true;
				dgContainerInventory.CurrentRowIndex = index;
				dgContainerInventory.Refresh();
				txtContainerNum.Focus();
				found = true;
			}
			else
			{
				// Check for start of container number
				for (int i = 0; i < dataView_ci01_inv.Count; i++)
				{
					if (System.Text.RegularExpressions.Regex.IsMatch( (string)dataView_ci01_inv[i]["CI01_UNIT"], "^" + System.Text.RegularExpressions.Regex.Escape( txtContainerNum.Text )))
					{
						_highlightGrid = true;
						dgContainerInventory.CurrentRowIndex = i;
						dgContainerInventory.Refresh();
						txtContainerNum.Focus();
						found = true;
						break;
					}
				}
			}

			if (!found)
			{
				// Not found; unhighlight
				_highlightGrid = false;
				dgContainerInventory.Refresh();
				txtContainerNum.Focus();
			}
		}

		private void btnUnassign_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Point cursorLocation = System.Windows.Forms.Cursor.Position;
			DataGrid.HitTestInfo hitTest = dgCurrentAssignments.HitTest( dgCurrentAssignments.PointToClient( cursorLocation ) );
			if (hitTest.Type == DataGrid.HitTestType.Cell)
			{
				dgCurrentAssignments.CurrentRowIndex = hitTest.Row;
			}
			UnassignContainerFromContainerAssignment();
		}

		private void btnAssign_Click(object sender, System.EventArgs e)
		{
			AssignContainerFromContainerInventory();
		}

		private void txtContainerNum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				AssignContainerFromContainerInventory();
			}
		}

		private void menuItem_Unassign_Click(object sender, System.EventArgs e)
		{
			UnassignContainerFromContainerInventory();
		}

		private void dgCurrentAssignments_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo hitTest = dgCurrentAssignments.HitTest( e.X, e.Y );
			if (e.Button == MouseButtons.Left && 
				hitTest.Type == DataGrid.HitTestType.Cell && 
				hitTest.Column == 8 && // Button Column
				dataView_ci01_asgn[hitTest.Row]["CI01_BTN"] != System.DBNull.Value)
			{
				dgCurrentAssignments.CurrentRowIndex = hitTest.Row;
				UnassignContainerFromContainerAssignment();
			}
		}

		private void dgContainerInventory_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void dgContainerInventory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			contextMenu_inventory.MenuItems.Clear();
			DataGrid.HitTestInfo hitTest = dgContainerInventory.HitTest( e.X, e.Y );
			if (e.Button == MouseButtons.Right && hitTest.Type == DataGrid.HitTestType.Cell)
			{
				dgContainerInventory.CurrentRowIndex = hitTest.Row;
				DisplayContextMenu();
			}
		}

		private void dgContainerInventory_DoubleClick(object sender, System.EventArgs e)
		{
			AssignContainerFromContainerInventory();
		}

		private void dgContainerInventory_Click(object sender, System.EventArgs e)
		{
			if (dgContainerInventory.CurrentRowIndex >= 0 && dgContainerInventory.CurrentRowIndex < dataView_ci01_inv.Count)
			{
				txtContainerNum.Text = (string)dataView_ci01_inv[dgContainerInventory.CurrentRowIndex]["CI01_UNIT"];
			}
		}

		private void col_Compacted_ImageCellEventHandler( object sender, TxInterface.ImageCellEventArgs e)
		{
			DataView tableView = (DataView)((TxInterface.ImageColumn) sender).DataGridTableStyle.DataGrid.DataSource;
			if ( e.Row >= tableView.Count )
			{
				return;
			}

			if ( tableView[e.Row]["CI01_COMP"] != System.DBNull.Value && (bool)tableView[e.Row]["CI01_COMP"] == true)
			{
				e.Image = TxInterface.ImageHelper.readImage( "CheckMark.ico" );
			}
			else
			{
				e.Image = null;
			}
		}

		private void col_Castors_ImageCellEventHandler( object sender, TxInterface.ImageCellEventArgs e)
		{
			DataView tableView = (DataView)((TxInterface.ImageColumn) sender).DataGridTableStyle.DataGrid.DataSource;
			if ( e.Row >= tableView.Count )
			{
				return;
			}

			if ( tableView[e.Row]["CI01_CAST"] != System.DBNull.Value && (bool)tableView[e.Row]["CI01_CAST"] == true)
			{
				e.Image = TxInterface.ImageHelper.readImage( "CheckMark.ico" );
			}
			else
			{
				e.Image = null;
			}
		}

		private void col_Lock_ImageCellEventHandler( object sender, TxInterface.ImageCellEventArgs e)
		{
			DataView tableView = (DataView)((TxInterface.ImageColumn) sender).DataGridTableStyle.DataGrid.DataSource;
			if ( e.Row >= tableView.Count )
			{
				return;
			}

			if ( tableView[e.Row]["CI01_LOCK"] != System.DBNull.Value && (bool)tableView[e.Row]["CI01_LOCK"] == true)
			{
				e.Image = TxInterface.ImageHelper.readImage( "CheckMark.ico" );
			}
			else
			{
				e.Image = null;
			}
		}

		private void dataGrids_SizeChanged(object sender, System.EventArgs e)
		{
			ResizeColumns();
		}

        /// <summary>
        /// InitilizeContainerManagementControl.
        /// </summary>
        public void InitializeContainerManagementControl(TxService service, decimal numberOfLifts)
        {
            _currentService = service;
            _numberOfLifts = numberOfLifts;
            _originalContainerQuantity = _currentService.ContainerQuantity;

            RefreshService();

            FillContainerInventoryGrid();
            FillContainerAssignmentGrid();
            AddSlotsToContainerAssignmentGrid();
        }

        private void InitializeDatabase()
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            sqlCon_MELTEREN_COMP.ConnectionString = db.GetConnection().ConnectionString;
        }

        private void FillContainerInventoryGrid()
        {
            // Clear the table
            dsContainerMgmt.ci01_inv.Clear();

            // Generate the View and Refill the Table
            this.sqlSelect_ci01_inv.CommandText = GenerateSQLCommandForContainerInventory();
            this.sqlSelect_ci01_inv.Parameters.Clear();
            if (_currentService != null)
            {
                this.sqlSelect_ci01_inv.Parameters.AddWithValue("@servType", (object)_currentService.Type.Code ?? string.Empty);
            }
            this.sqlDA_ci01_inv.Fill(this.dsContainerMgmt, "ci01_inv");
        }

        private void FillContainerAssignmentGrid()
        {
            // Clear the table
            dsContainerMgmt.ci01_asgn.Clear();

            // Generate the View and Refill the Table
            this.sqlSelect_ci01_asgn.CommandText = GenerateSQLCommandForContainerAssignments();
            this.sqlDA_ci01_asgn.Fill(this.dsContainerMgmt, "ci01_asgn");
        }

        private void AddSlotsToContainerAssignmentGrid()
        {
            dataView_ci01_asgn.AllowNew = true;
            for (int i = 1; i <= _numberOfLifts; i++)
            {
                this.dsContainerMgmt.ci01_asgn.Addci01_asgnRow(this.dsContainerMgmt.ci01_asgn.Newci01_asgnRow());
            }
            dataView_ci01_asgn.AllowNew = false;
        }

        private void SetupFormatingEvents()
        {
            foreach ( DataGridColumnStyle gridColumn in tableStyle_ci01_inv.GridColumnStyles)
            {
                if (gridColumn is TextBoxColumn)
                {
                    TextBoxColumn textColumn = (TextBoxColumn) gridColumn;
                    textColumn.CellFormatHandler += new CellFormatEventHandler( ColumnBackAndForeColour );
                }
                else if (gridColumn is BoolColumn)
                {
                    BoolColumn boolColumn = (BoolColumn) gridColumn;
                    boolColumn.CellFormatHandler += new CellFormatEventHandler( ColumnBackAndForeColour );
                }
            }

            // Unassign Button Column
            this.col_asgn_Button.SetImageFormat += new ImageCellEventHandler( SetImage );

            // Set the data table column defaults to turn off null checking
            dsContainerMgmt.ci01_asgn.CI01_UNITColumn.DefaultValue = "";
            dsContainerMgmt.ci01_asgn.CI01_LOCKColumn.DefaultValue = false;
            dsContainerMgmt.ci01_asgn.CI01_CASTColumn.DefaultValue = false;
            dsContainerMgmt.ci01_asgn.CI01_COMPColumn.DefaultValue = false;
            dsContainerMgmt.ci01_asgn.CI01_SIZEColumn.DefaultValue = "";
            dsContainerMgmt.ci01_asgn.CI01_TYPEColumn.DefaultValue = "";
            dsContainerMgmt.ci01_asgn.CI02_ADATEColumn.DefaultValue = "";
            dsContainerMgmt.ci01_asgn.LIDTYPE_DESCColumn.DefaultValue = "";
        }

        private void ColumnBackAndForeColour( object source, CellFormatEventArgs e )
        {
            // Change the Foreground if assigned
            if ((string)dataView_ci01_inv[e.Row]["CI01_ASSIGNED"]== "ASSIGNED")
            {
                e.ForeBrush = Brushes.Red;
            }

            if (_highlightGrid && dgContainerInventory.CurrentRowIndex == e.Row)
            {
                e.BackBrush = new SolidBrush( Color.FromArgb(245,247,179));
            }
        }

        private void DisplayAssignedContainers( Boolean show )
        {
            if ( show )
            {
                dataView_ci01_inv.RowFilter = "";
            }
            else
            {
                dataView_ci01_inv.RowFilter = "CI01_ASSIGNED = 'UNASSIGNED'";
            }
        }

        private string GenerateSQLCommandForContainerAssignments()
        {
            string strSQL = @" SELECT 
	                CI01_UNIT, 
	                CI01_TYPE, 
	                CD16_DESC,  
	                RTRIM( CAST( CI01_SIZE AS VARCHAR ) + ' ' + ISNULL( CD04_DESC, '' ) ) AS CI01_SIZE, 
	                CI01_COMP, 
	                CI01_LIDS, 
	                LIDTYPE_DESC, 
	                CI01_LOCK, 
	                CI01_CAST, 
	                CI02_ADATE, 
	                'BUTTON' AS CI01_BTN  
                FROM 
	                ci01  
                INNER JOIN ci02 ON ( CI01_UNIT = CI02_UNIT AND CI02_UDATE IS NULL )  
                LEFT OUTER JOIN cd16 ON CI01_TYPE = CD16_CODE  
                LEFT OUTER JOIN MELTEREN_DATA.dbo.LIDTYPE ON CI01_LIDS = LIDTYPE_CODE  
                LEFT OUTER JOIN cd04 ON CI01_UOM = CD04_CODE  
                WHERE 
	                CI02_CUST = " + _currentService.Customer.Number + @"  AND 
	                CI02_SITE = " + _currentService.Site.Number + @" AND 
	                CI02_SERV = " + _currentService.Number + @" ";
            return strSQL;
        }

        private string GenerateSQLCommandForContainerInventory()
        {
            string strSQL = " select " +
                                @"
	                * 
                from
                (
	                SELECT DISTINCT 
		                CASE 
			                WHEN 
				                (CI02_UDATE is null and CI02_ADATE IS NOT NULL)
				                or 
				                CI01_TRUK is not null  
			                THEN 
				                'ASSIGNED' 
			                ELSE 
				                CASE 
					                WHEN 
						                ci01_AVBL = 1 
					                THEN 
						                'UNASSIGNED' 
                                    ELSE
                                        NULL
				                END 
		                END AS CI01_ASSIGNED, 
		                ci01.CI01_UNIT, 
		                ci01.CI01_TYPE,
		                cd30_desc, 
		                cd16.CD16_DESC,  
		                RTRIM( CAST( CI01_SIZE AS VARCHAR ) + ' ' + ISNULL( CD04_DESC, '' ) ) AS CI01_SIZE, 
		                ci01.CI01_COMP, 
		                ci01.CI01_AVBL, 
		                ci01.CI01_CAST, 
		                ci01.CI01_LIDS, 
		                MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_DESC, 
		                ci01.CI01_LOCK  
	                FROM 
		                ci01  
	                left join ci02 on CI02_UNIT = Ci01_UNIT and CI02_UDATE is null and CI02_ADATE IS NOT NULL
	                LEFT OUTER JOIN cd16 ON ci01.CI01_TYPE = cd16.CD16_CODE " +
                    (_currentService != null ? " INNER JOIN rm00b ON ci01.CI01_TYPE = RM00B_CONT AND RM00B_SERV = @servType " : " ") +
                    @"LEFT OUTER JOIN MELTEREN_DATA.dbo.LIDTYPE ON ci01.CI01_LIDS = MELTEREN_DATA.dbo.LIDTYPE.LIDTYPE_CODE  
	                LEFT OUTER JOIN cd04 ON CI01_UOM = CD04_CODE  
	                LEFT OUTER JOIN cd30 ON CI01_YARD = CD30_CODE  
                )  a  
                where 
	                CI01_ASSIGNED is not null
                ORDER BY 
	                CI01_UNIT ";
            return strSQL;
        }

        private void AssignContainerFromContainerInventory()
        {
            if (_highlightGrid)
            {
                if ((string)dataView_ci01_inv[dgContainerInventory.CurrentRowIndex]["CI01_ASSIGNED"] == "UNASSIGNED")
                {
                    string containerNumber = (string)dataView_ci01_inv[dgContainerInventory.CurrentRowIndex]["CI01_UNIT"];
                    DateTime assignDate = DateTime.Today;
                    dlgSelectDate dialog = new dlgSelectDate( DateTime.Today, containerNumber, _currentService.Customer.Number, _currentService.Site.Number, _currentService.Number );

                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        assignDate = dialog.selectedDate;
                        dialog.Dispose();
                    }
                    else
                    {
                        dialog.Dispose();
                        TxMessageDialog.Show("Assign Canceled", "Assign Container");
                        return;
                    }

                    TxContainer container = new TxContainer( containerNumber );
                    if (container.AssignContainerToService( _currentService.Customer.Number, _currentService.Site.Number, _currentService.Number, true, assignDate, 0 ))
                    {
                        // Log event
                        TxLog.WriteEventLog( TxLog.LogTypes.DatabaseUpdates, string.Format("Container {0}: Container assigned to service {1} with an assigned date of {2}", MelveZo.CommonUtility.CheckSingleQuotation( containerNumber ), _currentService.Customer.Number + "-" + _currentService.Site.Number + "-" + _currentService.Number, assignDate.ToShortDateString()));

                        // Android
                        if (User.bAndroid && TxAndroid.AndroidCompany)
                        {
                            TxAndroid android = new TxAndroid();
                            android.AssignContainerToService( _currentService.Customer.Number, _currentService.Site.Number, _currentService.Number);
                        }

                        this.RefreshService();
                        FillContainerInventoryGrid();

                        _numberOfLifts--;
                        this.ContainerInventoryChanged();
                        this.InitializeContainerManagementControl(_currentService, _numberOfLifts);
                    }
                }
                else
                {
                    TxMessageDialog.Show("Container '" + txtContainerNum.Text + "' can not be assigned to the current service because it is already being used.\nTo use this container, you must first 'Unassign' it from its current activity.", "Unable To Assign");
                }
            }
            else
            {
                TxMessageDialog.Show( "A container must be selected before an assignment can be made.", "Select Container", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void UnassignContainerFromContainerInventory()
        {
            string containerNumber = (string)dataView_ci01_inv[dgContainerInventory.CurrentRowIndex]["CI01_UNIT"];
            DialogResult result = TxMessageDialog.Show("Are you sure you want to unassign Container '" + containerNumber + "' from its current assignment?", "Confirm Unassignment", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Use the selected container
                TxContainer container = new TxContainer( containerNumber );

                // Update on the fly
                if (container.CurrentActivity.Customer == _currentService.Customer.Number &&
                    container.CurrentActivity.Site == _currentService.Site.Number &&
                    container.CurrentActivity.Service == _currentService.Number)
                {
                    _numberOfLifts++;
                }

                // Log event
                string strCust = container.CurrentActivity.Customer.ToString();
                string strSite = container.CurrentActivity.Site.ToString();
                string strServ = container.CurrentActivity.Service.ToString();
                container.UnassignContainerFromCurrentService();
                TxLog.WriteEventLog( TxLog.LogTypes.DatabaseUpdates, string.Format( "Container {0}: Container removed from service {1} on {2}", MelveZo.CommonUtility.CheckSingleQuotation( container.UnitNumber ), strCust + "-" + strSite + "-" + strServ, DateTime.Today.ToShortDateString()) );

                RefreshService();

                // Android
                if (User.bAndroid && TxAndroid.AndroidCompany)
                {
                    TxAndroid android = new TxAndroid();
                    android.UnassignContainerFromService(_currentService.Customer.Number, _currentService.Site.Number, _currentService.Number);
                }

                FillContainerInventoryGrid();

                this.ContainerInventoryChanged();
                this.InitializeContainerManagementControl(_currentService, _numberOfLifts);
            }
        }

        private void UnassignContainerFromContainerAssignment()
        {
            string yard = "";
            string containerNumber = (string)dataView_ci01_asgn[dgCurrentAssignments.CurrentRowIndex]["CI01_UNIT"];
            DialogResult result = TxMessageDialog.Show( "Are you sure you want to unassign Container '" + containerNumber + "' from its current assignment?", "Confirm Unassignment", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                frmChooseYard yardForm = new frmChooseYard( "Unassign" );
                if (!yardForm.MultipleYards || yardForm.ShowDialog() == DialogResult.OK)
                {
                    yard = yardForm.Yard;
                }

                if (yard != "")
                {
                    TxContainer container = new TxContainer( containerNumber );

                    // Android
                    if (User.bAndroid && TxAndroid.AndroidCompany)
                    {
                        TxAndroid android = new TxAndroid();
                        android.UnassignContainerFromService(container.CurrentActivity.Customer, container.CurrentActivity.Site, container.CurrentActivity.Service);
                    }

                    container.UnassignContainerFromCurrentService();
                    TxLog.WriteEventLog( TxLog.LogTypes.DatabaseUpdates, string.Format("Container {0}: Container removed from service {1} on {2}", MelveZo.CommonUtility.CheckSingleQuotation( container.UnitNumber ), _currentService.Customer.Number + "-" + _currentService.Site.Number + "-" + _currentService.Number, DateTime.Today.ToShortDateString()) );
                    container.AssignYard( yard );

                    _numberOfLifts++;
                    this.RefreshService();
                    FillContainerInventoryGrid();

                    this.ContainerInventoryChanged();
                    this.InitializeContainerManagementControl(_currentService, _numberOfLifts);
                }
            }
        }

        private void DisplayContextMenu()
        {
            // Only assigned containers will display the "unassign button"
            if ((string)dataView_ci01_inv[dgContainerInventory.CurrentRowIndex]["CI01_ASSIGNED"] == "ASSIGNED")
            {
                TxInterface.MenuItemEx unassignMenuItem = new MenuItemEx( "Unassign Container", new EventHandler(menuItem_Unassign_Click));
                contextMenu_inventory.MenuItems.Add( unassignMenuItem );
            }
        }

        private void SetImage(object sender, ImageCellEventArgs e)
        {
            if (dataView_ci01_asgn[e.Row]["CI01_BTN"] != System.DBNull.Value)
            {
                e.Image = TxInterface.ImageHelper.readImage( "btn_Unassign.GIF" );
            }
        }

        private void RefreshService()
        {
            _currentService.RefreshServiceFromDatabase();
            lblCustSite.Text = _currentService.Customer.Number.ToString() + " - " + _currentService.Site.Number.ToString() + " " + _currentService.Site.Name;
            lblService.Text = _currentService.Number.ToString() + " - " + _currentService.Type.Description + " " + _currentService.ContainerSize.ToString() + " " + _currentService.UnitOfMeasure.Description;
            if (_currentService.ContainerCompacted)
            {
                lblService.Text += " Compacted";
            }

            lblQuantity.Text = _currentService.ContainerQuantity.ToString();
        }

        private void ResizeColumns()
        {
        }

        protected void ContainerInventoryChanged()
        {
            if (OnContainerInventoryChanged != null)
            {
                OnContainerInventoryChanged(this, new EventArgs());
            }
        }
    }
}
