/*
 * Integration tests for the fleet maintenance look-ups. One seeds a PM code, a truck, a vehicle
 * schedule and a repair order and expects the schedule to list the truck with its two dates. The
 * other seeds a part with two receipts and expects the part search to report the first receipt
 * together with the part's type, unit and subsystem descriptions.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>Fleet maintenance look-ups (WS_PMSched, WS_RepairParts) on the installer's tables.</summary>
    [Collection("host")]
    public class FleetMaintenanceTests
    {
        private const string Db = "MELTEREN_WT_COMP";
        private const string Ns = "http://www.melteren.example";
        private readonly HostFixture _host;

        public FleetMaintenanceTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void PmScheduleListsTheVehicleWithAnOpenRepairOrder()
        {
            _host.Execute(Db, "INSERT INTO PM01 (PM01_CODE, PM01_NAME) VALUES ('P7', 'Oil Change')");
            _host.Execute(Db, "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_MI, TR01_ACTIVE) VALUES (1007, 'Roll Off Truck', 1, 1)");
            // INSERT…SELECT picks up the identity that PM01 generated for P7, so the schedule
            // points at that PM code without a hard-coded id.
            _host.Execute(Db, "INSERT INTO VS01 (VS01_PM, VS01_TRUK, VS01_VINDATE, VS01_ROSTARTDATE) SELECT PM01_ID, 1007, '2026-12-20', '2026-12-21' FROM PM01 WHERE PM01_CODE = 'P7'");
            // The repair order is tied to the schedule row by its VS01_ID, which is taken the same
            // way.
            _host.Execute(Db, "INSERT INTO RO01 (RO01_VS01ID) SELECT VS01_ID FROM VS01 WHERE VS01_TRUK = 1007");

            DataTable due = HostFixture.Table(_host.Call("WSVehicle/WS_PMScheduling.asmx", Ns, "GetPMForComp", "sLoginComp", "WT", "sLoginUser", "WEB_USER", "sPMCode", "P7"));

            // Expects one row: code and name joined with " - ", the type "Vehicle", and the VIN
            // date and repair order start date as M/d/yyyy strings.
            Assert.Equal(new object[] { "P7 - Oil Change", "1007 - Roll Off Truck", "Vehicle", "12/20/2026", "12/21/2026" }, due.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void RepairPartListsItsFirstReceiptAndSubsystem()
        {
            _host.Execute(Db, "INSERT INTO CD04 (CD04_CODE, CD04_DESC) VALUES ('E7', 'Each')");
            _host.Execute(Db, "INSERT INTO CD46 (CD46_CODE, CD46_DESC) VALUES ('FLT', 'Filter')");
            _host.Execute(Db, "INSERT INTO CD44 (CD44_CODE, CD44_DESC) VALUES ('ENG', 'Engine')");
            _host.Execute(Db, "INSERT INTO PT01 (PT01_NUMBER, PT01_DESC, PT01_TYPE, PT01_UOM, PT01_MIN, PT01_MAX, PT01_SUBS) VALUES ('OF-220', 'Oil filter', 'FLT', 'E7', 4, 20, 'ENG')");
            // Two receipts of type R, 12 at 8.75 and then 6 at 9.10; only the first is expected in
            // the result.
            _host.Execute(Db, "INSERT INTO PT03 (PT03_PARTID, PT03_TYPE, PT03_QTY, PT03_COST) VALUES ('OF-220', 'R', 12, 8.75), ('OF-220', 'R', 6, 9.10)");

            // "OF-2" is only the start of the part number and still has to find OF-220.
            DataTable parts = HostFixture.Table(_host.Call("WSVehicle/WS_RepairParts.asmx", Ns, "GetPartsForComp", "sLoginComp", "WT", "sLoginUser", "WEB_USER", "sPartCode", "OF-2"));

            DataRow part = parts.Rows.Cast<DataRow>().Single();
            // Columns are read by name; the type, unit and subsystem codes come back as their
            // descriptions, MIN is the decimal 4, and ACTIVE is "Y".
            Assert.Equal(new object[] { "OF-220", "Filter", "Each", 4m, 12m, 8.75m, "Engine", "Y" },
                new[] { "PART No.", "PART TYPE", "UOM.", "MIN.", "INITIAL QTY", "INITIAL COST", "SUBSYSTEM", "ACTIVE" }.Select(c => part[c]));
        }
    }
}
