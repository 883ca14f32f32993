/*
 * Shows a route's distance, driving time, total route time, stop count and volume as text in a
 * fixed 176×120 panel. Callers either pass preformatted strings to a constructor or set the
 * properties afterwards. DriveTime must be set before RouteTime, because RouteTime adds its
 * minutes to the stored drive time. A small button collapses the control to a 19-pixel strip and
 * expands it again, keeping its bottom edge where it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;

namespace TxInterface.Routing
{
    public class ucRouteStats : UserControl
    {
        private Panel panel1;
        private Label label1;
        private Label lblDist;
        private Label lblDriveTime;
        private Label lblStops;
        private Label lblYards;
        private Label lblVolume;
        private Label lblStopCount;
        private Label lblTime;
        private Label lblDistance;
        private Button btnSize;
        private Label lblRouteTime;
        /// <summary>
        /// Drive time in minutes, kept so RouteTime can add to it; it stays zero until DriveTime is
        /// set.
        /// </summary>
        private double _dDriveTime;
        private ToolTip toolTip1;
        private Label lblRoute;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private ToolTip toolTip5;
        private ToolTip toolTip6;
        private ToolTip toolTip7;
        private ToolTip toolTip8;
        private ToolTip toolTip9;
        private ToolTip toolTip10;
        private System.ComponentModel.IContainer components;

        public string Distance
        {
            get { return lblDistance.Text; }
            set { lblDistance.Text = value; }
        }

        public double DriveTime
        {
            set
            {
                _dDriveTime = value;

                // Splits total minutes into hours and minutes, truncating fractions; 135.7 gives
                // nMins 15 and nHours (120.7 / 60) cast to 2, shown as "2 hrs 15 mins ".
                int nMins = (int)(_dDriveTime % 60);
                int nHours = (int)((_dDriveTime - nMins) / 60);

                lblTime.Text = _FormatTime(nHours, nMins);
            }
        }

        

        public string Stops
        {
            get { return lblStopCount.Text; }
            set { lblStopCount.Text = value; }
        }

        public string Yards
        {
            get { return lblVolume.Text; }
            set { lblVolume.Text = value; }
        }

        public int RouteTime
        {
            set
            {
                // Adds the given minutes to the stored drive time and truncates to whole minutes;
                // a drive time of 100.5 plus 45 gives 145, shown as "2 hrs 25 mins ".
                int nTempTotalMins = (int)(_dDriveTime + value);
                int nMins = nTempTotalMins % 60;
                int nHours = (nTempTotalMins - nMins) / 60;

                lblRouteTime.Text = _FormatTime(nHours, nMins);
            }
        }

        public ucRouteStats()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the duration string unchanged into both the driving and route time labels, without
        /// going through _FormatTime; volume uses the decimal's default text plus " YD".
        /// </summary>
        public ucRouteStats(string distance, string duration, int stops, decimal yards)
        {
            InitializeComponent();

            lblDistance.Text = distance;
            lblTime.Text = duration;
            lblRouteTime.Text = duration.ToString();
            lblStopCount.Text = stops.ToString();
            lblVolume.Text = yards.ToString() + " YD";
       }

        /// <summary>
        /// Same as the other constructor, except that volume is grouped to two decimals (1234.5
        /// becomes "1,234.50 YD") and visible decides whether the resize button shows.
        /// </summary>
        public ucRouteStats(string distance, string duration, int stops, decimal yards, bool visible)
        {
            InitializeComponent();

            lblDistance.Text = distance;
            lblTime.Text = duration;
            lblRouteTime.Text = duration.ToString();
            lblStopCount.Text = stops.ToString();
            lblVolume.Text = yards.ToString("###,##0.00") + " YD";
            btnSize.Visible = visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
         

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRouteStats));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRouteTime = new System.Windows.Forms.Label();
            this.lblRoute = new System.Windows.Forms.Label();
            this.btnSize = new System.Windows.Forms.Button();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblStopCount = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblYards = new System.Windows.Forms.Label();
            this.lblStops = new System.Windows.Forms.Label();
            this.lblDriveTime = new System.Windows.Forms.Label();
            this.lblDist = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip4 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip5 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip6 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip7 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip8 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip9 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip10 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblRouteTime);
            this.panel1.Controls.Add(this.lblRoute);
            this.panel1.Controls.Add(this.btnSize);
            this.panel1.Controls.Add(this.lblVolume);
            this.panel1.Controls.Add(this.lblStopCount);
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Controls.Add(this.lblDistance);
            this.panel1.Controls.Add(this.lblYards);
            this.panel1.Controls.Add(this.lblStops);
            this.panel1.Controls.Add(this.lblDriveTime);
            this.panel1.Controls.Add(this.lblDist);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 120);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lblRouteTime
            // 
            this.lblRouteTime.Location = new System.Drawing.Point(72, 62);
            this.lblRouteTime.Name = "lblRouteTime";
            this.lblRouteTime.Size = new System.Drawing.Size(100, 16);
            this.lblRouteTime.TabIndex = 11;
            this.lblRouteTime.Text = "0 H";
            this.lblRouteTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRoute
            // 
            this.lblRoute.Location = new System.Drawing.Point(2, 62);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(70, 16);
            this.lblRoute.TabIndex = 10;
            this.lblRoute.Text = "Route Time:";
            this.lblRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSize
            // 
            this.btnSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btnSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSize.Image = ((System.Drawing.Image)(resources.GetObject("btnSize.Image")));
            this.btnSize.Location = new System.Drawing.Point(156, -2);
            this.btnSize.Name = "btnSize";
            this.btnSize.Size = new System.Drawing.Size(19, 19);
            this.btnSize.TabIndex = 9;
            this.btnSize.UseVisualStyleBackColor = false;
            this.btnSize.Click += new System.EventHandler(this.btnSize_Click);
            // 
            // lblVolume
            // 
            this.lblVolume.Location = new System.Drawing.Point(72, 102);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(100, 16);
            this.lblVolume.TabIndex = 8;
            this.lblVolume.Text = "0";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStopCount
            // 
            this.lblStopCount.Location = new System.Drawing.Point(72, 82);
            this.lblStopCount.Name = "lblStopCount";
            this.lblStopCount.Size = new System.Drawing.Size(100, 16);
            this.lblStopCount.TabIndex = 7;
            this.lblStopCount.Text = "0";
            this.lblStopCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(72, 42);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(100, 16);
            this.lblTime.TabIndex = 6;
            this.lblTime.Text = "0 H";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(72, 22);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(100, 16);
            this.lblDistance.TabIndex = 5;
            this.lblDistance.Text = "0.00";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYards
            // 
            this.lblYards.Location = new System.Drawing.Point(2, 102);
            this.lblYards.Name = "lblYards";
            this.lblYards.Size = new System.Drawing.Size(70, 16);
            this.lblYards.TabIndex = 4;
            this.lblYards.Text = "Volume:";
            this.lblYards.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStops
            // 
            this.lblStops.Location = new System.Drawing.Point(2, 82);
            this.lblStops.Name = "lblStops";
            this.lblStops.Size = new System.Drawing.Size(70, 16);
            this.lblStops.TabIndex = 3;
            this.lblStops.Text = "Stops:";
            this.lblStops.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDriveTime
            // 
            this.lblDriveTime.Location = new System.Drawing.Point(2, 42);
            this.lblDriveTime.Name = "lblDriveTime";
            this.lblDriveTime.Size = new System.Drawing.Size(70, 16);
            this.lblDriveTime.TabIndex = 2;
            this.lblDriveTime.Text = "Driving Time:";
            this.lblDriveTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDist
            // 
            this.lblDist.Location = new System.Drawing.Point(2, 22);
            this.lblDist.Name = "lblDist";
            this.lblDist.Size = new System.Drawing.Size(70, 16);
            this.lblDist.TabIndex = 1;
            this.lblDist.Text = "Distance: ";
            this.lblDist.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Route Statistics";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucRouteStats
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "ucRouteStats";
            this.Size = new System.Drawing.Size(176, 120);
            this.Load += new System.EventHandler(this.ucRouteStats_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Hover text is attached when the control loads, with one ToolTip per label, covering both
        /// the caption and the value label of every row.
        /// </summary>
        private void ucRouteStats_Load(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this.lblRouteTime, "Total driving time + Average Call Time For Each Service");
            toolTip2.SetToolTip(this.lblRoute, "Total driving time + Average Call Time For Each Service");
            toolTip3.SetToolTip(this.lblDist, "Total distance for using the directions shown on the map.");
            toolTip4.SetToolTip(this.lblDistance, "Total distance for using the directions shown.");
            toolTip5.SetToolTip(this.lblStopCount, "Total stops on the route.");
            toolTip6.SetToolTip(this.lblStops, "Total stops on the route.");
            toolTip7.SetToolTip(this.lblTime, "Total driving time for this route using the directions shown.");
            toolTip8.SetToolTip(this.lblDriveTime, "Total driving time for this route using the directions shown.");
            toolTip9.SetToolTip(this.lblVolume, "Total volume for this route.");
            toolTip10.SetToolTip(this.lblYards, "Total volume for this route.");
        }

        private void btnSize_Click(object sender, EventArgs e)
        {
            // RotateFlip changes the button's image in place, so the arrow turns over on every
            // click.
            btnSize.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);

            // 19 is the collapsed height, equal to the button's size, so only the title row shows;
            // Top moves by 101 (120 - 19) so the bottom edge stays fixed and the control grows or
            // shrinks upward.
            if (this.Height == 19)
            {
                this.Height = 120;
                this.Top -= 101;
            }
            else
            {
                this.Height = 19;
                this.Top += 101;
            }

            // The control needs a parent here, since focus is handed back to it after each resize.
            this.Parent.Focus();
       
        }

        /// <summary>
        /// The other rows are placed at fixed positions, so hiding volume leaves a blank bottom
        /// row.
        /// </summary>
        public void ShowVolume(bool bShow)
        {
            lblYards.Visible = bShow;
            lblVolume.Visible = bShow;
        }

        /// <summary>
        /// Minutes are zero-padded to two digits, and the singular form is used only for exactly 1;
        /// 1 hour 5 minutes gives "1 hr 05 mins ", and 0 stays plural.
        /// </summary>
        private string _FormatTime(int nHours, int nMins)
        {
            string sHour = " hrs ";

            if(nHours == 1)
                sHour = " hr ";

            string sMin = " mins ";

            if(nMins == 1)
                sMin = " min ";

            return nHours.ToString() + sHour + nMins.ToString("00") + sMin;
        }
    }
}
