using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalreRa.SearchDialog;
using MelveZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalreRa.Tests
{
    /// <summary>
    /// Screens as the desktop start runs them: databases from the installer's scripts, the
    /// company logged in by the start, rows inserted by the test.
    /// </summary>
    public class DesktopTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public DesktopTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void CustomerSearch_ByNumber_ListsTheCustomerItsSiteAndService()
        {
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_FNAME, USER_LNAME) VALUES ('jtuser', 'Ada', 'Admin')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY) VALUES (1001, 'Acme Disposal', '12 Main St', 'Springfield')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD, CM04_CITY) VALUES (1001, 1, 'Acme Yard', 40, 'Elm Rd', 'Springfield')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (1001, 1, 1, 1, 20, 'YD')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1002, 'Other Hauler')");
            string server = User.strServer, comp = User.strDataBase_COMP, code = User.strLoggedInCompanyCode;
            try
            {
                JalreRaHost.Program.Login(new NameValueCollection { { "SqlServer", _fx.Server }, { "UserId", "jtuser" }, { "Password", "jtpass" }, { "CompanyCode", "TX" } });
                using (Form form = new Form())
                {
                    ucSearchControl search = new ucSearchControl();
                    form.Controls.Add(search);
                    form.Show();
                    search.DoSearch("1001");

                    DataView results = (DataView)search.dgSearchResults.DataSource;
                    Assert.Equal(new[] { "CUST", "SITE", "SERV" }, results.Cast<DataRowView>().Select(r => r["Type"].ToString().Trim()));
                    Assert.All(results.Cast<DataRowView>(), r => Assert.Equal(1001, r["Customer"]));
                    Assert.Equal("Acme Disposal", results[0]["Name/Description"].ToString().Trim());
                    Assert.Equal("Acme Yard", results[1]["Name/Description"].ToString().Trim());
                    // The service row can be picked in the grid.
                    search.dgSearchResults.CurrentRowIndex = 2;
                    Assert.Equal(2, search.dgSearchResults.CurrentRowIndex);
                }
            }
            finally
            {
                User.strServer = server;
                User.strDataBase_COMP = comp;
                User.strLoggedInCompanyCode = code;
            }
        }

        [Fact]
        public void ServiceSnapshot_ListsTheServicesCompletedCallWithItsRouteDay()
        {
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (2001, 'Snap Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (2001, 1, 'Snap Yard')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (2001, 1, 1, 1, 20, 'YD')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_ROUT, SM01_DATE, SM01_SEQU, SM01_QTY) VALUES (2001, 1, 1, 2105, @p0, 7, 1)", System.DateTime.Today.AddDays(-3));
            string server = User.strServer, comp = User.strDataBase_COMP, code = User.strLoggedInCompanyCode;
            try
            {
                JalreRaHost.Program.Login(new NameValueCollection { { "SqlServer", _fx.Server }, { "UserId", "jtuser" }, { "Password", "jtpass" }, { "CompanyCode", "TX" } });
                using (JalreRa.Service.Snapshot.dlgServiceSnapshot snapshot = new JalreRa.Service.Snapshot.dlgServiceSnapshot(2001, 1, 1))
                {
                    DataGridView grid = (DataGridView)snapshot.Controls.Find("dgvActivities", true).Single();
                    snapshot.Show();
                    DataView activities = (DataView)grid.DataSource;
                    DataRowView call = Assert.Single(activities.Cast<DataRowView>());
                    Assert.Equal("Completed", call["callstatus"]);
                    Assert.Equal("Tuesday", call["DAY"]);
                    Assert.Equal("7", call["SEQUENCE"].ToString().Trim());
                    Assert.Equal(false, call["DisposalTicket"]);
                }
            }
            finally
            {
                User.strServer = server;
                User.strDataBase_COMP = comp;
                User.strLoggedInCompanyCode = code;
            }
        }
    }
}
