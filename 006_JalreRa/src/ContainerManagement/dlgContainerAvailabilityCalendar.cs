/*
 * Shows a month of container availability for the containers ticked in a grid. Load fills the grid
 * with stock per type, size and unit of measure, pre-ticks any requested containers and starts the
 * first LoadCalendar. The month buttons and Refresh start later loads, and each load takes its
 * year from the picker. LoadCalendar builds a temporary stock table and then, on a worker thread,
 * queries each day from today to the end of the month. It merges each day's column into a shared
 * table and posts day labels to the calendar through BeginInvoke. Two semaphores and a
 * cancellation source let only one load run at a time, and each new load cancels the one before
 * it. The detail and call-in menu items use the selected calendar day and that shared table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ContainerManagement
{
    public partial class dlgContainerAvailabilityCalendar : JalreRa.MDIChildFormBase.TxUIBaseForm
    {        
        /// <summary>
        /// Month shown by the calendar, from 1 to 12. It is combined with the year from
        /// dtpCalendarDate in LoadCalendar and set by the month buttons or from _startDate.
        /// </summary>
        private int _month = DateTime.Today.Month;

        /// <summary>
        /// Holds the rows of the most recent load, one per type, size and unit, with one column per
        /// day. Each load gives it a new table, and the inventory detail dialog gets a view over
        /// that table.
        /// </summary>
        private DataView _containerAvailability = new DataView(new DataTable("Containers"));

        /// <summary>
        /// Date passed in by the caller. Load uses its year and month only when container types
        /// were also passed, and it is handed on to the detail dialog. The parameterless
        /// constructor leaves it at DateTime.MinValue.
        /// </summary>
        private DateTime _startDate;

        /// <summary>
        /// Each element is itself an ArrayList read as [type, size, unit of measure]. Load compares
        /// these by string against the grid rows to pre-tick them.
        /// </summary>
        private ArrayList _alContainerType = new ArrayList();

        private readonly TxProgramSetup _programSetup = new TxProgramSetup();

        /// <summary>
        /// Held for the whole of one load and released in its finally block. It starts at zero, so
        /// no load can get past it until Load releases it.
        /// </summary>
        private readonly SemaphoreSlim calendarLock = new SemaphoreSlim(0, 1);

        /// <summary>
        /// Belongs to the load now running. Each new load cancels it before replacing it with its
        /// own source.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Makes the cancel-and-wait step of LoadCalendar run for one caller at a time, so two
        /// queued loads cannot both cancel and then both replace the token source. It also starts
        /// at zero until Load releases it.
        /// </summary>
        private readonly SemaphoreSlim tokenLock = new SemaphoreSlim(0, 1);

        /// <summary>
        /// Set when Load has released both semaphores. Until then no load runs, and Dispose has
        /// nothing to wait for.
        /// </summary>
        private bool _loaded = false;

        public dlgContainerAvailabilityCalendar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The date and container list steer which month, year and grid rows Load starts with. They
        /// are stored before InitializeComponent and read only when Load runs.
        /// </summary>
        public dlgContainerAvailabilityCalendar(DateTime dt, ArrayList alContainerType)
        {
            _startDate = dt;
            _alContainerType = alContainerType;            
            InitializeComponent();
        }
        
        #region Events

        /// <summary>
        /// Releasing both semaphores here opens the way for the LoadCalendar call at the end of
        /// this method, and for any button-triggered load. Before this point any load would wait.
        /// </summary>
        private void dlgContainerAvailabilityCalendar_Load(object sender, EventArgs e)
        {            
            calendarLock.Release();
            tokenLock.Release();
            _loaded = true;
            _programSetup.LoadSettings(TxProgramSetup.Parameter.ContainerInventoryBufferDays, TxProgramSetup.Parameter.ContainerInventoryBufferDays);
            DateTime toDate = DateTime.Today;

            // A non-empty container list means the caller wants a given month. The year goes into
            // the picker, which shows only the year, and the month into _month. Otherwise the
            // picker shows the current year and _month stays at the current month.
            if (_alContainerType.Count > 0)
            {
                dtpCalendarDate.Value = new DateTime(_startDate.Year, 1, 1);
                _month = _startDate.Month;
            }
            else
            {
                dtpCalendarDate.Value = new DateTime(toDate.Year, 1, 1);
            }

            // Merges two stock sources per type, size and unit. Generic stock is summed from
            // CD16I_QTY, and individual units in ci01 are counted one per row. The UNION ALL can
            // give two rows for the same key, one from each source. SELECTED is a false bit column
            // that backs the checkbox column.
            string strQuery = @"select CAST(0 as bit) as SELECTED, CAST(inventory.CD16I_SIZE as VARCHAR(20)) + ' ' + ISNULL(inventory.CI01_UOM,CD16_UOM) as Size,cd16i_type + ' - ' + cd16_desc as cd16_desc,cd16i_type,CD16I_SIZE,ISNULL(inventory.CI01_UOM,CD16_UOM) as UOM, ISNULL(Inventory,0) as Inventory FROM
                (
                    select cd16i_type,CD16I_SIZE, cd16i_uom as CI01_UOM, SUM(CD16I_QTY) as Inventory from cd16i
                    WHERE CD16I_GENERIC = 1
                    group by cd16i_type, CD16I_SIZE, cd16i_uom
                    UNION all 
                    select CI01_TYPE, CI01_SIZE, CI01_UOM,count(*) from ci01
	                group by CI01_TYPE, CI01_SIZE, CI01_UOM
                )inventory 
                LEFT JOIN cd16 on cd16i_type = CD16_CODE
                ORDER BY cd16i_type,ISNULL(inventory.CI01_UOM,CD16_UOM), CD16I_SIZE";

            DataView dvContainerType = _m_dbCompany.GetDataView(strQuery, "Containers");

            if (_alContainerType.Count > 0)
            {
                // Pre-ticks each grid row whose type, size and unit match an entry. All three are
                // compared as strings, so a size must format the same way on both sides to match.
                foreach (ArrayList al in _alContainerType)
                {
                    foreach (DataRow dr in dvContainerType.Table.Rows)
                    {
                        if (dr["cd16i_type"].ToString() == al[0].ToString() && dr["CD16I_SIZE"].ToString() == al[1].ToString() && dr["UOM"].ToString() == al[2].ToString())
                        {
                            dr["SELECTED"] = true;
                        }
                    }
                }
            }
            // Marks the pre-ticked values as unchanged, so the table starts with no pending edits.
            dvContainerType.Table.AcceptChanges();
            dgvContainers.DataSource = dvContainerType;
            dgvContainers.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dgvContainers.AllowUserToResizeColumns = true;

                        
            // The menu items are attached here rather than in InitializeComponent. The designer
            // only creates them there.
            cmCalendar.MenuItems.Add(miInventoryDetail);
            cmCalendar.MenuItems.Add(miScheduleCallIn);           
           
            splitContainer1.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            splitContainer1.Panel1.BackColor = this.BackColor;
            splitContainer1.Panel2.BackColor = this.BackColor;
            

            LoadCalendar();
        }

        /// <summary>
        /// Reloads the calendar for _month in the picker's year. It waits on tokenLock, cancels the
        /// running load's token, and waits on calendarLock until that load's finally block releases
        /// it. It then frees tokenLock and installs a fresh token source that only this load holds.
        /// The database work runs on a worker thread and ends with calendarLock released, whether
        /// it finishes, is cancelled or fails.
        /// </summary>
        async private void LoadCalendar()
        {            
            await tokenLock.WaitAsync();            
            cancellationTokenSource.Cancel();
            await calendarLock.WaitAsync();
            tokenLock.Release();
            var localCancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource = localCancellationTokenSource;
            // Rows and day columns of an earlier load are dropped, so the first day of this load
            // sets the table afresh.
            _containerAvailability.Table = new DataTable("Containers");
            // Only the year of the picker is used, with day 1 of _month. For example, a picker
            // year of 2024 with _month 3 gives 1 March 2024.
            DateTime startDate = new DateTime(dtpCalendarDate.Value.Year, _month, 1);
            // The calendar shows the month being loaded.
            txCalendar.InitializeCalendar(startDate.Month, startDate.Year);
            lblCalendarMonth.Text = startDate.ToString("MMMM yyyy");

            string assignedWhereCondition = "";
            string genericWhereCondition = "";
            string inventoryWhereCondition = "";
            // Reads the ticked grid rows on the UI thread before the worker starts. The same list,
            // in the same order, numbers the SQL parameters in all three conditions.
            var containers = (from row in ((DataView)dgvContainers.DataSource).Cast<DataRowView>()
                             where (bool)row["selected"]
                             select row).ToList();

            // Each ticked row becomes one bracketed test with numbered parameters, joined by OR.
            // For example, two ticked rows give (… = @type0 …) OR (… = @type1 …). With nothing
            // ticked the string is empty and the queries below add no filter, so every type is
            // included.
            var assignedContainers = containers.Select((row, index) =>
                 "(RM00B_CONT = @type" + index + " and CM05_SIZE = @size" + index + " and CM05_UOM = @uom" + index + ")");
            assignedWhereCondition = string.Join(" OR ", assignedContainers);

            var genericContainers = containers.Select((row, index) =>
                "(cd16i_type = @type" + index + " and CD16I_SIZE = @size" + index + " and CD16I_UOM = @uom" + index + ")");
            genericWhereCondition = string.Join(" OR ", genericContainers);

            var inventoryContainers = containers.Select((row, index) =>
                "(CI01_TYPE = @type" + index + " and CI01_SIZE = @size" + index + " and ISNULL(CI01_UOM,CD16_UOM) = @uom" + index + ")");
            inventoryWhereCondition = string.Join(" OR ", inventoryContainers);
                       
            // This value fills the {2} placeholder in the buffer-date query. The program setting
            // loaded in Load is not read here.
            const int bufferDays = 5;
            // The temporary table lives for the session of the connection opened below, so it must
            // be created, filled and read on that one connection.
            string strCreate = @"
                            CREATE table #ContainerInventory
                            (
	                            Type varchar(2),
	                            Size decimal(8,2),
	                            UOM varchar(2),
	                            Inventory int
                            )";

            // Fills #ContainerInventory with the stock of the selected containers, one row per type,
            // size and UOM, and returns a buffer date. The recursive CTE walks back from today one
            // day at a time, and dates listed in RM20 do not count. It stops once more than
            // bufferDays days are counted. With no RM20 dates in range, @BUFFERDATE is today minus
            // 5 days. One RM20 date in range pushes it back to today minus 6.
            string strQuery = string.Format(@"
                            DECLARE @TODAY DATE;
                            DECLARE @BUFFERDATE DATE;
                            SET @TODAY =  GETDATE();

                            insert into #ContainerInventory
                            select cd16i_type as Type,CD16I_SIZE as Size,CI01_UOM as UOM, SUM(ISNULL(Inventory,0)) as Inventory FROM
                            (
	                            select cd16i_type,CD16I_SIZE, CD16I_UOM as CI01_UOM, SUM(CD16I_QTY) as Inventory from cd16i                           
                                WHERE CD16I_GENERIC = 1 {0}
	                            group by cd16i_type, CD16I_SIZE,CD16I_UOM
	                            UNION all 
	                            select CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM) as CI01_UOM,count(*) from ci01
                                left join cd15 on CD15_CODE = CI01_CODE
                                LEFT JOIN cd16 on CI01_TYPE = CD16_CODE
                                WHERE ISNULL(CD15_REPAIR,1) = 1 {1}
	                            group by CI01_TYPE, CI01_SIZE, ISNULL(CI01_UOM,CD16_UOM)
                            )inventory
                            group by cd16i_type,CD16I_SIZE,CI01_UOM

                            ;WITH workingDays
                            AS     
                            (
	                            SELECT @TODAY as BufferDate, 1 as workingDay, 1 as dayCount

                                UNION ALL
                                SELECT 
		                            DATEADD(dd,-1,BufferDate), 
		                            CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END, 
		                            dayCount + CASE WHEN DATEADD(dd,-1,BufferDate) IN (SELECT CAST(RM20_DATE as date) FROM RM20) THEN 0 ELSE 1 END
                                FROM   workingDays
		                                                
                                WHERE  dayCount <= {2}
                            )
                            SELECT TOP 1 @BUFFERDATE = BufferDate FROM  workingDays
                            ORDER BY DAYCOUNT DESC

                            select @BUFFERDATE", genericWhereCondition.Length > 0 ? " AND (" + genericWhereCondition + ")" : "", inventoryWhereCondition.Length > 0 ? " AND (" + inventoryWhereCondition + ")" : "", bufferDays);

            try
            {
                // All SQL runs on a pool thread, so the form stays responsive. Calendar and table
                // changes from inside are posted back with BeginInvoke, except the first table
                // assignment below.
                await Task.Run(() =>
                {
                    var toDate = DateTime.Today;

                    // The create, fill, per-day reads and drop share one transaction. Complete is
                    // reached only after the drop. A cancel or error leaves the scope without
                    // Complete, and disposing it then rolls the work back.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        using (SqlConnection cn = new SqlConnection(_m_dbCompany.strConnect))
                        {
                            cn.Open();
                            using (SqlCommand createCommand = new SqlCommand(strCreate, cn))
                            {
                                createCommand.ExecuteNonQuery();
                            }

                            using (SqlCommand myCommand = new SqlCommand(strQuery, cn))
                            {
                                AddContainerParameters(myCommand, containers);
                                // Replaces the default of today with the buffer date computed by
                                // the query. It is then passed to every per-day query as
                                // @pBufferDate.
                                toDate = (DateTime)myCommand.ExecuteScalar();
                            }

                            // Walks the days of the month from 1 to DaysInMonth and skips days
                            // before today. For example, a load of the current month on the 20th
                            // queries only days 20 onward. A past month queries no days, so its
                            // calendar stays empty.
                            foreach (int number in Enumerable.Range(1, DateTime.DaysInMonth(startDate.Year, startDate.Month)).Where(number => startDate.AddDays(number - 1) >= DateTime.Today))
                            {
                                // Placeholder {1} is the day number, and it names both the result
                                // column and the assigned-sum column. Placeholder {2} is the
                                // offset from the first of the month. For example, day 10 reports
                                // column [10] for date @STARTDATE + 9. Assigned quantity adds CM05
                                // quantities to installs counted with A and removals counted with
                                // U, dated from the buffer date through that day. Availability is
                                // the stock minus that total.
                                string strCommand = string.Format(@"
                            DECLARE @STARTDATE DATE;
                            DECLARE @TODAY DATE;
                            DECLARE @BUFFERDATE DATE;

                            SET @BUFFERDATE = @pBufferDate
                            SET @STARTDATE = @pStartDate
                            SET @TODAY =  GETDATE();

                            ;WITH ASSIGNEDCONTAINER as 
                            (
	                            SELECT 
		                            RM00B_CONT,
		                            CM05_SIZE,
		                            CM05_UOM,
		                            SUM([A{1}]) as [A{1}]
	                            FROM
	                            (
		                            select 
			                            RM00B_CONT,
			                            CM05_SIZE,
			                            CM05_UOM,
                                        ISNULL(CM05_QTY,0) + (select ISNULL(SUM(ContainerAdjustment),0) as ContainerAdjustment FROM (select SUM(CASE CM12_INVN WHEN 'A' THEN ISNULL(RM03_QTY,0) WHEN 'U' THEN ISNULL(-RM03_QTY,0) ELSE 0 END) as ContainerAdjustment from (Select RM03_CUST,RM03_SITE,RM03_SERV,RM03_ACTV,RM03_DATE,RM03_QTY from RM03 UNION ALL  Select RM03U_CUST,RM03U_SITE,RM03U_SERV,RM03U_ACTV,RM03U_DATE,RM03U_QTY from RM03U ) rm03 left join cm12 on CM12_CODE = RM03_ACTV WHERE CM12_INVN IN ('A', 'U') and RM03_CUST = CM05_CUST and RM03_SITE = CM05_SITE and RM03_SERV = CM05_SERV and (RM03_DATE >= @BUFFERDATE AND RM03_DATE <= DATEADD(DAY,{2},@STARTDATE)))ContainerInstall) as [A{1}]
		                            from
                                        (
                                            select Cm05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE,isnull(CI01_SIZE,CM05_SIZE) as CM05_SIZE,
                                                    isnull(CI01_UOM,CM05_UOM) as CM05_UOM,case when CI01_SIZE is null then CM05_QTY else 1 end as CM05_QTY  
                                            from Cm05 
                                            left outer join CI02 on CM05_CUST=CI02_CUST and CM05_SITE=CI02_SITE and CM05_SERV=CI02_SERV and CI02_UDATE is null
                                            left outer join CI01 on CI02_UNIT=CI01_UNIT
                                            where CM05_COWN=0 
                                        ) cm05
		                            join rm00b on RM00B_SERV = CM05_TYPE
                                    {0}
	                            ) assignedCont
	                            GROUP BY 		
		                            RM00B_CONT,
		                            CM05_SIZE,
		                            CM05_UOM
                            )


                            SELECT 
	                            SIZE,
	                            TYPE,
	                            UOM,
	                            CD04_DESC as UOM_DESC,
	                            CAST(SIZE as VARCHAR(20)) + ' ' + UOM as SizeDesc,
	                            TYPE + ' - ' + cd16_desc as TypeDesc,
	                            CASE WHEN @TODAY > DATEADD(DAY,{2},@STARTDATE) THEN 0 ELSE Inventory - ISNULL([A{1}],0) END as [{1}]
	                            --Inventory
                            FROM #CONTAINERINVENTORY
                            left join cd04 on cd04_code = UOM
                            LEFT JOIN cd16 on TYPE = CD16_CODE
                            LEFT JOIN ASSIGNEDCONTAINER on CM05_SIZE = Size and RM00B_CONT = TYPE AND CM05_UOM = UOM
                            order by type, uom, size", assignedWhereCondition.Length > 0 ? "WHERE (" + assignedWhereCondition + ")" : "", number, number - 1);

                                using (SqlCommand myCommand = new SqlCommand(strCommand, cn))
                                using (SqlDataAdapter daContainerAvailabilityData = new SqlDataAdapter(myCommand))
                                {
                                    MethodInvoker mergeAction = null;

                                    AddContainerParameters(myCommand, containers);
                                    myCommand.Parameters.AddWithValue("@pStartDate", startDate);
                                    myCommand.Parameters.AddWithValue("@pBufferDate", toDate);

                                    // The cancellation checks before and after the fill are the
                                    // only points where a newer load can stop this one. The
                                    // exception leaves the worker, skips the drop and Complete,
                                    // and is caught below.
                                    localCancellationTokenSource.Token.ThrowIfCancellationRequested();

                                    DataTable dtContainers = new DataTable("Containers");
                                    daContainerAvailabilityData.Fill(dtContainers);
                                    // The key of the first three columns, SIZE, TYPE and UOM, is
                                    // what Merge uses to line up rows. Each later day then adds
                                    // its own day column to the matching row instead of appending
                                    // new rows.
                                    dtContainers.PrimaryKey = new DataColumn[] { dtContainers.Columns[0], dtContainers.Columns[1], dtContainers.Columns[2] };
                                    localCancellationTokenSource.Token.ThrowIfCancellationRequested();

                                    //Order matters here.
                                    if (_containerAvailability.Count < 1)
                                    {
                                        _containerAvailability.Table = dtContainers;
                                    }
                                    else
                                    {
                                        BeginInvoke(mergeAction ?? (mergeAction = () => _containerAvailability.Table.Merge(dtContainers)));
                                    }
                                    int addDays = number - 1;
                                    // Clears the day cell before adding labels. A reload of the
                                    // same month then does not stack labels on top of older ones.
                                    BeginInvoke(new MethodInvoker(() => txCalendar.ClearDateContent(startDate.AddDays(addDays))));
                                    int numberOfContainers = 0;

                                    // Shows at most three containers with stock above zero per
                                    // day, each as type-size-unit with the quantity, then "..."
                                    // when a fourth exists. For example, six rows with stock give
                                    // three labels and "...". Rows with zero or negative
                                    // availability are not shown.
                                    foreach (DataRowView row in dtContainers.DefaultView)
                                    {
                                        decimal quantity = (decimal)row[number.ToString()];
                                        if (quantity > 0 && numberOfContainers < 5)
                                        {
                                            numberOfContainers++;

                                            if (numberOfContainers < 4)
                                            {
                                                BeginInvoke(new MethodInvoker(() => txCalendar.AddDateContent(startDate.AddDays(addDays), new Label()
                                                {
                                                    Text = row["TYPE"] + "-" + row["SIZE"] + row["UOM"] + "(" + quantity + ")",
                                                    Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                                    AutoSize = true
                                                })));
                                            }
                                            else if (numberOfContainers == 4)
                                            {
                                                BeginInvoke(new MethodInvoker(() => txCalendar.AddDateContent(startDate.AddDays(addDays), new Label()
                                                {
                                                    Text = "...",
                                                    Font = new System.Drawing.Font("Tahoma", 6.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                                                    AutoSize = true
                                                })));
                                            }
                                        }
                                    }
                                }
                            }
                            // Runs only when every day finished without cancellation. The
                            // connection and scope are then disposed.
                            using (var drop = new SqlCommand("DROP TABLE #CONTAINERINVENTORY", cn))
                            {
                                drop.ExecuteNonQuery();
                                ts.Complete();
                            }
                        }
                    }
                });
            }
            catch (OperationCanceledException)
            {
                // A newer load has replaced this one.
            }
            finally
            {
                // Releasing here, whatever the outcome, lets a waiting LoadCalendar, or Dispose in
                // the designer file, go on.
                calendarLock.Release();
            }
        }

        /// <summary>
        /// Adds parameters in list order, so the numbers match the conditions built from the same
        /// list. Type and unit are sent as strings, and size keeps the value type of the grid row.
        /// </summary>
        private static void AddContainerParameters(SqlCommand command, List<DataRowView> containers)
        {
            for (int index = 0; index < containers.Count; index++)
            {
                command.Parameters.AddWithValue("@type" + index, containers[index]["cd16i_type"].ToString());
                command.Parameters.AddWithValue("@size" + index, containers[index]["CD16I_SIZE"]);
                command.Parameters.AddWithValue("@uom" + index, containers[index]["UOM"].ToString());
            }
        }

        /// <summary>
        /// Reloads the shown month with the current ticks and the current year in the picker.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadCalendar();
        }

        /// <summary>
        /// Uses only the first selected day. Dates after User.ExpirationDate show a message instead
        /// of sending the schedule command.
        /// </summary>
        private void miScheduleCallIn_Click(object sender, EventArgs e)
        {
            if (txCalendar.SelectedDays.Count > 0)
            {
                TxInterface.DayLabel selectedDay = (TxInterface.DayLabel)txCalendar.SelectedDays[0];
                DateTime callDate = txCalendar.GetDateFromDayLabel(selectedDay);

                if (callDate <= User.ExpirationDate)
                {
                    WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.WIZARD_SCHEDULE_CALL_IN, this, new object[] { 0, 0, 0, callDate });
                }
                else
                {
                    TxMessageDialog.Show("Call date exceeds system date key.", this.Text);
                }
            }
        }

        /// <summary>
        /// Needs loaded rows and a selected day. With rows but no selected day it does nothing.
        /// </summary>
        private void miInventoryDetail_Click(object sender, EventArgs e)
        {
            if (_containerAvailability.Count < 1)
            {
                TxMessageDialog.Show("No container information is loaded, please select a container and refresh the data.", this.Text);
                return;
            }

            if (_containerAvailability.Count > 0 && txCalendar.SelectedDays.Count > 0)
            {
                TxInterface.DayLabel selectedDay = (TxInterface.DayLabel)txCalendar.SelectedDays[0];
                DateTime viewDate = txCalendar.GetDateFromDayLabel(selectedDay);

                // The dialog gets a new view over the shared table, along with the chosen date and
                // _startDate.
                using (dlgContainerInventoryDetail frm = new dlgContainerInventoryDetail(viewDate, this._startDate, new DataView(_containerAvailability.Table)))
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Builds a one-table dataset of the ticked container types for the report. Distinct works
        /// on anonymous-type values, so several ticked sizes of one type give one row.
        /// </summary>
        private void miContainerInventoryReport_Click(object sender, EventArgs e)
        {

            DataSet dsDomain = new DataSet();
            DataSet dsStyle = new DataSet();

            DataTable dtContainerTypes = new DataTable("Containers");

            dtContainerTypes.Columns.Add("cd16_used", typeof(bool));
            dtContainerTypes.Columns.Add("cd16_code");
            dtContainerTypes.Columns.Add("cd16_desc");
            

            var containers = (from row in ((DataView)dgvContainers.DataSource).Cast<DataRowView>()
                             where (bool)row["selected"]
                             select new { containerType = row["cd16i_type"], containerDesc = row["cd16_desc"]}).Distinct();

            foreach (var container in containers)
            {
                DataRow drContainerType = dtContainerTypes.NewRow();
                drContainerType["cd16_used"] = true;
                drContainerType["cd16_code"] = container.containerType;
                drContainerType["cd16_desc"] = container.containerDesc;
                dtContainerTypes.Rows.Add(drContainerType);
            }
                       

            dsDomain.Tables.Add(dtContainerTypes);
            dsStyle.Tables.Add("Styles");

            TxReport.ReportContainerAvailability.Report_ContainerAvailability report = new TxReport.ReportContainerAvailability.Report_ContainerAvailability(dsDomain, -1, dsStyle, true);
            report.Preview();
        }

        private void splitContainer1_Panel2_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the month title lined up with the right-hand panel, just past the splitter.
            lblCalendarMonth.Location = new System.Drawing.Point(this.splitContainer1.SplitterDistance + splitContainer1.SplitterWidth, lblCalendarMonth.Location.Y);
        }

        private void txCalendar_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the month title as wide as the calendar, so its centred text sits over the
            // calendar.
            lblCalendarMonth.Width = txCalendar.Width;
        }

        /// <summary>
        /// Each month button sets _month and reloads. The year still comes from the picker, and a
        /// click during a load cancels that load.
        /// </summary>
        private void btnJanuary_Click(object sender, EventArgs e)
        {
            _month = 1;
            LoadCalendar();
        }

        private void btnFebruary_Click(object sender, EventArgs e)
        {
            _month = 2;
            LoadCalendar();
        }

        private void btnMarch_Click(object sender, EventArgs e)
        {
            _month = 3;
            LoadCalendar();
        }       
               
        private void btnApril_Click(object sender, EventArgs e)
        {
            _month = 4;
            LoadCalendar();
        }

        private void btnMay_Click(object sender, EventArgs e)
        {
            _month = 5;
            LoadCalendar();
        }

        private void btnJune_Click(object sender, EventArgs e)
        {
            _month = 6;
            LoadCalendar();
        }

        private void btnJuly_Click(object sender, EventArgs e)
        {
            _month = 7;
            LoadCalendar();
        }

        private void btnAugust_Click(object sender, EventArgs e)
        {
            _month = 8;
            LoadCalendar();
        }

        private void btnSeptember_Click(object sender, EventArgs e)
        {
            _month = 9;
            LoadCalendar();
        }

        private void btnOctober_Click(object sender, EventArgs e)
        {
            _month = 10;
            LoadCalendar();
        }

        private void btnNovember_Click(object sender, EventArgs e)
        {
            _month = 11;
            LoadCalendar();
        }

        private void btnDecember_Click(object sender, EventArgs e)
        {
            _month = 12;
            LoadCalendar();
        }

        private void txCalendar_DayMouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Opens the same inventory detail dialog as the menu item, for the first selected day.
        /// When no rows are loaded it does nothing and shows no message.
        /// </summary>
        private void txCalendar_DayDoubleClicked(object sender, EventArgs e)
        {
            if (_containerAvailability.Count > 0 && txCalendar.SelectedDays.Count > 0)
            {
                TxInterface.DayLabel selectedDay = (TxInterface.DayLabel)txCalendar.SelectedDays[0];
                DateTime viewDate = txCalendar.GetDateFromDayLabel(selectedDay);

                using (dlgContainerInventoryDetail frm = new dlgContainerInventoryDetail(viewDate, this._startDate, new DataView(_containerAvailability.Table)))
                {
                    frm.ShowDialog();
                }
            }
        }
        #endregion
    }
}
