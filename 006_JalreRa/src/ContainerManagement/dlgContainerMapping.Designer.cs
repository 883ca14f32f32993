namespace JalreRa.ContainerManagement
{
    partial class dlgContainerMapping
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGoogleMap = new JalreRa.Mapping.ucGoogleMap();
            this.btnSetup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucGoogleMap
            // 
            this.ucGoogleMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucGoogleMap.BackColor = System.Drawing.Color.LightGray;
            this.ucGoogleMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucGoogleMap.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ucGoogleMap.Location = new System.Drawing.Point(0, 41);
            this.ucGoogleMap.Name = "ucGoogleMap";
            this.ucGoogleMap.Size = new System.Drawing.Size(765, 466);
            this.ucGoogleMap.TabIndex = 0;
            this.ucGoogleMap.MapCreated += new JalreRa.Mapping.ucGoogleMap.MapCreatedEventHandler(this.ucGoogleMap_MapCreated);
            // 
            // btnSetup
            // 
            this.btnSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetup.Location = new System.Drawing.Point(678, 12);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(75, 23);
            this.btnSetup.TabIndex = 1;
            this.btnSetup.Text = "S&etup";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // dlgContainerMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 507);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.ucGoogleMap);
            this.DisplayAsDialog = true;
            this.MinimumSize = new System.Drawing.Size(251, 218);
            this.Name = "dlgContainerMapping";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Container Mapping";
            this.Load += new System.EventHandler(this.dlgContainerMapping_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private JalreRa.Mapping.ucGoogleMap ucGoogleMap;
        private System.Windows.Forms.Button btnSetup;
    }
}
