/*
 * Drives vehicle reports through ReportCenterRun. Each test inserts truck, carrier, usage,
 * route-run or repair-order rows into MELTEREN_TX_COMP with _fx.Run, sets controls on the report's
 * options control inside the callback, then checks the exported PDF's text or, once, the asset
 * grid read in the callback. The InstalledFixture is shared by the whole class and nothing here
 * removes inserted rows, so each test uses vehicle numbers no other test here inserts. Each filter
 * is checked with a row that should appear beside rows that should not.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's vehicle lists, from the desktop start's tree to the PDF, on the
    /// installer's tables with rows the tests insert.
    /// </summary>
    public class VehicleReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public VehicleReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void SimpleVehicleList_ListsOnlyTheTickedVehicles()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_LICN, TR01_ACTIVE) VALUES (801, 'Packer 801', 'LIC-801', 1), (802, 'Roll off 802', 'LIC-802', 1)");
            // Joining the PDF strings with newlines makes Assert.Contains a substring search over
            // the whole text; on the list itself it would need an element exactly equal to the
            // expected text.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7304, uc =>
            {
                DataView vehicles = (DataView)uc.Find<DataGrid>("dgVehicles").DataSource;
                // Single throws unless exactly one grid row has CODE 802, and the (int) cast needs
                // that column to hold an int. Only 802's USE flag is cleared; 801 keeps what the
                // grid loaded with, and the assertions expect it listed.
                vehicles.Cast<DataRowView>().Single(r => (int)r["CODE"] == 802)["USE"] = false;
            }));
            Assert.Contains("Packer 801", text);
            Assert.Contains("LIC-801", text);
            Assert.DoesNotContain("Roll off 802", text);
        }

        [Fact]
        public void VehicleList_CarrierVehicles_ListsTheCarriersActiveVehiclesOnly()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CR01 (CR01_ID, CR01_NAME) VALUES ('C9', 'Swift Carriers')");
            // Truck 901 belongs to carrier C9 and is active, 902 belongs to customer 5001 with no
            // carrier, and 903 belongs to C9 but has TR01LF_ACTIVE 0, so only 901 should pass both
            // the carrier and the active choice.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01LF (TR01LF_ID, TR01LF_NUMB, TR01LF_DESC, TR01LF_CUST, TR01LF_CARR, TR01LF_SIZE, TR01LF_UOM, TR01LF_ACTIVE) VALUES " +
                "(1, 901, 'Carrier truck 901', NULL, 'C9', 20, 'YD', 1), (2, 902, 'Customer truck 902', 5001, NULL, 20, 'YD', 1), (3, 903, 'Old carrier truck 903', NULL, 'C9', 20, 'YD', 0)");
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7305, uc =>
            {
                uc.Find<RadioButton>("radCarrier").Checked = true;
                uc.Find<RadioButton>("radActive").Checked = true;
                // Pick selects the last item whose named column equals the text, here the all
                // entries, so type, size and unit do not narrow the list; with no match the combo
                // keeps its current selection.
                ReportOptions.Pick(uc.Find<ComboBox>("cmbType"), "cd13_desc", "- All Vehicle Types -");
                ReportOptions.Pick(uc.Find<ComboBox>("cmbSize"), "tr01lf_name", "- All Sizes -");
                ReportOptions.Pick(uc.Find<ComboBox>("cmbUOM"), "cd04_desc", "- All UOM -");
            }));
            Assert.Contains("Carrier Vehicles", text);
            Assert.Contains("Carrier truck 901", text);
            Assert.Contains("Swift Carriers", text);
            Assert.DoesNotContain("Customer truck 902", text);
            Assert.DoesNotContain("Old carrier truck 903", text);
        }

        [Fact]
        public void VehicleCost_BackToTrucks_ListsOnlyTheMaintainItTrucks()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (840, 'Packer 840', 1, 1), (841, 'Pickup 841', 0, 1)");
            string[] assets = null;
            ReportCenterRun.Export(_fx, 7155, uc =>
            {
                uc.Find<RadioButton>("rdoContainers").Checked = true;
                uc.Find<RadioButton>("rdoTrucks").Checked = true;
                // The grid is read inside the callback after rdoTrucks is checked; the exported
                // text is discarded, and the asserts match these codes as whole elements, so 840
                // and 841 differ only in TR01_MI.
                assets = ((DataView)uc.Find<DataGrid>("dgAssets").DataSource).Cast<DataRowView>().Select(r => r["Asset_code"].ToString()).ToArray();
            });
            Assert.Contains("840", assets);
            Assert.DoesNotContain("841", assets);
        }

        [Fact]
        public void VehicleUsageHistory_ListsTheVehiclesUsageRouteRunsAndRepairOrdersInTheRange()
        {
            DateTime day = new DateTime(2026, 3, 10);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_ACTIVE) VALUES (810, 'Packer 810', 1), (811, 'Packer 811', 1)");
            // Only 810's entry on the chosen day falls in the 3 to 10 March range: 810's other
            // entry is 40 days earlier (29 January) and 811 is another vehicle, so 44000 and 30000
            // must stay out.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO ME01 (ME01_TRUK, ME01_DATE, ME01_ENDHOUR, ME01_ENDODOM) VALUES (810, @p0, 1210, 45110), (810, @p1, 1100, 44000), (811, @p0, 900, 30000)", day, day.AddDays(-40));
            // The route run the day before and the repair order two days before are both in range;
            // the assertions expect route 2107 with SEQ1 1 and SEQ2 3 as Route:2107 (1-3).
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RM05 (RM05_TRUK, RM05_DATE, RM05_ROUT, RM05_SEQ1, RM05_SEQ2, RM05_ODM1, RM05_ODM2) VALUES (810, @p0, 2107, 1, 3, '45000', '45100')", day.AddDays(-1));
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_SDTE, RO01_HOUR, RO01_ODOM) VALUES (7701, 810, @p0, 1190, 45050)", day.AddDays(-2));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7306, uc =>
            {
                uc.Find<ComboBox>("cmbVehicle").SelectedValue = 810;
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-7);
                uc.Find<DateTimePicker>("dtEndDate").Value = day;
            }));
            Assert.Contains("Maintain-IT usage entry", text);
            Assert.Contains("Route:2107 (1-3)", text);
            Assert.Contains("Repair Order:7701", text);
            Assert.Contains("45110", text);
            Assert.DoesNotContain("44000", text);
            Assert.DoesNotContain("30000", text);
        }

        [Fact]
        public void VehicleUsageHistory_OnADayFirstWorkstation_ListsTheEndDaysEntriesInTheRange()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_ACTIVE) VALUES (815, 'Packer 815', 1)");
            // An entry in the afternoon of the end date, and one from before the start date.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO ME01 (ME01_TRUK, ME01_DATE, ME01_ENDHOUR, ME01_ENDODOM) VALUES (815, @p0, 1510, 46140), (815, @p1, 1420, 44210)",
                new DateTime(2026, 3, 14, 15, 30, 0), new DateTime(2026, 2, 10));
            // The workstation writes 2 March 2026 as 02/03/2026, which read month first is 3 February.
            System.Collections.Generic.List<string> text = ReportCenterRun.OnWorkstation("en-GB", () => ReportCenterRun.Pdf(_fx, 7306, uc =>
            {
                uc.Find<ComboBox>("cmbVehicle").SelectedValue = 815;
                // Read month first, the start would become 3 February and the 10 February entry
                // (44210) would fall inside, which the last assertion catches; the 14 March entry
                // at 15:30 counts only if the end date covers its whole day.
                uc.Find<DateTimePicker>("dtStartDate").Value = new DateTime(2026, 3, 2);
                uc.Find<DateTimePicker>("dtEndDate").Value = new DateTime(2026, 3, 14);
            }));
            Assert.Contains("46140", text);
            Assert.DoesNotContain("44210", text);
        }
    }
}
