/*
 * Drives the portal through a script-free HTTP browser against one shared host, seeding rows
 * straight into the databases just before each page that reads them. The first test is one long
 * journey whose steps depend on each other: registration needs the seeded invoice, the later
 * logins need that registration, and relative links resolve against whatever page Browser served
 * last. The second test checks two login refusals on the same host, whose databases still hold the
 * first test's rows.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The portal collection gives every class in it one PortalHost, built once and disposed after
    /// the last test, so all tests share its services and databases.
    /// </summary>
    [Collection("portal")]
    public class CustomerJourneyTests
    {
        private readonly PortalHost _host;

        public CustomerJourneyTests(PortalHost host)
        {
            _host = host;
        }

        [Fact]
        public void CustomerRegistersAndWalksThroughTheAccount()
        {
            // Customer 1201's main record; its name and first address line are what My Account
            // shows later.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_CUSTTYPE) VALUES (1201, 'Hillside Farm', '12 Orchard Lane', 'Brookfield', 'C')");
            // An invoice of 182.50 dated 40 days back; registration below proves ownership of the
            // account with this invoice number and amount.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (1201, 0, '0000004711', @p0, 182.50)", System.DateTime.Today.AddDays(-40));
            // The invoice line is tied to its invoice through the generated DM01_ID, found by
            // invoice number.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO DM05A (DM05A_LINK, DM05A_DESC, DM05A_AMNT) SELECT DM01_ID, 'Roll-off 20 yd', 182.50 FROM DM01 WHERE DM01_INVC = '0000004711'");
            // A 50.00 payment 20 days back leaves 182.50 - 50.00 = 132.50 open, the balance
            // asserted on My Account, Pay Now and the statement.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_AMNT, DM01P_REFN) SELECT DM01_ID, 'P', @p0, 50.00, 'CHQ 118' FROM DM01 WHERE DM01_INVC = '0000004711'", System.DateTime.Today.AddDays(-20));

            var browser = new Browser(_host.PortalUrl);
            // Kept so that the ordering check further down can look at the page a visitor sees
            // before logging in.
            string loginPage = browser.Get("Login.aspx");
            // The invoice number is given with the company code WT in front of the stored
            // 0000004711, and the amount matches the seeded 182.50.
            browser.Post("btnRegister", "txtNewRegiEmailAddress", "farm@hillside.test", "txtNewRegiConfirmEmailAddress", "farm@hillside.test",
                "txtNewRegiPW", "Tr4ctor!", "txtNewRegiPW2", "Tr4ctor!", "ddlReminder", "2", "txtNewRegiAnswer", "Rex",
                "txtAccountNumb", "1201", "txtInvoiceNumb", "WT0000004711", "txtInvoiceAmount", "182.50");
            Assert.Contains("You have been successfully registered.", browser.Html);

            // A second account on the same login (the farm's barn location) makes the portal ask which one to open.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY, CM04_ZONE) VALUES (1201, 1, 'Hillside Barn', '40 Barn Road', 'Brookfield', 'Z1')");
            // Grants the login registered above access to site 1 of customer 1201 in company WT,
            // found by its email, alongside the site 0 account chosen below.
            _host.Execute("MELTEREN_DATA", "INSERT INTO OPACCESS (OPACCESS_LINK, OPACCESS_COMP, OPACCESS_CUST, OPACCESS_SITE, OPACCESS_ACTIVEDTE) SELECT OPACCOUNT_ID, 'WT', 1201, 1, GETDATE() FROM OPACCOUNT WHERE OPACCOUNT_EMAIL = @p0", "farm@hillside.test");
            browser.Post("btnLogin", "txtLoginEmailAddress", "farm@hillside.test", "txtLoginPassword", "Tr4ctor!");
            Assert.Equal("Select Account", browser.Title);
            Assert.Contains("1201.1 - Hillside Barn", browser.Html);
            // List values read company-customer-site, so WT-1201-0 opens the farm's main account
            // rather than the barn.
            browser.Post("btnGo", "ddlAccounts", "WT-1201-0");
            Assert.Equal("My Account", browser.Title);
            Assert.Contains("Hillside Farm", browser.Html);
            Assert.Contains("12 Orchard Lane", browser.Html);
            Assert.Contains("$132.50", browser.Html);

            browser.Get("BillAndPayments.aspx");
            Assert.Equal("My Invoices", browser.Title);
            Assert.Contains("0000004711", browser.Html);
            Assert.Contains("$182.50", browser.Html);
            // Pay Now is offered the open balance of 132.50, not the invoice total.
            browser.Post("btnPay");
            Assert.Equal("Pay Now", browser.Title);
            Assert.Contains("132.50", browser.Html);

            // Gives customer type C, stored on CM03, a description before the statement is built.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CD11 (CD11_CODE, CD11_DESC) VALUES ('C', 'Commercial')");
            browser.Get("Statements.aspx");
            Assert.Equal("My Statements", browser.Title);
            // The statement link carries today's date as month/day/year without leading zeros, so
            // the request below builds the same form.
            Assert.Contains("Handlers/Statement.ashx?date=" + System.DateTime.Today.ToString("M/d/yyyy"), browser.Html);
            browser.Get("Handlers/Statement.ashx?date=" + System.DateTime.Today.ToString("M/d/yyyy"));
            // The handler answers with a PDF, read into Html as text; PDF text strings sit in
            // parentheses, hence the (0000004711) and (132.5) checks, the balance written without
            // its trailing zero.
            Assert.StartsWith("%PDF", browser.Html);
            Assert.Contains("(0000004711)", browser.Html);
            Assert.Contains("(132.5)", browser.Html);

            // The ticket below names facility LF1 and material MSW; these rows give their
            // descriptions and LF1's entry for company WT.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO SY05 (SY05_DEFAULT, SY05_PRTZERO) VALUES (1, 0)");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME) VALUES ('LF1', 'County Landfill')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('MSW', 'Mixed waste')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO LM09 (LM09_FACILITY, LM09_WFACILITY, LM09_CODE) VALUES ('LF1', 'W1', 'WT')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_MATL, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_CUST, LM02_SITE) VALUES ('T-900', 'LF1', @p0, 'MSW', 2.5, 'TON', 112.50, 1201, 0)", System.DateTime.Today.AddDays(-3));
            // Get resolves against the page last served, the statement handler inside Handlers/,
            // so ../ returns to the portal root.
            browser.Get("../DisposalTickets.aspx");
            Assert.Equal("My Disposal Tickets", browser.Title);
            Assert.Contains("T-900", browser.Html);
            Assert.Contains("County Landfill", browser.Html);
            Assert.Contains("$112.50", browser.Html);

            // Service type RO's description and a 20 YD roll-off on the barn site; the work order
            // row below uses the same service number 1 on site 1.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CD05 (CD05_CODE, CD05_DESC) VALUES ('RO', 'Roll-off')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_TYPE) VALUES (1201, 1, 1, 1, 20, 'YD', 'RO')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('DEL', 'Delivery')");
            // Scheduled two days ahead under work order 5521; its reference text is expected back
            // on the page.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO RM03U (RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_WONU, RM03U_QTY, RM03U_ACTV, RM03U_REFN) VALUES (1201, 1, 1, @p0, 5521, 1, 'DEL', 'Gate code 4411')", System.DateTime.Today.AddDays(2));
            browser.Get("WorkOrders.aspx");
            Assert.Equal("My Work Orders", browser.Title);
            Assert.Contains("Location 1: 40 Barn Road", browser.Html);
            // Matching >5521< checks the number as a whole cell's text rather than as part of a
            // longer number.
            Assert.Contains(">5521<", browser.Html);
            Assert.Contains("Gate code 4411", browser.Html);

            // The company takes online bin orders (web terms in force), but the order is behind its maps licence
            // (WS_OnlineBin.OnlineBinEnabled/GetCompanies -> ValidGoogleKey, GOOGLEDATEKEY), which it does not hold:
            // the portal offers no order and refuses one asked for by address.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CONTLEGALSETUP (CONTLEGALSETUP_TEXT, CONTLEGALSETUP_WEB, CONTLEGALSETUP_EFFD) VALUES ('Rental terms', 1, @p0)", System.DateTime.Today.AddDays(-1));
            browser.Get("Services.aspx");
            Assert.Equal("My Services", browser.Title);
            Assert.Contains("Location 1: 40 Barn Road", browser.Html);
            Assert.Contains("Roll-off", browser.Html);
            Assert.DoesNotContain("btnOrderTempService", browser.Html);
            Assert.DoesNotContain("btnBinOrder", browser.Html);
            Assert.DoesNotContain("TempServiceSiteAddress.aspx", loginPage);
            // Browser turns an error response into InvalidOperationException whose message keeps
            // the page text from the word Exception on, where the portal's refusal appears.
            var refused = Assert.Throws<System.InvalidOperationException>(() => browser.Get("OnlineBin/TempServiceSiteAddress.aspx"));
            Assert.Contains("Online ordering is not enabled.", refused.Message);

            // Behind that check: the test begins where the customer has pressed "Order bin" on the barn location
            // (Services.OrderBin for site 1), and orders the company's 20 yd roll-off offered in the location's zone.
            _host.Execute("MELTEREN_WT_COMP", "UPDATE CM03 SET CM03_DEFPC = 1 WHERE CM03_CUST = 1201");
            // The barn site is made active and given coordinates; its zone Z1 is the one PCZONE
            // ties to the delivery and removal rates.
            _host.Execute("MELTEREN_WT_COMP", "UPDATE CM04 SET CM04_STAT = 'ON', CM04_LATT = 45.45, CM04_LONG = -75.7 WHERE CM04_CUST = 1201 AND CM04_SITE = 1");
            _host.Execute("MELTEREN_WT_COMP", "UPDATE CM12 SET CM12_INVN = 'A' WHERE CM12_CODE = 'DEL'");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_INVN) VALUES ('REM', 'Removal', 'U')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CD16 (CD16_CODE, CD16_DESC) VALUES ('R20', 'Roll-off bin')");
            // Service RO maps to container type R20, listed in size 20 YD with quantity 3.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO RM00B (RM00B_SERV, RM00B_CONT) VALUES ('RO', 'R20')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CD16I (CD16I_TYPE, CD16I_SIZE, CD16I_UOM, CD16I_QTY, CD16I_GENERIC) VALUES ('R20', 20, 'YD', 3, 1)");
            // Seven days are included and each further day costs 10.00; delivery is 150.00 and
            // removal 120.00, the former being the $150.00 on the container list.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO PC02 (PC02_ID, PC02_PCID, PC02_SERVICE, PC02_SIZE, PC02_UOM, PC02_DEMDAYS, PC02_DEMRATE) VALUES (10, 1, 'RO', 20, 'YD', 7, 10.00)");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO PC03 (PC03_ID, PC03_PCSID, PC03_ACTIVITY, PC03_RATE) VALUES (100, 10, 'DEL', 150.00), (101, 10, 'REM', 120.00)");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO PCZONE (PCZONE_ZONE, PCZONE_PC03LINK) VALUES ('Z1', 100), ('Z1', 101)");
            // Counter rows for work order and call log numbers; the two work orders expected after
            // checkout are 7001 and 7002.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO SY00 (SY00_TYPE, SY00_LAST) VALUES ('WO_NUMB', 7001), ('CALL_LOG', 1)");
            // DEM is the code the demurrage charge is stored under in MT02.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO MT00 (MT00_CODE, MT00_SURCHRG) VALUES ('DEM', 2)");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO SY00 (SY00_TYPE, SY00_LAST) VALUES ('MISCNEXT', 40)");
            // The copy is written into the served folder, so its server script compiles into a
            // page with the same code behind, and calling OrderBin(1) once loading completes sends
            // the request into the container list.
            string services = File.ReadAllText(Path.Combine(_host.PortalPath, "Services.aspx"));
            File.WriteAllText(Path.Combine(_host.PortalPath, "OrderBinBehindCheck.aspx"), services.Replace("<!DOCTYPE html>",
                "<script runat=\"server\">protected override void OnLoadComplete(System.EventArgs e) { base.OnLoadComplete(e); OrderBin(1); }</script>\n<!DOCTYPE html>"));
            browser.Get("OrderBinBehindCheck.aspx");
            Assert.Equal("Container List", browser.Title);
            Assert.Contains("40 Barn Road", browser.Html);
            Assert.Contains("$150.00", browser.Html);
            // The grid's select button has a generated name, found in the HTML and posted as the
            // pressed button.
            browser.Post(Regex.Match(browser.Html, @"name=""(gvContainers\$[^""]*btnSelect)""").Groups[1].Value);
            Assert.Equal("Container Detail", browser.Title);
            // Drop-off three days ahead and pick-up twelve days ahead, in the format the page's
            // date fields are posted in.
            string dropOff = System.DateTime.Today.AddDays(3).ToString("M/d/yyyy"), pickUp = System.DateTime.Today.AddDays(12).ToString("M/d/yyyy");
            browser.Post("btnCheckout", "txtDropOffDate", dropOff, "txtPickUpDate", pickUp);
            Assert.Equal("Check out", browser.Title);
            // With 150.00 delivery, 120.00 removal and 3 days at 10.00, the order comes to 150.00
            // + 120.00 + 30.00 = 300.00.
            Assert.Contains("Demurrage (3 days @ 10.00)", browser.Html);
            Assert.Contains("$300.00", browser.Html);
            // The second checkout press posts with the agreement box ticked.
            browser.Post("btnCheckout", "chkAgree", "on");
            Assert.Equal("Invoice Receipt", browser.Title);
            // The demurrage is stored for customer 1201, site 1 as 3 × 10.00 = 30.00, which
            // Execute returns as a decimal.
            Assert.Equal(30.00m, _host.Execute("MELTEREN_WT_COMP", "SELECT MT02_AMNT FROM MT02 WHERE MT02_CUST = 1201 AND MT02_SITE = 1 AND MT02_CODE = 'DEM'"));
            // ../ climbs out of the folder the checkout pages are served from.
            browser.Get("../WorkOrders.aspx");
            Assert.Contains(">7001<", browser.Html);
            Assert.Contains(">7002<", browser.Html);
            browser.Get("MyProfilePage.aspx");
            Assert.Equal("My Profile", browser.Title);
            // Reminder question 3 with a new answer replaces the ones given at registration.
            browser.Post("btnReminder", "ddlReminder", "3", "txtAnswer", "Miller");
            Assert.Contains("Your reminder question and answer have been updated successfully.", browser.Html);
            // The contact grid's add link posts back through script; its control name is taken
            // from the HTML-encoded __doPostBack call.
            string add = Regex.Match(browser.Html, @"__doPostBack\(&#39;(gvContactInformation\$[^&]*lnkAdd)&#39;").Groups[1].Value;
            // With no button, the postback is named through __EVENTTARGET, and the new contact's
            // fields share the link's name prefix, with lnkAdd swapped for each field's suffix.
            browser.Post(null, "__EVENTTARGET", add, Regex.Replace(add, "lnkAdd$", "txtNewFirstName"), "Dana", Regex.Replace(add, "lnkAdd$", "txtNewLastName"), "Hill",
                Regex.Replace(add, "lnkAdd$", "txtNewEmailAddress"), "dana@hillside.test");
            Assert.Contains("dana@hillside.test", browser.Html);
        }

        [Fact]
        public void LoginTurnsAwayAnUnregisteredOrMalformedEmail()
        {
            var browser = new Browser(_host.PortalUrl);
            browser.Get("Login.aspx");
            // An address never registered on this host returns to the login page with a notice.
            browser.Post("btnLogin", "txtLoginEmailAddress", "nobody@hillside.test", "txtLoginPassword", "Tr4ctor!");
            Assert.Equal("Login", browser.Title);
            Assert.Contains("This Email has not been registered yet.", browser.Html);
            // An address not in email form is refused with a different message.
            browser.Post("btnLogin", "txtLoginEmailAddress", "not-an-address", "txtLoginPassword", "Tr4ctor!");
            Assert.Contains("Email address is not valid", browser.Html);
        }
    }
}
