/*
 * Lets a user list services from a routing queue, or by lifts against their maximum, and narrow
 * them by start day and service type; the result is exposed as DvRouteFrom. The radio buttons
 * choose the query shape and cmbDay chooses a date filter. Each change leads into _LoadQueue,
 * which rebuilds the SQL from the current control states and the date fields, runs it through
 * _m_dbCompany.GetDataView, adds a WeekCode column and then reapplies the service type filter. The
 * date fields are shared state: cmbDay_SelectedIndexChanged, _GetWeek and dtQueueTime_Leave write
 * them and _LoadQueue reads them, so they must be set before a reload runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.ServicesToBeRouted
{
    /// <summary>
    /// Summary description for ucServicesToBeRouted.
    /// </summary>
    public class ucServicesToBeRouted : ucBase
    {
        // Class level variables
        private bool _bIgnoreEvents;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private GroupBox groupBox1;
        private Label label2;

        // Declare Labels, ComboBoxes, Radio Buttons
        public RadioButton radRoutedMoreMax;
        public RadioButton radRoutedNotMax;
        public RadioButton radRouteQueue;
        public DateTimePicker dtQueueTime;
        public TxInterface.ComboBox cmbDay;
        public Label lblDateRange;
        private TxInterface.ComboBox cmbServiceTypes;
        private Label label3;
        /// <summary>
        /// Both dates start as the moment the control is built. Only _GetWeek sets the stop date,
        /// and only the week clause in _AddWhereClause uses it.
        /// </summary>
        private DateTime _dtStartDate = DateTime.Now;
        private DateTime _dtStopDate = DateTime.Now;
        /// <summary>
        /// Holds an empty view with no table until the first reload, and each reload replaces it
        /// with a new object.
        /// </summary>
        private DataView _dvRouteFrom = new DataView();


        #region Constructors
        public ucServicesToBeRouted()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Parents the control to the given panel and sizes it once, at construction, to fill the
        /// panel from its top-left corner.
        /// </summary>
        public ucServicesToBeRouted(Panel parent)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }
        #endregion

        /// <summary>
        /// Returns the view that is current at call time; a later reload swaps in a different
        /// object, so callers should read it again after any change.
        /// </summary>
        public DataView DvRouteFrom
        {
            get { return _dvRouteFrom; }
        }

        #region Event Handlers
        private void radRouteQueue_CheckedChanged(object sender, EventArgs e)
        {
            // The day picker only matters for the routing queue, because _LoadQueue adds the date
            // clause only in that mode. A RadioButton raises CheckedChanged both when it is set
            // and when it is cleared, so one switch between buttons can reload more than once.
            cmbDay.Visible = radRouteQueue.Checked;
            dtQueueTime.Visible = false;

            //Set To Any Day
            if (radRouteQueue.Checked)
                cmbDay.SelectedIndex = 3;

            // If resetting cmbDay to Any Day changed its index, that already reloaded through
            // cmbDay_SelectedIndexChanged; this call also covers an index that was already 3 and
            // the button being cleared.
            _LoadQueue();
        }

        private void radRoutedNotMax_CheckedChanged(object sender, EventArgs e)
        {
            _LoadQueue();
        }

        private void radRoutedMoreMax_CheckedChanged(object sender, EventArgs e)
        {
            _LoadQueue();
        }

        private void cmbDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bIgnoreEvents)
                return;
            _bIgnoreEvents = true;

            lblDateRange.Visible = false;

            // The indexes follow the cmbDay item order set in InitializeComponent. Today and
            // Tomorrow set only the start date, which _AddWhereClause compares for equality. Any
            // leaves both dates alone because no date clause is added.
            switch (cmbDay.SelectedIndex)
            {
                case 0: //Today
                    _dtStartDate = DateTime.Now;
                    dtQueueTime.Visible = false;
                    break;
                case 1: //Tommorow
                    _dtStartDate = DateTime.Now.AddDays(1);
                    dtQueueTime.Visible = false;
                    break;
                case 2: //Week
                    lblDateRange.Visible = true;
                    lblDateRange.Font = new Font(lblDateRange.Font.Name, lblDateRange.Font.Size, FontStyle.Bold);
                    // _GetWeek sets both range fields before _LoadQueue reads them below.
                    lblDateRange.Text = _GetWeek();

                    dtQueueTime.Visible = false;
                    break;
                case 3: //Any
                    dtQueueTime.Visible = false;
                    break;
                case 4: //Specific
                    // For Specific Day the start date is not read here; it is copied from the
                    // picker only when dtQueueTime loses focus.
                    dtQueueTime.Visible = true;
                    break;
            }
            _LoadQueue();

            _bIgnoreEvents = false;
        }

        private void dtQueueTime_Leave(object sender, EventArgs e)
        {
            // The time of day is dropped later, because _LoadQueue formats every date as yyyyMMdd.
            _dtStartDate = dtQueueTime.Value;
            _LoadQueue();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Sets both range fields as a side effect and returns the label text. The range runs
        /// Sunday to the following Saturday, e.g. on a Wednesday the start is three days back and the
        /// stop is three days ahead.
        /// </summary>
        private string _GetWeek()
        {
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    _dtStartDate = DateTime.Now;
                    _dtStopDate = DateTime.Now.AddDays(6);
                    break;
                case DayOfWeek.Monday:
                    _dtStartDate = DateTime.Now.AddDays(-1);
                    _dtStopDate = DateTime.Now.AddDays(5);
                    break;
                case DayOfWeek.Tuesday:
                    _dtStartDate = DateTime.Now.AddDays(-2);
                    _dtStopDate = DateTime.Now.AddDays(4);
                    break;
                case DayOfWeek.Wednesday:
                    _dtStartDate = DateTime.Now.AddDays(-3);
                    _dtStopDate = DateTime.Now.AddDays(3);
                    break;
                case DayOfWeek.Thursday:
                    _dtStartDate = DateTime.Now.AddDays(-4);
                    _dtStopDate = DateTime.Now.AddDays(2);
                    break;
                case DayOfWeek.Friday:
                    _dtStartDate = DateTime.Now.AddDays(-5);
                    _dtStopDate = DateTime.Now.AddDays(1);
                    break;
                case DayOfWeek.Saturday:
                    _dtStartDate = DateTime.Now.AddDays(-6);
                    _dtStopDate = DateTime.Now;
                    break;
                default:
                    return "";
            } // end switch
            return _dtStartDate.ToString("dddd, MMM dd") + " - " + _dtStopDate.ToString("dddd, MMM dd");
        }

        private void _LoadQueue()
        {
            // Build SQL
            var sql = "declare @date datetime set @date='" + DateTime.Now.ToString("yyyyMMdd") + "' declare @startDate datetime set @startDate='" + _dtStartDate.ToString("yyyyMMdd") + "' declare @endDate datetime set @endDate='" + _dtStopDate.ToString("yyyyMMdd") + "' ";
            // Lifts is the summed rm02 quantity, or 0 when a service has no rm02 rows. LiftsLeft
            // is the maximum minus that sum, e.g. a maximum of 5 with 3 lifted gives 2.
            sql += " select cm05_cust,cm05_site,cm05_serv, cm05_comp, cm05_week, cm05_sdte as DisplayDate, cm05_sdte, cm05_uom, isnull(Lifts,0.00) AS Lifts, cm05_maxl - isnull(Lifts,0.00) AS LiftsLeft, CONVERT(nvarchar(6), cm05_CUST) + ' - ' + CONVERT(nvarchar(6), cm05_SITE) + ' - ' + CONVERT(nvarchar(6), cm05_SERV) AS CustSiteServ";
            sql += @"
							,CM12_DESC, cm05_type, cm05_qty, cm05_maxl, cm05_size, convert(varchar,cm05_size) + ' ' + cm05_uom AS Size, CM04_CITY, CM04_PZIP, CM04_NAME, 
							CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 
							THEN rtrim(ISNULL(convert(char(10),CM04_ANUM),'')) + ' ' + ISNULL(CM04_SPFX,'') + ' ' + ISNULL(CM04_ROAD,'') + ' ' + ISNULL(CM04_NESW,'')
								ELSE ISNULL(CM04_ADD2, N'') + N' ' + ISNULL(CM04_ADD3, N'') + N' ' + ISNULL(CM04_ADD4, N'') + N' ' + ISNULL(CM04_ADD5, N'') 
							END AS Address, CM04_ROAD, CM04_PZIP, CM04_CITY, CONTAINERS AS ci02_unit,
							rm99.*,CD05_DESC ";

            // Determine what Queue to Use
            if (radRouteQueue.Checked)
            {
                // Routing Queue
                sql += " from rm99 ";
                // Routing queue mode starts from rm99, so only services with an rm99 row are
                // listed.
                sql += " inner join cm05 on cm05_cust=rm99_cust and cm05_site=rm99_site and cm05_serv=rm99_serv ";
            }
            else
            {
                // Need to filter by less than or greater than max lifts, so don't filter rm99
                sql += "	from (select cm05_comp,cm05_week,cm05_uom,cm05_cust,cm05_site,cm05_serv,cm05_type, cm05_qty, cm05_maxl, cm05_size, cm05_edte, cm05_sdte from cm05 where cm05_week > 0 and cm05_week < 99) cm05 ";
                // The other two modes start from cm05, limited to weekly services, and left join
                // rm99, so services without an rm99 row are kept with null rm99 columns.
                sql += " left outer join rm99 on cm05_cust=rm99_cust and cm05_site=rm99_site and cm05_serv=rm99_serv ";
            } // end if
            // Lifts are totalled per customer, site and service before the join, so a service with
            // many rm02 rows still yields one row.
            sql += "	left outer join (select rm02_cust,rm02_site,rm02_serv,sum(rm02_qty) AS Lifts from rm02 group by rm02_cust,rm02_site,rm02_serv) as rm02 on rm02_cust=cm05_cust and rm02_site=cm05_site and rm02_serv=cm05_serv";
            // The CI02 subquery joins each service's units that have no UDATE into one comma list;
            // the substring from position 3 drops the leading comma and space.
            sql += @"
							inner join cm04 on cm04_cust=cm05_cust and cm05_site=cm04_site
							inner join cm03 ON CM05_CUST = CM03_CUST
							INNER JOIN CD05 ON CD05_CODE=CM05_TYPE
                            LEFT OUTER JOIN (SELECT c1.CI02_CUST, c1.CI02_SITE, c1.CI02_SERV, CONTAINERS = substring(( SELECT ', ' + CI02_UNIT FROM CI02 c2 
                            WHERE c1.CI02_CUST = c2.CI02_CUST AND c1.CI02_SITE = c2.CI02_SITE AND c1.CI02_SERV = c2.CI02_SERV AND  c2.CI02_UDATE IS NULL 
                            ORDER BY CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT FOR XML PATH('')),3, 1000) 
                            FROM CI02 c1 GROUP BY CI02_CUST, CI02_SITE, CI02_SERV)ci02 on ci02_cust = cm05_cust and ci02_site = cm05_site and ci02_serv = cm05_serv 
							left outer JOIN cm12 ON RM99_ACTV = cm12.CM12_CODE
                            left outer join rm02a on newCustomer=cm05_cust and newSite=cm05_site and newService=cm05_serv
							where  (cm05_edte is null OR cm05_edte > @date) AND currentCustomer is null AND ";

            // select all services that are greater than max lifts
            if (radRoutedMoreMax.Checked)
                sql += " cm05_maxl < isnull(Lifts,0.00) ";
            else
                // select all services that are less than max lifts
                sql += " cm05_maxl > isnull(Lifts,0.00) ";
            // Both lift comparisons above are strict, so a service whose lifts equal its maximum,
            // e.g. 4 of 4, appears under neither choice. The less-than branch also applies in
            // routing queue mode.
            sql += " and cm05_week > 0 and cm05_week < 99 "; // Required to exclude non-weekly services

            // Include Date Picker Filter
            if (radRouteQueue.Checked)
                sql += _AddWhereClause();
            // Create Diplay DataView
            _dvRouteFrom = _m_dbCompany.GetDataView(sql, "CM05");


            // This column is added after the query because its text comes from TxWeekCode rather
            // than SQL; the loop below fills each row from cm05_week.
            _dvRouteFrom.Table.Columns.Add("WeekCode", typeof(string));

            if (_dvRouteFrom.Count > 0)
            {
                var objWeek = new TxObjects.TxWeekCode();
                foreach (DataRowView dr in _dvRouteFrom)
                    dr["WeekCode"] = objWeek.GetWeekDescription(dr["cm05_week"].ToString());
            }

            // The new view starts without a filter, so the current service type selection is
            // applied to it again.
            cmbServiceTypes_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns the date condition used in routing queue mode, led by AND because the query
        /// already ends in conditions. Any Day or no selection replaces the whole string, AND
        /// included, with an empty one, so the query ends cleanly.
        /// </summary>
        private string _AddWhereClause()
        {
            var sql = " AND ";

            switch (cmbDay.SelectedIndex)
            {
                case 2: //Week
                    sql += "CM05_SDTE BETWEEN @startDate AND @endDate";
                    break;
                case 0: //Today
                case 1: //Tommorow
                case 4: //Specific
                    sql += "CM05_SDTE = @startDate";
                    break;
                default:
                    sql = "";
                    break;
            }
            return sql;
        }
        #endregion

        #region Standard Event Handlers
        /// <summary>
        /// Any change of cmbDay's index here runs cmbDay_SelectedIndexChanged and so loads the
        /// queue before the service type list is set up. radRouteQueue is already checked by the
        /// designer, so checking it again raises no change.
        /// </summary>
        private void ucServicesToBeRouted_Load(object sender, EventArgs e)
        {
            // Set "Any Day" As Default
            cmbDay.SelectedIndex = 3;

            // Set Default to Routing Queue
            radRouteQueue.Checked = true;

            // Load Service Type List from database
            cmbServiceTypes.SetAsServiceTypeCombo(true, true);

            // Rename the empty record in the service type combobox to "- All -"
            var source = ((DataView)cmbServiceTypes.DataSource).Cast<DataRowView>().Where(row => row["CD05_CODE"] == DBNull.Value);
            // The row with a null code stands for no type filter; it is renamed in the bound view
            // so that it shows as - All -.
            if (source.Count() > 0)
            {
                var row = source.ElementAt(0);
                row["CD05_DESC"] = "- All -";
            }

            // Bind Combo Boxes
            label2.DataBindings.Add(new Binding("Visible", cmbDay, "Visible"));

            // Select - All -
            cmbServiceTypes.SelectedValue = DBNull.Value;
        }
        /// <summary>
        /// A null or empty selected value clears the filter. DBNull.Value, selected for the All
        /// row, turns into an empty string and so clears it too. Any other code becomes an equality
        /// filter on CM05_TYPE.
        /// </summary>
        private void cmbServiceTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filter the source dataview
            if (cmbServiceTypes.SelectedValue != null && cmbServiceTypes.SelectedValue.ToString().Length > 0)
                _dvRouteFrom.RowFilter = "CM05_TYPE = '" + cmbServiceTypes.SelectedValue + "'";
            else
                _dvRouteFrom.RowFilter = "";
        }
        #endregion

        #region Auto Generateed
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

        /// <summary>
        /// radRouteQueue starts checked. The three radio buttons share groupBox1, so only one is
        /// checked at a time, and cmbDay's items are added in the order that the index switches
        /// rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radRoutedMoreMax = new System.Windows.Forms.RadioButton();
            this.radRoutedNotMax = new System.Windows.Forms.RadioButton();
            this.radRouteQueue = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.dtQueueTime = new System.Windows.Forms.DateTimePicker();
            this.cmbDay = new TxInterface.ComboBox();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.cmbServiceTypes = new TxInterface.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radRoutedMoreMax);
            this.groupBox1.Controls.Add(this.radRoutedNotMax);
            this.groupBox1.Controls.Add(this.radRouteQueue);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 45);
            this.groupBox1.TabIndex = 162;
            this.groupBox1.TabStop = false;
            // 
            // radRoutedMoreMax
            // 
            this.radRoutedMoreMax.AutoSize = true;
            this.radRoutedMoreMax.Location = new System.Drawing.Point(273, 19);
            this.radRoutedMoreMax.Name = "radRoutedMoreMax";
            this.radRoutedMoreMax.Size = new System.Drawing.Size(158, 17);
            this.radRoutedMoreMax.TabIndex = 1;
            this.radRoutedMoreMax.TabStop = true;
            this.radRoutedMoreMax.Text = "Routed More than Max Lifts";
            this.radRoutedMoreMax.UseVisualStyleBackColor = true;
            this.radRoutedMoreMax.CheckedChanged += new System.EventHandler(this.radRoutedMoreMax_CheckedChanged);
            // 
            // radRoutedNotMax
            // 
            this.radRoutedNotMax.AutoSize = true;
            this.radRoutedNotMax.Location = new System.Drawing.Point(112, 19);
            this.radRoutedNotMax.Name = "radRoutedNotMax";
            this.radRoutedNotMax.Size = new System.Drawing.Size(155, 17);
            this.radRoutedNotMax.TabIndex = 1;
            this.radRoutedNotMax.TabStop = true;
            this.radRoutedNotMax.Text = "Routed Less than Max Lifts";
            this.radRoutedNotMax.UseVisualStyleBackColor = true;
            this.radRoutedNotMax.CheckedChanged += new System.EventHandler(this.radRoutedNotMax_CheckedChanged);
            // 
            // radRouteQueue
            // 
            this.radRouteQueue.AutoSize = true;
            this.radRouteQueue.Checked = true;
            this.radRouteQueue.Location = new System.Drawing.Point(6, 19);
            this.radRouteQueue.Name = "radRouteQueue";
            this.radRouteQueue.Size = new System.Drawing.Size(97, 17);
            this.radRouteQueue.TabIndex = 0;
            this.radRouteQueue.TabStop = true;
            this.radRouteQueue.Text = "Routing Queue";
            this.radRouteQueue.UseVisualStyleBackColor = true;
            this.radRouteQueue.CheckedChanged += new System.EventHandler(this.radRouteQueue_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(264, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 23);
            this.label2.TabIndex = 167;
            this.label2.Text = "Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtQueueTime
            // 
            this.dtQueueTime.Location = new System.Drawing.Point(435, 54);
            this.dtQueueTime.Name = "dtQueueTime";
            this.dtQueueTime.Size = new System.Drawing.Size(200, 21);
            this.dtQueueTime.TabIndex = 165;
            this.dtQueueTime.Leave += new System.EventHandler(this.dtQueueTime_Leave);
            // 
            // cmbDay
            // 
            this.cmbDay.AllowDropListBoundChange = false;
            this.cmbDay.AutoDropDownWidthSizing = true;
            this.cmbDay.AutoSort = false;
            this.cmbDay.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDay.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbDay.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbDay.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbDay.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbDay.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbDay.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbDay.ComboItemFormatHandler = null;
            this.cmbDay.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDay.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbDay.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbDay.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbDay.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbDay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.DropDownWithSpace = true;
            this.cmbDay.EmptyDisplayMember = null;
            this.cmbDay.EmptyValue = false;
            this.cmbDay.EmptyValueMember = null;
            this.cmbDay.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbDay.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbDay.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbDay.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbDay.InactiveField = null;
            this.cmbDay.Items.AddRange(new object[] {
            "Today",
            "Tomorrow",
            "This Week",
            "Any Day",
            "Specific Day"});
            this.cmbDay.Location = new System.Drawing.Point(321, 53);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(108, 22);
            this.cmbDay.TabIndex = 164;
            this.cmbDay.SelectedIndexChanged += new System.EventHandler(this.cmbDay_SelectedIndexChanged);
            // 
            // lblDateRange
            // 
            this.lblDateRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateRange.Location = new System.Drawing.Point(435, 53);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(263, 21);
            this.lblDateRange.TabIndex = 166;
            this.lblDateRange.Text = "label1";
            this.lblDateRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDateRange.Visible = false;
            // 
            // cmbServiceTypes
            // 
            this.cmbServiceTypes.AllowDropListBoundChange = false;
            this.cmbServiceTypes.AutoDropDownWidthSizing = true;
            this.cmbServiceTypes.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceTypes.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbServiceTypes.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbServiceTypes.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbServiceTypes.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbServiceTypes.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbServiceTypes.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbServiceTypes.ComboItemFormatHandler = null;
            this.cmbServiceTypes.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceTypes.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbServiceTypes.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbServiceTypes.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbServiceTypes.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbServiceTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServiceTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceTypes.DropDownWithSpace = true;
            this.cmbServiceTypes.EmptyDisplayMember = null;
            this.cmbServiceTypes.EmptyValue = false;
            this.cmbServiceTypes.EmptyValueMember = null;
            this.cmbServiceTypes.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbServiceTypes.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbServiceTypes.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbServiceTypes.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbServiceTypes.InactiveField = null;
            this.cmbServiceTypes.Location = new System.Drawing.Point(86, 52);
            this.cmbServiceTypes.Name = "cmbServiceTypes";
            this.cmbServiceTypes.Size = new System.Drawing.Size(172, 22);
            this.cmbServiceTypes.TabIndex = 168;
            this.cmbServiceTypes.SelectedIndexChanged += new System.EventHandler(this.cmbServiceTypes_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 23);
            this.label3.TabIndex = 169;
            this.label3.Text = "Service Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucServicesToBeRouted
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbServiceTypes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtQueueTime);
            this.Controls.Add(this.cmbDay);
            this.Controls.Add(this.lblDateRange);
            this.Name = "ucServicesToBeRouted";
            this.Size = new System.Drawing.Size(701, 90);
            this.Load += new System.EventHandler(this.ucServicesToBeRouted_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
