/*
 * Builds a Windows Forms panel that collects invoice print settings and turns them into invoice
 * report objects or an exported text file. On load it fills the sy05 invoice type table, hides the
 * options that do not apply to the company type, binds the message boxes and print checkboxes to
 * sy05, and fills the sort combo, the invoice range and the invoice action grid. Each report or
 * export method first asks _getInvoiceActions for a SQL filter from the checked action rows and
 * VerifyEntry for a valid range. It then picks a report class constructor from the sort combo's
 * value. The "Report_PrintInvoices" classes serve companies whose type code starts with "1", and
 * the "W" classes serve the rest.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using TxObjects;
using TxReport.ReportPrintInvoices;
using MelveZo;
using MelveZo.MessageDialogs;
using Report_PrintInvoicesW = TxReport.ReportPrintInvoicesW;

namespace JalreRa.ReportCenter.PrintInvoices
{
    /// <summary>
    /// Hosts the invoice print options inside the report center, building on ucBase, which supplies
    /// the _m_dbData and _m_dbCompany helpers used for queries here.
    /// </summary>
    public class ucPrintInvoices : JalreRa.ReportCenter.Common.ucBase
    {
        #region Properties

        /// <summary>
        /// Set only by the bool constructor; when true, the Load handler hides the export button.
        /// </summary>
        private Boolean _onlineBill;
        /// <summary>
        /// Gate for chkAll_CheckedChanged. While false, changing chkAll does not push its value to
        /// every action row, so unchecking one row can clear chkAll without clearing all the
        /// others.
        /// </summary>
        private bool bCheckFlag;
        /// <summary>
        /// Comma separated "facility - number" list of the tickets found by the last
        /// GetAttachedDisposalTickets call, cut short with "..." once it reaches 850 characters; it
        /// is reset at the start of every call.
        /// </summary>
        public string strIncludedTickets = "";

        #endregion

        #region Component Designer generated code

        public TextBox txtGeneralMsg2;

        public System.Windows.Forms.TextBox txtGeneralMsg1;
        private System.Windows.Forms.Label label5;
        public TxNumericUpDown udLastInvoice;
        public TxNumericUpDown udFirstInvoice;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        public TxInterface.ComboBox cmbInvoiceType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public TxInterface.ComboBox cmbSortBy;
        private TxReport.ReportPrintInvoices.Dataset_ucPrintInvoices Dataset_ucPrintInvoices;
        private System.Data.SqlClient.SqlDataAdapter sqlDA_SY05;
        private System.Data.SqlClient.SqlCommand sqlSelect_SY05;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Data.SqlClient.SqlConnection sqlCon_MELTEREN_COMP;
        private Button btnExport;
        private GroupBox groupBox1;
        public TextBox txtPPMessage;
        public TextBox txtCCMessage;
        private Label label6;
        private Label label7;
        private CheckBox chkSecondaryQty;
        private CheckBox chkContract;
        private CheckBox chkBOL;
        private CheckBox chkGenaratorName;
        private CheckBox chkVehicle;
        private CheckBox chkDispInfo;
        private CheckBox chkSiteTotals;
        private CheckBox chkMatSum;
        private CheckBox chkSiteTax;
        private CheckBox chkAux;
        private CheckBox chkPrintCustWeights;
        private CheckBox chkUseResLayout;
        private CheckBox chkGrpAct;
        private CheckBox chkPrtZero;
        private CheckBox chkBFwd;
        private CheckBox chkInvDate;
        private TxInterface.ComboBox cmbLineOptions;
        private SaveFileDialog saveFileDialog1;
        public CheckBox chkAll;
        public TxDataGrid dgInvoiceActions;
        private TableStylesCollection tscInvActions;
        private BoolColumn colInclude;
        private TextBoxColumn colDescription;
        private GroupBox groupBox2;
        public CheckBox chkPrintZeroInvoices;
        public CheckBox chkPrintCreditInvoices;
        private GroupBox groupBox3;
        public CheckBox chkPrintCreditAccounts;
        public CheckBox chkPrintZeroAccounts;
        /// <summary>
        /// Currency manager for the sy05 table, set in BindingControls; the type combo and all
        /// bound fields share it, so they all follow the same sy05 row.
        /// </summary>
        private BindingManagerBase bManager;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor; the export button stays visible because _onlineBill is false.
        /// </summary>
        public ucPrintInvoices()
        {
            InitializeComponent();
            components = null;
            _onlineBill = false;
        }

        /// <summary>
        /// Passing true hides the export button when the control loads.
        /// </summary>
        public ucPrintInvoices(bool bOnlineBill)
        {
            InitializeComponent();
            components = null;
            _onlineBill = bOnlineBill;
        }

        /// <summary>
        /// Attaches the control to the given panel and sizes it to fill that panel's client area
        /// from the top-left corner.
        /// </summary>
        public ucPrintInvoices(Panel parent)
        {
            InitializeComponent();
            components = null;
            this.Parent = parent;
            // Needs Parent to be set first, because the width and height are read from it.
            this.SetBounds(0, 0, this.Parent.Width, this.Parent.Height);
            _onlineBill = false;
        }

        #endregion

        #region Dispose.

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                while (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IO Methods.

        /// <summary>
        /// Creates and lays out every child control; cmbInvoiceType is bound to the sy05 table of
        /// the typed dataset, and btnExport, chkAll and colInclude are wired to the handlers
        /// further down.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtGeneralMsg2 = new System.Windows.Forms.TextBox();
            this.Dataset_ucPrintInvoices = new TxReport.ReportPrintInvoices.Dataset_ucPrintInvoices();
            this.txtGeneralMsg1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.udLastInvoice = new TxInterface.TxNumericUpDown();
            this.udFirstInvoice = new TxInterface.TxNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbInvoiceType = new TxInterface.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSortBy = new TxInterface.ComboBox();
            this.sqlDA_SY05 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelect_SY05 = new System.Data.SqlClient.SqlCommand();
            this.sqlCon_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbLineOptions = new TxInterface.ComboBox();
            this.chkSecondaryQty = new System.Windows.Forms.CheckBox();
            this.chkContract = new System.Windows.Forms.CheckBox();
            this.chkBOL = new System.Windows.Forms.CheckBox();
            this.chkGenaratorName = new System.Windows.Forms.CheckBox();
            this.chkVehicle = new System.Windows.Forms.CheckBox();
            this.chkDispInfo = new System.Windows.Forms.CheckBox();
            this.chkSiteTotals = new System.Windows.Forms.CheckBox();
            this.chkMatSum = new System.Windows.Forms.CheckBox();
            this.chkSiteTax = new System.Windows.Forms.CheckBox();
            this.chkAux = new System.Windows.Forms.CheckBox();
            this.chkPrintCustWeights = new System.Windows.Forms.CheckBox();
            this.chkUseResLayout = new System.Windows.Forms.CheckBox();
            this.chkGrpAct = new System.Windows.Forms.CheckBox();
            this.chkPrtZero = new System.Windows.Forms.CheckBox();
            this.chkBFwd = new System.Windows.Forms.CheckBox();
            this.chkInvDate = new System.Windows.Forms.CheckBox();
            this.txtPPMessage = new System.Windows.Forms.TextBox();
            this.txtCCMessage = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgInvoiceActions = new TxInterface.TxDataGrid();
            this.tscInvActions = new TxInterface.TableStylesCollection();
            this.colInclude = new TxInterface.BoolColumn();
            this.colDescription = new TxInterface.TextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPrintZeroInvoices = new System.Windows.Forms.CheckBox();
            this.chkPrintCreditInvoices = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkPrintCreditAccounts = new System.Windows.Forms.CheckBox();
            this.chkPrintZeroAccounts = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Dataset_ucPrintInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLastInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstInvoice)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInvoiceActions)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtGeneralMsg2
            // 
            this.txtGeneralMsg2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGeneralMsg2.Location = new System.Drawing.Point(132, 292);
            this.txtGeneralMsg2.MaxLength = 80;
            this.txtGeneralMsg2.Name = "txtGeneralMsg2";
            this.txtGeneralMsg2.Size = new System.Drawing.Size(400, 21);
            this.txtGeneralMsg2.TabIndex = 12;
            // 
            // Dataset_ucPrintInvoices
            // 
            this.Dataset_ucPrintInvoices.DataSetName = "Dataset_ucPrintInvoices";
            this.Dataset_ucPrintInvoices.Locale = new System.Globalization.CultureInfo("en-US");
            this.Dataset_ucPrintInvoices.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // txtGeneralMsg1
            // 
            this.txtGeneralMsg1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGeneralMsg1.Location = new System.Drawing.Point(132, 269);
            this.txtGeneralMsg1.MaxLength = 80;
            this.txtGeneralMsg1.Name = "txtGeneralMsg1";
            this.txtGeneralMsg1.Size = new System.Drawing.Size(400, 21);
            this.txtGeneralMsg1.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(32, 268);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = "General Message:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udLastInvoice
            // 
            this.udLastInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udLastInvoice.Location = new System.Drawing.Point(132, 185);
            this.udLastInvoice.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.udLastInvoice.Name = "udLastInvoice";
            this.udLastInvoice.SelectAllOnFocus = true;
            this.udLastInvoice.Size = new System.Drawing.Size(120, 21);
            this.udLastInvoice.TabIndex = 7;
            this.udLastInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // udFirstInvoice
            // 
            this.udFirstInvoice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFirstInvoice.Location = new System.Drawing.Point(132, 159);
            this.udFirstInvoice.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.udFirstInvoice.Name = "udFirstInvoice";
            this.udFirstInvoice.SelectAllOnFocus = true;
            this.udFirstInvoice.Size = new System.Drawing.Size(120, 21);
            this.udFirstInvoice.TabIndex = 5;
            this.udFirstInvoice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(32, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Last Invoice:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "First Invoice:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.AllowDropListBoundChange = false;
            this.cmbInvoiceType.AutoDropDownWidthSizing = true;
            this.cmbInvoiceType.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbInvoiceType.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbInvoiceType.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbInvoiceType.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbInvoiceType.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbInvoiceType.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbInvoiceType.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbInvoiceType.ComboItemFormatHandler = null;
            this.cmbInvoiceType.DataSource = this.Dataset_ucPrintInvoices.sy05;
            this.cmbInvoiceType.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbInvoiceType.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbInvoiceType.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbInvoiceType.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbInvoiceType.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbInvoiceType.DisplayMember = "SY05_TYPE";
            this.cmbInvoiceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceType.DropDownWithSpace = true;
            this.cmbInvoiceType.EmptyDisplayMember = null;
            this.cmbInvoiceType.EmptyValue = false;
            this.cmbInvoiceType.EmptyValueMember = null;
            this.cmbInvoiceType.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbInvoiceType.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbInvoiceType.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbInvoiceType.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbInvoiceType.InactiveField = null;
            this.cmbInvoiceType.Location = new System.Drawing.Point(132, 4);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Size = new System.Drawing.Size(192, 22);
            this.cmbInvoiceType.TabIndex = 1;
            this.cmbInvoiceType.ValueMember = "SY05_TYPE";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Invoice Type:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 242);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Sort Invoices By:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSortBy
            // 
            this.cmbSortBy.AllowDropListBoundChange = false;
            this.cmbSortBy.AutoDropDownWidthSizing = true;
            this.cmbSortBy.AutoSort = false;
            this.cmbSortBy.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbSortBy.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSortBy.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSortBy.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSortBy.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbSortBy.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbSortBy.ComboItemFormatHandler = null;
            this.cmbSortBy.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbSortBy.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbSortBy.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbSortBy.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbSortBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortBy.DropDownWithSpace = true;
            this.cmbSortBy.EmptyDisplayMember = null;
            this.cmbSortBy.EmptyValue = false;
            this.cmbSortBy.EmptyValueMember = null;
            this.cmbSortBy.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbSortBy.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbSortBy.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbSortBy.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbSortBy.InactiveField = null;
            this.cmbSortBy.Location = new System.Drawing.Point(132, 242);
            this.cmbSortBy.Name = "cmbSortBy";
            this.cmbSortBy.Size = new System.Drawing.Size(163, 22);
            this.cmbSortBy.TabIndex = 9;
            // 
            // sqlDA_SY05
            // 
            this.sqlDA_SY05.SelectCommand = this.sqlSelect_SY05;
            this.sqlDA_SY05.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "sy05", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("SY05_TYPE", "SY05_TYPE"),
                        new System.Data.Common.DataColumnMapping("SY05_MSG1", "SY05_MSG1"),
                        new System.Data.Common.DataColumnMapping("SY05_MSG2", "SY05_MSG2"),
                        new System.Data.Common.DataColumnMapping("SY05_MATSUM", "SY05_MATSUM"),
                        new System.Data.Common.DataColumnMapping("SY05_PRTZERO", "SY05_PRTZERO"),
                        new System.Data.Common.DataColumnMapping("SY05_SITETOTALS", "SY05_SITETOTALS"),
                        new System.Data.Common.DataColumnMapping("SY05_INVDATE", "SY05_INVDATE"),
                        new System.Data.Common.DataColumnMapping("SY05_28AGE", "SY05_28AGE"),
                        new System.Data.Common.DataColumnMapping("SY05_SITETAX", "SY05_SITETAX"),
                        new System.Data.Common.DataColumnMapping("SY05_BFWD", "SY05_BFWD"),
                        new System.Data.Common.DataColumnMapping("SY05_DSIGNS", "SY05_DSIGNS"),
                        new System.Data.Common.DataColumnMapping("SY05_SERVSUM", "SY05_BOL"),
                        new System.Data.Common.DataColumnMapping("SY05_DISPINFO", "SY05_PO"),
                        new System.Data.Common.DataColumnMapping("SY05_GRPACT", "SY05_GRPACT"),
                        new System.Data.Common.DataColumnMapping("SY05_UNIT", "SY05_UNIT"),
                        new System.Data.Common.DataColumnMapping("SY05_SORTORDER", "SY05_SORTORDER"),
                        new System.Data.Common.DataColumnMapping("SY05_AUX", "SY05_AUX"),
                        new System.Data.Common.DataColumnMapping("SY05_TAXSUM", "SY05_TAXSUM"),
                        new System.Data.Common.DataColumnMapping("SY05_M30A", "SY05_M30A"),
                        new System.Data.Common.DataColumnMapping("SY05_M30B", "SY05_M30B"),
                        new System.Data.Common.DataColumnMapping("SY05_M60A", "SY05_M60A"),
                        new System.Data.Common.DataColumnMapping("SY05_M60B", "SY05_M60B"),
                        new System.Data.Common.DataColumnMapping("SY05_M90A", "SY05_M90A"),
                        new System.Data.Common.DataColumnMapping("SY05_M90B", "SY05_M90B"),
                        new System.Data.Common.DataColumnMapping("SY05_M12A", "SY05_M12A"),
                        new System.Data.Common.DataColumnMapping("SY05_M12B", "SY05_M12B")})});
            this.sqlSelect_SY05.CommandText = "SELECT * FROM sy05";
            this.sqlSelect_SY05.Connection = this.sqlCon_MELTEREN_COMP;
            // 
            // sqlCon_MELTEREN_COMP
            // 
            this.sqlCon_MELTEREN_COMP.ConnectionString = "workstation id=DEVSTATION;packet size=4096;Integrated Security=True;data source=dbserver.example;" +
    "persist security info=False;initial catalog=MELTEREN_BI_COMP";
            this.sqlCon_MELTEREN_COMP.FireInfoMessageEventOnUserErrors = false;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Location = new System.Drawing.Point(444, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(95, 23);
            this.btnExport.TabIndex = 20;
            this.btnExport.Text = "Create Print &File";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbLineOptions);
            this.groupBox1.Controls.Add(this.chkSecondaryQty);
            this.groupBox1.Controls.Add(this.chkContract);
            this.groupBox1.Controls.Add(this.chkBOL);
            this.groupBox1.Controls.Add(this.chkGenaratorName);
            this.groupBox1.Controls.Add(this.chkVehicle);
            this.groupBox1.Controls.Add(this.chkDispInfo);
            this.groupBox1.Controls.Add(this.chkSiteTotals);
            this.groupBox1.Controls.Add(this.chkMatSum);
            this.groupBox1.Controls.Add(this.chkSiteTax);
            this.groupBox1.Controls.Add(this.chkAux);
            this.groupBox1.Controls.Add(this.chkPrintCustWeights);
            this.groupBox1.Controls.Add(this.chkUseResLayout);
            this.groupBox1.Controls.Add(this.chkGrpAct);
            this.groupBox1.Controls.Add(this.chkPrtZero);
            this.groupBox1.Controls.Add(this.chkBFwd);
            this.groupBox1.Controls.Add(this.chkInvDate);
            this.groupBox1.Enabled = false;
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(7, 373);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(532, 155);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Invoice Type Print Parameters";
            // 
            // cmbLineOptions
            // 
            this.cmbLineOptions.AllowDropListBoundChange = false;
            this.cmbLineOptions.AutoDropDownWidthSizing = true;
            this.cmbLineOptions.AutoSort = false;
            this.cmbLineOptions.BackColor = System.Drawing.SystemColors.Window;
            this.cmbLineOptions.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbLineOptions.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbLineOptions.ComboBoxBorder = System.Drawing.Color.Gray;
            this.cmbLineOptions.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbLineOptions.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(36)))), ((int)(((byte)(106)))));
            this.cmbLineOptions.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
            this.cmbLineOptions.ComboBoxTextColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbLineOptions.ComboItemFormatHandler = null;
            this.cmbLineOptions.DisabledComboBoxArrow = System.Drawing.Color.Green;
            this.cmbLineOptions.DisabledComboBoxBackground = System.Drawing.Color.White;
            this.cmbLineOptions.DisabledComboBoxBorder = System.Drawing.Color.Gray;
            this.cmbLineOptions.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbLineOptions.DisabledComboBoxTextColor = System.Drawing.Color.Gray;
            this.cmbLineOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLineOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLineOptions.DropDownWithSpace = true;
            this.cmbLineOptions.EmptyDisplayMember = null;
            this.cmbLineOptions.EmptyValue = false;
            this.cmbLineOptions.EmptyValueMember = null;
            this.cmbLineOptions.Enabled = false;
            this.cmbLineOptions.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbLineOptions.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbLineOptions.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbLineOptions.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(36)))), ((int)(((byte)(106)))));
            this.cmbLineOptions.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(189)))), ((int)(((byte)(210)))));
            this.cmbLineOptions.InactiveField = null;
            this.cmbLineOptions.Items.AddRange(new object[] {
            "Current Sort Order",
            "Facility / Date Order",
            "Reference # Order",
            "Combine Daily Totals "});
            this.cmbLineOptions.Location = new System.Drawing.Point(384, 116);
            this.cmbLineOptions.Name = "cmbLineOptions";
            this.cmbLineOptions.Size = new System.Drawing.Size(140, 22);
            this.cmbLineOptions.TabIndex = 21;
            // 
            // chkSecondaryQty
            // 
            this.chkSecondaryQty.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSecondaryQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSecondaryQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSecondaryQty.Location = new System.Drawing.Point(198, 88);
            this.chkSecondaryQty.Name = "chkSecondaryQty";
            this.chkSecondaryQty.Size = new System.Drawing.Size(136, 21);
            this.chkSecondaryQty.TabIndex = 14;
            this.chkSecondaryQty.Text = "Print Secondary Qty";
            this.chkSecondaryQty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkContract
            // 
            this.chkContract.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkContract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkContract.Location = new System.Drawing.Point(384, 32);
            this.chkContract.Name = "chkContract";
            this.chkContract.Size = new System.Drawing.Size(136, 21);
            this.chkContract.TabIndex = 10;
            this.chkContract.Text = "Print Contract";
            this.chkContract.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkBOL
            // 
            this.chkBOL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBOL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBOL.Location = new System.Drawing.Point(384, 88);
            this.chkBOL.Name = "chkBOL";
            this.chkBOL.Size = new System.Drawing.Size(136, 21);
            this.chkBOL.TabIndex = 12;
            this.chkBOL.Text = "Print BOL/Reference";
            this.chkBOL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkGenaratorName
            // 
            this.chkGenaratorName.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGenaratorName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkGenaratorName.Location = new System.Drawing.Point(198, 117);
            this.chkGenaratorName.Name = "chkGenaratorName";
            this.chkGenaratorName.Size = new System.Drawing.Size(136, 21);
            this.chkGenaratorName.TabIndex = 13;
            this.chkGenaratorName.Text = "Print Generator Name";
            this.chkGenaratorName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkVehicle
            // 
            this.chkVehicle.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkVehicle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkVehicle.Location = new System.Drawing.Point(384, 60);
            this.chkVehicle.Name = "chkVehicle";
            this.chkVehicle.Size = new System.Drawing.Size(136, 21);
            this.chkVehicle.TabIndex = 11;
            this.chkVehicle.Text = "Print Vehicle/Container";
            this.chkVehicle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkDispInfo
            // 
            this.chkDispInfo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDispInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkDispInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDispInfo.Location = new System.Drawing.Point(194, 88);
            this.chkDispInfo.Name = "chkDispInfo";
            this.chkDispInfo.Size = new System.Drawing.Size(140, 21);
            this.chkDispInfo.TabIndex = 19;
            this.chkDispInfo.Text = "Print Disposal Info";
            this.chkDispInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSiteTotals
            // 
            this.chkSiteTotals.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSiteTotals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSiteTotals.Location = new System.Drawing.Point(368, 32);
            this.chkSiteTotals.Name = "chkSiteTotals";
            this.chkSiteTotals.Size = new System.Drawing.Size(140, 21);
            this.chkSiteTotals.TabIndex = 15;
            this.chkSiteTotals.Text = "Print Site Totals";
            this.chkSiteTotals.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkMatSum
            // 
            this.chkMatSum.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMatSum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMatSum.Location = new System.Drawing.Point(186, 60);
            this.chkMatSum.Name = "chkMatSum";
            this.chkMatSum.Size = new System.Drawing.Size(148, 21);
            this.chkMatSum.TabIndex = 7;
            this.chkMatSum.Text = "Print Material Summary";
            this.chkMatSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSiteTax
            // 
            this.chkSiteTax.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSiteTax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSiteTax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkSiteTax.Location = new System.Drawing.Point(368, 88);
            this.chkSiteTax.Name = "chkSiteTax";
            this.chkSiteTax.Size = new System.Drawing.Size(140, 21);
            this.chkSiteTax.TabIndex = 20;
            this.chkSiteTax.Text = "Print Tax by Site";
            this.chkSiteTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAux
            // 
            this.chkAux.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAux.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAux.Location = new System.Drawing.Point(186, 32);
            this.chkAux.Name = "chkAux";
            this.chkAux.Size = new System.Drawing.Size(148, 21);
            this.chkAux.TabIndex = 6;
            this.chkAux.Text = "Print Material Description";
            this.chkAux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrintCustWeights
            // 
            this.chkPrintCustWeights.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintCustWeights.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintCustWeights.Location = new System.Drawing.Point(194, 115);
            this.chkPrintCustWeights.Name = "chkPrintCustWeights";
            this.chkPrintCustWeights.Size = new System.Drawing.Size(140, 21);
            this.chkPrintCustWeights.TabIndex = 18;
            this.chkPrintCustWeights.Text = "Print Onboard Weights";
            this.chkPrintCustWeights.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkUseResLayout
            // 
            this.chkUseResLayout.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseResLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkUseResLayout.Location = new System.Drawing.Point(4, 115);
            this.chkUseResLayout.Name = "chkUseResLayout";
            this.chkUseResLayout.Size = new System.Drawing.Size(148, 21);
            this.chkUseResLayout.TabIndex = 8;
            this.chkUseResLayout.Text = "Use Alternate Layout";
            this.chkUseResLayout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkGrpAct
            // 
            this.chkGrpAct.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGrpAct.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkGrpAct.Location = new System.Drawing.Point(368, 60);
            this.chkGrpAct.Name = "chkGrpAct";
            this.chkGrpAct.Size = new System.Drawing.Size(140, 21);
            this.chkGrpAct.TabIndex = 16;
            this.chkGrpAct.Text = "Group Period Activities";
            this.chkGrpAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrtZero
            // 
            this.chkPrtZero.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrtZero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrtZero.Location = new System.Drawing.Point(4, 32);
            this.chkPrtZero.Name = "chkPrtZero";
            this.chkPrtZero.Size = new System.Drawing.Size(148, 21);
            this.chkPrtZero.TabIndex = 0;
            this.chkPrtZero.Text = "Print $0 Line Items";
            this.chkPrtZero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkBFwd
            // 
            this.chkBFwd.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBFwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkBFwd.Location = new System.Drawing.Point(4, 60);
            this.chkBFwd.Name = "chkBFwd";
            this.chkBFwd.Size = new System.Drawing.Size(148, 21);
            this.chkBFwd.TabIndex = 2;
            this.chkBFwd.Text = "Print Balance Forward";
            this.chkBFwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInvDate
            // 
            this.chkInvDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInvDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInvDate.Location = new System.Drawing.Point(4, 88);
            this.chkInvDate.Name = "chkInvDate";
            this.chkInvDate.Size = new System.Drawing.Size(148, 21);
            this.chkInvDate.TabIndex = 3;
            this.chkInvDate.Text = "Age to Invoice Date Only";
            this.chkInvDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPPMessage
            // 
            this.txtPPMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPPMessage.Location = new System.Drawing.Point(132, 340);
            this.txtPPMessage.MaxLength = 80;
            this.txtPPMessage.Name = "txtPPMessage";
            this.txtPPMessage.Size = new System.Drawing.Size(400, 21);
            this.txtPPMessage.TabIndex = 16;
            // 
            // txtCCMessage
            // 
            this.txtCCMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCCMessage.Location = new System.Drawing.Point(132, 316);
            this.txtCCMessage.MaxLength = 80;
            this.txtCCMessage.Name = "txtCCMessage";
            this.txtCCMessage.Size = new System.Drawing.Size(400, 21);
            this.txtCCMessage.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 316);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 23);
            this.label6.TabIndex = 13;
            this.label6.Text = "Credit Card Message:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 340);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(128, 23);
            this.label7.TabIndex = 15;
            this.label7.Text = "Preauthorized Message:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAll
            // 
            this.chkAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAll.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(81, 40);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(20, 16);
            this.chkAll.TabIndex = 21;
            this.chkAll.UseVisualStyleBackColor = false;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgInvoiceActions
            // 
            this.dgInvoiceActions.AllowColumnMoving = false;
            this.dgInvoiceActions.AllowColumnResizing = false;
            this.dgInvoiceActions.AllowMouseWheelScroll = true;
            this.dgInvoiceActions.AllowRowDelete = false;
            this.dgInvoiceActions.AllowRowMoving = false;
            this.dgInvoiceActions.AllowRowResizing = false;
            this.dgInvoiceActions.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgInvoiceActions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgInvoiceActions.CannotMoveRowsBefore = -1;
            this.dgInvoiceActions.CaptionVisible = false;
            this.dgInvoiceActions.CatchCmdKeys = false;
            this.dgInvoiceActions.DataMember = "";
            this.dgInvoiceActions.FlatMode = true;
            this.dgInvoiceActions.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgInvoiceActions.HScrollPosition = 0;
            this.dgInvoiceActions.IgnoreMiddleClick = false;
            this.dgInvoiceActions.IntelligentContextMenu = null;
            this.dgInvoiceActions.KeyboardComboBox = false;
            this.dgInvoiceActions.Location = new System.Drawing.Point(63, 39);
            this.dgInvoiceActions.Name = "dgInvoiceActions";
            this.dgInvoiceActions.OnlyDoubleClickOnCell = true;
            this.dgInvoiceActions.OnlySelectEntireRow = false;
            this.dgInvoiceActions.OnlySelectOneRow = false;
            this.dgInvoiceActions.OnlySingleClickOnCell = false;
            this.dgInvoiceActions.RequireMouseDownBeforeMouseUp = false;
            this.dgInvoiceActions.RightMouseSelects = false;
            this.dgInvoiceActions.SelectEntireRowOnCellClick = false;
            this.dgInvoiceActions.Size = new System.Drawing.Size(313, 114);
            this.dgInvoiceActions.TabIndex = 22;
            this.dgInvoiceActions.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tscInvActions});
            this.dgInvoiceActions.VScrollPosition = 0;
            // 
            // tscInvActions
            // 
            this.tscInvActions.DataGrid = this.dgInvoiceActions;
            this.tscInvActions.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.colInclude,
            this.colDescription});
            this.tscInvActions.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tscInvActions.HeaderForeColor = System.Drawing.Color.White;
            this.tscInvActions.MappingName = "CD35";
            this.tscInvActions.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tscInvActions.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // colInclude
            // 
            this.colInclude.CellFormatHandler = null;
            this.colInclude.ColumnNumber = 0;
            this.colInclude.MappingName = "include";
            this.colInclude.PaintRed = false;
            this.colInclude.SingleClickCheckBoxChange = true;
            this.colInclude.Width = 75;
            this.colInclude.BoolValueChanged += new TxInterface.BoolValueChangedEventHandler(this.colInclude_BoolValueChanged);
            // 
            // colDescription
            // 
            this.colDescription.CellFormatHandler = null;
            this.colDescription.ColumnNumber = 0;
            this.colDescription.Format = "";
            this.colDescription.FormatInfo = null;
            this.colDescription.HeaderText = "Invoice Action";
            this.colDescription.IsPhoneNumber = false;
            this.colDescription.MakeCellsUnEditable = false;
            this.colDescription.MappingName = "cd35_desc";
            this.colDescription.MaxLength = 32767;
            this.colDescription.NullText = "";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 75;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkPrintZeroInvoices);
            this.groupBox2.Controls.Add(this.chkPrintCreditInvoices);
            this.groupBox2.Location = new System.Drawing.Point(391, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(148, 91);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Include Invoices With";
            // 
            // chkPrintZeroInvoices
            // 
            this.chkPrintZeroInvoices.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintZeroInvoices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintZeroInvoices.Location = new System.Drawing.Point(26, 20);
            this.chkPrintZeroInvoices.Name = "chkPrintZeroInvoices";
            this.chkPrintZeroInvoices.Size = new System.Drawing.Size(104, 24);
            this.chkPrintZeroInvoices.TabIndex = 28;
            this.chkPrintZeroInvoices.Text = "Zero Balance?";
            this.chkPrintZeroInvoices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrintCreditInvoices
            // 
            this.chkPrintCreditInvoices.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintCreditInvoices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintCreditInvoices.Location = new System.Drawing.Point(26, 48);
            this.chkPrintCreditInvoices.Name = "chkPrintCreditInvoices";
            this.chkPrintCreditInvoices.Size = new System.Drawing.Size(104, 24);
            this.chkPrintCreditInvoices.TabIndex = 27;
            this.chkPrintCreditInvoices.Text = "Credit Balance?";
            this.chkPrintCreditInvoices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkPrintCreditAccounts);
            this.groupBox3.Controls.Add(this.chkPrintZeroAccounts);
            this.groupBox3.Location = new System.Drawing.Point(389, 137);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(150, 85);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Print Accounts With";
            // 
            // chkPrintCreditAccounts
            // 
            this.chkPrintCreditAccounts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintCreditAccounts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintCreditAccounts.Location = new System.Drawing.Point(26, 48);
            this.chkPrintCreditAccounts.Name = "chkPrintCreditAccounts";
            this.chkPrintCreditAccounts.Size = new System.Drawing.Size(104, 24);
            this.chkPrintCreditAccounts.TabIndex = 26;
            this.chkPrintCreditAccounts.Text = "Credit Balance?";
            this.chkPrintCreditAccounts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkPrintZeroAccounts
            // 
            this.chkPrintZeroAccounts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPrintZeroAccounts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPrintZeroAccounts.Location = new System.Drawing.Point(26, 20);
            this.chkPrintZeroAccounts.Name = "chkPrintZeroAccounts";
            this.chkPrintZeroAccounts.Size = new System.Drawing.Size(104, 24);
            this.chkPrintZeroAccounts.TabIndex = 25;
            this.chkPrintZeroAccounts.Text = "Zero Balance?";
            this.chkPrintZeroAccounts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucPrintInvoices
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dgInvoiceActions);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtPPMessage);
            this.Controls.Add(this.txtCCMessage);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.cmbSortBy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGeneralMsg2);
            this.Controls.Add(this.txtGeneralMsg1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.udLastInvoice);
            this.Controls.Add(this.udFirstInvoice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbInvoiceType);
            this.Controls.Add(this.label2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucPrintInvoices";
            this.Size = new System.Drawing.Size(558, 551);
            this.Load += new System.EventHandler(this.ucPrintInvoices_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Dataset_ucPrintInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLastInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFirstInvoice)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgInvoiceActions)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private Methods.

        /// <summary>
        /// Shows the layout for companies whose type code starts with "1" by hiding the line order
        /// combo and the contract, vehicle, BOL, generator and secondary quantity options.
        /// </summary>
        private void SetScreenForHI()
        {

            cmbLineOptions.Hide();

            chkContract.Hide();
            chkVehicle.Hide();
            chkBOL.Hide();
            chkGenaratorName.Hide();
            chkSecondaryQty.Hide();

            this.cmbLineOptions.Hide();

        }

        /// <summary>
        /// Shows the layout for every other company type by hiding the site tax, site totals,
        /// grouped activity, onboard weight and disposal info options.
        /// </summary>
        private void SetScreenForWI()
        {

            chkSiteTax.Hide();
            chkSiteTotals.Hide();
            chkGrpAct.Hide();
            chkPrintCustWeights.Hide();
            chkDispInfo.Hide();
        }

        /// <summary>
        /// Accepts a range only when the first invoice number is not above the last, so a single
        /// invoice with equal ends passes. On failure it shows a message and returns focus to the
        /// first invoice box.
        /// </summary>
        public bool VerifyEntry()
        {
            if (udFirstInvoice.Value > udLastInvoice.Value)
            {
                TxMessageDialog.Show("Last invoice number must be equal or greater than first invoice number", "Print Invoices");
                udFirstInvoice.Focus();
                return false;		//First invoice is greater
            }
            return true;
        }

        /// <summary>
        /// Binds the four message boxes and the print checkboxes to sy05 columns. Because
        /// cmbInvoiceType uses the same table in the same BindingContext, choosing another invoice
        /// type moves this manager, and every bound field then shows and edits that type's row.
        /// </summary>
        private void BindingControls()
        {
            bManager = this.BindingContext[Dataset_ucPrintInvoices.sy05];

            // Starts on the first sy05 row before the default invoice type, if any, is selected in
            // the Load handler.
            bManager.Position = 0;

            // Existing bindings are cleared first, because adding a second binding to the same
            // property would throw if this method ran again.
            txtGeneralMsg1.DataBindings.Clear();
            txtGeneralMsg2.DataBindings.Clear();
            txtCCMessage.DataBindings.Clear();
            txtPPMessage.DataBindings.Clear();
            txtGeneralMsg1.DataBindings.Add("Text", Dataset_ucPrintInvoices.sy05, "SY05_MSG1");
            txtGeneralMsg2.DataBindings.Add("Text", Dataset_ucPrintInvoices.sy05, "SY05_MSG2");
            txtCCMessage.DataBindings.Add("Text", Dataset_ucPrintInvoices.sy05, "SY05_CCMESSAGE");
            txtPPMessage.DataBindings.Add("Text", Dataset_ucPrintInvoices.sy05, "SY05_PPMESSAGE");

            // Clears the bindings of every control in the print parameter group, including
            // cmbLineOptions, before they are bound again below.
            foreach (Control ctrl in groupBox1.Controls)
                ctrl.DataBindings.Clear();

            chkMatSum.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_matsum");
            chkPrtZero.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_prtzero");
            chkSiteTotals.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_sitetotals");
            chkInvDate.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_invdate");
            chkSiteTax.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_sitetax");
            chkDispInfo.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_dispinfo");
            chkBFwd.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_bfwd");
            chkGrpAct.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_grpact");
            chkAux.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_aux");
            chkPrintCustWeights.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "sy05_prnt");
            chkUseResLayout.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_RESLAYOUT");
            chkContract.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_CONTRACT");
            chkVehicle.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_VEHCONT");
            chkBOL.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_BOLREF");
            chkGenaratorName.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_GENER");
            chkSecondaryQty.DataBindings.Add("Checked", Dataset_ucPrintInvoices.sy05, "SY05_SECQTY");
            // The stored sort order is used as an index into the four fixed line option entries.
            // For example, 2 selects "Reference # Order".
            this.cmbLineOptions.DataBindings.Add("SelectedIndex", Dataset_ucPrintInvoices.sy05, "SY05_SORTORDER");
        }

        /// <summary>
        /// Fills the sort combo, the invoice range defaults and the action grid. It is skipped in
        /// the designer because these steps query the database.
        /// </summary>
        private void InitializeControls()
        {
            if (DesignMode)
                return;

            _populatePrintOrderCombo();

            // The company record supplies the default range. InvoiceSequence1 becomes the first
            // invoice number and InvoiceSequence2 the last.
            TxCompany cptemp = new TxCompany(true, true);

            udFirstInvoice.Value = cptemp.InvoiceSequence1;
            udLastInvoice.Value = cptemp.InvoiceSequence2;

            InitializeInvoiceActionGrid();
        }

        /// <summary>
        /// Loads the sort choices from InvoicePrintOrderHelper. ID is the value and Description the
        /// text, and the CreateCReport methods later switch on that ID.
        /// </summary>
        private void _populatePrintOrderCombo()
        {
            DataTable dt = InvoicePrintOrderHelper.GetOrders();
            cmbSortBy.DataSource = dt.DefaultView;
            cmbSortBy.ValueMember = "ID";
            cmbSortBy.DisplayMember = "Description";

            // Single quotes in the company code are doubled so the code stays one SQL string
            // literal. For example, O'K becomes O''K.
            string strCompanyCode = (User.strLoggedInCompanyCode ?? "").Replace("'", "''");
            object oResult = _m_dbData.ExecuteScalar("select SY03_INVOICEORDER from SY03 where SY03_CODE='" + strCompanyCode + "'");
            // A NULL SY03_INVOICEORDER keeps whatever selection the data binding made, rather than
            // forcing a value.
            if (oResult != System.DBNull.Value)
            {
                cmbSortBy.SelectedValue = oResult;
            }
        }

        /// <summary>
        /// Fills the action grid with one "no invoice action" row plus every cd35 action. All rows
        /// start included, which matches chkAll's initial checked state.
        /// </summary>
        private void InitializeInvoiceActionGrid()
        {
            // The first SELECT adds a row coded 'none' with active set to 1. _getInvoiceActions
            // recognises it by that code and turns it into a "no action assigned" condition. The
            // rows are ordered active first, then by description.
            DataView dv = _m_dbCompany.GetDataView("SELECT cast(1 as bit) as include, 'none' as cd35_code, '- No Invoice Action -' as cd35_desc,  cast(0 as bit) as CD35_ATCHTICK, 1 as active, 0 as [order] " +
                        "UNION " +
                        "SELECT cast(1 as bit) as include, CD35_CODE, CD35_DESC, CD35_ATCHTICK, CD35_ACTIVE AS ACTIVE, 1 as [order] FROM cd35 order by active desc, cd35_desc", "cd35");

            // When only the 'none' row exists there is nothing to choose, so the grid is disabled.
            if (dv.Count <= 1)
                dgInvoiceActions.Enabled = false;
            dv.AllowNew = false;
            dv.AllowDelete = false;

            dgInvoiceActions.DataSource = dv;
            dgInvoiceActions.AllowSorting = false;
            dgInvoiceActions.AllowRowDelete = false;
            // Splits the grid between the include checkbox column and the description column, 20
            // to 80.
            dgInvoiceActions.PercentageSizeColumns(0, new int[] { 20, 80 }, true);

            // Inactive actions are drawn in red by ColourRow.
            colDescription.CellFormatHandler += new CellFormatEventHandler(this.ColourRow);

        }

        /// <summary>
        /// Colours a combo item red when its ACTIVE value is 0 and black otherwise. It reads the
        /// value from the item's row in the combo's DataView.
        /// </summary>
        private void ColorCombo(object sender, ComboItemFormatEventArgs e)
        {
            if (((TxInterface.ComboBox)sender).DataSource == null)
            {   // There isnt any data to colour
                return;
            }
            // Assumes the combo's DataSource is a DataView with an ACTIVE column; the value is
            // converted through its string form.
            int iActive = Convert.ToInt32(((DataView)((TxInterface.ComboBox)sender).DataSource)[e.Index]["ACTIVE"].ToString());

            if (iActive == 0)
            {
                e.ForeBrush = Brushes.Red;
            }
            else
            {
                e.ForeBrush = Brushes.Black;
            }
        }

        /// <summary>
        /// Turns the checked action rows into a SQL condition on the account's invoice action.
        /// Returns an empty string, after showing a message, when no row is checked.
        /// </summary>
        public string _getInvoiceActions()
        {
            string strAnyAction = "";
            string strSQLFilter = "";
            string strIncludeNone = "";
            int i = 0;

            foreach (DataRow row in ((DataView)dgInvoiceActions.DataSource).Table.Rows)
            {
                // For type "1" companies the action comes from cm03 when cm03_billto is below 3
                // and from cm04 when it equals 3. For other company types only cm03_invaction is
                // tested.
                if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
                {
                    if ((bool)row["include"])
                    {
                        if (row["cd35_code"].ToString().ToUpper() == "NONE")
                            strIncludeNone = "((cm03_billto < 3 and cm03_invaction is null) or (cm03_billto = 3 and cm04_invaction is null)) ";
                        else
                        {
                            // Each checked code is quoted with its quotes doubled and followed by
                            // a comma. The trailing comma is removed below with Substring.
                            strAnyAction += "'" + row["cd35_code"].ToString().Replace("'", "''") + "',";
                        }
                        // Counts the checked rows, including the 'none' row, so the check below
                        // can tell "nothing checked" apart from "only none checked".
                        i++;
                    }
                }
                else
                {
                    if ((bool)row["include"])
                    {
                        if (row["cd35_code"].ToString().ToUpper() == "NONE")
                            strIncludeNone = "cm03_invaction is null ";
                        else
                        {
                            strAnyAction += "'" + row["cd35_code"].ToString().Replace("'", "''") + "',";
                        }
                        i++;
                    }
                }
            }

            // Worked example for a non-"1" company with 'none', A and B checked. strIncludeNone is
            // "cm03_invaction is null ", strAnyAction is "'A','B',", and the result is
            // "(cm03_invaction is null  or cm03_invaction in ('A','B'))".
            if (i != 0) // If no rows are checked we should not open the report
            {
                // Length above 1 means at least one real code was added. Otherwise only the 'none'
                // row was checked, and its condition is used alone.
                if (strAnyAction.Length > 1)
                {


                    if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
                    {

                        if (strIncludeNone.Length > 0)
                        {
                            // Type "1" with 'none' checked: the null test is ORed with the billto
                            // split. The code list goes into both cm03_invaction and
                            // cm04_invaction.
                            strSQLFilter = "(" + strIncludeNone + " or ( ( cm03_billto < 3  and cm03_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + ")) or ";

                            strSQLFilter += " (cm03_billto = 3 and cm04_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + "))))  ";
                        }
                        else
                        {
                            strSQLFilter = " ((cm03_billto < 3 and cm03_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + ")) or ";

                            strSQLFilter += " (cm03_billto = 3 and cm04_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + ")))  ";
                        }

                    }
                    else
                    {
                        if (strIncludeNone.Length > 0)
                        {
                            strSQLFilter = "(" + strIncludeNone + " or cm03_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + "))";
                        }
                        else
                        {
                            strSQLFilter = " cm03_invaction in (" + strAnyAction.Substring(0, strAnyAction.Length - 1) + ")";
                        }
                    }

                }
                else
                    strSQLFilter = strIncludeNone;
            }
            else
            {
                strSQLFilter = "";
            }

            // A filter of only spaces also counts as empty. Callers treat an empty result as "do
            // not build the report".
            if (strSQLFilter.Trim().Length == 0)
            {
                TxMessageDialog.Show("At least one Invoice Action must be selected.", "Print Invoices");
            }
            return strSQLFilter;
        }

        /// <summary>
        /// Returns the distinct disposal ticket IDs linked to one invoice and fills
        /// strIncludedTickets with a readable summary of them.
        /// </summary>
        public int[] GetAttachedDisposalTickets(long invNum)
        {
            strIncludedTickets = "";
            ArrayList m_ArrayDisposalTicketIDs = new ArrayList();

            // The invoice number is padded to the 10 digit text stored in DM01_INVC. For example,
            // 1234 becomes "0000001234".
            String strInvNumb10 = invNum.ToString("0000000000");

            String strSql = "DECLARE @invFrom varchar(10) \r\n" +
                            "SET @invFrom = '" + strInvNumb10 + "' \r\n" +
                            "SELECT DISTINCT LF05H_ID, LF05H_FCTY, LF05H_NUMB FROM dm05L\r\n" +
                            "LEFT OUTER JOIN dm01 ON DM01_ID = DM05L_LINK\r\n" +
                            "LEFT OUTER JOIN lm02 ON LM02_ID = DM05L_DTID\r\n" +
                            "LEFT OUTER JOIN LF05D ON LF05D_ID = LM02_LF05ID\r\n" +
                            "LEFT OUTER JOIN LF05H ON LF05H_ID = LF05D_LINK\r\n" +
                            "LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST \r\n" +
                            "LEFT OUTER JOIN CM04 ON CM04_CUST = DM01_CUST AND CM04_SITE = DM01_SITE\r\n" +
                            "WHERE DM01_INVC = @invFrom AND LM02_LF05ID is not null ";

            DataView dv = _m_dbCompany.GetDataView(strSql, "Tickets");
            bool bAdditionalTicketFlag = false;
            foreach (DataRowView row in dv)
            {
                // A separator is added only after the first entry and only until the "..." marker
                // has been written, so entries after the cut-off add nothing to the text.
                if (strIncludedTickets != null && bAdditionalTicketFlag == false && strIncludedTickets.Length > 1)
                    strIncludedTickets += ",";

                // Entries are appended while the text is under 850 characters, so the last one can
                // take it past that length. The first row after the limit adds a single "..."
                // instead.
                if (strIncludedTickets.Length < 850)
                    strIncludedTickets += row["LF05H_FCTY"].ToString() + " - " + row["LF05H_NUMB"].ToString();
                else if (bAdditionalTicketFlag == false)
                {
                    strIncludedTickets += "...";
                    bAdditionalTicketFlag = true;
                }

                // Every ticket ID is collected, including those left out of the shortened text.
                m_ArrayDisposalTicketIDs.Add(Convert.ToInt32(row["LF05H_ID"]));
            }

            int[] dispTicket = new int[m_ArrayDisposalTicketIDs.Count];
            m_ArrayDisposalTicketIDs.CopyTo(dispTicket);

            return dispTicket;
        }

        /// <summary>
        /// Returns false when the global CD35 view is empty or the second character of the company
        /// type code is "0", and true otherwise.
        /// </summary>
        public bool DetermineAttachmentRequired()
        {
            DataView dv = MelveZo.TxGlobalDataView.CD35;
            // Substring(1, 1) needs the company type code to be at least two characters long.
            if (dv.Count == 0 ||
                MelveZo.User.sCompanyType.Substring(1, 1) == "0")
                return false;

            return true;
        }

        /// <summary>
        /// Paints a grid description cell black for an active action and red for an inactive one.
        /// It reads the "active" column of the same row in the grid's DataView.
        /// </summary>
        private void ColourRow(object sender, CellFormatEventArgs e)
        {
            bool bActive = Convert.ToBoolean(((DataView)dgInvoiceActions.DataSource)[e.Row]["active"]);
            if (bActive)
            {
                e.ForeBrush = Brushes.Black;
            }
            else
            {
                e.ForeBrush = Brushes.Red;
            }
        }

        /// <summary>
        /// Builds a report for the range in the up/down boxes. Returns null when the action filter
        /// is empty, the range is invalid, or the sort ID is not 1 to 4.
        /// </summary>
        public Report_PrintInvoices CreateCReport(Report_PrintInvoices.CalledBy cbParam, Boolean bIncludeEmail)
        {
            long invFrom;
            long invTo;
            Report_PrintInvoices accReport = null;

            string optSQLWhere = _getInvoiceActions();

            // _getInvoiceActions runs first, so its message can appear before the range is
            // checked; VerifyEntry runs only when a filter exists.
            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = Convert.ToInt64(udFirstInvoice.Value);
                invTo = Convert.ToInt64(udLastInvoice.Value);
                // The invoice notification cache is refreshed before the report is built, so the
                // report sees current email settings.
                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);

                // Sort IDs map as follows: 1 to byCustomer, 2 to bySite, 3 to byDate, 4 to
                // byHauler. The cast requires the selected value to be a boxed int.
                switch ((int)cmbSortBy.SelectedValue)
                {
                    case 1:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 2:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
            }

            return accReport;
        }

        /// <summary>
        /// Same as the range overload but limited to one invoice, so invNum is used as both ends.
        /// VerifyEntry still checks the up/down boxes, not invNum.
        /// </summary>
        public Report_PrintInvoices CreateCReport(Report_PrintInvoices.CalledBy cbParam, long invNum, Boolean bIncludeEmail)
        {
            long invFrom;
            long invTo;
            Report_PrintInvoices accReport = null;

            string optSQLWhere = _getInvoiceActions();

            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = invNum;
                invTo = invNum;
                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);
                switch ((int)cmbSortBy.SelectedValue)
                {
                    case 1:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 2:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        accReport = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
            }

            return accReport;
        }

        /// <summary>
        /// Same flow as the first overload, but it builds a Report_PrintInvoicesW report, the
        /// variant used for companies whose type code does not start with "1".
        /// </summary>
        public Report_PrintInvoicesW.Report_PrintInvoicesW CreateCReport(Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy cbParam, Boolean bIncludeEmail)
        {
            long invFrom;
            long invTo;
            Report_PrintInvoicesW.Report_PrintInvoicesW accReport = null;

            string optSQLWhere = _getInvoiceActions();

            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = Convert.ToInt64(udFirstInvoice.Value);
                invTo = Convert.ToInt64(udLastInvoice.Value);
                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);

                switch ((int)cmbSortBy.SelectedValue)
                {
                    case 1:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 2:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
            }

            return accReport;
        }

        /// <summary>
        /// Single invoice form of the Report_PrintInvoicesW overload, with invNum as both ends of
        /// the range.
        /// </summary>
        public Report_PrintInvoicesW.Report_PrintInvoicesW CreateCReport(Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy cbParam, long invNum, Boolean bIncludeEmail)
        {
            long invFrom;
            long invTo;
            Report_PrintInvoicesW.Report_PrintInvoicesW accReport = null;

            string optSQLWhere = _getInvoiceActions();

            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = invNum;
                invTo = invNum;
                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);

                switch ((int)cmbSortBy.SelectedValue)
                {
                    case 1:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 2:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        accReport = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                                         txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, cbParam, -1, optSQLWhere, bIncludeEmail, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
            }

            return accReport;
        }

        /// <summary>
        /// Offers a TRANOUT file name in the company folder under the current directory. Returns
        /// the chosen path, or an empty string when the dialog is cancelled.
        /// </summary>
        private String ShowSaveDialog()
        {
            String strCurrentDir = System.IO.Directory.GetCurrentDirectory() + "\\" + User.CompanyFolder + "\\TRANOUT";

            // Append the last incremented id to the filename
            String[] sFileList = System.IO.Directory.GetFiles(strCurrentDir, "IN-" + User.strLoggedInCompanyCode + "*.txt");

            int iPos;
            int iLen;
            int newNum = 1;
            string strDefault;
            // With no earlier export files, numbering starts at 1, for example "IN-AB001.txt" for
            // company code AB.
            if (sFileList.Length > 0)
            {
                iLen = 5;                                                                           // prefix of filename = IN-XX 
                iPos = sFileList[sFileList.Length - 1].IndexOf("IN-" + User.strLoggedInCompanyCode) + iLen;	// get position in string where just digits remain
                // Takes the last file in the returned list and reads the three digits after the
                // prefix. For example, IN-AB007.txt gives 7, which becomes 8 and is formatted as
                // "IN-AB008.txt".
                newNum = int.Parse(sFileList[sFileList.Length - 1].Substring(iPos, 3)) + 1;		// third number will be set to new file order
            }

            strDefault = "IN-" + User.strLoggedInCompanyCode + newNum.ToString("000") + ".txt";

            saveFileDialog1.InitialDirectory = strCurrentDir;
            saveFileDialog1.FileName = strDefault;

            saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;


            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog1.FileName.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Exports the range to a text file through Report_PrintInvoices; the export button calls
        /// it for type "1" companies.
        /// </summary>
        public void ExportInvoices()
        {
            long invFrom;
            long invTo;

            Report_PrintInvoices testInvoices = null;

            string optSQLWhere = _getInvoiceActions();

            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = Convert.ToInt64(udFirstInvoice.Value);
                invTo = Convert.ToInt64(udLastInvoice.Value);

                //Export Emailed Customers?
                Boolean bExportEmailed = false;
                // Yes includes invoices for emailed customers, No leaves them out, and Cancel
                // stops before any report is built.
                System.Windows.Forms.DialogResult dr = TxMessageDialog.Show("Do you want to export 'Emailed' invoices?", "Print Invoices", MessageBoxButtons.YesNoCancel);
                if (DialogResult.Yes == dr)
                {
                    bExportEmailed = true;
                }
                else if (DialogResult.Cancel == dr)
                {
                    return;
                }

                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);
                switch ((int)cmbSortBy.SelectedValue)
                {
                    // The report is built with CalledBy.IGNORE and the emailed choice in place of
                    // the email flag the CreateCReport methods take as a parameter.
                    case 1:
                        testInvoices = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoices.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 2:
                        testInvoices = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoices.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        testInvoices = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoices.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        testInvoices = new Report_PrintInvoices(invFrom, invTo, Report_PrintInvoices.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoices.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
                // The parent is repainted after the message dialog closes and before the save
                // dialog opens.
                this.Parent.Refresh();
                string sSaveFile = this.ShowSaveDialog();

                // An empty path means the save dialog was cancelled, and no file is written.
                if (sSaveFile != "")
                {
                    testInvoices.ExportToFile(sSaveFile);
                }
            }
        }

        /// <summary>
        /// Copy of ExportInvoices that uses Report_PrintInvoicesW for companies whose type code
        /// does not start with "1".
        /// </summary>
        public void ExportInvoicesW()
        {
            long invFrom;
            long invTo;

            Report_PrintInvoicesW.Report_PrintInvoicesW testInvoices = null;

            string optSQLWhere = _getInvoiceActions();

            if (optSQLWhere.Length > 0 && this.VerifyEntry())
            {
                invFrom = Convert.ToInt64(udFirstInvoice.Value);
                invTo = Convert.ToInt64(udLastInvoice.Value);

                //Export Emailed Customers?
                Boolean bExportEmailed = false;
                System.Windows.Forms.DialogResult dr = TxMessageDialog.Show("Do you want to export 'Emailed' invoices?", "Print Invoices", MessageBoxButtons.YesNoCancel);
                if (DialogResult.Yes == dr)
                {
                    bExportEmailed = true;
                }
                else if (DialogResult.Cancel == dr)
                {
                    return;
                }

                TxObjects.EmailNotification.ExtensionMethods.RefreshNotificationCache(TxObjects.EmailNotification.DocumentType.Invoice);
                switch ((int)cmbSortBy.SelectedValue)
                {
                    case 1:
                        testInvoices = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byCustomer, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 2:
                        testInvoices = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.bySite, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                    case 3:
                        testInvoices = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byDate, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;

                    case 4:
                        testInvoices = new Report_PrintInvoicesW.Report_PrintInvoicesW(invFrom, invTo, Report_PrintInvoicesW.Report_PrintInvoicesW.SortBy.byHauler, cmbInvoiceType.SelectedValue.ToString(), chkPrintZeroInvoices.Checked, chkPrintZeroAccounts.Checked,
                            txtGeneralMsg1.Text, txtGeneralMsg2.Text, txtCCMessage.Text, txtPPMessage.Text, Report_PrintInvoicesW.Report_PrintInvoicesW.CalledBy.IGNORE, -1, optSQLWhere, bExportEmailed, chkPrintCreditInvoices.Checked, chkPrintCreditAccounts.Checked);
                        break;
                }
                this.Parent.Refresh();
                string sSaveFile = this.ShowSaveDialog();

                if (sSaveFile != "")
                {
                    testInvoices.ExportToFile(sSaveFile);
                }
            }
        }

        #endregion

        #region Event Handlers.

        /// <summary>
        /// Loads sy05, lays out the screen for the company type, binds the controls, fills the
        /// defaults and selects the default invoice type. These steps run in this order so the
        /// bindings exist before values are set.
        /// </summary>
        private void ucPrintInvoices_Load(object sender, EventArgs e)
        {
            // The flag is set before chkAll is touched. The action grid is not filled until
            // InitializeControls further down.
            bCheckFlag = true;
            chkAll.Checked = true;

            // The designer connection string is replaced with one built from the logged-in user's
            // server and database before any query runs.
            sqlCon_MELTEREN_COMP.ConnectionString = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true).GetConnection().ConnectionString;
            try
            {
                // A failed fill shows the error and continues; the screen then binds to whatever
                // the table holds.
                this.sqlDA_SY05.Fill(this.Dataset_ucPrintInvoices, "SY05");
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
                SetScreenForHI();
            else
                SetScreenForWI();

            BindingControls();
            InitializeControls();

            // When one sy05 row has SY05_DEFAULT = 1, its type is selected. Through the shared
            // binding, this also moves the bound fields to that row.
            object oDefault = _m_dbCompany.ExecuteScalar("SELECT SY05_TYPE FROM SY05 WHERE SY05_DEFAULT = 1");
            string strDefault = oDefault != null ? oDefault.ToString() : "";
            if (strDefault != "")
                cmbInvoiceType.SelectedValue = strDefault;

            btnExport.Visible = !_onlineBill;
        }

        /// <summary>
        /// Routes the export by the first character of the company type code: "1" uses
        /// ExportInvoices and anything else uses ExportInvoicesW.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (MelveZo.User.sCompanyType.Substring(0, 1) == "1")
                ExportInvoices();
            else
                ExportInvoicesW();
        }

        /// <summary>
        /// Copies chkAll's state to every row of the action table while bCheckFlag is true.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (bCheckFlag)
            {
                // Writes to the underlying table rows, so all rows change, not only those visible
                // in the view.
                foreach (DataRow row in ((DataView)dgInvoiceActions.DataSource).Table.Rows)
                {
                    row["INCLUDE"] = chkAll.Checked;
                }
            }
        }

        /// <summary>
        /// When a row is unchecked, chkAll is cleared with bCheckFlag turned off, so that other
        /// rows keep their values. Checking a row does not change chkAll.
        /// </summary>
        private void colInclude_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            try
            {
                // Row events past the end of the table are ignored. Any error is shown in a
                // message rather than thrown.
                if (e.Row < ((DataView)dgInvoiceActions.DataSource).Table.Rows.Count)
                {
                    if (e.BoolValue == false)
                    {
                        bCheckFlag = false;
                        chkAll.Checked = false;
                        bCheckFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }
        #endregion

    }
}
