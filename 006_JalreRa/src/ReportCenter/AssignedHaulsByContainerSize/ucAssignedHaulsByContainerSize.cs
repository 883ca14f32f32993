/*
 * A user control holding the start and end date pickers that the report reads. It attaches itself
 * to the given panel and sizes itself to fill it.
 */
namespace JalreRa.ReportCenter.AssignedHaulsByContainerSize
{
	using System;
	using System.Windows.Forms;

	public class ucAssignedHaulsByContainerSize : ReportCenter.Common.ucBase
	{
		private System.ComponentModel.IContainer components = null;
		public TxInterface.TxDateTimePicker dtpEnd;
		public TxInterface.TxDateTimePicker dtpStart;
		private Label label2;
		private Label label1;

		public ucAssignedHaulsByContainerSize(Panel parent)
		{
			this.InitializeComponent();

			this.Parent = parent;
			this.SetBounds(
				0,
				0,
				parent.Size.Width,
				parent.Size.Height);

			// Both dates default to today instead of the designer's fixed date, so the first range
			// is one day and passes the report's start-not-after-end check.
			this.dtpStart.Value = DateTime.Today;
			this.dtpEnd.Value = DateTime.Today;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// dispose runs.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dtpEnd = new TxInterface.TxDateTimePicker();
			this.dtpStart = new TxInterface.TxDateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dtpEnd
			// 
			this.dtpEnd.AllowNoDate = false;
			this.dtpEnd.DateText = "Wednesday, October 29, 2008";
			this.dtpEnd.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtpEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dtpEnd.Format = TxInterface.DateFormats.LongDate;
			this.dtpEnd.Location = new System.Drawing.Point(93, 48);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(196, 20);
			this.dtpEnd.TabIndex = 8;
			this.dtpEnd.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
			// 
			// dtpStart
			// 
			this.dtpStart.AllowNoDate = false;
			this.dtpStart.DateText = "Wednesday, October 29, 2008";
			this.dtpStart.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtpStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dtpStart.Format = TxInterface.DateFormats.LongDate;
			this.dtpStart.Location = new System.Drawing.Point(93, 22);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(196, 20);
			this.dtpStart.TabIndex = 7;
			this.dtpStart.Value = new System.DateTime(2008, 10, 29, 0, 0, 0, 0);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(23, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 9;
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(21, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ucAssignedHaulsByContainerSize
			// 
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "ucAssignedHaulsByContainerSize";
			this.Size = new System.Drawing.Size(484, 357);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
