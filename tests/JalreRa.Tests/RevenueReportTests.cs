using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's revenue reports, from the tree to the exported PDF, on the installer's
    /// tables with rows the tests insert.
    /// </summary>
    public class RevenueReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public RevenueReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        /// <summary>An invoice of the customer's site with its service charge.</summary>
        private void Invoice(int cust, string invoice, System.DateTime date, decimal service)
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (@p0, 1, @p1, @p2, @p3)", cust, invoice, date, service);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) SELECT DM01_ID, @p1 FROM DM01 WHERE DM01_INVC = @p0", invoice, service);
        }

        [Fact]
        public void RevenueByBusinessCode_Summary_TotalsThePeriodsInvoicesPerSiteBusinessCode()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD01 (CD01_CODE, CD01_DESC) VALUES ('COM', 'Commercial'), ('RES', 'Residential')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7101, 'Corner Shop'), (7102, 'Home Owner')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_BUCD) VALUES (7101, 1, 'Shop', 'COM'), (7102, 1, 'House', 'RES')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PETT (PETT_SDATE, PETT_EDATE) VALUES (@p0, @p1)", new System.DateTime(2026, 6, 1), new System.DateTime(2026, 6, 30));
            Invoice(7101, "0000071011", new System.DateTime(2026, 6, 10), 120m);
            Invoice(7101, "0000071012", new System.DateTime(2026, 6, 30), 30m);
            // billed in the month before the period
            Invoice(7102, "0000071021", new System.DateTime(2026, 5, 31), 77m);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05FT (DM05FT_LINK, DM05FT_DESC, DM05FT_AMNT) SELECT DM01_ID, 'Tax', 7.5 FROM DM01 WHERE DM01_INVC = '0000071011'");

            List<string> text = ReportCenterRun.Export(_fx, 7203, uc =>
            {
                TxInterface.ComboBox period = (TxInterface.ComboBox)uc.Controls.Find("cmbPeriod", true)[0];
                period.SelectedIndex = period.Items.Count - 1;
            });

            Assert.Contains("Commercial", text);
            Assert.Contains("157.50", text);
            Assert.DoesNotContain("Residential", text);
        }
    }
}
