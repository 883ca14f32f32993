/*
 * Panel of inputs for the freight payable report, exposed as public fields that RC_FreightPayable
 * reads: a transaction end date, a From/To carrier number range in integer-masked boxes, a
 * future-payments checkbox and a Summary/Detail choice. The constructor places it in its host
 * panel at full size; Load then sets defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelveZo;
using TxInterface;

namespace JalreRa.ReportCenter.FreightPayable
{
	public class ucFreightPayable : Common.ucBase
	{
		public System.Windows.Forms.DateTimePicker dtTranDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.RadioButton radSummary;
		public System.Windows.Forms.RadioButton radDetail;
		private System.Windows.Forms.GroupBox gbReportType;
		public System.Windows.Forms.CheckBox chkShowFuture;
		public TxMaskedTextBox txtCarrierTo;
		public TxMaskedTextBox txtCarrierFrom;
		private System.Windows.Forms.GroupBox gbCarrierRange;

		private System.ComponentModel.Container components = null;

		public ucFreightPayable(Panel parent)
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
			this.txtCarrierTo = new TxInterface.TxMaskedTextBox();
			this.dtTranDate = new System.Windows.Forms.DateTimePicker();
			this.txtCarrierFrom = new TxInterface.TxMaskedTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.radSummary = new System.Windows.Forms.RadioButton();
			this.radDetail = new System.Windows.Forms.RadioButton();
			this.gbReportType = new System.Windows.Forms.GroupBox();
			this.gbCarrierRange = new System.Windows.Forms.GroupBox();
			this.chkShowFuture = new System.Windows.Forms.CheckBox();
			this.gbReportType.SuspendLayout();
			this.gbCarrierRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtCarrierTo
			// 
			this.txtCarrierTo.AllowNegetives = false;
			this.txtCarrierTo.AllowNullValue = false;
			this.txtCarrierTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCarrierTo.DefaultMeridiem = "AM";
			this.txtCarrierTo.Location = new System.Drawing.Point(100, 60);
			this.txtCarrierTo.Masked = TxInterface.Mask.Integer;
			this.txtCarrierTo.MaxDecimalPlaces = 0;
			this.txtCarrierTo.MaxIntegerPlaces = 6;
			this.txtCarrierTo.Name = "txtCarrierTo";
			this.txtCarrierTo.Size = new System.Drawing.Size(76, 21);
			this.txtCarrierTo.TabIndex = 3;
			this.txtCarrierTo.Text = "0";
			this.txtCarrierTo.UnMaskedText = "0";
			this.txtCarrierTo.UseErrorNotification = true;
			// 
			// dtTranDate
			// 
			this.dtTranDate.Location = new System.Drawing.Point(132, 20);
			this.dtTranDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtTranDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtTranDate.Name = "dtTranDate";
			this.dtTranDate.Size = new System.Drawing.Size(216, 21);
			this.dtTranDate.TabIndex = 1;
			this.dtTranDate.ValueChanged += new System.EventHandler(this.dtTranDate_ValueChanged);
			// 
			// txtCarrierFrom
			// 
			this.txtCarrierFrom.AllowNegetives = false;
			this.txtCarrierFrom.AllowNullValue = false;
			this.txtCarrierFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCarrierFrom.DefaultMeridiem = "AM";
			this.txtCarrierFrom.Location = new System.Drawing.Point(100, 28);
			this.txtCarrierFrom.Masked = TxInterface.Mask.Integer;
			this.txtCarrierFrom.MaxDecimalPlaces = 0;
			this.txtCarrierFrom.MaxIntegerPlaces = 6;
			this.txtCarrierFrom.Name = "txtCarrierFrom";
			this.txtCarrierFrom.Size = new System.Drawing.Size(76, 21);
			this.txtCarrierFrom.TabIndex = 1;
			this.txtCarrierFrom.Text = "0";
			this.txtCarrierFrom.UnMaskedText = "0";
			this.txtCarrierFrom.UseErrorNotification = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "To:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "From:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Transaction Date To:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// radDetail
			// 
			this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radDetail.Location = new System.Drawing.Point(24, 60);
			this.radDetail.Name = "radDetail";
			this.radDetail.Size = new System.Drawing.Size(76, 24);
			this.radDetail.TabIndex = 1;
			this.radDetail.Text = "Detail";
			// 
			// gbReportType
			// 
			this.gbReportType.Controls.Add(this.radDetail);
			this.gbReportType.Controls.Add(this.radSummary);
			this.gbReportType.Location = new System.Drawing.Point(224, 48);
			this.gbReportType.Name = "gbReportType";
			this.gbReportType.Size = new System.Drawing.Size(124, 100);
			this.gbReportType.TabIndex = 3;
			this.gbReportType.TabStop = false;
			this.gbReportType.Text = "Report Type";
			// 
			// gbCarrierRange
			// 
			this.gbCarrierRange.Controls.Add(this.label2);
			this.gbCarrierRange.Controls.Add(this.txtCarrierFrom);
			this.gbCarrierRange.Controls.Add(this.txtCarrierTo);
			this.gbCarrierRange.Controls.Add(this.label1);
			this.gbCarrierRange.Location = new System.Drawing.Point(12, 48);
			this.gbCarrierRange.Name = "gbCarrierRange";
			this.gbCarrierRange.TabIndex = 2;
			this.gbCarrierRange.TabStop = false;
			this.gbCarrierRange.Text = "Carrier Range";
			// 
			// chkShowFuture
			// 
			this.chkShowFuture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkShowFuture.Location = new System.Drawing.Point(12, 160);
			this.chkShowFuture.Name = "chkShowFuture";
			this.chkShowFuture.Size = new System.Drawing.Size(192, 24);
			this.chkShowFuture.TabIndex = 4;
			this.chkShowFuture.Text = "Show Future Payment Details";
			// 
			// ucFreightPayable
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.chkShowFuture);
			this.Controls.Add(this.gbReportType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtTranDate);
			this.Controls.Add(this.gbCarrierRange);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucFreightPayable";
			this.Size = new System.Drawing.Size(464, 476);
			this.Load += new System.EventHandler(this.ucFreightPayable_Load);
			this.gbReportType.ResumeLayout(false);
			this.gbCarrierRange.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void dtTranDate_ValueChanged(object sender, System.EventArgs e)
		{
		}

		private void ucFreightPayable_Load(object sender, System.EventArgs e)
		{
			// The default carrier range 1 to 999999 uses all six integer places set on both boxes,
			// and with From below To it passes the RC_FreightPayable check.
			this.txtCarrierFrom.UnMaskedText = "1";
			this.txtCarrierTo.UnMaskedText = "999999";
			this.dtTranDate.Value = DateTime.Today;
			this.radSummary.Checked = true;
		}
	}
}
