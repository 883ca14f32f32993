using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;
using TxInterface;
using TxObjects;

namespace JalreRa.DisposalTickets
{
	/// <summary>
	/// Disposal ticket entry: the state, constructors and controls that the other parts of the
	/// screen (the other dlgAddModifyDisposalTicket.*.cs files) share.
	/// </summary>
	public partial class dlgAddModifyDisposalTicket
	{
		#region Grid column names
		// Columns of the materials grid's table (see _SetupGridDatasource); TxDisposalTicket reads
		// them too.
		public const string DGColNameDispMaterial = "DispMaterial";
		public const string DGColNameOldDispMaterial = "OldDispMaterial";
		public const string DGColNameDispQty = "DispQty";
		public const string DGColNameOldDispQty = "OldDispQty";
		public const string DGColNameDispUOM = "DispUOM";
		public const string DGColNameOldDispUOM = "OldDispUOM";
		public const string DGColNameDispRate = "DispRate";
		public const string DGColNameOldDispRate = "OldDispRate";
		public const string DGColNameDispUOMofRate = "DispUOMofRate";
		public const string DGColNameOldDispUOMofRate = "OldDispUOMofRate";
		public const string DGColNameDispTotal = "DispTotal";
		public const string DGColNameOldDispTotal = "OldDispTotal";
		public const string DGColNameBillingQty = "BillingQty";
		public const string DGColNameOldBillingQty = "OldBillingQty";
		public const string DGColNameBillingUOM = "BillingUOM";
		public const string DGColNameOldBillingUOM = "OldBillingUOM";
		public const string DGColNameBillingRate = "BillingRate";
		public const string DGColNameOldBillingRate = "OldBillingRate";
		public const string DGColNameBillingUOMofRate = "BillingUOMofRate";
		public const string DGColNameOldBillingUOMofRate = "OldBillingUOMofRate";
		public const string DGColNameBillingTotal = "BillingTotal";
		public const string DGColNameOldBillingTotal = "OldBillingTotal";
		public const string DGColNameLEEDWeight = "LEEDWEIGHT";
		public const string DGColNameLEEDWeightUOM = "LEEDUOM";
		public const string DGColNameNote2 = "Note2";
		public const string DGColNameOldNote2 = "OldNote2";
		#endregion

		#region Status
		/// <summary>iStatus of a loaded ticket: what its invoices still allow to change.</summary>
		private enum DisposalTicketMode
		{
			ModeUpdate = 0,     // not invoiced
			ModePayable = 1,    // billed to the customer: billing columns locked
			ModeReceivable = 2, // facility invoice entered: disposal columns locked
			ModeView = 3        // both
		}

		private enum formStatus
		{
			add = 0,
			kOBDisp = 0
		}

		private enum TicketStatus
		{
			Confirmed = 3
		}
		#endregion

		#region Members
		private DataSet ds = new DataSet();
		private DataSet dsMessages;
		private DataTable dtMessages;
		private TxDisposalTicket DTbase = new TxDisposalTicket(User.sTerminalID);
		private TxFacility txFacility;
		private TxPrgmRecLocks txRecLock;
		private IDisposalTicketLog log;

		private DataView _images;
		private DataView _leeds;
		private DataView _dv;
		private DataView _vCalls;
		private DataRowCollection _loadedRows;
		private ArrayList _aryNewTickets = new ArrayList();
		private decimal[] _dMaterialQtys = new decimal[1000];
		private string[] _strMaterials = new string[1000];
		private DataGridCell _dgcellPreviousCell;
		private object[] _oaPreviousItemDetail;

