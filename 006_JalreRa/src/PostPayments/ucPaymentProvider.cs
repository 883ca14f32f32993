/*
 * Base control for payment providers. A subclass sets Receipt through the protected setter and
 * then calls OnReceiptReceived, which raises ReceiptReceived so the host can read the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TxObjects.CreditCardProcessing.Common;

namespace JalreRa.PostPayments
{
    public class ucPaymentProvider : UserControl
    {
        private IContainer components;

        public ucPaymentProvider() => this.InitializeComponent();

        public event EventHandler ReceiptReceived;

        protected virtual void OnReceiptReceived(EventArgs e) => this.ReceiptReceived?.Invoke(this, e);

        /// <summary>
        /// Only subclasses can set this, and it stays null until one does, so handlers of
        /// ReceiptReceived must allow for a null Receipt.
        /// </summary>
        public TxTokenReceipt Receipt { get; protected set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = (IContainer)new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
