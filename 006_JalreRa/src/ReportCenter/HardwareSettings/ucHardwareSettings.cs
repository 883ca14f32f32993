/*
 * A user control with five checkboxes, for scales, cash drawers, signature pads, gates and camera
 * DVR systems, each exposed as a read-only Print flag. The constructor builds the boxes, attaches
 * the control to the given panel and sizes it to that panel. VerifySelections tells whether at
 * least one box is checked.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;



namespace JalreRa.ReportCenter.HardwareSettings
{
    public class ucHardwareSettings : JalreRa.ReportCenter.Common.ucBase
    {
        #region Properties Dec19
        public bool PrintScaleSettings
        {
            get { return chkScales.Checked; }
        }

        public bool PrintCashDrawerSettings
        {
            get { return chkCashDrawers.Checked; }
        }

        public bool PrintSigPadSettings
        {
            get { return chkSignaturePads.Checked; }
        }

        public bool PrintGateSettings
        {
            get { return chkGates.Checked; }
        }

        public bool PrintCameraDVRSettings
        {
            get { return chkCameraDVR.Checked; }
        }
        #endregion

        #region Constructors and Destructors

        public ucHardwareSettings(Panel parent)
        {
            InitializeComponent();
            // InitializeComponent never creates a container, so components stays null and the
            // guard in Dispose skips it.
            this.components = null;
            this.Parent = parent;
            // Placed at the panel's origin with the panel's full Size, so the control covers the
            // whole panel.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        #endregion

        #region Public Method
        public bool VerifySelections()
        {
            // False only when all five boxes are unchecked; any single checked box makes it true.
            return (chkScales.Checked || chkCashDrawers.Checked || chkGates.Checked || chkSignaturePads.Checked || chkCameraDVR.Checked );
        }
        
#endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
               this.chkScales = new System.Windows.Forms.CheckBox();
            this.chkCashDrawers = new System.Windows.Forms.CheckBox();
            this.chkSignaturePads = new System.Windows.Forms.CheckBox();
            this.chkGates = new System.Windows.Forms.CheckBox();
            this.chkCameraDVR = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkScales
            // 
            this.chkScales.AutoSize = true;
            this.chkScales.Location = new System.Drawing.Point(50, 34);
            this.chkScales.Name = "chkScales";
            this.chkScales.Size = new System.Drawing.Size(56, 17);
            this.chkScales.TabIndex = 0;
            this.chkScales.Text = "Scales";
            this.chkScales.UseVisualStyleBackColor = true;
            // 
            // chkCashDrawers
            // 
            this.chkCashDrawers.AutoSize = true;
            this.chkCashDrawers.Location = new System.Drawing.Point(50, 57);
            this.chkCashDrawers.Name = "chkCashDrawers";
            this.chkCashDrawers.Size = new System.Drawing.Size(93, 17);
            this.chkCashDrawers.TabIndex = 1;
            this.chkCashDrawers.Text = "Cash Drawers";
            this.chkCashDrawers.UseVisualStyleBackColor = true;
            // 
            // chkSignaturePads
            // 
            this.chkSignaturePads.AutoSize = true;
            this.chkSignaturePads.Location = new System.Drawing.Point(50, 80);
            this.chkSignaturePads.Name = "chkSignaturePads";
            this.chkSignaturePads.Size = new System.Drawing.Size(98, 17);
            this.chkSignaturePads.TabIndex = 2;
            this.chkSignaturePads.Text = "Signature Pads";
            this.chkSignaturePads.UseVisualStyleBackColor = true;
            // 
            // chkGates
            // 
            this.chkGates.AutoSize = true;
            this.chkGates.Location = new System.Drawing.Point(50, 103);
            this.chkGates.Name = "chkGates";
            this.chkGates.Size = new System.Drawing.Size(54, 17);
            this.chkGates.TabIndex = 3;
            this.chkGates.Text = "Gates";
            this.chkGates.UseVisualStyleBackColor = true;

            //
            //chkCameraDVR
            //
            this.chkCameraDVR.AutoSize = true;
            this.chkCameraDVR.Location = new System.Drawing.Point( 50, 126 );
            this.chkCameraDVR.Name = "chkCameraDVR";
            this.chkCameraDVR.Size = new System.Drawing.Size( 129, 17 );
            this.chkCameraDVR.TabIndex = 4;
            this.chkCameraDVR.Text = "Camera DVR Systems";
            this.chkCameraDVR.UseVisualStyleBackColor = true;
            // 
            // ucHardwareSettings
            // 
            this.Controls.Add(chkCameraDVR);
            this.Controls.Add(this.chkGates);
            this.Controls.Add(this.chkSignaturePads);
            this.Controls.Add(this.chkCashDrawers);
            this.Controls.Add(this.chkScales);
            this.Name = "ucHardwareSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Member Variables

        private System.ComponentModel.IContainer components;
        private CheckBox chkScales;
        private CheckBox chkCashDrawers;
        private CheckBox chkSignaturePads;
        private CheckBox chkGates;
        private CheckBox chkCameraDVR;

        #endregion
    }
}