		private string strFacility = "";
		private string strFacilityCode = "";
		private string strTicket = "";
		private int iStatus = 0;
		private int iFacilitySelectedIndex = -1;
		private int iRouteSelectedIndex = 0;
		private int oldCust = 0;
		private int oldSite = 0;
		private int oldServ = 0;
		private int _iLeedID = -1;
		private int _billingCell = -1;
		private int _routeNumber = -1;
		private DateTime _routeDate = DateTime.MinValue;
		private DateTime previousRouteDate;
		private DateTime previousTicketDate;
		private decimal _startSequence = -1;
		private decimal _endSequence = -1;
		private decimal _orig_startSequence = -1;
		private decimal dContainerSize = 0.00M;

		private bool bLoading = false;
		private bool bSaving = false;
		private bool bHasChanges = false;
		private bool bInvoiced = false;
		private bool bRecordLock = false;
		private bool bDateLeave = false;
		private bool bFromRoute = false;
		private bool creatingNew = false;
		private bool deleted = false;
		private bool loadFromLog = false;
		private bool Saved = false;
		private bool columnWidthsLoaded = false;
		private bool _ViewMode = false;
		private bool _tempSave = false;
		private bool _IsOBWeigh = false;
		private bool _alreadyLeft = false;
		private bool _calendarDropped = false;
		private bool _bIgnoreComboChange = false;
		private bool _bLEEDSite = false;
		private bool _resetRoute = false;
		private bool _SaveAndNewOnRoute = false;
		private bool _FromRouteMasterDispatch = false;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components = null;
		private Label lblFacility;
		private System.Windows.Forms.ComboBox cmbFacility_ne;
		private Label lblFacilityWarning;
		private Label lblTicketNum;
		private TextBox txtTicketNum_ne;
		private Label lblTicketDate;
		private DateTimePicker dtTicketDate_ne;
		private Label lblLogTitle;
		private Label lblLogNumber;
		private Label lblRecordTitle;
		private Label lblRecordCount;

		private Label lblAccount;
		private TextBox txtCustomerNum;
		private TextBox txtSiteNum;
		private TextBox txtServiceNum;
		private Button btnSearch;
		private Label lblCustomer;
		private TextBox txtSite;
		private TextBox txtService;
		private Label lblYards;
		private Label lblYardsVal;
		private Label lblLifts;
		private Label lblLiftsVal;

		private Label lblRoute;
		private TxInterface.ComboBox cmbRoute;
		private DateTimePicker dtRouteDate;
		private Label lblCalls;
		private System.Windows.Forms.ComboBox cmbCall1;
		private Button btnSelectFrom;
		private System.Windows.Forms.ComboBox cmbCall2;
		private Button btnSelectTo;
		private Label lblActivity;
		private Label lblActivityName;
		private Label lblCostTitle;
		private Label lblCost;

		private Panel pnlDisposalDetails;
		private Label lblTimeIn;
		private DateTimePicker dtpTimeIn;
		private TextBox txtTimeIn;
		private Label lblTimeOut;
		private DateTimePicker dtpTimeOut;
		private TextBox txtTimeOut;
		private Label lblBillOfLading;
		private TextBox txtBillOfLading;
		private Label lblCarrier;
		private TextBox txtCarrier;
		private Label lblPO;
		private TextBox txtPO;
		private Label lblNote1;
		private TextBox txtNote1;
		private Label lblNote2;
		private TextBox txtNote2;
		private System.Windows.Forms.ComboBox cmbMessages;
		private TextBox txtMessages;

		private Label lblMaterials;
		private Label lblMaterialWarning;
		private TxDataGrid dgMaterials;
		private TableStylesCollection tableStylesCollection1;
		private ComboBoxColumn colMaterial;
		private TextBoxColumn colDispQty;
		private ComboBoxColumn colDispUOM;
		private TextBoxColumn colMaterialRate;
		private ComboBoxColumn colMaterialRateUOM;
		private TextBoxColumn colDispTotal;
		private TextBoxColumn colBillingQty;
		private ComboBoxColumn colBillingUOM;
		private TextBoxColumn colBillingRate;
		private ComboBoxColumn colBillingRateUOM;
		private TextBoxColumn colTotalBilling;
		private TextBoxColumn colLEEDWeight;
		private ComboBoxColumn colLEEDWtUOM;

