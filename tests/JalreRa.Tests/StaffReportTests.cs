/*
 * Each test inserts rows through the shared fixture, into the company or data database, passing
 * dates as @p0 and @p1. It then runs one Report Center report by its number, with a callback that
 * sets that report's controls, and asserts on the PDF's text lines joined with newlines. Rows that
 * a filter should drop are inserted next to the rows it should keep, so each test checks both
 * sides. One InstalledFixture instance serves every test in the class, and the tests use distinct
 * employee numbers, codes and dates.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's staff and production export reports, from the desktop start's tree to
    /// the PDF, on the installer's tables with rows the tests insert.
    /// </summary>
    public class StaffReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public StaffReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void EmployeeLicense_MaintainItStaff_ListsActiveMechanicsRenewingInTheRange()
        {
            // The renewal window is this day plus or minus ten days, from 5 May to 25 May 2026.
            DateTime day = new DateTime(2026, 5, 15);
            // Employee 41 is the only row that meets every condition. Employee 42 differs only by
            // RM04_MECH = 0, 43 only by RM04_ACTIVE = 0, and 44 only by a renewal date three
            // months later (15 August), which is outside the range.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM, RM04_LICRDTE, RM04_MECH, RM04_ACTIVE) VALUES " +
                "(41, 'Mona', 'Mechanic', @p0, 1, 1), (42, 'Dan', 'Driver', @p0, 0, 1), (43, 'Ivan', 'Inactive', @p0, 1, 0), (44, 'Lena', 'Later', @p1, 1, 1)", day, day.AddMonths(3));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7300, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-10);
                uc.Find<DateTimePicker>("dtEndDate").Value = day.AddDays(10);
                // With chkNMStaff cleared, the test expects employee 42, whose RM04_MECH is 0, to
                // be left out.
                uc.Find<CheckBox>("chkNMStaff").Checked = false;
            }));
            Assert.Contains("Mona Mechanic", text);
            Assert.Contains("Maintain-It Staff", text);
            Assert.DoesNotContain("Dan Driver", text);
            Assert.DoesNotContain("Ivan Inactive", text);
            Assert.DoesNotContain("Lena Later", text);
        }

        [Fact]
        public void ProductionExportHistory_OneParameterSet_ListsItsExportsInTheRange()
        {
            DateTime day = new DateTime(2026, 6, 1);
            // The history rows below look up PDEPH_ID by set name, so each name must occur only
            // once in PDEPH.
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPH (PDEPH_NAME, PDEPH_USER, PDEPH_COMP) VALUES ('Weekly tons', 'jtuser', 'TX'), ('Daily lifts', 'jtuser', 'TX')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'tons_0601.csv', 118 FROM PDEPH WHERE PDEPH_NAME = 'Weekly tons'", day);
            // This is a second export of the same set, two months earlier (1 April) and before the
            // range, so only the 1 June file should be listed.
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'tons_0401.csv', 97 FROM PDEPH WHERE PDEPH_NAME = 'Weekly tons'", day.AddMonths(-2));
            // This export is on the same day but belongs to the other set, so picking 'Weekly
            // tons' in cmbParameters must exclude it.
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'lifts_0601.csv', 40 FROM PDEPH WHERE PDEPH_NAME = 'Daily lifts'", day);
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7303, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-7);
                // The range runs from 25 May to 1 June. The export stamped at midnight on 1 June
                // is expected to count as inside the range.
                uc.Find<DateTimePicker>("dtEndDate").Value = day;
                ReportOptions.Pick(uc.Find<ComboBox>("cmbParameters"), "pdeph_name", "Weekly tons");
            }));
            Assert.Contains("tons_0601.csv", text);
            Assert.Contains("Weekly tons", text);
            Assert.DoesNotContain("tons_0401.csv", text);
            Assert.DoesNotContain("lifts_0601.csv", text);
        }

        [Fact]
        public void Downtime_OneReasonOfOneVehicle_SumsItsMinutes()
        {
            DateTime day = new DateTime(2026, 7, 7);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD22 (CD22_CODE, CD22_DESC, CD22_ACTIVE) VALUES ('BRK', 'Breakdown', 1), ('WX', 'Weather', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_ACTIVE) VALUES (850, 'Packer 850', 1), (851, 'Packer 851', 1)");
            // On 7 July, truck 850 has two BRK stops (45 and 30 minutes) and one WX stop (20), and
            // truck 851 has one BRK stop (90). The last row, BRK for 60 minutes on truck 850, is
            // dated 7 June, outside the range.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM07 (RM07_RDTE, RM07_ROUT, RM07_REASON, RM07_TIME, RM07_TRUK) VALUES " +
                "(@p0, 1, 'BRK', 45, 850), (@p0, 1, 'BRK', 30, 850), (@p0, 1, 'WX', 20, 850), (@p0, 2, 'BRK', 90, 851), (@p1, 1, 'BRK', 60, 850)", day, day.AddDays(-30));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7312, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-1);
                uc.Find<DateTimePicker>("dtEndDate").Value = day;
                uc.Find<RadioButton>("radSummary").Checked = true;
                // Only reason BRK and vehicle 850 are ticked, so of the five rows just the 45- and
                // 30-minute stops qualify, giving a count of 2 and a total of 75.
                ReportOptions.Tick(uc.Find<DataGrid>("dgReasons"), "INCLUDE", "CODE", "BRK");
                ReportOptions.Tick(uc.Find<DataGrid>("dgGroup"), "INCLUDE", "CODE", "850");
            }));
            Assert.Contains("Packer 850", text);
            // Reason, count and minute sum are expected on consecutive lines. The newline-or-end
            // guard stops 75 from matching the start of a longer number. Counting the June row
            // would give 3 and 135, and counting truck 851 would give 3 and 165.
            Assert.Matches(@"Breakdown\n2\n75(\n|$)", text);
            Assert.DoesNotContain("Weather", text);
            Assert.DoesNotContain("Packer 851", text);
        }

        [Fact]
        public void IndirectLabor_ByMechanic_ListsTheTickedMechanicsHoursAndCost()
        {
            DateTime day = new DateTime(2026, 7, 8);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM, RM04_MECH, RM04_ACTIVE) VALUES (61, 'Tom', 'Torque', 1, 1), (62, 'Wendy', 'Wrench', 1, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD37 (CD37_CODE, CD37_DESC, CD37_PROD, CD37_ACTIVE) VALUES ('SHOP', 'Shop cleaning', 0, 1), ('TRN', 'Training', 0, 1)");
            // Only mechanic 61 has a cost rate: 30 per hour, effective a year before the work, so
            // it is already in force on the day.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO EC01 (EC01_NUMB, EC01_EFFD, EC01_CST1) VALUES (61, @p0, 30)", day.AddYears(-1));
            // All three entries run from 13:00 to 14:30 on 8 July, which is 1.5 hours each.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO07 (RO07_MECH, RO07_LCODE, RO07_STIM, RO07_ETIM, RO07_NOTE) VALUES " +
                "(61, 'SHOP', @p0, @p1, 'Swept bay 2'), (61, 'TRN', @p0, @p1, 'Brake course'), (62, 'SHOP', @p0, @p1, 'Washed floor')", day.AddHours(13), day.AddHours(14.5));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7313, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day;
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                // Ticking mechanic 61 and labour code SHOP leaves one entry. Mechanic 62's SHOP
                // entry and mechanic 61's TRN entry must be dropped.
                ReportOptions.Tick(uc.Find<DataGrid>("dgMechanics"), "USE", "RM04_NUMB", "61");
                ReportOptions.Tick(uc.Find<DataGrid>("dgLTypes"), "USE", "CD37_CODE", "SHOP");
            }));
            Assert.Contains("Swept bay 2", text);
            // 1.5 hours at a rate of 30 gives the expected cost of 45.00.
            Assert.Contains("1.50", text);
            Assert.Contains("45.00", text);
            Assert.DoesNotContain("Brake course", text);
            Assert.DoesNotContain("Washed floor", text);
        }
    }
}
