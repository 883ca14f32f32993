// Stand-in for the MapPoint object model (namespace MapPoint) that TxInterface.TxMapPoint and
// JalreRa's ucWOMap use. Only the members they call. Pushpins, data sets and routes are kept in
// memory; distances are great-circle distances; there is no address geocoder, so address finds
// come back with no results.
using System;
using System.Collections;
using System.Collections.Generic;

namespace MapPoint
{
	/// <summary>
	/// Holds every pushpin, data set, waypoint and zone in plain lists on one Map, which marks
	/// itself unsaved and asks the control to repaint whenever they change. Unlike MapPoint, routes
	/// do not follow roads: Route adds great-circle legs between waypoints in the order given and
	/// turns that distance into driving time at a fixed speed. Drive-time zones likewise become
	/// circles of that speed times the time rather than road-based areas.
	/// </summary>
	public enum GeoUnits { geoMiles = 0, geoKilometers = 1 }
	public enum GeoMapRegion { geoMapNorthAmerica = 1, geoMapEurope = 2 }
	public enum GeoCountry { geoCountryCanada = 39, geoCountryUnitedStates = 244 }
	public enum GeoFindState { geoFindDefault = 0, geoFindAddress = 1 }
	public enum GeoFindResultsQuality { geoAllResultsValid = 0, geoFirstResultGood = 1, geoAmbiguousResults = 2, geoNoGoodResult = 3, geoNoResults = 4 }
	public enum GeoBalloonState { geoDisplayNone = 0, geoDisplayName = 1, geoDisplayBalloon = 2 }
	public enum GeoPaneState { geoPaneNone = 0, geoPaneLegend = 1, geoPaneRoutePlanner = 2, geoPaneNearbyPlaces = 3 }

	public class Location
	{
		public double Latitude { get; private set; }
		public double Longitude { get; private set; }
		public double Altitude { get; private set; }
		public string Name { get; set; }

		internal Location(double latitude, double longitude, double altitude)
		{
			Latitude = latitude;
			Longitude = longitude;
			Altitude = altitude;
			Name = "";
		}
	}

	public class Symbol
	{
		public short ID { get; private set; }
		public string Name { get; private set; }
		internal Symbol(short id, string name) { ID = id; Name = name; }
	}

	/// <summary>
	/// Symbols added from image files get ids from 256 up; lower ids are the built-in symbols.
	/// </summary>
	public class Symbols : IEnumerable
	{
		private readonly List<Symbol> _list = new List<Symbol>();
		public int Count { get { return _list.Count; } }

