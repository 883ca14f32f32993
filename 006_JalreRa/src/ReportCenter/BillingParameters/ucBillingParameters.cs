/*
 * Shows, read-only, the billing parameters saved for the current terminal ID. On load it reads
 * every BPRM row for that terminal, joined to CD11 descriptions for customer-type rows. The first
 * row fills the billing type, invoice date and charge-type labels. Each row is then sorted by its
 * BPRM_REC value into the customer selection caption and the three multiline boxes. Steps after
 * the loop tidy the text that the loop built up.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace JalreRa.ReportCenter.BillingParameters	{
	/// <summary>
	/// Summary description for ucBillingParameters.
	/// </summary>
	public class ucBillingParameters : JalreRa.ReportCenter.Common.ucBase	{
		private System.Windows.Forms.Label lblIncludedExcluded;
		private System.Windows.Forms.TextBox txtIncludedExcluded;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtBillingCycle;
		private System.Windows.Forms.TextBox txtMiscTrans;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblCustomerSelection;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblBillingType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblChargeType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblInvoiceDate;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parameterless constructor; size and position are left to the designer defaults or the
		/// host.
		/// </summary>
		public ucBillingParameters()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.components   = null;
		}

		/// <summary>
		/// Docks the control into the given panel at its full size, so parent must be non-null
		/// before Parent.Width is read.
		/// </summary>
		public ucBillingParameters(Panel parent) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.components   = null;
			this.Parent       = parent;
			this.SetBounds (0,0,this.Parent.Width,this.Parent.Height);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblIncludedExcluded = new System.Windows.Forms.Label();
			this.txtIncludedExcluded = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtBillingCycle = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMiscTrans = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblInvoiceDate = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblCustomerSelection = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblBillingType = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblChargeType = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblIncludedExcluded
			// 
			this.lblIncludedExcluded.Location = new System.Drawing.Point(8, 132);
			this.lblIncludedExcluded.Name = "lblIncludedExcluded";
			this.lblIncludedExcluded.Size = new System.Drawing.Size(136, 23);
			this.lblIncludedExcluded.TabIndex = 28;
			this.lblIncludedExcluded.Text = "Included Customers :";
			this.lblIncludedExcluded.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtIncludedExcluded
			// 
			this.txtIncludedExcluded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIncludedExcluded.Location = new System.Drawing.Point(8, 156);
			this.txtIncludedExcluded.MaxLength = 5000;
			this.txtIncludedExcluded.Multiline = true;
			this.txtIncludedExcluded.Name = "txtIncludedExcluded";
			this.txtIncludedExcluded.ReadOnly = true;
			this.txtIncludedExcluded.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtIncludedExcluded.Size = new System.Drawing.Size(190, 350);
			this.txtIncludedExcluded.TabIndex = 29;
			this.txtIncludedExcluded.WordWrap = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(398, 132);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(196, 23);
			this.label3.TabIndex = 30;
			this.label3.Text = "Billing Cycles :";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBillingCycle
			// 
			this.txtBillingCycle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBillingCycle.Location = new System.Drawing.Point(398, 156);
			this.txtBillingCycle.MaxLength = 5000;
			this.txtBillingCycle.Multiline = true;
			this.txtBillingCycle.Name = "txtBillingCycle";
			this.txtBillingCycle.ReadOnly = true;
			this.txtBillingCycle.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBillingCycle.Size = new System.Drawing.Size(190, 350);
			this.txtBillingCycle.TabIndex = 31;
			this.txtBillingCycle.WordWrap = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(203, 132);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(196, 23);
			this.label5.TabIndex = 32;
			this.label5.Text = "Miscellaneous Transactions :";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMiscTrans
			// 
			this.txtMiscTrans.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.txtMiscTrans.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    this.txtMiscTrans.Location = new System.Drawing.Point(203, 156);
			this.txtMiscTrans.MaxLength = 5000;
			this.txtMiscTrans.Multiline = true;
			this.txtMiscTrans.Name = "txtMiscTrans";
			this.txtMiscTrans.ReadOnly = true;
			this.txtMiscTrans.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtMiscTrans.Size = new System.Drawing.Size(190, 350);
			this.txtMiscTrans.TabIndex = 33;
			this.txtMiscTrans.WordWrap = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblInvoiceDate);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lblCustomerSelection);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.lblBillingType);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lblChargeType);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(4, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(590, 108);
			this.groupBox1.TabIndex = 34;
			this.groupBox1.TabStop = false;
			// 
			// lblInvoiceDate
			// 
			this.lblInvoiceDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.lblInvoiceDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblInvoiceDate.ForeColor = System.Drawing.Color.Black;
			this.lblInvoiceDate.Location = new System.Drawing.Point(136, 20);
			this.lblInvoiceDate.Name = "lblInvoiceDate";
			this.lblInvoiceDate.Size = new System.Drawing.Size(152, 23);
			this.lblInvoiceDate.TabIndex = 26;
			this.lblInvoiceDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(4, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 23);
			this.label2.TabIndex = 25;
			this.label2.Text = "Presumed Invoice Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCustomerSelection
			// 
			this.lblCustomerSelection.Location = new System.Drawing.Point(136, 76);
			this.lblCustomerSelection.Name = "lblCustomerSelection";
			this.lblCustomerSelection.Size = new System.Drawing.Size(448, 23);
			this.lblCustomerSelection.TabIndex = 24;
			this.lblCustomerSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(4, 76);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 23);
			this.label7.TabIndex = 23;
			this.label7.Text = "Customer Selection:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillingType
			// 
			this.lblBillingType.Location = new System.Drawing.Point(380, 20);
			this.lblBillingType.Name = "lblBillingType";
			this.lblBillingType.Size = new System.Drawing.Size(144, 23);
			this.lblBillingType.TabIndex = 22;
			this.lblBillingType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(300, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 23);
			this.label4.TabIndex = 21;
			this.label4.Text = "Billing Type:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblChargeType
			// 
			this.lblChargeType.Location = new System.Drawing.Point(136, 48);
			this.lblChargeType.Name = "lblChargeType";
			this.lblChargeType.Size = new System.Drawing.Size(280, 23);
			this.lblChargeType.TabIndex = 20;
			this.lblChargeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(4, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 19;
			this.label1.Text = "Charge Types to Bill:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ucBillingParameters
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtMiscTrans);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtBillingCycle);
			this.Controls.Add(this.lblIncludedExcluded);
			this.Controls.Add(this.txtIncludedExcluded);
			this.Controls.Add(this.groupBox1);
			this.Name = "ucBillingParameters";
			this.Size = new System.Drawing.Size(628, 532);
			this.Load += new System.EventHandler(this.ucBillingParameters_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void ucBillingParameters_Load(object sender, System.EventArgs e)
		{
		    MelveZo.CommonUtility.VerifyUpdateDatabase();

            // Single quotes in the terminal ID are doubled so it stays one SQL literal; a null ID
            // becomes an empty string. The CD11 join matches only rows with BPRM_ALL = 4, so
            // CD11_DESC is null on every other row.
            DataSet dsTemp = _m_dbCompany.GetDataSet("SELECT BPRM.*, CD11_DESC FROM BPRM " + 
						"LEFT OUTER JOIN CD11 ON BPRM_CODE = CD11_CODE AND BPRM_ALL = 4 " + 
							"WHERE BPRM_TERMID = '" + (MelveZo.User.sTerminalID ?? "").Replace("'", "''") + "' " + 
						 	"ORDER BY BPRM_REC, BPRM_CODE, BPRM_CUST", "BPRM");

            if(dsTemp.Tables[0].Rows.Count > 0)
			{
				lblBillingType.Text = dsTemp.Tables["BPRM"].Rows[0]["BPRM_CODE"].ToString();
				// Code letters become words, e.g. "HW" gives "Hauling Scale ", while "W" alone
				// gives exactly "Scale ", the value the later checks compare against.
				lblBillingType.Text = lblBillingType.Text.Replace("H", "Hauling ");
				lblBillingType.Text = lblBillingType.Text.Replace("W", "Scale ");
				lblInvoiceDate.Text = ((DateTime)dsTemp.Tables["BPRM"].Rows[0]["BPRM_IDTE"]).ToString("ddd MMM dd, yyyy");
				
				string sBill = "";
				// Service and Recurring are listed only when the company type starts with "1".
				if(MelveZo.User.sCompanyType.Substring(0, 1) == "1")
				{
					sBill += (bool)dsTemp.Tables[0].Rows[0]["BPRM_SERVICE"]  ? "Service, " : "";
					sBill += (bool)dsTemp.Tables[0].Rows[0]["BPRM_PERIOD"]   ? "Recurring, " : "";
				}
				sBill += (bool)dsTemp.Tables[0].Rows[0]["BPRM_DISPOSAL"] ? "Disposal, " : "";
				sBill += (bool)dsTemp.Tables[0].Rows[0]["BPRM_MISCTRAN"] ? "Miscellaneous, " : "";
				// Drops the trailing ", ". If no charge flag is set, sBill is empty and the label
				// is left blank.
				lblChargeType.Text = sBill.Length >= 2 ? sBill.Substring(0, sBill.Length - 2) : "";

				// Set by a customer-type header row so that the customer-type rows read later in
				// the loop append their CD11 descriptions.
				bool addCd11Desc = false;
				foreach (DataRow row in dsTemp.Tables[0].Rows)
				{
					switch((int)row["BPRM_REC"])
					{
						case 2:		// Customer Multi Selections
							// A row with customer 0 and a blank code is the selection header; its
							// BPRM_ALL value picks the caption.
							if((int)row["BPRM_CUST"] == 0 && row["BPRM_CODE"].ToString().Trim() == "")
							{
								switch((int)row["BPRM_ALL"])
								{
									case 1:
										lblCustomerSelection.Text = "All Customers ";
										lblIncludedExcluded.Text = "Excluded customers :";
										break;
									case 2:
										lblCustomerSelection.Text = "Range of Customers: " + row["BPRM_FROM"].ToString() + " - " + row["BPRM_TO"].ToString();
										lblIncludedExcluded.Text = "Excluded customers :";
										break;
									case 3:
										lblCustomerSelection.Text = "Selected Customers";
										lblIncludedExcluded.Text = "Included customers :";
								        break;
								    case 4:
								        lblCustomerSelection.Text = "Selected Customers Types (";
								        lblIncludedExcluded.Text = "Excluded customers :";
								        addCd11Desc = true;
								        break;
								}
							}
							else
							{
								// Customer 42, site 7, service 3 is listed as "000042-0007-003"
								// followed by its description.
								if((int)row["BPRM_CUST"] != 0)
								{	txtIncludedExcluded.Text +=  ((int)row["BPRM_CUST"]).ToString("000000") + "-" +((int)row["BPRM_SITE"]).ToString("0000") + "-" + ((int)row["BPRM_SERV"]).ToString("000") + " " + row["BPRM_DESC"].ToString() + "\r\n";
								}
								else if(addCd11Desc)
								{	lblCustomerSelection.Text += row["CD11_DESC"].ToString() + ",";
								}
							}
							break;
						case 3:		// Billing Cycle
							// Cycles are listed only when the billing type is Scale alone.
							if(row["BPRM_DESC"].ToString() != "" && lblBillingType.Text == "Scale ")
							{	// If the Billing Type is Hauling, they can still select a Scale Cycle so we would need to ignore it.
								txtBillingCycle.Text += row["BPRM_DESC"].ToString() + "\r\n";
							}
							break;
						case 4:		// Billing Start Date
							// Rows whose code is exactly two spaces are skipped.
							if(row["BPRM_CODE"].ToString() != "  ")
							{	txtBillingCycle.Text += ((DateTime)row["BPRM_BDTE"]).ToShortDateString() + " - " + row["BPRM_DESC"].ToString() + "\r\n";
							}
							break;
						case 5:		// Miscellaneous Billing Type
							if(row["BPRM_CODE"].ToString() != "  ")
							{	txtMiscTrans.Text += row["BPRM_DESC"].ToString() + "\r\n";
							}
							break;
					}
				}
				// Replaces the trailing comma with ")", e.g. "Selected Customers Types (A,B,"
				// becomes "Selected Customers Types (A,B)".
				if(lblCustomerSelection.Text.EndsWith(","))
				{	lblCustomerSelection.Text = lblCustomerSelection.Text.Substring(0, lblCustomerSelection.Text.Length - 1) +  ")";
				}
				// Turns "Hauling Scale " into "Hauling , Scale ".
				if(lblBillingType.Text.IndexOf("H", 0) >= 0)
				{	lblBillingType.Text = lblBillingType.Text.Replace("Scale", ", Scale");
				}
				if(lblBillingType.Text == "Scale ")
				{	// The Label is named Included but this is actually Billing Cycles but we need to change the caption for Scale Only.
					label3.Text = "Billing Groups :";
				}
			}
		}
	}
}
