/*
 * Input panel for the revenue analysis report: start and end date pickers limited to 1900 through
 * 2079, and four mutually exclusive analysis options with Route checked first. The date pickers
 * and option buttons are public so the report builder can read them when it runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TxObjects;

namespace JalreRa.ReportCenter.RevenueAnalysis
{
	public class ucRevenueAnalysis : JalreRa.ReportCenter.Common.ucBase
	{
        private Label label6;
        public DateTimePicker dtEndDate;
        public DateTimePicker dtStartDate;
        private Label label1;
        private GroupBox gType;
        public RadioButton radArea;
        public RadioButton radRoute;
        public RadioButton radState;
        public RadioButton radCity;
		private System.ComponentModel.IContainer components = null;

		public ucRevenueAnalysis(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			components = null;

            // Attaching to the host panel and sizing to its full size makes the control fill the
            // panel from its top-left corner.
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.gType = new System.Windows.Forms.GroupBox();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.radRoute = new System.Windows.Forms.RadioButton();
            this.radCity = new System.Windows.Forms.RadioButton();
            this.radState = new System.Windows.Forms.RadioButton();
            this.gType.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(112, 41);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(200, 21);
            this.dtEndDate.TabIndex = 7;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(112, 13);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(200, 21);
            this.dtStartDate.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gType
            // 
            this.gType.Controls.Add(this.radState);
            this.gType.Controls.Add(this.radCity);
            this.gType.Controls.Add(this.radArea);
            this.gType.Controls.Add(this.radRoute);
            this.gType.Location = new System.Drawing.Point(12, 76);
            this.gType.Name = "gType";
            this.gType.Size = new System.Drawing.Size(164, 163);
            this.gType.TabIndex = 8;
            this.gType.TabStop = false;
            this.gType.Text = "Analysis Type";
            // 
            // radArea
            // 
            this.radArea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radArea.Location = new System.Drawing.Point(12, 60);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(132, 24);
            this.radArea.TabIndex = 1;
            this.radArea.Text = "Revenue by Area";
            // 
            // radRoute
            // 
            this.radRoute.Checked = true;
            this.radRoute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radRoute.Location = new System.Drawing.Point(12, 28);
            this.radRoute.Name = "radRoute";
            this.radRoute.Size = new System.Drawing.Size(132, 24);
            this.radRoute.TabIndex = 0;
            this.radRoute.TabStop = true;
            this.radRoute.Text = "Revenue by Route";
            // 
            // radCity
            // 
            this.radCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radCity.Location = new System.Drawing.Point(12, 90);
            this.radCity.Name = "radCity";
            this.radCity.Size = new System.Drawing.Size(132, 24);
            this.radCity.TabIndex = 2;
            this.radCity.Text = "Revenue by City";
            // 
            // radState
            // 
            this.radState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radState.Location = new System.Drawing.Point(12, 120);
            this.radState.Name = "radState";
            this.radState.Size = new System.Drawing.Size(132, 24);
            this.radState.TabIndex = 3;
            this.radState.Text = "Revenue by State";
            // 
            // ucRevenueAnalysis
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Name = "ucRevenueAnalysis";
            this.Size = new System.Drawing.Size(632, 532);
            this.gType.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
