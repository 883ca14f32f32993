// Stand-in for the MapPoint ActiveX control wrapper (namespace AxMapPoint). A plain Windows Forms
// control that holds the current MapPoint.Map and draws its pushpins, drive-time zones and route
// on an equirectangular view; it raises the control events TxMapPoint listens to.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AxMapPoint
{
	/// <summary>
	/// Paints the active map itself on a flat latitude-longitude view instead of showing MapPoint's
	/// rendered map. Drive-time zones are circles: each radius is turned from distance into degrees
	/// using the length of one degree of latitude. The route is straight lines between waypoints in
	/// order. Pushpins are 8-pixel dots, red when selected, labelled with the name and, for
	/// balloons, the note.
	/// </summary>
	public class _IMappointCtrlEvents_SelectionChangeEvent
	{
		public object pNewSelection;
		public object pOldSelection;
		public _IMappointCtrlEvents_SelectionChangeEvent(object pNewSelection, object pOldSelection)
		{
			this.pNewSelection = pNewSelection;
			this.pOldSelection = pOldSelection;
		}
	}

	public class _IMappointCtrlEvents_BeforeClickEvent
	{
		public int button;
		public int shift;
		public int x;
		public int y;
		public bool cancel;
		public _IMappointCtrlEvents_BeforeClickEvent(int button, int shift, int x, int y, bool cancel)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
			this.cancel = cancel;
		}
	}

	public class _IMappointCtrlEvents_RouteAfterCalculateEvent
	{
		public MapPoint.Route pRoute;
		public _IMappointCtrlEvents_RouteAfterCalculateEvent(MapPoint.Route pRoute) { this.pRoute = pRoute; }
	}

	public class _IMappointCtrlEvents_RouteAfterOptimizeEvent
	{
		public MapPoint.Route pRoute;
		public _IMappointCtrlEvents_RouteAfterOptimizeEvent(MapPoint.Route pRoute) { this.pRoute = pRoute; }
	}

	public delegate void _IMappointCtrlEvents_SelectionChangeEventHandler(object sender, _IMappointCtrlEvents_SelectionChangeEvent e);
	public delegate void _IMappointCtrlEvents_BeforeClickEventHandler(object sender, _IMappointCtrlEvents_BeforeClickEvent e);
	public delegate void _IMappointCtrlEvents_RouteAfterCalculateEventHandler(object sender, _IMappointCtrlEvents_RouteAfterCalculateEvent e);
	public delegate void _IMappointCtrlEvents_RouteAfterOptimizeEventHandler(object sender, _IMappointCtrlEvents_RouteAfterOptimizeEvent e);

	public class AxMappointControl : Control
	{
		private MapPoint.Map _activeMap;

		public event EventHandler AfterRedraw;
		public event _IMappointCtrlEvents_SelectionChangeEventHandler SelectionChange;
		public event _IMappointCtrlEvents_BeforeClickEventHandler BeforeClick;
		public event _IMappointCtrlEvents_RouteAfterCalculateEventHandler RouteAfterCalculate;
		public event _IMappointCtrlEvents_RouteAfterOptimizeEventHandler RouteAfterOptimize;

		public MapPoint.GeoUnits Units { get; set; }
		public MapPoint.GeoPaneState PaneState { get; set; }

		public MapPoint.Map ActiveMap
		{
			get { return _activeMap; }
		}

		public AxMappointControl()
		{
			this.BackColor = Color.FromArgb(234, 240, 226);
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// The template argument is ignored, so every new map starts from the same fixed view
		/// whatever region or template is asked for.
		/// </summary>
		public MapPoint.Map NewMap(object template)
		{
			_activeMap = new MapPoint.Map(this);
			Invalidate();
			return _activeMap;
		}

		public void CloseMap()
		{
			_activeMap = null;
			Invalidate();
		}

		internal void RaiseSelectionChange(object newSelection, object oldSelection)
		{
			if (SelectionChange != null)
				SelectionChange(this, new _IMappointCtrlEvents_SelectionChangeEvent(newSelection, oldSelection));
			Invalidate();
		}

		/// <summary>
		/// Tells listeners that the active route was worked out again (after waypoints changed).
		/// </summary>
		public void CalculateRoute(bool optimize)
		{
			if (_activeMap == null)
				return;
			if (optimize && RouteAfterOptimize != null)
				RouteAfterOptimize(this, new _IMappointCtrlEvents_RouteAfterOptimizeEvent(_activeMap.ActiveRoute));
			if (RouteAfterCalculate != null)
				RouteAfterCalculate(this, new _IMappointCtrlEvents_RouteAfterCalculateEvent(_activeMap.ActiveRoute));
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int button = e.Button == MouseButtons.Left ? 1 : (e.Button == MouseButtons.Right ? 2 : 4);
			_IMappointCtrlEvents_BeforeClickEvent click = new _IMappointCtrlEvents_BeforeClickEvent(button, (int)(Control.ModifierKeys) >> 16, e.X, e.Y, false);
			if (BeforeClick != null)
				BeforeClick(this, click);
			if (!click.cancel && _activeMap != null)
			{
				// The control's own click selects the pushpin under the pointer, if any.
				foreach (object hit in _activeMap.ObjectsFromPoint(e.X, e.Y))
				{
					((MapPoint.Pushpin)hit).Select();
					break;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_activeMap != null)
			{
				Graphics g = e.Graphics;
				foreach (MapPoint.Shape s in _activeMap.Shapes)
				{
					int x = _activeMap.LocationToX(s.Center);
					int y = _activeMap.LocationToY(s.Center);
					double degrees = s.Radius / (_activeMap.Distance(_activeMap.GetLocation(0, 0, 0), _activeMap.GetLocation(1, 0, 0)));
					int r = (int)(degrees / _activeMap.SpanDegrees * Math.Max(1, Width));
					g.DrawEllipse(Pens.SteelBlue, x - r, y - r, 2 * r, 2 * r);
				}
				MapPoint.Waypoint last = null;
				foreach (MapPoint.Waypoint w in _activeMap.ActiveRoute.Waypoints)
				{
					if (last != null)
						g.DrawLine(Pens.Purple, _activeMap.LocationToX(last.Location), _activeMap.LocationToY(last.Location), _activeMap.LocationToX(w.Location), _activeMap.LocationToY(w.Location));
					last = w;
				}
				foreach (MapPoint.DataSet ds in _activeMap.DataSets)
				{
					MapPoint.Recordset rs = ds.QueryAllRecords();
					while (!rs.EOF)
					{
						MapPoint.Pushpin p = rs.Pushpin;
						int x = _activeMap.LocationToX(p.Location);
						int y = _activeMap.LocationToY(p.Location);
						g.FillEllipse(p == _activeMap.Selection ? Brushes.Red : Brushes.DarkBlue, x - 4, y - 4, 8, 8);
						if (p.BalloonState != MapPoint.GeoBalloonState.geoDisplayNone)
							g.DrawString(p.BalloonState == MapPoint.GeoBalloonState.geoDisplayBalloon && p.Note != "" ? p.Name + "\n" + p.Note : p.Name, Font, Brushes.Black, x + 6, y - 6);
						rs.MoveNext();
					}
				}
			}
			if (AfterRedraw != null)
				AfterRedraw(this, EventArgs.Empty);
		}
	}
}
