/*
 * Defines an empty user control derived from ucBase; its designer setup only sets font-based
 * scaling, names the control and wires a Load handler with no body.
 */
namespace JalreRa.ReportCenter.GLRevenueDetailsExport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using JalreRa.ReportCenter.Common;

    /// <summary>
    /// Summary description for ucGLRevenueDetailsExport.
    /// </summary>
    public class ucGLRevenueDetailsExport : ucBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public ucGLRevenueDetailsExport()
        {
            this.InitializeComponent();
        }

        private void ucGLRevenueDetailsExport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal; components stays null
            // here because InitializeComponent never assigns it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucGLRevenueDetailsExport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucGLRevenueDetailsExport";
            this.Load += new EventHandler(this.ucGLRevenueDetailsExport_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
