/*
 * A button whose enabled state follows whether a mapping feature is available. The constructor
 * reads the logged-in company's SY03 row to set _bGoogle. When that is false and
 * User.bMapPointInstalled is also false, DisableMapPoint locks the button off. From then on, the
 * EnabledChanged handler turns Enabled back off whenever anything turns it on. CheckForMapPoint
 * runs the same test again later and keeps the button on in the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxInterface;
using System.Data;
using MelveZo;

namespace TxInterface
{
	/// <summary>
	/// Summary description for MapButton.
	/// </summary>
	public class MapButton : System.Windows.Forms.Button
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ToolTip wndToolTip;
        private Boolean _ignoreEvents=false;
        private Boolean _bGoogle;

		public MapButton() : base()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();            
			Enabled = true;

			Database wrkDatabase = new Database(User.strConnection_DATA,User.strUserId,User.strPassWord,User.strDataBase_DATA);
			// With a blank company connection the row is not read, _bGoogle stays false and no
			// EnabledChanged handler is hooked, so a later Enabled = true is not undone.
			if(User.strConnection_COMP.Trim().Length>0)
			{
				DataView sy03 = wrkDatabase.GetDataView("SELECT * FROM SY03 WHERE SY03_CODE = '" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'","SY03");
				// Needs at least one matching row; both the row's flag and User.bGoogleKey must be
				// true.
				_bGoogle = ((bool)sy03[0]["SY03_USEGMAP"]) && User.bGoogleKey;
				if(!_bGoogle)
				{
					if(User.bMapPointInstalled == false)
					{
						DisableMapPoint();
					}
				}
				this.EnabledChanged += new System.EventHandler(this.MapButton_EnabledChanged);

			}		
		}

		public  void CheckForMapPoint()
		{
			
			if(DesignMode)
			{
				Enabled = true;
				return;
			}
			if(!_bGoogle)
			{
				if(User.bMapPointInstalled == false)
				{ 
					DisableMapPoint();
				}
				else
				{
					Enabled = true;
				}
			}
			else
			{
				Enabled = true;
			}
			
		}

        /// <summary>
        /// Once this is cleared, nothing here sets it back to true.
        /// </summary>
        private bool _canBeEnabled = true;
        
        public  void DisableMapPoint()
		{
            if (!_bGoogle)
            {
                _canBeEnabled = false;
                Enabled = false;
                wndToolTip.SetToolTip(this, "MapPoint Unavailable");
            }
		}
        public string StartMappingText ="Map";
        public string StopMappingText = "Hide Map";
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Color colour_t = System.Drawing.SystemColors.Control;
			
			this.BackColor = colour_t;
			this.FlatStyle = FlatStyle.Flat;
			this.Size = new System.Drawing.Size(40, 23);
			this.wndToolTip = new ToolTip();
			this.wndToolTip.SetToolTip(this,"Show Map");

		}		
		#endregion

        private void MapButton_EnabledChanged(object sender, System.EventArgs e)
        {
            // Setting Enabled inside this handler raises EnabledChanged again; the flag makes that
            // nested call do nothing.
            if (!_ignoreEvents)
            {
                _ignoreEvents = true;
                if (!_canBeEnabled)
                { 
                    Enabled = false;
                }
                _ignoreEvents= false;
            }
        }
        

	}
}
