using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.Data;
using TxInterface;

namespace TxInterface
{
	/// <summary>
	/// Class containing all necessary functions for adding the Mappoint object to a
	/// user control.
	/// </summary>
	public partial class TxMapPoint : AxMapPoint.AxMappointControl
	{
		[DllImport("User32.Dll", EntryPoint="PostMessage")]
		public static extern IntPtr PostMessage(int _WindowHandler,int msg,int wParam, int lParam);
		
		[DllImport("user32.dll", EntryPoint="FindWindow")]
		private static extern int FindWindow(string _ClassName, string _WindowName);
		[DllImport("user32.dll", EntryPoint="SendMessage")]//sending to Msg
		private static extern int SendMessage(int _WindowHandler, int msg, int wparam, int lparam);
		private const int WM_COMMAND = 0x0111;

		public delegate void OnRequestVolumeHandler(object sender, TxMapPoint.OnRequestVolumeEventArgs e);

		private TxMapPoint.OnRequestVolumeHandler _onRequestVolume;
		public event TxMapPoint.OnRequestVolumeHandler OnRequestVolume
		{
			add { _onRequestVolume += value;}
			remove { _onRequestVolume -= value;}
		}
		public class OnRequestVolumeEventArgs : EventArgs
		{
			private string _strVolume;
			private int _nMins;

			public OnRequestVolumeEventArgs(string Volume, int CallTimes)
			{
				_strVolume = Volume;
				_nMins = CallTimes;
			}
			public string strVolume
			{
				get { return _strVolume; }
				set { _strVolume = value; }
			}
			public int nMins
			{
				get { return _nMins; }
				set { _nMins = value; }
			}
		}

		//Object to Hold Mapping Object
		private System.ComponentModel.Container components = null;
		private bool _m_bVerbose = false;
		private MapPoint.Map _m_curMap = null;
		private ArrayList _m_dataSetAL = new ArrayList();
		private MapPoint.FindResults _m_lastResults = null;
		private IEnumerator _m_iEnum = null;
		private bool _bClearBalloonsOnSelect = false;
		private bool _bDisposing = false;

		private Routing.ucRouteStats _ucRouteStats = null;
		private bool _bStartOnRoute = false;

		private short _nCountSymbols = 0;
		private short[] _nSymbols = new short[256];
		private int seed = 0;

		private Font font = new System.Drawing.Font("Arial", 11, FontStyle.Bold | FontStyle.Italic);
		private Hashtable defaultIDs = new Hashtable();
		private bool useDefaultIcons = true;

		#region Constructors/Destructors
		/// <summary>
		/// Constructor, just calls InitializeComponent.  InitializeComponent is where
		/// it will actually do what you want when the user control is created.
		/// </summary>
		public TxMapPoint()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.AfterRedraw += new System.EventHandler(this.TxMapPoint_AfterRedraw);
			this.SelectionChange += new AxMapPoint._IMappointCtrlEvents_SelectionChangeEventHandler(this.TxMapPoint_SelectionChange);
			this.BeforeClick += new AxMapPoint._IMappointCtrlEvents_BeforeClickEventHandler(this.TxMapPoint_BeforeClick);
		}

		/// <summary
		/// Dispose the user control.  Requirement of the underlying framework.
		/// </summary
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The map is shut down before the designer components are disposed.
				_bDisposing = true;
				EndMapping();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.Name = "TxMapPoint";
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Accesses the current mapping environment.
		/// </summary>
		public MapPoint.Map CurrentMap
		{
			get{ return _m_curMap; }
		}

		/// <summary>
		/// Accesses the current unit of measurement of the mapping environment.
		/// </summary>
		public string MeasurementUnit
		{
			get
			{
				if (this.Units == MapPoint.GeoUnits.geoKilometers)
				{
					return "km";
				}
				else
				{
					return "miles";
				}
			}
		}
		/// <summary>
		/// Gets/Sets bool value of whether pushpin balloons are closed before selecting a pushpin
		/// </summary>
		public bool ClearBalloonsOnSelect
		{
			get { return _bClearBalloonsOnSelect; }
			set { _bClearBalloonsOnSelect = value; }
		}

		/// <summary>
		/// Enable/disable the control's edge panning capability.  Enabled by default.
		/// </summary>
		public bool EdgePan
		{
			get
			{
				// With no map, edge panning reports its enabled default.
				if( _m_curMap == null ) 
					return true;
				else
					return _m_curMap.AllowEdgePan;
			}
			set
			{
				if( _m_curMap != null )
					_m_curMap.AllowEdgePan = value;
			}
		}

		/// <summary>
		/// Enable/disable popups for errors that occur during mapping.  Set by default to false.
		/// </summary>
		public bool VerboseErrors
		{
			set
			{
				_m_bVerbose = value;
				// Enabling shows a dialog at once.
				if (_m_bVerbose)
					MelveZo.MessageDialogs.TxMessageDialog.Show("Verbose error checking enabled");
			}
		}
		#endregion

		#region Create/Destroy Mapping Environment
		/// <summary>
		/// Function that initializes the mapping environment.  
		/// </summary>
		/// <returns></returns>
		public MapPoint.Map StartMapping()
		{
			if (MelveZo.User.iCompanyCoun == 1)
			{
				// iCompanyCoun == 1 selects miles, anything else kilometres. MeasurementUnit reads
				// the same setting.
				this.Units = MapPoint.GeoUnits.geoMiles;
			}
			else
			{
				this.Units = MapPoint.GeoUnits.geoKilometers;
			}

            using (MelveZo.StatusDialog.LaunchStatus _lServer = new MelveZo.StatusDialog.LaunchStatus("Starting MapPoint"))
            {
                _m_curMap = NewMap(MapPoint.GeoMapRegion.geoMapNorthAmerica);

                if (_m_bVerbose && _m_curMap == null)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Could not create map.");
                }
                else
                {
                    this.Focus();
                    // Keeps the map flagged as unchanged, so closing it does not ask to save.
                    // Every change below sets this again for the same reason.
                    _m_curMap.Saved = true;
                }
            }

