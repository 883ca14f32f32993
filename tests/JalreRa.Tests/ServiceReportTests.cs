/*
 * Runs Report Center service and scale reports through ReportCenterRun.Export, then checks the
 * exported text for the names or ticket numbers the chosen options should include or leave out.
 * Rows go into MELTEREN_TX_COMP through two helpers. Service adds a customer with one site and one
 * service, and Ticket adds a scale ticket header with one detail line. xUnit builds the class once
 * per test, so the constructor runs before each test. Rows stay in the shared fixture database, so
 * every test uses its own customer numbers and facility codes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center's service reports, from the tree to the exported PDF, on the installer's
    /// tables with rows the tests insert.
    /// </summary>
    public class ServiceReportTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ServiceReportTests(InstalledFixture fx)
        {
            _fx = fx;
            // The NOT EXISTS guard adds each CD05 code only the first time the constructor runs,
            // not once per test.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) SELECT 'FL', 'Front Load', 1 WHERE NOT EXISTS (SELECT * FROM CD05 WHERE CD05_CODE = 'FL')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) SELECT 'RO', 'Roll Off', 1 WHERE NOT EXISTS (SELECT * FROM CD05 WHERE CD05_CODE = 'RO')");
        }

        private void Service(int cust, string name, string type, bool ended)
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (@p0, @p1)", cust, name);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (@p0, 1, @p1)", cust, name + " Yard");
            // The (object) cast lets the conditional operator yield either a DateTime or DBNull.
            // An ended service gets today as CM05_EDTE; an open one gets NULL.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_EDTE) VALUES (@p0, 1, 1, @p1, @p2)", cust, type, ended ? (object)System.DateTime.Today : System.DBNull.Value);
        }

        [Fact]
        public void ServicesNoActivity_ActiveServices_ListsThoseWithoutServiceHistory()
        {
            Service(6101, "Quiet Quarry", "FL", false);
            Service(6102, "Busy Bakery", "FL", false);
            Service(6103, "Ended Eatery", "FL", true);
            // Only 6102 gets service history. Of the two open services, that leaves only 6101 to
            // be listed.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE) VALUES (6102, 1, 1, @p0)", System.DateTime.Today);

            // Runs report 7201 with the active-services option picked.
            List<string> text = ReportCenterRun.Export(_fx, 7201, uc => ((RadioButton)uc.Controls.Find("radActiveServices", true)[0]).Checked = true);

            Assert.Contains("Quiet Quarry", text);
            Assert.DoesNotContain("Busy Bakery", text);
            Assert.DoesNotContain("Ended Eatery", text);
        }

        [Fact]
        public void ServicesNoContainer_OneTypeUnticked_ListsTheOtherTypesServicesWithoutContainer()
        {
            Service(6201, "Bare Bistro", "RO", false);
            Service(6202, "Binned Bar", "RO", false);
            Service(6203, "Front Farm", "FL", false);
            // A CI02 unit on 6202's service gives it a container, which takes it out of the list.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT) VALUES (6202, 1, 1, 'U6202')");

            List<string> text = ReportCenterRun.Export(_fx, 7202, uc =>
            {
                // Ticks only RO in the options' service-type table, which leaves out 6203's FL
                // service.
                foreach (System.Data.DataRow row in ((JalreRa.ReportCenter.ServicesNoContainer.ucServicesNoContainer)uc).dtServiceTypes.Rows)
                    row["cd05_used"] = row["cd05_code"].ToString() == "RO";
            });

            Assert.Contains("Bare Bistro", text);
            Assert.DoesNotContain("Binned Bar", text);
            Assert.DoesNotContain("Front Farm", text);
        }

        /// <summary>A scale ticket with one line: facility, customer, inbound, date, weights in and out, void.</summary>
        private void Ticket(string facility, int cust, bool inbound, System.DateTime date, decimal weightIn, decimal weightOut, bool isVoid)
        {
            // The ticket number is the facility, customer and weight in, joined as text: SC1, 6301
            // and 12000 give SC1630112000. The report assertions search for these numbers. Both
            // dates take @p4.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_DTEO, LF05H_VOID) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, @p5)",
                facility + cust + weightIn, facility, cust, inbound, date, isVoid);
            // The detail line finds its header's generated LF05H_ID through that ticket number.
            // This is why ticket numbers must be unique.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_WEII, LF05D_WEIO, LF05D_TOT) SELECT LF05H_ID, 'MSW', @p1, @p2, 10 FROM LF05H WHERE LF05H_NUMB = @p0",
                facility + cust + weightIn, weightIn, weightOut);
        }

        [Fact]
        public void ActivityGraph_WeightByCustomer_SumsTheNetWeightsAtTheTickedFacilities()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_OWN, LM01_ACTIVE) VALUES ('SC1', 'Scale One', 2, 1), ('SC2', 'Scale Two', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6301, 'Heavy Hauler'), (6302, 'Light Load')");
            System.DateTime june = new System.DateTime(2026, 6, 10);
            Ticket("SC1", 6301, true, june, 12000, 4000, false);
            Ticket("SC1", 6301, true, june, 5000, 2500, false);
            Ticket("SC1", 6301, true, june, 9000, 1000, true);
            Ticket("SC2", 6302, true, june, 3000, 1000, false);

            List<string> text = ReportCenterRun.Export(_fx, 7288, uc =>
            {
                JalreRa.ReportCenter.ActivityGraph.ucActivityGraph options = (JalreRa.ReportCenter.ActivityGraph.ucActivityGraph)uc;
                options.dtStartDate.Value = new System.DateTime(2026, 6, 1);
                options.dtEndDate.Value = new System.DateTime(2026, 6, 30);
                options.radWeight.Checked = true;
                // Ticks only SC1 in the facility grid's bound DataView.
                foreach (System.Data.DataRowView facility in (System.Data.DataView)((DataGrid)uc.Controls.Find("dgFacility", true)[0]).DataSource)
                    facility["INCLUDE"] = facility["LM01_DSTE"].ToString() == "SC1";
            });

            Assert.Contains("Heavy Hauler", text);
            // Net weights at SC1 are 12000 − 4000 = 8000 plus 5000 − 2500 = 2500, giving 10500.
            // The 9000 ticket is void, and SC2's ticket is at an unticked facility.
            Assert.Contains("10500.00", text);
            Assert.DoesNotContain("Light Load", text);
        }

        [Fact]
        public void ActivityReport_InboundOnly_ListsTheInboundTicketLinesOfTheDates()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_OWN, LM01_ACTIVE) VALUES ('SC3', 'Scale Three', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6401, 'Inbound Ivan'), (6402, 'Outbound Olga')");
            Ticket("SC3", 6401, true, new System.DateTime(2026, 7, 3), 7000, 2000, false);
            Ticket("SC3", 6402, false, new System.DateTime(2026, 7, 3), 1000, 4000, false);
            Ticket("SC3", 6401, true, new System.DateTime(2026, 8, 3), 7777, 2000, false);

            List<string> text = ReportCenterRun.Export(_fx, 7289, uc =>
            {
                JalreRa.ReportCenter.ActivityReporting.ucActivityReporting options = (JalreRa.ReportCenter.ActivityReporting.ucActivityReporting)uc;
                options.dtFrom.Value = new System.DateTime(2026, 7, 1);
                options.dtTo.Value = new System.DateTime(2026, 7, 31);
                options.cmbBound.SelectedItem = "Inbound";
            });

            Assert.Contains("Inbound Ivan", text);
            // SC3, 6401 and 7000 form the July inbound ticket. The August ticket (7777) is outside
            // the dates, and 6402's ticket is outbound.
            Assert.Contains("SC364017000", text);
            Assert.DoesNotContain("Outbound Olga", text);
            Assert.DoesNotContain("SC364017777", text);
        }

        [Fact]
        public void ActivityTrending_Weekly_TakesTheSevenDaysEndingOnTheWeekEndingDate()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_OWN, LM01_ACTIVE) VALUES ('SC4', 'Scale Four', 2, 1)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (6501, 'Weekly Waste')");
            System.DateTime weekEnding = new System.DateTime(2026, 3, 14);
            Ticket("SC4", 6501, true, weekEnding.AddDays(-7).AddHours(10), 7100, 100, false);
            Ticket("SC4", 6501, true, weekEnding.AddDays(-6).AddHours(10), 7200, 200, false);
            Ticket("SC4", 6501, true, weekEnding.AddHours(10), 7300, 300, false);
            Ticket("SC4", 6501, true, weekEnding.AddDays(1), 7400, 400, false);
            // Runs after all four tickets are inserted, so every SC4 ticket is marked closed.
            _fx.Run("MELTEREN_TX_COMP", "UPDATE LF05H SET LF05H_CLOSED = 1 WHERE LF05H_FCTY = 'SC4'");

            List<string> text = ReportCenterRun.Export(_fx, 7121, uc =>
            {
                ((TxInterface.TxDateTimePicker)uc.Controls.Find("dtWeekEnding", true)[0]).Value = weekEnding;
                ((TxInterface.ComboBox)uc.Controls.Find("cmbBound", true)[0]).SelectedItem = "Inbound & Outbound";
            });

            // The week is the seven days up to the week-ending date. The tickets six days before
            // and on the date itself at 10:00 are in. The tickets seven days before and one day
            // after are out.
            Assert.Contains("SC465017200", text);
            Assert.Contains("SC465017300", text);
            Assert.DoesNotContain("SC465017100", text);
            Assert.DoesNotContain("SC465017400", text);
        }
    }
}
