/*
 * Checks Report Center revenue reports from start to finish. Each test inserts rows into the
 * company database through the shared fixture, opens a report by its tree id with
 * ReportCenterRun.Export, sets its options control where needed, and checks the strings of the
 * exported PDF. Invoice writes an invoice header with one service charge line. StagePreview fills
 * the billing preview tables for two terminals and serves the three summary tests and the
 * scheduled misc charge test. Each test uses its own customer numbers.
 */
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
        /// <summary>
        /// One fixture instance, shared through IClassFixture by every test of this class.
        /// </summary>
        private readonly InstalledFixture _fx;

        public RevenueReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        /// <summary>An invoice of the customer's site with its service charge.</summary>
        private void Invoice(int cust, string invoice, System.DateTime date, decimal service)
        {
            // The header amount equals the single service charge, and the site is always 1.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (@p0, 1, @p1, @p2, @p3)", cust, invoice, date, service);
            // The charge line finds its header by invoice number, so the number must be unique in
            // DM01; a repeated number would link the line to every matching header.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05A (DM05A_LINK, DM05A_AMNT) SELECT DM01_ID, @p1 FROM DM01 WHERE DM01_INVC = @p0", invoice, service);
        }

        [Fact]
        public void RevenueByBusinessCode_Summary_TotalsThePeriodsInvoicesPerSiteBusinessCode()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD01 (CD01_CODE, CD01_DESC) VALUES ('COM', 'Commercial'), ('RES', 'Residential')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7101, 'Corner Shop'), (7102, 'Home Owner')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_BUCD) VALUES (7101, 1, 'Shop', 'COM'), (7102, 1, 'House', 'RES')");
            // The one accounting period runs from 1 to 30 June 2026; the invoice dated 30 June
            // must still be counted, so the end day is inclusive.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PETT (PETT_SDATE, PETT_EDATE) VALUES (@p0, @p1)", new System.DateTime(2026, 6, 1), new System.DateTime(2026, 6, 30));
            Invoice(7101, "0000071011", new System.DateTime(2026, 6, 10), 120m);
            Invoice(7101, "0000071012", new System.DateTime(2026, 6, 30), 30m);
            // billed in the month before the period
            Invoice(7102, "0000071021", new System.DateTime(2026, 5, 31), 77m);
            // Tax on the first June invoice makes the expected Commercial total 120 + 30 + 7.5 =
            // 157.50. The 77 dated 31 May falls outside the period, which leaves Residential with
            // nothing to list.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05FT (DM05FT_LINK, DM05FT_DESC, DM05FT_AMNT) SELECT DM01_ID, 'Tax', 7.5 FROM DM01 WHERE DM01_INVC = '0000071011'");

            List<string> text = ReportCenterRun.Export(_fx, 7203, uc =>
            {
                TxInterface.ComboBox period = (TxInterface.ComboBox)uc.Controls.Find("cmbPeriod", true)[0];
                // The expected total assumes the last item of the period list is the June period
                // inserted above.
                period.SelectedIndex = period.Items.Count - 1;
            });

            Assert.Contains("Commercial", text);
            Assert.Contains("157.50", text);
            Assert.DoesNotContain("Residential", text);
        }

        /// <summary>
        /// The billing preview of this terminal (D_jtuser) and of another one: service charges of
        /// two customers' services of different types and cycles, and a tax.
        /// </summary>
        private void StagePreview()
        {
            // Counts the preview headers with a direct query. If rows already exist, an earlier
            // test of this class staged them, and inserting again would repeat header ids 901 and
            // 902.
            if (System.Convert.ToInt32(new MelveZo.Database(_fx.Server, "jtuser", "jtpass", "MELTEREN_TX_COMP").ExecuteScalar("SELECT COUNT(*) FROM DM01_TMP")) > 0)
                return;
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC) VALUES ('SB', 'Side Bin'), ('LB', 'Large Bin')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD17 (CD17_CODE, CD17_DESC) VALUES ('MO', 'Monthly'), ('QU', 'Quarterly')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7301, 'Unbilled Union'), (7302, 'Other Terminal Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_CYCL) VALUES (7301, 1, 1, 'SB', 'MO'), (7302, 1, 1, 'LB', 'QU')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE, SM01_ROUT, SM01_SEQU) VALUES (7301, 1, 1, @p0, 31, 1), (7302, 1, 1, @p0, 31, 2)", new System.DateTime(2026, 6, 3));
            // There are two preview headers, one for this terminal's id D_jtuser and one for
            // D_other; the reports are expected to print only the first.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01_TMP (DM01_ID, DM01_TERMID, DM01_CUST, DM01_SITE) VALUES (901, 'D_jtuser', 7301, 1), (902, 'D_other', 7302, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05A_TMP (DM05A_TERMID, DM05A_LINK, DM05A_AMNT, DM05A_TDTE, DM05A_ROUT, DM05A_SEQU) VALUES ('D_jtuser', 901, 64.25, @p0, 31, 1), ('D_other', 902, 99, @p0, 31, 2)", new System.DateTime(2026, 6, 3));
            // Tax of 3.75 on this terminal's header; with the 64.25 service charge it gives the
            // expected total of 68.00.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05FT_TMP (DM05FT_TERMID, DM05FT_LINK, DM05FT_DESC, DM05FT_AMNT, DM05FT_SSIT, DM05FT_SERV) VALUES ('D_jtuser', 901, 'Tax', 3.75, 1, 1)");
        }

        [Fact]
        public void SummaryByServiceType_PrintsThisTerminalsPreviewPerServiceType()
        {
            StagePreview();

            List<string> text = ReportCenterRun.Export(_fx, 7207, uc => { });

            Assert.Contains("Side Bin", text);
            Assert.Contains("68.00", text);
            // Large Bin is the type of the D_other service only, so finding it would mean the
            // other terminal's preview leaked in.
            Assert.DoesNotContain("Large Bin", text);
        }

        [Fact]
        public void SummaryByServiceType_ScheduledMiscChargeCountsUnderItsServicesType()
        {
            StagePreview();
            // A scheduled misc charge of service 7303/1/2 in this terminal's preview, site and
            // service from its BTMP row.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC) VALUES ('RO', 'Roll Off')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7303, 'Scheduled Sam')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE) VALUES (7303, 1, 2, 'RO')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01_TMP (DM01_ID, DM01_TERMID, DM01_CUST, DM01_SITE) VALUES (903, 'D_jtuser', 7303, 1)");
            // The charge and the BTMP row below share the reference SC7303, which is how the
            // charge reaches its service.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05Z_TMP (DM05Z_TERMID, DM05Z_LINK, DM05Z_CODE, DM05Z_AMNT, DM05Z_REFN) VALUES ('D_jtuser', 903, 'RENT', 45.50, 'SC7303')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO BTMP (BTMP_TERMID, BTMP_TYPE, BTMP_DESC, BTMP_REFN, BTMP_CUST, BTMP_BSIT, BTMP_SSIT, BTMP_SERV) VALUES ('D_jtuser', 'Z', 'SCH 12', 'SC7303', 7303, 1, 1, 2)");

            List<string> text = ReportCenterRun.Export(_fx, 7207, uc => { });

            Assert.Contains("Roll Off", text);
            Assert.Contains("45.50", text);
            // The test fails if the charge prints under the heading for charges whose service type
            // was not found.
            Assert.DoesNotContain("NO SERVICE TYPE", text);
        }

        [Fact]
        public void SummaryByCustomer_PrintsThisTerminalsPreviewPerCustomer()
        {
            StagePreview();

            List<string> text = ReportCenterRun.Export(_fx, 7206, uc => { });

            // The customer number prints zero-padded to six digits before the name.
            Assert.Contains("007301 - Unbilled Union", text);
            Assert.Contains("68.00", text);
            Assert.DoesNotContain("007302 - Other Terminal Co", text);
        }

        [Fact]
        public void SummaryByBillingCycle_PrintsThisTerminalsPreviewPerServiceBillingCycle()
        {
            StagePreview();

            List<string> text = ReportCenterRun.Export(_fx, 7205, uc => { });

            Assert.Contains("Monthly", text);
            Assert.Contains("68.00", text);
            // Quarterly is the billing cycle of the D_other service only.
            Assert.DoesNotContain("Quarterly", text);
        }

        [Fact]
        public void RevenueByPeriod_Detail_ListsTheServicesWhoseRevenueRoseBetweenThePeriods()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('YD', 'Yards', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('RP', 'Rear Packer', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (7401, 'Growing Grocer'), (7402, 'Gone Garage')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE) VALUES (7401, 1, 1, 'RP'), (7402, 1, 1, 'RP')");
            // April and May stops of the grocer, an April stop of the garage, each billed in its month
            foreach (object[] stop in new[] { new object[] { 7401, 4, 1, 100m }, new object[] { 7401, 5, 1, 120m }, new object[] { 7402, 4, 2, 80m } })
            {
                // Each stop falls on the 10th of its month in 2026; stop[1] is the month, stop[2]
                // the route sequence and stop[3] the charge.
                System.DateTime date = new System.DateTime(2026, (int)stop[1], 10);
                _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE, SM01_ROUT, SM01_SEQU) VALUES (@p0, 1, 1, @p1, 41, @p2)", stop[0], date, stop[2]);
                // The invoice number is "00000" + customer + month; for example, 7401 and 4 give
                // 0000074014, so each stop gets a unique number.
                Invoice((int)stop[0], "00000" + stop[0] + stop[1], date, (decimal)stop[3]);
                // Ties the charge line to its stop by date, route 41 and sequence, matching the
                // SM01 row inserted just before it.
                _fx.Run("MELTEREN_TX_COMP", "UPDATE DM05A SET DM05A_TDTE = @p0, DM05A_ROUT = 41, DM05A_SEQU = @p1 WHERE DM05A_LINK = (SELECT DM01_ID FROM DM01 WHERE DM01_INVC = @p2)", date, stop[2], "00000" + stop[0] + stop[1]);
            }

            List<string> text = ReportCenterRun.Export(_fx, 7280, uc =>
            {
                // The cast requires the options control of tree id 7280 to be this exact type.
                JalreRa.ReportCenter.RevenueByPeriod.ucRevenueByPeriod options = (JalreRa.ReportCenter.RevenueByPeriod.ucRevenueByPeriod)uc;
                options.dtStartDate1.Value = new System.DateTime(2026, 4, 1);
                options.dtEndDate1.Value = new System.DateTime(2026, 4, 30);
                options.dtStartDate2.Value = new System.DateTime(2026, 5, 1);
                options.dtEndDate2.Value = new System.DateTime(2026, 5, 31);
                options.chkPrintDetail.Checked = true;
                // Keeps only the Price Increase change type: the grocer's charge went from 100 to
                // 120, while the garage had no May charge at all.
                foreach (System.Data.DataRow change in options.ds.Tables["CHANGE"].Rows)
                    change["INCLUDE"] = change["TYPE"].ToString() == "Price Increase";
            });

            Assert.Contains("Growing Grocer", text);
            Assert.Contains("Price Increase", text);
            Assert.DoesNotContain("Gone Garage", text);
            // the service type's totals of both services
            Assert.Contains("180.00", text);
        }
    }
}
