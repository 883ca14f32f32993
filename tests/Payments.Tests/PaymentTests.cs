/*
 * Runs card charges, check debits, credits and voids through TxCharge and TxCheck, payments
 * through TxGlobalPayment, and two gateway clients against an HttpListener started in the test.
 * Outcomes are read from the authorization text, the error message and the CCLOG row each job
 * records under its LogID, fetched with _fx.Scalar. User.strLoggedInCompanyCode and
 * User.OnLineStatus are static: tests rely on the constructor resetting the company to PT and
 * restore the flag in finally, and xUnit runs one class's tests one after another, so these
 * changes do not overlap.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MelveZo;
using TxObjects;
using TxObjects.CreditCardProcessing;
using TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.CreditCardProcessing.TorsaNor;
using Xunit;

namespace Payments.Tests
{
    /// <summary>
    /// Card charges and e-check debits through TxCharge/TxCheck for company PT, whose merchant
    /// row points at the card gateway stand-in, and a payment through TxGlobalPayment for company
    /// GP, whose merchant row points at the billing service stand-in. Each job logs to CCLOG.
    /// </summary>
    public class PaymentTests : IClassFixture<PaymentsFixture>
    {
        private readonly PaymentsFixture _fx;

        public PaymentTests(PaymentsFixture fx)
        {
            _fx = fx;
            // xUnit builds a new instance for each test, so every test starts on company PT even
            // after an earlier one switched to GP.
            User.strLoggedInCompanyCode = "PT";
        }

        private string LoggedApproval(int logId)
        {
            // Returns CCLOG_APPV of the given log row as text; the assertions expect "1" for an
            // approved job and "0" for a declined or refused one.
            return _fx.Scalar("SELECT CCLOG_APPV FROM CCLOG WHERE CCLOG_ID = @p0", logId).ToString();
        }

        [Fact]
        public void ChargeCard_ValidCard_IsApprovedAndLogged()
        {
            // This number passes the Luhn check digit; the declined test uses it with the last
            // digit changed to 2, which fails it.
            TxCreditCardInfo card = TxCreditCardInfo.CreateNewCreditCardInfo(42, 3, "01", "4111111111111111", "12", "35", "123", "S");
            TxCharge charge = new TxCharge();
            string auth = "";

            bool approved = charge.Authorize(card, new List<TxCharge.Invoice> { new TxCharge.Invoice("100231", 25.00m) }, "Invoice 100231", ref auth);

            Assert.True(approved, charge.ErrorMessage);
            Assert.StartsWith("A", auth);
            Assert.Contains("(TransactionID: ", auth);
            Assert.Equal("1", LoggedApproval(charge.LogID));
            // The CCLOGI row linked to the log holds the invoice amount; the decimal cast needs
            // the column to come back as decimal.
            Assert.Equal(25.00m, (decimal)_fx.Scalar("SELECT CCLOGI_AMNT FROM CCLOGI WHERE CCLOGI_LINK = @p0", charge.LogID));
        }

        [Fact]
        public void ChargeCard_NumberFailingCheckDigit_IsDeclinedAndLogged()
        {
            TxCreditCardInfo card = TxCreditCardInfo.CreateNewCreditCardInfo(42, 3, "01", "4111111111111112", "12", "35", "123", "S");
            TxCharge charge = new TxCharge();
            string auth = "";

            bool approved = charge.Authorize(card, new List<TxCharge.Invoice> { new TxCharge.Invoice("100232", 25.00m) }, "Invoice 100232", ref auth);

            Assert.False(approved);
            Assert.Contains("declined", charge.ErrorMessage);
            Assert.Equal("0", LoggedApproval(charge.LogID));
        }

        [Fact]
        public void ChargeCard_GatewayDownAfterAnApprovalOnTheSameCharge_IsDeclinedAndLoggedAsDeclined()
        {
            TxCreditCardInfo card = TxCreditCardInfo.CreateNewCreditCardInfo(42, 3, "01", "4111111111111111", "12", "35", "123", "S");
            // A second gateway on its own free port with the same limit, so it can be shut down
            // without touching the fixture's gateway.
            CardGatewayStandIn.CardGateway gateway = new CardGatewayStandIn.CardGateway(PaymentsFixture.FreePort("127.0.0.1"), PaymentsFixture.Limit);
            gateway.Start();
            _fx.Execute("MELTEREN_DATA", "UPDATE GATEWAY SET GATEWAY_URL = @p0 WHERE GATEWAY_CODE = 23", gateway.Url);
            TxCharge charge;
            // Row 23's URL points at the second gateway only while this TxCharge is built and is
            // restored in finally, so later charges reach the fixture's gateway; the test relies
            // on this charge keeping the URL it read when built.
            try { charge = new TxCharge(); }
            finally { _fx.Execute("MELTEREN_DATA", "UPDATE GATEWAY SET GATEWAY_URL = @p0 WHERE GATEWAY_CODE = 23", _fx.CardGateway.Url); }
            string auth = "";
            Assert.True(charge.Authorize(card, new List<TxCharge.Invoice> { new TxCharge.Invoice("100237", 20.00m) }, "Invoice 100237", ref auth), charge.ErrorMessage);
            gateway.Dispose();

            // With that gateway gone, this second authorization must fail and LogID, now the
            // second job's, must show 0; neither the earlier approval nor the auth text left in
            // the ref variable may carry over.
            bool approved = charge.Authorize(card, new List<TxCharge.Invoice> { new TxCharge.Invoice("100238", 30.00m) }, "Invoice 100238", ref auth);

            Assert.False(approved, charge.ErrorMessage + " / " + auth);
            Assert.Equal("0", LoggedApproval(charge.LogID));
        }

        [Fact]
        public void DebitCheck_ValidAccount_IsApproved()
        {
            TxCreditCardInfo account = TxCreditCardInfo.CreateNewDebitCardInfo(42, 3, "000123456789", "Prairie Bank", "011000015", "Green Acres Farm", "0", false);
            TxCheck check = new TxCheck();
            string auth = "";

            bool approved = check.Authorize(account, new List<TxCheck.Invoice> { new TxCheck.Invoice("100233", 80.00m) }, "Invoice 100233", ref auth);

            Assert.True(approved, check.ErrorMessage);
            Assert.Equal("1", LoggedApproval(check.LogID));
        }

        [Fact]
        public void DebitCheck_AmountOverGatewayLimit_IsDeclined()
        {
            TxCreditCardInfo account = TxCreditCardInfo.CreateNewDebitCardInfo(42, 3, "000123456789", "Prairie Bank", "011000015", "Green Acres Farm", "0", false);
            TxCheck check = new TxCheck();
            string auth = "";

            // One whole unit above PaymentsFixture.Limit, the same limit the gateway built in the
            // earlier test takes.
            bool approved = check.Authorize(account, new List<TxCheck.Invoice> { new TxCheck.Invoice("100234", PaymentsFixture.Limit + 1m) }, "Invoice 100234", ref auth);

            Assert.False(approved);
            Assert.Equal("0", LoggedApproval(check.LogID));
        }

        [Fact]
        public void CreditCheck_OfApprovedDebit_IsApprovedThroughTheGateway()
        {
            TxCreditCardInfo account = TxCreditCardInfo.CreateNewDebitCardInfo(42, 3, "000123456789", "Prairie Bank", "011000015", "Green Acres Farm", "0", false);
            TxCheck debit = new TxCheck();
            string auth = "";
            Assert.True(debit.Authorize(account, new List<TxCheck.Invoice> { new TxCheck.Invoice("100235", 60.00m) }, "Invoice 100235", ref auth), debit.ErrorMessage);
            // The credit refers to the debit by CCLOG_RTRANID from the debit's log row, not by the
            // auth text.
            string transactionId = _fx.Scalar("SELECT CCLOG_RTRANID FROM CCLOG WHERE CCLOG_ID = @p0", debit.LogID).ToString();

            TxCheck credit = new TxCheck();
            bool approved = credit.Credit(account, 60.00m, transactionId, ref auth);

            Assert.True(approved, credit.ErrorMessage);
            Assert.Equal("1", LoggedApproval(credit.LogID));
        }

        [Fact]
        public void DebitCheck_InTestMode_LogsTheInvoiceUnderItsLog()
        {
            TxCreditCardInfo account = TxCreditCardInfo.CreateNewDebitCardInfo(42, 3, "000123456789", "Prairie Bank", "011000015", "Green Acres Farm", "0", false);
            string auth = "";
            // The flag is cleared before TxCheck is built, so its constructor and Authorize both
            // see it off; finally turns it back on for later tests.
            User.OnLineStatus = false;
            try
            {
                TxCheck check = new TxCheck();

                Assert.True(check.Authorize(account, new List<TxCheck.Invoice> { new TxCheck.Invoice("100236", 15.00m) }, "Invoice 100236", ref auth));
                Assert.Equal(15.00m, (decimal)_fx.Scalar("SELECT CCLOGI_AMNT FROM CCLOGI WHERE CCLOGI_LINK = @p0", check.LogID));
            }
            finally
            {
                User.OnLineStatus = true;
            }
        }

        [Fact]
        public void GlobalPayment_MakePayment_IsApprovedWithBaseAuthorization()
        {
            // Switched before TxGlobalPayment is built; the next test's constructor sets PT again.
            User.strLoggedInCompanyCode = "GP";
            TxGlobalPayment gateway = new TxGlobalPayment();

            // Result blocks until the task ends and wraps any failure in an AggregateException,
            // which fails the test here.
            var response = gateway.MakePaymentAsync("tok-42-3", 40.00m, "000042-0003").Result;

            Assert.Empty(response.Errors);
            Assert.Equal(40.00m, response.Amount);
            Assert.StartsWith("HL", response.AuthCode);
            Assert.NotEqual("0", response.TransactionId);
        }

        [Fact]
        public void VoidCharge_AlreadyReversed_CountsAsVoidedButLogsTheRefusal()
        {
            User.strLoggedInCompanyCode = "GP";
            string transactionId = new TxGlobalPayment().MakePaymentAsync("tok-42-3", 30.00m, "000042-0003", 0m).Result.TransactionId;
            TxCreditCardInfo card = TxCreditCardInfo.CreateNewCreditCardInfoToken(42, 3, "01", "", "12", "35", "S", "tok-42-3");
            string auth = "";
            Assert.True(new TxCharge().Void(card, 30.00m, transactionId, ref auth));

            TxCharge again = new TxCharge();
            // The first void succeeded; this second void of the same transaction id is refused
            // with 1028 in the message, yet Void still returns true while its log row records 0.
            bool voided = again.Void(card, 30.00m, transactionId, ref auth);

            Assert.True(voided);
            Assert.Contains("1028", again.ErrorMessage);
            Assert.Equal("0", LoggedApproval(again.LogID));
        }

        [Fact]
        public void AciWorldWide_MakePayment_ReturnsTheGatewaysPaymentIdAndResult()
        {
            string url = "http://127.0.0.1:" + PaymentsFixture.FreePort("127.0.0.1") + "/";
            using (HttpListener gateway = new HttpListener())
            {
                gateway.Prefixes.Add(url);
                gateway.Start();
                // The background task answers exactly one request with a fixed body; the asserts
                // expect its id as TransactionId and result.code as ResponseCode.
                Task.Run(() =>
                {
                    HttpListenerContext context = gateway.GetContext();
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"id\":\"8ac7a4a2\",\"result\":{\"code\":\"000.100.110\",\"description\":\"Request successfully processed\"}}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                var response = new TxObjects.CreditCardProcessing.AciWorldWide.TxAciWorldWide("entity-1", "bearer-1", url).MakePaymentAsync("reg-42", 40.00m, "000042-0003").Result;

                Assert.Empty(response.Errors);
                Assert.Equal("8ac7a4a2", response.TransactionId);
                Assert.Equal("000.100.110", response.ResponseCode);
            }
        }

        [Fact]
        public void TorsaNor_TokenPollingOfAPageNeverCompleted_EndsWhenThePageIsClosed()
        {
            string url = "http://127.0.0.1:" + PaymentsFixture.FreePort("127.0.0.1") + "/";
            using (HttpListener gateway = new HttpListener())
            {
                gateway.Prefixes.Add(url);
                gateway.Start();
                // The customer never completes the hosted card page: every poll answers Pending.
                Task.Run(() =>
                {
                    try
                    {
                        // Every request gets transactionStatus 0, which the last assertion expects
                        // as Pending; once the listener is closed at the end of the using block,
                        // GetContext throws and the catch ends the loop.
                        while (true)
                        {
                            HttpListenerContext context = gateway.GetContext();
                            byte[] body = System.Text.Encoding.UTF8.GetBytes("{\"transactionStatus\":0}");
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                });
                // The token source cancels itself after 1000 ms, which is how this test closes the
                // page.
                using (CancellationTokenSource closed = new CancellationTokenSource(1000))
                {
                    var poll = new TxTorsaNor(new TxCredentials(url, "key")).GetTokenResponseAsync(Guid.NewGuid(), -1, closed.Token);

                    // Wait returns false if polling still runs after 20 seconds and throws if the
                    // task ended cancelled or faulted, so polling must end normally, returning the
                    // last Pending answer.
                    Assert.True(poll.Wait(20000), "polling went on after the page was closed");
                    Assert.Equal(global::TorsaNor.TorsaNorPollPaymentResponseTransactionStatus.Pending, poll.Result.TransactionStatus);
                }
            }
        }
    }
}
