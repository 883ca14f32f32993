/*
 * Hosts the options for the outside vendor cost report: two dates, a vendor list, a parts or
 * parts-and-labor choice, and a company picker. On load, the vendor list is filled from the VE01
 * table. Whenever the company selection changes, the list is rebuilt from a query over the chosen
 * companies. UpdatePublicMembers copies the widget state into public fields, which the report
 * builder reads after calling it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MelveZo;
using TxInterface;
using TxObjects;
using JalreRa.TransferableCompanySelection;

namespace JalreRa.ReportCenter.OutsideVendorCosts
{
    public class ucOutsideVendorCosts : JalreRa.ReportCenter.Common.ucBase
	{
        #region Public Variables

        /// <summary>
        /// These fields are a snapshot of the widgets, filled only by UpdatePublicMembers.
        /// </summary>
        public DateTime dtFromDate;
        public DateTime dtToDate;
        public string strVendorSelection;
        public bool bPartonly;
        #endregion

        #region Form Variables
        private Label label3;
        private DateTimePicker dtRangeTo;
        private DateTimePicker dtRangeFrom;
        private Label label2;
        private Label label1;
        public TxInterface.ComboBox cmbVendor;
        private GroupBox gCostType;
        public RadioButton rbPartOnly;
        private RadioButton rbAll;
        public ucTransferableCompany ucTransferableCompany1;
        #endregion
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// After building its controls, the control attaches itself to the given panel and sizes
        /// itself to fill that panel from its top-left corner.
        /// </summary>
        public ucOutsideVendorCosts(Panel parent)
		{
			//
			// Required for Windows Form Designer support
			//
            this.InitializeComponent();

            this.components = null;
			this.Parent = parent;
			this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
		}

        private void ucOutsideVendorCosts_Load(object sender, EventArgs e)
        {
            this.InitializeVendorCombo();
        }
        private void InitializeVendorCombo()
        {
            string strQuery;
            // Two fixed rows come first: code '--' for all vendors and an empty code for no
            // vendor. Both are flagged active, so the descending sort keeps them in the active
            // group ahead of inactive vendors.
            strQuery = "SELECT '--' AS VE01_CODE, '- ALL -' AS VE01_NAME, 1 AS VE01_ACTIVE UNION ALL SELECT '' AS VE01_CODE, '- No vendor defined -' AS VE01_NAME, 1 AS VE01_ACTIVE UNION ALL SELECT VE01_CODE, VE01_NAME, VE01_ACTIVE FROM VE01 ORDER BY VE01_ACTIVE DESC";

            this.cmbVendor.DataSource = _m_dbCompany.GetDataView(strQuery, "VE01");
            this.cmbVendor.DisplayMember = "VE01_NAME";
            this.cmbVendor.ValueMember = "VE01_CODE";
            // This points the combo at the VE01_ACTIVE flag column that the query returns.
            this.cmbVendor.InactiveField = "VE01_ACTIVE";
            this.cmbVendor.SelectedIndex = 0;
           
        }
        /// <summary>
        /// bPartonly is true when "Parts Only" is checked and false for "Parts and Labor".
        /// </summary>
        public void UpdatePublicMembers()
        {
            this.dtFromDate = this.dtRangeFrom.Value;
            this.dtToDate = this.dtRangeTo.Value;
            this.strVendorSelection = this.cmbVendor.SelectedValue.ToString();
            this.bPartonly = rbPartOnly.Checked;

        }

        private void ucTransferableCompany1_SelectedCompaniesChanged(object sender, EventArgs e)
        {
			// The list's data source is replaced with vendors from the companies now selected.
			cmbVendor.DataSource = GetVendors(ucTransferableCompany1.SelectedCompanies());
        }

		private DataView GetVendors(string[] selectedCompanies)
		{


			// The outer SELECT groups by VE01_CODE, so a code that appears for several companies
			// yields one row with the highest name. It counts as active if any source row is
			// active. For example, a code that is active in one company and inactive in another
			// gives CASE values 1 and 0; MAX returns 1, so the row shows as active.
			string sql = CommonUtility.UnionQuery
					(@"SELECT 
	                '--' AS VE01_CODE, 
	                '- ALL -' AS VE01_NAME, 
	                1 AS VE01_ACTIVE
                UNION ALL 
                SELECT 
	                '' AS VE01_CODE, 
	                '- No vendor defined -' AS VE01_NAME, 
	                1 AS VE01_ACTIVE
                UNION ALL 
                SELECT
	                VE01_CODE, 
	                MAX(VE01_NAME) as VE01_NAME, 
	                CAST(MAX(CASE WHEN VE01_ACTIVE = 1 THEN 1 else 0 end) as bit) as VE01_ACTIVE
                FROM
                (  ",
											@" SELECT 
		            VE01_CODE, 
		            VE01_NAME, 
		            VE01_ACTIVE 
	            FROM 
		            @TRUXDB.dbo.VE01 ",
											@")a
                group by 
	                VE01_CODE",
				selectedCompanies, true);

            return (_m_dbCompany.GetDataView(sql, "VE01"));
		}

        /// <summary>
        /// The constructor sets components to null, so in practice only the base disposal of child
        /// controls runs here.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (this.components != null))
                {
                this.components.Dispose();
                }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. rbPartOnly starts checked, so bPartonly starts true. This method also
        /// wires the Load handler that fills the vendors and the company-change handler that
        /// reloads them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.dtRangeTo = new System.Windows.Forms.DateTimePicker();
            this.dtRangeFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbVendor = new TxInterface.ComboBox();
            this.gCostType = new System.Windows.Forms.GroupBox();
            this.rbPartOnly = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.ucTransferableCompany1 = new JalreRa.TransferableCompanySelection.ucTransferableCompany();
            this.gCostType.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 23);
            this.label3.TabIndex = 294;
            this.label3.Text = "End Date:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtRangeTo
            // 
            this.dtRangeTo.Location = new System.Drawing.Point(88, 109);
            this.dtRangeTo.Name = "dtRangeTo";
            this.dtRangeTo.Size = new System.Drawing.Size(200, 21);
            this.dtRangeTo.TabIndex = 292;
            // 
            // dtRangeFrom
            // 
            this.dtRangeFrom.Location = new System.Drawing.Point(88, 85);
            this.dtRangeFrom.Name = "dtRangeFrom";
            this.dtRangeFrom.Size = new System.Drawing.Size(200, 21);
            this.dtRangeFrom.TabIndex = 291;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 23);
            this.label2.TabIndex = 293;
            this.label2.Text = "Start Date:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 296;
            this.label1.Text = "Vendor:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVendor
            // 
            this.cmbVendor.AllowDropListBoundChange = false;
            this.cmbVendor.AutoDropDownWidthSizing = true;
            this.cmbVendor.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVendor.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbVendor.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVendor.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVendor.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbVendor.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbVendor.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbVendor.ComboItemFormatHandler = null;
            this.cmbVendor.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVendor.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbVendor.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbVendor.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbVendor.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
            this.cmbVendor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVendor.DropDownWithSpace = true;
            this.cmbVendor.EmptyDisplayMember = null;
            this.cmbVendor.EmptyValue = false;
            this.cmbVendor.EmptyValueMember = null;
            this.cmbVendor.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbVendor.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbVendor.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbVendor.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbVendor.InactiveField = "";
            this.cmbVendor.Location = new System.Drawing.Point(88, 148);
            this.cmbVendor.Name = "cmbVendor";
            this.cmbVendor.Size = new System.Drawing.Size(197, 22);
            this.cmbVendor.TabIndex = 295;
            // 
            // gCostType
            // 
            this.gCostType.Controls.Add(this.rbPartOnly);
            this.gCostType.Controls.Add(this.rbAll);
            this.gCostType.Location = new System.Drawing.Point(23, 16);
            this.gCostType.Name = "gCostType";
            this.gCostType.Size = new System.Drawing.Size(282, 53);
            this.gCostType.TabIndex = 344;
            this.gCostType.TabStop = false;
            this.gCostType.Text = "Show Cost:";
            // 
            // rbPartOnly
            // 
            this.rbPartOnly.AutoSize = true;
            this.rbPartOnly.Checked = true;
            this.rbPartOnly.Location = new System.Drawing.Point(37, 26);
            this.rbPartOnly.Name = "rbPartOnly";
            this.rbPartOnly.Size = new System.Drawing.Size(75, 17);
            this.rbPartOnly.TabIndex = 11;
            this.rbPartOnly.TabStop = true;
            this.rbPartOnly.Text = "Parts Only";
            this.rbPartOnly.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(163, 26);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(101, 17);
            this.rbAll.TabIndex = 10;
            this.rbAll.Text = "Parts and Labor";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // ucTransferableCompany1
            // 
            this.ucTransferableCompany1.BackColor =
System.Drawing.Color.FromArgb(((int)(((byte)(248)))),
((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ucTransferableCompany1.Font = new System.Drawing.Font("Tahoma", 8.25F,
System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTransferableCompany1.Location = new System.Drawing.Point(88, 176);
            this.ucTransferableCompany1.Name = "ucTransferableCompany1";
            this.ucTransferableCompany1.Size = new System.Drawing.Size(217, 164);
            this.ucTransferableCompany1.TabIndex = 345;
            this.ucTransferableCompany1.SelectedCompaniesChanged += new System.EventHandler(this.ucTransferableCompany1_SelectedCompaniesChanged);
            // 
            // ucOutsideVendorCosts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucTransferableCompany1);
            this.Controls.Add(this.gCostType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbVendor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtRangeTo);
            this.Controls.Add(this.dtRangeFrom);
            this.Controls.Add(this.label2);
            this.Name = "ucOutsideVendorCosts";
            this.Size = new System.Drawing.Size(483, 340);
            this.Load += new System.EventHandler(this.ucOutsideVendorCosts_Load);
            this.gCostType.ResumeLayout(false);
            this.gCostType.PerformLayout();
            this.ResumeLayout(false);

            }
        }
    }
