/*
 * Hosts the inputs for the revenue ranking report: a date range, a per-group print limit and two
 * grouping checkboxes, public so RC_RevenueRankingReport can read them. The constructor sizes the
 * control to fill the given panel and warns at once when the user lacks the display-pricing right,
 * though the control is still built. Leave handlers reset a date that passes the user's expiration
 * date or breaks the From-before-To order, and turn an empty or zero limit into 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TxInterface;
using MelveZo;
using JalreRa.ReportCenter.Common;
namespace JalreRa.ReportCenter.RevenueRankingReport{
	/// <summary>
	/// Summary description for ucRevenueRankingReport.
	/// </summary>
	public class ucRevenueRankingReport : ucBase{
		private const string WINDOW_TITLE = "Revenue Ranking Report";
        /// <summary>
        /// Integer mask, up to six digits, defaulting to 999999, the largest value the mask allows.
        /// </summary>
        public TxInterface.TxMaskedTextBox txtMaxNumToPrint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gReportBy;
        public System.Windows.Forms.CheckBox chkSalesReps;
        public System.Windows.Forms.CheckBox chkCustomerType;
        public System.Windows.Forms.DateTimePicker dtToDate;
        public System.Windows.Forms.DateTimePicker dtFromDate;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ucRevenueRankingReport(System.Windows.Forms.Panel parent){
			InitializeComponent();
			components = null ;
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
            if (MelveZo.User.bDisplayPricing == false)
                MelveZo.MessageDialogs.TxMessageDialog.Show("You don't have right to run this report!", WINDOW_TITLE);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				while (components != null) 
                    components.Dispose();
            }
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
            this.txtMaxNumToPrint = new TxInterface.TxMaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.gReportBy = new System.Windows.Forms.GroupBox();
            this.chkCustomerType = new System.Windows.Forms.CheckBox();
            this.chkSalesReps = new System.Windows.Forms.CheckBox();
            this.gReportBy.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMaxNumToPrint
            // 
            this.txtMaxNumToPrint.AllowNegetives = false;
            this.txtMaxNumToPrint.AllowNullValue = false;
            this.txtMaxNumToPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxNumToPrint.DefaultMeridiem = "AM";
            this.txtMaxNumToPrint.Location = new System.Drawing.Point(212, 84);
            this.txtMaxNumToPrint.Masked = TxInterface.Mask.Integer;
            this.txtMaxNumToPrint.MaxDecimalPlaces = 0;
            this.txtMaxNumToPrint.MaxIntegerPlaces = 6;
            this.txtMaxNumToPrint.Name = "txtMaxNumToPrint";
            this.txtMaxNumToPrint.Size = new System.Drawing.Size(92, 21);
            this.txtMaxNumToPrint.TabIndex = 5;
            this.txtMaxNumToPrint.Text = "999999";
            this.txtMaxNumToPrint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxNumToPrint.UnMaskedText = "999999";
            this.txtMaxNumToPrint.UseErrorNotification = true;
            this.txtMaxNumToPrint.Leave += new System.EventHandler(this.txtMaxNumToPrint_Leave);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Maximum # To Print per Group:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtToDate
            // 
            this.dtToDate.Location = new System.Drawing.Point(108, 48);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.TabIndex = 3;
            this.dtToDate.Leave += new System.EventHandler(this.dtToDate_Leave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "To Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtFromDate
            // 
            this.dtFromDate.Location = new System.Drawing.Point(108, 12);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.TabIndex = 1;
            this.dtFromDate.Leave += new System.EventHandler(this.dtFromDate_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "From Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gReportBy
            // 
            this.gReportBy.Controls.Add(this.chkCustomerType);
            this.gReportBy.Controls.Add(this.chkSalesReps);
            this.gReportBy.Location = new System.Drawing.Point(388, 28);
            this.gReportBy.Name = "gReportBy";
            this.gReportBy.Size = new System.Drawing.Size(160, 76);
            this.gReportBy.TabIndex = 6;
            this.gReportBy.TabStop = false;
            this.gReportBy.Text = "Report By:";
            // 
            // chkCustomerType
            // 
            this.chkCustomerType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCustomerType.Location = new System.Drawing.Point(12, 44);
            this.chkCustomerType.Name = "chkCustomerType";
            this.chkCustomerType.Size = new System.Drawing.Size(144, 24);
            this.chkCustomerType.TabIndex = 1;
            this.chkCustomerType.Text = "Customer Type";
            // 
            // chkSalesReps
            // 
            this.chkSalesReps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSalesReps.Location = new System.Drawing.Point(12, 16);
            this.chkSalesReps.Name = "chkSalesReps";
            this.chkSalesReps.Size = new System.Drawing.Size(144, 24);
            this.chkSalesReps.TabIndex = 0;
            this.chkSalesReps.Text = "Sales Representative";
            // 
            // ucRevenueRankingReport
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gReportBy);
            this.Controls.Add(this.dtFromDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMaxNumToPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtToDate);
            this.Controls.Add(this.label1);
            this.Name = "ucRevenueRankingReport";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucRevenueRankingReport_Load);
            this.gReportBy.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Only the date parts are compared. A To date past the expiration date is reset to now; a
        /// To date before the From date resets the From date, not the To date, to now.
        /// </summary>
        private void dtToDate_Leave (object sender, System.EventArgs e)
        {
            if (MelveZo.User.ExpirationDate.Date < dtToDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("'To Date' exceeds system date key.", WINDOW_TITLE); 
                dtToDate.Value = DateTime.Now;
            }
            else if (dtToDate.Value.Date < dtFromDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("'From Date' cannot be greater than 'To Date'.", WINDOW_TITLE);
                dtFromDate.Value = DateTime.Now;
            }
        }

        private void ucRevenueRankingReport_Load (object sender, System.EventArgs e)
        {
              
        }

        /// <summary>
        /// The same two checks run on leaving the From picker: a From date past the expiration date
        /// or after the To date is reset to now.
        /// </summary>
        private void dtFromDate_Leave (object sender, System.EventArgs e)
        {
            if (MelveZo.User.ExpirationDate.Date < dtFromDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("'From Date' exceeds system date key.", WINDOW_TITLE);
                dtFromDate.Value = DateTime.Now;
            }
            else if (dtToDate.Value.Date < dtFromDate.Value.Date)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("'From Date' cannot be greater than 'To Date'.", WINDOW_TITLE);
                dtFromDate.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Keeps the value the report converts to an integer at 1 or more when the user clears it
        /// or types zero.
        /// </summary>
        private void txtMaxNumToPrint_Leave (object sender, System.EventArgs e)
        {
            if (txtMaxNumToPrint.Text == "" || txtMaxNumToPrint.Text == "0")
            {
                txtMaxNumToPrint.Text = "1";
            }
        }
	}
}
