/*
 * Lets the user pick a report period and Summary or Detail for the revenue by service type report,
 * filling the given panel. On Load the period combo is bound to every pett row and preselected to
 * the current period. RC_RevenuebyServiceType reads the selected ID and the Detail button when
 * printing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MelveZo;
using TxInterface;
using JalreRa.ReportCenter.Common;
namespace JalreRa.ReportCenter.RevenuebyServiceType{
	/// <summary>
	/// Summary description for ucRevenuebyServiceType.
	/// </summary>
	public class ucRevenuebyServiceType : ucBase{
        public TxInterface.ComboBox cmbPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gType;
        /// <summary>
        /// Summary starts checked, so the report receives false for Detail unless the user changes
        /// it.
        /// </summary>
        public System.Windows.Forms.RadioButton radDetail;
        public System.Windows.Forms.RadioButton radSummary;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ucRevenuebyServiceType(System.Windows.Forms.Panel parent)
		{
			InitializeComponent();
			components = null ; 
			Parent = parent;
			SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				while (components != null){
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
		private void InitializeComponent(){
            this.cmbPeriod = new TxInterface.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gType = new System.Windows.Forms.GroupBox();
            this.radDetail = new System.Windows.Forms.RadioButton();
            this.radSummary = new System.Windows.Forms.RadioButton();
            this.gType.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.AllowDropListBoundChange = false;
            this.cmbPeriod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbPeriod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPeriod.AutoDropDownWidthSizing = true;
            this.cmbPeriod.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPeriod.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbPeriod.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbPeriod.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbPeriod.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbPeriod.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbPeriod.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbPeriod.ComboItemFormatHandler = null;
            this.cmbPeriod.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPeriod.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbPeriod.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbPeriod.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbPeriod.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbPeriod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.DropDownWithSpace = true;
            this.cmbPeriod.EmptyDisplayMember = null;
            this.cmbPeriod.EmptyValue = false;
            this.cmbPeriod.EmptyValueMember = null;
            this.cmbPeriod.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbPeriod.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbPeriod.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbPeriod.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbPeriod.InactiveField = null;
            this.cmbPeriod.Location = new System.Drawing.Point(102, 42);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(256, 22);
            this.cmbPeriod.AutoSort = false;
            this.cmbPeriod.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Period:";
            // 
            // gType
            // 
            this.gType.Controls.Add(this.radDetail);
            this.gType.Controls.Add(this.radSummary);
            this.gType.Location = new System.Drawing.Point(416, 14);
            this.gType.Name = "gType";
            this.gType.Size = new System.Drawing.Size(164, 98);
            this.gType.TabIndex = 3;
            this.gType.TabStop = false;
            this.gType.Text = "Report Type";
            // 
            // radDetail
            // 
            this.radDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDetail.Location = new System.Drawing.Point(12, 60);
            this.radDetail.Name = "radDetail";
            this.radDetail.Size = new System.Drawing.Size(132, 24);
            this.radDetail.TabIndex = 1;
            this.radDetail.Text = "Detail";
            // 
            // radSummary
            // 
            this.radSummary.Checked = true;
            this.radSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radSummary.Location = new System.Drawing.Point(12, 28);
            this.radSummary.Name = "radSummary";
            this.radSummary.Size = new System.Drawing.Size(132, 24);
            this.radSummary.TabIndex = 0;
            this.radSummary.TabStop = true;
            this.radSummary.Text = "Summary";
            // 
            // ucRevenuebyServiceType
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.gType);
            this.Controls.Add(this.cmbPeriod);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucRevenuebyServiceType";
            this.Size = new System.Drawing.Size(642, 532);
            this.Load += new System.EventHandler(this.ucRevenuebyServiceType_Load);
            this.gType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void ucRevenuebyServiceType_Load (object sender, System.EventArgs e)
        {
            string sqlstr;

            // Style 109 cut to varchar(12) keeps the month abbreviation, day and year of each
            // date; periods are ordered by start date, then end date.
            sqlstr = "select pett_id, convert(varchar(12),pett_sdate, 109)+' - '+convert(varchar(12),pett_edate, 109) as pettdesc from pett order by pett_sdate, pett_edate";
            cmbPeriod.DataSource = _m_dbCompany.GetDataView(sqlstr, "pett");
            cmbPeriod.ValueMember = "pett_id";
            cmbPeriod.DisplayMember = "pettdesc";

            TxObjects.TxPETT PETT = new TxObjects.TxPETT();
            // The period TxPETT reports as current is preselected, so the report runs for it
            // unless the user picks another.
            cmbPeriod.SelectedValue = PETT.CurrentPeriodID;
        }
	}
}
