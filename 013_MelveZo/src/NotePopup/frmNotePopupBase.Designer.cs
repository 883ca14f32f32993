namespace MelveZo.NotePopup
{
    partial class frmNotePopupBase
    {
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Panel pnlNote;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ImageList imgListIcons;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotePopupBase));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlNote = new System.Windows.Forms.Panel();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.imgListIcons = new System.Windows.Forms.ImageList(this.components);
            this.lblCustomer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(15, 71);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(305, 24);
            this.pnlButtons.TabIndex = 9;
            // 
            // pnlNote
            //
            this.pnlNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlNote.BackColor = System.Drawing.Color.FromArgb(235, 235, 230);
            this.pnlNote.Location = new System.Drawing.Point(0, lblCustomer.Height);
            this.pnlNote.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNote.Name = "pnlNote";
            this.pnlNote.Size = new System.Drawing.Size(347, 24);
            this.pnlNote.TabIndex = 9;
            // 
            // pbIcon
            // 
            this.pbIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pbIcon.Location = new System.Drawing.Point(12, 51);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.TabIndex = 97;
            this.pbIcon.TabStop = false;
            // 
            // imgListIcons
            // 
            this.imgListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListIcons.ImageStream")));
            this.imgListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListIcons.Images.SetKeyName(0, "");
            this.imgListIcons.Images.SetKeyName(1, "");
            this.imgListIcons.Images.SetKeyName(2, "");
            this.imgListIcons.Images.SetKeyName(3, "");
            // 
            // lblCustomer
            // 
            this.lblCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomer.BackColor = System.Drawing.Color.FromArgb(103, 144, 117);
            this.lblCustomer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.ForeColor = System.Drawing.Color.White;
            this.lblCustomer.Location = new System.Drawing.Point(0, 4);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(347, 21);
            this.lblCustomer.MinimumSize = new System.Drawing.Size(347, 21);
            this.lblCustomer.MaximumSize = new System.Drawing.Size(347, 42);
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.TabIndex = 10;
            this.lblCustomer.Text = "Customer";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmNotePopupBase
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 230);

            this.ClientSize = new System.Drawing.Size(341, 108);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.pnlNote);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(212, 136);
            this.Name = "frmNotePopupBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
