/*
 * Collects the route audit options on a user control that fills its parent panel. The constructor
 * builds and sizes the controls; the Load handler then sets both dates to today, fills the route
 * list from rm01, and fills each unit drop-down with the cd04 rows of one type through _BindUnits.
 * The controls are public and are read after Load: ValidatingDate checks the dates, and GetRoutes
 * turns the ticked routes into an IN list.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.RouteAuditReport
{
	/// <summary>
	/// Options of the route audit: the date range, the routes (none ticked for all), the units the
	/// report converts to, call-ins only, the analysis, and the detail or the summary layout.
	/// </summary>
	public class ucRouteAudit : Common.ucBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.DateTimePicker dateTimePicker1;
		public System.Windows.Forms.DateTimePicker dateTimePicker2;
		public System.Windows.Forms.CheckedListBox clbRoutes;
		public System.Windows.Forms.ComboBox cmbWeightUnits;
		public System.Windows.Forms.ComboBox cmbDistanceUnits;
		public System.Windows.Forms.ComboBox cmbFuelUnits;
		public System.Windows.Forms.ComboBox cmbVolumeUnits;
		public System.Windows.Forms.CheckBox chkCallIns;
		public System.Windows.Forms.CheckBox chkIncludeAnalysis;
		private System.Windows.Forms.GroupBox gbReportType;
		public System.Windows.Forms.RadioButton radRptDetail;
		public System.Windows.Forms.RadioButton radRptSummary;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Data is not bound here. Load binds it when the control is first shown, so the lists are
		/// empty until then.
		/// </summary>
		public ucRouteAudit(Panel parent)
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

		/// <summary>False, after saying so, when the start date is after the end date.</summary>
		public bool ValidatingDate()
		{
			// Only the date parts are compared, so the times of day are ignored and equal dates
			// pass.
			if (dateTimePicker1.Value.Date > dateTimePicker2.Value.Date)
			{
				TxMessageDialog.Show("Start Date cannot be greater than End Date", "Invalid Date", MessageBoxButtons.OK);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The ticked routes as an IN list, e.g. "(12,15)"; "" with noneSelected left true when
		/// none is ticked (all routes).
		/// </summary>
		public string GetRoutes(ref bool noneSelected)
		{
			string strRoutes = "";
			// Each checked item is a DataRowView of the view that Load binds, and the items follow
			// the RM01_NUMB order.
			foreach (DataRowView drv in clbRoutes.CheckedItems)
			{
				// Ticking routes 12 and 15 builds "12" and then "12,15".
				strRoutes += (strRoutes == "" ? "" : ",") + drv["RM01_NUMB"].ToString();
			}
			// The flag is always overwritten, so the value passed in has no effect.
			noneSelected = strRoutes == "";
			return noneSelected ? "" : "(" + strRoutes + ")";
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.clbRoutes = new System.Windows.Forms.CheckedListBox();
			this.cmbWeightUnits = new System.Windows.Forms.ComboBox();
			this.cmbDistanceUnits = new System.Windows.Forms.ComboBox();
			this.cmbFuelUnits = new System.Windows.Forms.ComboBox();
			this.cmbVolumeUnits = new System.Windows.Forms.ComboBox();
			this.chkCallIns = new System.Windows.Forms.CheckBox();
			this.chkIncludeAnalysis = new System.Windows.Forms.CheckBox();
			this.gbReportType = new System.Windows.Forms.GroupBox();
			this.radRptDetail = new System.Windows.Forms.RadioButton();
			this.radRptSummary = new System.Windows.Forms.RadioButton();
			this.gbReportType.SuspendLayout();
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
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(120, 20);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(216, 21);
			this.dateTimePicker1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(120, 48);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(216, 21);
			this.dateTimePicker2.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.Text = "Routes:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// clbRoutes
			// 
			this.clbRoutes.CheckOnClick = true;
			this.clbRoutes.Location = new System.Drawing.Point(120, 84);
			this.clbRoutes.Name = "clbRoutes";
			this.clbRoutes.Size = new System.Drawing.Size(216, 148);
			this.clbRoutes.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(352, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 23);
			this.label4.Text = "Weight Units:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbWeightUnits
			// 
			this.cmbWeightUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWeightUnits.Location = new System.Drawing.Point(448, 20);
			this.cmbWeightUnits.Name = "cmbWeightUnits";
			this.cmbWeightUnits.Size = new System.Drawing.Size(150, 21);
			this.cmbWeightUnits.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(352, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 23);
			this.label5.Text = "Distance Units:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbDistanceUnits
			// 
			this.cmbDistanceUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDistanceUnits.Location = new System.Drawing.Point(448, 48);
			this.cmbDistanceUnits.Name = "cmbDistanceUnits";
			this.cmbDistanceUnits.Size = new System.Drawing.Size(150, 21);
			this.cmbDistanceUnits.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(352, 76);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 23);
			this.label6.Text = "Fuel Units:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbFuelUnits
			// 
			this.cmbFuelUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFuelUnits.Location = new System.Drawing.Point(448, 76);
			this.cmbFuelUnits.Name = "cmbFuelUnits";
			this.cmbFuelUnits.Size = new System.Drawing.Size(150, 21);
			this.cmbFuelUnits.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(352, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 23);
			this.label7.Text = "Volume Units:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbVolumeUnits
			// 
			this.cmbVolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVolumeUnits.Location = new System.Drawing.Point(448, 104);
			this.cmbVolumeUnits.Name = "cmbVolumeUnits";
			this.cmbVolumeUnits.Size = new System.Drawing.Size(150, 21);
			this.cmbVolumeUnits.TabIndex = 6;
			// 
			// chkCallIns
			// 
			this.chkCallIns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCallIns.Location = new System.Drawing.Point(448, 136);
			this.chkCallIns.Name = "chkCallIns";
			this.chkCallIns.Size = new System.Drawing.Size(160, 24);
			this.chkCallIns.TabIndex = 7;
			this.chkCallIns.Text = "Call-ins Only";
			// 
			// chkIncludeAnalysis
			// 
			this.chkIncludeAnalysis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIncludeAnalysis.Location = new System.Drawing.Point(448, 162);
			this.chkIncludeAnalysis.Name = "chkIncludeAnalysis";
			this.chkIncludeAnalysis.Size = new System.Drawing.Size(160, 24);
			this.chkIncludeAnalysis.TabIndex = 8;
			this.chkIncludeAnalysis.Text = "Include Analysis";
			// 
			// radRptDetail
			// 
			this.radRptDetail.Checked = true;
			this.radRptDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radRptDetail.Location = new System.Drawing.Point(16, 20);
			this.radRptDetail.Name = "radRptDetail";
			this.radRptDetail.Size = new System.Drawing.Size(90, 24);
			this.radRptDetail.TabIndex = 0;
			this.radRptDetail.TabStop = true;
			this.radRptDetail.Text = "Detail";
			// 
			// radRptSummary
			// 
			this.radRptSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radRptSummary.Location = new System.Drawing.Point(16, 46);
			this.radRptSummary.Name = "radRptSummary";
			this.radRptSummary.Size = new System.Drawing.Size(90, 24);
			this.radRptSummary.TabIndex = 1;
			this.radRptSummary.Text = "Summary";
			// 
			// gbReportType
			// 
			this.gbReportType.Controls.Add(this.radRptDetail);
			this.gbReportType.Controls.Add(this.radRptSummary);
			this.gbReportType.Location = new System.Drawing.Point(448, 192);
			this.gbReportType.Name = "gbReportType";
			this.gbReportType.Size = new System.Drawing.Size(150, 80);
			this.gbReportType.TabIndex = 9;
			this.gbReportType.TabStop = false;
			this.gbReportType.Text = "Report Type";
			// 
			// ucRouteAudit
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.clbRoutes);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbWeightUnits);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmbDistanceUnits);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cmbFuelUnits);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cmbVolumeUnits);
			this.Controls.Add(this.chkCallIns);
			this.Controls.Add(this.chkIncludeAnalysis);
			this.Controls.Add(this.gbReportType);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucRouteAudit";
			this.Size = new System.Drawing.Size(640, 476);
			this.Load += new System.EventHandler(this.ucRouteAudit_Load);
			this.gbReportType.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ucRouteAudit_Load(object sender, System.EventArgs e)
		{
			this.dateTimePicker1.Value = DateTime.Today;
			this.dateTimePicker2.Value = DateTime.Today;
			// ISNULL keeps a route with no description from showing as null in the list. The value
			// member is still the bare number, which GetRoutes reads.
			this.clbRoutes.DataSource = _m_dbCompany.GetDataView("select RM01_NUMB, cast(RM01_NUMB as varchar(10)) + ' - ' + ISNULL(RM01_DESC,'') as RM01_DESC from rm01 order by RM01_NUMB", "rm01");
			this.clbRoutes.DisplayMember = "RM01_DESC";
			this.clbRoutes.ValueMember = "RM01_NUMB";
			// Units by their type: 1 weight, 4 distance, 2 fuel, 3 volume.
			_BindUnits(this.cmbWeightUnits, 1);
			_BindUnits(this.cmbDistanceUnits, 4);
			_BindUnits(this.cmbFuelUnits, 2);
			_BindUnits(this.cmbVolumeUnits, 3);
		}

		private void _BindUnits(ComboBox cmb, int iType)
		{
			// The type goes into the SQL as an int, so only digits are added to the query. Rows
			// are sorted by description.
			cmb.DataSource = _m_dbCompany.GetDataView("select CD04_CODE, CD04_DESC from cd04 where cd04_type = " + iType + " order by CD04_DESC", "cd04");
			cmb.DisplayMember = "CD04_DESC";
			cmb.ValueMember = "CD04_CODE";
		}
	}
}
