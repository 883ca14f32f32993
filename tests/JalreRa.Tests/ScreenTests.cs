/*
 * Calls the desktop program's classes directly rather than through a report. The tests cover
 * login, the host's table from command codes to screens, the embedded report trees, driver
 * messages, notes, and site and service messages. Before calling the code, each data test creates
 * only the tables and columns its SQL reads, in MELTEREN_DATA or MELTEREN_JT_COMP, through the
 * fixture's Run and Comp. Much of the called code reads static settings on MelveZo.User, which
 * SqlServerFixture points at company JT. The login test changes those settings and restores them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using JalreRa.AndroidMessages;
using JalreRa.CustomerNotes;
using JalreRa.SiteServiceNotes;
using MelveZo;
using Xunit;
using Command = MelveZo.WMessage.WIN_WPARAM_TYPE;

namespace JalreRa.Tests
{
    /// <summary>
    /// The desktop program's jobs through its own classes, on the SQL Server stand-in. Each test
    /// creates the tables its SQL reads.
    /// </summary>
    public class ScreenTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _fx;

        public ScreenTests(SqlServerFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void Login_TakesCompanyDatabaseAndTypeFromItsSY03Row()
        {
            // Login looks up the company in SY03 in MELTEREN_DATA. TRUXSYS is created empty
            // because login reads it as well.
            _fx.Run("MELTEREN_DATA", "CREATE TABLE TRUXSYS (TRUXSYS_KEY varchar(30), TRUXSYS_VALUE varchar(255))");
            _fx.Run("MELTEREN_DATA", "CREATE TABLE SY03 (SY03_CODE varchar(2), SY03_NAME varchar(50), SY03_HWR varchar(10), SY03_TEST bit)");
            _fx.Run("MELTEREN_DATA", "INSERT INTO SY03 VALUES (@p0, @p1, @p2, @p3)", "WT", "Weigh Test", "010", false);
            // The company code is given in lower case. The assertions show that Login upper-cases
            // it: it finds the 'WT' row and builds MELTEREN_WT_COMP.
            NameValueCollection settings = new NameValueCollection { { "SqlServer", _fx.Server }, { "UserId", "jtuser" }, { "Password", "jtpass" }, { "CompanyCode", "wt" } };
            try
            {
                JalreRaHost.Program.Login(settings);
                Assert.Equal("MELTEREN_WT_COMP", User.strDataBase_COMP);
                Assert.Equal("Weigh Test", User.strLoggedInCompanyName);
                Assert.Equal(2, User.iHaulIt);
                Assert.Equal("010", User.sCompanyType);
                // No SY03 row has code ZZ, so Login must throw ApplicationException.
                settings["CompanyCode"] = "ZZ";
                Assert.Throws<ApplicationException>(() => JalreRaHost.Program.Login(settings));
            }
            finally
            {
                // User is static and used by every other test, so the JT company database and code
                // are put back even when an assertion fails.
                User.strDataBase_COMP = "MELTEREN_JT_COMP";
                User.strLoggedInCompanyCode = "JT";
            }
        }

        [Fact]
        public void Host_MapsCommandCodesToThisPartsScreens()
        {
            // GetTask maps a WIN_WPARAM_TYPE code to a DLL name and a form class name. The form
            // class must resolve as a type in the JalreRa assembly.
            TaskInfo task = JalreRaHost.frmMain.GetTask((int)WMessage.WIN_WPARAM_TYPE.REPORT_CENTER);
            Assert.Equal("JalreRa.dll", task.strDllName);
            Assert.NotNull(typeof(JalreRa.MDIChildFormBase.TxUIBaseForm).Assembly.GetType(task.strFormClassName));
            // The screens' and report options' own search commands, customers and parts.
            Assert.All(new[] { Command.SEARCH_DIALOG, Command.USER_SEARCH, Command.TX_SEARCH, Command.SEARCH, Command.SEARCH_DLG, Command.tcmShowSearchDialog, Command.ACCESS_SEARCH_CUST_DLG,
                Command.CMD_MAIN_SEARCH, Command.CMD_PERFORM_SEARCH, Command.CM_CALLINGDESK, Command.FIND_SCREEN, Command.ID_SHOWFORM, Command.OPEN_SEARCH_DIALOG, Command.PSV_OPENSEARCH,
                Command.WIN_WPARAM_ITEMLIST, Command.WIN_WPARAM_SEARCH_GENERIC, Command.wParam_2, Command.SEARCH_PART, Command.WIN_WPARAM_SEARCH, Command.WIN_FUNCT_SEARCH },
                code => Assert.Equal("JalreRa.SearchDialog.frmSearchDlg", JalreRaHost.frmMain.GetTask((int)code).strFormClassName));
            // DISPOSALTICKET opens the add/modify dialog rather than the search dialog.
            Assert.Equal("JalreRa.DisposalTickets.dlgAddModifyDisposalTicket", JalreRaHost.frmMain.GetTask((int)Command.DISPOSALTICKET).strFormClassName);
            // The material searches of the report options: the code search on the table they hand over.
            Assert.All(new[] { Command.OPEN_MATERIALS, Command.OPEN_CHOOSER_SCREEN },
                code => Assert.Equal("JalreRa.CodeSearch.frmCodeSearch", JalreRaHost.frmMain.GetTask((int)code).strFormClassName));
            // A code with no screen in this part gives a null task.
            Assert.Null(JalreRaHost.frmMain.GetTask((int)WMessage.WIN_WPARAM_TYPE.SIDEBAR_ON));
        }

        [Fact]
        public void ReportTrees_NameOnlyReportsTheReportCenterCanCreate()
        {
            Assembly jalreRa = typeof(JalreRa.MDIChildFormBase.TxUIBaseForm).Assembly;
            foreach (string tree in new[] { "ReportTable", "nReportTable", "wReportTable", "mReportTable" })
            {
                XmlDocument doc = new XmlDocument();
                // Each tree is an embedded XML resource named under JalreRa.ReportCenter.Common.
                doc.Load(jalreRa.GetManifestResourceStream("JalreRa.ReportCenter.Common." + tree + ".xml"));
                // Every element that has a classname attribute, apart from ReportGroup elements,
                // counts as a report entry. Each tree must have at least one.
                XmlNodeList reports = doc.SelectNodes("//*[not(self::ReportGroup)][@classname]");
                Assert.NotEmpty(reports);
                foreach (XmlElement report in reports)
                {
                    // With throwOnError and ignoreCase both true, GetType throws when a name does
                    // not resolve, which fails the test at that entry.
                    Type uc = jalreRa.GetType(report.GetAttribute("controlname"), true, true);
                    Type rc = jalreRa.GetType(report.GetAttribute("classname"), true, true);
                    Assert.NotNull(uc.GetConstructor(new[] { typeof(Panel) }));
                    // The report class needs a constructor, public or not, that takes the entry's
                    // options control type as its only argument.
                    Assert.NotNull(rc.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { uc }, null));
                    // Parse throws on a missing or malformed value, so id must be an integer and
                    // CheckDisplayPricing must be a boolean.
                    int.Parse(report.GetAttribute("id"));
                    bool.Parse(report.GetAttribute("CheckDisplayPricing"));
                }
            }
        }

        [Fact]
        public void AndroidMessage_ToTwoDrivers_DetailsShowWhoHasReadIt()
        {
            _fx.Comp("CREATE TABLE TA02 (TA02_ID int IDENTITY(1,1) PRIMARY KEY, TA02_MESSAGE varchar(500), TA02_REQUIRECONFIRM bit, TA02_SENDER varchar(30), TA02_TIMESTAMP datetime, TA02_VS01ID int)");
            _fx.Comp("CREATE TABLE TA02RECIPIENT (TA02RECIPIENT_ID int IDENTITY(1,1) PRIMARY KEY, TA02RECIPIENT_TA02ID int, TA02RECIPIENT_DRIVER int, TA02RECIPIENT_TRUCK int, TA02RECIPIENT_ROUTE int, TA02RECIPIENT_ROUTEDATE datetime, TA02RECIPIENT_STARTDATE datetime, TA02RECIPIENT_ENDDATE datetime)");
            _fx.Comp("CREATE TABLE TA02RECEIVED (TA02RECEIVED_TA02ID int, TA02RECEIVED_RECIPIENTID int, TA02RECEIVED_DRIVER int, TA02RECEIVED_DEVICEID varchar(50), TA02RECEIVED_RECEIVETIME datetime)");
            _fx.Comp("CREATE TABLE TA02STATUS (TA02STATUS_TA02ID int, TA02STATUS_RECIPIENTID int, TA02STATUS_DRIVER int, TA02STATUS_CONFIRMTIME datetime, TA02STATUS_HASSEEN bit, TA02STATUS_HASREAD bit)");
            _fx.Comp("CREATE TABLE RM04 (RM04_NUMB int, RM04_LNAM varchar(30), RM04_FNAM varchar(30), RM04_ACTIVE bit)");
            _fx.Comp("INSERT INTO RM04 VALUES (5, 'Ames', 'Al', 1)");
            _fx.Comp("INSERT INTO RM04 VALUES (7, 'Brook', 'Bo', 1)");

            // Sends to drivers 5 and 7 with confirmation required, and passes DateTime.MinValue as
            // both the start and the end date. The returned id is the key for the details.
            int id = dlgNewAndroidMessage.SendMessage("Landfill closed at noon", true, MessageType.DRIVER, new List<int> { 5, 7 }, DateTime.MinValue, DateTime.MinValue);
            // These details are read before any TA02STATUS row exists, so no recipient has read
            // the message yet.
            DataSet details = dlgMessageDetails.GetDetails(id);
            DataTable recipients = details.Tables["RECIPIENTS"];
            // Marks only the message's lowest TA02RECIPIENT_ID as seen and read, for driver 5. The
            // other recipient stays unread.
            _fx.Comp("INSERT INTO TA02STATUS VALUES (@p0, (SELECT MIN(TA02RECIPIENT_ID) FROM TA02RECIPIENT WHERE TA02RECIPIENT_TA02ID = @p0), 5, @p1, 1, 1)", id, DateTime.Now);
            DataTable after = dlgMessageDetails.GetDetails(id).Tables["RECIPIENTS"];

            Assert.Equal("Landfill closed at noon", details.Tables["TA02"].Rows[0]["TA02_MESSAGE"]);
            Assert.Equal(2, recipients.Rows.Count);
            // The recipient text is built from the RM04 row, starting with the driver number and
            // last name.
            Assert.StartsWith("Driver 5 Ames", recipients.Rows[0]["Recipient"].ToString());
            Assert.False(Convert.ToBoolean(recipients.Rows[0]["Read"]));
            Assert.True(Convert.ToBoolean(after.Rows[0]["Read"]));
            Assert.False(Convert.ToBoolean(after.Rows[1]["Read"]));
        }

        [Fact]
        public void Notes_CustomerSiteAndProspectNotesAreKeptApart()
        {
            foreach (string t in new[] { "CN03", "CN03P", "CN04" })
            {
                string p = t.Substring(0, 4);
                // p is the table name's first four characters. As a result, CN03P gets CN03_
                // columns keyed by CN03_PROSPECT, and only CN04 gets a site column. For example,
                // CN04's list starts "CN04_CUST int, CN04_SITE int, CN04_DATE datetime".
                _fx.Comp("CREATE TABLE " + t + " (" + p + (t.EndsWith("P") ? "_PROSPECT" : "_CUST") + " int, " + (p == "CN04" ? "CN04_SITE int, " : "") + p + "_DATE datetime, " + p + "_USER varchar(30), "
                    + p + "_TYPE int, " + p + "_SUBJ varchar(50), " + p + "_DATA text, " + p + "_FWUP datetime, " + p + "_PURG int, " + p + "_POPUP bit)");
            }
            // Site 0 with prospect false saves a customer note. Passing DateTime.MinValue as the
            // key adds a new note, and the returned DateTime is its key for the later update and
            // delete.
            DateTime customerNote = ucCustSiteNotes.SaveNote(12, 0, false, DateTime.MinValue, 1, "Gate code", "Code 1234", DateTime.Today.AddDays(3), 30, true);
            // Adds a site 2 note and then a prospect note for the same number 12. Each must be
            // loaded only under its own site and prospect flag.
            ucCustSiteNotes.SaveNote(12, 2, false, DateTime.MinValue, 1, "Dog", "Beware of dog", null, 0, false);
            ucCustSiteNotes.SaveNote(12, 0, true, DateTime.MinValue, 1, "Prospect", "Call back", null, 0, false);
            // Passing the saved key replaces that note instead of adding another. That is why a
            // single row remains, with the new text and a null follow-up date.
            ucCustSiteNotes.SaveNote(12, 0, false, customerNote, 1, "Gate code", "Code 9999", null, 30, true);

            DataTable customer = ucCustSiteNotes.LoadNotes(12, 0, false);
            Assert.Single(customer.Rows);
            Assert.Equal("Code 9999", customer.Rows[0]["note_data"]);
            Assert.Equal(DBNull.Value, customer.Rows[0]["note_fwup"]);
            Assert.Equal("Beware of dog", ucCustSiteNotes.LoadNotes(12, 2, false).Rows[0]["note_data"]);
            Assert.Equal("Call back", ucCustSiteNotes.LoadNotes(12, 0, true).Rows[0]["note_data"]);

            // Deleting by the customer note's key removes that note only; the site 2 note stays.
            ucCustSiteNotes.DeleteNote(12, 0, false, customerNote);
            Assert.Empty(ucCustSiteNotes.LoadNotes(12, 0, false).Rows);
            Assert.Single(ucCustSiteNotes.LoadNotes(12, 2, false).Rows);
        }

        [Fact]
        public void SiteServiceMessages_ServiceSaveLeavesTheSiteAlone()
        {
            _fx.Comp("CREATE TABLE CM04 (CM04_CUST int, CM04_SITE int, CM04_NOT1 varchar(60), CM04_PRT1 bit, CM04_NOT2 varchar(60), CM04_PRT2 bit)");
            _fx.Comp("CREATE TABLE CM05 (CM05_CUST int, CM05_SITE int, CM05_SERV int, CM05_NOT1 varchar(60), CM05_PRT1 bit, CM05_NOT2 varchar(60), CM05_PRT2 bit)");
            _fx.Comp("INSERT INTO CM04 VALUES (3, 1, 'Back lane', 1, '', 0)");
            _fx.Comp("INSERT INTO CM05 VALUES (3, 1, 1, '', 0, '', 0)");
            _fx.Comp("INSERT INTO CM05 VALUES (3, 1, 2, 'Old', 0, '', 0)");

            // Saves service 2's messages: the first is padded with spaces and printed, the second
            // is empty and not printed.
            dlgSiteServiceNotes.SaveMessages("CM05", 3, 1, 2, " Lock bin ", true, "", false);

            // The stored message comes back trimmed.
            Assert.Equal("Lock bin", dlgSiteServiceNotes.LoadMessages("CM05", 3, 1, 2)["CM05_NOT1"]);
            Assert.True((bool)dlgSiteServiceNotes.LoadMessages("CM05", 3, 1, 2)["CM05_PRT1"]);
            // Service 1 on the same site keeps its empty message, so the save changed only service
            // 2's row.
            Assert.Equal("", dlgSiteServiceNotes.LoadMessages("CM05", 3, 1, 1)["CM05_NOT1"]);
            // The site's CM04 row keeps its own message. For CM04 the service argument is passed
            // as -1.
            Assert.Equal("Back lane", dlgSiteServiceNotes.LoadMessages("CM04", 3, 1, -1)["CM04_NOT1"]);
            // No CM05 row exists for site 9, so LoadMessages returns null.
            Assert.Null(dlgSiteServiceNotes.LoadMessages("CM05", 3, 9, 1));
        }
    }
}
