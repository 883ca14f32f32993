/*
 * Runs four Report Center reports on prospects and sales reps from start to finish. Each test
 * inserts its own rows through Comp and hands ReportCenterRun.Export a tree id and an action that
 * sets the report's options panel. It then checks the strings that come back. Assert.Contains on
 * the returned list matches whole entries, so each expected value must equal one drawn string, not
 * just part of one. Options are reached by control name through Controls.Find or by casting the
 * panel to its concrete type.
 */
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
        /// <summary>
        /// Shared by every test in the class: xUnit creates one InstalledFixture per class through
        /// IClassFixture and passes it to the constructor.
        /// </summary>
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
            // Two prospects, 501 and 502; the upper bound of 501 set below is what keeps 502 out
            // of the listing.
            Comp("INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME, CONTPROSPECT_CITY) VALUES (501, 'Future Foods', 'Springfield'), (502, 'Maybe Motors', 'Shelbyville')");
            // Customer 9401 gets a prospect site below and 9402 gets none. The assertions expect
            // 9401 listed although its number is above 501, so the bound is expected to limit
            // prospects only.
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9401, 'Site Seeker'), (9402, 'No Prospects Inc')");
            Comp("INSERT INTO CONTSITE (CONTSITE_PROSPECT, CONTSITE_SITE, CONTSITE_NAME) VALUES (501, 1, 'Foods Plant')");
            Comp("INSERT INTO CONTSITE (CONTSITE_CUST, CONTSITE_SITE, CONTSITE_NAME) VALUES (9401, 2, 'Seeker Annex')");

            // udNumericTo is the top of the number range, and radDetailed picks the detail layout
            // the site names are expected in.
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

        [Fact]
        public void ProspectContractListing_OneStatus_ListsTheProspectsContractsStartedInTheDates()
        {
            Comp("INSERT INTO CD34P (CD34P_CODE, CD34P_DESC, CD34P_ACTIVE) VALUES ('OP', 'Open Deal', 1), ('CL', 'Closed Deal', 1)");
            Comp("INSERT INTO CD07 (CD07_CODE, CD07_DESC, CD07_ACTIVE) VALUES ('7', 'Rita Rep', 1)");
            Comp("INSERT INTO CONTPROSPECT (CONTPROSPECT_PROSPECT, CONTPROSPECT_NAME, CONTPROSPECT_ADD1, CONTPROSPECT_CITY, CONTPROSPECT_STAT, CONTPROSPECT_PZIP) VALUES (601, 'Contract Prospect', '1 Deal St', 'Springfield', 'IL', '62701')");
            Comp("INSERT INTO CONTSITE (CONTSITE_PROSPECT, CONTSITE_SITE, CONTSITE_NAME, CONTSITE_ADD1) VALUES (601, 1, 'Prospect Yard', '1 Deal St')");
            // Two contracts of prospect 601 with the same June start date and different statuses,
            // so the status choice alone decides which one is listed.
            foreach (string[] contract in new[] { new[] { "C-601", "OP" }, new[] { "C-602", "CL" } })
                Comp("INSERT INTO CONTH (CONTH_NUMB, CONTH_TYPE, CONTH_PROSPECT, CONTH_PROSSITE, CONTH_STATUS, CONTH_SALESREP, CONTH_STARTDATE) VALUES (@p0, 'N', 601, 1, @p1, '7', @p2)", contract[0], contract[1], new System.DateTime(2026, 6, 5));
            Comp("INSERT INTO CONTD (CONTD_LINK, CONTD_TYPE, CONTD_QTY, CONTD_SIZE, CONTD_UOM, CONTD_FINALIZED) SELECT CONTH_ID, 'FL', 1, 6, 'YD', 0 FROM CONTH WHERE CONTH_NUMB = 'C-601'");

            List<string> text = ReportCenterRun.Export(_fx, 7285, uc =>
            {
                JalreRa.ReportCenter.ProspectContractListing.ucProspectContractListing options = (JalreRa.ReportCenter.ProspectContractListing.ucProspectContractListing)uc;
                options.dtFrom.Value = new System.DateTime(2026, 6, 1);
                options.dtTo.Value = new System.DateTime(2026, 6, 30);
                // The status grid is bound to a DataView with a SELECTED column; only the OP row
                // is ticked, so C-602 with status CL must drop out.
                foreach (System.Data.DataRowView status in (System.Data.DataView)options.dgvContractStatus.DataSource)
                    status["SELECTED"] = status["CD34P_CODE"].ToString() == "OP";
            });

            Assert.Contains("C-601", text);
            Assert.Contains("Open Deal", text);
            Assert.Contains("Rita Rep", text);
            Assert.DoesNotContain("C-602", text);
        }

        [Fact]
        public void ProspectContract_PrintsTheProspectsAddressSitesServicesAndNotes()
        {
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('PB', 'Pub Bin', 1)");
            Comp("INSERT INTO CM03P (CM03P_CUST, CM03P_NAME, CM03P_ADD1, CM03P_CITY) VALUES (701, 'Prospective Pub', '7 Ale Way', 'Brewton')");
            Comp("INSERT INTO CM04P (CM04P_CUST, CM04P_SITE, CM04P_NAME) VALUES (701, 1, 'Pub Yard')");
            Comp("INSERT INTO CM05P (CM05P_CUST, CM05P_SITE, CM05P_SERV, CM05P_TYPE, CM05P_QTY) VALUES (701, 1, 1, 'PB', 2)");
            Comp("INSERT INTO CP01HP (CP01HP_NUMBER, CP01HP_CUST, CP01HP_ESTREV) VALUES ('PC-701', 701, 500)");
            Comp("INSERT INTO CN03P (CN03_PROSPECT, CN03_DATE, CN03_USER, CN03_SUBJ, CN03_DATA) VALUES (701, @p0, 'jtuser', 'Gate', 'Back gate after 6')", new System.DateTime(2026, 6, 1));

            List<string> text = ReportCenterRun.Export(_fx, 7286, uc =>
            {
                // Passing true makes Controls.Find search nested controls, and [0] throws if the
                // name is absent. Setting Text does not raise Leave because the box never had
                // focus, so the private handler is then invoked through reflection.
                uc.Controls.Find("txtProspect", true)[0].Text = "701";
                // leaving the number box loads the prospect's contracts
                uc.GetType().GetMethod("txtProspect_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { null, System.EventArgs.Empty });
                ((CheckBox)uc.Controls.Find("chkIncludeNotes", true)[0]).Checked = true;
            });

            // The expected strings carry a field label and its value, like ContractNumber: PC-701,
            // and each must equal one drawn string exactly.
            Assert.Contains("ContractNumber: PC-701", text);
            Assert.Contains("StreetAddress1: 7 Ale Way", text);
            Assert.Contains("Pub Yard", text);
            Assert.Contains("Pub Bin", text);
            // This is the note's CN03_DATA text, expected once chkIncludeNotes is ticked.
            Assert.Contains("Back gate after 6", text);
        }

        [Fact]
        public void SalesPersonPerformance_ContractList_ListsTheRepsContractsInTheirLastStatus()
        {
            // Rep 8's commission type NC is described in CD31P and matches the contract's
            // CP01HP_COMMTYPE.
            Comp("INSERT INTO CD07 (CD07_CODE, CD07_DESC, CD07_ACTIVE, CD07_COMMTYPE) VALUES ('8', 'Sam Seller', 1, 'NC')");
            Comp("INSERT INTO CD31P (CD31P_CODE, CD31P_DESC) VALUES ('NC', 'New Customer')");
            Comp("INSERT INTO CD34P (CD34P_CODE, CD34P_DESC, CD34P_ACTIVE) VALUES ('QT', 'Quoted', 1), ('WN', 'Won', 1)");
            Comp("INSERT INTO CP01HP (CP01HP_NUMBER, CP01HP_DESC, CP01HP_SREP, CP01HP_ESTREV, CP01HP_COMMTYPE) VALUES ('SP-1', 'Big Bin Deal', '8', 1200, 'NC')");
            // quoted first, then won
            Comp("INSERT INTO CP01TP (CP01TP_CONTRACT, CP01TP_CODE, CP01TP_DATE) SELECT CP01HP_ID, 'QT', @p0 FROM CP01HP WHERE CP01HP_NUMBER = 'SP-1'", new System.DateTime(2026, 5, 1));
            // The WN row is dated a month after QT, making it the contract's last status, so the
            // report must show Won and not Quoted.
            Comp("INSERT INTO CP01TP (CP01TP_CONTRACT, CP01TP_CODE, CP01TP_DATE) SELECT CP01HP_ID, 'WN', @p0 FROM CP01HP WHERE CP01HP_NUMBER = 'SP-1'", new System.DateTime(2026, 6, 1));

            // radContractList switches the performance report to its contract list; the other
            // options keep their defaults.
            List<string> text = ReportCenterRun.Export(_fx, 7287, uc => ((RadioButton)uc.Controls.Find("radContractList", true)[0]).Checked = true);

            Assert.Contains("Sam Seller", text);
            Assert.Contains("SP-1", text);
            Assert.Contains("Won", text);
            Assert.DoesNotContain("Quoted", text);
        }
    }
}
