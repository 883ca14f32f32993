using System;
using TxInterface;
using TxReport;
using MelveZo;

namespace JalreRa.ReportCenter.ScaleAdjustmentListing
{
	public class ucScaleAdjustmentListing : ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gCustomers;
		public TxNumericUpDown udLastCustomer;
		private System.Windows.Forms.Label label3;
		public TxNumericUpDown udFirstCustomer;
		public System.Windows.Forms.RadioButton radCustRange;
		public System.Windows.Forms.RadioButton radAllCustomers;
		private System.Windows.Forms.GroupBox gReportType;
		public System.Windows.Forms.RadioButton radDetail;
		public System.Windows.Forms.RadioButton radSummary;
		private System.ComponentModel.IContainer components = null;

		public ucScaleAdjustmentListing(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();

			Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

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
			this.label6 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.gCustomers = new System.Windows.Forms.GroupBox();
			this.udLastCustomer = new TxInterface.TxNumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.udFirstCustomer = new TxInterface.TxNumericUpDown();
			this.radCustRange = new System.Windows.Forms.RadioButton();
			this.radAllCustomers = new System.Windows.Forms.RadioButton();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.gCustomers.SuspendLayout();
			this.udLastCustomer.BeginInit();
			this.udFirstCustomer.BeginInit();
			this.gReportType.SuspendLayout();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(320, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(92, 23);
			this.label6.TabIndex = 25;
			this.label6.Text = "Report End Date:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(412, 16);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.TabIndex = 26;
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(112, 16);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.TabIndex = 24;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 23;
			this.label1.Text = "Report Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gCustomers
			// 
			this.gCustomers.Controls.Add(this.udLastCustomer);
			this.gCustomers.Controls.Add(this.label3);
			this.gCustomers.Controls.Add(this.udFirstCustomer);
			this.gCustomers.Controls.Add(this.radCustRange);
			this.gCustomers.Controls.Add(this.radAllCustomers);
			this.gCustomers.Location = new System.Drawing.Point(12, 48);
			this.gCustomers.Name = "gCustomers";
			this.gCustomers.Size = new System.Drawing.Size(344, 98);
			this.gCustomers.TabIndex = 27;
			this.gCustomers.TabStop = false;
			this.gCustomers.Text = "Customers to Include";
			// 
			// udLastCustomer
			// 
			this.udLastCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udLastCustomer.Location = new System.Drawing.Point(256, 62);
			this.udLastCustomer.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			this.udLastCustomer.Name = "udLastCustomer";
			this.udLastCustomer.SelectAllOnFocus = true;
			this.udLastCustomer.Size = new System.Drawing.Size(80, 20);
			this.udLastCustomer.TabIndex = 4;
			this.udLastCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.udLastCustomer.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(228, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 23);
			this.label3.TabIndex = 3;
			this.label3.Text = "to";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// udFirstCustomer
			// 
			this.udFirstCustomer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.udFirstCustomer.Location = new System.Drawing.Point(144, 62);
			this.udFirstCustomer.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
			this.udFirstCustomer.Name = "udFirstCustomer";
			this.udFirstCustomer.SelectAllOnFocus = true;
			this.udFirstCustomer.Size = new System.Drawing.Size(80, 20);
			this.udFirstCustomer.TabIndex = 2;
			this.udFirstCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// radCustRange
			// 
			this.radCustRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCustRange.Location = new System.Drawing.Point(12, 60);
			this.radCustRange.Name = "radCustRange";
			this.radCustRange.Size = new System.Drawing.Size(132, 24);
			this.radCustRange.TabIndex = 1;
			this.radCustRange.Text = "Range of Customers:";
			// 
			// radAllCustomers
			// 
			this.radAllCustomers.Checked = true;
			this.radAllCustomers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllCustomers.Location = new System.Drawing.Point(12, 28);
			this.radAllCustomers.Name = "radAllCustomers";
			this.radAllCustomers.Size = new System.Drawing.Size(132, 24);
			this.radAllCustomers.TabIndex = 0;
			this.radAllCustomers.TabStop = true;
			this.radAllCustomers.Text = "Include All Customers";
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.radDetail);
			this.gReportType.Controls.Add(this.radSummary);
			this.gReportType.Location = new System.Drawing.Point(360, 48);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(124, 98);
			this.gReportType.TabIndex = 28;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Report Type";
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(12, 60);
			this.radDetail.Name = "radDetail";
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			// 
			// radSummary
			// 
			this.radSummary.Checked = true;
			this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSummary.Location = new System.Drawing.Point(12, 28);
			this.radSummary.Name = "radSummary";
			this.radSummary.TabIndex = 0;
			this.radSummary.TabStop = true;
			this.radSummary.Text = "Summary";
			// 
			// ucScaleAdjustmentListing
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gCustomers);
			this.Controls.Add(this.gReportType);
			this.Name = "ucScaleAdjustmentListing";
			this.Size = new System.Drawing.Size(642, 532);
			this.Load += new System.EventHandler(this.ucScaleAdjustmentListing_Load);
			this.gCustomers.ResumeLayout(false);
			this.udLastCustomer.EndInit();
			this.udFirstCustomer.EndInit();
			this.gReportType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ucScaleAdjustmentListing_Load(object sender, EventArgs e)
		{
			dtEndDate.Value = DateTime.Today;
			dtStartDate.Value = DateTime.Today;
		}
	}
}
