using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's prospect and sales reports, from the tree to the exported PDF, on the
    /// installer's tables with rows the tests insert.
    /// </summary>
    public class ProspectReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ProspectReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void ProspectMasterList_Detail_ListsTheProspectsAndTheCustomersWithProspectSites()
        {
            Comp("INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME, CONTPROSPECT_CITY) VALUES (501, 'Future Foods', 'Springfield'), (502, 'Maybe Motors', 'Shelbyville')");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9401, 'Site Seeker'), (9402, 'No Prospects Inc')");
            Comp("INSERT INTO CONTSITE (CONTSITE_PROSPECT, CONTSITE_SITE, CONTSITE_NAME) VALUES (501, 1, 'Foods Plant')");
            Comp("INSERT INTO CONTSITE (CONTSITE_CUST, CONTSITE_SITE, CONTSITE_NAME) VALUES (9401, 2, 'Seeker Annex')");

            List<string> text = ReportCenterRun.Export(_fx, 7284, uc =>
            {
                ((NumericUpDown)uc.Controls.Find("udNumericTo", true)[0]).Value = 501;
                ((RadioButton)uc.Controls.Find("radDetailed", true)[0]).Checked = true;
            });

            Assert.Contains("Future Foods", text);
            Assert.Contains("Foods Plant", text);
            Assert.Contains("Site Seeker", text);
            Assert.Contains("Seeker Annex", text);
            Assert.DoesNotContain("Maybe Motors", text);
            Assert.DoesNotContain("No Prospects Inc", text);
        }
    }
}
