/*
 * Hosts an embedded map page in a WebView2 control and uses it to assign zone codes to the sites
 * stored in CM04. UpdateZonesForAllSites first looks up zones for sites that already have
 * coordinates. It then geocodes the rest one at a time: each FindLatLng call is answered when page
 * script calls setLatLng back through the host object. setLatLng records the result for row _index
 * and requests the next address until the last row, then falls back to map-grid zones and sets the
 * GPS update flag in program setup. GetZoneCodeByAddress uses the same callback for a single
 * address and reports through GetZoneDone. Script calls run synchronously through _myInvokeScript,
 * and SQL UPDATE text is built up and executed in batches.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using TxInterface;
using TxObjects;
using MelveZo;
using System.IO;
using System.Linq;

namespace JalreRa.Mapping
{
    /// <summary>
    /// WebView2 can only expose a COM-visible object through AddHostObjectToScript, so these
    /// attributes let page script call the public methods below on the object registered as
    /// ucGoogleMap.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ucGoogleMapUpdateZones : UserControl
    {
        /// <summary>
        /// Company database built in the constructor from the logged-in user's server and
        /// credentials; every UPDATE batch and site query goes through it.
        /// </summary>
        Database dbComp;
        public delegate void MapCreatedEventHandler(object sender, EventArgs e);
        public event MapCreatedEventHandler MapCreated;
        public delegate void LastMarkerDoneEventHandler(object sender, EventArgs e);
        public event LastMarkerDoneEventHandler LastMarkerDone;
        /// <summary>
        /// Pending UPDATE statements from the geocoding loop, joined as one SQL string; setLatLng
        /// executes it once it passes 5000 characters and again after the last row.
        /// </summary>
        string _updateCM04;
        /// <summary>
        /// Sites being processed, shared by UpdateZonesForAllSites, setLatLng and
        /// UpdateZonesBasedOnGridAreas; its RowFilter is changed along the way, so row positions
        /// depend on the current filter.
        /// </summary>
        DataView _view;
        /// <summary>
        /// Position in _view of the row whose geocode result the next setLatLng call belongs to.
        /// </summary>
        int _index;
        /// <summary>
        /// Set by GetZoneCodeByAddress and cleared in setLatLng; while set, the next geocode result
        /// is treated as a single lookup, whichever request produced it.
        /// </summary>
        bool _getZoneForOneSite;
        /// <summary>
        /// Fallback target for Invoke when this control's handle has not been created yet.
        /// </summary>
        Control _parentControl;
        /// <summary>
        /// The parent control must be passed in so that callbacks arriving before this control
        /// exists can still be marshalled to the UI thread.
        /// </summary>
        public ucGoogleMapUpdateZones(Control parentControl)
        {
            _parentControl = parentControl;
            InitializeComponent();
            dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
        }

        /// <summary>
        /// async void because it is a WinForms event handler; LoadMap also calls it directly.
        /// </summary>
        private async void ucGoogleMapUpdateZones_Load(object sender, EventArgs e)
        {
            await Initialize();
        }

        /// <summary>
        /// Builds the browser and loads the map page. The WebView2 environment is stored in
        /// TxInterface.WebView.Environment and shared, so it is created only once, with its user
        /// data folder under the roaming application data directory.
        /// </summary>
        private async Task Initialize()
        {
            _updateCM04 = "";
            if (TxInterface.WebView.Environment == null)
            {
                var userFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Melteren"; //data directory
                TxInterface.WebView.Environment = await CoreWebView2Environment.CreateAsync(null, userFolder, TxInterface.WebView.Options);
            }

            await wbBrowser.EnsureCoreWebView2Async(TxInterface.WebView.Environment);
            // The host object is added before the page is loaded so that page script can reach it
            // as soon as it runs.
            wbBrowser.CoreWebView2.AddHostObjectToScript("ucGoogleMap", this);
            wbBrowser.CoreWebView2.Navigate("about:blank");
            Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("JalreRa.Mapping.HTMLPageZonePricing.htm");
            StreamReader reader = new StreamReader(stream);
            string html = reader.ReadToEnd();
            // A client key replaces just the client ID placeholder. Failing that, an API key
            // replaces the whole "client=" parameter with "key=". With neither key set, the page
            // loads with the placeholder unchanged.
            if (User.strGoogleClientKey != "")
            {
                html = html.Replace("gme-YOUR_CLIENT_ID", User.strGoogleClientKey);
            }
            else if (User.strGoogleAPIKey != "")
            {
                html = html.Replace("client=gme-YOUR_CLIENT_ID", "key=" + User.strGoogleAPIKey);
            }
            wbBrowser.CoreWebView2.NavigateToString(html);
            this.wbBrowser.Refresh();

        }

        /// <summary>
        /// Reruns the full load sequence, re-adding the host object and reloading the page.
        /// </summary>
        public void LoadMap()
        {
            ucGoogleMapUpdateZones_Load(null, null);
        }

        /// <summary>
        /// Called from page script. Task.Run is not awaited, so the script call returns at once
        /// while a pool thread uses Invoke to raise MapCreated on the UI thread.
        /// </summary>
        public void mapCreated()
        {
            if (MapCreated != null)
            {
                Control invokeControl = this.Created ? this : _parentControl;
                Task.Run(() => { return invokeControl.Invoke(new MethodInvoker(delegate { this.MapCreated(this, new EventArgs()); })); });
            }
        }

        /// <summary>
        /// Same pattern as mapCreated, raising LastMarkerDone on the UI thread.
        /// </summary>
        public void lastMarkerDone()
        {
            if (LastMarkerDone != null)
            {
                Control invokeControl = this.Created ? this : _parentControl;
                Task.Run(() => { return invokeControl.Invoke(new MethodInvoker(delegate { this.LastMarkerDone(this, new EventArgs()); })); });
            }
        }

        /// <summary>
        /// Geocode callback from page script. The body runs on the UI thread through Invoke from a
        /// pool thread, so the script call returns before the next script call is made. getGeoInfo
        /// is expected to give "lat,lng,type". A result counts only when it has exactly three parts
        /// and the type is not APPROXIMATE. An empty latitude or longitude becomes 0, and a 0 in
        /// either skips the zone lookup.
        /// </summary>
        public void setLatLng()
        {
            Control invokeControl = this.Created ? this : _parentControl;
            Task.Run(() => {
                return invokeControl.Invoke(new MethodInvoker(delegate
                {
                    string[] results;
                    string coordinates = _getCoordinates();
                    decimal latitude;
                    decimal longitude;
                    DataRow row;
                    string zone = "";

                    results = coordinates.Split(',');
                    if (_getZoneForOneSite)
                    {
                        if (results.Count() == 3 && results[2] != "APPROXIMATE")
                        {
                            // Coordinates are truncated toward zero to six decimals: 43.6532259
                            // becomes 43.653225 and -79.3831843 becomes -79.383184.
                            latitude = results[0] != "" ? decimal.Parse(results[0], CultureInfo.InvariantCulture) : 0.00m;
                            latitude = Math.Truncate(1000000 * latitude) / 1000000;
                            longitude = results[1] != "" ? decimal.Parse(results[1], CultureInfo.InvariantCulture) : 0.00m;
                            longitude = Math.Truncate(1000000 * longitude) / 1000000;
                            if (latitude != 0.00m && longitude != 0.00m)
                            {
                                zone = GetZoneCode(latitude, longitude);
                            }
                        }
                        infoEventArgs args = new infoEventArgs(0, zone);
                        // Cleared before raising GetZoneDone so a handler can start
                        // another single lookup. A rejected result is reported with an
                        // empty zone.
                        _getZoneForOneSite = false;
                        if (GetZoneDone != null)
                        {
                            this.GetZoneDone(this, args);
                        }
                    }
                    else
                    {
                        // More rows remain after the current one. With 3 rows, the results for
                        // index 0 and 1 come here and request rows 1 and 2, and the result for
                        // index 2 goes to the else branch to finish.
                        if (_index < _view.Count - 1)
                        {
                            if (results.Count() == 3 && results[2] != "APPROXIMATE")
                            {
                                latitude = results[0] != "" ? decimal.Parse(results[0], CultureInfo.InvariantCulture) : 0.00m;
                                latitude = Math.Truncate(1000000 * latitude) / 1000000;
                                longitude = results[1] != "" ? decimal.Parse(results[1], CultureInfo.InvariantCulture) : 0.00m;
                                longitude = Math.Truncate(1000000 * longitude) / 1000000;
                                // NEWZONE is written to the row so that
                                // UpdateZonesBasedOnGridAreas later skips sites that got a zone
                                // from the map.
                                row = _view[_index].Row;
                                if (latitude != 0.00m && longitude != 0.00m)
                                {
                                    zone = GetZoneCode(latitude, longitude);
                                    row["NEWZONE"] = zone;
                                    // An empty zone is stored as NULL. Otherwise it is quoted with
                                    // embedded quotes doubled, so O'Neil becomes 'O''Neil'.
                                    zone = zone == "" ? "NULL" : "'" + zone.Replace("'", "''") + "'";
                                    this._updateCM04 += " UPDATE CM04 SET CM04_ZONE = " + zone + ", CM04_LATT = " + latitude.ToString(CultureInfo.InvariantCulture)
                                                        + ", CM04_LONG = " + longitude.ToString(CultureInfo.InvariantCulture) + " WHERE CM04_CUST = " + row["CM04_CUST"].ToString()
                                                        + " AND CM04_SITE = " + row["CM04_SITE"].ToString();
                                }
                            }

                            if (_updateCM04.Length > 5000)
                            {
                                dbComp.ExecuteScalar(_updateCM04);
                                _updateCM04 = "";
                            }

                            _index++;
                            string address = "";

                            row = _view[_index].Row;
                            TxCompany showParsed = new TxCompany(true);
                            // The parsed form is used only when the company setting is on and the
                            // road is non-blank. ANUM "0" is dropped, so 12, "", Main St, N with
                            // city Springfield, IL 62701 gives "12  Main St
                            // N,Springfield,IL,62701".
                            if (showParsed.bShowParsedAddress && row["cm04_road"] != System.DBNull.Value && row["cm04_road"].ToString().Trim().Length > 0)
                            {
                                address = row["CM04_ANUM"].ToString() == "0" ? "" : row["CM04_ANUM"].ToString();
                                address += " " + row["CM04_SPFX"].ToString() + " " + row["CM04_ROAD"].ToString() + " " + row["CM04_NESW"].ToString();
                            }
                            else
                            {
                                address = row["CM04_ADD2"].ToString();
                            }
                            address = address + "," + row["CM04_CITY"].ToString() + "," + row["CM04_STAT"].ToString() + "," + row["CM04_PZIP"].ToString();
                            
                            // Waits 300 ms on the UI thread before each new geocode request,
                            // spacing the requests sent through the page.
                            System.Threading.Thread.Sleep(300);
                            FindLatLng(address);
                        }
                        else
                        {
                            // The last row's result is recorded the same way as in the branch
                            // above, then all pending SQL is flushed before the grid-area pass.
                            if (results.Count() == 3 && results[2] != "APPROXIMATE")
                            {
                                latitude = results[0] != "" ? decimal.Parse(results[0], CultureInfo.InvariantCulture) : 0.00m;
                                latitude = Math.Truncate(1000000 * latitude) / 1000000;
                                longitude = results[1] != "" ? decimal.Parse(results[1], CultureInfo.InvariantCulture) : 0.00m;
                                longitude = Math.Truncate(1000000 * longitude) / 1000000;
                                row = _view[_index].Row;
                                if (latitude != 0.00m && longitude != 0.00m)
                                {
                                    zone = GetZoneCode(latitude, longitude);
                                    row["NEWZONE"] = zone;
                                    zone = zone == "" ? "NULL" : "'" + zone.Replace("'", "''") + "'";
                                    this._updateCM04 += " UPDATE CM04 SET CM04_ZONE = " + zone + ", CM04_LATT = " + latitude.ToString(CultureInfo.InvariantCulture)
                                                        + ", CM04_LONG = " + longitude.ToString(CultureInfo.InvariantCulture) + " WHERE CM04_CUST = " + row["CM04_CUST"].ToString()
                                                        + " AND CM04_SITE = " + row["CM04_SITE"].ToString();
                                }
                            }
                            
                            if (_updateCM04.Length > 0)
                            {
                                dbComp.ExecuteScalar(_updateCM04);
                            }

                            UpdateZonesBasedOnGridAreas();

                            // Saves CM04_GPS_UPDATE as True for the logged-in company once every
                            // site has been handled.
                            TxProgramSetup pSetup = new TxProgramSetup();
                            pSetup.LoadSettings(User.strLoggedInCompanyCode, false);
                            pSetup.ChangeParameter(TxProgramSetup.Parameter.CM04_GPS_UPDATE, "True");
                            pSetup.SaveSetup();
                        }

                    }
                    return;
                }));
            });
        }


        /// <summary>
        /// Returns the text of getGeoInfo's result, or an empty string when the script returns
        /// nothing, which then fails the three-part check in setLatLng.
        /// </summary>
        private string _getCoordinates()
        {
            object result = this._myInvokeScript("getGeoInfo");
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Each argument is serialized as JSON, so findLatLng with an address becomes
        /// findLatLng("12 Main St,Town,ON,A1A"), and decimals 43.5 and -79.5 become
        /// getZoneCode(43.5,-79.5). The JSON result is deserialized, and a script returning null or
        /// undefined gives null.
        /// </summary>
        private object _myInvokeScript(string name, params object[] args)
        {
            string script = string.Join(
                ",",
                args.Select(arg => JsonConvert.SerializeObject(arg)));
            object result = null;
            // The nested dispatcher frame keeps messages pumping on the calling thread until the
            // continuation sets Continue to false, so the async script call appears synchronous to
            // callers.
            var frame = new DispatcherFrame();
            using (var r = this.wbBrowser.CoreWebView2.ExecuteScriptAsync(string.Format("{0}({1})", name, script)))
            {
                r.ContinueWith(
                    scriptResult =>
                    {
                        result = JsonConvert.DeserializeObject(scriptResult.Result);
                        frame.Continue = false;
                    });
                System.Windows.Threading.Dispatcher.PushFrame(frame);
            }

            return result;   //it will be already completed by the time it gets back here, as PushFrame above won't come out until the frame.Continue = false is performed in the continuewith so all should be done
        }

        /// <summary>
        /// Same as the overload above, for calls without arguments.
        /// </summary>
        private object _myInvokeScript(string name)
        {
            object result = null;
            var frame = new DispatcherFrame();
            using (var r = this.wbBrowser.CoreWebView2.ExecuteScriptAsync(string.Format("{0}()", name)))
            {
                r.ContinueWith(
                    scriptResult =>
                    {
                        result = JsonConvert.DeserializeObject(scriptResult.Result);
                        frame.Continue = false;
                    });
                System.Windows.Threading.Dispatcher.PushFrame(frame);
            }

            return result;   //it will be already completed by the time it gets back here, as PushFrame above won't come out until the frame.Continue = false is performed in the continuewith so all should be done
        }

        /// <summary>
        /// Only starts geocoding; the answer arrives later when the page calls setLatLng.
        /// </summary>
        public void FindLatLng(string address)
        {
            this._myInvokeScript("findLatLng", address);
        }

        /// <summary>
        /// Asks the page which drawn zone contains the point; an empty string means none.
        /// </summary>
        public string GetZoneCode(decimal latitude, decimal longitude)
        {
            object result = this._myInvokeScript("getZoneCode", latitude, longitude);
            return result.ToString();
        }


        /// <summary>
        /// Loads every site whose end date is empty or still in the future. Missing coordinates
        /// read as 0 and missing map fields as "" or 0, and NEWZONE starts empty. A site with both
        /// coordinates gets its zone from the page, with an UPDATE only when the zone changed.
        /// Every other site is marked with CM04_LATT -1 and geocoded afterwards.
        /// </summary>
        public void UpdateZonesForAllSites()
        {
            string updateCM04 = "";
            string zone = "";
            string address = "";
            int counter = 0;

            _view = dbComp.GetDataView(@"SELECT CM04_CUST, CM04_SITE, CM04_ADD2, CM04_CITY, CM04_STAT, CM04_PZIP, CM04_ROAD, CM04_ANUM, CM04_SPFX, CM04_NESW, ISNULL(CM04_LATT, 0) AS CM04_LATT, ISNULL(CM04_LONG, 0) AS CM04_LONG, 
                                        ISNULL(CM04_MAP, '') AS MAP, ISNULL(CM04_MCOL, 0) AS MCOL, ISNULL(CM04_MROW, '') AS MROW, CM04_ZONE, '' AS NEWZONE FROM CM04 WHERE ISNULL(CM04_EDTE, '01/01/2050') > getdate()", "CM04");
            //we only need to check if the zone has change, if lat and int were missing the update CM04 command would have been null and not processed in the first place
            foreach (DataRowView row in _view)
            {
                zone = "";
                if ((decimal)row["CM04_LATT"] != 0.00m && (decimal)row["CM04_LONG"] != 0.00m)
                {
                    zone = GetZoneCode((decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"]);
                    row["NEWZONE"] = zone;
                    if (zone != row["CM04_ZONE"].ToString())
                    {
                        zone = zone == "" ? "NULL" : "'" + zone.Replace("'", "''") + "'";
                        updateCM04 += " UPDATE CM04 SET CM04_ZONE = " + zone + " WHERE CM04_CUST = " + row["CM04_CUST"].ToString()
                                                   + " AND CM04_SITE = " + row["CM04_SITE"].ToString();
                        counter += 1;
                    }
   
                    // Runs once 201 changed statements have been collected, then starts a new
                    // batch.
                    if (counter > 200)
                    {
                        dbComp.ExecuteScalar(updateCM04);
                        updateCM04 = "";
                        counter = 0;
                    }

                }
                else
                {
                    row["CM04_LATT"] = -1;
                }
           
            }

            if (counter > 0)
            {
                dbComp.ExecuteScalar(updateCM04);
            }
            _index = 0;
            // From here _view shows only the sites that need geocoding, and _index 0 is the first
            // of them. Each later row is requested by setLatLng.
            _view.RowFilter = "CM04_LATT = -1";
            if (_view.Count > 0)
            {
                DataRow row = _view[_index].Row;
                address = "";
                TxCompany showParsed = new TxCompany(true);
                if (showParsed.bShowParsedAddress && row["cm04_road"] != System.DBNull.Value && row["cm04_road"].ToString().Trim().Length > 0)
                {
                    address = row["CM04_ANUM"].ToString() == "0" ? "" : row["CM04_ANUM"].ToString();
                    address += " " + row["CM04_SPFX"].ToString() + " " + row["CM04_ROAD"].ToString() + " " + row["CM04_NESW"].ToString();
                }
                else
                {
                    address = row["CM04_ADD2"].ToString();
                }
                address = address + "," + row["CM04_CITY"].ToString() + "," + row["CM04_STAT"].ToString() + "," + row["CM04_PZIP"].ToString();
                FindLatLng(address);
            }
            else
            {
                // Nothing needs geocoding, so the steps that setLatLng would run after the last
                // row are done here directly.
                UpdateZonesBasedOnGridAreas();
                TxProgramSetup pSetup = new TxProgramSetup();
                pSetup.LoadSettings(User.strLoggedInCompanyCode, false);
                pSetup.ChangeParameter(TxProgramSetup.Parameter.CM04_GPS_UPDATE, "True");
                pSetup.SaveSetup();
            }
        }

        /// <summary>
        /// For sites still without a map zone (NEWZONE empty, whether or not they have
        /// coordinates), derives a zone from the map grid fields when MAP, MCOL and MROW are all
        /// set. It writes UPDATEs in batches of up to 201 statements and leaves _view filtered to
        /// those rows.
        /// </summary>
        public void UpdateZonesBasedOnGridAreas()
        {
            string zone = "";
            string updateCM04 = "";
            int counter = 0;
            // Commits the -1 markers and NEWZONE values set in memory before the view is filtered
            // on NEWZONE.
            _view.Table.AcceptChanges();
            _view.RowFilter = "NEWZONE = ''";
            foreach (DataRowView row in _view)
            {
                if (row["MAP"].ToString() != "" && row["MCOL"].ToString() != "0" && row["MROW"].ToString() != "")
                {
                    zone = CommonUtility.GetZoneCode(row["MAP"].ToString(), row["MCOL"].ToString(), row["MROW"].ToString());
                    zone = zone == "" ? "NULL" : "'" + zone.Replace("'", "''") + "'";
                    if (zone != row["CM04_ZONE"].ToString())
                    {
                        updateCM04 += " UPDATE CM04 SET CM04_ZONE = " + zone + " WHERE CM04_CUST = " + row["CM04_CUST"].ToString()
                                                   + " AND CM04_SITE = " + row["CM04_SITE"].ToString();
                        counter += 1;
                    }

                    if (counter > 200)
                    {
                        dbComp.ExecuteScalar(updateCM04);
                        updateCM04 = "";
                        counter = 0;
                    }
                }

            }

            if (counter > 0)
            {
                dbComp.ExecuteScalar(updateCM04);
                updateCM04 = "";
                counter = 0;
            }
        }
        public delegate void GetZoneEventHandler(object sender, infoEventArgs e);
        public event GetZoneEventHandler GetZoneDone;
        /// <summary>
        /// Builds the address the same way as the batch loop, then starts one geocode; setLatLng
        /// will raise GetZoneDone with the zone, or with an empty zone if the result is rejected.
        /// </summary>
        public void GetZoneCodeByAddress(string road, string anum, string spfx, string nesw, string add2, string city, string stat, string pzip)
        {
            string address = "";
            TxCompany showParsed = new TxCompany(true);
            if (showParsed.bShowParsedAddress && road.Trim().Length > 0)
            {
                address = anum == "0" ? "" : anum;
                address += " " + spfx + " " + road + " " + nesw;
            }
            else
            {
                address = add2;
            }
            address = address + "," + city + "," + stat + "," + pzip;
            _getZoneForOneSite = true;
            FindLatLng(address);
        }

        /// <summary>
        /// Sends one polygon to the page. Coordinates are "val1,val2;val1,val2" pairs, and islast
        /// marks the final polygon expected.
        /// </summary>
        public void CreatePolygon(string coordinates, string hexColor, bool showDashLine, string code, string name, bool edit, bool drag, string parent, bool islast)
        {
            this._myInvokeScript("createPolygon", coordinates, hexColor, showDashLine, code, name, edit, drag, parent, islast);
        }

        /// <summary>
        /// Draws every type-1 zone header in the order given by the ORD column that
        /// CommonUtility.SetDrawingOrder sets. Each header's detail rows are grouped by part
        /// number, and each part is drawn as one polygon.
        /// </summary>
        public void AddAllZones()
        {
            string coordinates = "";
            DataView headerView = dbComp.GetDataView(@"SELECT *, 0 as ORD FROM ZONEH WHERE ZONEH_TYPE = 1", "ZH");
            DataView detailView = dbComp.GetDataView(@"SELECT * FROM ZONED ORDER BY ZONED_LINK, ZONED_PNUM, ZONED_VSEQ", "ZD");
            DataView sortedHeaderView = CommonUtility.SetDrawingOrder(headerView.Table.Copy().AsDataView());
            sortedHeaderView.Sort = "ORD";
            // linkCount is the number of distinct link and part pairs among active type-1 zones,
            // which is the number of polygons expected. The last one drawn is sent with islast
            // true.
            object recordCount = dbComp.GetRecordCount("(SELECT DISTINCT ZONED_LINK, ZONED_PNUM FROM ZONED LEFT OUTER JOIN ZONEH ON ZONEH_CODE = ZONED_LINK WHERE ZONEH_ACTIVE = 1 AND ZONEH_TYPE = 1 AND ZONED_PNUM IS NOT NULL)A");
            int linkCount = (recordCount != null && recordCount != DBNull.Value) ? (int)recordCount : 0;
            int linkIndex = 0;

            foreach (DataRowView row in sortedHeaderView)
            {
                if ((int)row["ZONEH_TYPE"] == 1 && (bool)row["ZONEH_ACTIVE"])
                {
                    detailView.RowFilter = "ZONED_LINK = '" + row["ZONEH_CODE"].ToString() + "' ";
                    coordinates = "";
                    string parent = "";
                    string name = "";

                    int pNum = 0;
                    foreach (DataRowView drow in detailView)
                    {
                        // A change of part number ends the previous polygon. On the first detail
                        // row no coordinates are collected yet, so nothing is drawn there.
                        if (pNum != (int)drow["ZONED_PNUM"] && coordinates.Length > 0)
                        {
                            linkIndex++;
                            this.CreatePolygon(coordinates.Substring(0, coordinates.Length - 1), row["ZONEH_COLOR"].ToString(), false, row["ZONEH_CODE"].ToString(), name, false, false, parent, false);
                            coordinates = "";
                        }
                        // Vertices are joined as "val1,val2;". Vertices (1,2) and (3,4) build
                        // "1,2;3,4;", and the trailing semicolon is cut off before drawing.
                        coordinates += drow["ZONED_VAL1"].ToString() + "," + drow["ZONED_VAL2"].ToString() + ";";
                        pNum = (int)drow["ZONED_PNUM"];
                        parent = row["ZONEH_PARENT"].ToString() == "" ? "None" : row["ZONEH_PARENT"].ToString();
                        // An empty parent is sent as "None", and names are cut to 20 characters.
                        name = row["ZONEH_NAME"].ToString().Length > 20 ? row["ZONEH_NAME"].ToString().Substring(0, 20) : row["ZONEH_NAME"].ToString();
                    }
                    // Draws the header's final part. Only this call can pass islast, and it does
                    // so when it is the linkCount-th polygon drawn.
                    if (coordinates.Length > 0)
                    {
                        linkIndex++;
                        this.CreatePolygon(coordinates.Substring(0, coordinates.Length - 1), row["ZONEH_COLOR"].ToString(), false, row["ZONEH_CODE"].ToString(), name, false, false, parent, linkIndex == linkCount);
                    }

                }
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private WebView2 wbBrowser;

        /// <summary>
        /// Designer dispose; releases the designer components container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the single WebView2, anchored on all four sides, and wires Load to the async load
        /// handler that builds the browser.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();

            ((System.ComponentModel.ISupportInitialize)this.wbBrowser).BeginInit();
            this.SuspendLayout();
            // 
            // wbBrowser
            // 
            this.wbBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.wbBrowser.CreationProperties = null;
            this.wbBrowser.DefaultBackgroundColor = System.Drawing.Color.White;
            this.wbBrowser.Location = new System.Drawing.Point(3, 3);
            this.wbBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbBrowser.Name = "wbBrowser";
            this.wbBrowser.Size = new System.Drawing.Size(29, 21);
            this.wbBrowser.TabIndex = 2;
            this.wbBrowser.ZoomFactor = 1;
            // 
            // ucGoogleMapUpdateZones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.wbBrowser);
            this.Name = "ucGoogleMapUpdateZones";
            this.Size = new System.Drawing.Size(44, 39);
            this.Load += new System.EventHandler(this.ucGoogleMapUpdateZones_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wbBrowser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
