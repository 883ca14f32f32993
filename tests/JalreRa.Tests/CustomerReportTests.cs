/*
 * Runs two Report Center customer reports against the installed databases shared through
 * InstalledFixture: each test inserts codes, customers, sites and services through Comp, runs the
 * report with ReportCenterRun.Export while a callback fills the report's option control, and
 * asserts on whole pieces of the returned text. The service analysis ticks one service type in a
 * grid's DataView; the closed and suspended report ticks one reason in dvCodes. Customer numbers
 * 9101 to 9203 keep these rows apart from other tests on the same fixture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's customer reports, from the tree to the exported PDF, on the installer's
    /// tables with rows the tests insert.
    /// </summary>
    public class CustomerReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public CustomerReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void CustServiceAnalysis_OneServiceType_CountsTheServicesVisitsInTheDates()
        {
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('CA', 'Cart', 1), ('DB', 'Dumpster Bin', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (9101, 'Analysed Arms')");
            // 9102 has a close date, so despite its CA service the test expects it left out.
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CDTE) VALUES (9102, 'Closed Corner', @p0)", new DateTime(2026, 1, 1));
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (9101, 1, 'Arms Front'), (9101, 2, 'Arms Back'), (9102, 1, 'Corner Lot')");
            // 9101 site 1 has the ticked type CA and site 2 has DB; only site 1 gets visits.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY) VALUES (9101, 1, 1, 'CA', 2), (9101, 2, 1, 'DB', 1), (9102, 1, 1, 'CA', 1)");
            // two visits in June, one in July
            foreach (int day in new[] { 5, 19, 40 })
                Comp("INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE) VALUES (9101, 1, 1, @p0)", new DateTime(2026, 6, 1).AddDays(day - 1));

            // Days 5 and 19 fall in the 30-day range; day 40 lands 39 days after its start, past
            // the end, which gives the count of 2 expected after SERVICED:.
            List<string> text = ReportCenterRun.Export(_fx, 7208, uc =>
            {
                JalreRa.ReportCenter.CustomerServiceAnalysis.ucCustServiceAnalysis options = (JalreRa.ReportCenter.CustomerServiceAnalysis.ucCustServiceAnalysis)uc;
                options.StartDate = new DateTime(2026, 6, 1);
                options.EndDate = new DateTime(2026, 6, 30);
                options.CustomerFrom = 9100;
                options.CustomerTo = 9199;
                // The grid's DataSource is a DataView; CD05_SELECTED is set true only for CA, so
                // DB is unticked.
                foreach (DataRowView type in (DataView)((DataGrid)uc.Controls.Find("dgServiceTypes", true)[0]).DataSource)
                    type["CD05_SELECTED"] = type["CD05_CODE"].ToString() == "CA";
            });

            Assert.Contains("Arms Front", text);
            Assert.Contains("Cart", text);
            // The piece after the SERVICED: label holds the count; if the label is missing IndexOf
            // returns -1 and the first piece is compared instead.
            Assert.Equal("2", text[text.IndexOf("SERVICED:") + 1]);
            Assert.DoesNotContain("Arms Back", text);
            Assert.DoesNotContain("Closed Corner", text);
        }

        [Fact]
        public void ClosedSuspended_ListsTheServicesStoppedOrSuspendedForTheTickedReasons()
        {
            Comp("INSERT INTO CD03 (CD03_CODE, CD03_DESC, CD03_ACTIVE) VALUES ('MV', 'Moved Away', 1), ('NP', 'Non Payment', 1)");
            Comp("INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) VALUES ('R', 'Residential', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (9201, 'Moved Mill', 'R'), (9203, 'Still Here', 'R')");
            // 9202 is suspended for NP, a reason left unticked below.
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_SUSDATE, CM03_SUSREA) VALUES (9202, 'Unpaid Union', 'R', @p0, 'NP')", new DateTime(2026, 6, 2));
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (9201, 1, 'Mill'), (9202, 1, 'Union'), (9203, 1, 'Here')");
            // 9201's service was ended with reason MV, the one reason ticked.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_EDTE, CM05_ECOD) VALUES (9201, 1, 1, @p0, 'MV')", new DateTime(2026, 6, 9));
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV) VALUES (9202, 1, 1), (9203, 1, 1)");

            List<string> text = ReportCenterRun.Export(_fx, 7209, uc =>
            {
                JalreRa.ReportCenter.ClosedSuspendedReport.ucClosedSuspendedReport options = (JalreRa.ReportCenter.ClosedSuspendedReport.ucClosedSuspendedReport)uc;
                // Both the suspended and the stopped lists are asked for, so only the reason
                // filter separates 9201 from 9202.
                options.chkSuspended.Checked = true;
                options.chkStopped.Checked = true;
                foreach (DataRowView reason in options.dvCodes)
                    reason["INCLUDE"] = reason["CD03_CODE"].ToString() == "MV";
            });

            Assert.Contains("Moved Mill", text);
            Assert.Contains("Moved Away", text);
            Assert.DoesNotContain("Unpaid Union", text);
            // 9203 has neither an end code nor a suspension.
            Assert.DoesNotContain("Still Here", text);
        }
    }
}
