/*
 * These tests check the Report Center's asset reports. Each test inserts rows through the shared
 * installed fixture, mostly into MELTEREN_TX_COMP and a few into MELTEREN_DATA. It then exports
 * reports by their tree id, ticking option lists first where the report needs it, and searches the
 * strings drawn on the PDF. The first test hands a table of reports to ReportCenterDesk.Missing,
 * which runs each one and gathers every expected string it did not find. The other tests call
 * ReportCenterRun for one report and inspect its text or the database afterwards. xUnit shares one
 * fixture across the class, and each test uses its own truck and order numbers (812, 814, 816,
 * 818), so its checks do not meet another test's rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's vehicle, part, container and hardware reports, each opened from its
    /// tree entry, its lists ticked as the user would and exported, on the installer's tables
    /// with rows the test inserts: a truck with a repair order (a part, two hours of labour and
    /// an outside vendor's work), its fuel, a backlog item, a part never used and one below its
    /// minimum, containers and a scale.
    /// </summary>
    public class ReportCenterAssetTests : IClassFixture<InstalledFixture>
    {
        /// <summary>
        /// The same fixture instance is handed to every test in the class, so rows a test inserts
        /// stay for the tests that run after it.
        /// </summary>
        private readonly InstalledFixture _fx;

        public ReportCenterAssetTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void AssetReports_ListTheTrucksRepairsFuelPartsContainersAndScales()
        {
            // Every date is taken relative to today, so the default and chosen date ranges of the
            // reports take in the rows.
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('TON', 'Tons', 1, 1), ('GAL', 'Gallons', 2, 1), ('MI', 'Miles', 4, 1)");
            Comp("INSERT INTO CD13 (CD13_CODE, CD13_DESC, CD13_ACTIVE) VALUES ('FL', 'Front Loader', 1)");
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_TYPE, TR01_MAKE, TR01_MI, TR01_ACTIVE) VALUES (812, 'Packer 812', 'FL', 'Mack', 1, 1)");
            Comp("INSERT INTO CD46 (CD46_CODE, CD46_DESC, CD46_ACTIVE) VALUES ('FLT', 'Filters', 1)");
            Comp("INSERT INTO CD51 (CD51_CODE, CD51_DESC) VALUES ('MNT', 'Maintenance')");
            Comp("INSERT INTO CD39 (CD39_CODE, CD39_DESC) VALUES ('HI', 'High')");
            Comp("INSERT INTO CD41 (CD41_CODE, CD41_DESC, CD41_OUT) VALUES ('TOW', 'Towing', 1)");
            Comp("INSERT INTO CD43 (CD43_CODE, CD43_DESC) VALUES ('BRK', 'Brakes')");
            Comp("INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('HOOK', 'Hook Towing', 1)");
            Comp("INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_TYPE, PT01_UOM, PT01_MIN, PT01_MAX, PT01_ACTIVE, PT01_AVGCOST, PT01_CCAT) VALUES ('FLT-81', 'Oil filter', 'FLT', 'EA', 1, 20, 1, 12.50, 'MNT'), ('BLT-82', 'Fan belt', 'FLT', 'EA', 10, 20, 1, 30.00, 'MNT')");
            // Both parts are received 60 days back into location A1: 3 oil filters and 2 fan
            // belts. BLT-82 has a minimum of 10, and after the single belt the order uses below it
            // holds 1, so it sits under its minimum. FLT-81 is never put on an order.
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_LOC) VALUES ('FLT-81', 'R', @p0, 3, 12.50, 'A1'), ('BLT-82', 'R', @p0, 2, 30.00, 'A1')", today.AddDays(-60));
            Comp("INSERT INTO RM04 (RM04_NUMB, RM04_LNAM, RM04_FNAM, RM04_MECH, RM04_ACTIVE) VALUES (85, 'Ames', 'Al', 1, 1)");
            // The cost row for mechanic 85 is dated a year before today, ahead of the repair
            // order's date.
            Comp("INSERT INTO EC01 (EC01_NUMB, EC01_EFFD, EC01_CST1, EC01_CST2) VALUES (85, @p0, 30.00, 5.00)", today.AddYears(-1));
            // Repair order RO-8101 of today on truck 812: one oil filter, two hours of brake work by
            // mechanic 85, and a tow by an outside vendor.
            Comp("INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_DESC, RO01_SDTE, RO01_EDTE, RO01_STATUS, RO01_REPCLS, RO01_REPRSN, RO01_REPSITE, RO01_ODOM, RO01_HOUR) VALUES (8101, 812, 'Brake job', @p0, @p0, 1, 'HI', 'BRK', 'TOW', 45000, 1200)", today);
            // The part line and the labour line find the order's generated RO01_ID by its number,
            // because the id itself is not known to the test.
            Comp("INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_QTY, RO03_UCOST, RO03_TCOST) SELECT RO01_ID, 'BLT-82', 1, 30.00, 30.00 FROM RO01 WHERE RO01_NUMBER = 8101");
            Comp("INSERT INTO RO04 (RO04_ROID, RO04_MECH, RO04_RCODE) SELECT RO01_ID, 85, 'BRK' FROM RO01 WHERE RO01_NUMBER = 8101");
            // The labour entry runs from 08:00 to 10:00 today, giving the two hours of work. It
            // selects from all of RO04, so it relies on the one labour row inserted just above.
            Comp("INSERT INTO RO06 (RO06_LABORID, RO06_LCODE, RO06_STIM, RO06_ETIM) SELECT RO04_ID, 'BRK', @p0, @p1 FROM RO04", today.AddHours(8), today.AddHours(10));
            Comp("INSERT INTO RO05 (RO05_ROID, RO05_RSITE, RO05_COST, RO05_INVC, RO05_DESC) SELECT RO01_ID, 'HOOK', 250.00, 'V-81', 'Tow to shop' FROM RO01 WHERE RO01_NUMBER = 8101");
            Comp("INSERT INTO BL01 (BL01_TRUK, BL01_DATE, BL01_DESC, BL01_SVTY, BL01_COMPLETE) VALUES (812, @p0, 'Squeaky brakes', 'BRK', 0)", today);
            // Today's meter entry records 35 gallons of fuel, with the odometer 80 miles past the
            // order's 45000.
            Comp("INSERT INTO ME01 (ME01_TRUK, ME01_DATE, ME01_ENDHOUR, ME01_ENDODOM, ME01_FUEL, ME01_FUOM) VALUES (812, @p0, 1210, 45080, 35, 'GAL')", today);
            Comp("INSERT INTO CD30 (CD30_CODE, CD30_DESC, CD30_ACTIVE) VALUES ('Y1', 'Main Yard', 1)");
            Comp("INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_UOM, CD16_ACTIVE) VALUES ('RO', 'Roll Off', 'YD', 1)");
            Comp("INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM, CI01_YARD) VALUES ('RO20-81', 'RO', 20, 'YD', 'Y1')");
            Comp("INSERT INTO LF01 (LF01_DESC, LF01_DEVICE, LF01_SUOM) VALUES ('Inbound scale', 1, 'TON')");
            // Truck 812 went to this company ten days ago, and Al Ames drove it on route 1085 today.
            _fx.Run("MELTEREN_DATA", "INSERT INTO AT01 (AT01_VID, AT01_COMP, AT01_STARTDATE) VALUES (812, 'TX', @p0)", today.AddDays(-10));
            Comp("INSERT INTO RM01 (RM01_NUMB, RM01_DESC, RM01_ACTIVE) VALUES (1085, 'Ames Route', 1)");
            // Mechanic 85 also drives truck 812 on route 1085 today, which gives the driver and
            // route reports a name to show.
            Comp("INSERT INTO RM05 (RM05_DATE, RM05_ROUT, RM05_TRUK, RM05_DRIV, RM05_SEQ1, RM05_SEQ2) VALUES (@p0, 1085, 812, 85, 1, 99)", today);

            // Each entry holds a report's tree id, the options the user would set, and the strings
            // its PDF must contain. An empty action exports the report with its default options.
            // 7136 sets its range from a month ago to today, so it takes in today's order and
            // fuel. 7137 must show the vendor's 250. 7129 must show the company link made for
            // truck 812. 7132 turns on the scales box.
            var reports = new List<Tuple<int, Action<Control>, string[]>>
            {
                Tuple.Create(7131, (Action<Control>)(o => { }), new[] { "FLT-81", "Oil filter" }),
                Tuple.Create(7136, (Action<Control>)(o => { ReportCenterDesk.TickAll(o, "use"); o.Find<DateTimePicker>("dtpStart").Value = today.AddMonths(-1); o.Find<DateTimePicker>("dtpEnd").Value = today; }), new[] { "812" }),
                Tuple.Create(7137, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "use")), new[] { "Front Loader", "250" }),
                Tuple.Create(7138, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "use")), new[] { "Squeaky brakes" }),
                Tuple.Create(7143, (Action<Control>)(o => { }), new[] { "812" }),
                Tuple.Create(7144, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "INCLUDE")), new[] { "BLT-82", "BLT-82-Fan belt" }),
                Tuple.Create(7145, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "use")), new[] { "Tow to shop", "8101" }),
                Tuple.Create(7149, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "use")), new[] { "8101" }),
                Tuple.Create(7155, (Action<Control>)(o => { ReportCenterDesk.TickAll(o, "use"); ReportCenterDesk.TickAll(o, "REP"); ReportCenterDesk.TickAll(o, "RM"); }), new[] { "8101", "Ames, Al" }),
                Tuple.Create(7156, (Action<Control>)(o => { ReportCenterDesk.TickAll(o, "use"); ReportCenterDesk.TickAll(o, "REP"); }), new[] { "812 - Packer 812" }),
                Tuple.Create(7157, (Action<Control>)(o => { }), new[] { "812", "Packer 812", "Front Loader" }),
                Tuple.Create(7130, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "USE")), new[] { "RO20-81" }),
                Tuple.Create(7129, (Action<Control>)(o => ReportCenterDesk.TickAll(o, "INCLUDE")), new[] { "812 - Packer 812", "TX - Melteren default company" }),
                Tuple.Create(7135, (Action<Control>)(o => { }), new[] { "Ames Route" }),
                Tuple.Create(7132, (Action<Control>)(o => o.Find<CheckBox>("chkScales").Checked = true), new[] { "Inbound scale" }),
            };
            // Missing catches each report's exception and keeps going, so a single run reports
            // every report that failed.
            List<string> missing = ReportCenterDesk.Missing(_fx, reports);
            // The failure message lists each missing string with the report's whole PDF text, or
            // with its trace lines when no PDF was written.
            Assert.True(missing.Count == 0, string.Join(Environment.NewLine, missing));
        }

        /// <summary>
        /// A pre-existing ODOM table in MELTEREN_DATA stands in for another user's run of the same
        /// report. The test passes only if report 7137 leaves that run's one row in place.
        /// </summary>
        [Fact]
        public void AssetOperationalCost_WhileAnotherUsersRunHoldsItsReadings_LeavesThemInPlace()
        {
            Comp("INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('KM', 'Kilometres', 4, 1)");
            Comp("INSERT INTO CD13 (CD13_CODE, CD13_DESC, CD13_ACTIVE) VALUES ('RL', 'Rear Loader', 1)");
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_TYPE, TR01_MI, TR01_ACTIVE) VALUES (818, 'Packer 818', 'RL', 1, 1)");
            // Another user's run of the report has loaded its odometer readings and not yet read them.
            _fx.Run("MELTEREN_DATA", "CREATE TABLE ODOM (TRUCK int, REC_DATE smalldatetime, REC_ODOM decimal(18,2), compCode nvarchar(2))");
            _fx.Run("MELTEREN_DATA", "INSERT INTO ODOM (TRUCK, REC_DATE, REC_ODOM, compCode) VALUES (818, @p0, 51000, 'TX')", DateTime.Today);

            ReportCenterRun.Pdf(_fx, 7137, o => ReportCenterDesk.TickAll(o, "use"));
            // The row is counted over a separate connection after the export has finished.
            Assert.Equal(1, Convert.ToInt32(new MelveZo.Database(_fx.Server, "jtuser", "jtpass", "MELTEREN_DATA").ExecuteScalar("SELECT COUNT(*) FROM ODOM")));
            // The table the test created is dropped, so later runs of this test can create it
            // again.
            _fx.Run("MELTEREN_DATA", "DROP TABLE ODOM");
        }

        [Fact]
        public void OutsideVendorCosts_AnOrderWithTwoVendorLines_CountsItsPartsOnce()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (814, 'Packer 814', 1, 1)");
            Comp("INSERT INTO CD41 (CD41_CODE, CD41_DESC, CD41_OUT) VALUES ('BODY', 'Body shop', 1)");
            Comp("INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('WELD', 'Weld Works', 1), ('GLAS', 'Glass Co', 1)");
            // Repair order 8141: a 30.00 part, welding for 250.00 and a windscreen for 100.00.
            Comp("INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_DESC, RO01_SDTE, RO01_REPSITE) VALUES (8141, 814, 'Body repair', @p0, 'BODY')", today);
            Comp("INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_QTY, RO03_UCOST, RO03_TCOST) SELECT RO01_ID, 'HNG-84', 1, 30.00, 30.00 FROM RO01 WHERE RO01_NUMBER = 8141");
            Comp("INSERT INTO RO05 (RO05_ROID, RO05_RSITE, RO05_COST, RO05_DESC) SELECT RO01_ID, 'WELD', 250.00, 'Weld the body' FROM RO01 WHERE RO01_NUMBER = 8141");
            Comp("INSERT INTO RO05 (RO05_ROID, RO05_RSITE, RO05_COST, RO05_DESC) SELECT RO01_ID, 'GLAS', 100.00, 'Windscreen' FROM RO01 WHERE RO01_NUMBER = 8141");

            // Order 8141 sets up a part for 30.00 and two vendor lines, 250.00 and 100.00.
            List<string> text = ReportCenterRun.Pdf(_fx, 7145, o => ReportCenterDesk.TickAll(o, "use"));
            // The order's vendor lines add up to 250.00 + 100.00 and its parts once: 380.00.
            decimal total = 0;
            // For each point where the PDF draws the label "RO01_NUMBER:" followed by 8141, the
            // value after the next "RO05_COST:" label is added to the total. If the part's 30.00
            // were counted on both vendor lines, the sum would come to 410.00 instead of 380.00.
            // Parsing uses the invariant culture, so the decimal point is read the same on any
            // workstation.
            for (int i = 0; i + 1 < text.Count; i++)
                if (text[i] == "RO01_NUMBER:" && text[i + 1] == "8141")
                    total += decimal.Parse(text[text.IndexOf("RO05_COST:", i) + 1], System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(380m, total);
        }

        [Fact]
        public void OutsideVendorCosts_OnADayFirstWorkstation_ListsTheOrdersStartedInTheDates()
        {
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (816, 'Packer 816', 1, 1)");
            Comp("INSERT INTO CD41 (CD41_CODE, CD41_DESC, CD41_OUT) VALUES ('PAINT', 'Paint shop', 1)");
            Comp("INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('PNT', 'Paint Pros', 1)");
            // Order 8161 started on 14 March 2026, order 8162 on 10 February 2026.
            Comp("INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_DESC, RO01_SDTE, RO01_REPSITE) VALUES (8161, 816, 'Repaint', @p0, 'PAINT'), (8162, 816, 'Touch up', @p1, 'PAINT')", new DateTime(2026, 3, 14), new DateTime(2026, 2, 10));
            // Each order of truck 816 gets one vendor line, whose description carries that order's
            // number. The asserts below tell the two orders apart by that description.
            Comp("INSERT INTO RO05 (RO05_ROID, RO05_RSITE, RO05_COST, RO05_DESC) SELECT RO01_ID, 'PNT', 400.00, 'Paint job ' + CAST(RO01_NUMBER AS varchar(10)) FROM RO01 WHERE RO01_TRUK = 816");

            // The workstation writes 2 March 2026 as 02/03/2026, which read month first is 3 February.
            List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => ReportCenterRun.Export(_fx, 7145, o =>
            {
                // The range runs from 2 March to 14 March. It takes in 8161 (14 March) and leaves
                // out 8162 (10 February). If the dates were read month first, the start would
                // become 3 February and 8162 would fall inside the range.
                ReportCenterDesk.TickAll(o, "use");
                o.Find<DateTimePicker>("dtRangeFrom").Value = new DateTime(2026, 3, 2);
                o.Find<DateTimePicker>("dtRangeTo").Value = new DateTime(2026, 3, 14);
            }));
            // A null here means the export produced no PDF text at all.
            Assert.NotNull(text);
            Assert.Contains("Paint job 8161", text);
            Assert.DoesNotContain("Paint job 8162", text);
        }

        [Fact]
        public void OrderRecommendation_NamesTheLastReceiptsVendorOfAPartOrderedAgain()
        {
            DateTime today = DateTime.Today;
            Comp("INSERT INTO CD46 (CD46_CODE, CD46_DESC, CD46_ACTIVE) VALUES ('HYD', 'Hydraulics', 1)");
            Comp("INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_TYPE, PT01_UOM, PT01_MIN, PT01_MAX, PT01_ACTIVE, PT01_AVGCOST) VALUES ('HOS-83', 'Hydraulic hose', 'HYD', 'EA', 10, 20, 1, 45.00)");
            Comp("INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('HOSE', 'Hose Depot', 1)");
            // VE02 links vendor HOSE to part HOS-83 under the vendor's own part number HD-83. The
            // order rows below reach the vendor through that link's id.
            Comp("INSERT INTO VE02 (VE02_VEND, VE02_INVPARTID, VE02_PARTNUM) VALUES ('HOSE', 'HOS-83', 'HD-83')");
            // Four hoses ordered from Hose Depot and received 40 days ago; three more ordered today.
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_VENDPARTID) SELECT 'HOS-83', 'O', @p0, 4, 45.00, VE02_ID FROM VE02 WHERE VE02_PARTNUM = 'HD-83'", today.AddDays(-42));
            // The receipt copies its vendor link from the earlier order and points PT03_OID at
            // that order's PT03_ID. It has to run before today's order is inserted. At this point
            // the SELECT matches only the one order row, whereas afterwards it would copy two.
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_VENDPARTID, PT03_OID, PT03_LOC) SELECT 'HOS-83', 'R', @p0, 4, 45.00, PT03_VENDPARTID, PT03_ID, 'A1' FROM PT03 WHERE PT03_PARTID = 'HOS-83'", today.AddDays(-40));
            Comp("INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_VENDPARTID) SELECT 'HOS-83', 'O', @p0, 3, 45.00, VE02_ID FROM VE02 WHERE VE02_PARTNUM = 'HD-83'", today);

            // After the receipt, 4 hoses are on hand against a minimum of 10, so the
            // recommendation report lists HOS-83 for ordering.
            List<string> text = ReportCenterRun.Pdf(_fx, 7144, o => ReportCenterDesk.TickAll(o, "INCLUDE"));
            Assert.Contains("HOS-83-Hydraulic hose", text);
            // The vendor name can only come from following the receipt's VE02 link back to VE01.
            Assert.Contains("Hose Depot", text);
        }
    }
}
