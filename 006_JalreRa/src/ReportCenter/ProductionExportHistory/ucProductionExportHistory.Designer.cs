using System.Windows.Forms;
using TxInterface;

namespace JalreRa.ReportCenter.ProductionExportHistory
{
    partial class ucProductionExportHistory
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbParameters = new TxInterface.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(-3, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "Report End Date:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Location = new System.Drawing.Point(137, 48);
            this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(202, 21);
            this.dtEndDate.TabIndex = 7;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Location = new System.Drawing.Point(137, 20);
            this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(202, 21);
            this.dtStartDate.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-3, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Report Start Date:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbParameters
            // 
            this.cmbParameters.AllowDropListBoundChange = false;
            this.cmbParameters.AutoDropDownWidthSizing = true;
            this.cmbParameters.ComboBoxArrow = System.Drawing.Color.Black;
            this.cmbParameters.ComboBoxBackground = System.Drawing.Color.White;
            this.cmbParameters.ComboBoxBorder = System.Drawing.Color.Black;
            this.cmbParameters.ComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbParameters.ComboBoxItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbParameters.ComboBoxSelection = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.cmbParameters.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
            this.cmbParameters.ComboItemFormatHandler = null;
            this.cmbParameters.DisabledComboBoxArrow = System.Drawing.Color.Black;
            this.cmbParameters.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
            this.cmbParameters.DisabledComboBoxBorder = System.Drawing.Color.Black;
            this.cmbParameters.DisabledComboBoxButton = System.Drawing.Color.LightGray;
            this.cmbParameters.DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
            this.cmbParameters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParameters.DropDownWithSpace = true;
            this.cmbParameters.EmptyDisplayMember = null;
            this.cmbParameters.EmptyValue = false;
            this.cmbParameters.EmptyValueMember = null;
            this.cmbParameters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbParameters.HighlightComboBoxArrow = System.Drawing.Color.Black;
            this.cmbParameters.HighlightComboBoxBackground = System.Drawing.Color.White;
            this.cmbParameters.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.cmbParameters.HighlightComboBoxButton = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(198)))), ((int)(((byte)(172)))));
            this.cmbParameters.InactiveField = null;
            this.cmbParameters.Location = new System.Drawing.Point(137, 83);
            this.cmbParameters.Name = "cmbParameters";
            this.cmbParameters.Size = new System.Drawing.Size(446, 22);
            this.cmbParameters.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-3, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 23);
            this.label2.TabIndex = 9;
            this.label2.Text = "Parameter Set:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucProductionExportHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbParameters);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtEndDate);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.label1);
            this.Name = "ucProductionExportHistory";
            this.Size = new System.Drawing.Size(642, 634);
            this.Load += new System.EventHandler(this.ucProductionExportHistory_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dtEndDate;
        public System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label label1;
        private TxInterface.ComboBox cmbParameters;
        private System.Windows.Forms.Label label2;
    }
}
