/*
 * Hosts a payment gateway's card or ACH entry page in a WebView2 and turns the gateway's result
 * into a TxTokenReceipt for the host. On Load it makes sure a shared WebView2 environment exists,
 * asks the gateway for an entry page URL for the allowed payment methods, hooks the browser's
 * document requests, then navigates to that URL. The request handler decides when the user has
 * finished, polls the gateway for the token result, fills Receipt and raises ReceiptReceived on
 * the UI thread. If the gateway cannot be reached or returns no URL, ReceiptReceived is raised
 * with Receipt left unset.
 */
using TorsaNor;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using TxObjects.CreditCardProcessing.TorsaNor;
using TxObjects.CreditCardProcessing.Common;
using TxObjects.Heartland;
using MelveZo.MessageDialogs;

namespace JalreRa.PostPayments
{
    public class ucTorsaNor : ucPaymentProvider
    {
        /// <summary>
        /// True when ACH is among the allowed methods. It switches the handler between watching for
        /// a token query parameter and watching for a POST.
        /// </summary>
        private bool _ach;
        private IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 wbBrowser;
        private readonly TxTorsaNor _torsaNor = new TxTorsaNor((string)null);
        /// <summary>
        /// The constructor replaces this set with the caller's, so the caller's set is the one sent
        /// to the gateway.
        /// </summary>
        private readonly HashSet<PaymentMethod> _paymentMethods = new HashSet<PaymentMethod>();
        /// <summary>
        /// Cancelled only from Dispose. Its token is passed to the poll so that a disposed control
        /// stops waiting.
        /// </summary>
        private readonly System.Threading.CancellationTokenSource _polling = new System.Threading.CancellationTokenSource();

        public ucTorsaNor(HashSet<PaymentMethod> paymentMethods)
        {
            _paymentMethods = paymentMethods;
            _ach = _paymentMethods.Contains(PaymentMethod.ACH);
            InitializeComponent();
        }

