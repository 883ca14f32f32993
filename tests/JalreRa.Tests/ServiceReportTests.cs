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
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) SELECT 'FL', 'Front Load', 1 WHERE NOT EXISTS (SELECT * FROM CD05 WHERE CD05_CODE = 'FL')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) SELECT 'RO', 'Roll Off', 1 WHERE NOT EXISTS (SELECT * FROM CD05 WHERE CD05_CODE = 'RO')");
        }

        private void Service(int cust, string name, string type, bool ended)
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (@p0, @p1)", cust, name);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (@p0, 1, @p1)", cust, name + " Yard");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_EDTE) VALUES (@p0, 1, 1, @p1, @p2)", cust, type, ended ? (object)System.DateTime.Today : System.DBNull.Value);
        }

        [Fact]
        public void ServicesNoActivity_ActiveServices_ListsThoseWithoutServiceHistory()
        {
            Service(6101, "Quiet Quarry", "FL", false);
            Service(6102, "Busy Bakery", "FL", false);
            Service(6103, "Ended Eatery", "FL", true);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_DATE) VALUES (6102, 1, 1, @p0)", System.DateTime.Today);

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
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT) VALUES (6202, 1, 1, 'U6202')");

            List<string> text = ReportCenterRun.Export(_fx, 7202, uc =>
            {
                foreach (System.Data.DataRow row in ((JalreRa.ReportCenter.ServicesNoContainer.ucServicesNoContainer)uc).dtServiceTypes.Rows)
                    row["cd05_used"] = row["cd05_code"].ToString() == "RO";
            });

            Assert.Contains("Bare Bistro", text);
            Assert.DoesNotContain("Binned Bar", text);
            Assert.DoesNotContain("Front Farm", text);
        }
    }
}
