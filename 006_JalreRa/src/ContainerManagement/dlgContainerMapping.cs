/*
 * Plots container yards and customer service sites as markers on the embedded map control. Loading
 * the form only reads the sitting-day pushpin thresholds from program settings. Once the map
 * raises MapCreated, yards are queried and mapped, then containers for the given
 * customer-site-service tuples are queried and mapped, each step awaited in turn so their status
 * dialogs appear one after another. Marker ids come from one counter shared by both mapping
 * passes, and yards and containers go into separate marker sets named "Yards" and "Containers".
 * Accepting the setup dialog reloads the thresholds, clears only the container set and remaps the
 * containers already loaded, without querying again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using JalreRa.MDIChildFormBase;
using TxObjects;
using MelveZo.StatusDialog;
using static JalreRa.Mapping.ucGoogleMap;
using static TxObjects.TxProgramSetup;

namespace JalreRa.ContainerManagement
{
    public partial class dlgContainerMapping : TxUIBaseForm
    {
        /// <summary>
        /// Customer, site and service numbers (Item1, Item2, Item3) that limit which containers
        /// LoadContainers returns; only the constructor taking them sets this field.
        /// </summary>
        IEnumerable<Tuple<int, int, int>> _services;
        /// <summary>
        /// Last marker id handed out, bumped with Interlocked from the parallel workers in MapYards
        /// and MapContainers so each marker gets a distinct id; it is never reset, so a remap after
        /// setup carries on from the previous value.
        /// </summary>
        int _markerId;

        /// <summary>
        /// Gates the form on the company's map setting, read from a newly constructed company
        /// object on each call.
        /// </summary>
        public override bool Precondition()
        {
            TxCompany company = new TxCompany(true);
            return company.bUseGoogleMap;
        }

        /// <summary>
        /// Sitting-day thresholds paired with pushpin ids, filled from program settings by
        /// LoadPushPins; MapContainers picks each site's marker icon from this list.
        /// </summary>
        private List<ContainerPushpinValue> _sittingDaysPushPin = new List<ContainerPushpinValue>();
        private TxProgramSetup _programSettings = new TxProgramSetup();
        /// <summary>
        /// Result of the last container query, kept so btnSetup_Click can remap with new thresholds
        /// without running the query again.
        /// </summary>
        private DataView _containers = new DataView();

        public dlgContainerMapping()
        {
            InitializeComponent();
        }

        public dlgContainerMapping(IEnumerable<Tuple<int, int, int>> services)
        {
            InitializeComponent();
            _services = services;
        }

        /// <summary>
        /// Only the thresholds load here; yards and containers wait for MapCreated, since markers
        /// need an existing map.
        /// </summary>
        private void dlgContainerMapping_Load(object sender, EventArgs e)
        {
            LoadPushPins();
        }

        /// <summary>
        /// Loads the color parameter's setting and replaces the threshold list with its JSON
        /// content; a null setting string leaves the current list as it is, which is the empty
        /// initial list on first load.
        /// </summary>
        private void LoadPushPins()
        {
            _programSettings.LoadSettings((int)Parameter.CONTAINER_MANAGEMENT_COLOR_PARAM, (int)Parameter.CONTAINER_MANAGEMENT_COLOR_PARAM, true);

            var value = _programSettings.GetStringParameter(Parameter.CONTAINER_MANAGEMENT_COLOR_PARAM);

            if (value != null)
            {
                _sittingDaysPushPin = JsonConvert.DeserializeObject<List<ContainerPushpinValue>>(value);
            }
        }

        /// <summary>
        /// Returns an empty DataView when there are no service tuples; otherwise runs one SQL batch
        /// on a worker thread while a one-step status dialog is shown.
        /// </summary>
        private async Task<DataView> LoadContainers()
        {
            var containers = new DataView();

            // Only load containers if we have services
            if (_services.Any())
            {
                // The status dialog stays open for the whole background query and closes when the
                // using block disposes it after the await.
                using (LaunchStatus containersLaunchStatus = new LaunchStatus("Loading Containers...", 0, 1))
                {
                    await Task.Run(() =>
                    {
                        // The batch starts by declaring a table variable with Customer, Site and
                        // Service columns, which the final SELECT joins against to keep only the
                        // requested services.
                        string servicesJoinString = "DECLARE @SERVICES  TABLE(\r\n                            [Customer] int NOT NULL,\r\n\t\t\t\t\t\t\t[Site] int NOT NULL,\r\n\t\t\t\t\t\t\t[Service] int NOT NULL\r\n                            \r\n                        );";
                        // Fills the table variable with one literal SELECT per tuple joined by
                        // UNION ALL; for tuples (10,2,5) and (10,3,1) this yields "SELECT 10 AS
                        // [Customer],2 AS [Site],5 AS [Service] UNION ALL SELECT 10 AS
                        // [Customer],3 AS [Site],1 AS [Service]".
                        servicesJoinString += " INSERT INTO @SERVICES " + string.Join(" UNION ALL ", _services.Select(service => "SELECT " + service.Item1 + " AS [Customer]," + service.Item2 + " AS [Site]," + service.Item3 + " AS [Service]"));
                        // Size, UOM and type come from the assigned unit (CI01) when one exists
                        // and fall back to the service's own values. SittingDays is 0 when the
                        // effective date is null or not yet past, and 0 for an ended service whose
                        // quantity is 0; otherwise it counts days since the newest activity, taken
                        // from SM01 and completed RM03 rows ranked by date per customer, site and
                        // service, or since the effective date when there is none. For example,
                        // effective ten days ago with the last activity three days ago gives 3.
                        // Rows survive only with a positive generic inventory quantity or an
                        // assigned unit.
                        servicesJoinString += " SELECT\r\n\t                            CM05_CUST,\r\n\t                            CM05_SITE,\r\n\t                            CM05_SERV,\r\n\t                            CM04_NAME,\r\n                                CM05_SIZE,\r\n\t                            CASE WHEN CI01.CI01_SIZE IS NULL THEN CM05_SIZE ELSE CI01.CI01_SIZE END as [Size],\r\n\t                            CASE WHEN CI01.CI01_UOM IS NULL THEN CM05_UOM ELSE CI01.CI01_UOM END as [UOM],\r\n                                BINUOM.CD04_DESC as [BINUOMDESC],\r\n                                SERVICEUOM.CD04_DESC as [SERVICEUOMDESC],\r\n\t                            CD05_DESC,\r\n\t                            CD16_DESC,\r\n\t                            CASE \r\n\t\t                            WHEN RTRIM(ISNULL(CM04_ROAD, '')) <> '' \r\n\t                            THEN \r\n\t\t                            LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CM04_ANUM AS NVARCHAR(10)), '')  + \r\n\t\t                            CASE WHEN ISNULL(CM04_ANUM, '') <> '' AND LTRIM(ISNULL(CM04_UNIT, '')) <> '' THEN '-' ELSE '' END + \r\n\t\t                            ISNULL(CM04_UNIT, ''))) + ' ' + ISNULL(CM04_SPFX, ''))) + ' ' + CM04_ROAD) + ' ' + ISNULL(CM04_NESW, '')))\r\n\t                            ELSE \r\n\t\t                            ISNULL(CM04_ADD2,'') \r\n\t                            END + \r\n\t                            CASE WHEN ISNULL(CM04_CITY,'') <> '' THEN ', ' + CM04_CITY ELSE '' END + \r\n\t                            CASE WHEN ISNULL(CM04_STAT,'') <> '' THEN ', ' + CM04_STAT ELSE '' END + \r\n\t                            CASE WHEN ISNULL(CM04_PZIP,'') <> '' THEN ' ' + CM04_PZIP ELSE '' END\t\t                  \r\n\t                            AS SiteAddress,\r\n\t                            CM04_CITY,\r\n                                CM04_STAT,\r\n                                CM04_PZIP,\r\n\t                            CM04_LATT,\r\n\t                            CM04_LONG,\r\n\t                            CASE WHEN CI01.CI01_TYPE IS NULL THEN RM00B_CONT ELSE CI01.CI01_TYPE END as [ContinerType],\r\n                                CD16_DESC as [ContainerTypeDesc],\r\n\t                            CM05_QTY,\r\n\t                            CI02_UNIT,\r\n\t                            CASE\r\n\t\t                            WHEN CM05_EFFD IS NULL OR\r\n\t\t\t                            CM05_EFFD >= GETDATE() THEN 0\r\n\t\t                            ELSE CASE\r\n\t\t\t\t                            WHEN CM05_EDTE IS NOT NULL AND\r\n\t\t\t\t\t                            CM05_EDTE <= GETDATE() THEN CASE\r\n\t\t\t\t\t\t                            WHEN CM05_QTY = 0 THEN 0\r\n\t\t\t\t\t\t                            ELSE DATEDIFF(DAY, ISNULL(lastAct.SM01_DATE, CM05_EFFD), GETDATE())\r\n\t\t\t\t\t                            END\r\n\t\t\t\t                            ELSE DATEDIFF(DAY, ISNULL(lastAct.SM01_DATE, CM05_EFFD), GETDATE())\r\n\t\t\t                            END\r\n\t                            END AS SittingDays\r\n                            FROM\r\n\t                            CM05\r\n\t                            LEFT JOIN CM04 ON CM04_CUST = CM05_CUST and CM04_SITE = CM05_SITE\r\n\t                            LEFT JOIN RM00B on RM00B.RM00B_SERV = CM05_TYPE\r\n\t                            LEFT JOIN (select * from ci02 where CI02_UDATE is null) containers on CI02_CUST = CM05_CUST and CI02_SITE = CM05_SITE and CI02_SERV = CM05_SERV\r\n\t                            LEFT JOIN CI01 ON CI01_UNIT = CI02_UNIT\r\n\t                            LEFT JOIN CD05 ON CD05_CODE = CM05_TYPE\r\n                                LEFT JOIN CD04 ON CD04_CODE = CASE WHEN CI01.CI01_UOM IS NULL THEN CM05_UOM ELSE CI01.CI01_UOM END\r\n\t                            LEFT JOIN CD16 ON CD16_CODE = CASE WHEN CI01.CI01_TYPE IS NULL THEN RM00B_CONT ELSE CI01.CI01_TYPE END\r\n                                LEFT JOIN CD04 as BINUOM ON BINUOM.CD04_CODE = CASE WHEN CI01.CI01_UOM IS NULL THEN CM05_UOM ELSE CI01.CI01_UOM END\r\n\t\t\t\t\t            LEFT JOIN CD04 as SERVICEUOM ON SERVICEUOM.CD04_CODE = CM05_UOM\r\n\t                            LEFT JOIN CD16I ON CD16I_TYPE = RM00B_CONT and CD16I_SIZE = CM05_SIZE AND CD16I_UOM = CM05_UOM AND CD16I_GENERIC = 1\r\n\t                            LEFT JOIN (\r\n\t\t                            SELECT\r\n\t\t\t                            *\r\n\t\t                            FROM\r\n\t\t\t                            (\r\n\t\t\t\t                            SELECT\r\n\t\t\t\t\t                            ROW_NUMBER() OVER (PARTITION BY SM01_CUST, SM01_SITE, SM01_SERV ORDER BY SM01_DATE DESC) AS Rank,\r\n\t\t\t\t\t                            Activities.*\r\n\t\t\t\t                            FROM\r\n\t\t\t\t\t                            (\r\n\t\t\t\t\t\t                            SELECT\r\n\t\t\t\t\t\t\t                            SM01_CUST,\r\n\t\t\t\t\t\t\t                            SM01_SITE,\r\n\t\t\t\t\t\t\t                            SM01_SERV,\r\n\t\t\t\t\t\t\t                            SM01_DATE,\r\n\t\t\t\t\t\t\t                            SM01_ACTV\r\n\t\t\t\t\t\t                            FROM\r\n\t\t\t\t\t\t\t                            SM01\r\n\t\t\t\t\t\t                            UNION ALL\r\n\t\t\t\t\t\t                            SELECT\r\n\t\t\t\t\t\t\t                            RM03_CUST,\r\n\t\t\t\t\t\t\t                            RM03_SITE,\r\n\t\t\t\t\t\t\t                            RM03_SERV,\r\n\t\t\t\t\t\t\t                            RM03_DATE,\r\n\t\t\t\t\t\t\t                            RM03_ACTV\r\n\t\t\t\t\t\t                            FROM\r\n\t\t\t\t\t\t\t                            rm03\r\n\t\t\t\t\t\t                            WHERE\r\n\t\t\t\t\t\t\t                            RM03_TFIN IS NOT NULL\r\n\t\t\t\t\t                            ) Activities\r\n\t\t\t                            ) LastActivity\r\n\t\t                            WHERE\r\n\t\t\t                            rank = 1\r\n\t                            ) lastAct ON CM05_CUST = lastAct.sm01_cust\r\n\t\t                            AND cm05_site = lastAct.sm01_site\r\n\t\t                            AND cm05_serv = lastAct.sm01_serv\r\n\t                            \r\n\t                            JOIN @SERVICES ON Customer = CM05_CUST\r\n\t\t                            AND Site = CM05_SITE\r\n\t\t                            AND Service = CM05_SERV\r\n\t                            WHERE (CD16I_QTY IS NOT NULL AND CD16I_QTY > 0) OR CI02_UNIT IS NOT NULL\r\n\t                            order by CM05_CUST, CM05_SITE, cm05_serv"; ;

                        // Assigns the captured local, which the method returns after the await
                        // completes.
                        containers = _m_dbCompany.GetDataView(servicesJoinString, "CM05");
                    });

                    // Marks the single step done; the dialog's range was set to 0 through 1.
                    containersLaunchStatus.Progress = 1;
                }
            }

            return containers;
        }

        /// <summary>
        /// Runs the steps strictly in order: yards are mapped before containers are even queried,
        /// and the container result is kept in _containers for later remapping.
        /// </summary>
        private async void ucGoogleMap_MapCreated(object sender, EventArgs e)
        {
            var yards = await LoadYards();

            await MapYards(yards);

            _containers = await LoadContainers();

            await MapContainers(_containers);
        }

        /// <summary>
        /// Returns one row per yard container unit that has no active assignment (assignment date
        /// set, unassign date null), or one row with null unit columns for a yard that has no such
        /// unit, because CD30 is left-joined. Only yards with nonzero coordinates, or with street,
        /// city and state, or with a zip are returned. The address joins non-empty parts: street "1
        /// Main", city "Town", state "ST", zip "12345" give "1 Main, Town, ST 12345", while only
        /// city and zip give "Town 12345".
        /// </summary>
        private async Task<DataView> LoadYards()
        {
            DataView yards = new DataView();

            using (LaunchStatus yardsLaunchStatus = new LaunchStatus("Loading Yards...", 0, 1))
            {
                await Task.Run(() =>
                {
                    string yardsQuery = "SELECT\r\n\t                        CI01_UNIT,\r\n\t                        CI01_TYPE,\r\n\t                        CD16_DESC,\r\n\t                        CI01_SIZE,\r\n\t                        CI01_UOM,\r\n                            CD04_DESC,\r\n\t                        CI01_YARD,\r\n\t                        CD30_LATT,\r\n\t                        CD30_LONG,\r\n\t                        CD30_DESC,\r\n\t                        CD30_CITY,\r\n\t                        CD30_STAT,\r\n\t                        ISNULL(CD30_STREET, '') +\r\n\r\n\t\t\t\t\t\t\t                         CASE\r\n\t\t\t\t\t\t\t\t                         WHEN ISNULL(CD30_STREET, '') <> '' AND\r\n\t\t\t\t\t\t\t\t\t                         ISNULL(CD30_CITY, '') <> '' THEN ', ' + ISNULL(CD30_CITY, '')\r\n\t\t\t\t\t\t\t\t                         ELSE ISNULL(CD30_CITY, '')\r\n\t\t\t\t\t\t\t                         END +\r\n\t\t\t\t\t\t\t\t                          CASE\r\n\t\t\t\t\t\t\t\t\t                          WHEN (ISNULL(CD30_STREET, '') <> '' OR\r\n\t\t\t\t\t\t\t\t\t\t                          ISNULL(CD30_CITY, '') <> '') AND\r\n\t\t\t\t\t\t\t\t\t\t                          ISNULL(CD30_STAT, '') <> '' THEN ', ' + ISNULL(CD30_STAT, '')\r\n\t\t\t\t\t\t\t\t\t                          ELSE ISNULL(CD30_STAT, '')\r\n\t\t\t\t\t\t\t\t                          END +\r\n\t\t\t\t\t\t\t\t\t                           CASE\r\n\t\t\t\t\t\t\t\t\t\t                           WHEN (ISNULL(CD30_STREET, '') <> '' OR\r\n\t\t\t\t\t\t\t\t\t\t\t                           ISNULL(CD30_CITY, '') <> '' OR\r\n\t\t\t\t\t\t\t\t\t\t\t                           ISNULL(CD30_STAT, '') <> '') AND\r\n\t\t\t\t\t\t\t\t\t\t\t                           ISNULL(CD30_PZIP, '') <> '' THEN ' ' + ISNULL(CD30_PZIP, '')\r\n\t\t\t\t\t\t\t\t\t\t                           ELSE ISNULL(CD30_PZIP, '')\r\n\t\t\t\t\t\t\t\t\t                           END\r\n\t                        AS ContainerAddress\r\n                        FROM\r\n\t                        CD30\r\n\t                        LEFT JOIN (\r\n\t\t                        SELECT\r\n\t\t\t                        *\r\n\t\t                        FROM\r\n\t\t\t                        CI01\r\n\t\t\t                        LEFT JOIN (\r\n\t\t\t\t                        SELECT DISTINCT\r\n\t\t\t\t\t                        CI02_UNIT\r\n\t\t\t\t                        FROM\r\n\t\t\t\t\t                        CI02\r\n\t\t\t\t                        WHERE\r\n\t\t\t\t\t                        CI02_ADATE IS NOT NULL\r\n\t\t\t\t\t                        AND CI02_UDATE IS NULL\r\n\t\t\t                        ) containersAssigned ON CI02_UNIT = CI01_UNIT\r\n\t\t                        WHERE\r\n\t\t\t                        CI02_UNIT IS NULL\r\n\t                        ) yardContainers ON CD30_CODE = CI01_YARD\r\n\t                        LEFT JOIN cd16 ON CI01_TYPE = CD16_CODE\r\n                            LEFT JOIN CD04 ON CD04_CODE = Ci01_UOM\r\n                        WHERE\r\n\t                        (\r\n\t\t                        ((CD30_LATT IS NOT NULL AND CD30_LATT <> 0) AND (CD30_LONG IS NOT NULL AND CD30_LONG <> 0)) OR \r\n\t\t                        ((ISNULL(CD30_STREET, '') <> '' AND ISNULL(CD30_CITY, '') <> '' AND ISNULL(CD30_STAT, '') <> '') OR ISNULL(CD30_PZIP, '') <> '')\r\n\t                        )\r\n                        ORDER BY\r\n\t                        CI01_YARD, CI01_TYPE,CI01_SIZE, CI01_UOM";

                    yards = _m_dbCompany.GetDataView(yardsQuery, "CD30");
                });

                yardsLaunchStatus.Progress = 1;
            }

            return yards;
        }

        /// <summary>
        /// Groups rows by yard code; a row with a null yard code is keyed by the row object itself,
        /// so each such yard forms its own single-row group and gets its own marker.
        /// </summary>
        private async Task MapYards(DataView yards)
        {
            var yardContainerGroup = yards.Cast<DataRowView>().GroupBy(yard => yard["CI01_YARD"] == DBNull.Value ? (object)yard : yard["CI01_YARD"]);

            int progress = 0;

            // The progress range is the number of yard groups, one step per marker.
            using (LaunchStatus yardsLaunchStatus = new LaunchStatus("Mapping Yards...", progress, yardContainerGroup.Count()))
            {
                await Task.Run(() =>
                    {
                        // Groups run in parallel, so marker order and id assignment differ from
                        // run to run; map calls are posted to the UI thread with BeginInvoke
                        // because WinForms controls belong to the thread that created them.
                        Parallel.ForEach(yardContainerGroup, yardContainers =>
                        {
                            Interlocked.Increment(ref progress);

                            int id = Interlocked.Increment(ref _markerId);

                            // Coordinates and descriptive fields come from the group's first row;
                            // all rows in a group share the same yard.
                            var yard = yardContainers.First();
                            decimal latitude = 0.00M;
                            decimal longitude = 0.00M;

                            // The leading empty entry makes the joined tooltip begin with "<br/>",
                            // placing the size lines below the marker title.
                            List<string> toolTipText = new List<string>()
                               {
                                   ""
                               };

                            // One tooltip line per size and UOM pair, labelled with the first
                            // row's type description; type description "T", size 20, UOM
                            // description "U" and 3 units give "T-20U: 3".
                            foreach (var sizedContainerSet in yardContainers.GroupBy(row => new { Size = row["CI01_SIZE"], UOM = row["CI01_UOM"] }))
                            {
                                var sizedContainer = sizedContainerSet.First();

                                // A null unit marks the placeholder row of a yard without free
                                // units, so it adds no line.
                                if (sizedContainer["CI01_UNIT"] != DBNull.Value)
                                {
                                    toolTipText.Add(string.Format("{0}-{1}{2}: {3}", sizedContainer["CD16_DESC"], sizedContainer["CI01_SIZE"], sizedContainer["CD04_DESC"], sizedContainerSet.Count()));
                                }
                            }

                            if (yard["CD30_LATT"] != DBNull.Value && yard["CD30_LONG"] != DBNull.Value)
                            {
                                latitude = (decimal)yard["CD30_LATT"];
                                longitude = (decimal)yard["CD30_LONG"];
                            }

                            // A zero in either coordinate uses the address overload, leaving the
                            // location to the map control; otherwise the coordinate overload also
                            // passes a highlight marker type.
                            if (latitude == 0.00M || longitude == 0.00M)
                            {
                                this.BeginInvoke((MethodInvoker)(() => ucGoogleMap.AddMarker(yard["ContainerAddress"].ToString(), yard["CD30_CITY"].ToString(), yard["CD30_STAT"].ToString(), yard["CD30_DESC"].ToString(), "", String.Join("<br/>", toolTipText), "", "", MarkerType.ContainerYard, "Yards", id.ToString())));
                            }
                            else
                            {
                                this.BeginInvoke((MethodInvoker)(() => ucGoogleMap.AddMarker(latitude, longitude, yard["CD30_DESC"].ToString(), String.Join("<br/>", toolTipText), "", "", "", MarkerType.ContainerYard, MarkerType.ContainerYardHighlight, false, "Yards", id.ToString())));
                            }
                            
                            // Reports whatever the shared counter holds when the UI thread runs
                            // the delegate.
                            this.BeginInvoke((MethodInvoker)(() => yardsLaunchStatus.Progress = progress));
                        });
                    });
            }
        }

        /// <summary>
        /// Groups rows by customer and site, giving one marker per site that lists every service
        /// there.
        /// </summary>
        private async Task MapContainers(DataView containers)
        {
            var siteContainerGroup = containers.Cast<DataRowView>().GroupBy(container => new { Customer = (int)container["CM05_CUST"], Site = (int)container["CM05_SITE"] });

            int progress = 0;

            using (LaunchStatus containersLaunchStatus = new LaunchStatus("Mapping Containers...", progress, siteContainerGroup.Count()))
            {
                await Task.Run(() =>
                {
                    Parallel.ForEach(siteContainerGroup, siteContainers =>
                    {
                        Interlocked.Increment(ref progress);

                        int id = Interlocked.Increment(ref _markerId);

                        var site = siteContainers.First();
                        decimal latitude = 0.00M;
                        decimal longitude = 0.00M;

                        List<string> toolTipText = new List<string>();

                        // Largest sitting-day value among the site's services; it alone chooses
                        // the site's marker icon.
                        int maxSittingDays = 0;
                        // Each service adds a block: blank line, "customer-site-service name",
                        // address, either the unit list or the quantity, service size, inactive
                        // days, blank line.
                        foreach (var groupedById in siteContainers.GroupBy(row => (int)row["CM05_SERV"]))
                        {
                            var serviceContainer = groupedById.First();

                            toolTipText.Add("");

                            toolTipText.Add(string.Format("{0}-{1}-{2} {3}", serviceContainer["CM05_CUST"], serviceContainer["CM05_SITE"], serviceContainer["CM05_SERV"], serviceContainer["CM04_NAME"]));

                            toolTipText.Add(string.Format("Address: {0}", serviceContainer["SiteAddress"]));

                            // isBin is true when the first row has no assigned unit; such services
                            // show a quantity line instead of a unit list.
                            bool isBin = string.IsNullOrWhiteSpace(serviceContainer["Ci02_UNIT"].ToString());

                            if (!isBin)
                            {
                                // Lists every unit row in the service group, each paired with the
                                // first row's size and UOM.
                                toolTipText.Add(string.Format("Bin: {0}", string.Join(", ", groupedById.Select(row => string.Format("{0} ({1}{2})", row["Ci02_UNIT"].ToString(), serviceContainer["Size"], serviceContainer["UOM"])))));
                            }

                            toolTipText.Add(string.Format("Service Size: {0} {1}", serviceContainer["CM05_SIZE"], serviceContainer["SERVICEUOMDESC"]));

                            if (isBin)
                            {
                                toolTipText.Add(string.Format("Qty: {0}", serviceContainer["CM05_QTY"]));
                            }

                            toolTipText.Add(string.Format("Inactive Days: {0}", serviceContainer["SittingDays"]));
                            int sittingDays = 0;

                            // A value that does not parse, such as an empty one from DBNull,
                            // leaves the maximum unchanged.
                            if (int.TryParse(serviceContainer["SittingDays"].ToString(), out sittingDays) && sittingDays > maxSittingDays)
                            {
                                maxSittingDays = sittingDays;
                            }

                            toolTipText.Add("");
                        }

                        if (site["CM04_LATT"] != DBNull.Value && site["CM04_LONG"] != DBNull.Value)
                        {
                            latitude = (decimal)site["CM04_LATT"];
                            longitude = (decimal)site["CM04_LONG"];
                        }

                        // Pushpin id used when no threshold applies.
                        int pushpinId = 53;
                        // Picks the threshold with the largest SittingDays not above the site
                        // maximum and skips null thresholds; with thresholds 0, 30 and 60 and a
                        // maximum of 45, the 30 entry wins. If every threshold is higher, or the
                        // list is empty, the default id stays.
                        var closestPushpin = _sittingDaysPushPin.Where(pushpin => pushpin.SittingDays <= maxSittingDays && pushpin.SittingDays != null).OrderByDescending(pushpin => pushpin.SittingDays).DefaultIfEmpty(null).FirstOrDefault();

                        if (closestPushpin != null)
                        {
                            pushpinId = closestPushpin.PushpinId;
                        }

                        // The chosen pushpin id is cast straight to MarkerType, so setup stores
                        // MarkerType values as plain ints.
                        if (latitude == 0.00M || longitude == 0.00M)
                        {
                            this.BeginInvoke((MethodInvoker)(() => ucGoogleMap.AddMarkerAsync(site["SiteAddress"].ToString(), site["CM04_CITY"].ToString(), site["CM04_STAT"].ToString(), site["CM04_NAME"].ToString(), "", String.Join("<br/>", toolTipText), "", "", (MarkerType)pushpinId, "Containers", id.ToString())));
                        }
                        else
                        {
                            // The coordinate overload also receives a "customer-site" string such
                            // as "10-2".
                            this.BeginInvoke((MethodInvoker)(() => ucGoogleMap.AddMarkerAsync(latitude, longitude, site["CM04_NAME"].ToString(), String.Join("<br/>", toolTipText), "", "", "", (MarkerType)pushpinId, MarkerType.Highlight, false, "Containers", id.ToString(), string.Format("{0}-{1}", site["CM05_CUST"], site["CM05_SITE"]), "")));
                        }

                        this.BeginInvoke((MethodInvoker)(() => containersLaunchStatus.Progress = progress));
                    });
                });
            }
        }

        /// <summary>
        /// On OK, reloads the thresholds, clears only the "Containers" marker set and remaps the
        /// stored rows, so yard markers and the database are left untouched; on any other result
        /// nothing changes.
        /// </summary>
        private async void btnSetup_Click(object sender, EventArgs e)
        {
            using (var dlgSetup = new dlgContainerMappingSetup())
            {
                if (dlgSetup.ShowDialog() == DialogResult.OK)
                {
                    LoadPushPins();

                    ucGoogleMap.ClearMarkerSet("Containers");

                    await MapContainers(_containers);
                }
            }
        }
    }
}
