using TxInterface;

namespace JalreRa.ReportCenter.CheckRegister
{
    partial class ucCheckRegister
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtCheckRegisterTotal = new TxInterface.TxMaskedTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total Value of the Check Register:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCheckRegisterTotal
            // 
            this.txtCheckRegisterTotal.AllowNegetives = false;
            this.txtCheckRegisterTotal.AllowNullValue = false;
            this.txtCheckRegisterTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCheckRegisterTotal.Enabled = false;
            this.txtCheckRegisterTotal.Location = new System.Drawing.Point(184, 5);
            this.txtCheckRegisterTotal.Masked = TxInterface.Mask.Currency;
            this.txtCheckRegisterTotal.MaxDecimalPlaces = 2;
            this.txtCheckRegisterTotal.MaxIntegerPlaces = 16;
            this.txtCheckRegisterTotal.Name = "txtCheckRegisterTotal";
            this.txtCheckRegisterTotal.Size = new System.Drawing.Size(276, 21);
            this.txtCheckRegisterTotal.TabIndex = 1;
            this.txtCheckRegisterTotal.Text = "";
            this.txtCheckRegisterTotal.UnMaskedText = null;
            this.txtCheckRegisterTotal.UseErrorNotification = true;
            // 
            // ucCheckRegister
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.txtCheckRegisterTotal);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ucCheckRegister";
            this.Size = new System.Drawing.Size(642, 532);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label label1;
        public TxMaskedTextBox txtCheckRegisterTotal;
        private System.ComponentModel.IContainer components;
    }
}
