/*
 * A user control offering report categories as three checkboxes plus a date picker tied to the
 * Productivity category. On load it checks every category and sets the date to yesterday, and the
 * date picker stays enabled only while Productivity is checked.
 */
using System;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.Flash
{
    public class ucFlash : ucBase
    {
        private System.ComponentModel.IContainer components;

        public ucFlash()
        {
            InitializeComponent();
        }

        public ucFlash(Panel parent)
        {
            InitializeComponent();
            this.components = null;
            this.Parent = parent;
            // Fills the panel from its top-left corner, using the panel's size at construction
            // time.
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ucFlash_Load(object sender, EventArgs e)
        {
            chkAccounting.Checked = true;
            chkCustomer.Checked = true;
            // Checking this box raises CheckedChanged, whose handler enables the date picker.
            chkProductivity.Checked = true;
            // DateTime.Today is midnight, so on March 1 this gives the last day of February at
            // midnight.
            dtpProductivity.Value = DateTime.Today.AddDays(-1);
        }

        private void chkProductivity_CheckedChanged(object sender, EventArgs e)
        {
            dtpProductivity.Enabled = chkProductivity.Checked;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkCustomer = new System.Windows.Forms.CheckBox();
            this.chkProductivity = new System.Windows.Forms.CheckBox();
            this.chkAccounting = new System.Windows.Forms.CheckBox();
            this.gbCategories = new System.Windows.Forms.GroupBox();
            this.dtpProductivity = new TxInterface.TxDateTimePicker();
            this.gbCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCustomer
            // 
            this.chkCustomer.AutoSize = true;
            this.chkCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCustomer.Location = new System.Drawing.Point(31, 28);
            this.chkCustomer.Name = "chkCustomer";
            this.chkCustomer.Size = new System.Drawing.Size(69, 17);
            this.chkCustomer.TabIndex = 0;
            this.chkCustomer.Text = "Customer";
            this.chkCustomer.UseVisualStyleBackColor = true;
            // 
            // chkProductivity
            // 
            this.chkProductivity.AutoSize = true;
            this.chkProductivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkProductivity.Location = new System.Drawing.Point(31, 51);
            this.chkProductivity.Name = "chkProductivity";
            this.chkProductivity.Size = new System.Drawing.Size(80, 17);
            this.chkProductivity.TabIndex = 1;
            this.chkProductivity.Text = "Productivity";
            this.chkProductivity.UseVisualStyleBackColor = true;
            this.chkProductivity.CheckedChanged += new System.EventHandler(this.chkProductivity_CheckedChanged);
            // 
            // chkAccounting
            // 
            this.chkAccounting.AutoSize = true;
            this.chkAccounting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAccounting.Location = new System.Drawing.Point(31, 74);
            this.chkAccounting.Name = "chkAccounting";
            this.chkAccounting.Size = new System.Drawing.Size(76, 17);
            this.chkAccounting.TabIndex = 3;
            this.chkAccounting.Text = "Accounting";
            this.chkAccounting.UseVisualStyleBackColor = true;
            // 
            // gbCategories
            // 
            this.gbCategories.Controls.Add(this.dtpProductivity);
            this.gbCategories.Controls.Add(this.chkProductivity);
            this.gbCategories.Controls.Add(this.chkAccounting);
            this.gbCategories.Controls.Add(this.chkCustomer);
            this.gbCategories.Location = new System.Drawing.Point(17, 14);
            this.gbCategories.Name = "gbCategories";
            this.gbCategories.Size = new System.Drawing.Size(326, 108);
            this.gbCategories.TabIndex = 3;
            this.gbCategories.TabStop = false;
            this.gbCategories.Text = "Report Category";
            // 
            // dtpProductivity
            // 
            this.dtpProductivity.AllignedToRight = false;
            this.dtpProductivity.AllowNoDate = false;
            this.dtpProductivity.DateText = "Wed., April 18, 2018";
            this.dtpProductivity.DateTextForeColor = System.Drawing.SystemColors.WindowText;
            this.dtpProductivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpProductivity.Format = TxInterface.DateFormats.Short_Date;
            this.dtpProductivity.Location = new System.Drawing.Point(117, 50);
            this.dtpProductivity.Name = "dtpProductivity";
            this.dtpProductivity.Size = new System.Drawing.Size(196, 20);
            this.dtpProductivity.TabIndex = 2;
            this.dtpProductivity.Value = new System.DateTime(2018, 4, 18, 0, 0, 0, 0);
            // 
            // ucFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbCategories);
            this.Name = "ucFlash";
            this.Load += new System.EventHandler(this.ucFlash_Load);
            this.gbCategories.ResumeLayout(false);
            this.gbCategories.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbCategories;
        public System.Windows.Forms.CheckBox chkCustomer;
        public System.Windows.Forms.CheckBox chkProductivity;
        public System.Windows.Forms.CheckBox chkAccounting;
        public TxInterface.TxDateTimePicker dtpProductivity;
    }
}
