/*
 * Builds the filter panel for a service master listing report. It covers the report type with an
 * optional size range, the service status with a days-since-start box or a closed-on date, a list
 * of service types, site location by city, zip/postal code or area, and a list of customer/site
 * pairs. The constructor lays out the controls, fills the parent panel, then _Initialize loads
 * each pick-list grid from the company database into a DataTable with an added bool used column,
 * with every row set to true. Radio handlers enable or show the matching inputs, and the master
 * check boxes set every row's used flag at once. The customer/site table is created on Load, and
 * each row added to it is checked against the database and for repeated pairs.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Transactions;
using System.Windows.Forms;
using System.Web;
using System.Collections.Generic;
using Microsoft.Web.WebView2.WinForms;
using JalreRa.ReportCenter.Common;
using TxInterface;
using TxObjects;
using TxReport;
using MelveZo;
using MelveZo.MessageDialogs;

#endregion

namespace JalreRa.ReportCenter.ServiceMasterListing
{
    public class ucServiceMasterListing : ucBase
    {
        /// <summary>
        /// Customer/Site pairs the user has picked; it is created in ucServiceMasterListing_Load,
        /// so it is null until the control has loaded.
        /// </summary>
        public DataTable dtCustSite;
        private GroupBox gReportType;
        public RadioButton radSummary;
        public RadioButton radDetail;
        private GroupBox gServiceStatus;
        public RadioButton radAllServices;
        public RadioButton radActiveServices;
        public RadioButton radInactiveServices;
        public TxDataGrid dgServiceTypes;
        private Label label1;
        public TxMaskedTextBox txtSizeFrom;
        private Label label2;
        private Label label3;
        public TxMaskedTextBox txtServicesStarted;
        private Label label4;
        private Label label5;
        private GroupBox gLocation;
        public RadioButton radAllLocations;
        public RadioButton radByCity;
        public TxMaskedTextBox txtSizeTo;
        public TxDateTimePicker dtServicesClosed;
        public RadioButton radByZipPostal;
        public RadioButton radByArea;
        private TxDataGrid dgCity;
        private TxDataGrid dgZipPostal;
        private TxDataGrid dgArea;
        /// <summary>
        /// Service types from cd05 plus the appended cd05_used flag at index 3. dtCity, dtZipPostal
        /// and dtArea below follow the same pattern, with their flag as the last column.
        /// </summary>
        public DataTable dtServiceTypes;
        public DataTable dtCity;
        public DataTable dtZipPostal;
        public DataTable dtArea;
        /// <summary>
        /// Master check boxes: checkBox1 sets every service type, checkBox2 every city, checkBox3
        /// every zip/postal code and checkBox4 every area. Each starts checked, to match the rows
        /// being set to true at load.
        /// </summary>
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private GroupBox gCustomer;
        public RadioButton radAllCust;
        public RadioButton radByCusNum;
        private Button btnSiteSearch;
        /// <summary>
        /// Grid style for dgCustSite with mapping name custSite, which is the table name given to
        /// dtCustSite in Load, so the Customer and Site columns take this style.
        /// </summary>
        private TableStylesCollection tableStylesCollection1;
        private TextBoxColumn textBoxColumn1;
        private TextBoxColumn textBoxColumn2;
        private TxDataGrid dgCustSite;
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run first so the grids exist before _Initialize sizes their
        /// columns from grid widths and binds data. The control is then placed at the panel's
        /// origin at the panel's full Size.
        /// </summary>
        public ucServiceMasterListing(Panel parent)
        {
            InitializeComponent();
            components = null;
            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            _Initialize();
        }

        /// <summary>
        /// Sets a starting state that matches the default radios (Summary, All Services, All
        /// Sites): size boxes empty and disabled, the days box at 30 and disabled, the closed-on
        /// date at now and disabled, and the location grids hidden.
        /// </summary>
        private void _Initialize()
        {
            txtSizeFrom.UnMaskedText = "";
            txtSizeFrom.Enabled = false;
            txtSizeTo.UnMaskedText = "";
            txtSizeTo.Enabled = false;
            txtServicesStarted.UnMaskedText = "30";
            txtServicesStarted.Enabled = false;
            dtServicesClosed.Value = DateTime.Now;
            dtServicesClosed.Enabled = false;
            dgCity.Visible = false;
            dgZipPostal.Visible = false;
            dgArea.Visible = false;

            // Clears any existing styles so that the style built here, mapped to cd05, is the one
            // the grid uses for the table loaded below.
            dgServiceTypes.TableStyles.Clear();
            dgServiceTypes.CaptionVisible = false;
            // Column widths are fractions of the grid width at this moment: on the 591-pixel grid,
            // 10% gives 59 pixels for the flag and 87% gives 514 for the description.
            var serviceTypeUsedColumnStyle = new BoolColumn
                                             {
                                                 MappingName = "cd05_used",
                                                 NullValue = DBNull.Value,
                                                 FalseValue = false,
                                                 TrueValue = true,
                                                 AllowNull = false,
                                                 Width = (int) (dgServiceTypes.Width*.1),
                                                 HeaderText = "",
                                                 Alignment = HorizontalAlignment.Left,
                                                 SingleClickCheckBoxChange = true
                                             };

            // Both columns share one formatter so that a whole row is highlighted and coloured
            // together.
            serviceTypeUsedColumnStyle.CellFormatHandler += ColourServiceType;

            var serviceTypeColumnStyle = new TextBoxColumn
                                         {
                                             Format = "",
                                             FormatInfo = null,
                                             MappingName = "cd05_desc",
                                             Width = (int) (dgServiceTypes.Width*.87),
                                             HeaderText = "Service Type",
                                             MakeCellsUnEditable = true
                                         };

            serviceTypeColumnStyle.CellFormatHandler += ColourServiceType;

            var serviceTypeTableStyle = new TableStylesCollection();

            serviceTypeTableStyle.GridColumnStyles.Add(serviceTypeUsedColumnStyle);
            serviceTypeTableStyle.GridColumnStyles.Add(serviceTypeColumnStyle);

            // Must equal the table name passed to GetDataSet below, "cd05", or the grid will not
            // apply these columns to the bound data.
            serviceTypeTableStyle.MappingName = "cd05";
            serviceTypeTableStyle.RowHeadersVisible = false;
            serviceTypeTableStyle.SelectionBackColor = Color.FromArgb(245,247,179);
            serviceTypeTableStyle.SelectionForeColor = Color.Black;
            serviceTypeTableStyle.AllowSorting = false;

            dgServiceTypes.TableStyles.Add(serviceTypeTableStyle);

            // Active types come first because cd05_active is sorted descending; inactive ones
            // follow and are drawn in red by ColourServiceType.
            dtServiceTypes = _m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code", "cd05").Tables[0];
            // The flag is appended after the three selected columns, so it sits at index 3, which
            // this loop and checkBox1_CheckedChanged write by position.
            dtServiceTypes.Columns.Add(new DataColumn("cd05_used", typeof (bool)));
            // The grid can neither add nor delete rows, so the list stays fixed to the database
            // rows. Only the flag can change, since the description column is uneditable.
            dtServiceTypes.DefaultView.AllowNew = false;
            dtServiceTypes.DefaultView.AllowDelete = false;

            dgServiceTypes.DataSource = dtServiceTypes.DefaultView;

            foreach (DataRow dr in dtServiceTypes.Rows)
                dr[3] = true;

            // Each location grid is built the same way and stays hidden until its location radio
            // button is chosen.
            _InitializeDGCity();
            _InitializeDGPzip();
            _InitializeDGArea();

            // The location master boxes are shown only together with their grid, by
            // SiteCheckedChange.
            checkBox2.Visible = false;
            checkBox3.Visible = false;
            checkBox4.Visible = false;
        }

        /// <summary>
        /// Builds the area grid over rm08. Unlike city and zip/postal, rm08_active is selected too,
        /// so the flag lands at index 2 and ColourArea can paint inactive areas red. Widths of 15%
        /// and 72% give 19 and 92 pixels on the 128-pixel grid.
        /// </summary>
        private void _InitializeDGArea()
        {
            dgArea.TableStyles.Clear();
            dgArea.CaptionVisible = false;
            var areaUsedColumnStyle = new BoolColumn
                                      {
                                          MappingName = "rm08_used",
                                          NullValue = DBNull.Value,
                                          FalseValue = false,
                                          TrueValue = true,
                                          AllowNull = false,
                                          Width = (int) (dgArea.Width*.15),
                                          HeaderText = "",
                                          Alignment = HorizontalAlignment.Left,
                                          SingleClickCheckBoxChange = true
                                      };

            areaUsedColumnStyle.CellFormatHandler += ColourArea;

            var areaNameColumn = new TextBoxColumn
                                 {
                                     Format = "",
                                     FormatInfo = null,
                                     MappingName = "rm08_name",
                                     Width = (int) (dgArea.Width*.72),
                                     HeaderText = "Area",
                                     MakeCellsUnEditable = true
                                 };
            areaNameColumn.CellFormatHandler += ColourArea;

            var areaTableStyle = new TableStylesCollection();

            areaTableStyle.GridColumnStyles.Add(areaUsedColumnStyle);
            areaTableStyle.GridColumnStyles.Add(areaNameColumn);

            areaTableStyle.MappingName = "rm08";
            areaTableStyle.RowHeadersVisible = false;
            areaTableStyle.SelectionBackColor = Color.FromArgb(245,247,179);
            areaTableStyle.SelectionForeColor = Color.Black;
            areaTableStyle.AllowSorting = false;

            dgArea.TableStyles.Add(areaTableStyle);

            // distinct applies to name and active together, so a name present both as active and
            // as inactive yields two rows.
            dtArea = _m_dbCompany.GetDataSet("select distinct rm08_name, rm08_active from rm08 order by rm08_active desc, rm08_name asc", "rm08").Tables[0];
            dtArea.Columns.Add(new DataColumn("rm08_used", typeof (bool)));
            dtArea.DefaultView.AllowNew = false;
            dtArea.DefaultView.AllowDelete = false;

            dgArea.DataSource = dtArea.DefaultView;

            foreach (DataRow dr in dtArea.Rows)
                dr[2] = true;
        }

        /// <summary>
        /// Builds the zip/postal grid over the distinct cm04_pzip values. Its flag is at index 1,
        /// which checkBox3_CheckedChanged writes.
        /// </summary>
        private void _InitializeDGPzip()
        {
            dgZipPostal.TableStyles.Clear();
            dgZipPostal.CaptionVisible = false;
            var pZipCodeUsedColumnStyle = new BoolColumn
                                          {
                                              MappingName = "cm04_used",
                                              NullValue = DBNull.Value,
                                              FalseValue = false,
                                              TrueValue = true,
                                              AllowNull = false,
                                              Width = (int) (dgZipPostal.Width*.15),
                                              HeaderText = "",
                                              Alignment = HorizontalAlignment.Left,
                                              SingleClickCheckBoxChange = true
                                          };

            pZipCodeUsedColumnStyle.CellFormatHandler += ColourZipPostal;

            var pZipCodeColumnStyle = new TextBoxColumn
                                      {
                                          Format = "",
                                          FormatInfo = null,
                                          MappingName = "cm04_pzip",
                                          Width = (int) (dgZipPostal.Width*.72),
                                          HeaderText = "Zip/Postal Code",
                                          MakeCellsUnEditable = true
                                      };
            pZipCodeColumnStyle.CellFormatHandler += ColourZipPostal;

            var pZipCodeTableStyle = new TableStylesCollection();

            pZipCodeTableStyle.GridColumnStyles.Add(pZipCodeUsedColumnStyle);
            pZipCodeTableStyle.GridColumnStyles.Add(pZipCodeColumnStyle);

            // Shares the mapping name cm04 with the city grid; each grid holds its own
            // TableStyles, so both can map the same name.
            pZipCodeTableStyle.MappingName = "cm04";
            pZipCodeTableStyle.RowHeadersVisible = false;
            pZipCodeTableStyle.SelectionBackColor = Color.FromArgb(245,247,179);
            pZipCodeTableStyle.SelectionForeColor = Color.Black;
            pZipCodeTableStyle.AllowSorting = false;

            dgZipPostal.TableStyles.Add(pZipCodeTableStyle);

            dtZipPostal = _m_dbCompany.GetDataSet("select distinct cm04_pzip from cm04 order by cm04_pzip asc", "cm04").Tables[0];
            dtZipPostal.Columns.Add(new DataColumn("cm04_used", typeof (bool)));
            dtZipPostal.DefaultView.AllowNew = false;
            dtZipPostal.DefaultView.AllowDelete = false;

            dgZipPostal.DataSource = dtZipPostal.DefaultView;

            foreach (DataRow dr in dtZipPostal.Rows)
                dr[1] = true;
        }

        /// <summary>
        /// Builds the city grid over the distinct cm04_city values. No active column is loaded, so
        /// ColourCity only highlights the current row.
        /// </summary>
        private void _InitializeDGCity()
        {
            dgCity.TableStyles.Clear();
            dgCity.CaptionVisible = false;
            var cityUsedColumnStyle = new BoolColumn
                                      {
                                          MappingName = "cm04_used",
                                          NullValue = DBNull.Value,
                                          FalseValue = false,
                                          TrueValue = true,
                                          AllowNull = false,
                                          Width = (int) (dgCity.Width*.15),
                                          HeaderText = "",
                                          Alignment = HorizontalAlignment.Left,
                                          SingleClickCheckBoxChange = true
                                      };

            cityUsedColumnStyle.CellFormatHandler += ColourCity;

            var cityColumnStyle = new TextBoxColumn
                                  {
                                      Format = "",
                                      FormatInfo = null,
                                      MappingName = "cm04_city",
                                      Width = (int) (dgCity.Width*.72),
                                      HeaderText = "City",
                                      MakeCellsUnEditable = true
                                  };
            cityColumnStyle.CellFormatHandler += ColourCity;

            var cityTableStyle = new TableStylesCollection();

            cityTableStyle.GridColumnStyles.Add(cityUsedColumnStyle);
            cityTableStyle.GridColumnStyles.Add(cityColumnStyle);

            cityTableStyle.MappingName = "cm04";
            cityTableStyle.RowHeadersVisible = false;
            cityTableStyle.SelectionBackColor = Color.FromArgb(245,247,179);
            cityTableStyle.SelectionForeColor = Color.Black;
            cityTableStyle.AllowSorting = false;

            dgCity.TableStyles.Add(cityTableStyle);

            dtCity = _m_dbCompany.GetDataSet("select distinct cm04_city from cm04 order by cm04_city asc", "cm04").Tables[0];
            dtCity.Columns.Add(new DataColumn("cm04_used", typeof (bool)));
            dtCity.DefaultView.AllowNew = false;
            dtCity.DefaultView.AllowDelete = false;

            dgCity.DataSource = dtCity.DefaultView;

            foreach (DataRow dr in dtCity.Rows)
                dr[1] = true;
        }

        /// <summary>
        /// Runs for each painted cell of the service types grid. The current row gets the same pale
        /// yellow as the selection colour and other rows get white. Rows whose cd05_active is false
        /// get red text. e.Row is used as a position in the default view, which is also what the
        /// grid is bound to.
        /// </summary>
        protected void ColourServiceType(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgServiceTypes.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
            if (!(bool) dtServiceTypes.DefaultView[e.Row]["cd05_active"])
                e.ForeBrush = Brushes.Red;
        }

        /// <summary>
        /// Only highlights the current row, because the city table has no active flag to colour by.
        /// </summary>
        protected void ColourCity(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgCity.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        protected void ColourZipPostal(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgZipPostal.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
        }

        /// <summary>
        /// Same as ColourServiceType, but reads the rm08 active column through the area view to
        /// paint inactive areas red.
        /// </summary>
        protected void ColourArea(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgArea.CurrentRowIndex)
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            else
                e.BackBrush = new SolidBrush(Color.White);
            if (!(bool) dtArea.DefaultView[e.Row]["RM08_ACTIVE"])
                e.ForeBrush = Brushes.Red;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                while (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out and names the controls and sets the default radios: Summary, All Services, All
        /// Sites and All Customers. It also wires the handlers and hides dgCustSite and
        /// btnSiteSearch until By Customer and Site Number is chosen. All four location radios
        /// share SiteCheckedChange.
        /// </summary>
        private void InitializeComponent()
        {
            this.gReportType = new System.Windows.Forms.GroupBox();
            this.txtSizeTo = new TxInterface.TxMaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSizeFrom = new TxInterface.TxMaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.gServiceStatus = new System.Windows.Forms.GroupBox();
            this.dtServicesClosed = new TxInterface.TxDateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtServicesStarted = new TxInterface.TxMaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radInactiveServices = new System.Windows.Forms.RadioButton();
            this.radActiveServices = new System.Windows.Forms.RadioButton();
            this.radAllServices = new System.Windows.Forms.RadioButton();
            this.dgServiceTypes = new TxInterface.TxDataGrid();
            this.gLocation = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.dgArea = new TxInterface.TxDataGrid();
            this.dgZipPostal = new TxInterface.TxDataGrid();
            this.dgCity = new TxInterface.TxDataGrid();
            this.radByArea = new System.Windows.Forms.RadioButton();
            this.radByZipPostal = new System.Windows.Forms.RadioButton();
            this.radByCity = new System.Windows.Forms.RadioButton();
            this.radAllLocations = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.gCustomer = new System.Windows.Forms.GroupBox();
            this.btnSiteSearch = new System.Windows.Forms.Button();
            this.dgCustSite = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.textBoxColumn1 = new TxInterface.TextBoxColumn();
            this.textBoxColumn2 = new TxInterface.TextBoxColumn();
            this.radAllCust = new System.Windows.Forms.RadioButton();
            this.radByCusNum = new System.Windows.Forms.RadioButton();
            this.gReportType.SuspendLayout();
            this.gServiceStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).BeginInit();
            this.gLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZipPostal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCity)).BeginInit();
            this.gCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustSite)).BeginInit();
            this.SuspendLayout();
            // 
            // gReportType
            // 
            this.gReportType.Controls.Add(this.txtSizeTo);
            this.gReportType.Controls.Add(this.label2);
            this.gReportType.Controls.Add(this.txtSizeFrom);
            this.gReportType.Controls.Add(this.label1);
            this.gReportType.Controls.Add(this.radDetail);
            this.gReportType.Controls.Add(this.radSummary);
            this.gReportType.Location = new System.Drawing.Point(8, 4);
            this.gReportType.Name = "gReportType";
            this.gReportType.Size = new System.Drawing.Size(212, 100);
            this.gReportType.TabIndex = 0;
            this.gReportType.TabStop = false;
            this.gReportType.Text = "Report Type";
            // 
            // txtSizeTo
            // 
            this.txtSizeTo.AllowNegetives = false;
            this.txtSizeTo.AllowNullValue = false;
            this.txtSizeTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSizeTo.DefaultMeridiem = "AM";
            this.txtSizeTo.Location = new System.Drawing.Point(140, 68);
            this.txtSizeTo.Masked = TxInterface.Mask.MiscellaneousNumeric;
            this.txtSizeTo.MaxDecimalPlaces = 2;
            this.txtSizeTo.MaxIntegerPlaces = 16;
            this.txtSizeTo.Name = "txtSizeTo";
            this.txtSizeTo.Size = new System.Drawing.Size(60, 21);
            this.txtSizeTo.TabIndex = 5;
            this.txtSizeTo.UnMaskedText = null;
            this.txtSizeTo.UseErrorNotification = true;
            this.txtSizeTo.Leave += new System.EventHandler(this.txtSizeTo_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(120, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "to";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSizeFrom
            // 
            this.txtSizeFrom.AllowNegetives = false;
            this.txtSizeFrom.AllowNullValue = false;
            this.txtSizeFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSizeFrom.DefaultMeridiem = "AM";
            this.txtSizeFrom.Location = new System.Drawing.Point(56, 69);
            this.txtSizeFrom.Masked = TxInterface.Mask.MiscellaneousNumeric;
            this.txtSizeFrom.MaxDecimalPlaces = 2;
            this.txtSizeFrom.MaxIntegerPlaces = 16;
            this.txtSizeFrom.Name = "txtSizeFrom";
            this.txtSizeFrom.Size = new System.Drawing.Size(60, 21);
            this.txtSizeFrom.TabIndex = 3;
            this.txtSizeFrom.UnMaskedText = null;
            this.txtSizeFrom.UseErrorNotification = true;
            this.txtSizeFrom.Leave += new System.EventHandler(this.txtSizeFrom_Leave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Size:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(12, 44);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(104, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            this.radDetail.CheckedChanged += new System.EventHandler(this.radDetail_CheckedChanged);
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 20);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(104, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            this.radSummary.CheckedChanged += new System.EventHandler(this.radSummary_CheckedChanged);
            // 
            // gServiceStatus
            // 
            this.gServiceStatus.Controls.Add(this.dtServicesClosed);
            this.gServiceStatus.Controls.Add(this.label5);
            this.gServiceStatus.Controls.Add(this.label4);
            this.gServiceStatus.Controls.Add(this.txtServicesStarted);
            this.gServiceStatus.Controls.Add(this.label3);
            this.gServiceStatus.Controls.Add(this.radInactiveServices);
            this.gServiceStatus.Controls.Add(this.radActiveServices);
            this.gServiceStatus.Controls.Add(this.radAllServices);
            this.gServiceStatus.Location = new System.Drawing.Point(226, 4);
            this.gServiceStatus.Name = "gServiceStatus";
            this.gServiceStatus.Size = new System.Drawing.Size(375, 156);
            this.gServiceStatus.TabIndex = 1;
            this.gServiceStatus.TabStop = false;
            this.gServiceStatus.Text = "Service Status";
            // 
            // dtServicesClosed
            // 
            this.dtServicesClosed.AllowNoDate = false;
            this.dtServicesClosed.DateText = "Thu., June 02, 2011";
            this.dtServicesClosed.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtServicesClosed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtServicesClosed.Format = TxInterface.DateFormats.LongDate;
            this.dtServicesClosed.Location = new System.Drawing.Point(172, 125);
            this.dtServicesClosed.Name = "dtServicesClosed";
            this.dtServicesClosed.Size = new System.Drawing.Size(192, 21);
            this.dtServicesClosed.TabIndex = 7;
            this.dtServicesClosed.Value = new System.DateTime(2011, 6, 2, 0, 0, 0, 0);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 124);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 23);
            this.label5.TabIndex = 6;
            this.label5.Text = "Services Closed On or After:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(228, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 23);
            this.label4.TabIndex = 5;
            this.label4.Text = "days";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtServicesStarted
            // 
            this.txtServicesStarted.AllowNegetives = false;
            this.txtServicesStarted.AllowNullValue = false;
            this.txtServicesStarted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServicesStarted.DefaultMeridiem = "AM";
            this.txtServicesStarted.Location = new System.Drawing.Point(172, 74);
            this.txtServicesStarted.Masked = TxInterface.Mask.QuantityPositive;
            this.txtServicesStarted.MaxDecimalPlaces = 0;
            this.txtServicesStarted.MaxIntegerPlaces = 4;
            this.txtServicesStarted.Name = "txtServicesStarted";
            this.txtServicesStarted.Size = new System.Drawing.Size(52, 21);
            this.txtServicesStarted.TabIndex = 4;
            this.txtServicesStarted.UnMaskedText = null;
            this.txtServicesStarted.UseErrorNotification = true;
            this.txtServicesStarted.Leave += new System.EventHandler(this.txtServicesStarted_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 23);
            this.label3.TabIndex = 3;
            this.label3.Text = "Services Started in the Last:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radInactiveServices
            // 
            this.radInactiveServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radInactiveServices.Location = new System.Drawing.Point(12, 100);
            this.radInactiveServices.Name = "radInactiveServices";
            this.radInactiveServices.Size = new System.Drawing.Size(136, 24);
            this.radInactiveServices.TabIndex = 2;
            this.radInactiveServices.Text = "Inactive Services Only";
            this.radInactiveServices.CheckedChanged += new System.EventHandler(this.radInactiveServices_CheckedChanged);
            // 
            // radActiveServices
            // 
            this.radActiveServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radActiveServices.Location = new System.Drawing.Point(12, 48);
            this.radActiveServices.Name = "radActiveServices";
            this.radActiveServices.Size = new System.Drawing.Size(136, 24);
            this.radActiveServices.TabIndex = 1;
            this.radActiveServices.Text = "Active Services Only";
            this.radActiveServices.CheckedChanged += new System.EventHandler(this.radActiveServices_CheckedChanged);
            // 
            // radAllServices
            // 
            this.radAllServices.Checked = true;
            this.radAllServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllServices.Location = new System.Drawing.Point(12, 20);
            this.radAllServices.Name = "radAllServices";
            this.radAllServices.Size = new System.Drawing.Size(136, 24);
            this.radAllServices.TabIndex = 0;
            this.radAllServices.TabStop = true;
            this.radAllServices.Text = "All Services";
            this.radAllServices.CheckedChanged += new System.EventHandler(this.radAllServices_CheckedChanged);
            // 
            // dgServiceTypes
            // 
            this.dgServiceTypes.AllowColumnMoving = false;
            this.dgServiceTypes.AllowColumnResizing = false;
            this.dgServiceTypes.AllowMouseWheelScroll = true;
            this.dgServiceTypes.AllowRowDelete = false;
            this.dgServiceTypes.AllowRowMoving = false;
            this.dgServiceTypes.AllowRowResizing = false;
            this.dgServiceTypes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgServiceTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgServiceTypes.CannotMoveRowsBefore = -1;
            this.dgServiceTypes.CaptionVisible = false;
            this.dgServiceTypes.CatchCmdKeys = false;
            this.dgServiceTypes.DataMember = "";
            this.dgServiceTypes.FlatMode = true;
            this.dgServiceTypes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgServiceTypes.HScrollPosition = 0;
            this.dgServiceTypes.IgnoreMiddleClick = false;
            this.dgServiceTypes.IntelligentContextMenu = null;
            this.dgServiceTypes.KeyboardComboBox = false;
            this.dgServiceTypes.Location = new System.Drawing.Point(10, 398);
            this.dgServiceTypes.Name = "dgServiceTypes";
            this.dgServiceTypes.OnlyDoubleClickOnCell = true;
            this.dgServiceTypes.OnlySelectEntireRow = false;
            this.dgServiceTypes.OnlySelectOneRow = false;
            this.dgServiceTypes.OnlySingleClickOnCell = false;
            this.dgServiceTypes.RequireMouseDownBeforeMouseUp = false;
            this.dgServiceTypes.RightMouseSelects = false;
            this.dgServiceTypes.SelectEntireRowOnCellClick = false;
            this.dgServiceTypes.Size = new System.Drawing.Size(591, 122);
            this.dgServiceTypes.TabIndex = 2;
            this.dgServiceTypes.VScrollPosition = 0;
            // 
            // gLocation
            // 
            this.gLocation.Controls.Add(this.checkBox4);
            this.gLocation.Controls.Add(this.checkBox3);
            this.gLocation.Controls.Add(this.checkBox2);
            this.gLocation.Controls.Add(this.dgArea);
            this.gLocation.Controls.Add(this.dgZipPostal);
            this.gLocation.Controls.Add(this.dgCity);
            this.gLocation.Controls.Add(this.radByArea);
            this.gLocation.Controls.Add(this.radByZipPostal);
            this.gLocation.Controls.Add(this.radByCity);
            this.gLocation.Controls.Add(this.radAllLocations);
            this.gLocation.Location = new System.Drawing.Point(8, 166);
            this.gLocation.Name = "gLocation";
            this.gLocation.Size = new System.Drawing.Size(344, 228);
            this.gLocation.TabIndex = 3;
            this.gLocation.TabStop = false;
            this.gLocation.Text = "Site Location";
            // 
            // checkBox4
            // 
            this.checkBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Location = new System.Drawing.Point(188, 44);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(16, 16);
            this.checkBox4.TabIndex = 9;
            this.checkBox4.UseVisualStyleBackColor = false;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(188, 148);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(16, 16);
            this.checkBox3.TabIndex = 8;
            this.checkBox3.UseVisualStyleBackColor = false;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(24, 148);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(16, 16);
            this.checkBox2.TabIndex = 7;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dgArea
            // 
            this.dgArea.AllowColumnMoving = false;
            this.dgArea.AllowColumnResizing = false;
            this.dgArea.AllowMouseWheelScroll = true;
            this.dgArea.AllowRowDelete = false;
            this.dgArea.AllowRowMoving = false;
            this.dgArea.AllowRowResizing = false;
            this.dgArea.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgArea.CannotMoveRowsBefore = -1;
            this.dgArea.CaptionVisible = false;
            this.dgArea.CatchCmdKeys = false;
            this.dgArea.DataMember = "";
            this.dgArea.FlatMode = true;
            this.dgArea.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgArea.HScrollPosition = 0;
            this.dgArea.IgnoreMiddleClick = false;
            this.dgArea.IntelligentContextMenu = null;
            this.dgArea.KeyboardComboBox = false;
            this.dgArea.Location = new System.Drawing.Point(188, 44);
            this.dgArea.Name = "dgArea";
            this.dgArea.OnlyDoubleClickOnCell = true;
            this.dgArea.OnlySelectEntireRow = false;
            this.dgArea.OnlySelectOneRow = false;
            this.dgArea.OnlySingleClickOnCell = false;
            this.dgArea.RequireMouseDownBeforeMouseUp = false;
            this.dgArea.RightMouseSelects = false;
            this.dgArea.SelectEntireRowOnCellClick = false;
            this.dgArea.Size = new System.Drawing.Size(128, 72);
            this.dgArea.TabIndex = 6;
            this.dgArea.VScrollPosition = 0;
            // 
            // dgZipPostal
            // 
            this.dgZipPostal.AllowColumnMoving = false;
            this.dgZipPostal.AllowColumnResizing = false;
            this.dgZipPostal.AllowMouseWheelScroll = true;
            this.dgZipPostal.AllowRowDelete = false;
            this.dgZipPostal.AllowRowMoving = false;
            this.dgZipPostal.AllowRowResizing = false;
            this.dgZipPostal.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgZipPostal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgZipPostal.CannotMoveRowsBefore = -1;
            this.dgZipPostal.CaptionVisible = false;
            this.dgZipPostal.CatchCmdKeys = false;
            this.dgZipPostal.DataMember = "";
            this.dgZipPostal.FlatMode = true;
            this.dgZipPostal.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgZipPostal.HScrollPosition = 0;
            this.dgZipPostal.IgnoreMiddleClick = false;
            this.dgZipPostal.IntelligentContextMenu = null;
            this.dgZipPostal.KeyboardComboBox = false;
            this.dgZipPostal.Location = new System.Drawing.Point(188, 148);
            this.dgZipPostal.Name = "dgZipPostal";
            this.dgZipPostal.OnlyDoubleClickOnCell = true;
            this.dgZipPostal.OnlySelectEntireRow = false;
            this.dgZipPostal.OnlySelectOneRow = false;
            this.dgZipPostal.OnlySingleClickOnCell = false;
            this.dgZipPostal.RequireMouseDownBeforeMouseUp = false;
            this.dgZipPostal.RightMouseSelects = false;
            this.dgZipPostal.SelectEntireRowOnCellClick = false;
            this.dgZipPostal.Size = new System.Drawing.Size(128, 72);
            this.dgZipPostal.TabIndex = 5;
            this.dgZipPostal.VScrollPosition = 0;
            // 
            // dgCity
            // 
            this.dgCity.AllowColumnMoving = false;
            this.dgCity.AllowColumnResizing = false;
            this.dgCity.AllowMouseWheelScroll = true;
            this.dgCity.AllowRowDelete = false;
            this.dgCity.AllowRowMoving = false;
            this.dgCity.AllowRowResizing = false;
            this.dgCity.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCity.CannotMoveRowsBefore = -1;
            this.dgCity.CaptionVisible = false;
            this.dgCity.CatchCmdKeys = false;
            this.dgCity.DataMember = "";
            this.dgCity.FlatMode = true;
            this.dgCity.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCity.HScrollPosition = 0;
            this.dgCity.IgnoreMiddleClick = false;
            this.dgCity.IntelligentContextMenu = null;
            this.dgCity.KeyboardComboBox = false;
            this.dgCity.Location = new System.Drawing.Point(24, 148);
            this.dgCity.Name = "dgCity";
            this.dgCity.OnlyDoubleClickOnCell = true;
            this.dgCity.OnlySelectEntireRow = false;
            this.dgCity.OnlySelectOneRow = false;
            this.dgCity.OnlySingleClickOnCell = false;
            this.dgCity.RequireMouseDownBeforeMouseUp = false;
            this.dgCity.RightMouseSelects = false;
            this.dgCity.SelectEntireRowOnCellClick = false;
            this.dgCity.Size = new System.Drawing.Size(128, 72);
            this.dgCity.TabIndex = 4;
            this.dgCity.VScrollPosition = 0;
            // 
            // radByArea
            // 
            this.radByArea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByArea.Location = new System.Drawing.Point(168, 20);
            this.radByArea.Name = "radByArea";
            this.radByArea.Size = new System.Drawing.Size(104, 24);
            this.radByArea.TabIndex = 3;
            this.radByArea.Text = "By Area:";
            this.radByArea.CheckedChanged += new System.EventHandler(this.SiteCheckedChange);
            // 
            // radByZipPostal
            // 
            this.radByZipPostal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByZipPostal.Location = new System.Drawing.Point(168, 124);
            this.radByZipPostal.Name = "radByZipPostal";
            this.radByZipPostal.Size = new System.Drawing.Size(120, 24);
            this.radByZipPostal.TabIndex = 2;
            this.radByZipPostal.Text = "By Zip/Postal Code:";
            this.radByZipPostal.CheckedChanged += new System.EventHandler(this.SiteCheckedChange);
            // 
            // radByCity
            // 
            this.radByCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByCity.Location = new System.Drawing.Point(12, 124);
            this.radByCity.Name = "radByCity";
            this.radByCity.Size = new System.Drawing.Size(104, 24);
            this.radByCity.TabIndex = 1;
            this.radByCity.Text = "By City:";
            this.radByCity.CheckedChanged += new System.EventHandler(this.SiteCheckedChange);
            // 
            // radAllLocations
            // 
            this.radAllLocations.Checked = true;
            this.radAllLocations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllLocations.Location = new System.Drawing.Point(12, 20);
            this.radAllLocations.Name = "radAllLocations";
            this.radAllLocations.Size = new System.Drawing.Size(60, 24);
            this.radAllLocations.TabIndex = 0;
            this.radAllLocations.TabStop = true;
            this.radAllLocations.Text = "All Sites";
            this.radAllLocations.CheckedChanged += new System.EventHandler(this.SiteCheckedChange);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(34, 398);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(16, 16);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // gCustomer
            // 
            this.gCustomer.Controls.Add(this.btnSiteSearch);
            this.gCustomer.Controls.Add(this.dgCustSite);
            this.gCustomer.Controls.Add(this.radAllCust);
            this.gCustomer.Controls.Add(this.radByCusNum);
            this.gCustomer.Location = new System.Drawing.Point(358, 166);
            this.gCustomer.Name = "gCustomer";
            this.gCustomer.Size = new System.Drawing.Size(243, 228);
            this.gCustomer.TabIndex = 5;
            this.gCustomer.TabStop = false;
            this.gCustomer.Text = "Customer";
            // 
            // btnSiteSearch
            // 
            this.btnSiteSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSiteSearch.Location = new System.Drawing.Point(155, 92);
            this.btnSiteSearch.Name = "btnSiteSearch";
            this.btnSiteSearch.Size = new System.Drawing.Size(68, 24);
            this.btnSiteSearch.TabIndex = 2;
            this.btnSiteSearch.Text = "Search";
            this.btnSiteSearch.UseVisualStyleBackColor = false;
            this.btnSiteSearch.Visible = false;
            this.btnSiteSearch.Click += new System.EventHandler(this.btnSiteSearch_Click);
            // 
            // dgCustSite
            // 
            this.dgCustSite.AllowColumnMoving = false;
            this.dgCustSite.AllowColumnResizing = false;
            this.dgCustSite.AllowMouseWheelScroll = true;
            this.dgCustSite.AllowRowDelete = false;
            this.dgCustSite.AllowRowMoving = false;
            this.dgCustSite.AllowRowResizing = false;
            this.dgCustSite.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgCustSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgCustSite.CannotMoveRowsBefore = -1;
            this.dgCustSite.CaptionVisible = false;
            this.dgCustSite.CatchCmdKeys = false;
            this.dgCustSite.DataMember = "";
            this.dgCustSite.FlatMode = true;
            this.dgCustSite.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustSite.HScrollPosition = 0;
            this.dgCustSite.IgnoreMiddleClick = false;
            this.dgCustSite.IntelligentContextMenu = null;
            this.dgCustSite.KeyboardComboBox = false;
            this.dgCustSite.Location = new System.Drawing.Point(11, 132);
            this.dgCustSite.Name = "dgCustSite";
            this.dgCustSite.OnlyDoubleClickOnCell = true;
            this.dgCustSite.OnlySelectEntireRow = false;
            this.dgCustSite.OnlySelectOneRow = false;
            this.dgCustSite.OnlySingleClickOnCell = false;
            this.dgCustSite.RequireMouseDownBeforeMouseUp = false;
            this.dgCustSite.RightMouseSelects = false;
            this.dgCustSite.SelectEntireRowOnCellClick = false;
            this.dgCustSite.Size = new System.Drawing.Size(212, 76);
            this.dgCustSite.TabIndex = 1;
            this.dgCustSite.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgCustSite.Visible = false;
            this.dgCustSite.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgCustSite;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.textBoxColumn1,
            this.textBoxColumn2});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "custSite";
            this.tableStylesCollection1.RowHeadersVisible = false;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // textBoxColumn1
            // 
            this.textBoxColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxColumn1.CellFormatHandler = null;
            this.textBoxColumn1.ColumnNumber = 0;
            this.textBoxColumn1.Format = "";
            this.textBoxColumn1.FormatInfo = null;
            this.textBoxColumn1.HeaderText = "Customer";
            this.textBoxColumn1.IsPhoneNumber = false;
            this.textBoxColumn1.MakeCellsUnEditable = false;
            this.textBoxColumn1.MappingName = "Customer";
            this.textBoxColumn1.MaxLength = 32767;
            this.textBoxColumn1.NullText = "";
            this.textBoxColumn1.Width = 75;
            // 
            // textBoxColumn2
            // 
            this.textBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxColumn2.CellFormatHandler = null;
            this.textBoxColumn2.ColumnNumber = 1;
            this.textBoxColumn2.Format = "";
            this.textBoxColumn2.FormatInfo = null;
            this.textBoxColumn2.HeaderText = "Site";
            this.textBoxColumn2.IsPhoneNumber = false;
            this.textBoxColumn2.MakeCellsUnEditable = false;
            this.textBoxColumn2.MappingName = "Site";
            this.textBoxColumn2.MaxLength = 32767;
            this.textBoxColumn2.NullText = "";
            this.textBoxColumn2.Width = 75;
            // 
            // radAllCust
            // 
            this.radAllCust.Checked = true;
            this.radAllCust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radAllCust.Location = new System.Drawing.Point(8, 28);
            this.radAllCust.Name = "radAllCust";
            this.radAllCust.Size = new System.Drawing.Size(104, 24);
            this.radAllCust.TabIndex = 0;
            this.radAllCust.TabStop = true;
            this.radAllCust.Text = "All Customers";
            // 
            // radByCusNum
            // 
            this.radByCusNum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radByCusNum.Location = new System.Drawing.Point(8, 68);
            this.radByCusNum.Name = "radByCusNum";
            this.radByCusNum.Size = new System.Drawing.Size(212, 24);
            this.radByCusNum.TabIndex = 0;
            this.radByCusNum.Text = "By Customer and Site Number:";
            this.radByCusNum.CheckedChanged += new System.EventHandler(this.radByCusNum_CheckedChanged);
            // 
            // ucServiceMasterListing
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gCustomer);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.gLocation);
            this.Controls.Add(this.dgServiceTypes);
            this.Controls.Add(this.gServiceStatus);
            this.Controls.Add(this.gReportType);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucServiceMasterListing";
            this.Size = new System.Drawing.Size(620, 526);
            this.Load += new System.EventHandler(this.ucServiceMasterListing_Load);
            this.gReportType.ResumeLayout(false);
            this.gReportType.PerformLayout();
            this.gServiceStatus.ResumeLayout(false);
            this.gServiceStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgServiceTypes)).EndInit();
            this.gLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZipPostal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCity)).EndInit();
            this.gCustomer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustSite)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Opens the size range for detail reports with a default range of 0 to 9999.
        /// </summary>
        private void radDetail_CheckedChanged(object sender, EventArgs e)
        {
            txtSizeFrom.Enabled = true;
            txtSizeTo.Enabled = true;
            txtSizeFrom.UnMaskedText = "0";
            txtSizeTo.UnMaskedText = "9999";
        }

        /// <summary>
        /// Empties and disables the size boxes when Summary is chosen.
        /// </summary>
        private void radSummary_CheckedChanged(object sender, EventArgs e)
        {
            txtSizeFrom.Enabled = false;
            txtSizeTo.Enabled = false;
            txtSizeFrom.UnMaskedText = "";
            txtSizeTo.UnMaskedText = "";
        }

        /// <summary>
        /// Checks the pair when leaving From. Either box left empty becomes 0, so with From 5 and
        /// To blank, To becomes 0, and 5 &gt; 0 shows the message and resets From to 0. With From
        /// 50 and To 20 the same reset happens.
        /// </summary>
        private void txtSizeFrom_Leave(object sender, EventArgs e)
        {
            decimal sizeFrom;
            decimal sizeTo;

            if (txtSizeFrom.Text.Equals(""))
            {
                txtSizeFrom.UnMaskedText = "0";
                sizeFrom = 0;
            }
            else
            {
                sizeFrom = Convert.ToDecimal(txtSizeFrom.Text);
            }

            if (txtSizeTo.Text.Equals(""))
            {
                txtSizeTo.UnMaskedText = "0";
                sizeTo = 0;
            }
            else
            {
                sizeTo = Convert.ToDecimal(txtSizeTo.Text);
            }

            if (sizeFrom > sizeTo)
            {
                TxMessageDialog.Show("Invalid Detail FROM size", "Invalid Size",
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtSizeFrom.UnMaskedText = "0";
            }
        }

        /// <summary>
        /// Mirror of the From check, but on a bad pair To is set to From's value: From 50 and To 20
        /// becomes the range 50 to 50.
        /// </summary>
        private void txtSizeTo_Leave(object sender, EventArgs e)
        {
            decimal sizeFrom;
            decimal sizeTo;

            if (txtSizeFrom.Text.Equals(""))
            {
                txtSizeFrom.UnMaskedText = "0";
                sizeFrom = 0;
            }
            else
            {
                sizeFrom = Convert.ToDecimal(txtSizeFrom.Text);
            }

            if (txtSizeTo.Text.Equals(""))
            {
                txtSizeTo.UnMaskedText = "0";
                sizeTo = 0;
            }
            else
            {
                sizeTo = Convert.ToDecimal(txtSizeTo.Text);
            }

            if (sizeFrom > sizeTo)
            {
                TxMessageDialog.Show("Invalid Detail TO size", "Invalid Size",
                                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtSizeTo.UnMaskedText = txtSizeFrom.UnMaskedText;
            }
        }

        /// <summary>
        /// The days-since-start box applies only to active services, and the closed-on date only to
        /// inactive ones; the All Services handler below disables both.
        /// </summary>
        private void radActiveServices_CheckedChanged(object sender, EventArgs e)
        {
            txtServicesStarted.Enabled = true;
            dtServicesClosed.Enabled = false;
        }

        private void radInactiveServices_CheckedChanged(object sender, EventArgs e)
        {
            dtServicesClosed.Enabled = true;
            txtServicesStarted.Enabled = false;
        }

        private void radAllServices_CheckedChanged(object sender, EventArgs e)
        {
            dtServicesClosed.Enabled = false;
            txtServicesStarted.Enabled = false;
        }

        private void radAllLocations_CheckedChanged(object sender, EventArgs e)
        {
            dgCity.Visible = false;
            checkBox2.Visible = false;
            dgZipPostal.Visible = false;
            checkBox3.Visible = false;
            dgArea.Visible = false;
            checkBox4.Visible = false;
        }

        private void radByCity_CheckedChanged(object sender, EventArgs e)
        {
            dgCity.Visible = true;
            checkBox2.Visible = true;
            checkBox2.BringToFront();
            dgZipPostal.Visible = false;
            checkBox3.Visible = false;
            dgArea.Visible = false;
            checkBox4.Visible = false;
        }

        private void radByZipPostal_CheckedChanged(object sender, EventArgs e)
        {
            dgCity.Visible = false;
            checkBox2.Visible = false;
            dgZipPostal.Visible = true;
            checkBox3.Visible = true;
            checkBox3.BringToFront();
            dgArea.Visible = false;
            checkBox4.Visible = false;
        }

        private void radByArea_CheckedChanged(object sender, EventArgs e)
        {
            dgCity.Visible = false;
            checkBox2.Visible = false;
            dgZipPostal.Visible = false;
            checkBox3.Visible = false;
            dgArea.Visible = true;
            checkBox4.Visible = true;
            checkBox4.BringToFront();
        }

        /// <summary>
        /// Writes by position, at index 3, the appended cd05_used, on every row of the table.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtServiceTypes.Rows)
                dr[3] = checkBox1.Checked;
        }

        /// <summary>
        /// Index 1 is cm04_used in the city table.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtCity.Rows)
                dr[1] = checkBox2.Checked;
        }

        /// <summary>
        /// Index 1 is cm04_used in the zip/postal table.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtZipPostal.Rows)
                dr[1] = checkBox3.Checked;
        }

        /// <summary>
        /// Index 2 is rm08_used, after rm08_name and rm08_active.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataRow dr in dtArea.Rows)
                dr[2] = checkBox4.Checked;
        }

        /// <summary>
        /// An emptied days box goes back to the default of 30 set in _Initialize.
        /// </summary>
        private void txtServicesStarted_Leave(object sender, EventArgs e)
        {
            if (txtServicesStarted.Text.Equals(""))
                txtServicesStarted.UnMaskedText = "30";
        }

        /// <summary>
        /// Shared handler for the four location radios. It hides every grid and master box, then
        /// shows the pair that belongs to the sender, or none for All Sites. It looks only at which
        /// radio sent the event, not at its Checked value.
        /// </summary>
        private void SiteCheckedChange(object sender, EventArgs e)
        {
            dgCity.Visible = false;
            checkBox2.Visible = false;
            dgZipPostal.Visible = false;
            checkBox3.Visible = false;
            dgArea.Visible = false;
            checkBox4.Visible = false;

            if (sender == radByCity)
            {
                dgCity.Visible = true;
                checkBox2.Visible = true;
                // The master box is placed at the grid's top-left corner, over the blank header of
                // the flag column. BringToFront keeps it drawn above the grid.
                checkBox2.BringToFront();
            }

            if (sender == radByZipPostal)
            {
                dgZipPostal.Visible = true;
                checkBox3.Visible = true;
                checkBox3.BringToFront();
            }

            if (sender == radByArea)
            {
                dgArea.Visible = true;
                checkBox4.Visible = true;
                checkBox4.BringToFront();
            }
        }

        /// <summary>
        /// Puts the customer/site table inside a DataSet because EnforceConstraints belongs to the
        /// DataSet and HasDoubles switches it. The unique constraint on the pair is added with
        /// enforcement off, so a repeated pair can sit in the table until HasDoubles finds and
        /// deletes it.
        /// </summary>
        private void ucServiceMasterListing_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            dtCustSite = new DataTable("custSite");

            ds.Tables.Add(dtCustSite);

            dtCustSite.Columns.Add("Customer", typeof (int));
            dtCustSite.Columns.Add("Site", typeof (int));
            dgCustSite.DataSource = dtCustSite.DefaultView;

            var constraint = new UniqueConstraint(new[] {dtCustSite.Columns["Customer"], dtCustSite.Columns["Site"]});

            dtCustSite.Constraints.Add(constraint);
            ds.EnforceConstraints = false;

            // Every row added or edited, whether in the grid or by btnSiteSearch_Click, goes
            // through dtCustSite_RowChanged.
            dtCustSite.RowChanged += dtCustSite_RowChanged;
        }

        /// <summary>
        /// Sets the search dialog's static options for a customer-or-site lookup, then sends the
        /// generic search command to this control's window handle. SearchResult is read right after
        /// that call returns.
        /// </summary>
        private void btnSiteSearch_Click(object sender, EventArgs e)
        {
            JalreRa.SearchDialog.frmSearchDlg.SearchString = "";
            JalreRa.SearchDialog.frmSearchDlg.DoSearch = false;
            JalreRa.SearchDialog.frmSearchDlg.ReturnType = JalreRa.SearchDialog.SearchResult.ReturnTypes.
                CustomerOrSite;
            JalreRa.SearchDialog.frmSearchDlg.DisplayCustomer = true;
            JalreRa.SearchDialog.frmSearchDlg.DisplaySite = true;
            JalreRa.SearchDialog.frmSearchDlg.DisplayService = false;

            WMessage.SendCommandMessage((int) Handle, WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_SEARCH_GENERIC);

            // Moves the grid's current row to the position just past the existing rows, where the
            // new row will go.
            dgCustSite.CurrentRowIndex = dtCustSite.Rows.Count;

            // A result counts only when CustomerID is positive. When no site was chosen, only
            // Customer is filled and Site stays DBNull.
            if ((JalreRa.SearchDialog.frmSearchDlg.SearchResult != null) &&
                (JalreRa.SearchDialog.frmSearchDlg.SearchResult.CustomerID > 0))
            {
                if (JalreRa.SearchDialog.frmSearchDlg.SearchResult.Site == null)
                    dtCustSite.Rows.Add(JalreRa.SearchDialog.frmSearchDlg.SearchResult.Customer.Number);
                else
                    dtCustSite.Rows.Add(JalreRa.SearchDialog.frmSearchDlg.SearchResult.Customer.Number,
                                        JalreRa.SearchDialog.frmSearchDlg.SearchResult.Site.Number);

                // Rows.Add has already raised RowChanged, which runs its own duplicate check; this
                // call checks the last view row again.
                HasDoubles();
            }
        }

        /// <summary>
        /// Checks for a repeated Customer/Site pair by turning constraint enforcement on for a
        /// moment: the DataSet throws ConstraintException if the unique constraint set up in Load
        /// is broken. On a duplicate it deletes the given row of the default view (the last row,
        /// the one just added, when no row is given), shows a message and returns true. Enforcement is
        /// always switched back off in the finally block, so ordinary edits in the grid never
        /// throw.
        /// </summary>
        private bool HasDoubles()
        {
            return HasDoubles(dtCustSite.DefaultView.Count - 1);
        }

        private bool HasDoubles(int rowIndex)
        {
            try
            {
                dtCustSite.DataSet.EnforceConstraints = true;
                return false;
            }
            catch (ConstraintException)
            {
                // rowIndex is a position in DefaultView, the same view the grid shows.
                dtCustSite.DefaultView.Delete(rowIndex);

                TxMessageDialog.Show("You can not enter the same customer/site multiple times.", "Customer/Site Repeated",
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }
            finally
            {
                dtCustSite.DataSet.EnforceConstraints = false;
            }
        }

        /// <summary>
        /// Runs on both check and uncheck and reads Checked, so one handler covers both. Picking
        /// customers shows the list and Search button, resets the location filter to All Sites and
        /// disables the other location radios. Going back to All Customers enables them again but
        /// leaves All Sites selected.
        /// </summary>
        private void radByCusNum_CheckedChanged(object sender, EventArgs e)
        {
            var isCustom = radByCusNum.Checked;

            dgCustSite.Visible = isCustom;

            btnSiteSearch.Visible = isCustom;

            radByArea.Enabled = !isCustom;
            radByCity.Enabled = !isCustom;
            radByZipPostal.Enabled = !isCustom;

            if (isCustom)
                radAllLocations.Checked = true;
        }

        /// <summary>
        /// Checks each added or changed customer/site row. An added row is taken as the last view
        /// row and an edited one as the grid's current row. A row with no customer is deleted
        /// without a message, and a repeated pair is removed by HasDoubles: entering 12/4 when 12/4
        /// is listed drops the new row. The row is deleted with a message when its customer, or its
        /// site if given, has Number -1. Any exception is shown in a message.
        /// </summary>
        private void dtCustSite_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            try
            {
                var currentRowIndex = e.Row.RowState == DataRowState.Added
                                          ? dtCustSite.DefaultView.Count - 1
                                          : dgCustSite.CurrentRowIndex;

                // -1 means no row is current, so there is nothing to check.
                if (currentRowIndex < 0) return;

                if (dtCustSite.DefaultView[currentRowIndex][0] == DBNull.Value)
                {
                    dtCustSite.DefaultView.Delete(currentRowIndex);
                    return;
                }

                if (HasDoubles(currentRowIndex)) return;

                // Loads the customer by the number in column 0; the code treats a Number of -1 as
                // not found.
                var customer = new TxCustomer((int) dtCustSite.DefaultView[currentRowIndex][0]);

                if (customer.Number == -1)
                {
                    dtCustSite.DefaultView.Delete(currentRowIndex);
                    TxMessageDialog.Show("The customer number you entered does not exist.", "Customer Not Found",
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The site is checked only when column 1 has a value, so a row with just a
                // customer passes once the customer exists.
                if (
                    dtCustSite.DefaultView[currentRowIndex][1] != DBNull.Value &&
                    new TxSite((int) dtCustSite.DefaultView[currentRowIndex][0],
                               (int) dtCustSite.DefaultView[currentRowIndex][1]).Number == -1)
                {
                    dtCustSite.DefaultView.Delete(currentRowIndex);
                    TxMessageDialog.Show("The site number you entered does not exist.", "Site Not Found",
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.ToString());
            }
        }
    }
}
