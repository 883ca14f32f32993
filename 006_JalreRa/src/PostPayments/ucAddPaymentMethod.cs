/*
 * A user control whose whole area is a single WebView2 browser docked to fill it. The control only
 * sets up that layout: nothing here navigates the browser or handles its events.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxObjects.CreditCardProcessing.TorsaNor;
using TxObjects.CreditCardProcessing.Common;
using TxObjects.Heartland;
using MelveZo.MessageDialogs;

namespace JalreRa.PostPayments
{
    public class ucAddPaymentMethod : UserControl
    {
        private IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 wbBrowser;

        public ucAddPaymentMethod() => this.InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wbBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((ISupportInitialize)this.wbBrowser).BeginInit();
            this.SuspendLayout();
            this.wbBrowser.AllowExternalDrop = true;
            this.wbBrowser.CreationProperties = null;
            this.wbBrowser.DefaultBackgroundColor = Color.White;
            this.wbBrowser.Dock = DockStyle.Fill;
            this.wbBrowser.Location = new Point(0, 0);
            this.wbBrowser.Margin = new Padding(4);
            this.wbBrowser.MinimumSize = new Size(25, 25);
            this.wbBrowser.Name = "wbBrowser";
            this.wbBrowser.Size = new Size(518, 588);
            this.wbBrowser.TabIndex = 2;
            this.wbBrowser.ZoomFactor = 1D;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.wbBrowser);
            this.Name = "ucAddPaymentMethod";
            this.Size = new Size(518, 588);
            ((ISupportInitialize)this.wbBrowser).EndInit();
            this.ResumeLayout(false);
        }
    }
}
