/*
 * Tests Report Center part and asset reports end to end. Each test inserts rows into the
 * MELTEREN_TX_COMP database through the fixture's Run, passing @p0 and @p1 values. It then hands a
 * report number and a callback that sets the report's controls to ReportCenterRun.Pdf, joins the
 * returned text lines with newlines, and asserts which values appear and which do not. The
 * fixture's database is shared by every test in the class, so rows one test inserts stay visible
 * to the rest. Several tests build on the rows from RepairOrders, which inserts them once and
 * returns the fixed day their dates count from.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's part reports, from the desktop start's tree to the PDF, on the
    /// installer's tables with rows the tests insert.
    /// </summary>
    public class PartReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;
        /// <summary>
        /// Static so the flag outlives each test's own instance of the class; with the shared
        /// fixture, it keeps RepairOrders from inserting its vehicles, parts and repair orders a
        /// second time.
        /// </summary>
        private static bool _repairOrders;

        public PartReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void PartsNotReceived_OneVendor_ListsItsOrdersStillShort()
        {
            // VE02 below ties BRK-1 and FLT-2 to the vendor picked later and HOS-3 to FLT; the
            // orders take their PT03_VENDPARTID from these VE02 ids.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('NAPA', 'Napa Parts', 1), ('FLT', 'Fleet Supply', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('BRK-1', 'Brake pad', 1), ('FLT-2', 'Oil filter', 1), ('HOS-3', 'Hydraulic hose', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO VE02 (VE02_VEND, VE02_INVPARTID) VALUES ('NAPA', 'BRK-1'), ('NAPA', 'FLT-2'), ('FLT', 'HOS-3')");
            // 10 brake pads ordered, 4 received; 6 filters ordered and all received; hoses from another vendor.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_PO, PT03_VENDPARTID) " +
                "SELECT VE02_INVPARTID, 'O', @p0, CASE VE02_INVPARTID WHEN 'BRK-1' THEN 10 WHEN 'FLT-2' THEN 6 ELSE 3 END, 12.50, " +
                "CASE VE02_INVPARTID WHEN 'BRK-1' THEN 'PO-5101' WHEN 'FLT-2' THEN 'PO-5102' ELSE 'PO-5103' END, VE02_ID FROM VE02 WHERE VE02_INVPARTID IN ('BRK-1', 'FLT-2', 'HOS-3')", new DateTime(2026, 2, 2));
            // Receipts point back at their order through PT03_OID: PO-5101 gets 4 and PO-5102 gets
            // 6, while PO-5103 gets nothing.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_OID) SELECT PT03_PARTID, 'R', PT03_DATE, CASE PT03_PO WHEN 'PO-5101' THEN 4 ELSE 6 END, PT03_COST, PT03_ID FROM PT03 WHERE PT03_PO IN ('PO-5101', 'PO-5102')");
            // Report 7302 runs with cmbVendor set to the first vendor's code, so the hose order of
            // the other vendor must stay out.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7302, uc => uc.Find<ComboBox>("cmbVendor").SelectedValue = "NAPA"));
            Assert.Contains("PO-5101", text);
            Assert.Contains("Brake pad", text);
            // 10 ordered less 4 received leaves 6 on PO-5101; the optional decimals let the figure
            // print as either 6 or 6.00.
            Assert.Matches(@"OUTSTANDING:\n6(\.00)?(\n|$)", text);
            // PO-5102 was received in full (6 of 6), and PO-5103 belongs to the other vendor.
            Assert.DoesNotContain("PO-5102", text);
            Assert.DoesNotContain("PO-5103", text);
        }

        [Fact]
        public void OutstandingWarrantyCredits_ListsUnprocessedCreditsOfTheTickedVendors()
        {
            DateTime day = new DateTime(2026, 4, 6);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('WV1', 'Warranty Vendor', 1), ('WV2', 'Other Vendor', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('ALT-9', 'Alternator', 1), ('STR-9', 'Starter', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD44 (CD44_CODE, CD44_DESC, CD44_ACTIVE) VALUES ('EL', 'Electrical', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD37 (CD37_CODE, CD37_DESC, CD37_PROD, CD37_ACTIVE) VALUES ('REG', 'Regular', 1, 1)");
            // A rate of 40 for number 31, effective a year before the repair day, so it applies to
            // the labour line below.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO EC01 (EC01_NUMB, EC01_EFFD, EC01_CST1) VALUES (31, @p0, 40)", day.AddYears(-1));
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_SDTE) VALUES (6601, 820, @p0)", day);
            // A part under warranty not yet credited, one already credited, one of another vendor; a labour line under warranty.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_REPID, RO03_TCOST, RO03_VEND, RO03_REFN, RO03_WARR, RO03_WARRPRO) SELECT RO01_ID, 'ALT-9', 'EL', 310.00, 'WV1', 'CLAIM-A', 1, 0 FROM RO01 WHERE RO01_NUMBER = 6601");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_REPID, RO03_TCOST, RO03_VEND, RO03_REFN, RO03_WARR, RO03_WARRPRO) SELECT RO01_ID, 'STR-9', 'EL', 120.00, 'WV1', 'CLAIM-B', 1, 1 FROM RO01 WHERE RO01_NUMBER = 6601");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_REPID, RO03_TCOST, RO03_VEND, RO03_REFN, RO03_WARR, RO03_WARRPRO) SELECT RO01_ID, 'STR-9', 'EL', 99.00, 'WV2', 'CLAIM-C', 1, 0 FROM RO01 WHERE RO01_NUMBER = 6601");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO04 (RO04_ROID, RO04_MECH, RO04_RCODE, RO04_VEND, RO04_REFN, RO04_WARR, RO04_WARRPRO) SELECT RO01_ID, 31, 'EL', 'WV1', 'CLAIM-L', 1, 0 FROM RO01 WHERE RO01_NUMBER = 6601");
            // One labour period from 8:00 to 9:30 on the repair day: 1.5 hours at 40 gives the
            // 60.00 the report must show.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO06 (RO06_LABORID, RO06_LCODE, RO06_STIM, RO06_ETIM) SELECT RO04_ID, 'REG', @p0, @p1 FROM RO04 WHERE RO04_REFN = 'CLAIM-L'", day.AddHours(8), day.AddHours(9.5));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7301, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-1);
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                DataView vendors = (DataView)uc.Find<DataGrid>("dgVendors").DataSource;
                // Every vendor row in the grid's view is either ticked or cleared, leaving only
                // WV1 in use.
                foreach (DataRowView vendor in vendors)
                    vendor["USE"] = vendor["VE01_CODE"].ToString() == "WV1";
            }));
            Assert.Contains("CLAIM-A", text);
            Assert.Contains("310.00", text);
            Assert.Contains("CLAIM-L", text);
            Assert.Contains("60.00", text);
            // CLAIM-B is already processed (RO03_WARRPRO 1), and CLAIM-C belongs to the unticked
            // vendor.
            Assert.DoesNotContain("CLAIM-B", text);
            Assert.DoesNotContain("CLAIM-C", text);
        }

        /// <summary>Vehicles 830 and 831 (Maintain-It), an oil filter (6 months' warranty) and a fan
        /// belt, and repair orders that put them on: the filter on 830 sixty and ten days ago (6601,
        /// 6602), the belt on 831 ten days ago (6603).</summary>
        private DateTime RepairOrders()
        {
            // Fixed, so every caller counts its report range from the same day the stored dates
            // were built from, including calls after the first, which insert nothing.
            DateTime day = new DateTime(2026, 8, 20);
            if (_repairOrders)
                return day;
            _repairOrders = true;
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (830, 'Packer 830', '1', 1), (831, 'Packer 831', '1', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE, PT01_MONTHS) VALUES ('FLT-7', 'Oil filter', 1, 6), ('BLT-7', 'Fan belt', 1, 0)");
            // 6601 sits sixty days before the day, and 6602 and 6603 ten days before; 6602 has a
            // higher odometer than 6601 on the same vehicle.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_SDTE, RO01_ODOM) VALUES (6601, 830, @p0, 41000), (6602, 830, @p1, 43000), (6603, 831, @p1, 22000)", day.AddDays(-60), day.AddDays(-10));
            // The CASE fits the filter on each repair order of 830 and the belt on the one of 831,
            // each quantity 1 at 9.50.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_QTY, RO03_TCOST) SELECT RO01_ID, CASE WHEN RO01_TRUK = 830 THEN 'FLT-7' ELSE 'BLT-7' END, 1, 9.50 FROM RO01 WHERE RO01_NUMBER IN (6601, 6602, 6603)");
            return day;
        }

        [Fact]
        public void PartEfficiency_ListsEachFittingOfThePartOnTheAssetWithDaysSinceTheLast()
        {
            DateTime day = RepairOrders();
            // The twenty-day range holds 6602 but not 6601, yet the days since the previous
            // fitting reach back to 6601: 60 minus 10 gives the 50 asserted below.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7307, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-20);
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "INCLUDE", "code", "830", "831");
                ReportOptions.Tick(uc.Find<DataGrid>("dgParts"), "USE", "CODE", "FLT-7");
            }));
            Assert.Contains("6602", text);
            Assert.Matches(@"DAYSSINCELAST:\n50(\n|$)", text);
            Assert.DoesNotContain("6601", text);
            // 6603 is in range but fits the belt, which is not ticked.
            Assert.DoesNotContain("6603", text);
        }

        [Fact]
        public void PartUsage_AllPartsOfOneVehicle_ListsThePartsItsRepairOrdersUsed()
        {
            DateTime day = RepairOrders();
            // Detail with all parts for vehicle 831 alone: its one repair order, 6603, is in
            // range, and chkInventory adds the Inventory text the assertions check.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7309, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-20);
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                uc.Find<RadioButton>("radDetail").Checked = true;
                uc.Find<RadioButton>("radAllParts").Checked = true;
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "INCLUDE", "code", "831");
                uc.Find<CheckBox>("chkInventory").Checked = true;
            }));
            Assert.Contains("6603", text);
            Assert.Contains("Fan belt", text);
            Assert.Contains("Inventory", text);
            // 6602 falls in the same range but is on 830.
            Assert.DoesNotContain("6602", text);
        }

        [Fact]
        public void PartTrending_SumsEachMonthsUseOfTheTickedParts()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('WIP-4', 'Wiper blade', 1), ('LMP-4', 'Lamp', 1)");
            // Type A rows carry negative quantities and are summed by month: 2 plus 3 gives 5 in
            // the first month and 4 in the second. The R row of 20 and the unticked LMP-4 must not
            // add to them.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST) VALUES " +
                "('WIP-4', 'A', '2026-01-05', -2, 7), ('WIP-4', 'A', '2026-01-20', -3, 7), ('WIP-4', 'A', '2026-02-11', -4, 7), ('WIP-4', 'R', '2026-01-02', 20, 7), ('LMP-4', 'A', '2026-01-09', -6, 3)");
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7308, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = new DateTime(2026, 1, 1);
                uc.Find<DateTimePicker>("dtpEnd").Value = new DateTime(2026, 2, 28);
                ReportOptions.Tick(uc.Find<DataGrid>("dgParts"), "USE", "CODE", "WIP-4");
            }));
            Assert.Contains("Wiper blade", text);
            // Year, month and total print on consecutive lines, with optional decimals.
            Assert.Matches(@"2026\n1\n5(\.00)?\n", text);
            Assert.Matches(@"2026\n2\n4(\.00)?\n", text);
            Assert.DoesNotContain("Lamp", text);
        }

        [Fact]
        public void PartWarrantyExpiry_ListsThePartsWhoseWarrantyEndsInTheRange()
        {
            DateTime day = RepairOrders();
            // The filter fitted sixty days ago runs out in about four months, the one of ten days ago in six.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7310, uc =>
            {
                // The filter of 6601 went on sixty days before the day, and its six months end one
                // day after day.AddMonths(4), inside this range of 70 days before to 5 days after.
                // The six months of 6602 end 52 days after day.AddMonths(4), past the range.
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddMonths(4).AddDays(-70);
                uc.Find<DateTimePicker>("dtpEnd").Value = day.AddMonths(4).AddDays(5);
            }));
            Assert.Contains("6601", text);
            Assert.Contains("Oil filter", text);
            Assert.DoesNotContain("6602", text);
            // The belt was stored with zero warranty months.
            Assert.DoesNotContain("Fan belt", text);
        }

        [Fact]
        public void RepairKit_ListsTheTickedKitsPartsForEachTickedVehicle()
        {
            RepairOrders();
            // Two kits, both flagged KT01_ISTRUK, each with one part: SERV-A two filters, SERV-B
            // one belt.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO KT01 (KT01_CODE, KT01_DESC, KT01_ACTIVE, KT01_ISTRUK) VALUES ('SERV-A', 'A service', 1, 1), ('SERV-B', 'B service', 1, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO KT02 (KT02_KIT, KT02_PART, KT02_QTY) VALUES ('SERV-A', 'FLT-7', 2), ('SERV-B', 'BLT-7', 1)");
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7311, uc =>
            {
                // With only 830 and SERV-A ticked, the report must list the filter and leave out
                // both the other vehicle and the other kit's belt.
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "USE", "code", "830");
                ReportOptions.Tick(uc.Find<DataGrid>("dgKits"), "USE", "code", "SERV-A");
            }));
            Assert.Contains("Packer 830", text);
            Assert.Contains("Oil filter", text);
            Assert.DoesNotContain("Packer 831", text);
            Assert.DoesNotContain("Fan belt", text);
        }

        [Fact]
        public void PMHistory_ListsThePMRepairOrdersOfTheTickedVehicles()
        {
            DateTime day = RepairOrders();
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PM01 (PM01_CODE, PM01_NAME) VALUES ('A', 'A service 250 h')");
            // Two repair orders three days before the day, one per vehicle, both tied to PM01 code
            // A through RO01_PM. 6602 is also on 830 and in range, but has no RO01_PM.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_SDTE, RO01_PM) SELECT 6611, 830, @p0, PM01_ID FROM PM01 WHERE PM01_CODE = 'A' UNION ALL SELECT 6612, 831, @p0, PM01_ID FROM PM01 WHERE PM01_CODE = 'A'", day.AddDays(-3));
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7314, uc =>
            {
                // This report's date pickers are found as TxInterface.TxDateTimePicker, unlike the
                // DateTimePicker the other callbacks use.
                uc.Find<TxInterface.TxDateTimePicker>("dtpStart").Value = day.AddDays(-20);
                uc.Find<TxInterface.TxDateTimePicker>("dtpEnd").Value = day;
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "USE", "code", "830");
            }));
            Assert.Contains("6611", text);
            Assert.Contains("A service 250 h", text);
            Assert.DoesNotContain("6612", text);
            Assert.DoesNotContain("6602", text);
        }

        [Fact]
        public void AssetPartAssociation_OnePart_ListsTheVehiclesItWasFittedTo()
        {
            RepairOrders();
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7315, uc =>
            {
                uc.Find<RadioButton>("rbPart").Checked = true;
                // After rbPart is checked, dgAssets is ticked by part code, picking FLT-7.
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "use", "CODE", "FLT-7");
            }));
            // 830 had FLT-7 fitted on 6601 and 6602, giving a count of 2; the label lines are
            // optional, so the match holds whether or not the text carries them.
            Assert.Matches(@"830\n(RO03_PART:\n)?FLT-7\n(PT01_DESC:\n)?Oil filter\n(TIMESFITTED:\n)?2\n", text);
            Assert.DoesNotContain("Fan belt", text);
            Assert.DoesNotContain("831", text);
        }

        [Fact]
        public void Orders_Outstanding_ListsTheOrdersNothingWasReceivedFor()
        {
            DateTime day = new DateTime(2026, 9, 14);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO VE01 (VE01_CODE, VE01_NAME, VE01_ACTIVE) VALUES ('ORDV', 'Order Vendor', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_ACTIVE) VALUES ('ORD-P1', 'Air filter', 1), ('ORD-P2', 'Fuel filter', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO VE02 (VE02_VEND, VE02_INVPARTID) VALUES ('ORDV', 'ORD-P1'), ('ORDV', 'ORD-P2')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_PO, PT03_VENDPARTID) " +
                "SELECT VE02_INVPARTID, 'O', @p0, 5, 11, CASE VE02_INVPARTID WHEN 'ORD-P1' THEN 'PO-7701' ELSE 'PO-7702' END, VE02_ID FROM VE02 WHERE VE02_VEND = 'ORDV'", day);
            // The air filters came in full; nothing of the fuel filters has.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_DATE, PT03_QTY, PT03_COST, PT03_OID) SELECT PT03_PARTID, 'R', @p0, 5, 11, PT03_ID FROM PT03 WHERE PT03_PO = 'PO-7701'", day.AddDays(2));
            // PO-7701 was received in full two days later, inside the range; with chkOutstanding
            // checked, only PO-7702, which has no receipt, should be listed.
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7316, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-1);
                uc.Find<DateTimePicker>("dtpEnd").Value = day.AddDays(3);
                uc.Find<CheckBox>("chkOutstanding").Checked = true;
                ReportOptions.Tick(uc.Find<DataGrid>("dgParts"), "USE", "pt01_number", "ORD-P1", "ORD-P2");
            }));
            Assert.Contains("PO-7702", text);
            Assert.Contains("Outstanding", text);
            Assert.DoesNotContain("PO-7701", text);
        }

        [Fact]
        public void AssetMaintenanceHistory_OneVehicle_ListsItsRepairOrdersWithTheirPartCost()
        {
            DateTime day = RepairOrders();
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD44 (CD44_CODE, CD44_DESC) VALUES ('EN', 'Engine')");
            // EN repair lines on 6602 and 6603, and their part lines moved to the EN repair, so
            // the part cost sits under Engine.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO02 (RO02_ROID, RO02_CODE) SELECT RO01_ID, 'EN' FROM RO01 WHERE RO01_NUMBER IN (6602, 6603)");
            _fx.Run("MELTEREN_TX_COMP", "UPDATE RO03 SET RO03_REPID = 'EN' WHERE RO03_ROID IN (SELECT RO01_ID FROM RO01 WHERE RO01_NUMBER IN (6602, 6603))");
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7317, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-20);
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "USE", "code", "830");
            }));
            Assert.Contains("6602", text);
            Assert.Contains("Engine", text);
            // The single 9.50 filter of 6602 is 830's only part in range; 6601 is older than
            // twenty days, and 6603 is on 831.
            Assert.Matches(@"partTotal:\n9\.5", text);
            Assert.DoesNotContain("6601", text);
            Assert.DoesNotContain("6603", text);
        }

        [Fact]
        public void AssetMaintenanceHistory_RepairWithLabourAndOutsideWork_CountsTheLifetimeCostOnce()
        {
            DateTime day = RepairOrders();
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (832, 'Packer 832', '1', 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD44 (CD44_CODE, CD44_DESC) VALUES ('BK', 'Brakes')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD37 (CD37_CODE, CD37_DESC, CD37_PROD, CD37_ACTIVE) VALUES ('STD', 'Standard', 1, 1)");
            // A rate of 40 for number 32, effective a year before, matched to the labour line
            // below through RO04_MECH.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO EC01 (EC01_NUMB, EC01_EFFD, EC01_CST1) VALUES (32, @p0, 40)", day.AddYears(-1));
            // Repair order 6604 on 832: an oil filter (9.50), two hours of labour at 40.00 and an outside tow (100.00).
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO01 (RO01_NUMBER, RO01_TRUK, RO01_SDTE) VALUES (6604, 832, @p0)", day.AddDays(-5));
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO02 (RO02_ROID, RO02_CODE) SELECT RO01_ID, 'BK' FROM RO01 WHERE RO01_NUMBER = 6604");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO03 (RO03_ROID, RO03_PART, RO03_REPID, RO03_QTY, RO03_TCOST) SELECT RO01_ID, 'FLT-7', 'BK', 1, 9.50 FROM RO01 WHERE RO01_NUMBER = 6604");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO04 (RO04_ROID, RO04_MECH) SELECT RO01_ID, 32 FROM RO01 WHERE RO01_NUMBER = 6604");
            // Two hours, 8:00 to 10:00, five days before the day.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO06 (RO06_LABORID, RO06_LCODE, RO06_STIM, RO06_ETIM) SELECT RO04_ID, 'STD', @p0, @p1 FROM RO04 WHERE RO04_MECH = 32",
                day.AddDays(-5).AddHours(8), day.AddDays(-5).AddHours(10));
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO RO05 (RO05_ROID, RO05_COST) SELECT RO01_ID, 100.00 FROM RO01 WHERE RO01_NUMBER = 6604");
            string text = string.Join("\n", ReportCenterRun.Pdf(_fx, 7317, uc =>
            {
                uc.Find<DateTimePicker>("dtpStart").Value = day.AddDays(-20);
                uc.Find<DateTimePicker>("dtpEnd").Value = day;
                ReportOptions.Tick(uc.Find<DataGrid>("dgAssets"), "USE", "code", "832");
            }));
            Assert.Contains("6604", text);
            // 9.50 for the part, 2 hours at 40 for labour and 100.00 outside make 189.50; a part,
            // labour or outside cost counted twice would print a larger figure.
            Assert.Matches(@"LCost:\n189\.5(\n|$)", text);
        }
    }
}
