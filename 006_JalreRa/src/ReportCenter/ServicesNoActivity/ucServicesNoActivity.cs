/*
 * A Windows Forms panel that fills its host Panel and offers two three-way radio groups, customer
 * status and service status, each defaulting to All. The buttons are public so
 * RC_ServicesNoActivity can read them when it builds the report, and no event handlers are
 * attached to them.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TxInterface;
using MelveZo;

namespace JalreRa.ReportCenter.ServicesNoActivity
{
    public class ucServicesNoActivity : ReportCenter.Common.ucBase
	{
		private System.ComponentModel.IContainer components = null;
        public RadioButton radActiveCustomers;
        /// <summary>
        /// Despite its name, this group box holds the three customer-status buttons; groupBox1
        /// holds the service-status ones.
        /// </summary>
        private GroupBox gServiceStatus;
        public RadioButton radInactiveCustomers;
        public RadioButton radAllCustomers;
        private GroupBox groupBox1;
        public RadioButton radInactiveServices;
        public RadioButton radActiveServices;
        public RadioButton radAllServices;		

		public ucServicesNoActivity(Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Because components is cleared after the designer call, the components branch in
			// Dispose has nothing to release.
			components = null;
            Parent = parent;
            // Places the control at the host's origin with the host's size, so it covers the whole
            // panel.
            SetBounds(0,0,parent.Size.Width,parent.Size.Height);		
		}			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

        #region WindowsFormDesigner
        private void InitializeComponent()
        {
            this.radActiveCustomers = new RadioButton();
            this.gServiceStatus = new GroupBox();
            this.radInactiveCustomers = new RadioButton();
            this.radAllCustomers = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.radInactiveServices = new RadioButton();
            this.radActiveServices = new RadioButton();
            this.radAllServices = new RadioButton();
            this.gServiceStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radActiveCustomers
            // 
            this.radActiveCustomers.FlatStyle = FlatStyle.Flat;
            this.radActiveCustomers.Location = new System.Drawing.Point(12, 46);
            this.radActiveCustomers.Name = "radActiveCustomers";
            this.radActiveCustomers.Size = new System.Drawing.Size(111, 24);
            this.radActiveCustomers.TabIndex = 1;
            this.radActiveCustomers.Text = "Active ";
            // 
            // gServiceStatus
            // 
            this.gServiceStatus.Controls.Add(this.radInactiveCustomers);
            this.gServiceStatus.Controls.Add(this.radActiveCustomers);
            this.gServiceStatus.Controls.Add(this.radAllCustomers);
            this.gServiceStatus.Location = new System.Drawing.Point(14, 16);
            this.gServiceStatus.Name = "gServiceStatus";
            this.gServiceStatus.Size = new System.Drawing.Size(133, 107);
            this.gServiceStatus.TabIndex = 1;
            this.gServiceStatus.TabStop = false;
            this.gServiceStatus.Text = "Customer Status";
            // 
            // radInactiveCustomers
            // 
            this.radInactiveCustomers.FlatStyle = FlatStyle.Flat;
            this.radInactiveCustomers.Location = new System.Drawing.Point(12, 74);
            this.radInactiveCustomers.Name = "radInactiveCustomers";
            this.radInactiveCustomers.Size = new System.Drawing.Size(111, 24);
            this.radInactiveCustomers.TabIndex = 2;
            this.radInactiveCustomers.Text = "Inactive ";
            // 
            // radAllCustomers
            // 
            this.radAllCustomers.Checked = true;
            this.radAllCustomers.FlatStyle = FlatStyle.Flat;
            this.radAllCustomers.Location = new System.Drawing.Point(12, 20);
            this.radAllCustomers.Name = "radAllCustomers";
            this.radAllCustomers.Size = new System.Drawing.Size(111, 24);
            this.radAllCustomers.TabIndex = 0;
            this.radAllCustomers.TabStop = true;
            this.radAllCustomers.Text = "All ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radInactiveServices);
            this.groupBox1.Controls.Add(this.radActiveServices);
            this.groupBox1.Controls.Add(this.radAllServices);
            this.groupBox1.Location = new System.Drawing.Point(181, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(133, 107);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Service Status";
            // 
            // radInactiveServices
            // 
            this.radInactiveServices.FlatStyle = FlatStyle.Flat;
            this.radInactiveServices.Location = new System.Drawing.Point(12, 74);
            this.radInactiveServices.Name = "radInactiveServices";
            this.radInactiveServices.Size = new System.Drawing.Size(111, 24);
            this.radInactiveServices.TabIndex = 2;
            this.radInactiveServices.Text = "Inactive ";
            // 
            // radActiveServices
            // 
            this.radActiveServices.FlatStyle = FlatStyle.Flat;
            this.radActiveServices.Location = new System.Drawing.Point(12, 46);
            this.radActiveServices.Name = "radActiveServices";
            this.radActiveServices.Size = new System.Drawing.Size(111, 24);
            this.radActiveServices.TabIndex = 1;
            this.radActiveServices.Text = "Active ";
            // 
            // radAllServices
            // 
            this.radAllServices.Checked = true;
            this.radAllServices.FlatStyle = FlatStyle.Flat;
            this.radAllServices.Location = new System.Drawing.Point(12, 20);
            this.radAllServices.Name = "radAllServices";
            this.radAllServices.Size = new System.Drawing.Size(111, 24);
            this.radAllServices.TabIndex = 0;
            this.radAllServices.TabStop = true;
            this.radAllServices.Text = "All ";
            // 
            // ucServicesNoActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gServiceStatus);
            this.Name = "ucServicesNoActivity";
            this.Size = new System.Drawing.Size(550, 346);
            this.gServiceStatus.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
