/*
 * Runs Report Center accounting reports against the installed databases held by InstalledFixture:
 * each test inserts its own codes, customers, invoices and postings through Comp, runs a report by
 * number with ReportCenterRun.Export while a callback sets the report's option control, and
 * searches the returned list of text pieces. IClassFixture hands one fixture to every test in the
 * class, so rows persist between tests; the tests keep apart through separate customer numbers,
 * invoice numbers and codes, and Postings guards its shared rows with NOT EXISTS. Assert.Contains
 * and DoesNotContain on the list compare whole pieces, not substrings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's accounting reports, from the tree to the exported PDF, on the
    /// installer's tables with rows the tests insert.
    /// </summary>
    public class AccountingReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public AccountingReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void PaidInterestCharges_ListsTheInterestOfInvoicesPaidOffInTheRange()
        {
            Comp("INSERT INTO MT00 (MT00_CODE, MT00_DESC) VALUES ('INT', 'Interest'), ('FUEL', 'Fuel')");
            Comp("INSERT INTO CD02 (CD02_TYPE, CD02_CODE, CD02_DESC) VALUES ('A', 'WO', 'Write off')");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8101, 'Late Payer')");
            // 0000081011 paid off in the range with its interest; 0000081012 still owes
            foreach (string invoice in new[] { "0000081011", "0000081012" })
            {
                // Invoice ending 1 owes 100 plus 12.50 interest and gets a payment of 112.50 in
                // the range, which pays it off; the one ending 2 owes 109 and gets only 50, so it
                // still owes and is expected to be left out.
                Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (8101, 1, @p0, @p1)", invoice, new DateTime(2026, 5, 1));
                // Each row after the invoice finds its DM01_ID by invoice number, so the identity
                // values need not be known.
                Comp("INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) SELECT DM01_ID, 100 FROM DM01 WHERE DM01_INVC = @p0", invoice);
                // The MT02 reference, "R" plus the invoice number, matches the DM05Z_REFN of the
                // next row, tying the misc transaction to the invoice's interest line.
                Comp("INSERT INTO MT02 (MT02_REFR, MT02_CUST, MT02_CODE, MT02_AMNT) VALUES (@p0, 8101, 'INT', @p1)", "R" + invoice, invoice.EndsWith("1") ? 12.5m : 9m);
                Comp("INSERT INTO DM05Z (DM05Z_LINK, DM05Z_REFN, DM05Z_CODE, DM05Z_AMNT) SELECT DM01_ID, @p1, 'INT', @p2 FROM DM01 WHERE DM01_INVC = @p0", invoice, "R" + invoice, invoice.EndsWith("1") ? 12.5m : 9m);
                Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_AMNT) SELECT DM01_ID, 'P', @p1, @p2 FROM DM01 WHERE DM01_INVC = @p0", invoice, new DateTime(2026, 6, 15), invoice.EndsWith("1") ? 112.5m : 50m);
            }

            // 7204 picks the report; the options set a payment range around the single payment
            // date and choose the INT and WO codes seeded above.
            List<string> text = ReportCenterRun.Export(_fx, 7204, uc =>
            {
                JalreRa.ReportCenter.PaidInterestCharge.ucPaidInterestCharge options = (JalreRa.ReportCenter.PaidInterestCharge.ucPaidInterestCharge)uc;
                options.dtPaymentFrom.Value = new DateTime(2026, 6, 1);
                options.dtPaymentTo.Value = new DateTime(2026, 6, 30);
                options.cmbMiscTransCode.SelectedValue = "INT";
                options.cmbARAdjustCode.SelectedValue = "WO";
            });

            Assert.Contains("MiscDesc: INT - Interest", text);
            Assert.Contains("0000081011", text);
            Assert.Contains("12.50", text);
            // A piece equal to the unpaid invoice number would mean its interest was listed.
            Assert.DoesNotContain("0000081012", text);
        }

        /// <summary>A customer's invoice with payments (P) and adjustments (A) posted to it: code, date, amount.</summary>
        private void Postings(int cust, string invoice, params object[][] postings)
        {
            // USER lives in MELTEREN_DATA, not the company database; the NOT EXISTS guard lets
            // both theory cases call Postings without a duplicate user, and the CD11 insert below
            // does the same for customer type I.
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_FNAME, USER_LNAME) SELECT 'jtuser', 'Ada', 'Admin' WHERE NOT EXISTS (SELECT * FROM [USER] WHERE USER_CODE = 'jtuser')");
            Comp("INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) SELECT 'I', 'Industrial', 1 WHERE NOT EXISTS (SELECT * FROM CD11 WHERE CD11_CODE = 'I')");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (@p0, @p1, 'I')", cust, "Posting Plant " + cust);
            Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (@p0, 1, @p1, @p2)", cust, invoice, new DateTime(2026, 6, 1));
            // Each posting array is kind, code, date and amount, written to DM01P_TYPE,
            // DM01P_ADJR, DM01P_DATE and DM01P_AMNT of the one invoice.
            foreach (object[] posting in postings)
                Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_ADJR, DM01P_DATE, DM01P_AMNT, DM01P_USER) SELECT DM01_ID, @p1, @p2, @p3, @p4, 'jtuser' FROM DM01 WHERE DM01_INVC = @p0", invoice, posting[0], posting[1], posting[2], posting[3]);
        }

        /// <summary>Ticks only the given code in the listing's payment or adjustment types and asks for the detail.</summary>
        private static void TickOnly(UserControl uc, string code)
        {
            JalreRa.ReportCenter.CashDisbursementsListing.ucCashDisburseListing options = (JalreRa.ReportCenter.CashDisbursementsListing.ucCashDisburseListing)uc;
            options.radDetail.Checked = true;
            // Sets INCLUDE on every row of the type view, true only where CD02_CODE equals the
            // code, so no earlier tick survives.
            foreach (System.Data.DataRowView type in options._dvCD02)
                type["INCLUDE"] = type["CD02_CODE"].ToString() == code;
        }

        /// <summary>
        /// The cash listing (payments, type P) and the adjustment listing (type A) print the
        /// postings of one ticked code in the dates: a posting of the other code, one after the
        /// dates and one of the other kind are left out.
        /// </summary>
        [Theory]
        [InlineData(7281, 8201, "P", "CK", "Cheque", "VI", "A")]
        [InlineData(7282, 8202, "A", "BD", "Bad Debt", "DS", "P")]
        public void Listing_OneCode_ListsItsPostingsInTheDates(int report, int cust, string kind, string code, string desc, string otherCode, string otherKind)
        {
            // Both codes belong to the report's kind, so the other code is one the report could
            // list and the untick has to keep out.
            Comp("INSERT INTO CD02 (CD02_TYPE, CD02_CODE, CD02_DESC, CD02_ACTIVE) VALUES (@p0, @p1, @p2, 1), (@p0, @p3, 'Other', 1)", kind, code, desc, otherCode);
            // For customer 8201 the invoice is 0000082011. Only the 50 posting has the ticked
            // code, the report's kind and a date in the range; 30 has the other code, 99 falls
            // after the end date and 44 is of the other kind.
            Postings(cust, "00000" + cust + "1", new object[] { kind, code, new DateTime(2026, 6, 10), 50m }, new object[] { kind, otherCode, new DateTime(2026, 6, 11), 30m },
                new object[] { kind, code, new DateTime(2026, 7, 2), 99m }, new object[] { otherKind, code, new DateTime(2026, 6, 12), 44m });

            List<string> text = ReportCenterRun.Export(_fx, report, uc =>
            {
                TickOnly(uc, code);
                ((JalreRa.ReportCenter.CashDisbursementsListing.ucCashDisburseListing)uc).dtStartDate.Value = new DateTime(2026, 6, 1);
                ((JalreRa.ReportCenter.CashDisbursementsListing.ucCashDisburseListing)uc).dtEndDate.Value = new DateTime(2026, 6, 30);
            });

            // The customer name comes from the CM03 row Postings inserts.
            Assert.Contains("Posting Plant " + cust, text);
            Assert.Contains(desc, text);
            Assert.Contains("50.00", text);
            foreach (string other in new[] { "30.00", "99.00", "44.00" })
                Assert.DoesNotContain(other, text);
        }

        [Fact]
        public void AgedTrialBalance_Summary_AgesWhatEachCustomerStillOwesOnTheDate()
        {
            DateTime upTo = new DateTime(2026, 6, 30);
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8301, 'Owing Outfit'), (8302, 'Paid Parlour'), (9301, 'Out Of Range')");
            // Each array is customer, invoice, days before upTo, amount and paid. 8301 is billed
            // 100 forty-five days back and pays 40, leaving 60; 8302 is billed 70 and pays 70,
            // leaving nothing; 9301 owes 55 but lies outside the customer range 8300 to 8399.
            foreach (object[] invoice in new[] { new object[] { 8301, "0000083011", -45, 100m, 40m }, new object[] { 8302, "0000083021", -10, 70m, 70m }, new object[] { 9301, "0000093011", -5, 55m, 0m } })
            {
                Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (@p0, 1, @p1, @p2, @p3)", invoice[0], invoice[1], upTo.AddDays((int)invoice[2]), invoice[3]);
                // Every payment is dated the day before upTo, so it falls on or before the report
                // date.
                Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_AMNT) SELECT DM01_ID, 'P', @p1, @p2 FROM DM01 WHERE DM01_INVC = @p0", invoice[1], upTo.AddDays(-1), invoice[4]);
            }

            List<string> text = ReportCenterRun.Export(_fx, 7283, uc =>
            {
                JalreRa.ReportCenter.AgedTrialBalance.ucAgedTrialBalance options = (JalreRa.ReportCenter.AgedTrialBalance.ucAgedTrialBalance)uc;
                options.dtUpToDate.Value = upTo;
                options.udCustomerFrom.Value = 8300;
                options.udCustomerTo.Value = 8399;
            });

            Assert.Contains("Owing Outfit", text);
            // balance, then the buckets: nothing current, all of it in the second
            List<string> values = text.FindAll(t => !t.EndsWith(":"));
            // The three values after the name: balance 60.00, current 0.00, and 60.00 in the next
            // bucket, where the test expects the 45-day-old invoice.
            Assert.Equal(new[] { "60.00", "0.00", "60.00" }, values.GetRange(values.IndexOf("Owing Outfit") + 1, 3));
            Assert.DoesNotContain("Paid Parlour", text);
            Assert.DoesNotContain("Out Of Range", text);
        }
    }
}
