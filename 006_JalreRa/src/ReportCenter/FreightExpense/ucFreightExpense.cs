/*
 * Panel of input controls for the freight expense report: a start and end transaction date and a
 * Summary/Detail choice, read directly by RC_FreightExpense through its public fields. The
 * constructor attaches it to a host panel and sizes it to fill it; on Load it defaults to Summary
 * with both dates set to today.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TxInterface;

namespace JalreRa.ReportCenter.FreightExpense
{
	public class ucFreightExpense : Common.ucBase
	{
		private System.Windows.Forms.GroupBox gbReportType;
		public System.Windows.Forms.RadioButton radDetail;
		public System.Windows.Forms.RadioButton radSummary;
		private System.Windows.Forms.GroupBox gbDateRange;
		private System.Windows.Forms.Label label1;
		public DateTimePicker dtStartTranDate;
		public DateTimePicker dtEndTranDate;

		private System.ComponentModel.Container components = null;

		public ucFreightExpense(Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Change components from original so that we don't end up with two parents pointing to us.
			components = null;

			// Resize Control to fit Parent Panel
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.gbReportType = new System.Windows.Forms.GroupBox();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.dtStartTranDate = new System.Windows.Forms.DateTimePicker();
			this.dtEndTranDate = new System.Windows.Forms.DateTimePicker();
			this.gbDateRange = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.gbReportType.SuspendLayout();
			this.gbDateRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbReportType
			// 
			this.gbReportType.Controls.Add(this.radDetail);
			this.gbReportType.Controls.Add(this.radSummary);
			this.gbReportType.Location = new System.Drawing.Point(16, 96);
			this.gbReportType.Name = "gbReportType";
			this.gbReportType.Size = new System.Drawing.Size(124, 100);
			this.gbReportType.TabIndex = 1;
			this.gbReportType.TabStop = false;
			this.gbReportType.Text = "Report Type";
			// 
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(24, 60);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(76, 24);
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			// 
			// radSummary
			// 
			this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSummary.Location = new System.Drawing.Point(24, 28);
			this.radSummary.Name = "radSummary";
			this.radSummary.Size = new System.Drawing.Size(76, 24);
			this.radSummary.TabIndex = 0;
			this.radSummary.Text = "Summary";
			// 
			// dtStartTranDate
			// 
			this.dtStartTranDate.Location = new System.Drawing.Point(8, 28);
			this.dtStartTranDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartTranDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartTranDate.Name = "dtStartTranDate";
			this.dtStartTranDate.Size = new System.Drawing.Size(216, 20);
			this.dtStartTranDate.TabIndex = 0;
			// 
			// dtEndTranDate
			// 
			this.dtEndTranDate.Location = new System.Drawing.Point(252, 28);
			this.dtEndTranDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndTranDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndTranDate.Name = "dtEndTranDate";
			this.dtEndTranDate.Size = new System.Drawing.Size(216, 20);
			this.dtEndTranDate.TabIndex = 2;
			// 
			// gbDateRange
			// 
			this.gbDateRange.Controls.Add(this.dtStartTranDate);
			this.gbDateRange.Controls.Add(this.dtEndTranDate);
			this.gbDateRange.Controls.Add(this.label1);
			this.gbDateRange.Location = new System.Drawing.Point(16, 16);
			this.gbDateRange.Name = "gbDateRange";
			this.gbDateRange.Size = new System.Drawing.Size(472, 72);
			this.gbDateRange.TabIndex = 0;
			this.gbDateRange.TabStop = false;
			this.gbDateRange.Text = "Transaction Date Range";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(224, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "to";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ucFreightExpense
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.gbDateRange);
			this.Controls.Add(this.gbReportType);
			this.Name = "ucFreightExpense";
			this.Size = new System.Drawing.Size(500, 462);
			this.Load += new System.EventHandler(this.ucFreightExpense_Load);
			this.gbReportType.ResumeLayout(false);
			this.gbDateRange.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ucFreightExpense_Load(object sender, System.EventArgs e)
		{
			this.radSummary.Checked = true;
			// Both dates set to today give a one-day range that passes the end-before-start check.
			this.dtStartTranDate.Value = DateTime.Today;
			this.dtEndTranDate.Value = DateTime.Today;
		}
	}
}