		private Button btnLEED;
		private Button btnImages;
		private Button btnEmail;
		private Button btnPrintClear;
		private Button btnDelete;
		private Button btnSaveNew;
		private Button btnSaveClose;
		#endregion

		#region Constructors
		/// <summary>
		/// A new ticket.
		/// </summary>
		public dlgAddModifyDisposalTicket()
		{
			InitializeComponent();
			_SetupGridDatasource();
		}

		/// <summary>
		/// The rows of one ticket (facility and number in LM02_DSTE/LM02_NUMB), shown in place of
		/// a database read.
		/// </summary>
		public dlgAddModifyDisposalTicket(DataRowCollection rows)
			: this()
		{
			_loadedRows = rows;
			if (rows.Count > 0)
			{
				strFacilityCode = rows[0]["LM02_DSTE"].ToString();
				strTicket = rows[0]["LM02_NUMB"].ToString();
				loadFromLog = true;
			}
		}

		/// <summary>
		/// The stored ticket of a facility, opened from another screen as a dialog over it.
		/// </summary>
		public dlgAddModifyDisposalTicket(string facility, string ticket)
			: this()
		{
			strFacilityCode = facility;
			strTicket = ticket;
			DisplayAsDialog = true;
		}

		/// <summary>
		/// Opened to look only: nothing can be changed.
		/// </summary>
		public bool ViewMode
		{
			get { return _ViewMode; }
			set { _ViewMode = value; }
		}

		/// <summary>
		/// The rows of the loaded ticket (one per material); null before a ticket was looked up.
		/// </summary>
		private DataRowCollection DisposalTickets
		{
			get { return ds.Tables.Contains("LM02") ? ds.Tables["LM02"].Rows : null; }
		}

