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
            DateTime day = new DateTime(2026, 5, 15);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM04 (RM04_NUMB, RM04_FNAM, RM04_LNAM, RM04_LICRDTE, RM04_MECH, RM04_ACTIVE) VALUES " +
                "(41, 'Mona', 'Mechanic', @p0, 1, 1), (42, 'Dan', 'Driver', @p0, 0, 1), (43, 'Ivan', 'Inactive', @p0, 1, 0), (44, 'Lena', 'Later', @p1, 1, 1)", day, day.AddMonths(3));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7300, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-10);
                uc.Find<DateTimePicker>("dtEndDate").Value = day.AddDays(10);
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
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPH (PDEPH_NAME, PDEPH_USER, PDEPH_COMP) VALUES ('Weekly tons', 'jtuser', 'TX'), ('Daily lifts', 'jtuser', 'TX')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'tons_0601.csv', 118 FROM PDEPH WHERE PDEPH_NAME = 'Weekly tons'", day);
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'tons_0401.csv', 97 FROM PDEPH WHERE PDEPH_NAME = 'Weekly tons'", day.AddMonths(-2));
            _fx.Run("MELTEREN_DATA", "INSERT INTO PDEPHIST (PDEPHIST_PDEPH, PDEPHIST_DATE, PDEPHIST_FILE, PDEPHIST_ROWS) SELECT PDEPH_ID, @p0, 'lifts_0601.csv', 40 FROM PDEPH WHERE PDEPH_NAME = 'Daily lifts'", day);
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7303, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-7);
                uc.Find<DateTimePicker>("dtEndDate").Value = day;
                ReportOptions.Pick(uc.Find<ComboBox>("cmbParameters"), "pdeph_name", "Weekly tons");
            }));
            Assert.Contains("tons_0601.csv", text);
            Assert.Contains("Weekly tons", text);
            Assert.DoesNotContain("tons_0401.csv", text);
            Assert.DoesNotContain("lifts_0601.csv", text);
        }
    }
}
