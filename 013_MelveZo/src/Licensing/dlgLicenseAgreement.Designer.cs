using System.Drawing;
using System.Windows.Forms;

namespace MelveZo.Licensing
{
	partial class dlgLicenseAgreement
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.RichTextBox txtLicenseAgreement;
		private System.Windows.Forms.Button btnAgree;
		private System.Windows.Forms.Button btnCancel;
		private Label label4;
		private Label label6;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgLicenseAgreement));
			this.txtLicenseAgreement = new System.Windows.Forms.RichTextBox();
			this.btnAgree = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label4 = new Label();
			this.label6 = new Label();
			this.SuspendLayout();
			// 
			// txtLicenseAgreement
			// 
			this.txtLicenseAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLicenseAgreement.BackColor = System.Drawing.SystemColors.Window;
			this.txtLicenseAgreement.Location = new System.Drawing.Point(12, 24);
			this.txtLicenseAgreement.Name = "txtLicenseAgreement";
			this.txtLicenseAgreement.ReadOnly = true;
			this.txtLicenseAgreement.Size = new System.Drawing.Size(573, 284);
			this.txtLicenseAgreement.TabIndex = 0;
			this.txtLicenseAgreement.Text = "";
			// 
			// btnAgree
			// 
			this.btnAgree.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnAgree.BackColor = System.Drawing.SystemColors.Control;
			this.btnAgree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAgree.Location = new System.Drawing.Point(181, 314);
			this.btnAgree.Name = "btnAgree";
			this.btnAgree.Size = new System.Drawing.Size(114, 23);
			this.btnAgree.TabIndex = 0;
			this.btnAgree.Text = "I &Accept";
			this.btnAgree.UseVisualStyleBackColor = false;
			this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(301, 314);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(114, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "I &Decline";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label4
			// 
			this.label4.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ContentAlignment.MiddleLeft;
			this.label4.Location = new Point(-1, 0);
			this.label4.Name = "label4";
			this.label4.Size = new Size(242, 21);
			this.label4.TabIndex = 74;
			this.label4.Text = " MELTEREN End User License Agreement";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = Color.FromArgb(103, 144, 117);
			this.label6.Location = new Point(-3, 0);
			this.label6.Name = "label6";
			this.label6.Size = new Size(605, 21);
			this.label6.TabIndex = 75;
			// 
			// dlgLicenseAgreement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(235, 235, 230);
			this.ClientSize = new System.Drawing.Size(597, 349);
            this.ControlBox = false;
			this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAgree);
			this.Controls.Add(this.txtLicenseAgreement);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "dlgLicenseAgreement";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "License Agreement";
			this.Load += new System.EventHandler(this.dlgLicenseAgreement_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
