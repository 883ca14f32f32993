/*
 * A user control that fills the panel it is given and lists closed tickets in a date range, with
 * optional facility, customer-number and ticket-number filters, and exposes the chosen ticket's id
 * through the public ticket field. On load it sets the range from the first of the current month
 * to today, fills the facility combo, then builds a SQL string from the filter controls and binds
 * the resulting view to the grid. Leaving a filter box, validating a date, changing the facility
 * or picking a customer in the search dialog rebuilds the query and rebinds. A click on a grid
 * cell stores that row's id, void tickets are drawn in red, and bLoading holds back date-driven
 * reloads until loading ends.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using TxInterface;
using MelveZo;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ReprintTickets
{
	/// <summary>Displays a list of all tickets and allows user to reprint any selected ticket.</summary>
	public class ucReprintTickets : ucBase
	{
		/// <summary>
		/// View bound to the grid, replaced on every reload; SelectTicket and ColourInActiveCells
		/// index it by grid row position.
		/// </summary>
		private System.Data.DataView dv = new DataView();
		private TableStylesCollection tsTickets;
		private TextBoxColumn colID;
		private TextBoxColumn colTicket;
		private TextBoxColumn colDateTime;
		private TextBoxColumn colFacility;
		private TextBoxColumn colVehicle;
		private TextBoxColumn colContract;
		private TextBoxColumn colCustomer;
		private TxDataGrid dgTickets;
    /// <summary>
    /// Stays true until Load finishes, or until the start date moves off its first-of-month
    /// default; the date Validated handlers do nothing while it is true.
    /// </summary>
    private bool bLoading = true;

		/// <summary>
		/// Holds -1 when the last reload returned no rows, otherwise the LF05H_ID of the first row
		/// after a reload or of the last clicked row.
		/// </summary>
		public int ticket = -1;
		private string strSql;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDate;
		private TxMaskedTextBox txtCustomer;
		private System.Windows.Forms.Label label2;
		private TxMaskedTextBox txtTicketNumber;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox gbDates;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private TxInterface.ComboBox cmbFacility;
		private System.Windows.Forms.Button btnSearch;
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>Constructor.</summary>
		/// <param name="parent">Parent control.</param>
		public ucReprintTickets(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The parent must be non-null because its size is read next; the control is placed at
			// the parent's origin and sized to cover it.
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height); 
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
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

		/// <summary>Required method for Designer support - do not modify
		/// the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			dgTickets = new TxDataGrid();
			tsTickets = new TableStylesCollection();
			colID = new TxInterface.TextBoxColumn();
			colTicket = new TxInterface.TextBoxColumn();
			colDateTime = new TxInterface.TextBoxColumn();
			colFacility = new TxInterface.TextBoxColumn();
			colVehicle = new TxInterface.TextBoxColumn();
			colContract = new TxInterface.TextBoxColumn();
			colCustomer = new TxInterface.TextBoxColumn();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtCustomer = new TxInterface.TxMaskedTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTicketNumber = new TxInterface.TxMaskedTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.gbDates = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmbFacility = new TxInterface.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgTickets)).BeginInit();
			this.gbDates.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgTickets
			// 
			this.dgTickets.AllowColumnMoving = false;
			this.dgTickets.AllowColumnResizing = true;
			this.dgTickets.AllowMouseWheelScroll = true;
			this.dgTickets.AllowRowDelete = false;
			this.dgTickets.AllowRowMoving = false;
			this.dgTickets.AllowRowResizing = false;
			this.dgTickets.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.dgTickets.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgTickets.CannotMoveRowsBefore = -1;
			this.dgTickets.CaptionFont = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Bold);
			this.dgTickets.CaptionVisible = false;
			this.dgTickets.CatchCmdKeys = false;
			this.dgTickets.DataMember = "";
			this.dgTickets.FlatMode = true;
			this.dgTickets.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.dgTickets.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgTickets.HScrollPosition = 0;
			this.dgTickets.IgnoreMiddleClick = false;
			this.dgTickets.IntelligentContextMenu = null;
			this.dgTickets.KeyboardComboBox = false;
			this.dgTickets.Location = new System.Drawing.Point(4, 108);
			this.dgTickets.Name = "dgTickets";
			this.dgTickets.OnlyDoubleClickOnCell = true;
			this.dgTickets.OnlySelectEntireRow = true;
			this.dgTickets.OnlySelectOneRow = true;
			this.dgTickets.OnlySingleClickOnCell = false;
			this.dgTickets.RequireMouseDownBeforeMouseUp = false;
			this.dgTickets.RightMouseSelects = false;
			this.dgTickets.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dgTickets.SelectEntireRowOnCellClick = true;
			this.dgTickets.Size = new System.Drawing.Size(608, 412);
			this.dgTickets.TabIndex = 2;
			this.dgTickets.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								 this.tsTickets});
			this.dgTickets.VScrollPosition = 0;
			this.dgTickets.Click += new System.EventHandler(this.dgTickets_Click);
			// 
			// tsTickets
			// 
			this.tsTickets.DataGrid = this.dgTickets;
			this.tsTickets.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																										 this.colID,
																										 this.colTicket,
																										 this.colDateTime,
																										 this.colFacility,
																										 this.colVehicle,
																										 this.colContract,
																										 this.colCustomer});
			this.tsTickets.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
			this.tsTickets.HeaderForeColor = System.Drawing.Color.White;
			this.tsTickets.MappingName = "LF05H";
			this.tsTickets.RowHeadersVisible = false;
			this.tsTickets.SelectionBackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.tsTickets.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colID
			// 
			this.colID.CellFormatHandler = null;
			this.colID.ColumnNumber = 0;
			this.colID.Format = "";
			this.colID.FormatInfo = null;
			this.colID.IsPhoneNumber = false;
			this.colID.MakeCellsUnEditable = false;
			this.colID.MappingName = "LF05H_ID";
			this.colID.NullText = "";
			this.colID.Width = 0;
			// 
			// colTicket
			// 
			this.colTicket.CellFormatHandler = null;
			this.colTicket.ColumnNumber = 1;
			this.colTicket.Format = "";
			this.colTicket.FormatInfo = null;
			this.colTicket.HeaderText = "Ticket #";
			this.colTicket.IsPhoneNumber = false;
			this.colTicket.MakeCellsUnEditable = true;
			this.colTicket.MappingName = "LF05H_NUMB";
			this.colTicket.NullText = "";
			this.colTicket.ReadOnly = true;
			this.colTicket.Width = 35;
			// 
			// colDateTime
			// 
			this.colDateTime.CellFormatHandler = null;
			this.colDateTime.ColumnNumber = 2;
			this.colDateTime.Format = "MM/dd/yy hh:mm tt";
			this.colDateTime.FormatInfo = null;
			this.colDateTime.HeaderText = "Date & Time";
			this.colDateTime.IsPhoneNumber = false;
			this.colDateTime.MakeCellsUnEditable = true;
			this.colDateTime.MappingName = "TicketDateTime";
			this.colDateTime.NullText = "";
			this.colDateTime.ReadOnly = true;
			this.colDateTime.Width = 75;
			// 
			// colFacility
			// 
			this.colFacility.CellFormatHandler = null;
			this.colFacility.ColumnNumber = 3;
			this.colFacility.Format = "";
			this.colFacility.FormatInfo = null;
			this.colFacility.HeaderText = "Facility";
			this.colFacility.IsPhoneNumber = false;
			this.colFacility.MakeCellsUnEditable = true;
			this.colFacility.MappingName = "LM01_NAME";
			this.colFacility.NullText = "";
			this.colFacility.ReadOnly = true;
			this.colFacility.Width = 150;
			// 
			// colVehicle
			// 
			this.colVehicle.CellFormatHandler = null;
			this.colVehicle.ColumnNumber = 4;
			this.colVehicle.Format = "";
			this.colVehicle.FormatInfo = null;
			this.colVehicle.HeaderText = "Vehicle";
			this.colVehicle.IsPhoneNumber = false;
			this.colVehicle.MakeCellsUnEditable = true;
			this.colVehicle.MappingName = "TR01LF_DESC";
			this.colVehicle.NullText = "";
			this.colVehicle.ReadOnly = true;
			this.colVehicle.Width = 120;
			// 
			// colContract
			// 
			this.colContract.CellFormatHandler = null;
			this.colContract.ColumnNumber = 5;
			this.colContract.Format = "";
			this.colContract.FormatInfo = null;
			this.colContract.HeaderText = "Contract";
			this.colContract.IsPhoneNumber = false;
			this.colContract.MakeCellsUnEditable = true;
			this.colContract.MappingName = "LF10H_DESC";
			this.colContract.NullText = "";
			this.colContract.ReadOnly = true;
			this.colContract.Width = 120;
			// 
			// colCustomer
			// 
			this.colCustomer.CellFormatHandler = null;
			this.colCustomer.ColumnNumber = 6;
			this.colCustomer.Format = "";
			this.colCustomer.FormatInfo = null;
			this.colCustomer.HeaderText = "Customer";
			this.colCustomer.IsPhoneNumber = false;
			this.colCustomer.MakeCellsUnEditable = true;
			this.colCustomer.MappingName = "CM03_NAME";
			this.colCustomer.NullText = "";
			this.colCustomer.ReadOnly = true;
			this.colCustomer.Width = 130;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(100, 64);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(202, 21);
			this.dtEndDate.TabIndex = 1;
			this.dtEndDate.Validated += new System.EventHandler(this.dtEndDate_Validated);
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(100, 36);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(202, 21);
			this.dtStartDate.TabIndex = 0;
			this.dtStartDate.Validated += new System.EventHandler(this.dtStartDate_Validated);
			this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Location = new System.Drawing.Point(64, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "To";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDate
			// 
			this.lblDate.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.lblDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDate.Location = new System.Drawing.Point(52, 38);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(44, 16);
			this.lblDate.TabIndex = 5;
			this.lblDate.Text = "From";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCustomer
			// 
			this.txtCustomer.AllowNegetives = false;
			this.txtCustomer.AllowNullValue = false;
			this.txtCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomer.DefaultMeridiem = "AM";
			this.txtCustomer.Location = new System.Drawing.Point(424, 48);
			this.txtCustomer.Masked = TxInterface.Mask.Integer;
			this.txtCustomer.MaxDecimalPlaces = 0;
			this.txtCustomer.MaxIntegerPlaces = 6;
			this.txtCustomer.Name = "txtCustomer";
			this.txtCustomer.Size = new System.Drawing.Size(68, 21);
			this.txtCustomer.TabIndex = 6;
			this.txtCustomer.Text = "";
			this.txtCustomer.UnMaskedText = null;
			this.txtCustomer.UseErrorNotification = true;
			this.txtCustomer.Leave += new System.EventHandler(this.txtCustomer_Leave);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Location = new System.Drawing.Point(348, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Customer #:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTicketNumber
			// 
			this.txtTicketNumber.AllowNegetives = false;
			this.txtTicketNumber.AllowNullValue = false;
			this.txtTicketNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTicketNumber.DefaultMeridiem = "AM";
			this.txtTicketNumber.Location = new System.Drawing.Point(424, 72);
			this.txtTicketNumber.Masked = TxInterface.Mask.Integer;
			this.txtTicketNumber.MaxDecimalPlaces = 0;
			this.txtTicketNumber.MaxIntegerPlaces = 7;
			this.txtTicketNumber.Name = "txtTicketNumber";
			this.txtTicketNumber.Size = new System.Drawing.Size(68, 21);
			this.txtTicketNumber.TabIndex = 8;
			this.txtTicketNumber.Text = "";
			this.txtTicketNumber.UnMaskedText = null;
			this.txtTicketNumber.UseErrorNotification = true;
			this.txtTicketNumber.Leave += new System.EventHandler(this.txtTicketNumber_Leave);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Location = new System.Drawing.Point(348, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Ticket #:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbDates
			// 
			this.gbDates.Controls.Add(this.groupBox1);
			this.gbDates.Location = new System.Drawing.Point(4, 8);
			this.gbDates.Name = "gbDates";
			this.gbDates.Size = new System.Drawing.Size(324, 92);
			this.gbDates.TabIndex = 10;
			this.gbDates.TabStop = false;
			this.gbDates.Text = "Ticket Date Range";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(340, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(324, 80);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Ticket Date Range";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnSearch);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.cmbFacility);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(336, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(276, 92);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Filters";
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(340, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(324, 80);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Ticket Date Range";
			// 
			// cmbFacility
			// 
			this.cmbFacility.AllowDropListBoundChange = false;
			this.cmbFacility.AutoDropDownWidthSizing = true;
			this.cmbFacility.ComboBoxArrow = System.Drawing.Color.Black;
			this.cmbFacility.ComboBoxBackground = System.Drawing.Color.White;
			this.cmbFacility.ComboBoxBorder = System.Drawing.Color.Black;
			this.cmbFacility.ComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbFacility.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbFacility.ComboBoxSelection = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(247)), ((System.Byte)(179)));
			this.cmbFacility.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
			this.cmbFacility.ComboItemFormatHandler = null;
			this.cmbFacility.DisabledComboBoxArrow = System.Drawing.Color.Black;
			this.cmbFacility.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
			this.cmbFacility.DisabledComboBoxBorder = System.Drawing.Color.Black;
			this.cmbFacility.DisabledComboBoxButton = System.Drawing.Color.LightGray;
			this.cmbFacility.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
			this.cmbFacility.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFacility.DropDownWithSpace = true;
			this.cmbFacility.EmptyDisplayMember = "";
			this.cmbFacility.EmptyValue = false;
			this.cmbFacility.EmptyValueMember = "";
			this.cmbFacility.HighlightComboBoxArrow = System.Drawing.Color.Black;
			this.cmbFacility.HighlightComboBoxBackground = System.Drawing.Color.White;
			this.cmbFacility.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
			this.cmbFacility.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(198)), ((System.Byte)(172)));
			this.cmbFacility.InactiveField = "";
			this.cmbFacility.Location = new System.Drawing.Point(88, 16);
			this.cmbFacility.Name = "cmbFacility";
			this.cmbFacility.Size = new System.Drawing.Size(180, 22);
			this.cmbFacility.TabIndex = 13;
			this.cmbFacility.SelectedIndexChanged += new System.EventHandler(this.cmbFacility_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.label4.Font = new System.Drawing.Font("Tahoma", (float)8.25, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 12;
			this.label4.Text = "Facility:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Location = new System.Drawing.Point(192, 40);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.TabIndex = 14;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// ucReprintTickets
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtTicketNumber);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtCustomer);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.dgTickets);
			this.Controls.Add(this.gbDates);
			this.Controls.Add(this.groupBox2);
			this.Name = "ucReprintTickets";
			this.Load += new System.EventHandler(this.ucReprintTickets_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgTickets)).EndInit();
			this.gbDates.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		/// <summary>Initializes the grid control.</summary>
		private void InitializeGrid()
		{
			// Reads the current filter controls each time, so every reload reflects whatever the
			// date pickers, combo and text boxes hold at that moment.
			strSql = BuildGridString();  
			dv = this._m_dbCompany.GetDataView(strSql, "LF05H");

      // A reload discards any earlier click and points ticket back at the first row, or at -1 when
      // nothing matched.
      if (dv.Count == 0)
      { ticket = -1; }
      else
      { ticket = (int)dv[0]["LF05H_ID"]; }
			
			dv.AllowNew		 = false;
			dv.AllowDelete = false;
			dgTickets.DataSource = dv;

      // One percentage per column in grid order, with 0 keeping the id column hidden;
      // 0+10+18+12+16+19+25 adds up to 100.
      dgTickets.PercentageSizeColumns(new int[]{0,10,18,12,16,19,25});

      // Each reload removes the handler before adding it, so every column keeps a single copy.
      colID.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colID.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colTicket.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colTicket.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colDateTime.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colDateTime.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colFacility.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colFacility.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colVehicle.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colVehicle.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colContract.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colContract.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
      colCustomer.CellFormatHandler -= new CellFormatEventHandler(ColourInActiveCells);
      colCustomer.CellFormatHandler += new CellFormatEventHandler(ColourInActiveCells);
		}

    /// <summary>Sets the grid fill dialog selection string.</summary>
    private string BuildGridString()
    {
      // Dates are formatted as invariant yyyyMMdd so SQL reads them the same under any culture.
      // The end is pushed one day forward so the whole end day is covered: an end date D becomes
      // midnight of D+1, and because BETWEEN is inclusive, a ticket stamped exactly at that
      // midnight also matches. The derived table lets the WHERE clause use the TicketDateTime
      // alias, which is the inbound time when LF05H_INBOUND is 1 and the outbound time otherwise.
      // DISTINCT removes repeats of a ticket that the LF05D join would create.
      string BaseString = " declare @startdate smalldatetime, @enddate smalldatetime " +
                          " set @startdate ='" + dtStartDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' " +
                          " set @enddate = dateadd(day,1,'" + dtEndDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' ) " +
                          " select * from ( SELECT distinct LF05H_ID, " +
                          " LF05H_NUMB,CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END AS TicketDateTime," +
                          "	lm01_name, tr01lf_desc, LF10H_DESC, cm03_name, lf05h_void, lf05h_closed, lf05h_cust, lf05h_fcty" +
                          " from lf05h " +
                          " LEFT OUTER JOIN CM03 " +
                          " ON CM03_CUST = LF05H_CUST " +
                          "	LEFT OUTER JOIN TR01LF " +
                          "	ON TR01LF_ID = LF05H_TRUK " +
                          "	LEFT OUTER JOIN LM01 " +
                          "	ON LF05H_FCTY = LM01_DSTE " +
                          " LEFT OUTER JOIN LF05D " +
                          " ON LF05H_ID = LF05D_LINK " +
                          "	LEFT OUTER JOIN LF10H " +
                          "	ON LF05H_JOB = LF10H_ID " +
                          ")lf05h " +
                          " where TicketDateTime between @startdate and @enddate AND lf05h_closed = 1";
      // The "All Facilities" row carries a null value, so choosing it adds no facility condition;
      // a real facility code has its single quotes doubled before it is embedded.
      if (this.cmbFacility.SelectedValue != DBNull.Value)
      {
        BaseString += " and lf05h_fcty = '" + this.cmbFacility.SelectedValue.ToString().Replace("'", "''") + "'";
      }
      int customerNumber;
      // Empty or non-numeric text adds no customer condition; only the parsed integer is written
      // into the SQL.
      if (txtCustomer.Text != "" && int.TryParse(txtCustomer.Text, out customerNumber))
      {
        BaseString += " and lf05h_cust = " + customerNumber.ToString();
      }
      int ticketNumber;
      // Handled the same way as the customer filter: an unparsable ticket number leaves the
      // results unfiltered by number.
      if (txtTicketNumber.Text != "" && int.TryParse(txtTicketNumber.Text, out ticketNumber))
      {
        BaseString += " and lf05h_numb = " + ticketNumber.ToString();
      }
      
      return BaseString;     
    }

    /// <summary>Changes the color of the Current Cell.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Cell format Event Handler</param>
    private void ColourCell(object sender, CellFormatEventArgs e)
		{
      // The current row gets the same pale yellow as the table style's selection colour, and every
      // other row is painted white.
      if (e.Row == dgTickets.CurrentRowIndex)
        e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
      else
        e.BackBrush = new SolidBrush(Color.White);
		}

		/// <summary>Initializes the grid's cell format.</summary>
		private void InitGridFormat()
		{
      // Adds ColourCell only once, from Load, to six columns (not colID), which by then already
      // carry ColourInActiveCells; both set the same back brush, so the row highlight is the same
      // whichever runs.
      colContract.CellFormatHandler += new CellFormatEventHandler(ColourCell);
			colCustomer.CellFormatHandler += new CellFormatEventHandler(ColourCell);
      colFacility.CellFormatHandler += new CellFormatEventHandler(ColourCell);
			colVehicle.CellFormatHandler += new CellFormatEventHandler(ColourCell);
			colDateTime.CellFormatHandler += new CellFormatEventHandler(ColourCell);
      colTicket.CellFormatHandler += new CellFormatEventHandler(ColourCell);
		}


		/// <summary>Sets the selected ticket.</summary>
		private void SelectTicket()
		{
			// The position is taken from the cursor when the click is handled, not from event
			// arguments.
			System.Windows.Forms.DataGrid.HitTestInfo hitInfo; 

			//Get hitinfo instance
			hitInfo = dgTickets.HitTest(dgTickets.PointToClient (Cursor.Position)); 
      
			//Make sure we are clicking on a cell and not the header row etc..
			if (hitInfo.Type != System.Windows.Forms.DataGrid.HitTestType.Cell) 
			{ return; }

			DataRowView drv;
			// Assumes the grid's row order matches dv's order.
			drv = dv[hitInfo.Row];

      ticket = (int)drv["LF05H_ID"];                     
		}


    /// <summary>Changes format of the cell if the ticket is void</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Cell format Event Handler.</param>
    protected void ColourInActiveCells(object sender, CellFormatEventArgs e)
    {
      // The row is bounds-checked before the void flag is read; a void ticket gets a red
      // foreground in every column that carries this handler.
      if (((e.Row < dv.Table.Rows.Count)) && ((bool)dv[e.Row]["lf05h_void"] == true))
        e.ForeBrush = Brushes.Red;

      if (e.Row == dgTickets.CurrentRowIndex)
        e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
      else
        e.BackBrush = new SolidBrush(Color.White);
    }


    /// <summary>Colours Facilities that are red if they are in-"active".</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ComboItemFormatEventArgs"/> instance containing the event data.</param>
    private void ColourFacilities(object sender, ComboItemFormatEventArgs e)
    {
      // Only facilities whose LM01_ACTIVE reads "0" turn red; the "All Facilities" row has active
      // 1 and never does.
      if (((DataView)cmbFacility.DataSource)[e.Index]["LM01_ACTIVE"].ToString() == "0")
        e.ForeBrush = Brushes.Red;
    }


    /// <summary>
    /// The UNION adds a null-valued "All Facilities" row with active 1. The final ORDER BY sorts
    /// the whole union by name, so that row takes its alphabetical place rather than always coming
    /// first. Facilities are limited to LM01_OWN equal to User.iHaulIt.
    /// </summary>
    private void SetupFacilityCombo()
    {
      DataTable dtTable = _m_dbCompany.GetDataSet(" select null as lm01_dste, 'All Facilities' as lm01_name, 1 as lm01_active union" +
      			" SELECT lm01_dste, lm01_name, lm01_active FROM LM01 WHERE LM01_OWN=" + User.iHaulIt + " ORDER BY lm01_name", "lm01").Tables[0];
      cmbFacility.DataSource = dtTable.DefaultView;
      cmbFacility.DisplayMember = "lm01_name";
      cmbFacility.ValueMember = "lm01_dste";
      cmbFacility.ComboItemFormatHandler += new ComboItemFormatEventHandler(ColourFacilities);
    }



		/// <summary>Handles the Load event of the ucReprintTickets control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void ucReprintTickets_Load(object sender, System.EventArgs e)
		{
			// These settings override several designer values, such as turning off whole-row
			// selection on cell click and column resizing.
			dgTickets.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dgTickets.ReadOnly = true;
      dgTickets.SelectEntireRowOnCellClick = false;
      dgTickets.AllowMouseWheelScroll = true;
      dgTickets.AllowColumnResizing = false;

      // Steps back Day-1 days to reach the first of the month; on the 15th, for example, it
      // subtracts 14 days.
      dtStartDate.Value = DateTime.Today.AddDays((DateTime.Today.Day - 1) * -1);
      dtEndDate.Value   = DateTime.Today;

      // The combo is filled before the first query so that BuildGridString can read its
      // SelectedValue.
      SetupFacilityCombo();
      
      InitializeGrid();
			InitGridFormat();
      if (dv.Count > 0)
        ticket = (int)dv[0]["LF05H_ID"];
      // From here on, the date Validated handlers reload the grid.
      bLoading = false;
		}

    /// <summary>Handles the dgTickets Click event.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void dgTickets_Click(object sender, System.EventArgs e)
    {
      SelectTicket();
    }

    /// <summary>
    /// Handles the Validated event of the dtEndDate control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
    private void dtEndDate_Validated(object sender, EventArgs e)
    {
      // While loading, the start-versus-end check and the reload are both skipped.
      if (!bLoading)
      {
        // When the end date falls before the start date, no reload happens: the end date is reset
        // to today, the start date is also reset if it is still later, and focus returns to the
        // end picker.
        if (dtStartDate.Value > dtEndDate.Value)
        {
          MelveZo.MessageDialogs.TxMessageDialog.Show("The End Date cannot precede the Start Date!", "Date Warning");
          dtEndDate.Value = DateTime.Today;
          if (dtStartDate.Value > dtEndDate.Value)
          { dtStartDate.Value = DateTime.Today; }
          dtEndDate.Focus();
        }
        else
          InitializeGrid();
      }

    }

    /// <summary>Handles the Validated event of the dtStartDate control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void dtStartDate_Validated(object sender, System.EventArgs e)
    {
      // Reloads without comparing against the end date; only the end picker's handler checks the
      // order.
      if (!bLoading)
      {
        InitializeGrid();
      }
    }

    /// <summary>
    /// Compares against the same first-of-month value Load assigns, so Load's own assignment leaves
    /// bLoading set while any other start date clears it.
    /// </summary>
    private void dtStartDate_ValueChanged(object sender, EventArgs e)
    {
      //this is to fix when they open the page it sets the end date automatically which syncs everything up
      if (dtStartDate.Value != DateTime.Today.AddDays((DateTime.Today.Day - 1) * -1))
        bLoading = false;
    }

    /// <summary>Handles the Leave event of the txtCustomer control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void txtCustomer_Leave(object sender, System.EventArgs e)
    {
      // Reloads every time focus leaves the box, whether or not the text changed.
      InitializeGrid();
    }

    /// <summary>Handles the Leave event of the txtTicketNumber control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void txtTicketNumber_Leave(object sender, System.EventArgs e)
    {
      InitializeGrid();
    }

    /// <summary>Handles the SelectedIndexChanged event of the cmbFacility control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void cmbFacility_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Fires on every selection change, and each one runs a new query.
      InitializeGrid();
    }

    /// <summary>Searches for a customer number that matches the information Entered.</summary>
    private void SearchCustomerDialog()
    {
      // The search dialog's settings are static and shared, so they are reset before each use: no
      // preset text, no automatic search, customer results only.
      SearchDialog.frmSearchDlg.SearchString = "";
      SearchDialog.frmSearchDlg.DoSearch = false;

      // set the return type
      SearchDialog.frmSearchDlg.ReturnType = SearchDialog.SearchResult.ReturnTypes.Customer;

      // set the object display parameters
      SearchDialog.frmSearchDlg.DisplayCustomer = true;
      SearchDialog.frmSearchDlg.DisplaySite = false;
      SearchDialog.frmSearchDlg.DisplayService = false;

      // show the search dialog
      WMessage.SendCommandMessage(Handle.ToInt32(), WMessage.WIN_WPARAM_TYPE.wParam_2);

      // if the user performed a search, and did not cancel it...
      if (SearchDialog.frmSearchDlg.SearchResult != null)
        if ((SearchDialog.frmSearchDlg.SearchResult.CustomerID > 0))
        {
          // A result counts only when its CustomerID is above zero; the customer number then goes
          // into the filter box and the grid reloads with that customer.
          txtCustomer.Text = SearchDialog.frmSearchDlg.SearchResult.Customer.Number.ToString();
          InitializeGrid();
        }
    }

    /// <summary>Handles the Click event of the btnSearch control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnSearch_Click(object sender, System.EventArgs e)
    {
      // The button only opens the customer search; the other filters reload on their own events.
      SearchCustomerDialog();
    }
	}
}
