/*
 * Input panel for the revenue-by-business-code report: a period list and a Summary or Detail
 * choice, with Summary checked first. It fills its host panel and, on construction, warns when
 * pricing rights are missing. On Load it binds the list to the pett rows and preselects the
 * current period.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TxInterface;
using TxObjects;

namespace JalreRa.ReportCenter.RevenueByBusinessCode
{
	public class ucRevenueByBusinessCode : JalreRa.ReportCenter.Common.ucBase
	{
        #region Private Member Variables
        private System.ComponentModel.IContainer components = null;
        #endregion

        public TxInterface.ComboBox cmbPeriod;
        private Label label1;
        private GroupBox gType;
        public RadioButton radDetail;
        public RadioButton radSummary;
        
        #region Constructors
        public ucRevenueByBusinessCode(System.Windows.Forms.Panel parent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			components = null;

            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            // Returning early only ends the constructor, so the control is still created; the
            // report builder repeats this rights check.
            if (!MelveZo.User.bDisplayPricing) {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You don't have right to run this report!", "Revenue By Business Code");
                return;
            }

        }
        #endregion

        #region Event Handlers
        private void ucRevenueByBusinessCode_Load(object sender, System.EventArgs e)
        {
            // Shows each period as its start and end joined by ' - '; the first 12 characters of
            // style 109 text keep month, day and year without the time.
            string sql = "select pett_id, convert(varchar(12),pett_sdate, 109)+' - '+convert(varchar(12),pett_edate, 109) as pettdesc from pett order by pett_sdate, pett_edate";

            cmbPeriod.DataSource = _m_dbCompany.GetDataView(sql, "pett");
            cmbPeriod.ValueMember = "pett_id";
            cmbPeriod.DisplayMember = "pettdesc";
            TxPETT pett = new TxPETT();
            // Preselecting by value works because ValueMember was set to pett_id just above.
            cmbPeriod.SelectedValue = pett.CurrentPeriodID;
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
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
            this.cmbPeriod.AutoSort = false;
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
            this.cmbPeriod.Location = new System.Drawing.Point(96, 38);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(256, 22);
            this.cmbPeriod.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report Period:";
            // 
            // gType
            // 
            this.gType.Controls.Add(this.radDetail);
            this.gType.Controls.Add(this.radSummary);
            this.gType.Location = new System.Drawing.Point(418, 14);
            this.gType.Name = "gType";
            this.gType.Size = new System.Drawing.Size(164, 98);
            this.gType.TabIndex = 2;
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
            // ucRevenueByBusinessCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gType);
            this.Controls.Add(this.cmbPeriod);
            this.Controls.Add(this.label1);
            this.Name = "ucRevenueByBusinessCode";
            this.Load += new System.EventHandler(this.ucRevenueByBusinessCode_Load);
            this.gType.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion
	}
}
