/*
 * Calls the accounts receivable inquiry web service through the shared host fixture and checks
 * what it reports for one customer. The checks cover its invoices with payments and adjustments
 * netted, the payments on one invoice, the last payment, the outstanding balance and the aging
 * buckets. Invoice adds an invoice header and one line to the WT company database and returns the
 * new DM01_ID, which the payment rows then refer to.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class AccountsReceivableTests
    {
        private const string Asmx = "WSAccounting/WS_ARInquiry.asmx";
        private const string Ns = "http://www.melteren.com/";
        private readonly HostFixture _host;

        public AccountsReceivableTests(HostFixture host)
        {
            _host = host;
        }

        private int Invoice(int cust, string number, DateTime date, decimal lines)
        {
            const string db = "MELTEREN_WT_COMP";
            // DM01_ID is not given here, so it is read back by invoice number after the insert;
            // invoice numbers must therefore be unique in the shared database.
            _host.Execute(db, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (@p0, 0, @p1, @p2)", cust, number, date);
            int id = Convert.ToInt32(_host.Query(db, "SELECT DM01_ID FROM DM01 WHERE DM01_INVC = @p0", number).Rows[0][0]);
            _host.Execute(db, "INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) VALUES (@p0, @p1)", id, lines);
            return id;
        }

        [Fact]
        public void PortalSeesBalancesPaymentsAndAgingOfTheAccount()
        {
            const string db = "MELTEREN_WT_COMP";
            // Customer 1600 gets invoices of 300 and 120 plus a -40 credit numbered ' O A'.
            // Customer 1699's 999 invoice must not appear in any of 1600's answers.
            int recent = Invoice(1600, "0000008001", DateTime.Today.AddDays(-10), 300.00m);
            int old = Invoice(1600, "0000008002", DateTime.Today.AddDays(-75), 120.00m);
            Invoice(1600, " O A", DateTime.Today.AddDays(-5), -40.00m);
            Invoice(1699, "0000008003", DateTime.Today.AddDays(-10), 999.00m);
            _host.Execute(db, "INSERT INTO CD02 (CD02_CODE, CD02_TYPE, CD02_DESC) VALUES ('CHK', 'P', 'Cheque')");
            // A payment of 100 on the 300 invoice, of type P with code CHK, plus the matching CM11
            // receipt row. The 120 invoice then gets a 5 row of type A.
            _host.Execute(db, "INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT, DM01P_ADJR) VALUES (@p0, 'P', @p1, 'CHQ 311', 100.00, 'CHK')", recent, DateTime.Today.AddDays(-2));
            _host.Execute(db, "INSERT INTO CM11 (CM11_CUST, CM11_SITE, CM11_DATE, CM11_CHEQ, CM11_CAMT) VALUES (1600, NULL, @p0, 'CHQ 311', 100.00)", DateTime.Today.AddDays(-2));
            _host.Execute(db, "INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT) VALUES (@p0, 'A', @p1, 'late fee', 5.00)", old, DateTime.Today.AddDays(-30));

            DataTable invoices = HostFixture.Table(_host.Call(Asmx, Ns, "GetInvoiceList", "sCompCode", "WT", "sCust", "1600", "sSite", "0"));
            // Expected amounts are 300 - 100 = 200 and 120 + 5 = 125, so the type A row adds to
            // the balance. Rows come oldest first, and the credit keeps its -40.
            Assert.Equal(new[] { "0000008002 125.00", "0000008001 200.00", " O A -40.00" },
                invoices.Rows.Cast<DataRow>().Select(r => r["DM01_INVC"] + " " + Convert.ToDecimal(r["DM01_AMNT"]).ToString("0.00")).ToArray());

            DataTable payments = HostFixture.Table(_host.Call(Asmx, Ns, "GetInvoicePayments", "sCompCode", "WT", "invoiceIds", new[] { recent }));
            DataRow payment = Assert.Single(payments.Rows.Cast<DataRow>());
            Assert.Equal("Cheque CHQ 311 100.00", payment["CD02_DESC"] + " " + payment["DM01P_REFN"] + " " + Convert.ToDecimal(payment["DM01P_AMNT"]).ToString("0.00"));

            Assert.Equal("100.00", _host.Call(Asmx, Ns, "GetLastPayment", "sCompCode", "WT", "sCust", "1600", "sSite", "0").Value);
            // The outstanding non-credit balance is 200 + 125 = 325, which leaves the -40 credit
            // out.
            Assert.Equal(325.00m, decimal.Parse(_host.Call(Asmx, Ns, "GetOutstandingNonCreditInvoiceBalance", "sCompCode", "WT", "sCust", "1600", "sSite", "0").Value, System.Globalization.CultureInfo.InvariantCulture));
            DataRow aging = HostFixture.Table(_host.Call(Asmx, Ns, "GetAccountAging", "sCompCode", "WT", "sLoginUser", "", "sCust", "1600", "sSite", "0")).Rows[0];
            // Aging goes by invoice date: 200 + -40 = 160 falls in to30 (10 and 5 days old), 125
            // falls in to90 (75 days old), and the total is 285.
            Assert.Equal(new[] { 160.00m, 0m, 125.00m, 0m, 0m, 285.00m },
                new[] { "to30", "to60", "to90", "to120", "over120", "Totals" }.Select(c => Convert.ToDecimal(aging[c])).ToArray());
        }
    }
}
