namespace JalreRa.ReportCenter.ReprintBatchCash
{
    partial class ucReprintBatchCash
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
            this.txtBatch = new TxInterface.TxMaskedTextBox();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtBatch
            // 
            this.txtBatch.AllowNegetives = false;
            this.txtBatch.AllowNullValue = false;
            this.txtBatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatch.DefaultMeridiem = "AM";
            this.txtBatch.Location = new System.Drawing.Point(142, 12);
            this.txtBatch.Masked = TxInterface.Mask.TxInteger;
            this.txtBatch.MaxDecimalPlaces = 0;
            this.txtBatch.MaxIntegerPlaces = 9;
            this.txtBatch.Name = "txtBatch";
            this.txtBatch.Size = new System.Drawing.Size(142, 21);
            this.txtBatch.TabIndex = 15;
            this.txtBatch.UnMaskedText = "";
            this.txtBatch.UseErrorNotification = true;
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchNumber.ForeColor = System.Drawing.Color.Black;
            this.lblBatchNumber.Location = new System.Drawing.Point(25, 12);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(111, 20);
            this.lblBatchNumber.TabIndex = 14;
            this.lblBatchNumber.Text = "Batch Number:";
            this.lblBatchNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucReprintBatchCash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtBatch);
            this.Controls.Add(this.lblBatchNumber);
            this.Name = "ucReprintBatchCash";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TxInterface.TxMaskedTextBox txtBatch;
        private System.Windows.Forms.Label lblBatchNumber;
    }
}
