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
                Comp("INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (8101, 1, @p0, @p1)", invoice, new DateTime(2026, 5, 1));
                Comp("INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) SELECT DM01_ID, 100 FROM DM01 WHERE DM01_INVC = @p0", invoice);
                Comp("INSERT INTO MT02 (MT02_REFR, MT02_CUST, MT02_CODE, MT02_AMNT) VALUES (@p0, 8101, 'INT', @p1)", "R" + invoice, invoice.EndsWith("1") ? 12.5m : 9m);
                Comp("INSERT INTO DM05Z (DM05Z_LINK, DM05Z_REFN, DM05Z_CODE, DM05Z_AMNT) SELECT DM01_ID, @p1, 'INT', @p2 FROM DM01 WHERE DM01_INVC = @p0", invoice, "R" + invoice, invoice.EndsWith("1") ? 12.5m : 9m);
                Comp("INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_AMNT) SELECT DM01_ID, 'P', @p1, @p2 FROM DM01 WHERE DM01_INVC = @p0", invoice, new DateTime(2026, 6, 15), invoice.EndsWith("1") ? 112.5m : 50m);
            }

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
            Assert.DoesNotContain("0000081012", text);
        }
    }
}
