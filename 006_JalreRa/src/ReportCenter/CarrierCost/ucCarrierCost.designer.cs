using System.Data;

using TxInterface;
using JalreRa.MDIChildFormBase;
using MelveZo;
using tx_message_d = MelveZo.MessageDialogs.TxMessageDialog;

namespace JalreRa.ReportCenter.CarrierCost
{
	public class ucCarrierCost : JalreRa.ReportCenter.Common.ucBase
	{
		private System.Windows.Forms.Button btnSearchCarrier;
		public TxInterface.TxMaskedTextBox txtFreightCarrier;
		public TxInterface.TxDateTimePicker dtEndDate;
		private System.Windows.Forms.Label label3;
		public TxInterface.TxDateTimePicker dtStartDate;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.RadioButton radAll;
		public System.Windows.Forms.RadioButton radSpecific;
		private System.Windows.Forms.GroupBox gReportType;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gbFreight;
		public System.Windows.Forms.RadioButton radNonreconciled;
		public System.Windows.Forms.RadioButton radReconciled;
		public System.Windows.Forms.RadioButton radAllFreight;
		public System.Windows.Forms.Label lblCarrierName;
		private System.ComponentModel.IContainer components;

		public int iCarrier = -1;

		public ucCarrierCost(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null;
			this.Parent = parent;
			this.SetBounds(0,0,parent.Size.Width,parent.Size.Height);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSearchCarrier = new System.Windows.Forms.Button();
			this.txtFreightCarrier = new TxInterface.TxMaskedTextBox();
			this.dtEndDate = new TxInterface.TxDateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dtStartDate = new TxInterface.TxDateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.radAll = new System.Windows.Forms.RadioButton();
			this.radSpecific = new System.Windows.Forms.RadioButton();
			this.gReportType = new System.Windows.Forms.GroupBox();
			this.lblCarrierName = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbFreight = new System.Windows.Forms.GroupBox();
			this.radNonreconciled = new System.Windows.Forms.RadioButton();
			this.radReconciled = new System.Windows.Forms.RadioButton();
			this.radAllFreight = new System.Windows.Forms.RadioButton();
			this.gReportType.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbFreight.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSearchCarrier
			// 
			this.btnSearchCarrier.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearchCarrier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchCarrier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearchCarrier.Location = new System.Drawing.Point(148, 62);
			this.btnSearchCarrier.Name = "btnSearchCarrier";
			this.btnSearchCarrier.Size = new System.Drawing.Size(16, 21);
			this.btnSearchCarrier.TabIndex = 3;
			this.btnSearchCarrier.TabStop = false;
			this.btnSearchCarrier.Text = "?";
			this.btnSearchCarrier.UseVisualStyleBackColor = false;
			this.btnSearchCarrier.Click += new System.EventHandler(this.btnSearchCarrier_Click);
			// 
			// txtFreightCarrier
			// 
			this.txtFreightCarrier.AllowNegetives = false;
			this.txtFreightCarrier.AllowNullValue = false;
			this.txtFreightCarrier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFreightCarrier.DefaultMeridiem = "AM";
			this.txtFreightCarrier.Location = new System.Drawing.Point(68, 62);
			this.txtFreightCarrier.Masked = TxInterface.Mask.Numeric_Int;
			this.txtFreightCarrier.MaxDecimalPlaces = 0;
			this.txtFreightCarrier.MaxIntegerPlaces = 6;
			this.txtFreightCarrier.Name = "txtFreightCarrier";
			this.txtFreightCarrier.Size = new System.Drawing.Size(77, 21);
			this.txtFreightCarrier.TabIndex = 2;
			this.txtFreightCarrier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFreightCarrier.UnMaskedText = null;
			this.txtFreightCarrier.UseErrorNotification = true;
			this.txtFreightCarrier.Leave += new System.EventHandler(this.txtFreightCarrier_Leave);
			// 
			// dtEndDate
			// 
			this.dtEndDate.AllowNoDate = false;
			this.dtEndDate.DateText = "Fri., July 16, 2004";
			this.dtEndDate.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtEndDate.Format = TxInterface.DateFormats.dfLong;
			this.dtEndDate.Location = new System.Drawing.Point(80, 63);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(196, 20);
			this.dtEndDate.TabIndex = 3;
			this.dtEndDate.Value = new System.DateTime(2004, 7, 16, 0, 0, 0, 0);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.SeaGreen;
			this.label3.Location = new System.Drawing.Point(7, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 24);
			this.label3.TabIndex = 2;
			this.label3.Text = "End Date:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtStartDate
			// 
			this.dtStartDate.AllowNoDate = false;
			this.dtStartDate.DateText = "Fri., July 16, 2004";
			this.dtStartDate.DateTextForeColor = System.Drawing.SystemColors.WindowText;
			this.dtStartDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtStartDate.Format = TxInterface.DateFormats.dfLong;
			this.dtStartDate.Location = new System.Drawing.Point(80, 31);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(196, 20);
			this.dtStartDate.TabIndex = 1;
			this.dtStartDate.Value = new System.DateTime(2004, 7, 16, 0, 0, 0, 0);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.SeaGreen;
			this.label1.Location = new System.Drawing.Point(7, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Start Date:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// radAll
			// 
			this.radAll.Checked = true;
			this.radAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAll.Location = new System.Drawing.Point(8, 28);
			this.radAll.Name = "radAll";
			this.radAll.Size = new System.Drawing.Size(112, 24);
			this.radAll.TabIndex = 0;
			this.radAll.TabStop = true;
			this.radAll.Text = "All Carriers";
			// 
			// radSpecific
			// 
			this.radSpecific.Checked = true;
			this.radSpecific.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radSpecific.Location = new System.Drawing.Point(8, 60);
			this.radSpecific.Name = "radSpecific";
			this.radSpecific.Size = new System.Drawing.Size(60, 24);
			this.radSpecific.TabIndex = 1;
			this.radSpecific.TabStop = true;
			this.radSpecific.Text = "Specific";
			this.radSpecific.CheckedChanged += new System.EventHandler(this.radSpecific_CheckedChanged);
			// 
			// gReportType
			// 
			this.gReportType.Controls.Add(this.lblCarrierName);
			this.gReportType.Controls.Add(this.radSpecific);
			this.gReportType.Controls.Add(this.txtFreightCarrier);
			this.gReportType.Controls.Add(this.btnSearchCarrier);
			this.gReportType.Controls.Add(this.radAll);
			this.gReportType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gReportType.Location = new System.Drawing.Point(16, 12);
			this.gReportType.Name = "gReportType";
			this.gReportType.Size = new System.Drawing.Size(546, 96);
			this.gReportType.TabIndex = 0;
			this.gReportType.TabStop = false;
			this.gReportType.Text = "Carrier Selection";
			// 
			// lblCarrierName
			// 
			this.lblCarrierName.Location = new System.Drawing.Point(177, 62);
			this.lblCarrierName.Name = "lblCarrierName";
			this.lblCarrierName.Size = new System.Drawing.Size(319, 21);
			this.lblCarrierName.TabIndex = 4;
			this.lblCarrierName.Text = "Carrier Name";
			this.lblCarrierName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dtStartDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dtEndDate);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 114);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 110);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Freight Date Range";
			// 
			// gbFreight
			// 
			this.gbFreight.Controls.Add(this.radNonreconciled);
			this.gbFreight.Controls.Add(this.radReconciled);
			this.gbFreight.Controls.Add(this.radAllFreight);
			this.gbFreight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gbFreight.Location = new System.Drawing.Point(310, 114);
			this.gbFreight.Name = "gbFreight";
			this.gbFreight.Size = new System.Drawing.Size(252, 110);
			this.gbFreight.TabIndex = 2;
			this.gbFreight.TabStop = false;
			this.gbFreight.Text = "Freight Selection";
			// 
			// radNonreconciled
			// 
			this.radNonreconciled.Checked = true;
			this.radNonreconciled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radNonreconciled.Location = new System.Drawing.Point(8, 77);
			this.radNonreconciled.Name = "radNonreconciled";
			this.radNonreconciled.Size = new System.Drawing.Size(192, 24);
			this.radNonreconciled.TabIndex = 2;
			this.radNonreconciled.TabStop = true;
			this.radNonreconciled.Text = "Non-Reconciled Freight Only";
			// 
			// radReconciled
			// 
			this.radReconciled.Checked = true;
			this.radReconciled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radReconciled.Location = new System.Drawing.Point(8, 51);
			this.radReconciled.Name = "radReconciled";
			this.radReconciled.Size = new System.Drawing.Size(192, 24);
			this.radReconciled.TabIndex = 1;
			this.radReconciled.TabStop = true;
			this.radReconciled.Text = "Reconciled Freight Only";
			// 
			// radAllFreight
			// 
			this.radAllFreight.Checked = true;
			this.radAllFreight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radAllFreight.Location = new System.Drawing.Point(8, 24);
			this.radAllFreight.Name = "radAllFreight";
			this.radAllFreight.Size = new System.Drawing.Size(112, 24);
			this.radAllFreight.TabIndex = 0;
			this.radAllFreight.TabStop = true;
			this.radAllFreight.Text = "All Freight";
			// 
			// ucCarrierCost
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.gbFreight);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gReportType);
			this.Name = "ucCarrierCost";
			this.Size = new System.Drawing.Size(604, 542);
			this.Load += new System.EventHandler(this.ucCarrierCost_Load);
			this.gReportType.ResumeLayout(false);
			this.gReportType.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.gbFreight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void ucCarrierCost_Load(object sender, System.EventArgs e)
		{

			// Populate the date pickers
			dtStartDate.Value = System.DateTime.Today.AddDays((System.DateTime.Today.Day - 1) * (-1));
			dtEndDate.Value = System.DateTime.Today;

			// default radio buttons.
			radAll.Checked						= true;		// all carriers
			radSpecific.Checked					= false;
			radAllFreight.Checked				= true;		// all freight
			
			// default carrier name label
            lblCarrierName.Text    = "";

		}
		
		#region Event Functions
		// Check for valid carrier
		private void txtFreightCarrier_Leave(object sender, System.EventArgs e)
		{
			int iTempCarrier = 0;
			int.TryParse(txtFreightCarrier.Text, out iTempCarrier);
			iTempCarrier = (iTempCarrier == 0) ? -1 : iTempCarrier;

			if (iTempCarrier != iCarrier)
			{
				DataView dvCarriers	= _m_dbCompany.GetDataView("select * from CR01 where CR01_ID = " + iTempCarrier, "CR01");

				if (dvCarriers.Count > 0)
				{
					iCarrier			= iTempCarrier;
					lblCarrierName.Text	= dvCarriers[0]["CR01_NAME"].ToString();
				}
				else
				{
					tx_message_d.Show("Carrier ID not found", "Carrier Cost Listing");
					iCarrier				= -1;
					txtFreightCarrier.Text	= "";
					lblCarrierName.Text		= "";
					txtFreightCarrier.Focus();
				}
			}
		}
		
		// search carrier
		private void btnSearchCarrier_Click(object sender, System.EventArgs e)
		{
			TxUIBaseForm f = (TxUIBaseForm) this.Parent.Parent;
			f.ReturnValues	= null;
			WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.WIN_WPARAM_ListCarriers, f);

			if (f.ReturnValues != null)
			{
				txtFreightCarrier.Text	= f.ReturnValues[0].ToString();
				int.TryParse(txtFreightCarrier.Text, out iCarrier);
				lblCarrierName.Text		= f.ReturnValues[1].ToString();
			}
			txtFreightCarrier.Focus();
		}

		private void radSpecific_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radSpecific.Checked)
			{
				txtFreightCarrier.Enabled	= true;
				btnSearchCarrier.Enabled	= true;
			}
			else
			{
				txtFreightCarrier.Enabled	= false;
				btnSearchCarrier.Enabled	= false;
				txtFreightCarrier.Text		= "";
				iCarrier					= -1;
			}
		}
		#endregion

	}
}
