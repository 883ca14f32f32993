/*
 * Tests that drive the Report Center through ReportCenterDesk against the installed fixture,
 * inserting their own rows and then checking the previewed rows, the exported PDF strings and the
 * mailed message. The constructor deletes the test user's row and resets TxObjects.TxUser._USER,
 * so each test inserts the user row it needs before opening a desk. Comp sends SQL to the company
 * database, and _fx.Run with "MELTEREN_DATA" sends it to the shared one. Each test first calls
 * ReportCenterRun.Allow with the report's tree id, opens a desk for that id, sets options on
 * desk.Options and reads the results back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalreRa.Tests
{
    /// <summary>
    /// The Report Center from the desktop start: the user's pricing right from the start's login,
    /// and a report previewed, exported and mailed with the Report Center's own buttons.
    /// </summary>
    public class ReportCenterDeskTests : IClassFixture<InstalledFixture>
    {
        private readonly InstalledFixture _fx;

        public ReportCenterDeskTests(InstalledFixture fx)
        {
            _fx = fx;
            // Removes the row that an earlier test in the same fixture may have left, so the
            // INSERTs below never hit a duplicate user code.
            _fx.Run("MELTEREN_DATA", "DELETE FROM [USER] WHERE USER_CODE = 'jtuser'");
            TxObjects.TxUser._USER = null;
        }

        private void Comp(string sql, params object[] values)
        {
            _fx.Run("MELTEREN_TX_COMP", sql, values);
        }

        [Fact]
        public void Login_TakesDisplayPricingFromTheUsersRow()
        {
            ReportCenterRun.Allow(_fx, 7107);
            // With USER_PRICING 0 the desk opens with no options control and cannot preview, as
            // the asserts below expect.
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_PRICING) VALUES ('jtuser', 0)");
            using (ReportCenterDesk desk = new ReportCenterDesk(_fx, 7107))
            {
                Assert.False(desk.CanPreview);
                Assert.Null(desk.Options);
            }

            _fx.Run("MELTEREN_DATA", "UPDATE [USER] SET USER_PRICING = 1 WHERE USER_CODE = 'jtuser'");
            // Reset again after the pricing change, so the second desk starts with this field null
            // just as the first one did.
            TxObjects.TxUser._USER = null;
            Comp("INSERT INTO PC01 (PC01_NAME, PC01_ACTIVE) VALUES ('Downtown Commercial', 1)");
            using (ReportCenterDesk desk = new ReportCenterDesk(_fx, 7107))
            {
                Assert.True(desk.CanPreview);
                // This Assert.Contains overload needs an exact match, so "Downtown Commercial"
                // must be one whole string among the PDF's strings and not part of a longer one.
                Assert.Contains("Downtown Commercial", desk.ExportPdf());
            }
        }

        [Fact]
        public void CustomersByStreet_PreviewsExportsAndMailsTheTickedServices()
        {
            ReportCenterRun.Allow(_fx, 7104);
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_EMAIL, USER_EMSW, USER_PRICING) VALUES ('jtuser', 'office@hauler.test', 1, 1)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('FL', 'Front Load', 1), ('RO', 'Roll Off', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (4101, 'Street Bakery'), (4102, 'Roll Yard')");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD) VALUES (4101, 1, 'Bakery Back Lot', 12, 'Main St'), (4102, 1, 'Yard Gate', 40, 'Elm Rd')");
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY) VALUES (4101, 1, 1, 'FL', 1), (4102, 1, 1, 'RO', 1)");
            // A GUID-named folder keeps this run's mail files apart from any other run's; it is
            // deleted once the using block ends.
            string mailFolder = Path.Combine(Path.GetTempPath(), "jalrera_desk_mail_" + System.Guid.NewGuid().ToString("N"));
            using (SmtpStandIn.SmtpServer smtp = new SmtpStandIn.SmtpServer(0, mailFolder, null, null))
            using (ReportCenterDesk desk = new ReportCenterDesk(_fx, 7104))
            {
                smtp.Start();
                _fx.Run("MELTEREN_DATA", "INSERT INTO MAILSERVER (MAILSERVER_COMP, MAILSERVER_ADDRESS, MAILSERVER_PORT) VALUES ('TX', '127.0.0.1', @p0)", smtp.Port);
                // Front load only: the roll off is unticked in the service grid.
                desk.Options.Find<CheckBox>("checkBox1").Checked = false;
                ((JalreRa.ReportCenter.CustomersByStreet.ucCustomersByStreet)desk.Options).dtService.Select("CD05_CODE = 'FL'")[0]["cd05_used"] = true;

                List<string> preview = desk.Preview();
                // Preview rows are pipe-separated, so "|4101|" matches the customer number as a
                // whole field and not inside another number.
                Assert.Contains(preview, row => row.Contains("|4101|"));
                Assert.DoesNotContain(preview, row => row.Contains("|4102|"));
                List<string> pdf = desk.ExportPdf();
                Assert.Contains("4101", pdf);
                Assert.Contains("Main St", pdf);
                Assert.DoesNotContain("4102", pdf);

                // The sender checked below comes from USER_EMAIL in the user row inserted at the
                // start of this test.
                string mail = desk.Email(smtp, mailFolder, "manager@hauler.test");
                Assert.Contains("Mail message sent!", desk.Messages.Last());
                Assert.Contains("X-Envelope-To: manager@hauler.test", mail);
                Assert.Contains("From: office@hauler.test", mail);
                // The attachment's PDF text is pulled from the raw message, so this proves the
                // report itself was mailed and not only the headers.
                Assert.Contains("4101", ReportCenterDesk.AttachedPdfText(mail));
            }
            Directory.Delete(mailFolder, true);
            _fx.Run("MELTEREN_DATA", "DELETE FROM MAILSERVER");
        }

        [Fact]
        public void CustomersByStreet_StoppedServices_ListsOnlyTheTickedStopReasons()
        {
            ReportCenterRun.Allow(_fx, 7104);
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_PRICING) VALUES ('jtuser', 1)");
            Comp("INSERT INTO CD03 (CD03_CODE, CD03_DESC, CD03_ACTIVE) VALUES ('MV', 'Moved away', 1), ('PR', 'Price', 1)");
            Comp("INSERT INTO CD05 (CD05_CODE, CD05_DESC, CD05_ACTIVE) VALUES ('CP', 'Compactor', 1)");
            Comp("INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (4111, 'Moved Cafe'), (4112, 'Price Shopper')");
            Comp("INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD) VALUES (4111, 1, 'Cafe Yard', 3, 'Oak St'), (4112, 1, 'Shop Yard', 7, 'Oak St')");
            // Both compactors stopped five days ago, one because the customer moved, one over price.
            Comp("INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_QTY, CM05_EDTE, CM05_ECOD) VALUES (4111, 1, 1, 'CP', 1, @p0, 'MV'), (4112, 1, 1, 'CP', 1, @p0, 'PR')", System.DateTime.Today.AddDays(-5));
            using (ReportCenterDesk desk = new ReportCenterDesk(_fx, 7104))
            {
                JalreRa.ReportCenter.CustomersByStreet.ucCustomersByStreet options = (JalreRa.ReportCenter.CustomersByStreet.ucCustomersByStreet)desk.Options;
                // Stopped-only mode keeps the services that carry an end date; both CP services
                // ended five days ago.
                options.radStoppedOnly.Checked = true;
                desk.Options.Find<CheckBox>("checkBox1").Checked = false;
                options.dtService.Select("CD05_CODE = 'CP'")[0]["cd05_used"] = true;
                // Only the "moved away" reason stays ticked.
                options.dtStop.Select("CD03_CODE = 'PR'")[0]["cd03_used"] = false;

                List<string> preview = desk.Preview();
                Assert.Contains(preview, row => row.Contains("|4111|"));
                Assert.DoesNotContain(preview, row => row.Contains("|4112|"));
            }
        }

        /// <summary>
        /// The tick lists of Customers by Price Class and Zone, Vehicle Driving History and Vehicle
        /// Master List keep their two columns: the options open without the column-size message.
        /// </summary>
        [Fact]
        public void TickLists_OpenWithTheirOwnColumns()
        {
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_PRICING) VALUES ('jtuser', 1)");
            Comp("INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_ACTIVE) VALUES (4201, 'Packer 4201', 1)");
            Comp("INSERT INTO CD15 (CD15_CODE, CD15_DESC, CD15_ACTIVE, CD15_TUCK) VALUES ('SH', 'In Shop', 1, 1)");
            // All three reports share the vehicle and reason rows inserted above; each is granted
            // and opened in turn.
            foreach (int id in new[] { 7103, 7135, 7157 })
            {
                ReportCenterRun.Allow(_fx, id);
                using (ReportCenterDesk desk = new ReportCenterDesk(_fx, id))
                {
                    Assert.NotNull(desk.Options);
                    // The check fails if any desk message mentions array sizes while the options
                    // are opening.
                    Assert.DoesNotContain(desk.Messages, m => m.Contains("array sizes"));
                    // Controls.Find searches child controls and returns an empty array when a name
                    // is absent, so each report checks only the grids it actually has.
                    foreach (TxInterface.TxDataGrid grid in desk.Options.Controls.Find("dgVehicles", true).Concat(desk.Options.Controls.Find("dgUnusableReasons", true)).Concat(desk.Options.Controls.Find("dgZones", true)))
                        Assert.Equal(2, grid.TableStyles[0].GridColumnStyles.Count);
                }
            }
        }
    }
}
