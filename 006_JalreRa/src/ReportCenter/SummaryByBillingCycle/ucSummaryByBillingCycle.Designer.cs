using TxInterface;

namespace JalreRa.ReportCenter.SummaryByBillingCycle
{
    partial class ucSummaryByBillingCycle
    {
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.dgPreview = new TxInterface.TxDataGrid();
            this.lblRevenue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Unbilled Items Only";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgPreview
            // 
            this.dgPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPreview.CaptionVisible = false;
            this.dgPreview.DataMember = "";
            this.dgPreview.Location = new System.Drawing.Point(8, 32);
            this.dgPreview.Name = "dgPreview";
            this.dgPreview.ReadOnly = true;
            this.dgPreview.Size = new System.Drawing.Size(626, 460);
            this.dgPreview.TabIndex = 1;
            // 
            // lblRevenue
            // 
            this.lblRevenue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRevenue.Location = new System.Drawing.Point(384, 500);
            this.lblRevenue.Name = "lblRevenue";
            this.lblRevenue.Size = new System.Drawing.Size(250, 23);
            this.lblRevenue.TabIndex = 2;
            this.lblRevenue.Text = "Revenue Total:";
            this.lblRevenue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucSummaryByBillingCycle
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.lblRevenue);
            this.Controls.Add(this.dgPreview);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucSummaryByBillingCycle";
            this.Size = new System.Drawing.Size(642, 532);
            ((System.ComponentModel.ISupportInitialize)(this.dgPreview)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label2;
        private TxInterface.TxDataGrid dgPreview;
        private System.Windows.Forms.Label lblRevenue;
        private System.ComponentModel.IContainer components;
    }
}
