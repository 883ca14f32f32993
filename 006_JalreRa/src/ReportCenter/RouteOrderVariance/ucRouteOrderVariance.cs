/*
 * Collects the route order variance options on a user control that fills its parent panel. The
 * constructor builds the controls, and Load sets both dates to today and binds the route grid to
 * rm01. The grid, the dates and the two baseline buttons are public for the report to read, with
 * Original Sequence checked by default.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MelveZo;

namespace JalreRa.ReportCenter.RouteOrderVariance
{
	/// <summary>
	/// Options of the route order variance: the date range, the routes (USE ticked), and whether
	/// the stops are held against their original sequence or the sequence as it stands.
	/// </summary>
	public class ucRouteOrderVariance : Common.ucBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.DateTimePicker dtpStart;
		public System.Windows.Forms.DateTimePicker dtpEnd;
		/// <summary>
		/// Columns come from the bound view (USE, ROUTE, DESCRIPTION). Because adding and deleting
		/// rows is off, the rows are exactly the rm01 routes.
		/// </summary>
		public System.Windows.Forms.DataGridView dgvRoute;
		private System.Windows.Forms.GroupBox gbBaseline;
		public System.Windows.Forms.RadioButton radOriginal;
		public System.Windows.Forms.RadioButton radCurrent;

		private System.ComponentModel.Container components = null;

		public ucRouteOrderVariance(Panel parent)
		{
			InitializeComponent();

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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.dgvRoute = new System.Windows.Forms.DataGridView();
			this.gbBaseline = new System.Windows.Forms.GroupBox();
			this.radOriginal = new System.Windows.Forms.RadioButton();
			this.radCurrent = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.dgvRoute)).BeginInit();
			this.gbBaseline.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.Text = "Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpStart
			// 
			this.dtpStart.Location = new System.Drawing.Point(120, 20);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(216, 21);
			this.dtpStart.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpEnd
			// 
			this.dtpEnd.Location = new System.Drawing.Point(120, 48);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(216, 21);
			this.dtpEnd.TabIndex = 1;
			// 
			// dgvRoute
			// 
			this.dgvRoute.AllowUserToAddRows = false;
			this.dgvRoute.AllowUserToDeleteRows = false;
			this.dgvRoute.Location = new System.Drawing.Point(120, 84);
			this.dgvRoute.Name = "dgvRoute";
			this.dgvRoute.RowHeadersVisible = false;
			this.dgvRoute.Size = new System.Drawing.Size(300, 200);
			this.dgvRoute.TabIndex = 2;
			// 
			// radOriginal
			// 
			this.radOriginal.Checked = true;
			this.radOriginal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radOriginal.Location = new System.Drawing.Point(16, 20);
			this.radOriginal.Name = "radOriginal";
			this.radOriginal.Size = new System.Drawing.Size(150, 24);
			this.radOriginal.TabIndex = 0;
			this.radOriginal.TabStop = true;
			this.radOriginal.Text = "Original Sequence";
			// 
			// radCurrent
			// 
			this.radCurrent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radCurrent.Location = new System.Drawing.Point(16, 46);
			this.radCurrent.Name = "radCurrent";
			this.radCurrent.Size = new System.Drawing.Size(150, 24);
			this.radCurrent.TabIndex = 1;
			this.radCurrent.Text = "Current Sequence";
			// 
			// gbBaseline
			// 
			this.gbBaseline.Controls.Add(this.radOriginal);
			this.gbBaseline.Controls.Add(this.radCurrent);
			this.gbBaseline.Location = new System.Drawing.Point(440, 84);
			this.gbBaseline.Name = "gbBaseline";
			this.gbBaseline.Size = new System.Drawing.Size(180, 80);
			this.gbBaseline.TabIndex = 3;
			this.gbBaseline.TabStop = false;
			this.gbBaseline.Text = "Compare With";
			// 
			// ucRouteOrderVariance
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpStart);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpEnd);
			this.Controls.Add(this.dgvRoute);
			this.Controls.Add(this.gbBaseline);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucRouteOrderVariance";
			this.Size = new System.Drawing.Size(640, 476);
			this.Load += new System.EventHandler(this.ucRouteOrderVariance_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvRoute)).EndInit();
			this.gbBaseline.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ucRouteOrderVariance_Load(object sender, System.EventArgs e)
		{
			// The default range is the single day today. No check here keeps the start date on or
			// before the end date.
			this.dtpStart.Value = DateTime.Today;
			this.dtpEnd.Value = DateTime.Today;
			// Every route starts unticked; USE is the column the report's class reads.
			this.dgvRoute.DataSource = _m_dbCompany.GetDataView("select cast(0 as bit) as [USE], RM01_NUMB as ROUTE, RM01_DESC as DESCRIPTION from rm01 order by RM01_NUMB", "rm01");
		}
	}
}