		public Symbol Add(string fileName)
		{
			if (!System.IO.File.Exists(fileName))
				throw new System.IO.FileNotFoundException("Symbol file not found", fileName);
			Symbol s = new Symbol((short)(256 + _list.Count), System.IO.Path.GetFileName(fileName));
			_list.Add(s);
			return s;
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	public class Pushpin
	{
		private readonly Map _map;
		internal DataSet _parent;

		public string Name { get; set; }
		public string Note { get; set; }
		public Location Location { get; private set; }
		public short Symbol { get; set; }
		public GeoBalloonState BalloonState { get; set; }
		public DataSet Parent { get { return _parent; } }

		internal Pushpin(Map map, Location location, string name)
		{
			_map = map;
			Location = location;
			Name = name ?? "";
			Note = "";
		}

		public void MoveTo(DataSet target)
		{
			if (_parent != null)
				_parent._pins.Remove(this);
			_parent = target;
			target._pins.Add(this);
			_map.Changed();
		}

		public void Delete()
		{
			if (_parent != null)
				_parent._pins.Remove(this);
			_parent = null;
			if (_map.Selection == this)
				_map.Selection = null;
			_map.Changed();
		}

		public void Select()
		{
			_map.Select(this);
		}
	}

	public class DataSet
	{
		private readonly Map _map;
		internal readonly List<Pushpin> _pins = new List<Pushpin>();

		public string Name { get; set; }
		public short Symbol
		{
			get { return _symbol; }
			set
			{
				_symbol = value;
				foreach (Pushpin p in _pins)
					p.Symbol = value;
				_map.Changed();
			}
		}
		private short _symbol;

		public int RecordCount { get { return _pins.Count; } }

		internal DataSet(Map map, string name)
		{
			_map = map;
			Name = name;
		}

		public Recordset QueryAllRecords()
		{
			return new Recordset(new List<Pushpin>(_pins));
		}

		public void ZoomTo()
		{
			_map.ZoomToPins(_pins);
		}

		public void Delete()
		{
			foreach (Pushpin p in _pins.ToArray())
				p.Delete();
			_map.DataSets._list.Remove(this);
			_map.Changed();
		}
	}

	public class DataSets : IEnumerable
	{
		private readonly Map _map;
		internal readonly List<DataSet> _list = new List<DataSet>();

		internal DataSets(Map map) { _map = map; }

		public int Count { get { return _list.Count; } }

		public DataSet AddPushpinSet(string name)
		{
			DataSet ds = new DataSet(_map, name);
			_list.Add(ds);
			return ds;
		}

		internal DataSet Find(string name)
		{
			foreach (DataSet ds in _list)
				if (ds.Name == name)
					return ds;
			return null;
		}

		public void ZoomTo()
		{
			List<Pushpin> all = new List<Pushpin>();
			foreach (DataSet ds in _list)
				all.AddRange(ds._pins);
			_map.ZoomToPins(all);
		}

		public IEnumerator GetEnumerator() { return _list.ToArray().GetEnumerator(); }
	}

	/// <summary>
	/// Forward-only cursor over the pushpins of a data set, taken when it was queried.
	/// </summary>
	public class Recordset
	{
		private readonly List<Pushpin> _pins;
		private int _pos;

		internal Recordset(List<Pushpin> pins) { _pins = pins; }

		public bool EOF { get { return _pos >= _pins.Count; } }
		public Pushpin Pushpin { get { return EOF ? null : _pins[_pos]; } }
		public void MoveFirst() { _pos = 0; }
		public void MoveNext() { if (!EOF) _pos++; }
	}

	public class FindResults : IEnumerable
	{
		private readonly ArrayList _items = new ArrayList();

		internal FindResults(IEnumerable items)
		{
			foreach (object o in items)
				_items.Add(o);
		}

		public int Count { get { return _items.Count; } }

		public GeoFindResultsQuality ResultsQuality
		{
			get { return _items.Count == 0 ? GeoFindResultsQuality.geoNoResults : (_items.Count == 1 ? GeoFindResultsQuality.geoFirstResultGood : GeoFindResultsQuality.geoAmbiguousResults); }
		}

		public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
	}

	public class Waypoint
	{
		public string Name { get; set; }
		public Location Location { get; private set; }
		internal Waypoint(Location location, string name) { Location = location; Name = name ?? ""; }
	}

	public class Waypoints : IEnumerable
	{
		internal readonly List<Waypoint> _list = new List<Waypoint>();
		public int Count { get { return _list.Count; } }

		public Waypoint Add(object target, string name)
		{
			Location loc = target is Pushpin ? ((Pushpin)target).Location : (Location)target;
			Waypoint w = new Waypoint(loc, name ?? (target is Pushpin ? ((Pushpin)target).Name : ""));
			_list.Add(w);
			return w;
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	/// <summary>
	/// Route through the waypoints in order: Distance is the sum of the legs in the map's units,
	/// DrivingTime the same legs at 30 mph (or 50 km/h), in days as MapPoint gives it.
	/// </summary>
	public class Route
	{
		private readonly Map _map;
		public Waypoints Waypoints { get; private set; }

		internal Route(Map map) { _map = map; Waypoints = new Waypoints(); }

		public double Distance
		{
			get
			{
				double d = 0;
				for (int i = 1; i < Waypoints._list.Count; i++)
					d += _map.Distance(Waypoints._list[i - 1].Location, Waypoints._list[i].Location);
				return d;
			}
		}

		public double DrivingTime
		{
			get
			{
				double speedPerHour = _map.Units == GeoUnits.geoMiles ? 30.0 : 50.0;
				return Distance / speedPerHour / 24.0;
			}
		}

		public void Clear() { Waypoints._list.Clear(); }
	}

	/// <summary>
	/// Drive-time zones are kept as circles: the distance covered at route speed in the time given
	/// (days).
	/// </summary>
	public class Shape
	{
		public Location Center { get; private set; }
		public double Radius { get; private set; }
		internal Shape(Location center, double radius) { Center = center; Radius = radius; }
	}

	public class Shapes : IEnumerable
	{
		private readonly Map _map;
		internal readonly List<Shape> _list = new List<Shape>();
		internal Shapes(Map map) { _map = map; }
		public int Count { get { return _list.Count; } }

		public Shape AddDrivetimeZone(Location center, double time)
		{
			double speedPerHour = _map.Units == GeoUnits.geoMiles ? 30.0 : 50.0;
			Shape s = new Shape(center, time * 24.0 * speedPerHour);
			_list.Add(s);
			_map.Changed();
			return s;
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	/// <summary>
	/// One map: its data sets, symbols, route and the view (centre and span in degrees) that the
	/// control draws on an equirectangular projection.
	/// </summary>
	public class Map
	{
		private readonly AxMapPoint.AxMappointControl _control;
		private object _selection;

		public bool AllowEdgePan { get; set; }
		public bool Saved { get; set; }
		public DataSets DataSets { get; private set; }
		public Symbols Symbols { get; private set; }
		public Shapes Shapes { get; private set; }
		public Route ActiveRoute { get; private set; }

		internal double CenterLatitude = 45.0;
		internal double CenterLongitude = -95.0;
		internal double SpanDegrees = 60.0;

		internal Map(AxMapPoint.AxMappointControl control)
		{
			_control = control;
			AllowEdgePan = true;
			DataSets = new DataSets(this);
			Symbols = new Symbols();
			Shapes = new Shapes(this);
			ActiveRoute = new Route(this);
			Saved = true;
		}

		internal GeoUnits Units { get { return _control.Units; } }

		public object Selection
		{
			get { return _selection; }
			set { _selection = value; }
		}

		internal void Select(object item)
		{
			object old = _selection;
			_selection = item;
			_control.RaiseSelectionChange(item, old);
		}

		internal void Changed()
		{
			Saved = false;
			_control.Invalidate();
		}

		public Location GetLocation(double latitude, double longitude, double altitude)
		{
			return new Location(latitude, longitude, altitude);
		}

		public Pushpin AddPushpin(Location atLocation, string name)
		{
			DataSet ds = DataSets.Find("My Pushpins") ?? DataSets.AddPushpinSet("My Pushpins");
			Pushpin p = new Pushpin(this, atLocation, name);
			p._parent = ds;
			ds._pins.Add(p);
			Changed();
			return p;
		}

		public Pushpin FindPushpin(string name)
		{
			foreach (DataSet ds in DataSets._list)
				foreach (Pushpin p in ds._pins)
					if (p.Name == name)
						return p;
			return null;
		}

		/// <summary>
		/// No geocoder stands behind this stand-in: every address search finds nothing.
		/// </summary>
		public FindResults FindAddressResults(string street, string city, string otherCity, string region, string postalCode, object country)
		{
			return new FindResults(new object[0]);
		}

		/// <summary>
		/// Without a geocoder the find dialog has nothing to offer and returns no object.
		/// </summary>
		public object ShowFindDialog(string text, GeoFindState findState, int hWndParent, bool autoConfirmExactMatch)
		{
			return null;
		}

		/// <summary>
		/// Great-circle distance in the control's units.
		/// </summary>
		public double Distance(Location startLocation, Location endLocation)
		{
			double radius = Units == GeoUnits.geoMiles ? 3958.8 : 6371.0;
			double lat1 = startLocation.Latitude * Math.PI / 180.0;
			double lat2 = endLocation.Latitude * Math.PI / 180.0;
			double dLat = lat2 - lat1;
			double dLon = (endLocation.Longitude - startLocation.Longitude) * Math.PI / 180.0;
			double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			return 2 * radius * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
		}

		public int LocationToX(Location loc)
		{
			double degPerPixel = SpanDegrees / Math.Max(1, _control.Width);
			return (int)Math.Round(_control.Width / 2.0 + (loc.Longitude - CenterLongitude) / degPerPixel);
		}

		public int LocationToY(Location loc)
		{
			double degPerPixel = SpanDegrees / Math.Max(1, _control.Width);
			return (int)Math.Round(_control.Height / 2.0 - (loc.Latitude - CenterLatitude) / degPerPixel);
		}

		/// <summary>
		/// Pushpins drawn within 6 pixels of the point.
		/// </summary>
		public FindResults ObjectsFromPoint(int x, int y)
		{
			// Only pushpins are looked for, unlike MapPoint, which also returns places and other
			// objects at the point; the control's click handling casts each hit to Pushpin on that
			// basis.
			ArrayList hits = new ArrayList();
			foreach (DataSet ds in DataSets._list)
				foreach (Pushpin p in ds._pins)
					if (Math.Abs(LocationToX(p.Location) - x) <= 6 && Math.Abs(LocationToY(p.Location) - y) <= 6)
						hits.Add(p);
			return new FindResults(hits);
		}

		internal void ZoomToPins(List<Pushpin> pins)
		{
			if (pins.Count == 0)
				return;
			double minLat = 90, maxLat = -90, minLon = 180, maxLon = -180;
			foreach (Pushpin p in pins)
			{
				minLat = Math.Min(minLat, p.Location.Latitude);
				maxLat = Math.Max(maxLat, p.Location.Latitude);
				minLon = Math.Min(minLon, p.Location.Longitude);
				maxLon = Math.Max(maxLon, p.Location.Longitude);
			}
			CenterLatitude = (minLat + maxLat) / 2;
			CenterLongitude = (minLon + maxLon) / 2;
			// A margin of a fifth around the pins; one pin alone gets a span of 0.05 degrees.
			SpanDegrees = Math.Max(0.05, Math.Max(maxLat - minLat, maxLon - minLon) * 1.2);
			_control.Invalidate();
		}

		/// <summary>
		/// Puts the drawn map on the clipboard as a bitmap.
		/// </summary>
		public void CopyMap()
		{
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(Math.Max(1, _control.Width), Math.Max(1, _control.Height)))
			{
				_control.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, b.Width, b.Height));
				System.Windows.Forms.Clipboard.SetImage(b);
			}
		}
	}
}
