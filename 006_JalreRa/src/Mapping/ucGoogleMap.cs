using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using Newtonsoft.Json;

using TxInterface;
using System.Xml;
using System.Linq;

namespace JalreRa.Mapping
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class ucGoogleMap : UserControl
    {
        public delegate void MapCreatedEventHandler(object sender, System.EventArgs e);
        public delegate void CoordinatesSetEventHandler(object sender, geocodeInfoEventArgs e);
        public delegate void GeocodeInfoSetEventHandler(object sender, geocodeInfoEventArgs e);
        public delegate void LatLngSetEventHandler(object sender, geocodeInfoEventArgs e);
        public delegate void LastMarkerDoneEventHandler(object sender, System.EventArgs e);
        public delegate void RightClickEventHandler(object sender, rightClickInfoEventArgs e);
        public delegate void OnMarkerClickEventHandler(object sender, rightClickInfoEventArgs e);
        public delegate void RouteDoneEventHandler(object sender, System.EventArgs e);
        public delegate void RightClickOnCircleEventHandler(object sender, infoEventArgs e);
        public delegate void ValidationDoneEventHandler(object sender, infoEventArgs e);
        public delegate void AuthorizationFailedEventHandler(object sender, System.EventArgs e);

        public event MapCreatedEventHandler MapCreated;
        public event CoordinatesSetEventHandler CoordinatesSet;
        public event GeocodeInfoSetEventHandler GeocodeInfoSet;
        public event LatLngSetEventHandler LatLngSet;
        public event LastMarkerDoneEventHandler LastMarkerDone;
        public event RightClickEventHandler RightClick;
        public event OnMarkerClickEventHandler OnMarkerClick;
        public event RouteDoneEventHandler RouteDone;
        public event RightClickOnCircleEventHandler RightClickOnCircle;
        public event ValidationDoneEventHandler ValidationDone;
        public event AuthorizationFailedEventHandler AuthorizationFailed;

        #region Events

        /// <summary>
        /// Raised on the UI thread after a pool-thread hop. The null check happens at call time, so
        /// a handler added later is not seen.
        /// </summary>
        public void mapCreated()
        {
            if (MapCreated != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { MapCreated(this, new EventArgs()); }))).ConfigureAwait(false);

        }

        public void authFailure()
        {
            if (AuthorizationFailed != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { AuthorizationFailed(this, new EventArgs()); }))).ConfigureAwait(false);
        }

        public void routeDone()
        {

            if (RouteDone != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { RouteDone(this, new EventArgs()); }))).ConfigureAwait(false);
        }

        /// <summary>
        /// message may be null; it then reaches handlers as an empty string. Otherwise its items
        /// are joined with commas, e.g. {"a","b"} becomes "a,b".
        /// </summary>
        public void rightClickOnCircle(int number, object[] message)
        {

            if (RightClickOnCircle != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { RightClickOnCircle(this, new infoEventArgs(number, message != null ? string.Join(",", message) : "")); }))).ConfigureAwait(false);
        }
        public void validationDone(int number, string message)
        {

            if (ValidationDone != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { ValidationDone(this, new infoEventArgs(number, message)); }))).ConfigureAwait(false);
        }

        public void directionsCreated()
        {
            // Task.Run plus Invoke lets the host-object call return to the page before the handler
            // runs. The handler then runs on the UI thread, where it makes further blocking script
            // calls. The other page callbacks in this region follow the same pattern.
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            { _showInstructions(); }))).ConfigureAwait(false);
        }

        public void clearDirections()
        {
            _hideDirectionsPanel();
        }

        public void printMap()
        {
            PrintMap();
        }

        public void setGeocodeInfo()
        {
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                _getGeocodeInfo();
                if (GeocodeInfoSet != null)
                {
                    GeocodeInfoSet(this, new geocodeInfoEventArgs(_latitude, _longitude, _street, _streetNumber, _city, _state, _zip, ""));
                }
            }))).ConfigureAwait(false);
        }

        /// <summary>
        /// latt and lng come from the page and are passed through unchanged. Only the address parts
        /// and _resultType come from _getGeocodeInfo. Its own lat/lng reads update _latitude and
        /// _longitude, but those are not used for this event.
        /// </summary>
        public void setCoordinates(decimal latt, decimal lng)
        {
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                _getGeocodeInfo();
                if (CoordinatesSet != null)
                {
                    CoordinatesSet(this, new geocodeInfoEventArgs(latt, lng, _street, _streetNumber, _city, _state, _zip, _resultType));
                }
            }))).ConfigureAwait(false);
        }

        public void setLatLng()
        {
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                _getCoordinates();
                if (LatLngSet != null)
                {
                    LatLngSet(this, new geocodeInfoEventArgs(_latitude, _longitude, _street, _streetNumber, _city, _state, _zip, _resultType));
                }
            }))).ConfigureAwait(false);
        }

        public void lastMarkerDone()
        {
            if (LastMarkerDone != null)
                Task.Run(() => this.Invoke(new MethodInvoker(delegate { LastMarkerDone(this, new EventArgs()); }))).ConfigureAwait(false);
        }

        public void rightClick()
        {
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                _getRightClickInfo();
                if (RightClick != null)
                {
                    RightClick(this, new rightClickInfoEventArgs(_unassigned, _markerId));
                }
            }))).ConfigureAwait(false);
        }

        /// <summary>
        /// An id starting with "U" is reported as unassigned. Related markers are then highlighted
        /// using the RELATEDMARKERS list stored for this id in _vMarkers.
        /// </summary>
        public void onMarkerClick(string id)
        {
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                bool unassigned = false;
                if (id != null && id.Length > 0)
                {
                    if (id.Substring(0, 1) == "U") { unassigned = true; }
                }
                if (OnMarkerClick != null)
                {
                    OnMarkerClick(this, new rightClickInfoEventArgs(unassigned, id));
                }

                // Show related markers
                List<string> markerIDs = new List<string>();
                // If several rows share the id, the last one's RELATEDMARKERS wins, because each
                // pass replaces markerIDs. With no match the list stays empty and nothing is
                // highlighted.
                DataRow[] arrMarker = _vMarkers.Table.Select("ID='" + id + "'");
                if (arrMarker != null)
                {
                    foreach (var row in arrMarker)
                    {
                        string relatedMarkers = row["RELATEDMARKERS"].ToString();
                        markerIDs = new List<string>(relatedMarkers.Split(new string[] { "," }, StringSplitOptions.None));
                    }
                }

                string curMarkerType = id.Length > 0 ? id.Substring(0, 1) : "";
                // Calls and stops (A, C, F, U, G, I, L) highlight their related containers. A
                // container (B) highlights its related calls and stops by each related id's first
                // letter. Any other prefix highlights nothing.
                if (curMarkerType == "A" || curMarkerType == "C" || curMarkerType == "F" || curMarkerType == "U" || curMarkerType == "G" || curMarkerType == "I" || curMarkerType == "L")
                {
                    if (markerIDs.Count > 0)
                    {
                        foreach (string sMarkerID in markerIDs)
                        {
                            HighlightRelatedMarker(sMarkerID, MarkerType.Container, MarkerType.ContainerHighlight);
                        }
                    }
                }
                else if (curMarkerType == "B")
                {
                    if (markerIDs.Count > 0)
                    {
                        foreach (string sMarkerID in markerIDs)
                        {
                            string relatedMarkerType = sMarkerID.Substring(0, 1);
                            if (relatedMarkerType == "A") { HighlightRelatedMarker(sMarkerID, MarkerType.AssignedCall, MarkerType.Highlight); }
                            else if (relatedMarkerType == "C") { HighlightRelatedMarker(sMarkerID, MarkerType.CompletedCall, MarkerType.Highlight); }
                            else if (relatedMarkerType == "F") { HighlightRelatedMarker(sMarkerID, MarkerType.FinishedCall, MarkerType.Highlight); }
                            else if (relatedMarkerType == "G") { HighlightRelatedMarker(sMarkerID, MarkerType.AssignedFacilityStop, MarkerType.HighlightFacilityStop); }
                            else if (relatedMarkerType == "I") { HighlightRelatedMarker(sMarkerID, MarkerType.CompletedFacilityStop, MarkerType.HighlightFacilityStop); }
                            else if (relatedMarkerType == "L") { HighlightRelatedMarker(sMarkerID, MarkerType.FinishedFacilityStop, MarkerType.HighlightFacilityStop); }
                            else if (relatedMarkerType == "U") { HighlightRelatedMarker(sMarkerID, MarkerType.Default, MarkerType.Highlight); }
                        }
                    }
                }
                // End show related markers
            }))).ConfigureAwait(false);
        }

        /// <summary>
        /// Show all site markers when user carry out onselectplaces event of google map on map website
        /// </summary>
        /// <param name="latlng">marker ids - comma seperate list</param>
        /// <param name="pixel">x and y - comma seperate list</param>
        public void onSelectPlaces(string latlng, string pixel)
        {
                // Rows are taken from _vMarkers as currently filtered, so an active RowFilter
                // limits what the dialog can list. The filter is cleared at the end.
                if(_vMarkers.Count > 0)
                {
                Task.Run(() => this.Invoke(new MethodInvoker(delegate
                {
                    HashSet<string> latlngs = new HashSet<string>();
                    if (!string.IsNullOrWhiteSpace(latlng))
                    {
                        string[] xList = latlng.Split(',');
                        // latlng carries marker ids despite its name. Blank entries from "a,,b" or
                        // a trailing comma are dropped before matching.
                        latlngs = new HashSet<string>(xList.Where(id => !string.IsNullOrWhiteSpace(id)));
                    }

                    DataTable markers = _vMarkers.Table.Clone();
                    foreach (DataRowView row in _vMarkers)
                    {
                        if (latlngs.Contains(row["ID"].ToString()))
                        {
                            markers.Rows.Add(row.Row.ItemArray);
                        }
                    }
                    markers.AcceptChanges();

                    // pixel is "x,y" in control client coordinates, e.g. "120,45" gives x=120,
                    // y=45. It must contain a comma for these parses to work.
                    int x = Int32.Parse(pixel.Substring(0, pixel.IndexOf(",")));
                    int y = Int32.Parse(pixel.Substring(pixel.IndexOf(",") + 1, pixel.Length - pixel.IndexOf(",") - 1));
                    Point pt = PointToScreen(new Point(x, y));
                    Rectangle r = Screen.GetWorkingArea(this.Parent);

                    dlgSelectPlaces dlg = new dlgSelectPlaces(markers.DefaultView);

                    // the contextmenu that shows up on mouse_right click is
                    // hardcoded to show below and to the right of the mouse click
                    // location, but sometimes this will fall off the bottom
                    // and/or right edge of the window, so move the menu
                    // if needed
                    if (pt.X + dlg.Size.Width > r.Width)
                    {
                        // Flips the dialog to the left of the click by its own width. For example,
                        // pt.X=1800, width 300, area width 1920 gives pt.X=1500.
                        pt.X = pt.X - dlg.Size.Width;
                    }
                    if (pt.Y + dlg.Size.Height > r.Height)
                    {
                        pt.Y = pt.Y - dlg.Size.Height;
                    }

                    dlg.Location = pt;
                    dlg.ShowDialog();

                    if (dlg.SelectedId != "")
                    {
                        // when user chooses a marker from the pop-up to the right
                        // of the map, get the selected marker Id (sa_id) and
                        // highlight that marker on the map
                        if (this.Parent.ToString().IndexOf("Dispatch") >= 0) // Dispatch
                        {
                            // Highlight markers
                            List<string> markerIDs = new List<string>();
                            DataRow[] arrMarker = markers.Select("ID='" + dlg.SelectedId + "'");
                            if (arrMarker != null)
                            {
                                foreach (var row in arrMarker)
                                {
                                    string relatedMarkers = row["RELATEDMARKERS"].ToString();
                                    markerIDs = new List<string>(relatedMarkers.Split(new string[] { "," }, StringSplitOptions.None));
                                }
                            }

                            // The first letter of the id selects the normal and highlight icons.
                            // Letters not listed fall back to the default icon pair.
                            string curMarkerType = dlg.SelectedId.Substring(0, 1);
                            switch (curMarkerType)
                            {
                                case "A":   // Active calls
                                    HighlightMarker(dlg.SelectedId, MarkerType.AssignedCall, MarkerType.Highlight);
                                    break;
                                case "C":   // Completed calls
                                    HighlightMarker(dlg.SelectedId, MarkerType.CompletedCall, MarkerType.Highlight);
                                    break;
                                case "F":   // Finished calls
                                    HighlightMarker(dlg.SelectedId, MarkerType.FinishedCall, MarkerType.Highlight);
                                    break;
                                case "U":   // Suggested Route Markers
                                    // "U" markers use the icon type reported by the dialog,
                                    // because their normal icon varies.
                                    HighlightMarker(dlg.SelectedId, dlg.MarkerType, MarkerType.Highlight);
                                    break;
                                case "T":   // Current and future locations for trucks
                                    HighlightMarker(dlg.SelectedId, MarkerType.Truck, MarkerType.TruckHighlight);
                                    break;
                                case "D":   // Facility Site where Bins are dumped, current, past and future of that day
                                    HighlightMarker(dlg.SelectedId, MarkerType.Facility, MarkerType.FacilityHighlight);
                                    break;
                                case "Y":   // Container Yards where the bins are stored
                                    HighlightMarker(dlg.SelectedId, MarkerType.ContainerYard, MarkerType.ContainerYardHighlight);
                                    break;
                                case "B":
                                    HighlightMarker(dlg.SelectedId, MarkerType.Container, MarkerType.ContainerHighlight);
                                    break;
                                case "G":
                                    HighlightMarker(dlg.SelectedId, MarkerType.AssignedFacilityStop, MarkerType.HighlightFacilityStop);
                                    break;
                                case "I":
                                    HighlightMarker(dlg.SelectedId, MarkerType.CompletedFacilityStop, MarkerType.HighlightFacilityStop);
                                    break;
                                case "L":
                                    HighlightMarker(dlg.SelectedId, MarkerType.FinishedFacilityStop, MarkerType.HighlightFacilityStop);
                                    break;
                                default:    // default icons for remaining sites and locations like source dump sites, active locations and Route Stops.
                                    HighlightMarker(dlg.SelectedId, MarkerType.Default, MarkerType.Highlight);
                                    break;
                            }

                            if (curMarkerType == "A" || curMarkerType == "C" || curMarkerType == "F" || curMarkerType == "U" || curMarkerType == "G" || curMarkerType == "I" || curMarkerType == "L")
                            {
                                if (markerIDs.Count > 0)
                                {
                                    foreach (string sMarkerID in markerIDs)
                                    {
                                        HighlightRelatedMarker(sMarkerID, MarkerType.Container, MarkerType.ContainerHighlight);
                                    }
                                }
                            }
                            else if (curMarkerType == "B")
                            {
                                if (markerIDs.Count > 0)
                                {
                                    foreach (string sMarkerID in markerIDs)
                                    {
                                        string relatedMarkerType = sMarkerID.Substring(0, 1);
                                        if (relatedMarkerType == "A") { HighlightRelatedMarker(sMarkerID, MarkerType.AssignedCall, MarkerType.Highlight); }
                                        else if (relatedMarkerType == "C") { HighlightRelatedMarker(sMarkerID, MarkerType.CompletedCall, MarkerType.Highlight); }
                                        else if (relatedMarkerType == "F") { HighlightRelatedMarker(sMarkerID, MarkerType.FinishedCall, MarkerType.Highlight); }
                                        else if (relatedMarkerType == "U") { HighlightRelatedMarker(sMarkerID, MarkerType.Default, MarkerType.Highlight); }
                                        else if (relatedMarkerType == "G") { HighlightRelatedMarker(sMarkerID, MarkerType.AssignedFacilityStop, MarkerType.HighlightFacilityStop); }
                                        else if (relatedMarkerType == "I") { HighlightRelatedMarker(sMarkerID, MarkerType.CompletedFacilityStop, MarkerType.HighlightFacilityStop); }
                                        else if (relatedMarkerType == "L") { HighlightRelatedMarker(sMarkerID, MarkerType.FinishedFacilityStop, MarkerType.HighlightFacilityStop); }
                                    }
                                }
                            }
                            // End highlight markers

                            bool unassigned = false;
                            if (dlg.SelectedId.Substring(0, 1) == "U") { unassigned = true; }
                            if (OnMarkerClick != null)
                            {
                                OnMarkerClick(this, new rightClickInfoEventArgs(unassigned, dlg.SelectedId));
                            }
                        }
                        else if (this.Parent.Parent != null && this.Parent.Parent.Parent != null && this.Parent.Parent.Parent.ToString().Contains("SuggestedRoutes"))
                        {
                            // Suggested Route - Update Route window

                            // Highlight markers
                            HighlightMarker(dlg.SelectedId, MarkerType.AssignedCall, MarkerType.Highlight);
                            // End highlight markers

                            bool unassigned = false;
                            if (OnMarkerClick != null)
                            {
                                OnMarkerClick(this, new rightClickInfoEventArgs(unassigned, dlg.SelectedId));
                            }
                        }
                        else if (this.Parent.ToString().Contains("MapMultipleRoutes"))
                        {
                            // Map multiple routes
                            HighlightMarker(dlg.SelectedId, dlg.MarkerType, MarkerType.Highlight);
                        }
                        else if (this.Parent.ToString().Contains("ContainerMapping"))
                        {
                            // Container mapping
                            HighlightMarker(dlg.SelectedId, dlg.MarkerType, MarkerType.Highlight);
                        }
                        else // Create Route
                        {
                            // No icon change here; it only opens the marker's info window.
                            HighlightMarker(dlg.SelectedId);
                        }
                    }

                    // Clears any filter applied to _vMarkers while the dialog was open, so
                    // markerCount and later selections see every row again.
                    _vMarkers.RowFilter = "";
                }))).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Builds allMarkers as a comma list of every listed marker id, e.g. "B1,A7". The page uses
        /// it together with the chosen ids to set highlight icons among the labelled markers.
        /// </summary>
        public void onSelectMarkersWithLabels(string ids, string pixel)
        {
            if(_vMarkers.Count > 0)
            {
                Task.Run(() => this.Invoke(new MethodInvoker(delegate
                {
                    DataTable markers = _vMarkers.Table.Clone();
                    string allMarkers = "";
                    HashSet<string> idSet = new HashSet<string>(ids.Split(',').Select(id => id.Trim()));
                    foreach (DataRowView row in _vMarkers)
                    {
                        // ids is split on commas, and a row is taken only when its id equals one
                        // of the entries.
                        if (idSet.Contains(row["ID"].ToString()))
                        {
                            markers.Rows.Add(row.Row.ItemArray);
                            if (allMarkers.Length > 0) allMarkers += ",";
                            allMarkers += row["ID"].ToString();
                        }
                    }
                    markers.AcceptChanges();

                    int x = Int32.Parse(pixel.Substring(0, pixel.IndexOf(",")));
                    int y = Int32.Parse(pixel.Substring(pixel.IndexOf(",") + 1, pixel.Length - pixel.IndexOf(",") - 1));
                    Point pt = PointToScreen(new Point(x, y));
                    Rectangle r = Screen.GetWorkingArea(this.Parent);

                    dlgSelectMultiPlaces dlg = new dlgSelectMultiPlaces(markers.DefaultView);

                    if (pt.X + dlg.Size.Width > r.Width)
                    {
                        pt.X = pt.X - dlg.Size.Width;
                    }
                    if (pt.Y + dlg.Size.Height > r.Height)
                    {
                        pt.Y = pt.Y - dlg.Size.Height;
                    }

                    dlg.Location = pt;
                    dlg.ShowDialog();

                    if (dlg.SelectedIds != "")
                    {
                        HighlightMarkerWithLabel(allMarkers, dlg.SelectedIds, MarkerType.Highlight);
                    }

                    _vMarkers.RowFilter = "";
                }))).ConfigureAwait(false);
            }
        }

        // User right clicked on the specified marker which is part of multiple selection
        public void onMarkerWithLabelClick(string id)
        {
            // The first event argument carries the page's selection-mode flag here, not an
            // unassigned flag. A null result counts as false.
            Task.Run(() => this.Invoke(new MethodInvoker(delegate
            {
                bool bInSelectionMode = false;
                // A non-null result must be a JSON boolean; any other type makes the cast throw.
                object InSelectionMode = _myInvokeScript("inSelectionMode");
                if (InSelectionMode != null)
                {
                    bInSelectionMode = (bool)InSelectionMode;
                }
                if (OnMarkerClick != null)
                {
                    OnMarkerClick(this, new rightClickInfoEventArgs(bInSelectionMode, id));
                }
            }))).ConfigureAwait(false);
        }


        #endregion

        /// <summary>
        /// Counts rows visible through the current RowFilter, not markers on the map. CountMarkers
        /// asks the page instead.
        /// </summary>
        public int markerCount { get { return _vMarkers.Count; } }

        #region Markers

        /// <summary>
        /// Each value is an icon id looked up in the "id" column of the embedded markers.xml.
        /// Default and Site share 53 and so get the same icon, and MarkerType.Site.ToString() may
        /// print as either name.
        /// </summary>
        public enum MarkerType
        {
            Default = 53,
            Site = 53,
            Facility = 901,
            Truck = 910,
            NewSite = 55,
            CallNotScheduled = 52,
            RouteStart = 57,
            CompletedCall = 51,
            FinishedCall = 49,
            AssignedCall = 58,
            Highlight = 60,
            TruckHighlight = 911,
            FacilityHighlight = 902,
            DraggableMarker = 165,
            CancelledCall = 50,
            ContainerYard = 223,
            ContainerYardHighlight = 222,
            Container = 219,
            ContainerHighlight = 220,
            RouteModelingMarker = 139,
            BreadcrumbTrailMarker = 225,
            CompletedFacilityStop = 226,
            FinishedFacilityStop = 227,
            AssignedFacilityStop = 228,
            HighlightFacilityStop = 229,
            NotScheduledFacilityStop = 230
        };

        public string GetMarkerIconURL(MarkerType type)
        {
            string s = "";
            // Enum GetHashCode returns the underlying integer, so this looks up the icon id.
            // Returns "" when the id is not in markers.xml.
            if (_vIcons.Find(type.GetHashCode()) >= 0)
            {
                s = _vIcons[_vIcons.Find(type.GetHashCode())]["fileName"].ToString();
                // Builds the icon URL as base + "Misc/" + file name; the base is MARKER_IMG_ADD.
                s = MARKER_IMG_ADD + "Misc/" + s;
            }
            return s;
        }

        // Used for the color markers that are not in enum MarkerType
        public string GetMarkerIconURL(int markerId)
        {
            string s = "";
            if (_vIcons.Find(markerId) >= 0)
            {
                s = _vIcons[_vIcons.Find(markerId)]["fileName"].ToString();
                s = MARKER_IMG_ADD + "Misc/" + s;
            }
            return s;
        }

        public string GetMarkerIconEmbeddedName(int markerId)
        {
            string s = "";
            if (_vIcons.Find(markerId) >= 0)
            {
                s = _vIcons[_vIcons.Find(markerId)]["fileName"].ToString();
                // Resource name prefix used by ImageHelper.readImage for the bitmap shown in the
                // selection dialogs.
                s = "MapMarker.Misc." + s;
            }
            return s;
        }

        public string GetMarkerIconEmbeddedName(MarkerType type)
        {
            string s = "";
            if(_vIcons.Find(type.GetHashCode()) >= 0)
            {
                s = _vIcons[_vIcons.Find(type.GetHashCode())]["fileName"].ToString();
                s = "MapMarker.Misc." + s;
            }
            return s;
        }

        #endregion Markers

        #region Enums

        public enum MapType
        {
            Roadmap,
            Satellite,
            Hybrid,
            Terrain
        }

        /// <summary>
        /// MAXCOLOR must equal the length of this array, which is 12 entries.
        /// </summary>
        public string[] MarkersColours = { "Azure", "Black", "Blue", "Chartreuse", "Green", "Grey", "Orange", "Pink", "Red", "Violet", "White", "Yellow" };

        public int MAXCOLOR = 12;

        public string[] RouteLineColours = { "Blue", "Red", "Black", "Chartreuse", "Green", "Grey", "Orange", "Pink", "Violet", "Yellow" };

        /// <summary>
        /// One batch covers startIndex through startIndex + MAXWAYPOINTS, i.e. up to 10 rows.
        /// </summary>
        public int MAXWAYPOINTS = 9;

        #endregion Enums

        #region Private Fields
        private int _width;
        private int _height;
        private decimal _latitude;
        private decimal _longitude;
        private string _resultType;
        private string _street;
        private string _streetNumber;
        private string _city;
        private string _state;
        private string _zip;
        private DataSet _ds;
        /// <summary>
        /// Local mirror of markers sent to the page. It feeds the selection dialogs, related-marker
        /// lookups and markerCount. Columns are set in Initialize; it is null until then.
        /// </summary>
        private DataView _vMarkers;
        private bool _unassigned;
        private string _markerId;
        private DataView _vIcons;

        // markers
        public string MARKER_IMG_ADD = "http://www.maps.example/MELTEREN_GOOGLE_MARKER/MapMarker/";
        #endregion Private Fields

        // need variable to access htm file
        private string htmlFile;

        #region Constructors

        public ucGoogleMap()
        {
            InitializeComponent();
            // -1 means no size was given; Initialize then uses the control's current size.
            _width = -1;
            _height = -1;
            LoadIcons();
            htmlFile = "JalreRa.Mapping.HTMLPage.htm";
        }

        public ucGoogleMap(int iWidth, int iHeight)
        {
            InitializeComponent();
            _width = iWidth;
            _height = iHeight;
            LoadIcons();
            htmlFile = "JalreRa.Mapping.HTMLPage.htm";
        }

        // accepts any html file
        public ucGoogleMap(int iWidth, int iHeight, string html)
        {
            InitializeComponent();
            _width = iWidth;
            _height = iHeight;
            LoadIcons();
            htmlFile = html;
        }

        /// <summary>
        /// Loads the embedded markers.xml into _vIcons. The sort on "id" is required because every
        /// icon lookup goes through DataView.Find.
        /// </summary>
        private void LoadIcons() // streaming in markers.xml file to datatable
        {
            DataSet ds = new DataSet();
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            Stream txtStream2 = myAssembly.GetManifestResourceStream("JalreRa.Mapping.markers.xml"); //get file from assembly
            XmlDocument doc = new XmlDocument();
            doc.Load(txtStream2);
            //Create XmlNodeReader object
            XmlNodeReader reader = new XmlNodeReader(doc);

            // The first table read from the XML is assumed to be the icon list.
            ds.ReadXml(reader);

            _vIcons = ds.Tables[0].DefaultView;
            _vIcons.Sort = "id";
        }

        public DataView vICONS
        {
            get { return _vIcons;}
        }

        #endregion Constructors



        // Set the map size at Run Time (if changed in client)
        public void SetMapSize(int iWidth, int iHeight)
        {
            _width = iWidth;
            _height = iHeight;
        }


        #region Private methods

        /// <summary>
        /// async void: any exception from Initialize is raised on the UI synchronization context
        /// rather than returned to a caller.
        /// </summary>
        private async void ucGoogleMap_Load(object sender, EventArgs e)
        {
            await Initialize();
        }


        // first load only to talk to google
        private async Task Initialize()
        {

            // Resolves the -1 sentinels set by the parameterless constructor.
            _width = _width >= 0 ? _width : Size.Width;
            _height = _height >= 0 ? _height : Size.Height;

            // Initialize markers table
            DataTable markers = new DataTable("Markers");
            markers.Columns.Add("ID", typeof(string));
            markers.Columns.Add("NAME", typeof(string));
            markers.Columns.Add("LAT", typeof(decimal));
            markers.Columns.Add("LNG", typeof(decimal));
            // PICT holds the marker bitmap shown in the selection dialogs.
            markers.Columns.Add("PICT", typeof(Bitmap));
            markers.Columns.Add("DSET", typeof(string));
            markers.Columns.Add("MTYPE", typeof(string));
            // RELATEDMARKERS is a comma list of marker ids, e.g. "A12,G4".
            markers.Columns.Add("RELATEDMARKERS", typeof(string));
            _vMarkers = markers.DefaultView;

            // Clears the menu before adding, so running Initialize again does not duplicate the
            // item.
            _setUpContextMenu();

            // One WebView2 environment is shared by every map control through a static, and it is
            // created only by the first control. All browsers then share one user-data folder and
            // one set of options.
            if (TxInterface.WebView.Environment is null)
            {
                string userPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string myUserFolder = userPath + "\\" + "Melteren";
                TxInterface.WebView.Environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, myUserFolder, TxInterface.WebView.Options);
            }


            // CoreWebView2 is null until this completes; every script call below needs it.
            await wbBrowser.EnsureCoreWebView2Async(TxInterface.WebView.Environment);


            this.Size = new Size(_width, _height);
            // have to set up object for scripting
            wbBrowser.CoreWebView2.AddHostObjectToScript("ucGoogleMap", this); //REQUIRED for webview to talk to google

            wbBrowser.CoreWebView2.Navigate("about:blank");


            // this is the html file that creates the map and code behind
            // saveas - Embedded Resource - so no need to release the exe for every change in the code...
            Stream txtStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(htmlFile);
            StreamReader _StreamReader = new StreamReader(txtStream);
            var content = _StreamReader.ReadToEnd();

            // added for markers to talk to asp.net
            content = content.Replace("var markerurl = ''", "var markerurl = '" + MARKER_IMG_ADD + "'");
            content = content.Replace("var draggableMarkerIcon = ''", "var draggableMarkerIcon = '" + GetMarkerIconURL(MarkerType.DraggableMarker) + "'");

            // A client key takes precedence over an API key. If both are empty, the placeholder
            // stays in the page unchanged.
            if (MelveZo.User.strGoogleClientKey != "")
            {
                content = content.Replace("client=YOUR_GOOGLE_MAPS_CLIENT_ID", "client=" + MelveZo.User.strGoogleClientKey);
            }
            else if (MelveZo.User.strGoogleAPIKey != "")
            {
                content = content.Replace("client=YOUR_GOOGLE_MAPS_CLIENT_ID", "key=" + MelveZo.User.strGoogleAPIKey);
            }

            wbBrowser.CoreWebView2.NavigateToString(content);
            wbBrowser.Refresh();
            // _ds is created only after the page is loaded. It later holds the INSTRUCTIONS table
            // for the grid and the directions report.
            _ds = new DataSet();

        }

        #endregion Private methods

        #region Print Directions
        private void menuItemPrint_Click(object sender, System.EventArgs e)
        {
            TxReport.ReportMappingListings.Report_MappingDirections rpt = new TxReport.ReportMappingListings.Report_MappingDirections(_ds, "");
            rpt.Preview();
        }

        private void _setUpContextMenu()
        {
            dgDirections.ContextMenu = contextMenu;
            contextMenu.MenuItems.Clear();

            contextMenu.MenuItems.Add(new TxInterface.MenuItemEx("Print Directions", new EventHandler(menuItemPrint_Click)));
        }

        #endregion Print Directions

        public void InvoKeScript(string name)
        {
            // Any result from the page is discarded.
            _myInvokeScript(name);
        }

        public void InvoKeScript(string name, params object[] args)
        {
            _myInvokeScript(name, args);
        }

        // C# anti pattern - throws errors at runtime rather than compile...No compile cheking
    
        private async Task<string> _myInvokeScriptAsync(string name, params object[] args)
        {
            //Serialize the params into JSON
           
            var paramString = string.Join(",", args.Select(arg => JsonConvert.SerializeObject(arg)));

            return await wbBrowser.CoreWebView2.ExecuteScriptAsync($"{name}({paramString})");
        }

        /// <summary>
        /// Runs a page function synchronously: each argument is JSON-serialized, so strings arrive
        /// quoted and escaped, and the call becomes text such as name("abc",1.5,true). A nested
        /// dispatcher frame keeps pumping UI messages until the script task's continuation clears
        /// frame.Continue, so other UI events can run while this call waits. The JSON result is
        /// deserialized; a function returning nothing comes back as null.
        /// </summary>
        private object _myInvokeScript(string name, params object[] args)
        {
            //Serialize the params into JSON
            var paramString = string.Join(",", args.Select(arg => JsonConvert.SerializeObject(arg)));

            var result = (object)null;

            //Execute JS in the web view
            var frame = new DispatcherFrame();

            using (var scriptTask = wbBrowser.CoreWebView2.ExecuteScriptAsync($"{name}({paramString})"))
            {
                // The continuation runs on a pool thread. result is only read after PushFrame
                // returns, and that happens only after the continuation has stopped the frame.
                scriptTask.ContinueWith(scriptResult =>
                {
                    result = JsonConvert.DeserializeObject(scriptResult.Result);
                    frame.Continue = false;
                });

                // Blocks here until the continuation sets Continue to false. If the task never
                // completes, this frame never exits.
                Dispatcher.PushFrame(frame);
            }
            return result;
        }
        /// <summary>
        /// Invokes JavaScript involving no input.
        /// </summary>
        /// <param name="name">The name of the js method</param>
        /// <returns></returns>
        private object _myInvokeScript(string name)
        {
            var result = (object)null;
            var frame = new DispatcherFrame();

            using (var scriptTask = wbBrowser.CoreWebView2.ExecuteScriptAsync($"{name}()"))
            {
                scriptTask.ContinueWith(scriptResult =>
                {
                    result = JsonConvert.DeserializeObject(scriptResult.Result);
                    frame.Continue = false;
                });
                Dispatcher.PushFrame(frame);

            }
            return result;
        }

        #region Driver Instructions

        /// <summary>
        /// Show directions when ros.route method in JS is carried out
        /// </summary>
        /// 
        private void _showInstructions()
        {
            // Opens the directions panel and fits the map before the instructions are read.
            _createDirectionsPanel();

            // Turn by turn directions
            object directions = _myInvokeScript("returnInstructions");
            // Throws if the page returns nothing, since directions would be null.
            string strDirections = directions.ToString();

            string driverInstructions = _parseInstructionsString(strDirections);
            string filePath = MelveZo.User.strTempFolder;
            string fileName = "GMAPInstr" + MelveZo.User.sTerminalID + ".csv";
            // An existing file is used as it is. Instructions accumulated by SaveInstructions are
            // therefore shown instead of the current page text, and the file is deleted after it
            // is read.
            if (!File.Exists(filePath + "\\" + fileName))
            {
                // Must use the same encoding as SaveInstructions, because both produce the file
                // the text driver reads.
                File.WriteAllText(filePath + "\\" + fileName, driverInstructions, Encoding.GetEncoding("iso-8859-1"));
            }

            // Removes the old table so that the table filled below is the only one in _ds and
            // becomes Tables[0].
            if (_ds.Tables.Contains("INSTRUCTIONS"))
            {
                _ds.Tables.Remove("INSTRUCTIONS");
            }

            // The Jet text driver treats the folder as the database and each file as a table.
            // HDR=No means the first line is data and the columns get generic names, which are
            // renamed below.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties=\"text;HDR=No;FMT=Delimited\"";
            oleDbCommand1.CommandType = System.Data.CommandType.Text;
            oleDbCommand1.CommandText = "SELECT * FROM [" + fileName + "]";
            oleDbConnection1.Open();
            oleDbCommand1.Connection = oleDbConnection1;
            oleDbDataAdapter1.SelectCommand = oleDbCommand1;
            // The first three columns are taken as details, distance and duration, which assumes
            // each line has at least three fields.
            oleDbDataAdapter1.Fill(_ds, "Route");
            oleDbConnection1.Close();

            System.IO.File.Delete(filePath + "\\" + fileName);

            // Tables[0] is the "Route" table just filled; it is renamed so it matches the grid's
            // table style mapping, "INSTRUCTIONS".
            _ds.Tables[0].TableName = "INSTRUCTIONS";
            _ds.Tables[0].Columns[0].ColumnName = "DETAILS";
            _ds.Tables[0].Columns[1].ColumnName = "DISTANCE";
            _ds.Tables[0].Columns[2].ColumnName = "DURATION";
            _ds.Tables[0].Columns.Add("CNT", typeof(System.Int32));
            _ds.Tables[0].Columns.Add("SEQU", typeof(System.String));
            // CNT numbers the legs. It rises at each row starting with *SEQU*, so rows before the
            // first marker get -1 and the rows of the first leg get 0.
            int cnt = -1;
            foreach (DataRow row in _ds.Tables[0].Rows)
            {
                if (row["DETAILS"].ToString().StartsWith("*SEQU*")) { cnt++; }
                // Restores the commas that _parseInstructionsString turned into colons. Any colon
                // already in the text also becomes a comma.
                row["DETAILS"] = row["DETAILS"].ToString().Replace(":", ",");
                row["SEQU"] = "";
                row["CNT"] = cnt;
                row["DETAILS"] = row["DETAILS"].ToString().Replace("*SEQU*", "").Replace("*ESEQ*", "");
            }

            _ds.Tables["INSTRUCTIONS"].DefaultView.AllowDelete = false;
            _ds.Tables["INSTRUCTIONS"].DefaultView.AllowNew = false;

            dgDirections.DataSource = _ds.Tables["INSTRUCTIONS"].DefaultView;
            // Column widths as percentages of the grid, in the order Directions, Distance,
            // Duration; they sum to 100.
            dgDirections.PercentageSizeColumns(new int[] { 70, 15, 15 });
            dgDirections.Refresh();
        }

        /// <summary>
        /// Show driver instructions preview panel with the map.
        /// </summary>
        private void _createDirectionsPanel()
        {
            splitContainer1.Panel1Collapsed = false;
            _myInvokeScript("fitBounds");
        }

        /// <summary>
        /// Hide driver instructions preview panel
        /// </summary>
        private void _hideDirectionsPanel()
        {
            splitContainer1.Panel1Collapsed = true;
        }

        /// <summary>
        /// Turns the page's instruction text into CSV lines. Commas in the text become colons so
        /// they are not read as field breaks, and the page's semicolons become the field
        /// separators. For example, "Turn &lt;b&gt;left&lt;/b&gt;, go 2 km;0.3 km;1 min&lt;br&gt;"
        /// becomes "Turn left: go 2 km,0.3 km,1 min" followed by a newline.
        /// </summary>
        private string _parseInstructionsString(string strInstructions)
        {
            strInstructions = strInstructions.Replace("undefined", "");
            strInstructions = strInstructions.Replace("<b>", "");
            strInstructions = strInstructions.Replace("</b>", "");
            strInstructions = strInstructions.Replace("\"", "");
            strInstructions = strInstructions.Replace("<div style=font-size:0.9em>", " ");
            strInstructions = strInstructions.Replace("</div>", "");
            strInstructions = strInstructions.Replace("<br>", "\n");
            // Must run before the semicolon replacement; the other order would turn the new commas
            // into colons as well.
            strInstructions = strInstructions.Replace(",", ":");
            strInstructions = strInstructions.Replace(";", ",");

            return strInstructions;
        }

        #endregion Driver Instructions

        #region onclick events

        private void _getCoordinates()
        {
            object latt = _myInvokeScript("getLat");
            // A null result gives 0. A non-numeric result makes decimal.Parse throw.
            _latitude = latt != null ? decimal.Parse(latt.ToString()) : 0.00m;
            // Truncates toward zero to six decimals, not rounding. For example, 43.6532259 becomes
            // 43.653225 and -79.3831849 becomes -79.383184.
            _latitude = Math.Truncate(1000000 * _latitude) / (decimal)1000000;

            object lng = _myInvokeScript("getLng");
            _longitude = lng != null ? decimal.Parse(lng.ToString()) : 0.00m;
            _longitude = Math.Truncate(1000000 * _longitude) / (decimal)1000000;
            object resultType = _myInvokeScript("getResultType");
            _resultType = resultType != null ? resultType.ToString() : "";
        }

        /// <summary>
        /// Calls the page once per field, so each value reflects the page's state at the moment it
        /// is read.
        /// </summary>
        private void _getGeocodeInfo()
        {
            _getCoordinates();
            
            object address = _myInvokeScript("getAddress");
            _street = address != null ? address.ToString() : "";

            object scode = _myInvokeScript("getStreetNumber");
            _streetNumber = scode != null ? scode.ToString() : "";

            object city = _myInvokeScript("getCity");
            _city = city != null ? city.ToString() : "";

            object state = _myInvokeScript("getState");
            _state = state != null ? state.ToString() : "";

            object zip = _myInvokeScript("getZip");
            _zip = zip != null ? zip.ToString() : "";
        }

        private void _getRightClickInfo()
        {
            object markerId = _myInvokeScript("getSelectedMarker");

            _markerId = markerId != null ? markerId.ToString() : "";
            _unassigned = false;
            // An id starting with "U" marks an unassigned marker; an empty id stays assigned.
            if (_markerId.Length > 0)
            {
                if (_markerId.Substring(0, 1) == "U") _unassigned = true;
            }
        }

        #endregion onclick events

        #region Public methods

        /// <summary>
        /// Synchronous wrapper over Initialize that pumps messages until the task finishes. The
        /// continuation runs whether Initialize succeeds or faults, so a failure ends the wait
        /// without being rethrown here.
        /// </summary>
        public void LoadMap()
        {
            System.Threading.Tasks.Task task = Initialize();
            var frame = new DispatcherFrame();
            using (task)
            {
                task.ContinueWith(param0 =>
                {
                    frame.Continue = false;
                });

                Dispatcher.PushFrame(frame);
            }
        }

        /// <summary>
        /// Save instructions into a file.
        /// </summary>   
        public void SaveInstructions(bool newFile)
        {
            // Turn by turn directions
            object directions = _myInvokeScript("returnInstructions");
            string strDirections = directions.ToString();

            string driverInstructions = _parseInstructionsString(strDirections);
            string filePath = MelveZo.User.strTempFolder;
            string fileName = "GMAPInstr" + MelveZo.User.sTerminalID + ".csv";
            if (newFile && File.Exists(filePath + "\\" + fileName))
            {
                File.Delete(filePath + "\\" + fileName);
            }
            File.AppendAllText(filePath + "\\" + fileName, driverInstructions, Encoding.GetEncoding("iso-8859-1"));
        }

        /// <summary>
        /// enables contextMenu when maps online or offline
        /// </summary>
        public void SetContextMenuFlag(bool alwaysShow)
        {
            _myInvokeScript("setContextMenuFlag", alwaysShow);
        }

        /// <summary>
        /// Delete all markers on the map.
        /// </summary>
        public void ClearMap()
        {
            // Clears the local rows in place; the page clears its own markers separately.
            _vMarkers.Table.Clear();
            _myInvokeScript("clear");
        }

        /// <summary>
        /// Changes the map type.
        /// </summary>
        public void ChangeMapType(MapType type)
        {
            // The page takes the first letter: R, S, H or T. A new MapType must start with a
            // different letter.
            _myInvokeScript("changeMapType", ((MapType)type).ToString().Substring(0, 1));
        }

        /// <summary>
        /// Delete markers by Markerset
        /// </summary>
        /// <param name="markSet"></param>
        public void ClearMarkerSet(string markSet)
        {
            // Builds a new table without the set's rows rather than deleting them. _vMarkers then
            // points at a new view, so any previous RowFilter is lost.
            DataTable markers = _vMarkers.Table.Clone();
            for (int i = 0; i < _vMarkers.Count; i++)
            {
                if (_vMarkers[i]["DSET"].ToString() != markSet)
                {
                    markers.Rows.Add(_vMarkers[i].Row.ItemArray);
                }
            }
            _vMarkers = markers.DefaultView;
            _vMarkers.Table.AcceptChanges();
            _myInvokeScript("clearMarkerSet", markSet);
        }

        /// <summary>
        /// Clears markerset selection but keeps markers on the map.
        /// </summary>
        public void ClearSelection()
        {
            _myInvokeScript("clearSelection");
        }

        /// <summary>
        /// Clears all on option selections and removes event bindings.
        /// </summary>
        public void ClearMarkerEvents()
        {
            _myInvokeScript("clearMarkersListeners");
        }

        /// <summary>
        /// Allow users to select multiple markers with the left click.
        /// </summary>
        public void DisableMarkerClick(bool disable)
        {
            _myInvokeScript("setDisableMarkerClick", disable);
        }

        /// <summary>
        /// Return all selected markers by users in string format
        /// </summary>
        public string GetSelectedMarkers()
        {
            string strMarkers = "";
            object markers = _myInvokeScript("getSelectedMarkers");
            if (markers != null)
            {
                strMarkers = markers.ToString();
            }
            return strMarkers;
        }

        /// <summary>
        /// Return all selected markers by users in string format
        /// </summary>
        public string GetSelectedMarkersForMove()
        {
            string strMarkers = "";
            object markers = _myInvokeScript("getSelectedMarkersForMove");
            if (markers != null)
            {
                strMarkers = markers.ToString();
            }
            return strMarkers;
        }

        /// <summary>
        /// Allow events to be fired when onclick marker, draw polygon and calculate polygon area
        /// </summary>
        /// <param name="bOnClick">true if markers onclick is enabled</param>
        /// <param name="bOnError">true if options for error is enabled</param>
        public void AddEventsToMap(bool bOnClick, bool bOnError)
        {
            _myInvokeScript("addEventsToMap", bOnClick, bOnError);
        }

        #region Set Center
        /// <summary>
        /// Sets the center of the Google Map
        /// </summary>
        /// <param name="latitude">$null, 9, 2$Latitude of the pin</param>
        /// <param name="longitude">$null, 9, 2$Longitude of the pin</param>
        public void SetCenter(decimal latitude, decimal longitude)
        {
            _myInvokeScript("setCenter", latitude, longitude);
        }

        /// <summary>
        /// Sets the center of the Google Map - by geocoding the address.
        /// </summary>
        /// <param name="address">$null$Address of the pin</param>
        public void SetCenter(string address)
        {
            _myInvokeScript("setCenterByAddress", address);
        }
        #endregion Set Center

        #region Fit Bounds
        /// <summary>
        /// Set the boundaries to show all markers
        /// </summary>
        public void FitBounds()
        {
            _myInvokeScript("fitBounds");
        }

        /// <summary>
        /// Set the boundaries to show all markers and the currently selected marker
        /// </summary>
        /// <param name="markerNumber">Number of selected and last marker</param>
        public void FitBounds(int markerNumber)
        {
            // markerNumber is passed through to the page as given.
            _myInvokeScript("fitBoundsSelMarker", markerNumber);
        }

        // Count all the markers on the map - does not include polyline, polygon, or directions markers
        public int CountMarkers()
        {
            int markerCount = 0;
            object totalMarkers = _myInvokeScript("countMarkers");
            if (totalMarkers != null)
            {
                // Returns 0 when the page returns nothing.
                markerCount = Convert.ToInt32(totalMarkers);
            }
            return markerCount;
        }
        #endregion Fit Bounds

        #region Zoom
        /// <summary>
        /// Sets the zoom level of the Google Map
        /// </summary>
        /// <param name="zoom">Zoom level of map (0 = Farthest, 15 = Nearest)</param>
        public void SetZoom(int zoom)
        {
            _myInvokeScript("setZoom", zoom);
        }

        /// <summary>
        /// Gets the zoom level of the Google Map
        /// </summary>
        public int GetZoom()
        {
            int zoom = 0;
            object objZoom = _myInvokeScript("getZoom");
            if (objZoom != null)
            {
                zoom = Convert.ToInt32(objZoom);
            }
            return zoom;
        }
        #endregion Zoom

        /// <summary>
        /// Returns "0,0" when the page returns nothing.
        /// </summary>
        public string FindMarker(string idd)
        {
            // for markercluster
            string ret = "0,0";
            object markers = _myInvokeScript("findMarker", idd);
            if (markers != null)
            {
                ret = markers.ToString();
            }
            return ret;
        }
        #region Add Markers
        /// <summary>
        /// Adds a marker to the map
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="markerType">$MarkerType.Default$The type of the marker</param>
        /// <param name="infoLine0">$null$The details in line one of the info window</param>
        /// <param name="infoLine1">$null$The details in line two of the info window</param>
        /// <param name="infoLine2">$null$The details in line three of the info window</param>
        /// <param name="infoLine3">$null$The details in line four of the info window</param>
        public void AddMarkerWithInfoWindow(decimal latitude, decimal longitude, string infoLine0, string infoLine1,
            string infoLine2, string infoLine3, MarkerType markerType, decimal latSite, decimal lngSite)
        {
            string markerIcon = GetMarkerIconURL(markerType);
            _myInvokeScript("addMarkerWithInfoWindow", latitude, longitude, infoLine0, infoLine1, infoLine2, infoLine3, markerIcon, latSite, lngSite);
        }

        // altered to include new parameters for google website to read and use
        public void AddMarker(string geoaddress, string geocity, string geostate, string name, string address,
            string info1, string info2, string info3, MarkerType type, string idd, int lastmarker)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(MarkerType.Highlight);
            _myInvokeScript("addMarkerByAddress", geoaddress, geocity, geostate, name, address, info1, info2, info3, markerIcon, selectionMarkerIcon, idd, lastmarker);
        }

        /// <summary>
        /// Address markers are stored with LAT and LNG set to 0 because the page does the
        /// geocoding. NAME shows the id in brackets, e.g. "Depot(A12)".
        /// </summary>
        public void AddMarker(string geoaddress, string geocity, string geostate, string name, string address,
            string info1, string info2, string info3, MarkerType type, string markerSet, string idd, int lastmarker)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(MarkerType.Highlight);

            // MTYPE stores the icon id as text, e.g. "58" for AssignedCall.
            _vMarkers.Table.Rows.Add(new object[] { idd, name + "(" + idd + ")", 0.00m, 0.00m, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), "" });

            _myInvokeScript("addMarkerByAddress", geoaddress, geocity, geostate, name, address, info1, info2, info3, markerIcon, selectionMarkerIcon, idd, lastmarker);
        }

        /// <summary>
        /// Adds a marker to the map
        /// </summary>
        /// <param name="geoaddress">Address of Location to map</param>
        /// <param name="geocity">City </param>
        /// <param name="geostate"> State </param>
        /// <param name="name">BC110</param>
        /// <param name="address">Address Line</param>
        /// <param name="info1">line 1 info</param>
        /// <param name="info2">line 2 info</param>
        /// <param name="info3">line 3 info</param>
        /// <param name="type">Marker type to be applied</param>
        /// <param name="markerSet">Default to ""; 1 records from assigned calls; 2 records from unassigned sites; 3 records from started calls</param>
        /// <param name="idd">ID assigned to the marker (e.g. ""); CompanyID+"-"+Site+"-"+Service+"-"+Ref+"-"+ assignedID</param>
        public void AddMarkerAsync(string geoaddress, string geocity, string geostate, string name, string address,
            string info1, string info2, string info3, MarkerType type, string markerSet, string idd, int lastmarker)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(MarkerType.Highlight);

            _vMarkers.Table.Rows.Add(new object[] { idd, name + "(" + idd + ")", 0.00m, 0.00m, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), "" });

            // Not awaited, so the row is in _vMarkers before the page has necessarily added the
            // marker.
            _myInvokeScriptAsync("addMarkerByAddress", geoaddress, geocity, geostate, name, address, info1, info2, info3, markerIcon, selectionMarkerIcon, idd, lastmarker);
        }

        /// <summary>
        /// Adds a marker to the map
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">BC110</param>
        /// <param name="siteAddress">Address Line</param>
        /// <param name="info">line 1 info</param>
        /// <param name="type">Marker type to be applied</param>
        public void AddMarker(decimal latitude, decimal longitude, string siteName, string siteAddress, string info, MarkerType type, int lastmarker)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(MarkerType.Highlight);
            _myInvokeScript("addMarkerWithInfo", latitude, longitude, siteName, siteAddress, info, markerIcon, selectionMarkerIcon, lastmarker);
        }

        /// <summary>
        /// Adds a marker to the map with 3 info lines and to do with clustering of makers as well
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">BC110</param>
        /// <param name="siteAddress">Address Line</param>
        /// <param name="infoline1">line 1 info</param>
        public void AddMarker(decimal latitude, decimal longitude, string siteName, string siteAddress, string infoline1, string infoline2,
            string infoline3, string url, Bitmap img, string markerSet, string id)
        {
            // The stored name is cut to 20 characters for the selection dialog; the full name
            // still goes to the page.
            string sName = siteName.Length <= 20 ? siteName : siteName.Substring(0, 20);

            // The url is passed as both the normal and the selected icon, so selecting this marker
            // does not change its look.
            _vMarkers.Table.Rows.Add(new object[] { id, sName + "(" + id + ")", latitude, longitude, img, "", "", "" });

            _myInvokeScript("addMarkerWithInfoLines", latitude, longitude, siteName, siteAddress, infoline1, infoline2, infoline3, url, url, false, markerSet, id);
        }

        /// <summary>
        /// Adds a marker to the map with 3 info lines and to do with clustering of makers as well
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">BC110</param>
        /// <param name="siteAddress">Address Line</param>
        /// <param name="infoline1">line 1 info</param>
        /// <param name="type">Marker type to be applied</param>
        public void AddMarker(decimal latitude, decimal longitude, string siteName, string siteAddress, string infoline1, string infoline2,
            string infoline3, MarkerType type, MarkerType selectionType, bool islastmarker, string markerSet, string idd, string descSelectDlg, string relatedMarkerIDs)
        {
            // The dialog name gets " (desc)" only when descSelectDlg is non-empty; descSelectDlg
            // must not be null.
            string sName = siteName.Length <= 20 ? siteName : siteName.Substring(0, 20);
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            if (descSelectDlg.Length == 0)
            {
                _vMarkers.Table.Rows.Add(new object[] { idd, sName, latitude, longitude, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), relatedMarkerIDs });
            }
            else
            {
                _vMarkers.Table.Rows.Add(new object[] { idd, sName + " (" + descSelectDlg + ")", latitude, longitude, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), relatedMarkerIDs });
            }
            _myInvokeScript("addMarkerWithInfoLines", latitude, longitude, siteName, siteAddress, infoline1, infoline2, infoline3, markerIcon, selectionMarkerIcon, islastmarker, markerSet, idd);
        }

        /// <summary>
        /// Adds a marker to the map with 3 info lines and to do with clustering of makers as well
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">BC110</param>
        /// <param name="siteAddress">Address Line</param>
        /// <param name="infoline1">line 1 info</param>
        /// <param name="type">Marker type to be applied</param>
        public void AddMarkerAsync(decimal latitude, decimal longitude, string siteName, string siteAddress, string infoline1, string infoline2,
            string infoline3, MarkerType type, MarkerType selectionType, bool islastmarker, string markerSet, string idd, string descSelectDlg, string relatedMarkerIDs)
        {
            string sName = siteName.Length <= 20 ? siteName : siteName.Substring(0, 20);
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            if (descSelectDlg.Length == 0)
            {
                _vMarkers.Table.Rows.Add(new object[] { idd, sName, latitude, longitude, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), relatedMarkerIDs });
            }
            else
            {
                _vMarkers.Table.Rows.Add(new object[] { idd, sName + " (" + descSelectDlg + ")", latitude, longitude, ImageHelper.readImage(GetMarkerIconEmbeddedName(type)), markerSet, ((MarkerType)type).GetHashCode().ToString(), relatedMarkerIDs });
            }
            _myInvokeScriptAsync("addMarkerWithInfoLines", latitude, longitude, siteName, siteAddress, infoline1, infoline2, infoline3, markerIcon, selectionMarkerIcon, islastmarker, markerSet, idd);
        }

        /// <summary>
        /// Adds a marker to the map with 3 info lines and to do with clustering of makers as well
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">BC110</param>
        /// <param name="siteAddress">Address Line</param>
        /// <param name="infoline1">line 1 info</param>
        /// <param name="iconID">Marker icon to be applied</param>
        public void AddMarker(decimal latitude, decimal longitude, string siteName, string siteAddress, string infoline1, string infoline2, string infoline3, int iconID,
            MarkerType selectionType, bool islastmarker, string markerSet, string idd, string descSelectDlg, string relatedMarkerIDs)
        {
            string sName = siteName.Length <= 20 ? siteName : siteName.Substring(0, 20);
            string markerIcon = GetMarkerIconURL(iconID);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
                // Unlike the MarkerType overloads, this always adds " (desc)", which gives "Name
                // ()" when descSelectDlg is empty.
                _vMarkers.Table.Rows.Add(new object[] { idd, sName + " (" + descSelectDlg + ")", latitude, longitude, ImageHelper.readImage(GetMarkerIconEmbeddedName(iconID)), markerSet, iconID.ToString(), relatedMarkerIDs});
            _myInvokeScript("addMarkerWithInfoLines", latitude, longitude, siteName, siteAddress, infoline1, infoline2, infoline3,
                markerIcon, selectionMarkerIcon, islastmarker, markerSet, idd);

        }

        /// <summary>
        /// Adds a marker to the map using latitude and longitude only
        /// </summary>
        /// <param name="latitude">$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        public void AddMarker(decimal latitude, decimal longitude)
        {
            string markerIcon = GetMarkerIconURL(MarkerType.Default);
            _myInvokeScript("addMarker", latitude, longitude, markerIcon);
        }

        #endregion Add Markers

        #region Highlight Marker

        /// <summary>
        /// Brings a marker to the spotlight such as when the map first loads, an eye-popper marker art to give user opportunity to double click and add the site to the route
        /// </summary>
        /// <param name="latitude"><$0$The latitude of the marker</param>
        /// <param name="longitude">$0$The longitude of the marker</param>
        /// <param name="siteName">$null$The site/display name of the marker</param>
        /// <param name="siteAddress">$null$The address of the marker</param>
        /// <param name="infoline1">$null$The info in line one of the info window</param>
        /// <param name="infoline2">$null$The info in line two of the info window</param>
        /// <param name="infoline3">$null$The info in line three of the info window</param>
        public void HighlightMarker(decimal latitude, decimal longitude, string siteName, string siteAddress,
            string infoline1, string infoline2, string infoline3, MarkerType type)
        {
            string markerIcon = GetMarkerIconURL(type);
            _myInvokeScript("selectMarker", latitude, longitude, siteName, siteAddress, infoline1, infoline2, infoline3, markerIcon);
        }

        /// <summary>
        /// Changes the icon of the existing marker on the map into a highlight icon
        /// </summary>
        /// <param name="idd">CompanyID+"-"+Site+"-"+Service+"-"+Ref+"-"+ assignedID</param>
        /// <param name="type">Marker type before change</param>
        /// <param name="selectionType">Marker type before change to </param>
        public void HighlightMarker(string idd, MarkerType type, MarkerType selectionType)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            _myInvokeScript("selectExistingMarker", idd, markerIcon, selectionMarkerIcon);
        }

        /// <summary>
        /// Changes the icon of the existing marker on the map into a highlight icon, using an icon id
        /// </summary>
        public void HighlightMarker(string idd, int iconID, MarkerType selectionType)
        {
            string markerIcon = GetMarkerIconURL(iconID);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            _myInvokeScript("selectExistingMarker", idd, markerIcon, selectionMarkerIcon);
        }

        /// <summary>
        /// Highlight markers related to the marker which is clicked.
        /// </summary>
        public void HighlightRelatedMarker(string idd, MarkerType type, MarkerType selectionType)
        {
            string markerIcon = GetMarkerIconURL(type);
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            _myInvokeScript("selectMarkerAsRelated", idd, markerIcon, selectionMarkerIcon);
        }

        /// <summary>
        /// Fires event to show Infowindow
        /// </summary>
        /// <param name="idd"></param>
        public void HighlightMarker(string idd)
        {
            _myInvokeScript("ShowMarkerInfowindow", idd);
        }

        /// <summary>
        /// Changes the icon of the selected markers among the labelled markers into a highlight icon
        /// </summary>
        /// <param name="allIds">Ids of all markers in the selection</param>
        /// <param name="selectedIds">Ids of the selected markers</param>
        /// <param name="selectionType">Marker type to change to</param>
        public void HighlightMarkerWithLabel(string allIds, string selectedIds, MarkerType selectionType)
        {
            string selectionMarkerIcon = GetMarkerIconURL(selectionType);
            _myInvokeScript("selectMultiMarkerWithInfo", allIds, selectedIds, selectionMarkerIcon);
        }
        #endregion Highlight Marker

        #region Draggable Marker
        /// <summary>
        /// Adds a draggable marker to the map
        /// </summary>
        /// <param name="address">Address of marker</param>
        public void AddDraggableMarker(string address)
        {
            _myInvokeScript("addDraggableMarker", address, false);
        }

        /// <summary>
        /// Adds a draggable marker to the map
        /// </summary>
        /// <param name="address">Address of marker</param>
        /// <param name="showCoordinates">Shows coordinates when enabled</param>
        public void AddDraggableMarker(string address, bool showCoordinates)
        {
            _myInvokeScript("addDraggableMarker", address, showCoordinates);
        }

        /// <summary>
        /// Sets the position of the draggable marker
        /// </summary>
        /// <param name="latitude">$0$Latitude of the pin</param>
        /// <param name="longitude">$0$Longitude of the pin</param>
        public void SetDraggableMarkerPosition(decimal latitude, decimal longitude)
        {
            _myInvokeScript("setDraggableMarker", latitude, longitude, true);
        }

        /// <summary>
        /// Sets the position of the draggable marker
        /// </summary>
        /// <param name="latitude">$0$Latitude of the pin</param>
        /// <param name="longitude">$0$Longitude of the pin</param>
        /// <param name="showCoordinates">$true$Shows coordinates when enabled</param>
        public void SetDraggableMarkerPosition(decimal latitude, decimal longitude, bool showCoordinates)
        {
            _myInvokeScript("setDraggableMarker", latitude, longitude, showCoordinates);
        }

        /// <summary>
        /// Hides the draggable marker
        /// </summary>
        public void HideDraggableMarker()
        {
            _myInvokeScript("hideDraggableMarker");
        }
        #endregion Draggable Marker

        /// <summary>
        /// Geocodes information based on given address
        /// </summary>
        /// <param name="address">Address of location</param>
        public void FindLatLng(string address)
        {
            _myInvokeScript("findLatLng", address);
        }

        public void PrintMap()
        {
            // Not awaited; the print dialog opens in the page after this returns.
            wbBrowser.CoreWebView2.ExecuteScriptAsync("window.print();");
        }

        /// <summary>
        /// Calls OnCoordinatesSet function with the lat/lng calculated by JS Geocode
        /// </summary>
        /// <param name="address"></param>
        public void GeocodeLocation(string address)
        {
            _myInvokeScript("geocodeCoordinates", address);
        }

        /// <summary>
        /// Adds a stat control to show number of items/stops in a specified route and total duration of route.
        /// This control is placed on the bottom right corner of the map.
        /// </summary>
        /// <param name="stops">Number of stops</param>
        /// <param name="yards">Yardage of the route</param>
        /// <param name="routeTime">Route duration</param>
        /// <param name="miKm">km or mi in calc</param>
        public void CreateStatisticControl(int stops, string yards, string routeTime, string miKm)
        {
            _myInvokeScript("createStatisticControl", stops, yards, routeTime, miKm);
        }

        public string GetStatistics()
        {
            string strStat = "";
            object stat = _myInvokeScript("getStatistics");
            if (stat != null)
            {
                strStat = stat.ToString();
            }
            return strStat;
        }

        /// <summary>
        /// Returns null on any failure, including a timeout after 20 seconds; the error is only
        /// written to the console.
        /// </summary>
        public Image DownloadImage(string _URL)
        {
            Image _tmpImage = null;
            try
            {
                // Open a connection
                System.Net.HttpWebRequest _HttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(_URL);

                _HttpWebRequest.AllowWriteStreamBuffering = true;

                //You can also specify additional header values like the user agent or the referer: (Optional)
                _HttpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";
                _HttpWebRequest.Referer = "http://www.google.com/";

                // set timeout for 20 seconds (Optional)
                _HttpWebRequest.Timeout = 20000;

                // Request response:
                System.Net.WebResponse _WebResponse = _HttpWebRequest.GetResponse();

                // Open data stream:
                System.IO.Stream _WebStream = _WebResponse.GetResponseStream();

                // convert webstream to image
                _tmpImage = Image.FromStream(_WebStream);

                // Cleanup
                _WebResponse.Close();
                _WebResponse.Close();
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
                return null;
            }
            return _tmpImage;
        }

        /// <summary>
        /// Adds start and end, and stop markers that will make up the route.
        /// Start, end, and stop markers made up of custom graphics rather than default Google markers.
        /// </summary>
        public void AddStopsForRoute(bool routing, int startIndex, DataView view)
        {
            // startIndex is 1-based and rows are read as view[i - 1]. With startIndex 1 and 25
            // rows, the batch covers rows 1 through 10.
            bool lastMarker = false;
            string color = "lightgrey";
            int endIndex = startIndex + MAXWAYPOINTS;
            if (endIndex > view.Count) { endIndex = view.Count; }

            try
            {
                for (int i = startIndex; i <= endIndex; i++)
                {
                    DataRowView row = view[i - 1];

                    // lastMarker is set only on the view's final row, not on the last row of the
                    // batch.
                    if (i == view.Count)
                    {
                        lastMarker = true;
                    }

                    if (routing) //when you actually route
                    {
                        // The row must have CM04_LATT and CM04_LONG as decimals, or the casts
                        // throw.
                        _myInvokeScript("addStops", (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], row["CM04_NAME"].ToString());// adds the markers with the proper route sequencing. addMarkerWithLabels just adds the markers, not proper sequencing
                    }
                    else  //when it just loads the sites not calculate route cost
                    {
                        string icon = GetMarkerIconURL(MarkerType.Default);
                        string highlight = GetMarkerIconURL(MarkerType.Highlight);
                        // Start/End rows get the route-start icon and green. A RM02_CUST value of
                        // "0" marks a facility stop. Other rows are green first, red last, then
                        // COLOUR if that column exists, else lightgrey.
                        if (row["CM04_NAME"].ToString().Contains("Start/End"))
                        {
                            icon = GetMarkerIconURL(MarkerType.RouteStart);
                            color = "green";
                        }
                        else if (row["RM02_CUST"].ToString() == "0")
                        {
                            icon = GetMarkerIconURL(MarkerType.Facility);

                            if (i == 1)
                            {
                                color = "green";
                            }
                            else if (lastMarker) { color = "red"; }
                            else if (view.Table.Columns.Contains("COLOUR"))
                            {
                                color = row["COLOUR"].ToString();
                            }
                            else
                            {
                                color = "lightgrey";
                            }
                            highlight = GetMarkerIconURL(MarkerType.FacilityHighlight);
                        }
                        else //not start/end or facility
                        {
                            //color itself
                            if (i == 1)
                            {
                                color = "green";
                            }
                            else if (lastMarker) { color = "red"; }
                            else if (view.Table.Columns.Contains("COLOUR"))
                            {
                                color = row["COLOUR"].ToString();
                            }
                            else
                            {
                                color = "lightgrey";
                            }
                        }

                        // changed the infowindow to only have 3 lines as other parameters not used
                        // this is to mark the markers on the map when user select route stop site on the page(Win) map
                        _myInvokeScript("addMarkerWithLabels", (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], row["RM02_CUST"].ToString() + "-" + row["RM02_SITE"].ToString() + "-" + row["RM02_SERV"].ToString() + "(" + row["CM04_NAME"].ToString() + ")",
                            "Sequence: " + row["SequList"].ToString(), row["CM04_ADD2"].ToString(), row["SequList"].ToString(), lastMarker, color, icon, highlight);

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in a dialog instead of being thrown, and markers already
                // added stay on the map.
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.ToString(), "Google control");
            }
        }

        /// <summary>
        /// Adds waypoint markers for the route. Has no routing, used for Suggested Routes
        /// </summary>
        public void AddMarkersForRoute(int startIndex, DataView view, int markertypeId, int route)
        {
            bool lastMarker = false;
            string color = "lightgrey";
            int endIndex = startIndex + MAXWAYPOINTS;
            if (endIndex > view.Count) { endIndex = view.Count; }

            try
            {
                // Later batches skip the boundary row the previous batch already added. For
                // example, batch 1 covers rows 1 to 10, and a batch with startIndex 10 covers rows
                // 11 to 19.
                if(startIndex != 1)
                {
                    startIndex++;
                }
                for (int i = startIndex; i <= endIndex; i++)
                {
                    DataRowView row = view[i - 1];

                    if (i == view.Count)
                    {
                        lastMarker = true;
                    }

                    string icon = GetMarkerIconURL(markertypeId);
                    string highlight = GetMarkerIconURL(MarkerType.Highlight);
                    if (row["CM04_NAME"].ToString().Contains("Route Start/End"))
                    {
                        icon = GetMarkerIconURL(MarkerType.RouteStart);
                        color = "green";
                    }
                    else if (row["RM02_CUST"].ToString() == "0")
                    {
                        icon = GetMarkerIconURL(MarkerType.Facility);
                        highlight = GetMarkerIconURL(MarkerType.FacilityHighlight);
                        if (i == 1)
                        {
                            color = "green";
                        }
                        else if (lastMarker) { color = "red"; }
                        else if (view.Table.Columns.Contains("COLOUR"))
                        {
                            color = row["COLOUR"].ToString();
                        }
                        else
                        {
                            color = "lightgrey";
                        }
                    }
                    else //not start/end or facility
                    {
                        //color itself
                        if (i == 1)
                        {
                            color = "green";
                        }
                        else if (lastMarker) { color = "red"; }
                        else if (view.Table.Columns.Contains("COLOUR"))
                        {
                            color = row["COLOUR"].ToString();
                        }
                        else
                        {
                            color = "lightgrey";
                        }
                    }

					// changed the infowindow to only have 3 lines as other parameters not used
					// this is to mark the markers on the map when user select route stop site on the page(Win) map
					string label = row["RM02_CUST"].ToString() + "-" + row["RM02_SITE"].ToString() + "-" + row["RM02_SERV"].ToString() + " " + row["CM04_NAME"].ToString();	
					// The marker id joins route and RM02_SEQU directly, e.g. route 3 and sequence
					// 12 give "312", while the display name is "3-12 label". The set is "RM".
					_vMarkers.Table.Rows.Add(new object[] { route.ToString() + row["RM02_SEQU"].ToString(), route.ToString() + "-" + row["RM02_SEQU"].ToString() + " " + label, (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], ImageHelper.readImage(GetMarkerIconEmbeddedName(markertypeId)), "RM", markertypeId, row["SequList"].ToString()});
					_myInvokeScript("addMarkerLabelInfo", (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], label, 
                        row["SequList"].ToString(), lastMarker, color, icon, highlight, "RM", route.ToString() + row["RM02_SEQU"].ToString());

				}
            }
            catch (Exception ex)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show(ex.ToString(), "Google control");
            }
        }

        /// <summary>
        /// Adds a marker to the map with start/end and sequence information lines
        /// It also allows users to select markers by clicking on the map with extra info lines
        /// </summary>
        public void AddStopsWithRoutingInfo(bool routing, int startIndex, DataView view, bool showOnSelectPlaces)
        {
            bool lastMarker = false;
            string color = "lightgrey";
            int endIndex = startIndex + MAXWAYPOINTS;
            if (endIndex > view.Count) { endIndex = view.Count; }
            // Only non-routing batches skip the boundary row. Routing sends it again, so
            // consecutive legs share that stop.
            if (startIndex != 1 && !routing) { startIndex++; }
            // Declared outside the loop, so a row whose TYPE matches no case keeps the previous
            // row's icon id in MTYPE.
            int markerType = 0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                DataRowView row = view[i - 1];

                if (i == view.Count)
                {
                    lastMarker = true;
                }

                if (routing) //when you actually route
                {
                    _myInvokeScript("addStops", (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], row["CM04_NAME"].ToString());
                }
                else  //when it just loads the sites not calculate route cost
                {
                    string red = "";
                    // Requires a TYPE column whenever WO is present and non-zero. The resulting
                    // text goes to the page as the work-order info line.
                    if (view.Table.Columns.Contains("WO") && row["WO"] != DBNull.Value && (int)row["WO"] != 0)
                    {
                        red += "Work Order:" + row["WO"].ToString() + " - " + MelveZo.CommonUtility.GetWorkOrderText((int)row["WO"] , row["TYPE"].ToString());
                    }
                    string icon = GetMarkerIconURL(MarkerType.Default);
                    string highlight = GetMarkerIconURL(MarkerType.Highlight);
                    // A CUST value of "0" marks a facility stop. Any other value marks a call,
                    // which uses the call icons.
                    if (row["CUST"].ToString() != "0") //call marker
                    {
                        switch (row["TYPE"].ToString())
                        {
                            case "NOT SCHEDULED":
                                icon = GetMarkerIconURL(MarkerType.CallNotScheduled);
                                markerType = MarkerType.CallNotScheduled.GetHashCode();
                                break;
                            case "COMPLETED":
                            case "BILLED":
                                icon = GetMarkerIconURL(MarkerType.CompletedCall);
                                markerType = MarkerType.CompletedCall.GetHashCode();
                                break;
                            case "FINISHED":
                                icon = GetMarkerIconURL(MarkerType.FinishedCall);
                                markerType = MarkerType.FinishedCall.GetHashCode();
                                break;
                            case "SCHEDULED":
                                icon = GetMarkerIconURL(MarkerType.AssignedCall);
                                markerType = MarkerType.AssignedCall.GetHashCode();
                                break;
                            case "CANCELLED":
                                icon = GetMarkerIconURL(MarkerType.CancelledCall);
                                markerType = MarkerType.CancelledCall.GetHashCode();
                                break;
                        }
                    }
                    else //facility markers
                    {
                        icon = GetMarkerIconURL(MarkerType.Facility);
                        highlight = GetMarkerIconURL(MarkerType.FacilityHighlight);
                        switch (row["TYPE"].ToString())
                        {
                            case "NOT SCHEDULED":
                                icon = GetMarkerIconURL(MarkerType.NotScheduledFacilityStop);
                                markerType = MarkerType.NotScheduledFacilityStop.GetHashCode();
                                break;
                            case "COMPLETED":
                            case "BILLED":
                                icon = GetMarkerIconURL(MarkerType.CompletedFacilityStop);
                                markerType = MarkerType.CompletedFacilityStop.GetHashCode();
                                break;
                            case "FINISHED":
                                icon = GetMarkerIconURL(MarkerType.FinishedFacilityStop);
                                markerType = MarkerType.FinishedFacilityStop.GetHashCode();
                                break;
                            case "SCHEDULED":
                                icon = GetMarkerIconURL(MarkerType.AssignedFacilityStop);
                                markerType = MarkerType.AssignedFacilityStop.GetHashCode();
                                break;
                        }
                    }
                    // With a single row the first marker stays lightgrey rather than green, even
                    // though that row is also the last one.
                    if (row["CM04_NAME"].ToString().Contains("Start/End"))
                    {
                        icon = GetMarkerIconURL(MarkerType.RouteStart);
                        color = "green";
                    }
                    else if (i == 1) // Start point
                    {
                        if (view.Count == 1)
                        {
                            color = "lightgrey";
                        }
                        else
                        {
                            color = "green";
                        }
                    }
                    else if (lastMarker) //End point
                    {
                        color = "red";
                    }
                    else
                    {
                        color = "lightgrey";
                    }

                    string infoline1 = "";
                    string infoline2 = "";
                    string infoline3 = "";
                    string stime = "";
                    string etime = "";
                    string actvname = "";
                    string cntr = "";

                    if (view.Table.Columns.Contains("ACTVNAME"))
                    {
                        if (row["ACTVNAME"].ToString() != "") { actvname = "Activity: " + row["ACTVNAME"].ToString(); }
                    }
                    if (view.Table.Columns.Contains("CONTAINERS"))
                    {
                        if (row["CONTAINERS"].ToString() != "") { cntr = "Bins: " + row["CONTAINERS"].ToString(); }
                    }
                    if (view.Table.Columns.Contains("LD01_STIM"))
                    {
                        if (row["LD01_STIM"] != DBNull.Value) { stime = "Start: " + row["LD01_STIM"].ToString() + " (" + row["LD01_SLAT"].ToString() + "," + row["LD01_SLNG"].ToString() + ")" ; }
                    }
                    if (view.Table.Columns.Contains("LD01_ETIM"))
                    {
                        if (row["LD01_ETIM"] != DBNull.Value) { etime = "End: " + row["LD01_ETIM"].ToString() + " (" + row["LD01_ELAT"].ToString() + "," + row["LD01_ELNG"].ToString() + ")"; }
                    }

                    // combine lines
                    string l3 = ""; // start and end time
                    string l2 = ""; // activities and containers
                    // Joins the parts with <br> only when both exist. For example, activity and
                    // bins become "Activity: X<br>Bins: 3", or a single part is used on its own.
                    if (stime.Length > 0 && etime.Length > 0) 
                    { 
                        l3 = stime + "<br>" + etime; 
                    }
                    else 
                    { 
                        l3 = stime + etime; 
                    }
                    if (actvname.Length > 0 && cntr.Length > 0) 
                    { 
                        l2 = actvname + "<br>" + cntr; 
                    }
                    else 
                    { 
                        l2 = actvname + cntr; 
                    }

                    string id = row["CUST"].ToString() + "-" + row["SITE"].ToString() + "-" + row["SERV"].ToString() + " " + row["CM04_NAME"].ToString();
                    // Final second line is the activities and containers, then the times, with a
                    // <br> between them only when both are non-empty.
                    if (l2.Length > 0 && l3.Length > 0) { l2 = l2 + "<br>"; }
                    l2 = l2 + l3;

                    // Stored under the SEQU value as id in the "Default" set, with the same
                    // related-marker list the page receives.
                    _vMarkers.Table.Rows.Add(new object[] { row["SEQU"].ToString(), row["SEQU"].ToString() + " " + id, (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], ImageHelper.readImage(GetMarkerIconEmbeddedName(markerType)), "Default", markerType, row["SequList"].ToString() });

                    // An empty sequence value tells the page not to show this marker on the
                    // select-places dialog.
                    string sequ1 = showOnSelectPlaces ? row["SEQU"].ToString() : "";
                    _myInvokeScript("addMarkerWithLabelInfo", (decimal)row["CM04_LATT"], (decimal)row["CM04_LONG"], row["SEQU"].ToString() + "-" + row["CM04_NAME"].ToString(),
                        row["ADD"].ToString(), row["CITYST"].ToString(), red, l2, row["SequList"].ToString(), lastMarker, color, icon, highlight, sequ1, "Default");
                }
            }
        }

        /// <summary>
        /// Removes all waypoints
        /// </summary>
        public void ClearWaypoints()
        {
            _myInvokeScript("clearWaypoints");
        }

        /// <summary>
        /// Creates a route with waypoints along path and produces driving instructions.
        /// Route's resulting statistics are obtained after createStatisticsControl event
        /// </summary>
        public void Route()
        {
            // true asks the page to route through waypoints; RouteOnly passes false.
            _myInvokeScript("route", true);
        }

        /// <summary>
        /// Creates a route WITHOUT waypoints along path and produces driving instructions
        /// Route's resulting statistics are obtained after createStatisticsControl event
        /// </summary>
        public void RouteOnly()
        {
            _myInvokeScript("route", false);
        }

        /// <summary>
        /// Creates a route WITHOUT waypoints along path and produces driving instructions
        /// Route's resulting statistics are obtained after createStatisticsControl event
        /// </summary>
        public void RouteOnly(string color)
        {
            _myInvokeScript("routeWithColor", false, color);
        }

        public void SetContextMenu(string contextType, string menuItems)
        {
            _myInvokeScript("setContextMenu", contextType, menuItems);
        }

        public void SetDrawingOptions(string hexColor, decimal opacity)
        {
            _myInvokeScript("setDrawingOptions", hexColor, opacity);
        }

        public void CreateAndShowDrawingManagerForPolygons()
        {
            _myInvokeScript("showDrawingManagerOnMap");
        }

        public string ValidateParentRelationship()
        {
            object o = _myInvokeScript("validateParentRelationship");
            return o.ToString();
        }

        public string ValidateChildRelationship()
        {
            object o = _myInvokeScript("validateChildRelationship");
            return o.ToString();
        }

        public void SetCurrentZone(string zone)
        {
            _myInvokeScript("setCurrentZone", zone);
        }

        public void ValidateAllPolygons(string zoneCode)
        {
            _myInvokeScript("validateAllPolygons", zoneCode);
        }

        public string GetPolygonVertices(string zoneCode)
        {
            object o = _myInvokeScript("getPolygonCoordinates", zoneCode);
            return o.ToString();
        }

        public void CreatePolygon(string coordinates, string hexColor, string code, string name, bool edit, bool drag, string parent)
        {
            // put "false" for last field (islast)
            _myInvokeScript("createPolygon", coordinates, hexColor, false, code, name, edit, drag, parent, false);
        }

        public void CreatePolygon(string coordinates, string hexColor, bool showDashLine, string code, string name, bool edit, bool drag, string parent)
        {
            _myInvokeScript("createPolygon", coordinates, hexColor, showDashLine, code, name, edit, drag, parent, false);
        }

        public void CreatePolygon(string coordinates, string hexColor, bool showDashLine, string code, string name, bool edit, bool drag, string parent, bool islast)
        {
            _myInvokeScript("createPolygon", coordinates, hexColor, showDashLine, code, name, edit, drag, parent, islast);
        }

        public void ShowAllPolygons(bool show)
        {
            _myInvokeScript("showAllPolygons", show);
        }

        public void ShowPolygonOnMap(string zoneCode, bool show)
        {
            _myInvokeScript("showPolygonOnMap", zoneCode, show);
        }

        public void DeletePolygon(string zoneCode)
        {
            _myInvokeScript("removePolygon", zoneCode);
        }

        /// <summary>
        /// Draws a polyline connecting select points
        /// </summary>
        public void DrawPolyline(int startIndex, DataView view, string color)
        {
            // Same 1-based window as the marker batches. The result looks like
            // "43.65,-79.38;43.66,-79.39", with the trailing semicolon removed before sending.
            int endIndex = startIndex + MAXWAYPOINTS;
            if (endIndex > view.Count) { endIndex = view.Count; }

            string coordinates = "";

            for (int i = startIndex; i <= endIndex; i++)
            {
                DataRowView row = view[i - 1];

                // Uses the current culture's decimal text, which the page must be able to read.
                coordinates += row["CM04_LATT"].ToString() + "," + row["CM04_LONG"].ToString() + ";";
            }
            _myInvokeScript("drawPolyline", coordinates.Substring(0, coordinates.Length - 1), color);
        }

        /// <summary>
        /// Draws a dashed polyline connecting all points
        /// </summary>
        public void DrawDottedPolyline(List<Coordinate> coordinates, string color)
        {
            // An empty list sends nothing; the guard keeps Substring from getting a negative
            // length.
            if (coordinates.Count > 0)
            {
                string serializedCoordinates = "";

                foreach (Coordinate c in coordinates)
                {
                    // Produces "lat,lng;" for each point; the final semicolon is cut below.
                    serializedCoordinates += c.Latitude + "," + c.Longitude + ";";
                }
                _myInvokeScript("drawDottedPolyline", serializedCoordinates.Substring(0, serializedCoordinates.Length - 1), color);
            }
        }

        public void CreateBreadcrumbTrailStats(bool show, decimal time, decimal distance)
        {
            _myInvokeScript("createBreadcrumbTrailStats", show, time, distance);
        }

        public decimal GetBreadcrumbTrailDistance()
        {
            object o = _myInvokeScript("getBreadcrumbTrailDistance");
            // Expects a numeric result from the page; null or non-numeric text makes this throw.
            return Decimal.Parse(o.ToString());
        }

        public void ClearPolylines()
        {
            _myInvokeScript("clearPolylines");
        }

        #endregion Public methods


    }
}
