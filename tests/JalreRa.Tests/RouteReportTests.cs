/*
 * Checks the Report Center's routing reports. Each test inserts its own rows into the installed
 * company database MELTEREN_TX_COMP through Comp, then runs one report by its number through
 * ReportCenterRun.Pdf and sets that report's options control in the callback. It then asserts on
 * the returned list of text items. The class fixture is shared by all tests in the class, so
 * inserted rows stay between tests, and each test uses its own customer numbers, routes and codes.
 * Single values must match a whole text item, while runs of neighbouring values are found by
 * joining the items with "|" and searching that string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's routing reports, on the installer's tables with rows the tests insert.
    /// </summary>
    public class RouteReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;
        /// <summary>
        /// The fixed report day is used both in the inserted rows and in the option date pickers,
        /// so a one-day range on the report matches the inserted rows.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 6, 9);

        public RouteReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void RouteAudit_Detail_ListsTheRoutesStopsOfTheDay()
        {
            // Inserts one CD04 row for each CD04_TYPE from 1 to 4. The service's CM05_UOM 'YD'
            // names one of them.
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TN', 'Tons', 1, 1), ('MI', 'Miles', 4, 1), ('GA', 'Gallons', 2, 1), ('YD', 'Yards', 3, 1)");
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (41, 'North', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8101, 'Linden Deli')");
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (8101, 1, 1, 'RL', 1, 20, 'YD')");
            // Inserts the day's only stop: route 41, sequence 1, for the customer, site and
            // service inserted above.
            Comp("INSERT INTO RM03 (RM03_CUST, RM03_SITE, RM03_SERV, RM03_DATE, RM03_ROUT, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (8101, 1, 1, @p0, 41, 1, 1, 'PU')", Day);

            // Runs report 7270 with both date pickers on Day. List Contains needs "8101" and
            // "North" to come out as whole text items.
            List<string> text = ReportCenterRun.Pdf(_fx, 7270, uc =>
            {
                uc.Find<DateTimePicker>("dateTimePicker1").Value = Day;
                uc.Find<DateTimePicker>("dateTimePicker2").Value = Day;
            });

            Assert.Contains("8101", text);
            Assert.Contains("North", text);
        }

        [Fact]
        public void GridRoutingAnalysis_ServicesPerMapCodeAndRoute()
        {
            Comp("INSERT INTO RM06 (RM06_CODE, RM06_DESC, RM06_ACTIVE) VALUES ('G7', 'Harbor Grid', 1)");
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (1042, 'Harbor', 1)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('FG', 'Front Load', 1)");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_MAP) VALUES (8201, 1, 'Pier One', 'G7'), (8201, 2, 'Pier Two', 'G7'), (8201, 3, 'Pier Three', 'G7')");
            // Two services on route 1042, one on no route; a closed service does not count.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY, CM05_EDTE) VALUES (8201, 1, 1, 'FG', 2, NULL), (8201, 2, 1, 'FG', 1, NULL), (8201, 3, 1, 'FG', 1, NULL), (8201, 3, 2, 'FG', 5, @p0)", Day);
            // Only sites 1 and 2 go on route 1042 through RM02. Site 3's services have no RM02
            // row, so they count as unrouted.
            Comp("INSERT INTO RM02 (RM02_NUMB, RM02_CUST, RM02_SITE, RM02_SERV, RM02_SEQU) VALUES (1042, 8201, 1, 1, 1), (1042, 8201, 2, 1, 2)");

            // Report 7271 runs with its default options.
            List<string> text = ReportCenterRun.Pdf(_fx, 7271, uc => { });

            string rows = string.Join("|", text);
            // Route 1042 has two open services with quantities 2 and 1, which gives a count of 2
            // and a quantity of 3.00.
            Assert.Contains("G7|Harbor Grid|1042|2|3.00", rows);
            // This is the expected text for site 3's open service of quantity 1: count 1 and 1.00.
            // Its second service has CM05_EDTE set and adds nothing.
            Assert.Contains("G7|Harbor Grid|1|1|1.00", rows);
        }

        [Fact]
        public void RouteOrderVariance_StopsDoneOutOfTheirOriginalOrder()
        {
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (43, 'River', 1)");
            // Planned 1, 2, 3 at first; the third stop was done first.
            Comp("INSERT INTO RM03 (RM03_CUST, RM03_SITE, RM03_SERV, RM03_DATE, RM03_ROUT, RM03_SEQU, RM03_ORIG_SEQU, RM03_TFIN) VALUES " +
                "(8301, 1, 1, @p0, 43, 1, 1, @p2), (8302, 1, 1, @p0, 43, 2, 2, @p3), (8303, 1, 1, @p0, 43, 3, 3, @p1)", Day, Day.AddHours(8), Day.AddHours(9), Day.AddHours(10));

            List<string> text = ReportCenterRun.Pdf(_fx, 7272, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = Day;
                uc.Find<DateTimePicker>("dtpEnd").Value = Day;
                DataGridView routes = uc.Find<DataGridView>("dgvRoute");
                // Ticks only route 43 by writing the USE column of the grid's bound DataView.
                // Every other route row gets false.
                foreach (System.Data.DataRowView route in (System.Data.DataView)routes.DataSource)
                    route["USE"] = route["ROUTE"].ToString() == "43";
            });

            string rows = string.Join("|", text);
            Assert.Contains("RM03_CUST:|8303", rows);
            // The parameters are @p1 = 8:00, @p2 = 9:00 and @p3 = 10:00, so stop 8303, planned
            // third, finishes first. Its finished order is 1, and the variance is 1 − 3 = −2.
            Assert.Contains("PLANNED_ORDER:|3|FINISHED_ORDER:|1|VARIANCE:|-2", rows);
        }
        [Fact]
        public void RouteCarryOver_CountsTheUnassignedCallOfItsActivity()
        {
            Comp("INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_UNIT, CM12_STAGED) VALUES ('CX', 'Carry pickup', 'S', 0)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('CR', 'Carry roll-off', 1)");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (8501, 1, 'Birch Cafe')");
            // An unassigned call as the program saves it, its RM03U_ID left to the database.
            Comp("INSERT INTO RM03U (RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_QTY, RM03U_ACTV) VALUES (8501, 1, 1, @p0, 1, 'CX')", Day);

            // The chained assignment sets dtEndDate to Day first, then dtStartDate to that same
            // value.
            List<string> text = ReportCenterRun.Pdf(_fx, 7152, uc => uc.Find<DateTimePicker>("dtStartDate").Value = uc.Find<DateTimePicker>("dtEndDate").Value = Day);

            // The CX activity's description appears with a count of 1, taken from the single RM03U
            // row.
            Assert.Contains("Service|COUNT|Carry pickup|1", string.Join("|", text));
        }

        [Fact]
        public void RouteAudit_Summary_TotalsTheRoutesDay()
        {
            // These CD04 codes differ from the detail test's codes, because both tests run on the
            // same fixture database, where earlier rows remain.
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TS', 'Tons', 1, 1), ('ML', 'Miles', 4, 1), ('GL', 'Gallons', 2, 1), ('CY', 'Yards', 3, 1)");
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (44, 'East', 1)");
            Comp("INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_UNIT, CM12_FACT, CM12_STAGED) VALUES ('EP', 'Empty', 'P', 1, 0)");
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_COMP) VALUES (8401, 1, 1, 'RL', 1, 20, 'CY', 0), (8402, 1, 1, 'RL', 1, 20, 'CY', 0), (8402, 1, 2, 'RL', 1, 20, 'CY', 0)");
            // The route's day: three containers emptied at two stops (the last two at one site), one run of the truck from 8 to 12.
            Comp("INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE, SM01_ROUT, SM01_SEQU, SM01_QTY, SM01_ACTV) VALUES (8401, 1, 1, @p0, 44, 1, 1, 'EP'), (8402, 1, 1, @p0, 44, 2, 1, 'EP'), (8402, 1, 2, @p0, 44, 3, 1, 'EP')", Day);
            // Inserts one RM05 run covering sequences 1 to 3, with truck and driver 0, from 8 to
            // 12 hours after the start of Day.
            Comp("INSERT INTO RM05 (RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_TRUK, RM05_DRIV, RM05_TIM1, RM05_TIM2) VALUES (@p0, 44, 1, 3, 0, 0, @p1, @p2)", Day, Day.AddHours(8), Day.AddHours(12));

            List<string> text = ReportCenterRun.Pdf(_fx, 7270, uc =>
            {
                uc.Find<DateTimePicker>("dateTimePicker1").Value = Day;
                uc.Find<DateTimePicker>("dateTimePicker2").Value = Day;
                // The same report 7270 as the detail test, switched to its summary layout.
                uc.Find<RadioButton>("radRptSummary").Checked = true;
            });

            string rows = string.Join("|", text);
            Assert.Contains("rm01_desc:|East", rows);
            // Three SM01 rows of quantity 1 give 3 lifts. They fall on two customer-site pairs,
            // 8401/1 and 8402/1, which gives 2 stops.
            Assert.Contains("Lifts:|3|TotalStops:|2", rows);
            // The run from 8:00 to 12:00 gives 240, the minutes between RM05_TIM1 and RM05_TIM2.
            Assert.Contains("productiveTime:|240", rows);
        }
    }
}
