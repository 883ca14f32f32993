/*
 * A WinForms user control that gathers the options for printing customer statements and exposes
 * them as public fields. The options are a statement date, an account selection mode, layout and
 * print order, email text, and three lists of codes to include. The selection mode is either
 * accounts over a number of days within a first-to-last customer range, or a hand-entered list of
 * customer/site rows. On Load it checks the date, fills the service-type, collection-agent and
 * suspension-reason grids from company tables with every row ticked, builds an empty customer
 * entry grid, and reads the email subject and body. As the current cell moves in the customer
 * grid, the entry just left is checked against the database using the remembered old and new cell
 * positions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using MelveZo.MessageDialogs;
using JalreRa.ReportCenter.Common;
using MelveZo;
using System.Collections.Generic;
using System.Linq;
namespace JalreRa.ReportCenter.CustomerStatement
{
	public class ucCustomerStatement : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.DateTimePicker dtStatementDate;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton radAccountOver;
		public System.Windows.Forms.RadioButton radCustSite;
		public TxInterface.TxMaskedTextBox txtOverDays;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.NumericUpDown udLastCustomer;
		public System.Windows.Forms.NumericUpDown udFirstCustomer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.CheckBox chkOneStatementPerCust;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.RadioButton radCommercial;
		public System.Windows.Forms.RadioButton radResidential;
        public System.Windows.Forms.CheckBox chkOnlyClosedAccount;
		public System.Windows.Forms.CheckBox chkAccount30Days;
		private System.Windows.Forms.CheckBox chkServicesType;
		public TxInterface.TxDataGrid dgReportByCode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public TxInterface.TxDataGrid dgSelectCustomers;
		public System.Data.DataTable dtService;
		public System.Data.DataTable dtCollectionAgents;
		public System.Data.DataTable dtSuspendReasons;
		/// <summary>
		/// Cell positions shared by the CurrentCellChanged calls. The old pair holds the cell being
		/// left and is rewritten at the end of every call. The new pair holds the cell just
		/// entered. All four start at 0, so the first move checks row 0, column 0.
		/// </summary>
		int newCurrentRow;
		int newCurrentCol;
		int oldCurrentRow;
		int oldCurrentCol;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.GroupBox gPrintSequence;
		public System.Windows.Forms.RadioButton radAlphabetic;
		public System.Windows.Forms.RadioButton radNumeric;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.TextBox txtEmailSubject;
		public System.Windows.Forms.TextBox txtEmailBody;
		private System.Windows.Forms.CheckBox chkCollectionAgents;
		public TxInterface.TxDataGrid dgCollectionAgents;
		private System.Windows.Forms.CheckBox chkSuspendReasons;
		public TxInterface.TxDataGrid dgSuspendReasons;
		private TxInterface.TableStylesCollection tscCollectionAgents;
		private TxInterface.TableStylesCollection tscSuspendReasons;
		private TxInterface.BoolColumn colIncludeReason;
		private TxInterface.TextBoxColumn colSuspendReason;
		private TxInterface.BoolColumn colIncludeAgents;
		private TxInterface.TextBoxColumn colCollectionAgents;
		public TxInterface.TxMaskedTextBox txtBalanceOver;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// View over the cm04 entry table built in _InitCustomerGrid; it is also the customer
		/// grid's DataSource, and radAccountOver_CheckedChanged empties its table.
		/// </summary>
		public System.Data.DataView dvSelectCustomers;

		public ucCustomerStatement()
		{
			InitializeComponent();
			// Dispose calls components.Dispose only when components is non-null, so after this
			// assignment that step is skipped.
			components = null;
		}

		public ucCustomerStatement(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null;
			// The control is placed in the panel and sized to the panel's size at construction
			// time; nothing here resizes it later.
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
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
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dtStatementDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dgSelectCustomers = new TxInterface.TxDataGrid();
			this.udLastCustomer = new System.Windows.Forms.NumericUpDown();
			this.udFirstCustomer = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtOverDays = new TxInterface.TxMaskedTextBox();
			this.radCustSite = new System.Windows.Forms.RadioButton();
			this.radAccountOver = new System.Windows.Forms.RadioButton();
			this.chkOneStatementPerCust = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radResidential = new System.Windows.Forms.RadioButton();
			this.radCommercial = new System.Windows.Forms.RadioButton();
			this.chkOnlyClosedAccount = new System.Windows.Forms.CheckBox();
			this.chkAccount30Days = new System.Windows.Forms.CheckBox();
			this.chkServicesType = new System.Windows.Forms.CheckBox();
			this.dgReportByCode = new TxInterface.TxDataGrid();
			this.gPrintSequence = new System.Windows.Forms.GroupBox();
			this.radAlphabetic = new System.Windows.Forms.RadioButton();
			this.radNumeric = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtEmailSubject = new System.Windows.Forms.TextBox();
			this.txtEmailBody = new System.Windows.Forms.TextBox();
			this.chkCollectionAgents = new System.Windows.Forms.CheckBox();
			this.dgCollectionAgents = new TxInterface.TxDataGrid();
			this.tscCollectionAgents = new TxInterface.TableStylesCollection();
			this.colIncludeAgents = new TxInterface.BoolColumn();
			this.colCollectionAgents = new TxInterface.TextBoxColumn();
			this.chkSuspendReasons = new System.Windows.Forms.CheckBox();
			this.dgSuspendReasons = new TxInterface.TxDataGrid();
			this.tscSuspendReasons = new TxInterface.TableStylesCollection();
			this.colIncludeReason = new TxInterface.BoolColumn();
			this.colSuspendReason = new TxInterface.TextBoxColumn();
			this.label7 = new System.Windows.Forms.Label();
			this.txtBalanceOver = new TxInterface.TxMaskedTextBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).BeginInit();
			this.gPrintSequence.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSuspendReasons)).BeginInit();
			this.SuspendLayout();
			// 
			// dtStatementDate
			// 
			this.dtStatementDate.Location = new System.Drawing.Point(108, 9);
			this.dtStatementDate.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
			this.dtStatementDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStatementDate.Name = "dtStatementDate";
			this.dtStatementDate.Size = new System.Drawing.Size(200, 21);
			this.dtStatementDate.TabIndex = 1;
			this.dtStatementDate.Leave += new System.EventHandler(this.dtStatementDate_Validated);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Statement Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSearch);
			this.groupBox1.Controls.Add(this.dgSelectCustomers);
			this.groupBox1.Controls.Add(this.udLastCustomer);
			this.groupBox1.Controls.Add(this.udFirstCustomer);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtOverDays);
			this.groupBox1.Controls.Add(this.radCustSite);
			this.groupBox1.Controls.Add(this.radAccountOver);
			this.groupBox1.Location = new System.Drawing.Point(8, 157);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(789, 159);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Account Selection";
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Location = new System.Drawing.Point(502, 20);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 8;
			this.btnSearch.Text = "&Search";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Visible = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dgSelectCustomers
			// 
			this.dgSelectCustomers.AllowColumnMoving = false;
			this.dgSelectCustomers.AllowColumnResizing = false;
			this.dgSelectCustomers.AllowMouseWheelScroll = true;
			this.dgSelectCustomers.AllowRowDelete = false;
			this.dgSelectCustomers.AllowRowMoving = false;
			this.dgSelectCustomers.AllowRowResizing = false;
			this.dgSelectCustomers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgSelectCustomers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSelectCustomers.CannotMoveRowsBefore = -1;
			this.dgSelectCustomers.CaptionVisible = false;
			this.dgSelectCustomers.CatchCmdKeys = false;
			this.dgSelectCustomers.DataMember = "";
			this.dgSelectCustomers.FlatMode = true;
			this.dgSelectCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSelectCustomers.HScrollPosition = 0;
			this.dgSelectCustomers.IgnoreMiddleClick = false;
			this.dgSelectCustomers.IntelligentContextMenu = ((System.Windows.Forms.ContextMenu)(null));
			this.dgSelectCustomers.KeyboardComboBox = false;
			this.dgSelectCustomers.Location = new System.Drawing.Point(377, 48);
			this.dgSelectCustomers.Name = "dgSelectCustomers";
			this.dgSelectCustomers.OnlyDoubleClickOnCell = true;
			this.dgSelectCustomers.OnlySelectEntireRow = false;
			this.dgSelectCustomers.OnlySelectOneRow = false;
			this.dgSelectCustomers.OnlySingleClickOnCell = false;
			this.dgSelectCustomers.RequireMouseDownBeforeMouseUp = false;
			this.dgSelectCustomers.RightMouseSelects = false;
			this.dgSelectCustomers.SelectEntireRowOnCellClick = false;
			this.dgSelectCustomers.Size = new System.Drawing.Size(211, 97);
			this.dgSelectCustomers.TabIndex = 9;
			this.dgSelectCustomers.VScrollPosition = 0;
			this.dgSelectCustomers.CurrentCellChanged += new System.EventHandler(this.dgSelectCustomers_CurrentCellChanged);
			// 
			// udLastCustomer
			// 
			this.udLastCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udLastCustomer.Location = new System.Drawing.Point(105, 88);
			this.udLastCustomer.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udLastCustomer.Name = "udLastCustomer";
			this.udLastCustomer.Size = new System.Drawing.Size(76, 21);
			this.udLastCustomer.TabIndex = 6;
			this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udLastCustomer.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udLastCustomer.Enter += new System.EventHandler(this.udLastCustomer_Enter);
			// 
			// udFirstCustomer
			// 
			this.udFirstCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udFirstCustomer.Location = new System.Drawing.Point(105, 60);
			this.udFirstCustomer.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udFirstCustomer.Name = "udFirstCustomer";
			this.udFirstCustomer.Size = new System.Drawing.Size(76, 21);
			this.udFirstCustomer.TabIndex = 4;
			this.udFirstCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udFirstCustomer.Enter += new System.EventHandler(this.udFirstCustomer_Enter);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(13, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(92, 23);
			this.label4.TabIndex = 5;
			this.label4.Text = "Last Customer:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "First Customer:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(159, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 28);
			this.label2.TabIndex = 2;
			this.label2.Text = "days";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtOverDays
			// 
			this.txtOverDays.AllowNegetives = false;
			this.txtOverDays.AllowNullValue = false;
			this.txtOverDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOverDays.DefaultMeridiem = "AM";
			this.txtOverDays.Location = new System.Drawing.Point(119, 20);
			this.txtOverDays.Masked = TxInterface.Mask.Integer;
			this.txtOverDays.MaxDecimalPlaces = 0;
			this.txtOverDays.MaxIntegerPlaces = 4;
			this.txtOverDays.Name = "txtOverDays";
			this.txtOverDays.Size = new System.Drawing.Size(36, 21);
			this.txtOverDays.TabIndex = 1;
			this.txtOverDays.Text = "0";
			this.txtOverDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtOverDays.UnMaskedText = "0";
			this.txtOverDays.UseErrorNotification = true;
			// 
			// radCustSite
			// 
			this.radCustSite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustSite.Location = new System.Drawing.Point(371, 20);
			this.radCustSite.Name = "radCustSite";
			this.radCustSite.Size = new System.Drawing.Size(164, 24);
			this.radCustSite.TabIndex = 7;
			this.radCustSite.Text = "Select Customer/Site";
			// 
			// radAccountOver
			// 
			this.radAccountOver.Checked = true;
			this.radAccountOver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAccountOver.Location = new System.Drawing.Point(21, 20);
			this.radAccountOver.Name = "radAccountOver";
			this.radAccountOver.Size = new System.Drawing.Size(96, 24);
			this.radAccountOver.TabIndex = 0;
			this.radAccountOver.TabStop = true;
			this.radAccountOver.Text = "Accounts Over";
			this.radAccountOver.CheckedChanged += new System.EventHandler(this.radAccountOver_CheckedChanged);
			// 
			// chkOneStatementPerCust
			// 
			this.chkOneStatementPerCust.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkOneStatementPerCust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOneStatementPerCust.Location = new System.Drawing.Point(392, 322);
			this.chkOneStatementPerCust.Name = "chkOneStatementPerCust";
			this.chkOneStatementPerCust.Size = new System.Drawing.Size(216, 24);
			this.chkOneStatementPerCust.TabIndex = 9;
			this.chkOneStatementPerCust.Text = "One Statement Per Customer";
			this.chkOneStatementPerCust.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radResidential);
			this.groupBox2.Controls.Add(this.radCommercial);
			this.groupBox2.Location = new System.Drawing.Point(8, 322);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(155, 84);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Layout Type";
			// 
			// radResidential
			// 
			this.radResidential.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radResidential.Location = new System.Drawing.Point(10, 51);
			this.radResidential.Name = "radResidential";
			this.radResidential.Size = new System.Drawing.Size(102, 24);
			this.radResidential.TabIndex = 1;
			this.radResidential.Text = "Residential";
			// 
			// radCommercial
			// 
			this.radCommercial.Checked = true;
			this.radCommercial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCommercial.Location = new System.Drawing.Point(10, 23);
			this.radCommercial.Name = "radCommercial";
			this.radCommercial.Size = new System.Drawing.Size(118, 24);
			this.radCommercial.TabIndex = 0;
			this.radCommercial.TabStop = true;
			this.radCommercial.Text = "Commercial";
			// 
			// chkOnlyClosedAccount
			// 
			this.chkOnlyClosedAccount.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkOnlyClosedAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOnlyClosedAccount.Location = new System.Drawing.Point(392, 343);
			this.chkOnlyClosedAccount.Name = "chkOnlyClosedAccount";
			this.chkOnlyClosedAccount.Size = new System.Drawing.Size(216, 24);
			this.chkOnlyClosedAccount.TabIndex = 10;
			this.chkOnlyClosedAccount.Text = "Only Closed/Suspended Accounts";
			this.chkOnlyClosedAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkAccount30Days
			// 
			this.chkAccount30Days.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAccount30Days.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkAccount30Days.Location = new System.Drawing.Point(392, 364);
			this.chkAccount30Days.Name = "chkAccount30Days";
			this.chkAccount30Days.Size = new System.Drawing.Size(216, 24);
			this.chkAccount30Days.TabIndex = 11;
			this.chkAccount30Days.Text = "Include Accounts Billed in Last 30 Days";
			this.chkAccount30Days.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkServicesType
			// 
			this.chkServicesType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkServicesType.Location = new System.Drawing.Point(12, 423);
			this.chkServicesType.Name = "chkServicesType";
			this.chkServicesType.Size = new System.Drawing.Size(16, 16);
			this.chkServicesType.TabIndex = 14;
			this.chkServicesType.UseVisualStyleBackColor = false;
			this.chkServicesType.CheckedChanged += new System.EventHandler(this.chkServicesType_CheckedChanged);
			// 
			// dgReportByCode
			// 
			this.dgReportByCode.AllowColumnMoving = false;
			this.dgReportByCode.AllowColumnResizing = false;
			this.dgReportByCode.AllowMouseWheelScroll = true;
			this.dgReportByCode.AllowRowDelete = false;
			this.dgReportByCode.AllowRowMoving = false;
			this.dgReportByCode.AllowRowResizing = false;
			this.dgReportByCode.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgReportByCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgReportByCode.CannotMoveRowsBefore = -1;
			this.dgReportByCode.CaptionVisible = false;
			this.dgReportByCode.CatchCmdKeys = false;
			this.dgReportByCode.DataMember = "";
			this.dgReportByCode.FlatMode = true;
			this.dgReportByCode.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgReportByCode.HScrollPosition = 0;
			this.dgReportByCode.IgnoreMiddleClick = false;
			this.dgReportByCode.IntelligentContextMenu = ((System.Windows.Forms.ContextMenu)(null));
			this.dgReportByCode.KeyboardComboBox = false;
			this.dgReportByCode.Location = new System.Drawing.Point(8, 421);
			this.dgReportByCode.Name = "dgReportByCode";
			this.dgReportByCode.OnlyDoubleClickOnCell = true;
			this.dgReportByCode.OnlySelectEntireRow = false;
			this.dgReportByCode.OnlySelectOneRow = false;
			this.dgReportByCode.OnlySingleClickOnCell = false;
			this.dgReportByCode.RequireMouseDownBeforeMouseUp = false;
			this.dgReportByCode.RightMouseSelects = false;
			this.dgReportByCode.SelectEntireRowOnCellClick = false;
			this.dgReportByCode.Size = new System.Drawing.Size(255, 115);
			this.dgReportByCode.TabIndex = 13;
			this.dgReportByCode.VScrollPosition = 0;
			// 
			// gPrintSequence
			// 
			this.gPrintSequence.Controls.Add(this.radAlphabetic);
			this.gPrintSequence.Controls.Add(this.radNumeric);
			this.gPrintSequence.Location = new System.Drawing.Point(202, 323);
			this.gPrintSequence.Name = "gPrintSequence";
			this.gPrintSequence.Size = new System.Drawing.Size(142, 83);
			this.gPrintSequence.TabIndex = 8;
			this.gPrintSequence.TabStop = false;
			this.gPrintSequence.Text = "Print Sequence";
			// 
			// radAlphabetic
			// 
			this.radAlphabetic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAlphabetic.Location = new System.Drawing.Point(6, 50);
			this.radAlphabetic.Name = "radAlphabetic";
			this.radAlphabetic.Size = new System.Drawing.Size(104, 24);
			this.radAlphabetic.TabIndex = 1;
			this.radAlphabetic.Text = "Alphabetic";
			// 
			// radNumeric
			// 
			this.radNumeric.Checked = true;
			this.radNumeric.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radNumeric.Location = new System.Drawing.Point(6, 22);
			this.radNumeric.Name = "radNumeric";
			this.radNumeric.Size = new System.Drawing.Size(104, 24);
			this.radNumeric.TabIndex = 0;
			this.radNumeric.TabStop = true;
			this.radNumeric.Text = "Numeric";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 23);
			this.label5.TabIndex = 2;
			this.label5.Text = "Email Subject:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 58);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 23);
			this.label6.TabIndex = 4;
			this.label6.Text = "Email Body:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEmailSubject
			// 
			this.txtEmailSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmailSubject.Location = new System.Drawing.Point(108, 36);
			this.txtEmailSubject.Name = "txtEmailSubject";
			this.txtEmailSubject.Size = new System.Drawing.Size(683, 21);
			this.txtEmailSubject.TabIndex = 3;
			// 
			// txtEmailBody
			// 
			this.txtEmailBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmailBody.Location = new System.Drawing.Point(108, 63);
			this.txtEmailBody.Multiline = true;
			this.txtEmailBody.Name = "txtEmailBody";
			this.txtEmailBody.Size = new System.Drawing.Size(683, 87);
			this.txtEmailBody.TabIndex = 5;
			// 
			// chkCollectionAgents
			// 
			this.chkCollectionAgents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkCollectionAgents.Location = new System.Drawing.Point(273, 423);
			this.chkCollectionAgents.Name = "chkCollectionAgents";
			this.chkCollectionAgents.Size = new System.Drawing.Size(16, 16);
			this.chkCollectionAgents.TabIndex = 16;
			this.chkCollectionAgents.UseVisualStyleBackColor = false;
			this.chkCollectionAgents.CheckedChanged += new System.EventHandler(this.chkCollectionAgents_CheckedChanged);
			// 
			// dgCollectionAgents
			// 
			this.dgCollectionAgents.AllowColumnMoving = false;
			this.dgCollectionAgents.AllowColumnResizing = false;
			this.dgCollectionAgents.AllowMouseWheelScroll = true;
			this.dgCollectionAgents.AllowRowDelete = false;
			this.dgCollectionAgents.AllowRowMoving = false;
			this.dgCollectionAgents.AllowRowResizing = false;
			this.dgCollectionAgents.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgCollectionAgents.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgCollectionAgents.CannotMoveRowsBefore = -1;
			this.dgCollectionAgents.CaptionVisible = false;
			this.dgCollectionAgents.CatchCmdKeys = false;
			this.dgCollectionAgents.DataMember = "";
			this.dgCollectionAgents.FlatMode = true;
			this.dgCollectionAgents.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCollectionAgents.HScrollPosition = 0;
			this.dgCollectionAgents.IgnoreMiddleClick = false;
			this.dgCollectionAgents.IntelligentContextMenu = ((System.Windows.Forms.ContextMenu)(null));
			this.dgCollectionAgents.KeyboardComboBox = false;
			this.dgCollectionAgents.Location = new System.Drawing.Point(269, 421);
			this.dgCollectionAgents.Name = "dgCollectionAgents";
			this.dgCollectionAgents.OnlyDoubleClickOnCell = true;
			this.dgCollectionAgents.OnlySelectEntireRow = false;
			this.dgCollectionAgents.OnlySelectOneRow = false;
			this.dgCollectionAgents.OnlySingleClickOnCell = false;
			this.dgCollectionAgents.RequireMouseDownBeforeMouseUp = false;
			this.dgCollectionAgents.RightMouseSelects = false;
			this.dgCollectionAgents.SelectEntireRowOnCellClick = false;
			this.dgCollectionAgents.Size = new System.Drawing.Size(255, 115);
			this.dgCollectionAgents.TabIndex = 15;
			this.dgCollectionAgents.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscCollectionAgents});
			this.dgCollectionAgents.VScrollPosition = 0;
			// 
			// tscCollectionAgents
			// 
			this.tscCollectionAgents.DataGrid = this.dgCollectionAgents;
			this.tscCollectionAgents.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeAgents,
            this.colCollectionAgents});
			this.tscCollectionAgents.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscCollectionAgents.HeaderForeColor = System.Drawing.Color.White;
			this.tscCollectionAgents.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscCollectionAgents.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeAgents
			// 
			this.colIncludeAgents.CellFormatHandler = null;
			this.colIncludeAgents.ColumnNumber = 0;
			this.colIncludeAgents.MappingName = "CD52_USED";
			this.colIncludeAgents.PaintRed = false;
			this.colIncludeAgents.SingleClickCheckBoxChange = true;
			this.colIncludeAgents.Width = 75;
			// 
			// colCollectionAgents
			// 
			this.colCollectionAgents.CellFormatHandler = null;
			this.colCollectionAgents.ColumnNumber = 0;
			this.colCollectionAgents.Format = "";
			this.colCollectionAgents.FormatInfo = null;
			this.colCollectionAgents.HeaderText = "Collection Agents";
			this.colCollectionAgents.IsPhoneNumber = false;
			this.colCollectionAgents.MakeCellsUnEditable = true;
			this.colCollectionAgents.MappingName = "CD52_DESC";
			this.colCollectionAgents.MaxLength = 32767;
			this.colCollectionAgents.NullText = "";
			this.colCollectionAgents.ReadOnly = true;
			this.colCollectionAgents.Width = 75;
			// 
			// chkSuspendReasons
			// 
			this.chkSuspendReasons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.chkSuspendReasons.Location = new System.Drawing.Point(534, 423);
			this.chkSuspendReasons.Name = "chkSuspendReasons";
			this.chkSuspendReasons.Size = new System.Drawing.Size(16, 16);
			this.chkSuspendReasons.TabIndex = 18;
			this.chkSuspendReasons.UseVisualStyleBackColor = false;
			this.chkSuspendReasons.CheckedChanged += new System.EventHandler(this.chkSuspendReasons_CheckedChanged);
			// 
			// dgSuspendReasons
			// 
			this.dgSuspendReasons.AllowColumnMoving = false;
			this.dgSuspendReasons.AllowColumnResizing = false;
			this.dgSuspendReasons.AllowMouseWheelScroll = true;
			this.dgSuspendReasons.AllowRowDelete = false;
			this.dgSuspendReasons.AllowRowMoving = false;
			this.dgSuspendReasons.AllowRowResizing = false;
			this.dgSuspendReasons.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.dgSuspendReasons.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dgSuspendReasons.CannotMoveRowsBefore = -1;
			this.dgSuspendReasons.CaptionVisible = false;
			this.dgSuspendReasons.CatchCmdKeys = false;
			this.dgSuspendReasons.DataMember = "";
			this.dgSuspendReasons.FlatMode = true;
			this.dgSuspendReasons.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSuspendReasons.HScrollPosition = 0;
			this.dgSuspendReasons.IgnoreMiddleClick = false;
			this.dgSuspendReasons.IntelligentContextMenu = ((System.Windows.Forms.ContextMenu)(null));
			this.dgSuspendReasons.KeyboardComboBox = false;
			this.dgSuspendReasons.Location = new System.Drawing.Point(530, 421);
			this.dgSuspendReasons.Name = "dgSuspendReasons";
			this.dgSuspendReasons.OnlyDoubleClickOnCell = true;
			this.dgSuspendReasons.OnlySelectEntireRow = false;
			this.dgSuspendReasons.OnlySelectOneRow = false;
			this.dgSuspendReasons.OnlySingleClickOnCell = false;
			this.dgSuspendReasons.RequireMouseDownBeforeMouseUp = false;
			this.dgSuspendReasons.RightMouseSelects = false;
			this.dgSuspendReasons.SelectEntireRowOnCellClick = false;
			this.dgSuspendReasons.Size = new System.Drawing.Size(255, 115);
			this.dgSuspendReasons.TabIndex = 17;
			this.dgSuspendReasons.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscSuspendReasons});
			this.dgSuspendReasons.VScrollPosition = 0;
			// 
			// tscSuspendReasons
			// 
			this.tscSuspendReasons.DataGrid = this.dgSuspendReasons;
			this.tscSuspendReasons.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colIncludeReason,
            this.colSuspendReason});
			this.tscSuspendReasons.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
			this.tscSuspendReasons.HeaderForeColor = System.Drawing.Color.White;
			this.tscSuspendReasons.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
			this.tscSuspendReasons.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// colIncludeReason
			// 
			this.colIncludeReason.CellFormatHandler = null;
			this.colIncludeReason.ColumnNumber = 0;
			this.colIncludeReason.MappingName = "CD03_USED";
			this.colIncludeReason.PaintRed = false;
			this.colIncludeReason.SingleClickCheckBoxChange = true;
			this.colIncludeReason.Width = 75;
			// 
			// colSuspendReason
			// 
			this.colSuspendReason.CellFormatHandler = null;
			this.colSuspendReason.ColumnNumber = 0;
			this.colSuspendReason.Format = "";
			this.colSuspendReason.FormatInfo = null;
			this.colSuspendReason.HeaderText = "Suspension Reasons";
			this.colSuspendReason.IsPhoneNumber = false;
			this.colSuspendReason.MakeCellsUnEditable = true;
			this.colSuspendReason.MappingName = "CD03_DESC";
			this.colSuspendReason.MaxLength = 32767;
			this.colSuspendReason.NullText = "";
			this.colSuspendReason.ReadOnly = true;
			this.colSuspendReason.Width = 75;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(362, 391);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(153, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "Account Balance Greater Than";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBalanceOver
			// 
			this.txtBalanceOver.AllowNegetives = true;
			this.txtBalanceOver.AllowNullValue = false;
			this.txtBalanceOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBalanceOver.DefaultMeridiem = "AM";
			this.txtBalanceOver.Location = new System.Drawing.Point(517, 389);
			this.txtBalanceOver.Masked = TxInterface.Mask.Money;
			this.txtBalanceOver.MaxDecimalPlaces = 2;
			this.txtBalanceOver.MaxIntegerPlaces = 10;
			this.txtBalanceOver.Name = "txtBalanceOver";
			this.txtBalanceOver.Size = new System.Drawing.Size(92, 21);
			this.txtBalanceOver.TabIndex = 20;
			this.txtBalanceOver.Text = "$0.00";
			this.txtBalanceOver.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBalanceOver.UnMaskedText = "0.00";
			this.txtBalanceOver.UseErrorNotification = true;
			// 
			// ucCustomerStatement
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
			this.Controls.Add(this.txtBalanceOver);
			this.Controls.Add(this.chkSuspendReasons);
			this.Controls.Add(this.dgSuspendReasons);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.chkCollectionAgents);
			this.Controls.Add(this.dgCollectionAgents);
			this.Controls.Add(this.gPrintSequence);
			this.Controls.Add(this.txtEmailBody);
			this.Controls.Add(this.txtEmailSubject);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkServicesType);
			this.Controls.Add(this.dgReportByCode);
			this.Controls.Add(this.chkAccount30Days);
			this.Controls.Add(this.chkOnlyClosedAccount);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.chkOneStatementPerCust);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dtStatementDate);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "ucCustomerStatement";
			this.Size = new System.Drawing.Size(800, 559);
			this.Load += new System.EventHandler(this.ucCustomerStatement_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSelectCustomers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udLastCustomer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udFirstCustomer)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgReportByCode)).EndInit();
			this.gPrintSequence.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCollectionAgents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSuspendReasons)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ucCustomerStatement_Load(object sender, System.EventArgs e)
		{
			// CommonUtility decides whether the date is acceptable; a rejected date is replaced
			// with today. The same check runs again when the picker loses focus.
			if (!CommonUtility.CheckExpirationDate(dtStatementDate.Value.Date, true))
			{
				dtStatementDate.Value = DateTime.Today;
			}

			// Click is used rather than CheckedChanged, so the controls are switched only when the
			// user clicks a mode button.
			this.radAccountOver.Click+=new EventHandler(rad_Click);
			this.radCustSite.Click+=new EventHandler(rad_Click);
			
			// initialize the Customer Type grid and load data
			_InitServiceTypeGrid("cd11", "Customer Type");
			// The grid's table style is mapped to "cd11", which is the table name passed to
			// GetDataSet inside the loader, so the style must be set up before the data is bound.
			_LoadServiceTypeToGrid("cd11");
			
			// initialize agent code grid
			_LoadColllectionAgentsToGrid("cd52");
			
			// initialize suspend reason grid
			_LoadSuspendReasonsToGrid("cd03");

			//Initialize Grid.
			_InitCustomerGrid();
			
			// Starts hidden because Accounts Over is checked by default; btnSearch is likewise
			// hidden in the designer settings.
			this.dgSelectCustomers.Visible = false;
			// Only the first character of User.sCompanyType is compared, and Substring(0,1) throws
			// on an empty string. For "1" the site wording and the one-statement box remain; any
			// other value hides that box.
			if(User.sCompanyType.Substring(0,1) == "1")
			{
				this.radCustSite.Text = "Select Customer/Site";
			}
			else
			{
                this.radCustSite.Text = "Select Customer";
				chkOneStatementPerCust.Visible = false;
			}

			// DesignMode keeps the database query from running inside the designer.
			if (!DesignMode)
			{
                // Reads the email template row with id 2; when no row exists, both text boxes keep
                // their designer text.
                DataView dvEmail = _m_dbCompany.GetDataView("select EMAILNOTIFICATION_EMAILSUBJECT,EMAILNOTIFICATION_EMAILBODY from EMAILNOTIFICATION where EMAILNOTIFICATION_ID = " + 2, "EmailNotification");
				if (dvEmail.Count > 0)
				{
                    txtEmailSubject.Text = dvEmail[0]["EMAILNOTIFICATION_EMAILSUBJECT"].ToString();
                    txtEmailBody.Text = dvEmail[0]["EMAILNOTIFICATION_EMAILBODY"].ToString();
				}
			}
		}

		/// <summary>
		/// Builds the entry grid's style, mapped to "cm04". With company type "1" it shows customer
		/// and site columns at 40% and 35% of the width (211 px gives 84 and 73). Otherwise it
		/// shows only the customer column at 75% (158).
		/// </summary>
		private void _InitCustomerGrid()
		{
			// Initilize the grid
			dgSelectCustomers.TableStyles.Clear();
			dgSelectCustomers.CaptionVisible = false;
			TxInterface.MaskedTextBoxColumn col1 = new TxInterface.MaskedTextBoxColumn();
			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = "cm04_cust";
			col1.Width = (User.sCompanyType.Substring(0,1)=="1")?((int)(this.dgSelectCustomers.Width * .40)):((int)(this.dgSelectCustomers.Width * .75));
			col1.HeaderText = "Customer #";
			col1.MakeCellsUnEditable = false;
			col1.MaskType = TxInterface.ColumnMaskTypes.AccountNumber;
			col1.MaxWholeNumbers = 6;
			col1.TextBox.TabStop = false;

			TxInterface.MaskedTextBoxColumn col2 = new TxInterface.MaskedTextBoxColumn();
			col2.Format = "";
			col2.FormatInfo = null;
			col2.MappingName = "cm04_site";
			col2.Width = (int)(this.dgSelectCustomers.Width * .35);
			col2.HeaderText =  "Site #";
			col2.MakeCellsUnEditable = false;
			col2.MaskType = TxInterface.ColumnMaskTypes.AccountNumber;
			col2.MaxWholeNumbers = 4;
			col2.TextBox.TabStop = false;

			TxInterface.TableStylesCollection boardTable = new TxInterface.TableStylesCollection();
			boardTable.GridColumnStyles.Add(col1);

			if (User.sCompanyType.Substring(0,1)=="1")
				boardTable.GridColumnStyles.Add(col2);

			boardTable.MappingName = "cm04";
			boardTable.RowHeadersVisible = true;
			boardTable.RowHeaderWidth = 6;
			boardTable.SelectionBackColor = Color.FromArgb(245, 247, 179);
			boardTable.SelectionForeColor = Color.Black;
			boardTable.AllowSorting = false;
			this.dgSelectCustomers.TableStyles.Add(boardTable);

			// The view takes its columns from this query: cm04_cust and a string cm04_site built
			// from an empty literal. Entries come from typing or from btnSearch_Click.
			this.dvSelectCustomers = _m_dbCompany.GetDataView("select cm04_cust, '' as cm04_site from cm04 where cm04_cust = -1", "cm04");
			this.dvSelectCustomers.AllowNew = true;
			this.dvSelectCustomers.AllowDelete = true;
			this.dgSelectCustomers.DataSource = this.dvSelectCustomers;
		}

		/// <summary>
		/// Exactly one of the two buttons is checked, so one of the two calls runs: true for range
		/// mode, false for list mode.
		/// </summary>
		private void rad_Click(object sender, System.EventArgs e)
		{
			if (this.radAccountOver.Checked) ShowFirstLastCustomer(true);
			if (this.radCustSite.Checked) ShowFirstLastCustomer(false);
		}

		/// <summary>
		/// Switches between range mode (bShow true) and list mode. In both modes the closed-account
		/// and billed-in-30-days boxes are unticked, so a mode change always clears them.
		/// </summary>
		private void ShowFirstLastCustomer(bool bShow)
		{
			this.txtOverDays.Enabled = bShow;
			this.label3.Visible = bShow;
			this.label4.Visible = bShow;
			this.udFirstCustomer.Visible = bShow;
			this.udLastCustomer.Visible = bShow;
			this.dgSelectCustomers.Visible = !bShow;
			this.btnSearch.Visible = !bShow;
			this.chkAccount30Days.Checked = false;
			this.chkAccount30Days.Enabled = bShow;
			this.chkOnlyClosedAccount.Checked = false;
			this.chkOnlyClosedAccount.Enabled = bShow;
			this.dgReportByCode.Visible = bShow;
			this.chkServicesType.Visible = bShow;

		}

		/// <summary>
		/// Column mapping names are built from the table name: "cd11" gives "cd11_used" and
		/// "cd11_desc". The style's mapping name must match the DataTable name for the columns to
		/// appear.
		/// </summary>
		private void _InitServiceTypeGrid(string tableName, string title)
		{
			// Initilize the grid
			this.dgReportByCode.TableStyles.Clear();
			this.dgReportByCode.CaptionVisible = false;
			TxInterface.BoolColumn boolCol = new TxInterface.BoolColumn();
			boolCol.MappingName = tableName+"_used";
			boolCol.NullValue = System.DBNull.Value;
			boolCol.FalseValue = false;
			boolCol.TrueValue = true;
			boolCol.AllowNull = false;
			boolCol.Width = (int)(this.dgReportByCode.Width * .10)-1;
			boolCol.HeaderText = "";
			boolCol.Alignment = HorizontalAlignment.Left;
			boolCol.SingleClickCheckBoxChange = true;
			boolCol.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourServiceType);

			TxInterface.TextBoxColumn col1 = new TxInterface.TextBoxColumn();
			col1.Format = "";
			col1.FormatInfo = null;
			col1.MappingName = tableName+"_desc";
			col1.Width =  (int)(this.dgReportByCode.Width*.87);
			col1.HeaderText = title;
			col1.MakeCellsUnEditable = false;
			col1.TextBox.MaxLength = 35;
			// The later assignment is the one that holds, so the description cells end up not
			// editable.
			col1.MakeCellsUnEditable = true;
			col1.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourServiceType);

			TxInterface.TableStylesCollection boardTable = new TxInterface.TableStylesCollection();
			boardTable.GridColumnStyles.Add(boolCol);
			boardTable.GridColumnStyles.Add(col1);
			boardTable.MappingName = tableName;
			boardTable.RowHeadersVisible = false;
			boardTable.SelectionBackColor = Color.FromArgb(245, 247, 179);
			boardTable.SelectionForeColor = Color.Black;
			boardTable.AllowSorting = false;
			this.dgReportByCode.TableStyles.Add(boardTable);
			this.dgReportByCode.PercentageSizeColumns(0, new int[]{10,90}, false);
			this.dgReportByCode.Visible = true;
			this.dgReportByCode.Refresh();
		}

		/// <summary>
		/// The query returns code, desc and active at indexes 0 to 2, ordered by active first and
		/// then by code. The added _used column becomes index 3, which the row loops write, and
		/// ColourServiceType reads active at index 2.
		/// </summary>
		private void _LoadServiceTypeToGrid(string tableName)
		{
			// Load the grid
			this.dtService = _m_dbCompany.GetDataSet("select " + tableName + "_code, " + tableName + "_desc, "+ tableName + "_active from " + tableName+" order by "+tableName+"_ACTIVE DESC, " + tableName + "_CODE",tableName).Tables[0];
			this.dtService.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
			this.dtService.DefaultView.AllowNew  = false;
			this.dtService.DefaultView.AllowDelete  = false;

			this.dgReportByCode.DataSource = dtService.DefaultView;

			// Setting Checked here from its designer value of false raises
			// chkServicesType_CheckedChanged, which ticks every row. The loop below ticks them
			// again regardless.
			this.chkServicesType.Checked = true;

			foreach(DataRow mRow in dtService.Rows)
				mRow[3] = true;
		}

		/// <summary>
		/// Works like the service-type loader, but the grid style comes from the designer and only
		/// its mapping name is set here.
		/// </summary>
		private void _LoadColllectionAgentsToGrid(string tableName)
		{
			// Both columns share one colouring handler, attached at each call of this method.
			this.colCollectionAgents.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCollectionAgents);
			this.colIncludeAgents.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourCollectionAgents);


			//Create a bit field on fly that we will use to select box
		    const string sqlString = @"SELECT * FROM (SELECT '  ' as CD52_CODE, '- None -' AS CD52_DESC, CAST(1 as bit) AS CD52_ACTIVE UNION ALL SELECT CD52_CODE, CD52_DESC, CD52_ACTIVE FROM CD52)XX ORDER BY CD52_ACTIVE DESC, CD52_CODE";

            this.dtCollectionAgents = _m_dbCompany.GetDataSet(sqlString, tableName).Tables[0];
			this.dtCollectionAgents.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
			this.dtCollectionAgents.DefaultView.AllowNew  = false;
			this.dtCollectionAgents.DefaultView.AllowDelete  = false;

			this.dgCollectionAgents.PercentageSizeColumns(new int[]{10,90});
			// Must equal the table name given to GetDataSet, or the designer columns will not
			// bind.
			this.tscCollectionAgents.MappingName = tableName;
			this.dgCollectionAgents.DataSource = this.dtCollectionAgents.DefaultView;
			this.chkCollectionAgents.Checked = true;
			foreach(DataRow mRow in this.dtCollectionAgents.Rows)
				mRow[3] = true;

			

		}
		private void _LoadSuspendReasonsToGrid(string tableName)
		{
			this.colSuspendReason.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourSuspendReasons);
			this.colIncludeReason.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourSuspendReasons);

			//Create a bit field on fly that we will use to select box
		    const string sqlString = @"SELECT * FROM (SELECT '  ' as CD03_CODE, '- None -' AS CD03_DESC, CAST(1 as bit) AS CD03_ACTIVE UNION ALL SELECT CD03_CODE, CD03_DESC, CD03_ACTIVE FROM CD03)XX ORDER BY CD03_ACTIVE DESC, CD03_CODE";

            // Same layout as the agents table: code, desc and active, then the added _used column
            // at index 3.
            this.dtSuspendReasons = _m_dbCompany.GetDataSet(sqlString, tableName).Tables[0];
			this.dtSuspendReasons.Columns.Add(new DataColumn(tableName + "_used", typeof(bool)));
			this.dtSuspendReasons.DefaultView.AllowNew  = false;
			this.dtSuspendReasons.DefaultView.AllowDelete  = false;

			this.dgSuspendReasons.PercentageSizeColumns(new int[]{10,90});
			this.tscSuspendReasons.MappingName = tableName;
			this.dgSuspendReasons.DataSource = this.dtSuspendReasons.DefaultView;
			this.chkSuspendReasons.Checked = true;
			foreach(DataRow mRow in this.dtSuspendReasons.Rows)
				mRow[3] = true;
		}

		/// <summary>
		/// Rows whose active value (index 2) is not the text "TRUE", in any case, get red text;
		/// false and DBNull both qualify. The Rows.Count test guards indexes past the data, such as
		/// an empty row the grid may paint. The current row gets the yellow selection colour and
		/// all other rows get white.
		/// </summary>
		protected void ColourServiceType(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row < dtService.Rows.Count)
				if(!dtService.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE")) e.ForeBrush = Brushes.Red;

			if( e.Row == this.dgReportByCode.CurrentRowIndex)		
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			else
				e.BackBrush = new SolidBrush(Color.White);
		}

		/// <summary>
		/// Same rules as ColourServiceType, applied to the collection-agent table and grid.
		/// </summary>
		protected void ColourCollectionAgents(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row < dtCollectionAgents.Rows.Count)
				if(!dtCollectionAgents.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE")) e.ForeBrush = Brushes.Red;

			if( e.Row == this.dgCollectionAgents.CurrentRowIndex)		
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			else
				e.BackBrush = new SolidBrush(Color.White);
		}

		/// <summary>
		/// Same rules as ColourServiceType, applied to the suspension-reason table and grid.
		/// </summary>
		protected void ColourSuspendReasons(object sender, TxInterface.CellFormatEventArgs e)
		{
			if (e.Row < dtSuspendReasons.Rows.Count)
				if(!dtSuspendReasons.DefaultView[e.Row][2].ToString().ToUpper().Equals("TRUE")) e.ForeBrush = Brushes.Red;

			if( e.Row == this.dgSuspendReasons.CurrentRowIndex)		
				e.BackBrush = new SolidBrush(Color.FromArgb(245,247,179));
			else
				e.BackBrush = new SolidBrush(Color.White);
		}

		/// <summary>
		/// Writes the header box state into the _used column of every row, so the user can tick or
		/// untick all service types at once.
		/// </summary>
		private void chkServicesType_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dgReportByCode.Focus();	

			foreach(DataRow mRow in dtService.Rows)
				mRow[3] = this.chkServicesType.Checked;
		}

		/// <summary>
		/// When the current row's customer cell is DBNull, its site cell is cleared to DBNull as
		/// well.
		/// </summary>
		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			if (dgSelectCustomers[dgSelectCustomers.CurrentRowIndex, 0] == DBNull.Value)
			{
				dgSelectCustomers[dgSelectCustomers.CurrentRowIndex, 1] = DBNull.Value;
			}
		}

		/// <summary>
		/// Checks the cell that was just left and returns false when it had to clear the entry and
		/// move the current cell back. A check runs only when exactly one of row or column changed,
		/// or when bOutsideCheck forces it. Any exception, such as a non-numeric entry or a
		/// customer missing from cm03, is swallowed, and the remembered position is still updated.
		/// </summary>
		public bool CurrentCellChanged(bool bOutsideCheck)
		{
			bool bMoveCell = false;

			newCurrentRow = dgSelectCustomers.CurrentCell.RowNumber;
			newCurrentCol = dgSelectCustomers.CurrentCell.ColumnNumber;

			try
			{
				// Column 0 holds the customer number; a non-empty entry must have a cm03 row.
				if (oldCurrentCol == 0 && dgSelectCustomers[oldCurrentRow, 0] != DBNull.Value && !dgSelectCustomers[oldCurrentRow, 0].ToString().Equals(""))
				{
					DataSet dsCheck;
					dsCheck = _m_dbCompany.GetDataSet("select * from cm03 where cm03_cust=" + int.Parse(dgSelectCustomers[oldCurrentRow, 0].ToString()), "cm03");
					if (dsCheck.Tables[0].Rows.Count == 0)
					{
						if (bOutsideCheck || (newCurrentRow != oldCurrentRow && newCurrentCol == oldCurrentCol) || (newCurrentRow == oldCurrentRow && newCurrentCol != oldCurrentCol))
						{
							TxMessageDialog.Show("Customer does not exist!", "Print Statement");
							dgSelectCustomers[oldCurrentRow, 0] = DBNull.Value;
							dgSelectCustomers[oldCurrentRow, 1] = DBNull.Value;
							bMoveCell = true;
							// Setting CurrentCell raises CurrentCellChanged again before the old
							// position is updated. In that nested call the new cell equals the old
							// one, so neither the row nor the column changed and no second message
							// appears.
							dgSelectCustomers.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
						}
					}
				}
				// Column 1 holds the site; an empty site or "0" is accepted without a query.
				if (oldCurrentCol == 1 && dgSelectCustomers[oldCurrentRow, 1] != DBNull.Value && !dgSelectCustomers[oldCurrentRow, 1].ToString().Equals("0"))
				{
					// The unboxing cast needs the customer cell to hold an int; any other type
					// throws and ends in the catch. Rows[0] below also throws when the customer is
					// not in cm03.
					int nCustID = (int)dgSelectCustomers[oldCurrentRow, 0];
					string sQuery = "select cm03_billto from cm03 where cm03_cust=" + nCustID;
					DataSet dsCheck1 = _m_dbCompany.GetDataSet(sQuery, "cm03");
					int nBillTo = (int)dsCheck1.Tables[0].Rows[0][0];

					if (bOutsideCheck || (newCurrentRow != oldCurrentRow && newCurrentCol == oldCurrentCol) || (newCurrentRow == oldCurrentRow && newCurrentCol != oldCurrentCol))
					{
						// A bill-to value of 1 allows only site 0, so any other site is reset to
						// 0.
						if (nBillTo == 1 && int.Parse(dgSelectCustomers[oldCurrentRow, 1].ToString()) != 0)
						{
							TxMessageDialog.Show("This customer is billed to master!", "Print Statement");
							dgSelectCustomers[oldCurrentRow, 1] = 0;
							bMoveCell = true;
							dgSelectCustomers.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
						}
						// For other bill-to values, the customer/site pair must exist in cm04;
						// otherwise the site is cleared.
						if (nBillTo != 1)
						{
							DataSet dsCheckSite = _m_dbCompany.GetDataSet("select * from cm04 where cm04_cust=" + nCustID + " and cm04_site=" + int.Parse(dgSelectCustomers[oldCurrentRow, 1].ToString()), "cm04");
							if (dsCheckSite.Tables[0].Rows.Count == 0)
							{
								TxMessageDialog.Show("Site does not exist!", "Print Statement");
								dgSelectCustomers[oldCurrentRow, 1] = DBNull.Value;
								bMoveCell = true;
								dgSelectCustomers.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

			// Recorded after any move-back, so the next call compares against the cell the grid
			// actually ended on.
			oldCurrentRow = dgSelectCustomers.CurrentCell.RowNumber;
			oldCurrentCol = dgSelectCustomers.CurrentCell.ColumnNumber;

			return !bMoveCell;
		}

		private void dgSelectCustomers_CurrentCellChanged(object sender, System.EventArgs e)
		{
			this.CurrentCellChanged(false);
		}

		private void udLastCustomer_Enter(object sender, System.EventArgs e)
		{
			// Selects the whole value on entry; 99 is longer than the six digits that Maximum
			// 999999 allows.
			udLastCustomer.Select(0, 99);
		}

		private void udFirstCustomer_Enter(object sender, System.EventArgs e)
		{
			udFirstCustomer.Select(0, 99);
		}

		private void radAccountOver_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both when the button is checked and when it is unchecked, so
			// every mode change empties the entered customer list.
			this.dvSelectCustomers.Table.Clear();
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// The search dialog is set up through static members and then requested by a command
			// message to the grandparent window's handle.
			JalreRa.SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.CustomerOrSite;
			JalreRa.SearchDialog.frmSearchDlg.DisplayCustomer = true;
			JalreRa.SearchDialog.frmSearchDlg.DisplayService = false;
			JalreRa.SearchDialog.frmSearchDlg.DisplaySite = true;
			JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;
			MelveZo.WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, MelveZo.WMessage.WIN_WPARAM_TYPE.SEARCH);

			// The result is read after the message call returns; a null result adds nothing. A
			// SiteID of -1 is stored as an empty site, for example customer 120 with no site
			// becomes "120" and "".
			JalreRa.SearchDialog.SearchResult sr = JalreRa.SearchDialog.frmSearchDlg.SearchResult;
			if (sr != null)
			{
				System.Data.DataTable dtCustEntry = ((DataView)this.dgSelectCustomers.DataSource).Table;
				System.Data.DataRow drTemp = dtCustEntry.NewRow();
				drTemp["cm04_cust"] = sr.CustomerID;
				drTemp["cm04_site"] = (!sr.SiteID.Equals(-1))?sr.SiteID.ToString():"";
				((DataView)this.dgSelectCustomers.DataSource).Table.Rows.Add(drTemp);
			}
		}

		/// <summary>
		/// Wired to Leave in InitializeComponent, so the check runs each time the picker loses
		/// focus.
		/// </summary>
		private void dtStatementDate_Validated(object sender, System.EventArgs e)
		{
			if (!CommonUtility.CheckExpirationDate(dtStatementDate.Value.Date, true))
			{
				dtStatementDate.Value = DateTime.Today;
			}		
		}

		/// <summary>
		/// Sets the _used column (index 3) of every agent row to the header box state.
		/// </summary>
		private void chkCollectionAgents_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dgCollectionAgents.Focus();	

			foreach(DataRow mRow in dtCollectionAgents.Rows)
				mRow[3] = this.chkCollectionAgents.Checked;
		}

		/// <summary>
		/// Sets the _used column (index 3) of every suspension-reason row to the header box state.
		/// </summary>
		private void chkSuspendReasons_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dgSuspendReasons.Focus();	

			foreach(DataRow mRow in dtSuspendReasons.Rows)
				mRow[3] = this.chkSuspendReasons.Checked;
		}
	}
}