            this.Parent.Refresh();

            // Each call adds these handlers again. StartMappingQuietly never adds them, so route
            // stats do not follow route events after a quiet start.
            this.RouteAfterCalculate += new AxMapPoint._IMappointCtrlEvents_RouteAfterCalculateEventHandler(this.TxMapPoint_RouteAfterCalculate);
            this.RouteAfterOptimize += new AxMapPoint._IMappointCtrlEvents_RouteAfterOptimizeEventHandler(this.TxMapPoint_RouteAfterOptimize);
            LoadDefaultPushPins();

            return _m_curMap;
        }

        public void CreateNewMap()
        {
            // Unlike the start methods, this leaves Units, Saved and the default pushpin symbols
            // as they are.
            _m_curMap = NewMap(MapPoint.GeoMapRegion.geoMapNorthAmerica);
        }

        public MapPoint.Map StartMappingQuietly()
		{
			if (MelveZo.User.iCompanyCoun == 1)
			{
				this.Units = MapPoint.GeoUnits.geoMiles;
			}
			else
			{
				this.Units = MapPoint.GeoUnits.geoKilometers;
			}
			//Generate new Map
			_m_curMap = NewMap(MapPoint.GeoMapRegion.geoMapNorthAmerica);
			
			if (_m_bVerbose && _m_curMap == null)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("Could not create map.");
			}
			else
			{
				//Set Focus to Map
				this.Focus();
				_m_curMap.Saved = true;
			}
			//adjust look as required
			this.Parent.Refresh(); 

			LoadDefaultPushPins();
			return _m_curMap;
		}
		
		/// <summary>
		/// Closes the current mapping environment
		/// </summary>
		public void EndMapping()
		{
			if (_m_curMap == null)
				return;

            using (MelveZo.StatusDialog.LaunchStatus _lServer = new MelveZo.StatusDialog.LaunchStatus("Shutting Down MapPoint"))
            {
                try
                {
                    _m_curMap.Saved = true;
                    CloseMap();
                    _m_curMap = null;
                    if (!_bDisposing)
                        this.Dispose();
                }
                catch
                {
                    if (_m_bVerbose)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("Could not shut down mapping.  It was probably already stopped or not started properly.");
                }
            }
        }
		#endregion

		#region Dataset and Pushpin Functions
		/// <summary>
		/// Adds a new dataset, an array list is kept for direct access to the specific datasets
		/// </summary>
		/// <param name="strName"></param>
		public bool AddDataSet(string strName)
		{
			
			// Verbose mode is off only while _FindDataSet runs. It is restored on both paths
			// before any message here, and a duplicate name returns false.
			bool bSavedVerbose = _m_bVerbose;
			_m_bVerbose = false;
			if (_FindDataSet(strName) != null)
			{
				_m_bVerbose = bSavedVerbose;
				if (_m_bVerbose)
					MelveZo.MessageDialogs.TxMessageDialog.Show("Dataset " + strName + " already exists");
				return false;
			}
			
			_m_bVerbose = bSavedVerbose;
			MapPoint.DataSet dsNew = _m_curMap.DataSets.AddPushpinSet(strName);
			
			if (dsNew == null)
			{
				if (_m_bVerbose)
					MelveZo.MessageDialogs.TxMessageDialog.Show("Could not create pushpin set " + strName);
				return false;
			}
			
			_m_dataSetAL.Add(dsNew);
			_m_curMap.Saved = true;
			return true;
		}

		/// <summary>
		/// Deletes and replaces a dataset
		/// </summary>
		/// <param name="strName"></param>
		public void EmptyDataSet(string strName)
		{
			MapPoint.DataSet dsTemp = _FindDataSet(strName);
			if (dsTemp != null)
			{
				// The list entry is removed before Delete so it never points at a deleted set.
				// Callers holding the old DataSet object now hold a deleted one.
				_m_dataSetAL.Remove(dsTemp);
				dsTemp.Delete();
				// The recreated set has the default symbol, so SetPushpinSymbol must be applied
				// again.
				AddDataSet(strName);
			}
			else
			{
				AddDataSet(strName);
				if (_m_bVerbose)
					MelveZo.MessageDialogs.TxMessageDialog.Show("Could not find dataset");
			}
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Zooms to a particular dataset.  If no dataset is found or there are no pushpins
		/// in the dataset, nothing is changed
		/// </summary>
		/// <param name="strDataSet"></param>
		public void ZoomToFit(string strDataSet)
		{
			try
			{
				if (strDataSet == null)
				{
					// A null name zooms to all datasets. An empty dataset leaves the view
					// unchanged, and errors are ignored.
					if (_m_curMap.DataSets.Count > 0)
						_m_curMap.DataSets.ZoomTo();					
				}
				else
				{
					MapPoint.DataSet dsCur = null;
					dsCur = _FindDataSet(strDataSet);
					if (dsCur == null)
					{
						if (_m_bVerbose)
							MelveZo.MessageDialogs.TxMessageDialog.Show("Dataset " + strDataSet + " already exists");
						return;
					}

					if (dsCur.RecordCount > 0)
						dsCur.ZoomTo();
				}
			}
			catch
			{
			}
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Adds a new pushpin to a layer.  If a layer is not specified, then the pushpin
		/// will not be on any layer.  Layers are specified by datasets.
		/// </summary>
		/// <param name="strDataSet">Layer to put pushpin on, can be null</param>
		/// <param name="dLat">Latitude of pushpin</param>
		/// <param name="dLong">Longitude of pushpin</param>
		/// <param name="strName">Name of pushpin</param>
		/// <param name="strNotes">Notes of pushpin</param>
		/// <returns>the pushpin object created</returns>
		public MapPoint.Pushpin AddPushpin(string strDataSet, double dLat, double dLong, string strName, string strNotes)
		{
			return _AddPushpin(strDataSet, dLat, dLong, strName, strNotes, PushPinType.Default);
		}

		/// <summary>
		/// Adds a pushpin to a layer, but allows you to specify an icon type when adding the pushpin.
		/// </summary>
		/// <param name="strDataSet"></param>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		/// <param name="strName"></param>
		/// <param name="strNotes"></param>
		/// <param name="pushType"></param>
		/// <returns></returns>
		public MapPoint.Pushpin AddPushpin(string strDataSet, double dLat, double dLong, string strName, string strNotes, PushPinType pushType)
		{
			return _AddPushpin(strDataSet, dLat, dLong, strName, strNotes, pushType);
		}
        /// <summary>
        /// Adds a pushpin to a layer, but allows you to specify an icon type when adding the pushpin.
        /// </summary>
        /// <param name="strDataSet"></param>
        /// <param name="dLat"></param>
        /// <param name="dLong"></param>
        /// <param name="strName"></param>
        /// <param name="strNotes"></param>
        /// <param name="pushType"></param>
        /// <returns></returns>
        public MapPoint.Pushpin AddPushpin(string strDataSet, double dLat, double dLong, string strName, string strNotes, int pushType)
		{
			// The int path has no try/catch and always sets a symbol, even for 0.
			return _AddPushpin(strDataSet, dLat, dLong, strName, strNotes, pushType);
		}

		/// <summary>
		/// Implements adding a pushpin
		/// </summary>
		/// <param name="strDataSet"></param>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		/// <param name="strName"></param>
		/// <param name="strNotes"></param>
		/// <returns></returns>
		private MapPoint.Pushpin _AddPushpin(string strDataSet, double dLat, double dLong, string strName, string strNotes, PushPinType pushType)
		{
			//Don't add a record to the map that the user can't see
			if (dLat == 0 || dLong == 0)
				return null;

			MapPoint.Pushpin Pin = null;
			try
			{    
				MapPoint.DataSet dsCur = null;

				if (strDataSet != null && strDataSet.Length > 0)
				{
					dsCur = _FindDataSet(strDataSet);
					if (dsCur == null)
					{
						if (_m_bVerbose)
							MelveZo.MessageDialogs.TxMessageDialog.Show("Could not find dataset " + strDataSet);
						return null;
					}
				}

				//Make pushpin and set attributes
				Pin = _m_curMap.AddPushpin(_m_curMap.GetLocation(dLat, dLong, 0), strName);
				Pin.Note = strNotes;
				// Values of 10000 and above index _nSymbols by value - 10000. After
				// LoadExtendedPushpins the array holds 100 entries, so only 10000 to 10099 are
				// valid, and call number n is 10000 + n - 1.
				if ((short) pushType > 9999)
				{
					Pin.Symbol = _nSymbols[(short)pushType - (short)PushPinType.CustomPushpin];
				}
				else if ((short) pushType != 0)
				{
					Pin.Symbol = GetDefaultPushpinByID((int)pushType);
				}
				
				//Set the dataset if not null
				if(dsCur != null)	
						Pin.MoveTo(dsCur);

				// Only the enum overload sets this. The int overload never marks a route start.
				if (pushType == PushPinType.RouteStart)
					_bStartOnRoute = true;
				_m_curMap.Saved = true;
			}//try
			catch (Exception)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("Longitude and Latitude are invalid coordinates!", "Mapping");
			}
			return Pin;
		}

		/// <summary>
		/// Implements adding a pushpin
		/// </summary>
		/// <param name="strDataSet"></param>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		/// <param name="strName"></param>
		/// <param name="strNotes"></param>
		/// <returns></returns>
		private MapPoint.Pushpin _AddPushpin(string strDataSet, double dLat, double dLong, string strName, string strNotes, int pushType)
		{
			//Don't add a record to the map that the user can't see
			if (dLat == 0 || dLong == 0)
				return null;

			MapPoint.DataSet dsCur = null;

			if (strDataSet != null && strDataSet.Length > 0)
			{
				dsCur = _FindDataSet(strDataSet);
				if (dsCur == null)
				{
					if (_m_bVerbose)
						MelveZo.MessageDialogs.TxMessageDialog.Show("Could not find dataset " + strDataSet);
					return null;
				}
			}

			//Make pushpin and set attributes
			MapPoint.Pushpin Pin = _m_curMap.AddPushpin(_m_curMap.GetLocation(dLat, dLong, 0), strName);
			Pin.Note = strNotes;
			Pin.Symbol = GetDefaultPushpinByID(pushType);

			//Set the dataset if not null
			if (dsCur != null)
				Pin.MoveTo(dsCur);

			_m_curMap.Saved = true;
			return Pin;
		}

		/// <summary>
		/// Deletes a pushpin object
		/// </summary>
		/// <param name="pushPin"></param>
		public void DeletePushpin(MapPoint.Pushpin pushPin)
		{
			try
			{
				if(pushPin != null) 
						pushPin.Delete();
			}
			catch
			{
			}
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Clears all pushpins in all datasets
		/// </summary>
		public void ClearPushpins()
		{
			foreach (MapPoint.DataSet ds in ActiveMap.DataSets)
			{
				MapPoint.Recordset rs = ds.QueryAllRecords();
				while (!rs.EOF)
				{
					rs.Pushpin.Delete();
					rs.MoveNext();
				}
			}
			_bStartOnRoute = false;
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Clears all nested Datasets
		/// </summary>
		public void ClearDataSets()
		{
			foreach (MapPoint.DataSet ds in ActiveMap.DataSets)
			{
				ds.Delete();
			}
			_bStartOnRoute = false;
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Clears only a particular dataset
		/// </summary>
		/// <param name="strDataSet"></param>
		public void ClearPushpinsFromDataSet(string strDataSet)
		{
			foreach (MapPoint.DataSet ds in ActiveMap.DataSets)
			{
				if (ds.Name == strDataSet)
				{
					MapPoint.Recordset rs = ds.QueryAllRecords();
					while(!rs.EOF)
					{
						rs.Pushpin.Delete();
						rs.MoveNext();
					}
					break;
				}
			}
			_m_curMap.Saved = true;
		}

		/// <summary>
		/// Clears all pushpins except for those in a given dataset
		/// </summary>
		/// <param name="strDataSet"></param>
		public void ClearPushpinsExceptDataSet(string strDataSet)
		{
			foreach (MapPoint.DataSet ds in ActiveMap.DataSets)
			{
				if (ds.Name != strDataSet)
				{
					MapPoint.Recordset rs = ds.QueryAllRecords();
					while(!rs.EOF)
					{
						rs.Pushpin.Delete();
						rs.MoveNext();
					}
				}
			}
			_m_curMap.Saved = true;
		}

		#endregion

		#region Address and Pushpin Search Functions

		/// <summary>
		/// Finds address results, falling back to an empty search if the lookup fails
		/// </summary>
		/// <param name="strStreet"></param>
		/// <param name="strCity"></param>
		/// <param name="strOtherCity"></param>
		/// <param name="strRegion"></param>
		/// <param name="strPostalCode"></param>
		/// <param name="geoCountry"></param>
		/// <returns></returns>
		public MapPoint.FindResults FindAddressResults(string strStreet, string strCity, string strOtherCity, string strRegion, string strPostalCode, MapPoint.GeoCountry geoCountry)
		{
			_m_curMap.Saved = true;
			try
			{
				return _m_curMap.FindAddressResults(strStreet, strCity, strOtherCity, strRegion, strPostalCode, geoCountry);
			}
			catch
			{
				// On failure, an empty Canada search is returned so callers still get a results
				// object.
				return _m_curMap.FindAddressResults("", "", "", "", "", MapPoint.GeoCountry.geoCountryCanada);
			}
		}

		/// <summary>
		/// Launches mappoint's find address dialog
		/// </summary>
		/// <param name="strAdd"></param>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		/// <returns></returns>
		public bool FindAddressDialog(string strAdd, ref double dLat, ref double dLong)
		{
			try
			{
				object result = _m_curMap.ShowFindDialog(strAdd, MapPoint.GeoFindState.geoFindAddress, 0, false);;
				if (result == null)
					return false;


				//Try to cast as pushpin
				MapPoint.Pushpin push = null;
				Boolean bCastError = false;
				try
				{	//cast as pushpin
					push = (MapPoint.Pushpin) result;
					// ShowFindDialog returns either a Pushpin or a Location. This raw Default does not
					// go through GetDefaultPushpinByID.
					push.Symbol = (short)PushPinType.Default;
					GetCoordinates(push.Location, ref dLat, ref dLong);
				}//try
				catch
				{
					bCastError = true;
				}
				//Try to cast as location, since pushpin didn't work
				if (bCastError)
				{
					try
					{
						MapPoint.Location push1 = (MapPoint.Location) result;
						GetCoordinates(push1, ref dLat, ref dLong);
					}//try
					catch
					{
						return false;
					}
				}
				_m_curMap.Saved = true;
				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Adds address record.  When finished successfully, one record will
		/// have been added.
		/// </summary>
		/// <param name="strAdd"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public MapPoint.Pushpin FindAddressPushpin(string strAdd, string strName)
		{
			try
			{
				object result = _m_curMap.ShowFindDialog(strAdd, MapPoint.GeoFindState.geoFindAddress, 0, false);;
				if (result == null)
					return null;

				//Try to cast as pushpin
				MapPoint.Pushpin push = null;
				Boolean bCastError = false;
				try
				{	//cast as pushpin
					push = (MapPoint.Pushpin) result;
				}//try
				catch
				{
					bCastError = true;
				}
				//Try to cast as location, since pushpin didn't work
				if (bCastError)
				{
					//bad casting failed, add pushpin the old fashined way
					try
					{
						MapPoint.Location ploc = (MapPoint.Location) result;
						double dLat = 0, dLong = 0;
						GetCoordinates(ploc, ref dLat, ref dLong);
						// An empty dataset name puts the pin on no layer.
						push = this.AddPushpin("", dLat, dLong, strName, strAdd);
					}
					catch{
						MelveZo.MessageDialogs.TxMessageDialog.Show("Couldn't identify pushpin object.");
					}//try
				}//if
				
				push.Symbol = GetDefaultPushpinByID( (int)PushPinType.Default );
				push.Name = strName;
				_m_curMap.Saved = true;
				return push;

			}//try
			catch (Exception err)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show(err.ToString());
			}//catch
			return null;
		}
		
		/// <summary>
		/// Adds address record.  When finished successfully, one record will
		/// have been added.
		/// </summary>
		/// <param name="strAdd"></param>
		/// <returns></returns>
		public MapPoint.Pushpin FindAddressPushpin(string strAdd)
		{
			_m_curMap.Saved = true;
			return FindAddressPushpin(strAdd, "");
		}

        /// <summary>
        /// Find address via specifications
        /// </summary>
        /// <param name="strStreet"></param>
        /// <param name="strCity"></param>
        /// <param name="strState"></param>
        /// <param name="strPostalCode"></param>
        /// <param name="strCountry"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public bool FindAddress(string strStreet, string strCity, string strState, string strPostalCode, string strCountry, ref int nCount)
		{
			strCountry = strCountry.ToUpper();
			// The country is compared after upper-casing. Anything but CANADA searches the United
			// States, and a null country throws here.
			if (strCountry == "CANADA")
			{
				_m_lastResults = _m_curMap.FindAddressResults(strStreet, strCity, null, strState, strPostalCode, MapPoint.GeoCountry.geoCountryCanada);
			}
			else 
			{
				_m_lastResults = _m_curMap.FindAddressResults(strStreet, strCity, null, strState, strPostalCode, MapPoint.GeoCountry.geoCountryUnitedStates);
			}
			// The count is set even when the first result is not good, but the enumerator is reset
			// only when it is.
			nCount = _m_lastResults.Count;
			if (_m_lastResults.ResultsQuality == MapPoint.GeoFindResultsQuality.geoFirstResultGood)
			{
				_m_iEnum = _m_lastResults.GetEnumerator();
				_m_curMap.Saved = true;
				return true;
			}
			_m_curMap.Saved = true;
			return false;
		}

		/// <summary>
		/// Grab the next found location from last results
		/// </summary>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		/// <returns></returns>
		public bool GetNextResult(ref double dLat, ref double dLong)
		{
			if (!_m_iEnum.MoveNext())
				return false;
			MapPoint.Location curLoc = (MapPoint.Location) _m_iEnum.Current;
			GetCoordinates(curLoc, ref dLat, ref dLong);	
			_m_curMap.Saved = true;
			// A coordinate of exactly 0 counts as no result.
			if (dLat == 0 || dLong == 0)
				return false;
			return true;
		}
		#endregion

		#region Coordinate Calculations

		/// <summary>
		/// Calculates coordinates for a current location
		/// </summary>
		/// <param name="cLoc"></param>
		/// <param name="dLat"></param>
		/// <param name="dLong"></param>
		public void GetCoordinates(MapPoint.Location cLoc, ref double dLat, ref double dLong)
		{
			// The map only exposes distances between locations, so both coordinates are rebuilt
			// from distances to fixed reference points.
			MapPoint.Location northPole = _m_curMap.GetLocation(90.0, 0.0, 0);
			MapPoint.Location eastPole = _m_curMap.GetLocation(0.0, -90.0, 0);

			double poleToPole = _m_curMap.Distance(_m_curMap.GetLocation(90.0, 0.0, 0), _m_curMap.GetLocation(-90.0, 0.0, 0));
			double haf = poleToPole / 2.0;
			double pi = 3.14159265358979;
			
			//First calculate latitude
			double northyDis = _m_curMap.Distance(northPole, cLoc);
			// Latitude comes from the fraction of the pole-to-pole distance travelled from the
			// north pole. Example: if poleToPole is 20000 and the point is 5000 from the pole, 90
			// - 180·5000/20000 = 45.
			double cLatR = 90.0 - (180.0 * northyDis / poleToPole);
			double latR = (cLatR / 180.0) * pi;

			double cosLatR = System.Math.Cos(latR);
			// Law of cosines on a sphere, solved for longitude: cos(c) = sin²(lat) +
			// cos²(lat)·cos(Δlon), where c is the angular distance from the point to (lat, 0). The
			// distance is scaled to radians by pi / poleToPole, so Y is cos(Δlon) measured from
			// the zero meridian.
			double Y = (System.Math.Cos(_m_curMap.Distance(_m_curMap.GetLocation(cLatR, 0.0, 0.0), cLoc) * 2 * pi / (2 * poleToPole)) - System.Math.Sin(latR) * System.Math.Sin(latR)) / (cosLatR * cosLatR);

			//calculating C
			double atanC;
			if (Y == 0)
			{
				atanC = 0;
			}
			else
			{
				// atan(-Y / sqrt(1 - Y²)) + 2·atan(1) is arccos(Y), giving an angle from 0 to pi.
				// Example: Y = 0.5 gives pi/3, which becomes 60 degrees below.
				atanC = System.Math.Atan(Y * -1.0 / System.Math.Sqrt(Y * -1.0 * Y + 1)) + 2.0 * System.Math.Atan(1.0);
			}

			//calculate Longitude
			double longR = 180.0 * atanC / pi;
			double eastDis = _m_curMap.Distance(eastPole, cLoc);
			// eastPole is at longitude -90. A point closer to it than half the pole-to-pole
			// distance is within 90 degrees of it, so it gets a negative longitude. Example: (0,
			// -45) is 45 degrees from it and comes out negative.
			if (eastDis < haf)
				longR = longR * -1.0;

			dLat = cLatR;
			dLong = longR;
			_m_curMap.Saved = true;
		}
		#endregion

		#region Find Dialog Launcher
		public string CreateFindDialogString(string strAddress, string strCity, string strState, string strCountry)
		{
			string sDialogText = "";//This is some weird polymorphic function overload where the FindDialog method uses a string variable for the first object.
			//Therefore, you need to enter the Address as the first argument in the ShowFindDialog, but need to have a comma in the Address to work (??)
			if (strAddress.Length > 0)
			{
				sDialogText += strAddress + ",";
			}
			else{ sDialogText += " ,";}

			if(strCity.Length > 0) 
			{
				sDialogText += strCity + ",";
			}
			if( strState.Length > 0)
			{
				sDialogText += strState + ",";
			}
			if( strCountry.Length > 0)
			{
				sDialogText += strCountry;
			}
			_m_curMap.Saved = true;
			// Example: ("1 Main St", "Austin", "TX", "") gives "1 Main St,Austin,TX,". An empty
			// address still starts with " ,". Null arguments throw.
			return sDialogText;
		}
		#endregion

		#region Cursor Style

		/// <summary>
		/// Sets the cursor to a finger-icon
		/// </summary>
		public void UseHandCursor()
		{
			// The window is found by its exact title, so the command reaches it only while that
			// title matches.
			SendMessage(FindWindow(null, "Map - Microsoft MapPoint North America"), WM_COMMAND, 35005, 0);
			_m_curMap.Saved = true;
		}

		public void CreateDrivetimeZone()
		{
			MapPoint.Location loc = ((MapPoint.Pushpin)ActiveMap.Selection).Location;
			// In the same day units as DrivingTime, 1/144 of a day is 10 minutes. The current
			// selection must be a pushpin or the cast throws.
			ActiveMap.Shapes.AddDrivetimeZone(loc, (1.0f / 144.0f));
			_m_curMap.Saved = true;
		}
		/// <summary>
		/// Sets the cursor to a pointer-icon
		/// </summary>
		public void UsePointerCursor()
		{
			SendMessage(FindWindow(null, "Map - Microsoft MapPoint North America"), WM_COMMAND, 35004, 0);
			_m_curMap.Saved = true;
		}

		#endregion

		#region Routing Options
		/// <summary>
		/// Opens the options dialog window to optimize the route 
		/// </summary>
		public void OptimizeWithDialog()
		{
			if (MelveZo.User.iMapPointVersion >= 16)
				SendMessage(FindWindow(null, "Map - Microsoft MapPoint North America"), WM_COMMAND, 35221, 0);
			else
				SendMessage(FindWindow(null, "Map - Microsoft MapPoint North America"), WM_COMMAND, 35388, 0);
			_m_curMap.Saved = true;
			_UpdateRouteStats();
		}

		/// <summary>
		/// Opens dialog window to print dialog
		/// </summary>
		public void PrintWithDialog()
		{
			// PostMessage returns at once instead of waiting while the print dialog is open.
			PostMessage(FindWindow(null, "Map - Microsoft MapPoint North America"), WM_COMMAND, 57607, 0);
			_m_curMap.Saved = true;
		}

		#endregion

		#region Route Stats and Update

		/// <summary>
		/// Displays the route statistics, which include drive time and distance
		/// </summary>
		public void ShowRouteStats()
		{
			_ucRouteStats = new Routing.ucRouteStats();
			_ucRouteStats.Parent = this;
			_ucRouteStats.Left = 1;
			_ucRouteStats.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			// Each call creates a new panel, anchored bottom-left against the current height.
			_ucRouteStats.Top = Height - _ucRouteStats.Height;
			_ucRouteStats.Show();
			_ucRouteStats.Refresh();
		}

		/// <summary>
		/// Refreshes the route statistics from the active route, asking listeners for the volume
		/// </summary>
		private void _UpdateRouteStats()
		{
			if (_ucRouteStats != null)
			{
				// DrivingTime is in days. Example: 0.5 days × 24 × 60 = 720 minutes.
				double dDriveMins = ActiveMap.ActiveRoute.DrivingTime * 24.0 * 60.0;
				_ucRouteStats.DriveTime = dDriveMins;
				_ucRouteStats.Distance = ActiveMap.ActiveRoute.Distance.ToString("0.00") + " " + MeasurementUnit;
				// With a RouteStart pin on the map, the route's first and last waypoints are not
				// counted as stops. Example: 7 waypoints give 5 stops.
				if (_bStartOnRoute)
					_ucRouteStats.Stops = (ActiveMap.ActiveRoute.Waypoints.Count - 2).ToString();
				else
					_ucRouteStats.Stops = ActiveMap.ActiveRoute.Waypoints.Count.ToString();

				if (_onRequestVolume != null)
				{
					OnRequestVolumeEventArgs args = new OnRequestVolumeEventArgs("", 0);
					// Handlers fill strVolume and nMins in the args. With several handlers, the
					// last write is what is shown.
					_onRequestVolume(this, args);
					_ucRouteStats.Yards = args.strVolume;
					_ucRouteStats.RouteTime = args.nMins;
					_ucRouteStats.ShowVolume(true);
					return;
				}
				// The volume section is shown only when something subscribes to OnRequestVolume.
				_ucRouteStats.ShowVolume(false);
			}
		}

		/// <summary>
		/// Updates the route statistics when the user changes the map size, required to stop
		/// some redraw issues (I think)
		/// </summary>
		private void TxMapPoint_AfterRedraw(object sender, EventArgs e)
		{
			if (_m_curMap != null)
			{
				// Only re-marks the map as saved. Route stats are refreshed by the route events.
				_m_curMap.Saved = true;
			}
		}
		/// <summary>
		/// Fires after the mappoint control calculates a route
		/// </summary>
		private void TxMapPoint_RouteAfterCalculate(object sender, AxMapPoint._IMappointCtrlEvents_RouteAfterCalculateEvent e)
		{
			_UpdateRouteStats();
		}

		/// <summary>
		/// Fires after the mappoint control optimizes route
		/// </summary>
		private void TxMapPoint_RouteAfterOptimize(object sender, AxMapPoint._IMappointCtrlEvents_RouteAfterOptimizeEvent e)
		{
			_UpdateRouteStats();
		}

		/// <summary>
		/// Clears the route statistics.  Call when the route statistics should be cleared.
		/// </summary>
		public void ClearRouteStats()
		{
			if (_ucRouteStats != null)
			{
				// Volume visibility is left as it was.
				_ucRouteStats.DriveTime = 0;
				_ucRouteStats.Distance = "0" + " " + MeasurementUnit;
				_ucRouteStats.Stops = "0";
				_ucRouteStats.Yards = "0" ;
				_ucRouteStats.RouteTime = 0;
			}
		}

		/// <summary>
		/// Selection changed, need to change the ballon as well
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TxMapPoint_SelectionChange(object sender, AxMapPoint._IMappointCtrlEvents_SelectionChangeEvent e)
		{
			if (_bClearBalloonsOnSelect)
				ClearAllBalloons();

			MapPoint.Waypoint sel = null;

			try
			{
				// Only waypoints pass this cast. Any other selection ends the handler.
				sel = (MapPoint.Waypoint)e.pNewSelection;
			}
			catch
			{
				return;
			}

			// The pin is matched by the waypoint's name, so a pin with a different name gets no
			// balloon.
			MapPoint.Pushpin curPin = ActiveMap.FindPushpin(sel.Name);
			if (curPin != null)
			{
				curPin.BalloonState = MapPoint.GeoBalloonState.geoDisplayBalloon;
			}
		}

		#endregion

		#region Misc
		/// <summary>
		/// Closes all balloons that are open
		/// </summary>
		public void ClearAllBalloons()
		{
			foreach (MapPoint.DataSet ds in ActiveMap.DataSets)
			{
				MapPoint.Recordset rs = ds.QueryAllRecords();
				while (!rs.EOF)
				{
					rs.Pushpin.BalloonState = MapPoint.GeoBalloonState.geoDisplayNone;
					rs.MoveNext();
				}
			}
		}

		/// <summary>
		/// Sets a default pushpin for a dataset using an enum value
		/// </summary>
		/// <param name="strDataSet"></param>
		/// <param name="ppt"></param>
		/// <returns></returns>
		public bool SetPushpinSymbol(string strDataSet, PushPinType ppt)
		{
			MapPoint.DataSet dsCur = _FindDataSet(strDataSet);
			if(dsCur == null){
				return false;
			}

			if ((short) ppt > 9999)
			{
				short position = _nSymbols[(short)ppt - (short)PushPinType.CustomPushpin];
				dsCur.Symbol = position;
			}
			else if ((short) ppt != 0)
			{
				// Same mapping as _AddPushpin. NotSpecified leaves the symbol and still returns
				// true; false means only that the dataset was not found.
				dsCur.Symbol = GetDefaultPushpinByID( (int)ppt );
			}
			return true;
		}

		/// <summary>
		/// Toggles the map's legend
		/// </summary>
		/// <param name="bShow"></param>
		public void ShowLegend(bool bShow)
		{
			if (bShow)
				PaneState = MapPoint.GeoPaneState.geoPaneLegend;
			else
				PaneState = MapPoint.GeoPaneState.geoPaneNone;
		}

		/// <summary>
		/// Removes the default "my pushin" dataset, so that the legend doesn't have it.
		/// </summary>
		public void RemoveDefaultDataSet()
		{
			MapPoint.DataSet dsCur = _FindDataSet("My Pushpins");
			if (dsCur != null)
			{
				dsCur.Delete();
			}
		}

		#endregion

		#region Extended Pushpins
		/// <summary>
		/// Loads 100 new icons (a new pushpin for call numbers 1-100)
		/// </summary>
		/// <param name="il"></param>
		public void LoadExtendedPushpins(ref System.Windows.Forms.ImageList il)
		{
			_nCountSymbols = 0;
			// Replaces the 256-entry array. Icon for number i lands at index i - 1, and any index
			// of 100 or more now throws.
			_nSymbols = new short[100];

			for (int i=1; i<= 100; i++)
				_nSymbols[_nCountSymbols++] = _GetNewPushpinID(i, ref il);
		}

		/// <summary>
		/// Helper function for grabbing the new ids
		/// </summary>
		/// <param name="pushpinNum"></param>
		/// <param name="il"></param>
		/// <returns></returns>
		private short _GetNewPushpinID(int pushpinNum, ref System.Windows.Forms.ImageList il)
		{
			//load the pushpin in question
			MapPoint.Symbol mySym = _LoadPushpin(pushpinNum, ref il);

			if (mySym != null)		//Successfully added
				return mySym.ID;
			
			// A failed icon still takes a slot, holding the symbol for Default (57), so later
			// numbers keep their index.
			return GetDefaultPushpinByID((int)PushPinType.Default);	//All failed, return default
		}

		/// <summary>
		/// Helper loader for pushpins.
		/// </summary>
		/// <param name="pushpinnum"></param>
		/// <param name="il"></param>
		/// <returns></returns>
		private MapPoint.Symbol _LoadPushpin(int pushpinnum, ref System.Windows.Forms.ImageList il)
		{
			try
			{
				//Generate Icon
				Bitmap b = CreateBitmap(pushpinnum.ToString());

				//If it succeed, it should have a value
				if (b != null)
				{
					//Setup the bitmap/icon
					il.Images.Add(b);

					//save the bitmap so to load from bitmap
					string path = System.IO.Directory.GetCurrentDirectory() + "\\temp.bmp";
					// temp.bmp in the current directory is overwritten for each icon, so
					// Symbols.Add must read it before the next one.
					b.Save(path, ImageFormat.Bmp);

					return ActiveMap.Symbols.Add(path);
				}
			}
			catch (Exception)
			{
				return null;
			}
			return null;
		}

		private Bitmap CreateBitmap(string text)
		{
			Bitmap myIcon = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			//Setup canvas -> background is determined by GetColor
			Graphics g = Graphics.FromImage(myIcon);
			Rectangle myBounds = new Rectangle(1, 1, 15, 15);
			g.FillRectangle(GetColor(), myBounds);

			//Make corners white
			g.FillRectangle(Brushes.White, new Rectangle(1, 1, 1, 1));
			g.FillRectangle(Brushes.White, new Rectangle(16 - 1, 1, 1, 1));
			g.FillRectangle(Brushes.White, new Rectangle(16 - 1, 16 - 1, 1, 1));
			g.FillRectangle(Brushes.White, new Rectangle(1, 16 - 1, 1, 1));

			//Draw Text
			float x = 0, y = 0, fSize = 0;
			PlaceAndSizeFont(ref x, ref y, ref fSize, g, text, myBounds);
			g.DrawString(text, new Font(font.Name, fSize, this.font.Style), Brushes.White, x, y);

			g.Dispose();
			return myIcon;
		}

		private void PlaceAndSizeFont(ref float x, ref float y, ref float fontSize, Graphics g, string text, Rectangle bounds)
		{
			Font myfont = font;
			SizeF size = g.MeasureString(text, font);
			// Shrinks by half a point until the text fits 15 pixels. Three digits, as in "100",
			// shrink the most from the 11 point start.
			while (size.Width > 15)
			{
				myfont = new System.Drawing.Font(myfont.Name, myfont.SizeInPoints - 0.5f, myfont.Style);
				size = g.MeasureString(text, myfont);
			}
			x = bounds.Width / 2f - size.Width / 2;
			// Centred in the 15 pixel bounds, then moved 2 pixels down.
			y = bounds.Height / 2f - size.Height / 2 + 2;
			fontSize = myfont.SizeInPoints;
		}

		private SolidBrush GetColor()
		{
			//(For the second time) guaranteeing unique icons!
			seed += 5;
			// Seeds step by 5 from 0, so the same call order gives the same colours in every run.
			// Each channel is 0 to 169, so no background is near the white text.
			Random ran = new Random(seed);
			int r, g, b;
			r = ran.Next(0, 170);
			g = ran.Next(0, 170);
			b = ran.Next(0, 170);

			return new SolidBrush(Color.FromArgb(r, g, b));
		}
		#endregion

		private void TxMapPoint_BeforeClick(object sender, AxMapPoint._IMappointCtrlEvents_BeforeClickEvent e)
		{
			MapPoint.FindResults results = this.CurrentMap.ObjectsFromPoint(e.x, e.y);

			foreach (object point in results)
			{
				// Roads, towns and other map objects are found here as well as pushpins.
				if (point is MapPoint.Pushpin)
					System.Diagnostics.Debug.WriteLine(((MapPoint.Pushpin)point).Name);
			}

			MapPoint.DataSet myDataSet = this._FindDataSet("Trucks");
            if (myDataSet != null)
            {
                MapPoint.Recordset rsAll = myDataSet.QueryAllRecords();
                while (!rsAll.EOF)
                {
                    MapPoint.Location myLoc = rsAll.Pushpin.Location;
                    int x = _m_curMap.LocationToX(myLoc);
                    int y = _m_curMap.LocationToY(myLoc);
                    // Hit box of ±8 pixels, a 17 by 17 square around each truck. The first truck
                    // in record order wins when boxes overlap.
                    if ((e.x >= x - 8 && e.x <= (x + 8)) && (e.y >= y - 8 && e.y <= (y + 8)))
                    {
                        rsAll.Pushpin.Select();
                        // Cancelling stops the control's own click handling, so the selected truck
                        // stays selected.
                        e.cancel = true;
                        return;
                    }
                    rsAll.MoveNext();
                }
            }
        }

		private void LoadDefaultPushPins()
		{
			bool loadDefault = false;
			try
			{
				// If the version check throws, built-in symbol ids stay in use.
				if (MelveZo.User.iMapPointVersion >= 16)
				{
					loadDefault = true;
					useDefaultIcons = false;
				}
			}
			catch { }

			if (loadDefault)
			{
				int i = 0;
				// Loads DefaultPushpins.0.bmp, .1.bmp and so on until the first read or add
				// throws, so the keys stay consecutive from 0.
				while (true)
				{
					try
					{
						Bitmap b = ImageHelper.readImage("DefaultPushpins." + i.ToString() + ".bmp");
						string path = System.IO.Directory.GetCurrentDirectory() + "\\temp.bmp";
						// Every icon reuses temp.bmp in the current directory. Symbols.Add reads
						// the file before the next image overwrites it.
						b.Save(path);
						defaultIDs.Add(i, ActiveMap.Symbols.Add(path).ID);
					}
					catch { break; }//Error found, so break
					i++;
				}
			}
		}

		public short GetDefaultPushpinByID(int id)
		{
			if (useDefaultIcons)
				return (short)id;
			// With version-16 icons loaded, ids are the keys 0, 1, 2... added by
			// LoadDefaultPushPins, not built-in symbol numbers. An id with no entry makes this
			// unboxing throw.
			return (short)defaultIDs[id];

		}

		/// <summary>
		/// Static list of enumeration to handle all acceptable values for push pin icons
		/// </summary>
		public enum PushPinType : short
		{
            //Default Mappoint Icons
            NotSpecified = 0,
            /// <summary>
            /// Several names share a value, such as Default, Site and CallCompleted at 57.
            /// Comparisons and ToString see only the number.
            /// </summary>
            Default = 57,
            Site = 57,
            Jobsite = 57,
            SiteHighlight = 60,
            Facility = 231,
            Truck = 85,
            TruckHighlight = 86,
            SpecialSite = 45,
            NearbySite = 62,

            // these are shared with the Call Management Workstation
            CallNotScheduled = 56,
            CallScheduled = 62,
            CallCompleted = 57,
            CallFinished = 58,
            RouteStart = 133,
            CompletedCall = 287,
            FinishedCall = 288,
            AssignedCall = 292,
            CompletedCallHighlight = 290,
            FinishedCallHighlight = 290,
            AssignedCallHighlight = 290,

            // let custom graphics start at 10000
            CustomPushpin = 10000,
            ContainerYard = 252,
            Container = 29,
            ContainerHighlight = 26,
        }
    }//class TxMapPoint
}//namespace TxInterface
