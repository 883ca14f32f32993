/*
 * Shows a service site on a map and produces a bitmap of it, using one of two back ends chosen on
 * Load from the company setting. In the MapPoint path, _startMapping creates a TxMapPoint control
 * on first use and pins the stored site unless multiple mode is on. The map image is then read
 * back through the clipboard. In the Google path no control is created; ClearandAddPushpinsG only
 * stores the ids, and GetMapImageG downloads a static map image over HTTP for them.
 * ClearandAddPushpins and GetMapImage route each call to the back end picked by _bGoogle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using MapPoint;

using TxInterface;
using MelveZo;

using JalreRa.MDIChildFormBase;

namespace JalreRa.WorkOrderMap {
    /// <summary>
    /// Form that displays service site locations on a map
    /// </summary>
    public class ucWOMap : TxUIBaseForm {
        #region Constructor
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Single-site constructor: _startMapping pins these ids because _bMultiple stays false,
        /// and the map fills the form because width and height stay 0.
        /// </summary>
        public ucWOMap(
            int cust,
            int site,
            int serv) {
            InitializeComponent();

            DisplayAsDialog = true;
            _nCust = cust;
            _nSite = site;
            _nServ = serv;
        } //end constructor 

        /// <summary>
        /// Fixes the map control size, but only when both width and height are non-zero; otherwise
        /// _startMapping falls back to the form's size.
        /// </summary>
        public ucWOMap(
    int cust,
    int site,
    int serv, int width, int height) {
            InitializeComponent();

            DisplayAsDialog = true;
            _nCust = cust;
            _nSite = site;
            _nServ = serv;

            _iImageWidth = width;
            _iImageHeight = height;
        } //end constructor 

        /// <summary>
        /// In multiple mode _startMapping adds no pin, so callers place points through
        /// ClearandAddPushpins.
        /// </summary>
        public ucWOMap(
            bool multiple) {
            InitializeComponent();

            DisplayAsDialog = true;
            _bMultiple = multiple;
        } //end constructor 

        public ucWOMap(
            bool multiple,
            int width,
            int height) {
            InitializeComponent();

            DisplayAsDialog = true;
            _bMultiple = multiple;
            _iImageWidth = width;
            _iImageHeight = height;

        } //end constructor
        #endregion
        #region properties

        /// <summary>
        /// _txMap is created lazily in _startMapping and stays null in Google mode.
        /// </summary>
        TxInterface.TxMapPoint _txMap;
        int _nCust;
        int _nSite;
        int _nServ;
        bool _bMultiple;        // Displays any number of points
        /// <summary>
        /// Set once on Load; until then it is false, so earlier calls to ClearandAddPushpins or
        /// GetMapImage take the MapPoint path.
        /// </summary>
        bool _bGoogle;

        TxObjects.TxService _txServ;

        int _iImageWidth = 0;
        int _iImageHeight = 0;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // EndMapping sits before the disposing check, so it runs on both the Dispose and
            // finalizer paths.
            if (_txMap != null) {
                _txMap.EndMapping();
            }

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        } //end method Dispose()

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            SuspendLayout();

            // ucWOMap
            // 
            BackColor = Color.FromArgb(248, 248, 243);
            ClientSize = new Size(834, 493);
            Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = Color.Black;

            Name = "ucWOMap";
            Load += new EventHandler(ucCallMap_Load);
            ResumeLayout(false);

        } //end method InitializeComponent

        #endregion
        #region AddingPushpinMethods

        /// <summary>
        /// This event occurs when the form is loaded.
        /// This routine loads the form contents.
        /// </summary>
        public void ucCallMap_Load(object sender, System.EventArgs e) {
            _bGoogle = new TxObjects.TxCompany(true).bUseGoogleMap;
            if (!_bGoogle)
                _startMapping();

            this.Visible = false;

        } //end method ucCallMap_Load

        /// <summary>
        /// The first add skips ClearPushpins; after that the flag is false, so each later add
        /// replaces the previous pins.
        /// </summary>
        public bool _bFirstPushpin = true;
        public void _startMapping() {

            if (_txMap == null)            {
                this._txMap = new TxInterface.TxMapPoint();
                this._txMap.Parent = this;
                this._txMap.Enabled = true;
                this._txMap.Location = new System.Drawing.Point(0, 0);
                this._txMap.Name = "_txMap";
                this._txMap.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;

                // Example: width 400 with height 0 fails this test, so the control takes the
                // form's current Width and Height.
                if (_iImageWidth != 0 && _iImageHeight != 0) {
                    this._txMap.Size = new Size(_iImageWidth, _iImageHeight);
                } else {
                    this._txMap.Size = new System.Drawing.Size(this.Width, this.Height);
                }

                this._txMap.TabIndex = 1;
                this._txMap.Visible = true;

                _txMap.StartMapping();
            } // end if
            // The null check above means repeated calls reuse the existing control and only re-pin
            // the stored site.
            if (!_bMultiple) {
                ClearandAddPushpinsMP(_nCust, _nSite, _nServ);
            }
        }

        public void ClearandAddPushpins(int nCust, int nSite, int nServ) {
            if (_bGoogle) {
                ClearandAddPushpinsG(nCust, nSite, nServ);
                return;
            }
            ClearandAddPushpinsMP(nCust, nSite, nServ);
        }

        public void ClearandAddPushpinsMP(int cust, int site, int serv) {
            if (_txMap != null) {
                if (!_bFirstPushpin) {
                    _txMap.ClearPushpins();
                }

                _bFirstPushpin = false;

                // Loads the service record for its site's coordinates, which are converted from
                // decimal to double through their string form.
                TxObjects.TxService txServ = new TxObjects.TxService(cust, site, serv);

                Pushpin pin1 = _txMap.AddPushpin(null, double.Parse(txServ.Site.Latitude.ToString()),
                                double.Parse(txServ.Site.Longitude.ToString()), txServ.Site.Name, "",
                                TxMapPoint.PushPinType.Jobsite);

                // The balloon is shown and the view zoomed to fit only when the pin was actually
                // added.
                if (pin1 != null) {
                    pin1.BalloonState = GeoBalloonState.geoDisplayBalloon;
                    _txMap.ZoomToFit(null);
                }
            }
        }

        //no pushpins needed for google maps.  This is just here so we can keep track of the appropriate cust/site/serv to print
        public void ClearandAddPushpinsG(int nCust, int nSite, int nServ) {
            _nCust = nCust;
            _nSite = nSite;
            _nServ = nServ;
        }
        #endregion

        public System.Drawing.Bitmap GetMapImage() {
            if (_bGoogle) {
                return GetMapImageG();
            }
            return GetMapImageMP();
        }

        public System.Drawing.Bitmap GetMapImageMP() {
            System.Drawing.Bitmap retVal = null;

            try
                {
                // CopyMap puts the map on the clipboard, which is searched for a format ending in
                // the bitmap format name. Any exception, such as a null _txMap in Google mode,
                // yields null.
                _txMap.CurrentMap.CopyMap();

                IDataObject data = Clipboard.GetDataObject();
                String[] Formats = data.GetFormats();

                foreach (string s in Formats) {
                    if (s.EndsWith(DataFormats.Bitmap))
                    {
                        retVal = (Bitmap)data.GetData(DataFormats.Bitmap);
                        break;
                    } //end if 
                } //end foreach 
            } //end try 
            catch {
                retVal = null;
            }
            return retVal;
        }

        private System.Drawing.Bitmap GetMapImageG() {
            System.Drawing.Bitmap retVal = null;

            decimal lat, lon;
            int zoom = 0;
            // Uses the ids last stored by a constructor or by ClearandAddPushpinsG.
            _txServ = new TxObjects.TxService(_nCust, _nSite, _nServ);
            bool bAllCustomers = true;

            // A site counts as located when either coordinate is non-zero, so one at exactly 0,0
            // is treated as unlocated. A located site with MapZoomLevel 0 gets zoom 15.
            if (_txServ.Site.Latitude != 0.00M || _txServ.Site.Longitude != 0.00M) {
                bAllCustomers = false;
                lat = _txServ.Site.Latitude;
                lon = _txServ.Site.Longitude;
                zoom = _txServ.Site.MapZoomLevel > 0 ? _txServ.Site.MapZoomLevel : 15;
            } else {
                // Unlocated sites get a fixed center at zoom 3, and the marker step below is
                // skipped.
                lat = 39.833333M;
                lon = -98.58333M;
                zoom = 3;
            }

            // The requested image size is fixed at 1000x500 and does not use _iImageWidth or
            // _iImageHeight.
            string link = "http://maps.googleapis.com/maps/api/staticmap?center=" + lat.ToString()
                            + "," + lon.ToString() + "&maptype=ROADMAP&zoom=" + zoom.ToString() + "&size=1000x500";

            if (!bAllCustomers) {
                link += "&markers=color:green%7C"
                    + lat.ToString() + "," + lon.ToString();
            } //end if (!bAllCustomers)

            link += "&sensor=false&key= ";
            // The key value is inserted from the user's stored key only when bGoogleKey is set;
            // otherwise the request is sent without a key value.
            if (MelveZo.User.bGoogleKey) {
                if (MelveZo.User.strGoogleAPIKey != "") {
                    link = link.Replace("key=", "key=" + MelveZo.User.strGoogleAPIKey);
                }
                else {
                    link = link.Replace("key=", "key=" + "YOUR_GOOGLE_MAPS_API_KEY");
                }
            }

            //LOGIC HERE TO SEND TO GOOGLE 
            retVal = null;
            // The request runs synchronously on the calling thread. Network or HTTP failures are
            // not caught here and reach the caller, unlike GetMapImageMP, which returns null.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(link);
            System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
            Stream imageStream = response.GetResponseStream();
            retVal = new Bitmap(imageStream);

            response.Close();
            imageStream.Close();

            return retVal;
        }
    }

}
