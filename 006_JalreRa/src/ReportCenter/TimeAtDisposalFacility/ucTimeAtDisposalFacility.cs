/*
 * Sets up a report-parameter panel with a date range, a disposal unit of measure, a grouping
 * choice, and four checkbox grids listing routes, drivers, trucks and disposal facilities. The
 * load handler queries each list into a DataView with a computed USE bit column, and that column
 * is the only place tick state lives. The "all" checkboxes write USE on every row of their grid,
 * and the public properties read it back as key lists or as all-ticked flags. Cell-format handlers
 * paint inactive rows red. The grids have no data source until Load runs, so before then the list
 * properties return empty lists and the All flags return false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using TxObjects;
using TxInterface;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.TimeAtDisposalFacility
{
    /// <summary>
    /// Summary description for ucTimeAtDisposalFacility.
    /// </summary>
    public class ucTimeAtDisposalFacility : ucBase
    {
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TxInterface.TxDataGrid dgRoutes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TxInterface.TxDataGrid dgDriver;
        private System.Windows.Forms.Label label5;
        private TxInterface.TxDataGrid dgFacility;
        private System.Windows.Forms.Label label6;
        private TxInterface.TxDataGrid dgTruck;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radRoute;
        private System.Windows.Forms.RadioButton radTruck;
        private System.Windows.Forms.RadioButton radDriver;
        /// <summary>
        /// Each table style is applied only when its MappingName matches the bound table's name;
        /// the load handler passes the same names (RM01, DRIVER, FACILITY, TRUCK) to GetDataView,
        /// so the two must change together.
        /// </summary>
        private TxInterface.TableStylesCollection tableStylesCollection1;
        private TxInterface.BoolColumn col_USE_ROUTE;
        private TxInterface.TextBoxColumn col_DESC_ROUTE;
        private TxInterface.TableStylesCollection tableStylesCollection2;
        private TxInterface.BoolColumn col_USE_DRIVER;
        private TxInterface.TextBoxColumn col_DESC_DRIVER;
        private TxInterface.TableStylesCollection tableStylesCollection3;
        private TxInterface.BoolColumn col_USE_FACILITY;
        private TxInterface.TextBoxColumn col_DESC_FACILITY;
        private TxInterface.TableStylesCollection tableStylesCollection4;
        private TxInterface.BoolColumn col_USE_TRUCK;
        private TxInterface.TextBoxColumn col_DESC_TRUCK;
        private System.Windows.Forms.CheckBox chkAllRoute;
        private System.Windows.Forms.CheckBox chkAllDriver;
        private System.Windows.Forms.CheckBox chkAllFacility;
        private System.Windows.Forms.CheckBox chkAllTruck;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Its items come from CD04 plus a leading placeholder row, and UOM reads back the CODE of
        /// whichever row is chosen.
        /// </summary>
        private TxInterface.ComboBox cmbUOM;
        private System.ComponentModel.IContainer components;
        #region Properties

        public DateTime StartDate
        {
            get { return this.dtpStart.Value; }
        }
        public DateTime EndDate
        {
            get { return this.dtpEnd.Value; }
        }
        /// <summary>
        /// radDriver starts checked, so this returns "Driver" until the user picks another button;
        /// any state with neither Driver nor Route checked falls through to "Truck".
        /// </summary>
        public string Grouping
        {
            get 
            {
                if(radDriver.Checked)
                    return "Driver";
                else if(radRoute.Checked)
                    return "Route";
                else
                    return "Truck";
            }
        }
        #endregion
        public ucTimeAtDisposalFacility()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Because components is nulled after InitializeComponent, Dispose skips disposing the
        /// designer container for controls built this way.
        /// </summary>
        public ucTimeAtDisposalFacility( Panel parent )
        {
            //This call is required by the Windows Form designer
            InitializeComponent();
            components = null;

            //Add the control to the parent's controls
            this.Parent = parent;
            // Places the control at the parent's origin and stretches it to the parent's full
            // size.
            this.SetBounds( 0, 0, parent.Size.Width, parent.Size.Height );
        }

        /// <summary>
        /// The order matters: the grids get their data sources before the "all" checkboxes are set,
        /// because setting Checked to true fires the CheckedChanged handlers, and those tick every
        /// row only when a data source is present.
        /// </summary>
        private void ucTimeAtDisposalFacility_Load(object sender, EventArgs e)
        {
            //Load routes
            this.dtpStart.Value = System.DateTime.Today;
            this.dtpEnd.Value = System.DateTime.Today;

            // Every row starts with USE = 0 and active routes sort first. The query aliases the
            // column as lowercase "use" while later code reads "USE"; this works because DataTable
            // column lookup by name falls back to ignoring case.
            DataView dv = _m_dbCompany.GetDataView(@"
                SELECT cast(0 as bit) as [use], RM01_NUMB, CAST(RM01_NUMB AS VARCHAR(10)) + ' - ' + RM01_DESC AS ROUTE, RM01_ACTIVE 
                FROM RM01 
                ORDER BY RM01_ACTIVE DESC, RM01_NUMB ASC", "RM01");
            // With new and delete turned off, the grid shows no append row, so its rows stay
            // exactly those returned by the query.
            dv.AllowNew = false;
            dv.AllowDelete = false;
            this.dgRoutes.DataSource = dv;
            // The two percentages belong to the two column styles, the tick column and the
            // description column.
            this.dgRoutes.PercentageSizeColumns(new int[] { 20, 80 });
            // Only the description column gets the handler, so only the name text turns red for
            // inactive rows.
            this.col_DESC_ROUTE.CellFormatHandler += new CellFormatEventHandler(ColorRoutes);

            //Load drivers
            dv = _m_dbCompany.GetDataView(@"
                SELECT CAST(0 AS BIT) AS [USE], RM04_NUMB, 
                    ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM + RM04_FNAM,'') = '' THEN '' ELSE ', ' END + ISNULL(RM04_FNAM, '') AS DRIVER,
                    RM04_ACTIVE
                FROM RM04
                ORDER BY RM04_ACTIVE DESC, ISNULL(RM04_LNAM,'') + CASE WHEN ISNULL(RM04_LNAM + RM04_FNAM,'') = '' THEN '' ELSE ', ' END + ISNULL(RM04_FNAM, '') ASC", "DRIVER");
            // In the DRIVER expression above, the comma is added only when RM04_LNAM + RM04_FNAM
            // is neither NULL nor empty. Examples: "Smith"/"Ann" gives "Smith, Ann"; "Smith"/NULL
            // gives "Smith", because the NULL sum becomes '' and drops the comma; ""/"Ann" gives
            // ", Ann", because the sum "Ann" is not empty.
            dv.AllowNew = false;
            dv.AllowDelete = false;
            this.dgDriver.DataSource = dv;
            this.dgDriver.PercentageSizeColumns(new int[] { 20, 80 });
            this.col_DESC_DRIVER.CellFormatHandler += new CellFormatEventHandler(ColorDrivers);

            string sql = "";
            // Both truck queries yield the same columns. In the non-Haul_iT branch, TR01_ACTIVE is
            // aliased from dbo.fn_AssetRepairable, so ColorTrucks and the sort work from that
            // function's result rather than the stored flag.
            if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
            {
                sql = @"SELECT TR01_NUMB, cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as TRUCK, TR01_ACTIVE, cast(0 as bit) as [USE]
                            FROM TR01  
                            ORDER BY TR01_ACTIVE DESC, TR01_NUMB";
            }
            else
            {
                sql = @"SELECT TR01_NUMB, cast(TR01_NUMB as varchar) + ' - ' + TR01_DESC as TRUCK, dbo.fn_AssetRepairable(TR01_NUMB,'') as TR01_ACTIVE, cast(0 as bit) as [USE]
                            FROM TR01  
                            ORDER BY TR01_ACTIVE DESC, TR01_NUMB";
            }

            //Load trucks
            dv = _m_dbCompany.GetDataView(sql, "TRUCK");
            dv.AllowNew = false;
            dv.AllowDelete = false;
            this.dgTruck.DataSource = dv;
            this.dgTruck.PercentageSizeColumns(new int[] { 20, 80 });
            this.col_DESC_TRUCK.CellFormatHandler += new CellFormatEventHandler(ColorTrucks);

            //Load facilities
            dv = _m_dbCompany.GetDataView(@"
                select cast(0 as bit) as [use], lm01_dste, lm01_name as FACILITY, LM01_ACTIVE 
                from lm01
                order by lm01_active desc, lm01_name asc", "FACILITY");
            // Facilities are keyed by lm01_dste, which the Facilities property returns as strings,
            // not ints.
            dv.AllowNew = false;
            dv.AllowDelete = false;
            this.dgFacility.DataSource = dv;
            this.dgFacility.PercentageSizeColumns(new int[] { 20, 80 });
            this.col_DESC_FACILITY.CellFormatHandler += new CellFormatEventHandler(ColorFacilities);

            //Load units of measure
            DataView dvDecimalPlaces = _m_dbCompany.GetDataView(@"
                SELECT '' as CODE, '<Please Select>' as DISPLAY, cast(1 as bit) as ACTIVE, 1 AS FIRST
                union all
                SELECT CD04_CODE AS CODE, CD04_DESC AS DISPLAY, CD04_ACTIVE AS ACTIVE, 0 AS FIRST
                FROM CD04
                ORDER BY FIRST DESC, ACTIVE DESC, DISPLAY ASC", "CD04");
            // AutoSort is off so the query's order stays: the placeholder first (FIRST = 1), then
            // active codes before inactive ones, then by DISPLAY.
            cmbUOM.AutoSort = false;
            this.cmbUOM.DataSource = dvDecimalPlaces;
            this.cmbUOM.DisplayMember = "DISPLAY";
            this.cmbUOM.ValueMember = "CODE";
            this.cmbUOM.InactiveField = "ACTIVE";
            // If the company has a standard weight unit, that code is preselected; otherwise index
            // 0 picks the placeholder row.
            TxCompany comp = new TxCompany(true);
            if (comp.StandardWeightUnit != null)
                this.cmbUOM.SelectedValue = comp.StandardWeightUnit;
            else
                this.cmbUOM.SelectedIndex = 0;

            // The four checkboxes start unchecked, so these assignments change their state, fire
            // the handlers, and tick every row in each grid.
            this.chkAllDriver.Checked = true;
            this.chkAllFacility.Checked = true;
            this.chkAllRoute.Checked = true;
            this.chkAllTruck.Checked = true;
        }
        /// <summary>
        /// e.Row indexes the bound DataView, so the flag checked is the one on the row being drawn;
        /// a false flag paints the text red.
        /// </summary>
        private void ColorDrivers(Object sender, CellFormatEventArgs e)
        {
            if (this.dgDriver.DataSource != null && !Convert.ToBoolean(((DataView)dgDriver.DataSource)[e.Row]["RM04_ACTIVE"]))
                e.ForeBrush = Brushes.Red;
        }
        /// <summary>
        /// Same rule as ColorDrivers, read from LM01_ACTIVE.
        /// </summary>
        private void ColorFacilities(Object sender, CellFormatEventArgs e)
        {
            if (this.dgFacility.DataSource != null && !Convert.ToBoolean(((DataView)dgFacility.DataSource)[e.Row]["LM01_ACTIVE"]))
                e.ForeBrush = Brushes.Red;
        }
        /// <summary>
        /// Same rule as ColorDrivers, read from RM01_ACTIVE.
        /// </summary>
        private void ColorRoutes(Object sender, CellFormatEventArgs e)
        {
            if (this.dgRoutes.DataSource != null && !Convert.ToBoolean(((DataView)dgRoutes.DataSource)[e.Row]["RM01_ACTIVE"]))
                e.ForeBrush = Brushes.Red;
        }
        /// <summary>
        /// Same rule as ColorDrivers, read from TR01_ACTIVE, which may hold the fn_AssetRepairable
        /// result.
        /// </summary>
        private void ColorTrucks(Object sender, CellFormatEventArgs e)
        {
            if (this.dgTruck.DataSource != null && !Convert.ToBoolean(((DataView)dgTruck.DataSource)[e.Row]["TR01_ACTIVE"]))
                e.ForeBrush = Brushes.Red;
        }
        #region Properties
        /// <summary>
        /// Collects RM01_NUMB for each ticked row in view order: active routes first, then by
        /// number. It returns an empty list when nothing is ticked or Load has not run.
        /// </summary>
        public List<int> Routes
        {
            get
            {
                List<int> ints = new List<int>(); ;
                if (this.dgRoutes.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgRoutes.DataSource)
                    {
                        if (Convert.ToBoolean(drv["USE"]))
                            ints.Add(Convert.ToInt32(drv["RM01_NUMB"]));
                    }
                }
                return ints;
            }
        }
        /// <summary>
        /// Same as Routes, collecting RM04_NUMB from the driver grid.
        /// </summary>
        public List<int> Drivers
        {
            get
            {
                List<int> ints = new List<int>(); ;
                if (this.dgDriver.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgDriver.DataSource)
                    {
                        if (Convert.ToBoolean(drv["USE"]))
                            ints.Add(Convert.ToInt32(drv["RM04_NUMB"]));
                    }
                }
                return ints;
            }
        }
        /// <summary>
        /// Same as Routes, collecting TR01_NUMB from the truck grid.
        /// </summary>
        public List<int> Trucks
        {
            get
            {
                List<int> ints = new List<int>(); ;
                if (this.dgTruck.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgTruck.DataSource)
                    {
                        if (Convert.ToBoolean(drv["USE"]))
                            ints.Add(Convert.ToInt32(drv["TR01_NUMB"]));
                    }
                }
                return ints;
            }
        }
        /// <summary>
        /// Same pattern, but the LM01_DSTE keys are turned into strings with ToString.
        /// </summary>
        public List<string> Facilities
        {
            get
            {
                List<string> ints = new List<string>(); ;
                if (this.dgFacility.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgFacility.DataSource)
                    {
                        if (Convert.ToBoolean(drv["USE"]))
                            ints.Add(drv["LM01_DSTE"].ToString());
                    }
                }
                return ints;
            }
        }
        /// <summary>
        /// Stops at the first unticked row and returns false. A bound grid with zero rows returns
        /// true, because the loop never runs; an unbound grid returns false.
        /// </summary>
        public Boolean AllRoutes
        {
            get
            {
                if (this.dgRoutes.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgRoutes.DataSource)
                    {
                        if (!Convert.ToBoolean(drv["USE"]))
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same rule as AllRoutes, applied to the driver grid.
        /// </summary>
        public Boolean AllDrivers
        {
            get
            {
                if (this.dgDriver.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgDriver.DataSource)
                    {
                        if (!Convert.ToBoolean(drv["USE"]))
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same rule as AllRoutes, applied to the facility grid.
        /// </summary>
        public Boolean AllFacilities
        {
            get
            {
                if (this.dgFacility.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgFacility.DataSource)
                    {
                        if (!Convert.ToBoolean(drv["USE"]))
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same rule as AllRoutes, applied to the truck grid.
        /// </summary>
        public Boolean AllTrucks
        {
            get
            {
                if (this.dgTruck.DataSource != null)
                {
                    foreach (DataRowView drv in (DataView)this.dgTruck.DataSource)
                    {
                        if (!Convert.ToBoolean(drv["USE"]))
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Returns the CODE value of the selected row, including the placeholder's own code when
        /// that row is selected.
        /// </summary>
        public string UOM
        {
            get { return this.cmbUOM.SelectedValue.ToString(); }
        }
        /// <summary>
        /// Copies the checkbox state into USE on every route row, then calls Refresh so the grid
        /// repaints the new ticks. Ticking rows one by one does not update this checkbox.
        /// </summary>
        private void chkAllRoute_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.dgRoutes.DataSource != null)
            {
                foreach (DataRowView drv in (DataView)this.dgRoutes.DataSource)
                {
                    drv["USE"] = this.chkAllRoute.Checked;
                }
                this.dgRoutes.Refresh();
            }
        }
        /// <summary>
        /// Same as chkAllRoute_CheckedChanged, applied to the driver grid.
        /// </summary>
        private void chkAllDriver_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.dgDriver.DataSource != null)
            {
                foreach (DataRowView drv in (DataView)this.dgDriver.DataSource)
                {
                    drv["USE"] = this.chkAllDriver.Checked;
                }
                this.dgDriver.Refresh();
            }
        }
        /// <summary>
        /// Same as chkAllRoute_CheckedChanged, applied to the facility grid.
        /// </summary>
        private void chkAllFacility_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.dgFacility.DataSource != null)
            {
                foreach (DataRowView drv in (DataView)this.dgFacility.DataSource)
                {
                    drv["USE"] = this.chkAllFacility.Checked;
                }
                this.dgFacility.Refresh();
            }
        }
        /// <summary>
        /// Same as chkAllRoute_CheckedChanged, applied to the truck grid.
        /// </summary>
        private void chkAllTruck_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.dgTruck.DataSource != null)
            {
                foreach (DataRowView drv in (DataView)this.dgTruck.DataSource)
                {
                    drv["USE"] = this.chkAllTruck.Checked;
                }
                this.dgTruck.Refresh();
            }
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed child resources are released only on an explicit Dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            // The base call still runs when components is null, so the child controls are disposed
            // through the normal control teardown.
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dgRoutes = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_USE_ROUTE = new TxInterface.BoolColumn();
            this.col_DESC_ROUTE = new TxInterface.TextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dgDriver = new TxInterface.TxDataGrid();
            this.tableStylesCollection2 = new TxInterface.TableStylesCollection();
            this.col_USE_DRIVER = new TxInterface.BoolColumn();
            this.col_DESC_DRIVER = new TxInterface.TextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.dgFacility = new TxInterface.TxDataGrid();
            this.tableStylesCollection3 = new TxInterface.TableStylesCollection();
            this.col_USE_FACILITY = new TxInterface.BoolColumn();
            this.col_DESC_FACILITY = new TxInterface.TextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.dgTruck = new TxInterface.TxDataGrid();
            this.tableStylesCollection4 = new TxInterface.TableStylesCollection();
            this.col_USE_TRUCK = new TxInterface.BoolColumn();
            this.col_DESC_TRUCK = new TxInterface.TextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radRoute = new System.Windows.Forms.RadioButton();
            this.radTruck = new System.Windows.Forms.RadioButton();
            this.radDriver = new System.Windows.Forms.RadioButton();
            this.chkAllRoute = new System.Windows.Forms.CheckBox();
            this.chkAllDriver = new System.Windows.Forms.CheckBox();
            this.chkAllFacility = new System.Windows.Forms.CheckBox();
            this.chkAllTruck = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbUOM = new TxInterface.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFacility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTruck)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(108, 25);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(200, 21);
            this.dtpStart.TabIndex = 0;
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(108, 57);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(200, 21);
            this.dtpEnd.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(31, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "End Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgRoutes
            // 
            this.dgRoutes.AllowColumnMoving = false;
            this.dgRoutes.AllowColumnResizing = false;
            this.dgRoutes.AllowMouseWheelScroll = true;
            this.dgRoutes.AllowRowDelete = false;
            this.dgRoutes.AllowRowMoving = false;
            this.dgRoutes.AllowRowResizing = false;
            this.dgRoutes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgRoutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgRoutes.CannotMoveRowsBefore = -1;
            this.dgRoutes.CaptionVisible = false;
            this.dgRoutes.CatchCmdKeys = false;
            this.dgRoutes.DataMember = "";
            this.dgRoutes.FlatMode = true;
            this.dgRoutes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRoutes.HScrollPosition = 0;
            this.dgRoutes.IgnoreMiddleClick = false;
            this.dgRoutes.IntelligentContextMenu = null;
            this.dgRoutes.KeyboardComboBox = false;
            this.dgRoutes.Location = new System.Drawing.Point(14, 165);
            this.dgRoutes.Name = "dgRoutes";
            this.dgRoutes.OnlyDoubleClickOnCell = true;
            this.dgRoutes.OnlySelectEntireRow = false;
            this.dgRoutes.OnlySelectOneRow = false;
            this.dgRoutes.OnlySingleClickOnCell = false;
            this.dgRoutes.RequireMouseDownBeforeMouseUp = false;
            this.dgRoutes.RightMouseSelects = false;
            this.dgRoutes.SelectEntireRowOnCellClick = true;
            this.dgRoutes.Size = new System.Drawing.Size(201, 401);
            this.dgRoutes.TabIndex = 4;
            this.dgRoutes.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgRoutes.VScrollPosition = 0;
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgRoutes;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_ROUTE,
            this.col_DESC_ROUTE});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "RM01";
            this.tableStylesCollection1.ReadOnly = true;
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_ROUTE
            // 
            this.col_USE_ROUTE.AllowNull = false;
            this.col_USE_ROUTE.CellFormatHandler = null;
            this.col_USE_ROUTE.ColumnNumber = 0;
            this.col_USE_ROUTE.MappingName = "USE";
            this.col_USE_ROUTE.PaintRed = false;
            this.col_USE_ROUTE.SingleClickCheckBoxChange = true;
            this.col_USE_ROUTE.Width = 75;
            // 
            // col_DESC_ROUTE
            // 
            this.col_DESC_ROUTE.CellFormatHandler = null;
            this.col_DESC_ROUTE.ColumnNumber = 0;
            this.col_DESC_ROUTE.Format = "";
            this.col_DESC_ROUTE.FormatInfo = null;
            this.col_DESC_ROUTE.HeaderText = "Route";
            this.col_DESC_ROUTE.IsPhoneNumber = false;
            this.col_DESC_ROUTE.MakeCellsUnEditable = false;
            this.col_DESC_ROUTE.MappingName = "ROUTE";
            this.col_DESC_ROUTE.MaxLength = 32767;
            this.col_DESC_ROUTE.NullText = "";
            this.col_DESC_ROUTE.Width = 75;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 139);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Route:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(238, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 23);
            this.label4.TabIndex = 7;
            this.label4.Text = "Driver:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgDriver
            // 
            this.dgDriver.AllowColumnMoving = false;
            this.dgDriver.AllowColumnResizing = false;
            this.dgDriver.AllowMouseWheelScroll = true;
            this.dgDriver.AllowRowDelete = false;
            this.dgDriver.AllowRowMoving = false;
            this.dgDriver.AllowRowResizing = false;
            this.dgDriver.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgDriver.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDriver.CannotMoveRowsBefore = -1;
            this.dgDriver.CaptionVisible = false;
            this.dgDriver.CatchCmdKeys = false;
            this.dgDriver.DataMember = "";
            this.dgDriver.FlatMode = true;
            this.dgDriver.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDriver.HScrollPosition = 0;
            this.dgDriver.IgnoreMiddleClick = false;
            this.dgDriver.IntelligentContextMenu = null;
            this.dgDriver.KeyboardComboBox = false;
            this.dgDriver.Location = new System.Drawing.Point(241, 165);
            this.dgDriver.Name = "dgDriver";
            this.dgDriver.OnlyDoubleClickOnCell = true;
            this.dgDriver.OnlySelectEntireRow = false;
            this.dgDriver.OnlySelectOneRow = false;
            this.dgDriver.OnlySingleClickOnCell = false;
            this.dgDriver.RequireMouseDownBeforeMouseUp = false;
            this.dgDriver.RightMouseSelects = false;
            this.dgDriver.SelectEntireRowOnCellClick = true;
            this.dgDriver.Size = new System.Drawing.Size(201, 179);
            this.dgDriver.TabIndex = 6;
            this.dgDriver.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection2});
            this.dgDriver.VScrollPosition = 0;
            // 
            // tableStylesCollection2
            // 
            this.tableStylesCollection2.DataGrid = this.dgDriver;
            this.tableStylesCollection2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_DRIVER,
            this.col_DESC_DRIVER});
            this.tableStylesCollection2.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection2.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection2.MappingName = "DRIVER";
            this.tableStylesCollection2.ReadOnly = true;
            this.tableStylesCollection2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_DRIVER
            // 
            this.col_USE_DRIVER.AllowNull = false;
            this.col_USE_DRIVER.CellFormatHandler = null;
            this.col_USE_DRIVER.ColumnNumber = 0;
            this.col_USE_DRIVER.MappingName = "USE";
            this.col_USE_DRIVER.PaintRed = false;
            this.col_USE_DRIVER.SingleClickCheckBoxChange = true;
            this.col_USE_DRIVER.Width = 75;
            // 
            // col_DESC_DRIVER
            // 
            this.col_DESC_DRIVER.CellFormatHandler = null;
            this.col_DESC_DRIVER.ColumnNumber = 0;
            this.col_DESC_DRIVER.Format = "";
            this.col_DESC_DRIVER.FormatInfo = null;
            this.col_DESC_DRIVER.HeaderText = "Driver";
            this.col_DESC_DRIVER.IsPhoneNumber = false;
            this.col_DESC_DRIVER.MakeCellsUnEditable = false;
            this.col_DESC_DRIVER.MappingName = "DRIVER";
            this.col_DESC_DRIVER.MaxLength = 32767;
            this.col_DESC_DRIVER.NullText = "";
            this.col_DESC_DRIVER.Width = 75;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(464, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 23);
            this.label5.TabIndex = 9;
            this.label5.Text = "Facility:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgFacility
            // 
            this.dgFacility.AllowColumnMoving = false;
            this.dgFacility.AllowColumnResizing = false;
            this.dgFacility.AllowMouseWheelScroll = true;
            this.dgFacility.AllowRowDelete = false;
            this.dgFacility.AllowRowMoving = false;
            this.dgFacility.AllowRowResizing = false;
            this.dgFacility.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgFacility.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFacility.CannotMoveRowsBefore = -1;
            this.dgFacility.CaptionVisible = false;
            this.dgFacility.CatchCmdKeys = false;
            this.dgFacility.DataMember = "";
            this.dgFacility.FlatMode = true;
            this.dgFacility.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFacility.HScrollPosition = 0;
            this.dgFacility.IgnoreMiddleClick = false;
            this.dgFacility.IntelligentContextMenu = null;
            this.dgFacility.KeyboardComboBox = false;
            this.dgFacility.Location = new System.Drawing.Point(467, 165);
            this.dgFacility.Name = "dgFacility";
            this.dgFacility.OnlyDoubleClickOnCell = true;
            this.dgFacility.OnlySelectEntireRow = false;
            this.dgFacility.OnlySelectOneRow = false;
            this.dgFacility.OnlySingleClickOnCell = false;
            this.dgFacility.RequireMouseDownBeforeMouseUp = false;
            this.dgFacility.RightMouseSelects = false;
            this.dgFacility.SelectEntireRowOnCellClick = true;
            this.dgFacility.Size = new System.Drawing.Size(201, 179);
            this.dgFacility.TabIndex = 8;
            this.dgFacility.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection3});
            this.dgFacility.VScrollPosition = 0;
            // 
            // tableStylesCollection3
            // 
            this.tableStylesCollection3.DataGrid = this.dgFacility;
            this.tableStylesCollection3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_FACILITY,
            this.col_DESC_FACILITY});
            this.tableStylesCollection3.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection3.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection3.MappingName = "FACILITY";
            this.tableStylesCollection3.ReadOnly = true;
            this.tableStylesCollection3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_FACILITY
            // 
            this.col_USE_FACILITY.AllowNull = false;
            this.col_USE_FACILITY.CellFormatHandler = null;
            this.col_USE_FACILITY.ColumnNumber = 0;
            this.col_USE_FACILITY.MappingName = "USE";
            this.col_USE_FACILITY.PaintRed = false;
            this.col_USE_FACILITY.SingleClickCheckBoxChange = true;
            this.col_USE_FACILITY.Width = 75;
            // 
            // col_DESC_FACILITY
            // 
            this.col_DESC_FACILITY.CellFormatHandler = null;
            this.col_DESC_FACILITY.ColumnNumber = 0;
            this.col_DESC_FACILITY.Format = "";
            this.col_DESC_FACILITY.FormatInfo = null;
            this.col_DESC_FACILITY.HeaderText = "Facility";
            this.col_DESC_FACILITY.IsPhoneNumber = false;
            this.col_DESC_FACILITY.MakeCellsUnEditable = false;
            this.col_DESC_FACILITY.MappingName = "FACILITY";
            this.col_DESC_FACILITY.MaxLength = 32767;
            this.col_DESC_FACILITY.NullText = "";
            this.col_DESC_FACILITY.Width = 75;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(238, 361);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 23);
            this.label6.TabIndex = 11;
            this.label6.Text = "Truck:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgTruck
            // 
            this.dgTruck.AllowColumnMoving = false;
            this.dgTruck.AllowColumnResizing = false;
            this.dgTruck.AllowMouseWheelScroll = true;
            this.dgTruck.AllowRowDelete = false;
            this.dgTruck.AllowRowMoving = false;
            this.dgTruck.AllowRowResizing = false;
            this.dgTruck.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgTruck.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgTruck.CannotMoveRowsBefore = -1;
            this.dgTruck.CaptionVisible = false;
            this.dgTruck.CatchCmdKeys = false;
            this.dgTruck.DataMember = "";
            this.dgTruck.FlatMode = true;
            this.dgTruck.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgTruck.HScrollPosition = 0;
            this.dgTruck.IgnoreMiddleClick = false;
            this.dgTruck.IntelligentContextMenu = null;
            this.dgTruck.KeyboardComboBox = false;
            this.dgTruck.Location = new System.Drawing.Point(241, 387);
            this.dgTruck.Name = "dgTruck";
            this.dgTruck.OnlyDoubleClickOnCell = true;
            this.dgTruck.OnlySelectEntireRow = false;
            this.dgTruck.OnlySelectOneRow = false;
            this.dgTruck.OnlySingleClickOnCell = false;
            this.dgTruck.RequireMouseDownBeforeMouseUp = false;
            this.dgTruck.RightMouseSelects = false;
            this.dgTruck.SelectEntireRowOnCellClick = true;
            this.dgTruck.Size = new System.Drawing.Size(201, 179);
            this.dgTruck.TabIndex = 10;
            this.dgTruck.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection4});
            this.dgTruck.VScrollPosition = 0;
            // 
            // tableStylesCollection4
            // 
            this.tableStylesCollection4.DataGrid = this.dgTruck;
            this.tableStylesCollection4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_USE_TRUCK,
            this.col_DESC_TRUCK});
            this.tableStylesCollection4.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection4.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection4.MappingName = "TRUCK";
            this.tableStylesCollection4.ReadOnly = true;
            this.tableStylesCollection4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_USE_TRUCK
            // 
            this.col_USE_TRUCK.AllowNull = false;
            this.col_USE_TRUCK.CellFormatHandler = null;
            this.col_USE_TRUCK.ColumnNumber = 0;
            this.col_USE_TRUCK.MappingName = "USE";
            this.col_USE_TRUCK.PaintRed = false;
            this.col_USE_TRUCK.SingleClickCheckBoxChange = true;
            this.col_USE_TRUCK.Width = 75;
            // 
            // col_DESC_TRUCK
            // 
            this.col_DESC_TRUCK.CellFormatHandler = null;
            this.col_DESC_TRUCK.ColumnNumber = 0;
            this.col_DESC_TRUCK.Format = "";
            this.col_DESC_TRUCK.FormatInfo = null;
            this.col_DESC_TRUCK.HeaderText = "Truck";
            this.col_DESC_TRUCK.IsPhoneNumber = false;
            this.col_DESC_TRUCK.MakeCellsUnEditable = false;
            this.col_DESC_TRUCK.MappingName = "TRUCK";
            this.col_DESC_TRUCK.MaxLength = 32767;
            this.col_DESC_TRUCK.NullText = "";
            this.col_DESC_TRUCK.Width = 75;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radRoute);
            this.groupBox1.Controls.Add(this.radTruck);
            this.groupBox1.Controls.Add(this.radDriver);
            this.groupBox1.Location = new System.Drawing.Point(415, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(253, 62);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Grouping";
            // 
            // radRoute
            // 
            this.radRoute.AutoSize = true;
            this.radRoute.Location = new System.Drawing.Point(183, 29);
            this.radRoute.Name = "radRoute";
            this.radRoute.Size = new System.Drawing.Size(54, 17);
            this.radRoute.TabIndex = 2;
            this.radRoute.Text = "Route";
            this.radRoute.UseVisualStyleBackColor = true;
            // 
            // radTruck
            // 
            this.radTruck.AutoSize = true;
            this.radTruck.Location = new System.Drawing.Point(99, 29);
            this.radTruck.Name = "radTruck";
            this.radTruck.Size = new System.Drawing.Size(51, 17);
            this.radTruck.TabIndex = 1;
            this.radTruck.Text = "Truck";
            this.radTruck.UseVisualStyleBackColor = true;
            // 
            // radDriver
            // 
            this.radDriver.AutoSize = true;
            this.radDriver.Checked = true;
            this.radDriver.Location = new System.Drawing.Point(16, 29);
            this.radDriver.Name = "radDriver";
            this.radDriver.Size = new System.Drawing.Size(54, 17);
            this.radDriver.TabIndex = 0;
            this.radDriver.TabStop = true;
            this.radDriver.Text = "Driver";
            this.radDriver.UseVisualStyleBackColor = true;
            // 
            // chkAllRoute
            // 
            this.chkAllRoute.AutoSize = true;
            this.chkAllRoute.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllRoute.Location = new System.Drawing.Point(24, 168);
            this.chkAllRoute.Name = "chkAllRoute";
            this.chkAllRoute.Size = new System.Drawing.Size(15, 14);
            this.chkAllRoute.TabIndex = 13;
            this.chkAllRoute.UseVisualStyleBackColor = false;
            this.chkAllRoute.CheckedChanged += new System.EventHandler(this.chkAllRoute_CheckedChanged);
            // 
            // chkAllDriver
            // 
            this.chkAllDriver.AutoSize = true;
            this.chkAllDriver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllDriver.Location = new System.Drawing.Point(251, 168);
            this.chkAllDriver.Name = "chkAllDriver";
            this.chkAllDriver.Size = new System.Drawing.Size(15, 14);
            this.chkAllDriver.TabIndex = 14;
            this.chkAllDriver.UseVisualStyleBackColor = false;
            this.chkAllDriver.CheckedChanged += new System.EventHandler(this.chkAllDriver_CheckedChanged);
            // 
            // chkAllFacility
            // 
            this.chkAllFacility.AutoSize = true;
            this.chkAllFacility.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllFacility.Location = new System.Drawing.Point(476, 168);
            this.chkAllFacility.Name = "chkAllFacility";
            this.chkAllFacility.Size = new System.Drawing.Size(15, 14);
            this.chkAllFacility.TabIndex = 15;
            this.chkAllFacility.UseVisualStyleBackColor = false;
            this.chkAllFacility.CheckedChanged += new System.EventHandler(this.chkAllFacility_CheckedChanged);
            // 
            // chkAllTruck
            // 
            this.chkAllTruck.AutoSize = true;
            this.chkAllTruck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.chkAllTruck.Location = new System.Drawing.Point(251, 390);
            this.chkAllTruck.Name = "chkAllTruck";
            this.chkAllTruck.Size = new System.Drawing.Size(15, 14);
            this.chkAllTruck.TabIndex = 16;
            this.chkAllTruck.UseVisualStyleBackColor = false;
            this.chkAllTruck.CheckedChanged += new System.EventHandler(this.chkAllTruck_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 23);
            this.label7.TabIndex = 17;
            this.label7.Text = "Disposal UOM:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUOM
            // 
            this.cmbUOM.AllowDropListBoundChange = false;
            this.cmbUOM.AutoDropDownWidthSizing = true;
            this.cmbUOM.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbUOM.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbUOM.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbUOM.ComboItemFormatHandler = null;
            this.cmbUOM.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbUOM.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbUOM.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbUOM.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbUOM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUOM.DropDownWithSpace = true;
            this.cmbUOM.EmptyDisplayMember = null;
            this.cmbUOM.EmptyValue = false;
            this.cmbUOM.EmptyValueMember = null;
            this.cmbUOM.FormattingEnabled = true;
            this.cmbUOM.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbUOM.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbUOM.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbUOM.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbUOM.InactiveField = null;
            this.cmbUOM.Location = new System.Drawing.Point(107, 91);
            this.cmbUOM.Name = "cmbUOM";
            this.cmbUOM.Size = new System.Drawing.Size(200, 22);
            this.cmbUOM.TabIndex = 18;
            // 
            // ucTimeAtDisposalFacility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbUOM);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkAllTruck);
            this.Controls.Add(this.chkAllFacility);
            this.Controls.Add(this.chkAllDriver);
            this.Controls.Add(this.chkAllRoute);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgTruck);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgFacility);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dgDriver);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dgRoutes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Name = "ucTimeAtDisposalFacility";
            this.Size = new System.Drawing.Size(741, 612);
            this.Load += new System.EventHandler(this.ucTimeAtDisposalFacility_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgRoutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgDriver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFacility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgTruck)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
