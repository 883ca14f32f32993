/*
 * Builds its controls in code and sizes itself to fill the parent panel. On Load it sets both
 * dates to today and fills the facility list, which includes a row standing for all facilities.
 * Public fields expose the other choices.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MelveZo;
using TxInterface;

namespace JalreRa.ReportCenter.TicketList
{
	/// <summary>
	/// Options of the scale ticket list: the date range, the range of ticket numbers, one facility
	/// or all, and whether void tickets are listed.
	/// </summary>
	public class ucTicketList : Common.ucBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		public System.Windows.Forms.DateTimePicker dtEndDate;
		public TxMaskedTextBox txtTicketFrom;
		public TxMaskedTextBox txtTicketTo;
		public System.Windows.Forms.ComboBox cmbFacility;
		public System.Windows.Forms.CheckBox chkVoidTickets;

		/// <summary>
		/// Stays null, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucTicketList(Panel parent)
		{
			InitializeComponent();

			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		/// <summary>The chosen facility's code; "" for all facilities.</summary>
		public string facility
		{
			// SelectedValue is null before the list is bound or when nothing is chosen; both cases
			// give "", the same value as the all-facilities row.
			get { return cmbFacility.SelectedValue == null ? "" : cmbFacility.SelectedValue.ToString(); }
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.txtTicketFrom = new TxInterface.TxMaskedTextBox();
			this.txtTicketTo = new TxInterface.TxMaskedTextBox();
			this.cmbFacility = new System.Windows.Forms.ComboBox();
			this.chkVoidTickets = new System.Windows.Forms.CheckBox();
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
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(120, 20);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(216, 21);
			this.dtStartDate.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.Text = "End Date:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(120, 48);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(216, 21);
			this.dtEndDate.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.Text = "Ticket From:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTicketFrom
			// 
			this.txtTicketFrom.AllowNegetives = false;
			this.txtTicketFrom.AllowNullValue = false;
			this.txtTicketFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTicketFrom.Location = new System.Drawing.Point(120, 84);
			this.txtTicketFrom.Masked = TxInterface.Mask.Integer;
			this.txtTicketFrom.MaxDecimalPlaces = 0;
			this.txtTicketFrom.MaxIntegerPlaces = 10;
			this.txtTicketFrom.Name = "txtTicketFrom";
			this.txtTicketFrom.Size = new System.Drawing.Size(96, 21);
			this.txtTicketFrom.TabIndex = 2;
			this.txtTicketFrom.Text = "0";
			this.txtTicketFrom.UnMaskedText = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.Text = "Ticket To:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTicketTo
			// 
			this.txtTicketTo.AllowNegetives = false;
			this.txtTicketTo.AllowNullValue = false;
			this.txtTicketTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTicketTo.Location = new System.Drawing.Point(120, 112);
			this.txtTicketTo.Masked = TxInterface.Mask.Integer;
			this.txtTicketTo.MaxDecimalPlaces = 0;
			this.txtTicketTo.MaxIntegerPlaces = 10;
			this.txtTicketTo.Name = "txtTicketTo";
			this.txtTicketTo.Size = new System.Drawing.Size(96, 21);
			this.txtTicketTo.TabIndex = 3;
			this.txtTicketTo.Text = "9999999999";
			this.txtTicketTo.UnMaskedText = "9999999999";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 148);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.Text = "Facility:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbFacility
			// 
			this.cmbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFacility.Location = new System.Drawing.Point(120, 148);
			this.cmbFacility.Name = "cmbFacility";
			this.cmbFacility.Size = new System.Drawing.Size(216, 21);
			this.cmbFacility.TabIndex = 4;
			// 
			// chkVoidTickets
			// 
			this.chkVoidTickets.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkVoidTickets.Location = new System.Drawing.Point(120, 180);
			this.chkVoidTickets.Name = "chkVoidTickets";
			this.chkVoidTickets.Size = new System.Drawing.Size(192, 24);
			this.chkVoidTickets.TabIndex = 5;
			this.chkVoidTickets.Text = "Include Void Tickets";
			// 
			// ucTicketList
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtTicketFrom);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtTicketTo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmbFacility);
			this.Controls.Add(this.chkVoidTickets);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucTicketList";
			this.Size = new System.Drawing.Size(464, 476);
			this.Load += new System.EventHandler(this.ucTicketList_Load);
			this.ResumeLayout(false);

		}

		private void ucTicketList_Load(object sender, System.EventArgs e)
		{
			// Load runs after the constructor, so dates set before the control loads are
			// overwritten here.
			this.dtStartDate.Value = DateTime.Today;
			this.dtEndDate.Value = DateTime.Today;
			// The first row stands for every facility.
			this.cmbFacility.DataSource = _m_dbCompany.GetDataView("select '' as LM01_DSTE, '- All Facilities -' as LM01_NAME union select LM01_DSTE, LM01_NAME from lm01 order by LM01_NAME", "lm01");
			this.cmbFacility.DisplayMember = "LM01_NAME";
			this.cmbFacility.ValueMember = "LM01_DSTE";
		}
	}
}
