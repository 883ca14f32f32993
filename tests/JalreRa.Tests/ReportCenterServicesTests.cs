using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's service reports, each opened from its tree entry, its options set as
    /// the user would and exported, on the installer's tables with rows the test inserts: a
    /// weekly front load service with its pickup rate, yesterday's pickup on Monday route 1081 (asked for the day before), a customer
    /// issue and the service waiting in the routing queue.
    /// </summary>
    public class ReportCenterServicesTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportCenterServicesTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void ServiceReports_ListTheServicesPickupsIssuesAndQueue()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TON', 'Tons', 1, 1), ('CY', 'Cubic Yards', 2, 1), ('YD', 'Yards', 3, 1), ('MI', 'Miles', 4, 1)");
            // The company weighs in tons and measures volume in cubic yards.
            _fx.Run("MELTEREN_DATA", "UPDATE SY03 SET SY03_DEF3 = 'TON', SY03_VUOM = 'CY' WHERE SY03_CODE = 'TX'");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('FL', 'Front Load', 1)");
            Comp("INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_ACTIVE, CM12_UNIT, CM12_STAGED) VALUES ('PU', 'Pickup', 1, 'S', 0)");
            _fx.Run("MELTEREN_DATA", "INSERT INTO WEEKCODE (WEEKCODE_CODE, WEEKCODE_DESC) VALUES ('1', 'Every week')");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (8101, 'Aspen Deli')");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD, CM04_CITY) VALUES (8101, 1, 'Aspen Deli Dock', 8, 'Mill Rd', 'Springfield')");
            // A weekly (week code 1) front load service of three lifts a week, priced per pickup.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_WEEK, CM05_MAXL, CM05_COMP, CM05_SDTE) VALUES (8101, 1, 1, 'FL', 1, 4, 'YD', 1, 3, 0, @p0)", today.AddDays(-30));
            Comp("INSERT INTO CM19 (CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_RATE, CM19_EFFD, CM19_BILL) VALUES (8101, 1, 1, 'PU', 45.00, @p0, 1)", today.AddDays(-30));
            // Yesterday's pickup on Monday route 1081.
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (1081, 'Aspen Route', 1)");
            Comp("INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE, SM01_ROUT, SM01_SEQU, SM01_QTY, SM01_ACTV) VALUES (8101, 1, 1, @p0, 1081, 1, 1, 'PU')", today.AddDays(-1));
            Comp("INSERT INTO RM05 (RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_TIM1, RM05_TIM2, RM05_ODM1, RM05_ODM2, RM05_OUOM) VALUES (@p0, 1081, 1, 99, @p1, @p2, 1000, 1042, 'MI')", today.AddDays(-1), today.AddDays(-1).AddHours(6), today.AddDays(-1).AddHours(14));
            // It was asked for the day before.
            Comp("INSERT INTO SM02 (SM02_DATE, SM02_ROUT, SM02_SEQU, SM02_TTKN, SM02_ORIG_DATE) VALUES (@p0, 1081, 1, @p1, @p1)", today.AddDays(-1), today.AddDays(-2));
            // The customer's issue of today and the service in the routing queue.
            Comp("INSERT INTO SC01 (SC01_CALL, SC01_CUST, SC01_SITE, SC01_SERV, SC01_NAME, SC01_PROB, SC01_DREC, SC01_UREC) VALUES (81001, 8101, 1, 1, 'Ann Aspen', 'Lid broken', @p0, 'jtuser')", today);
            Comp("INSERT INTO RM99 (RM99_CUST, RM99_SITE, RM99_SERV, RM99_ACTV) VALUES (8101, 1, 1, 'PU')");

            var reports = new List<Tuple<int, Action<Control>, string[]>>
            {
                Tuple.Create(7122, (Action<Control>)(o => o.Find<ComboBox>("cmbCallStatus").SelectedIndex = 0), new[] { "Aspen Deli", "Lid broken" }),
                Tuple.Create(7123, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "cd05_used")), new[] { "Aspen Deli Dock", "Pickup", "Every week" }),
                Tuple.Create(7148, (Action<Control>)(o => { o.Find<CheckBox>("chkAllRoutes").Checked = true; ReportCenterDesk.TickAll(o, "rm01_used"); o.Find<DateTimePicker>("dtStartDate").Value = today.AddDays(-7); }), new[] { "Aspen Route" }),
                Tuple.Create(7152, (Action<Control>)(o => o.Find<DateTimePicker>("dtStartDate").Value = today.AddDays(-7)), new[] { "Aspen Deli Dock", "Pickup" }),
                Tuple.Create(7153, (Action<Control>)(o => { }), new[] { "Aspen Deli Dock", "Front Load" }),
                Tuple.Create(7154, (Action<Control>)(o => { }), new[] { "Aspen Deli Dock" }),
            };
            List<string> missing = ReportCenterDesk.Missing(_fx, reports);
            Assert.True(missing.Count == 0, string.Join(Environment.NewLine, missing));
        }
    }
}
