/*
 * Runs Report Center container reports on the installed databases shared through InstalledFixture:
 * each test inserts container types, units, services and placements through Comp, renders a report
 * by number with ReportCenterRun.Pdf while a callback sets its options, and checks the text pieces
 * of the PDF. Several tests join the pieces with '|' or a newline so the cells of one printed row
 * can be matched in order as a single substring, while Contains on the list matches one whole
 * piece. Customer and unit numbers differ between tests because the fixture's rows persist across
 * the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's container reports, on the installer's tables with rows the tests insert.
    /// </summary>
    public class ContainerReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ContainerReportTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void ContainerAvailability_StockLessWhatIsOutAtCustomers()
        {
            Comp("INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_UOM, CD16_ACTIVE) VALUES ('RA', 'Roll Off', 'YD', 1), ('FA', 'Front Load', 'YD', 1)");
            Comp("INSERT INTO CD15 (CD15_CODE, CD15_DESC, CD15_REPAIR) VALUES ('SC', 'Scrapped', 0)");
            // Two 20 yard units and a scrapped front load; five generic 20 yard roll offs.
            Comp("INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM, CI01_STYLE, CI01_CODE) VALUES ('RA20A', 'RA', 20, 'YD', 'ST', NULL), ('RA30A', 'RA', 30, 'YD', 'SL', NULL), ('FA04B', 'FA', 4, 'YD', 'ST', 'SC')");
            // CD16I adds five generic RA 20 YD containers to stock on top of unit RA20A, giving
            // 6.00 on hand for that size.
            Comp("INSERT INTO CD16I (CD16I_TYPE, CD16I_SIZE, CD16I_UOM, CD16I_QTY, CD16I_GENERIC) VALUES ('RA', 20, 'YD', 5, 1)");
            // RM00B maps container type RA to service type RAS, the type the CM05 services below
            // carry.
            Comp("INSERT INTO RM00B (RM00B_CONT, RM00B_SERV) VALUES ('RA', 'RAS')");
            // Out: two generic 20s and the 30 yard unit; the customer's own three are not counted.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_QTY, CM05_COWN) VALUES (5001, 1, 1, 'RAS', 20, 'YD', 2, 0), (5001, 1, 2, 'RAS', 30, 'YD', 1, 0), (5002, 1, 1, 'RAS', 20, 'YD', 3, 1)");
            // Places unit RA30A on customer 5001's second service, the 30 yard one.
            Comp("INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT) VALUES (5001, 1, 2, 'RA30A')");

            List<string> text = ReportCenterRun.Pdf(_fx, 7210, uc => { });

            string rows = string.Join("|", text);
            // RA 20 has 6 on hand and 2 out, since the three owned by customer 5002 (CM05_COWN 1)
            // are not counted, leaving 4; RA 30 has its one unit out, leaving 0.
            Assert.Contains("RA|Roll Off|20.00|YD|6.00|2|4", rows);
            Assert.Contains("RA|Roll Off|30.00|YD|1.00|1|0", rows);
            // FA04B carries the scrapped condition code SC, so no piece reading FA is expected.
            Assert.DoesNotContain("FA", text);
        }
        [Fact]
        public void AssignedHaulsByContainerSize_CountsTheRangesRouteCallsBySize()
        {
            DateTime day = new DateTime(2026, 3, 10);
            // Service 1 is 40 CY and service 2 is 35 CY; the RM03 rows refer to them by service
            // number.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_SIZE, CM05_UOM) VALUES (5101, 1, 1, 40, 'CY'), (5101, 1, 2, 35, 'CY')");
            // Two 40 yard hauls and one 35 yard haul in the range; one 40 yard haul the day after it.
            Comp("INSERT INTO RM03 (RM03_CUST, RM03_SITE, RM03_SERV, RM03_DATE, RM03_ROUT, RM03_QTY) VALUES (5101, 1, 1, @p0, 1, 1), (5101, 1, 1, @p1, 2, 1), (5101, 1, 2, @p1, 2, 1), (5101, 1, 1, @p2, 1, 1)",
                day, day.AddDays(1), day.AddDays(2));

            // The range runs from day to day plus one: it takes both service-1 hauls in it and the
            // service-2 haul, but not the service-1 haul two days later, so 40 CY counts 2 and 35
            // CY counts 1.
            List<string> text = ReportCenterRun.Pdf(_fx, 7211, uc =>
            {
                uc.Find<TxInterface.TxDateTimePicker>("dtpStart").Value = day;
                uc.Find<TxInterface.TxDateTimePicker>("dtpEnd").Value = day.AddDays(1);
            });

            string rows = string.Join("|", text);
            Assert.Contains("35.00|CY|1", rows);
            Assert.Contains("40.00|CY|2", rows);
        }

        [Fact]
        public void ContainerInventory_Assigned_ListsUnitsPlacedNowWithTheirCustomer()
        {
            Comp("INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_UOM, CD16_ACTIVE) VALUES ('IN', 'Inventory Bin', 'YD', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (5201, 'Pine Bakery')");
            Comp("INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM) VALUES ('IN01', 'IN', 6, 'YD'), ('IN02', 'IN', 6, 'YD'), ('IN03', 'IN', 6, 'YD')");
            // IN01 is at the bakery now; IN02 was, and came back; IN03 never left the yard.
            Comp("INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT, CI02_ADATE, CI02_UDATE) VALUES (5201, 1, 1, 'IN01', @p0, NULL), (5201, 1, 2, 'IN02', @p0, @p1)",
                new DateTime(2026, 1, 5), new DateTime(2026, 2, 5));

            // Only the Assigned option is set; the other options keep the control's values.
            List<string> text = ReportCenterRun.Pdf(_fx, 7213, uc => uc.Find<RadioButton>("radAssigned").Checked = true);

            Assert.Contains("IN01", text);
            Assert.Contains("Pine Bakery", text);
            // IN02 has an unassign date, so it is not placed now.
            Assert.DoesNotContain("IN02", text);
            Assert.DoesNotContain("IN03", text);
        }

        [Fact]
        public void ContainerHistory_RangeOfContainers_ListsThePlacementsStandingInTheDates()
        {
            DateTime day = new DateTime(2026, 4, 20);
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (5301, 'Oak Diner'), (5302, 'Elm Garage')");
            Comp("INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM) VALUES ('HI01', 'HI', 8, 'YD'), ('HI02', 'HI', 8, 'YD'), ('HI03', 'HI', 8, 'YD')");
            // HI01 left the diner before the range and stands at the garage in it; HI02's placement
            // ended before the range; HI03 is outside the range of containers asked for.
            Comp("INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT, CI02_ADATE, CI02_UDATE) VALUES (5301, 1, 1, 'HI01', @p0, @p1), (5302, 1, 1, 'HI01', @p2, NULL), (5301, 1, 2, 'HI02', @p0, @p1), (5302, 1, 2, 'HI03', @p2, NULL)",
                day.AddDays(-40), day.AddDays(-20), day.AddDays(-10));

            // The start is 15 days before day: HI01's diner placement ended 20 days before and its
            // garage placement began 10 days before and is still open. The unit range HI01 to HI02
            // drops HI03.
            List<string> text = ReportCenterRun.Pdf(_fx, 7212, uc =>
            {
                uc.Find<DateTimePicker>("dtStartDate").Value = day.AddDays(-15);
                uc.Find<DateTimePicker>("dtEndDate").Value = day;
                uc.Find<TextBox>("txtRangeFrom").Text = "HI01";
                uc.Find<TextBox>("txtRangeTo").Text = "HI02";
            });

            Assert.Contains("HI01", text);
            Assert.Contains("Elm Garage", text);
            // HI01's diner placement ended before the range, so its customer is not expected.
            Assert.DoesNotContain("Oak Diner", text);
            // HI02's only placement ended 20 days before day, five days before the start.
            Assert.DoesNotContain("HI02", text);
            Assert.DoesNotContain("HI03", text);
        }

        [Fact]
        public void ContainerUtilization_UnitPlacedBeforeTheRangeAndPulledAfterIt_IsAssignedEveryDay()
        {
            Comp("INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_UOM, CD16_ACTIVE) VALUES ('UT', 'Utility', 'YD', 1)");
            Comp("INSERT INTO CD30 (CD30_CODE, CD30_DESC, CD30_ACTIVE) VALUES ('UY', 'Utility Yard', 1)");
            // CI01_YARD ties the unit to yard UY seeded in CD30.
            Comp("INSERT INTO CI01 (CI01_UNIT, CI01_TYPE, CI01_SIZE, CI01_UOM, CI01_YARD) VALUES ('UT01', 'UT', 6, 'YD', 'UY')");
            // UT01 stood at the customer from March until ten days after May.
            Comp("INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT, CI02_ADATE, CI02_UDATE) VALUES (5401, 1, 1, 'UT01', @p0, @p1)",
                new DateTime(2026, 3, 2), new DateTime(2026, 6, 10));

            // The 31-day range lies wholly inside the placement, so every day of it is expected as
            // assigned.
            List<string> text = ReportCenterRun.Pdf(_fx, 7130, uc =>
            {
                ReportCenterDesk.TickAll(uc, "USE");
                uc.Find<TxInterface.TxDateTimePicker>("dtpStart").Value = new DateTime(2026, 5, 1);
                uc.Find<TxInterface.TxDateTimePicker>("dtpEnd").Value = new DateTime(2026, 5, 31);
            });

            // Joining with newlines keeps the unit, its labels and values in order: 31 assigned
            // days out of 31 in total.
            Assert.Contains("UT01\nassigned:\n31\ntotal:\n31\n", string.Join("\n", text));
        }
    }
}