		public override void GetTaskInfo(out ArrayList strCommonTaskAry, out ArrayList strOtherTaskAry)
		{
			strCommonTaskAry = new ArrayList();
			strOtherTaskAry = new ArrayList();
			SetRelatedTask(ref strCommonTaskAry, ref strOtherTaskAry);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The materials grid's table: one row per material of the ticket, with the values as
		/// loaded (Old*) beside the edited ones.
		/// </summary>
		private void _SetupGridDatasource()
		{
			DataTable dt = new DataTable("Materials");
			foreach (string col in new[] { DGColNameDispMaterial, DGColNameOldDispMaterial, DGColNameDispUOM, DGColNameOldDispUOM, DGColNameDispUOMofRate, DGColNameOldDispUOMofRate,
				DGColNameBillingUOM, DGColNameOldBillingUOM, DGColNameBillingUOMofRate, DGColNameOldBillingUOMofRate, DGColNameLEEDWeightUOM, DGColNameNote2, DGColNameOldNote2, "RATETYPE" })
				dt.Columns.Add(col, typeof(string));
			foreach (string col in new[] { DGColNameDispQty, DGColNameOldDispQty, DGColNameDispRate, DGColNameOldDispRate, DGColNameDispTotal, DGColNameOldDispTotal,
				DGColNameBillingQty, DGColNameOldBillingQty, DGColNameBillingRate, DGColNameOldBillingRate, DGColNameBillingTotal, DGColNameOldBillingTotal, DGColNameLEEDWeight })
				dt.Columns.Add(col, typeof(decimal));
			dt.Columns.Add("LM02_ID", typeof(int));
			dt.Columns.Add("LM02_CM09ID", typeof(int));
			dt.Columns.Add("LM02_LM05ID", typeof(int));
			DataView dv = new DataView(dt);
			dv.AllowNew = true;
			dgMaterials.DataSource = dv;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			// Ticket
			this.lblFacility = NewLabel("Facility:", 8, 11, 70);
			this.cmbFacility_ne = new System.Windows.Forms.ComboBox();
			Place(this.cmbFacility_ne, 80, 8, 220, 0);
			this.cmbFacility_ne.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbFacility_ne.SelectedIndexChanged += new EventHandler(this.cmbFacility_ne_SelectedIndexChanged);
			this.lblFacilityWarning = NewLabel("", 302, 10, 18);
			this.lblFacilityWarning.Visible = false;
			this.lblTicketNum = NewLabel("Ticket #:", 324, 11, 60);
			this.txtTicketNum_ne = new TextBox();
			Place(this.txtTicketNum_ne, 386, 8, 120, 1);
			this.txtTicketNum_ne.MaxLength = 15;
			this.txtTicketNum_ne.Leave += new EventHandler(this.txtTicketNum_ne_Leave);
			this.lblTicketDate = NewLabel("Date:", 514, 11, 40);
			this.dtTicketDate_ne = new DateTimePicker();
			Place(this.dtTicketDate_ne, 556, 8, 110, 2);
			this.dtTicketDate_ne.Format = DateTimePickerFormat.Short;
			this.dtTicketDate_ne.CloseUp += new EventHandler(this.dtTicketDate_ne_CloseUp);
			this.dtTicketDate_ne.DropDown += new EventHandler(this.dtTicketDate_ne_DropDown);
			this.dtTicketDate_ne.Enter += new EventHandler(this.dtTicketDate_ne_Enter);
			this.dtTicketDate_ne.Leave += new EventHandler(this.dtTicketDate_ne_Leave);
			this.dtTicketDate_ne.ValueChanged += new EventHandler(this.dtTicketDate_ne_ValueChanged);
			this.lblLogTitle = NewLabel("Log #:", 676, 11, 44);
			this.lblLogNumber = NewLabel("", 722, 11, 60);
			this.lblRecordTitle = NewLabel("Records:", 786, 11, 56);
			this.lblRecordCount = NewLabel("", 844, 11, 40);

			// Account
			this.lblAccount = NewLabel("Account:", 8, 41, 70);
			this.txtCustomerNum = new TextBox();
			Place(this.txtCustomerNum, 80, 38, 70, 3);
			this.txtCustomerNum.Leave += new EventHandler(this.txtCustomerNum_Leave);
			this.txtSiteNum = new TextBox();
			Place(this.txtSiteNum, 154, 38, 50, 4);
			this.txtSiteNum.Leave += new EventHandler(this.txtSiteNum_Leave);
			this.txtServiceNum = new TextBox();
			Place(this.txtServiceNum, 208, 38, 40, 5);
			this.txtServiceNum.Leave += new EventHandler(this.txtServiceNum_Leave);
			this.btnSearch = NewButton("...", 252, 37, 28, this.btnSearch_Click);
			this.lblCustomer = NewLabel("", 286, 41, 220);
			this.txtSite = new TextBox();
			Place(this.txtSite, 80, 64, 300, -1);
			this.txtSite.ReadOnly = true;
			this.txtSite.TabStop = false;
			this.txtService = new TextBox();
			Place(this.txtService, 384, 64, 282, -1);
			this.txtService.ReadOnly = true;
			this.txtService.TabStop = false;
			this.lblYards = NewLabel("Yards: ", 676, 41, 90);
			this.lblYardsVal = NewLabel("0.0", 768, 41, 60);
			this.lblLifts = NewLabel("Lifts:", 676, 64, 90);
			this.lblLiftsVal = NewLabel("0.0", 768, 64, 60);

			// Route
			this.lblRoute = NewLabel("Route:", 8, 95, 70);
			this.cmbRoute = new TxInterface.ComboBox();
			Place(this.cmbRoute, 80, 92, 200, 6);
			this.cmbRoute.SelectedIndexChanged += new EventHandler(this.cmbRoute_SelectedIndexChanged);
			this.dtRouteDate = new DateTimePicker();
			Place(this.dtRouteDate, 284, 92, 110, 7);
			this.dtRouteDate.Format = DateTimePickerFormat.Short;
			this.dtRouteDate.Enter += new EventHandler(this.dtRouteDate_Enter);
			this.dtRouteDate.Leave += new EventHandler(this.dtRouteDate_Leave);
			this.dtRouteDate.ValueChanged += new EventHandler(this.dtRouteDate_ValueChanged);
			this.lblCalls = NewLabel("Calls:", 400, 95, 40);
			this.cmbCall1 = new System.Windows.Forms.ComboBox();
			Place(this.cmbCall1, 442, 92, 80, 8);
			this.cmbCall1.SelectedIndexChanged += new EventHandler(this.cmbCall1_SelectedIndexChanged);
			this.btnSelectFrom = NewButton("...", 524, 91, 24, this.btnSelectFrom_Click);
			this.cmbCall2 = new System.Windows.Forms.ComboBox();
			Place(this.cmbCall2, 556, 92, 80, 9);
			this.cmbCall2.SelectedIndexChanged += new EventHandler(this.cmbCall2_SelectedIndexChanged);
			this.btnSelectTo = NewButton("...", 638, 91, 24, this.btnSelectTo_Click);
			this.lblActivity = NewLabel("Activity:", 8, 121, 70);
			this.lblActivityName = NewLabel("", 80, 121, 300);
			this.lblCostTitle = NewLabel("Cost:", 400, 121, 40);
			this.lblCost = NewLabel("", 442, 121, 100);

			// Disposal details
			this.pnlDisposalDetails = new Panel();
			this.pnlDisposalDetails.Location = new Point(0, 144);
			this.pnlDisposalDetails.Size = new Size(900, 112);
			this.lblTimeIn = NewLabel("Time in:", 8, 3, 70);
			this.dtpTimeIn = new DateTimePicker();
			Place(this.dtpTimeIn, 80, 0, 110, 10);
			this.dtpTimeIn.Format = DateTimePickerFormat.Short;
			this.txtTimeIn = new TextBox();
			Place(this.txtTimeIn, 194, 0, 70, 11);
			this.lblTimeOut = NewLabel("Time out:", 276, 3, 60);
			this.dtpTimeOut = new DateTimePicker();
			Place(this.dtpTimeOut, 338, 0, 110, 12);
			this.dtpTimeOut.Format = DateTimePickerFormat.Short;
			this.txtTimeOut = new TextBox();
			Place(this.txtTimeOut, 452, 0, 70, 13);
			this.lblBillOfLading = NewLabel("B/L:", 8, 29, 70);
			this.txtBillOfLading = new TextBox();
			Place(this.txtBillOfLading, 80, 26, 110, 14);
			this.lblCarrier = NewLabel("Carrier:", 196, 29, 50);
			this.txtCarrier = new TextBox();
			Place(this.txtCarrier, 250, 26, 110, 15);
			this.lblPO = NewLabel("P.O.:", 366, 29, 36);
			this.txtPO = new TextBox();
			Place(this.txtPO, 404, 26, 118, 16);
			this.lblNote1 = NewLabel("Note 1:", 8, 55, 70);
			this.txtNote1 = new TextBox();
			Place(this.txtNote1, 80, 52, 442, 17);
			this.lblNote2 = NewLabel("Note 2:", 8, 81, 70);
			this.txtNote2 = new TextBox();
			Place(this.txtNote2, 80, 78, 442, 18);
			this.txtNote2.Leave += new EventHandler(this.txtNote2_Leave);
			foreach (TextBox txt in new[] { this.txtTimeIn, this.txtTimeOut, this.txtBillOfLading, this.txtCarrier, this.txtPO, this.txtNote1 })
				txt.Leave += new EventHandler(this.txtControls_Leave);
			this.cmbMessages = new System.Windows.Forms.ComboBox();
			Place(this.cmbMessages, 532, 0, 200, -1);
			this.cmbMessages.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMessages.SelectedIndexChanged += new EventHandler(this.cmbMessages_SelectedIndexChanged);
			this.txtMessages = new TextBox();
			Place(this.txtMessages, 532, 26, 360, -1);
			this.txtMessages.Multiline = true;
			this.txtMessages.ReadOnly = true;
			this.txtMessages.Height = 74;
			this.pnlDisposalDetails.Controls.AddRange(new Control[] { lblTimeIn, dtpTimeIn, txtTimeIn, lblTimeOut, dtpTimeOut, txtTimeOut, lblBillOfLading, txtBillOfLading,
				lblCarrier, txtCarrier, lblPO, txtPO, lblNote1, txtNote1, lblNote2, txtNote2, cmbMessages, txtMessages });

			// Materials
			this.lblMaterials = NewLabel("Materials", 8, 262, 70);
			this.lblMaterialWarning = NewLabel("", 80, 262, 18);
			this.lblMaterialWarning.Visible = false;
			this.dgMaterials = new TxDataGrid();
			this.tableStylesCollection1 = new TableStylesCollection();
			this.colMaterial = NewComboColumn("Material", DGColNameDispMaterial, 160);
			this.colDispQty = NewTextColumn("Disp. Qty", DGColNameDispQty, 70, this.txtDecimalControls_KeyDown);
			this.colDispUOM = NewComboColumn("Disp. UOM", DGColNameDispUOM, 70);
			this.colMaterialRate = NewTextColumn("Disp. Rate", DGColNameDispRate, 70, this.txtDecimalControls_KeyDown);
			this.colMaterialRateUOM = NewComboColumn("Rate UOM", DGColNameDispUOMofRate, 60);
			this.colDispTotal = NewTextColumn("Disp. Total", DGColNameDispTotal, 80, this.txtDecimalControls_KeyDown);
			this.colBillingQty = NewTextColumn("Bill Qty", DGColNameBillingQty, 70, this.BillingTextBox_KeyDown);
			this.colBillingUOM = NewComboColumn("Bill UOM", DGColNameBillingUOM, 70);
			this.colBillingRate = NewTextColumn("Bill Rate", DGColNameBillingRate, 70, this.BillingTextBox_KeyDown);
			this.colBillingRateUOM = NewComboColumn("Rate UOM", DGColNameBillingUOMofRate, 60);
			this.colTotalBilling = NewTextColumn("Bill Total", DGColNameBillingTotal, 80, this.BillingTextBox_KeyDown);
			this.colLEEDWeight = NewTextColumn("LEED Wt", DGColNameLEEDWeight, 70, this.txtDecimalControls_KeyDown);
			this.colLEEDWtUOM = NewComboColumn("LEED UOM", DGColNameLEEDWeightUOM, 60);
			this.colMaterial.CellFormatHandler += new CellFormatEventHandler(this.CellColor);
			this.tableStylesCollection1.DataGrid = this.dgMaterials;
			this.tableStylesCollection1.MappingName = "Materials";
			this.dgMaterials.CaptionVisible = false;
			this.dgMaterials.Location = new Point(8, 282);
			this.dgMaterials.Size = new Size(884, 200);
			this.dgMaterials.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.dgMaterials.TabIndex = 19;
			this.dgMaterials.TableStyles.Add(this.tableStylesCollection1);
			this.dgMaterials.CurrentCellChanged += new EventHandler(this.dgMaterials_CurrentCellChanged);
			this.dgMaterials.Enter += new EventHandler(this.dgMaterials_Enter);
			this.dgMaterials.Leave += new EventHandler(this.dgMaterials_Leave);

			// Buttons
			this.btnLEED = NewButton("&LEED", 8, 490, 80, this.btnLEED_Click);
			this.btnImages = NewButton("&Images", 94, 490, 80, this.btnImages_Click);
			this.btnEmail = NewButton("E&mail", 180, 490, 80, this.btnEmail_Click);
			this.btnPrintClear = NewButton("&Print/Clear Log", 400, 490, 110, this.btnPrintClear_Click);
			this.btnDelete = NewButton("&Delete", 516, 490, 80, this.btnDelete_Click);
			this.btnSaveNew = NewButton("Save && &New", 602, 490, 100, this.btnSaveNew_Click);
			this.btnSaveClose = NewButton("Save && &Close", 708, 490, 100, this.btnSaveClose_Click);
			foreach (Button btn in new[] { btnLEED, btnImages, btnEmail, btnPrintClear, btnDelete, btnSaveNew, btnSaveClose })
				btn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

			this.Controls.AddRange(new Control[] { lblFacility, cmbFacility_ne, lblFacilityWarning, lblTicketNum, txtTicketNum_ne, lblTicketDate, dtTicketDate_ne,
				lblLogTitle, lblLogNumber, lblRecordTitle, lblRecordCount, lblAccount, txtCustomerNum, txtSiteNum, txtServiceNum, btnSearch, lblCustomer, txtSite, txtService,
				lblYards, lblYardsVal, lblLifts, lblLiftsVal, lblRoute, cmbRoute, dtRouteDate, lblCalls, cmbCall1, btnSelectFrom, cmbCall2, btnSelectTo,
				lblActivity, lblActivityName, lblCostTitle, lblCost, pnlDisposalDetails, lblMaterials, lblMaterialWarning, dgMaterials,
				btnLEED, btnImages, btnEmail, btnPrintClear, btnDelete, btnSaveNew, btnSaveClose });
			this.ClientSize = new Size(900, 522);
			this.Name = "dlgAddModifyDisposalTicket";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Disposal Ticket Entry";
			this.Activated += new EventHandler(this.dlgAddModifyDisposalTicket_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.dlgAddModifyDisposalTicket_Closing);
			this.FormClosing += new FormClosingEventHandler(this.dlgAddModifyDisposalTicket_FormClosing);
			this.Load += new EventHandler(this.dlgAddModifyDisposalTicket_Load);
			this.ResumeLayout(false);
		}

		private static Label NewLabel(string text, int x, int y, int width)
		{
			Label lbl = new Label();
			lbl.Text = text;
			lbl.Location = new Point(x, y);
			lbl.Size = new Size(width, 18);
			return lbl;
		}

		private static void Place(Control ctl, int x, int y, int width, int tabIndex)
		{
			ctl.Location = new Point(x, y);
			ctl.Width = width;
			if (tabIndex >= 0)
				ctl.TabIndex = tabIndex;
			else
				ctl.TabStop = false;
		}

		private static Button NewButton(string text, int x, int y, int width, EventHandler click)
		{
			Button btn = new Button();
			btn.Text = text;
			btn.Location = new Point(x, y);
			btn.Size = new Size(width, 24);
			btn.Click += click;
			return btn;
		}

		private static TextBoxColumn NewTextColumn(string header, string mapping, int width, KeyEventHandler keyDown)
		{
			TextBoxColumn col = new TextBoxColumn();
			col.HeaderText = header;
			col.MappingName = mapping;
			col.Width = width;
			col.NullText = "";
			col.Format = "0.00";
			col.TextBox.KeyDown += keyDown;
			return col;
		}

		private static ComboBoxColumn NewComboColumn(string header, string mapping, int width)
		{
			ComboBoxColumn col = new ComboBoxColumn();
			col.HeaderText = header;
			col.MappingName = mapping;
			col.Width = width;
			col.NullText = "";
			return col;
		}
		#endregion
	}

	/// <summary>
	/// The disposal ticket log screen that hands tickets still being entered to this screen.
	/// </summary>
	public interface IDisposalTicketLog
	{
		DataView GetDisposalTicketsDataView();
	}
}