        private async void ucTorsaNor_Load(object sender, EventArgs e)
        {
            // The environment is held in TxInterface.WebView and created only when that is still
            // null, so later instances reuse it. Its user data is kept under the roaming AppData
            // folder.
            if (TxInterface.WebView.Environment == null)
            {
                var dataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Melteren";
                TxInterface.WebView.Environment = await CoreWebView2Environment.CreateAsync(null, dataDirectory, TxInterface.WebView.Options);
            }
            await this.wbBrowser.EnsureCoreWebView2Async(TxInterface.WebView.Environment);
            // The "*" filter with the Document context makes WebResourceRequested fire for every
            // document load, which is what PollForAchToken inspects.
            this.wbBrowser.CoreWebView2.AddWebResourceRequestedFilter("*", CoreWebView2WebResourceContext.Document);
            var polling = false;
            NewCardUrlResponse newCardResponse;
            try
            {
                newCardResponse = await _torsaNor.GetNewCardUrlAsync("", _paymentMethods);
            }
            catch (Exception)
            {
                // Any exception from the gateway call ends Load here. The user sees a message and
                // ReceiptReceived is raised without Receipt being set.
                TxMessageDialog.Show("Failed to contact gateway, please check the error log for more details.", "SYNOLIO Pay");
                OnReceiptReceived(EventArgs.Empty);
                return;
            }

            // A local function, so it shares the polling flag and newCardResponse with Load.
            // Because it is async void, any exception has to be caught inside, which is why the
            // whole body is wrapped.
            async void PollForAchToken(object o, CoreWebView2WebResourceRequestedEventArgs args)
            {
                try
                {
                    var tokenReturned = false;
                    if (_ach)
                    {
                        // For ACH, a document URL with a token query parameter marks the end of
                        // entry. A value such as "?token=5" counts as a token, while "?token=0" is
                        // reported at once as a failed receipt and nothing is polled.
                        var query = HttpUtility.ParseQueryString(new Uri(args.Request.Uri).Query);
                        if (query.AllKeys.Contains("token"))
                        {
                            if (query["token"] != "0")
                                tokenReturned = true;
                            else
                            {
                                Receipt = new TxTokenReceipt { Successful = false };
                                if (InvokeRequired)
                                    BeginInvoke((MethodInvoker)delegate { OnReceiptReceived(EventArgs.Empty); });
                                else
                                    OnReceiptReceived(EventArgs.Empty);
                            }
                        }
                    }

                    // This reads as (!tokenReturned && (_ach || not POST)) || polling. For ACH,
                    // the poll starts only after a non-zero token. For cards, the first POST
                    // document request starts it, and a GET returns. The polling flag stops a
                    // later request from starting a second poll.
                    if (!tokenReturned && (_ach || args.Request.Method != "POST") || polling)
                        return;
                    polling = true;

                    // Polling ends when this control is disposed (the page closed unfinished), and
                    // nothing is raised then; a null response is handled below as a failed receipt.
                    var pollingResponse = await _torsaNor.GetTokenResponseAsync(Guid.Parse(newCardResponse.Guid), -1, _polling.Token);
                    if (_polling.IsCancellationRequested)
                        return;

                    if (pollingResponse != null)
                    {
                        TxTokenReceipt receipt = null;
                        // The last four digits come from the end of the masked number, so a value
                        // ending in 1234 gives "1234". A card expiry such as "08/27" is split on
                        // '/' into month 8, and the invariant calendar turns year 27 into 2027.
                        // Successful is true only for status _1.
                        if (_ach)
                            receipt = new TxTokenReceipt
                            {
                                AccountLastFour = pollingResponse.MaskedProfileNumber.Substring(pollingResponse.MaskedProfileNumber.Length - 4),
                                Token = pollingResponse.TokenReference,
                                Successful = pollingResponse.TransactionStatus == TorsaNorPollPaymentResponseTransactionStatus._1,
                                AccountType = TxAccountType.Chequing,
                            };
                        else
                            receipt = new TxTokenReceipt
                            {
                                AccountLastFour = pollingResponse.MaskedProfileNumber.Substring(pollingResponse.MaskedProfileNumber.Length - 4),
                                ExpirationMonth = Convert.ToInt32(pollingResponse.ProfileExpiryDate.Split('/')[0]),
                                ExpirationYear = CultureInfo.InvariantCulture.Calendar.ToFourDigitYear(Convert.ToInt32(pollingResponse.ProfileExpiryDate.Split('/')[1])),
                                Token = pollingResponse.TokenReference,
                                Successful = pollingResponse.TransactionStatus == TorsaNorPollPaymentResponseTransactionStatus._1,
                                AccountType = TxAccountType.Chequing,
                            };
                        Receipt = receipt;
                    }
                    else
                        Receipt = new TxTokenReceipt { Successful = false };
                    // If the poll continues on another thread, BeginInvoke moves the event to the
                    // thread that owns the control, so WinForms handlers can touch controls.
                    if (InvokeRequired)
                        BeginInvoke((MethodInvoker)delegate { OnReceiptReceived(EventArgs.Empty); });
                    else
                        OnReceiptReceived(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // Failures here are logged to the console and reported to the host as a failed
                    // receipt.
                    Console.WriteLine(ex);
                    Receipt = new TxTokenReceipt { Successful = false };
                    if (InvokeRequired)
                        BeginInvoke((MethodInvoker)delegate { OnReceiptReceived(EventArgs.Empty); });
                    else
                        OnReceiptReceived(EventArgs.Empty);
                }
            }

            // The handler is subscribed before Navigate so that the gateway page's first document
            // request is seen.
            this.wbBrowser.CoreWebView2.WebResourceRequested += PollForAchToken;
            // A response without a URL ends the flow with a message and ReceiptReceived, again
            // without setting Receipt.
            if (newCardResponse != null && !string.IsNullOrWhiteSpace(newCardResponse.Url))
                this.wbBrowser.CoreWebView2.Navigate(newCardResponse.Url);
            else
            {
                TxMessageDialog.Show("Failed to obtain gateway session, please check the error log for more details.", "SYNOLIO Pay");
                OnReceiptReceived(EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Cancelling here ends any pending poll. The handler then sees IsCancellationRequested
            // and returns without raising an event.
            if (disposing)
                _polling.Cancel();
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load is wired here, so all gateway work starts when the control first loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((ISupportInitialize)this.wbBrowser).BeginInit();
            this.SuspendLayout();
            this.wbBrowser.CreationProperties = null;
            this.wbBrowser.DefaultBackgroundColor = Color.White;
            this.wbBrowser.Dock = DockStyle.Fill;
            this.wbBrowser.Location = new Point(0, 0);
            this.wbBrowser.Margin = new Padding(4);
            this.wbBrowser.MinimumSize = new Size(25, 25);
            this.wbBrowser.Name = "wbBrowser";
            this.wbBrowser.Size = new Size(150, 150);
            this.wbBrowser.TabIndex = 2;
            this.wbBrowser.ZoomFactor = 1D;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.wbBrowser);
            this.Name = "ucTorsaNor";
            this.Load += new EventHandler(this.ucTorsaNor_Load);
            ((ISupportInitialize)this.wbBrowser).EndInit();
            this.ResumeLayout(false);
        }
    }
}
