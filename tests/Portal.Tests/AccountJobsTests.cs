/*
 * End-to-end portal tests. Each test inserts customer, invoice, ticket and setting rows straight
 * into the WT company database (or MELTEREN_DATA) through PortalHost.Execute. It then drives the
 * site with a Browser that gets pages and posts named buttons with field-value pairs, and asserts
 * on page titles, HTML fragments, PDF text and the rows the site writes. SignIn and AddInvoice
 * provide the common setup, and AssertPdf performs every PDF check. Tests in the "portal"
 * collection share the database, so each test uses its own customer, invoice and ticket numbers,
 * and shared setup such as the default SY05 row and facility LF2 is added only when missing.
 */
using System;
using System.Linq;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The account pages a signed-in customer of company WT reaches after the overview: announcements
    /// for the customer's subset, paying invoices by card, and the PDFs and attachments of the lists.
    /// </summary>
    [Collection("portal")]
    public class AccountJobsTests
    {
        private const string Company = "MELTEREN_WT_COMP";
        private readonly PortalHost _host;

        public AccountJobsTests(PortalHost host)
        {
            _host = host;
        }

        /// <summary>A customer with a site, a service and an open invoice registers on the portal and signs in.</summary>
        private Browser SignIn(int customer, string email, string invoice, decimal amount)
        {
            // Customer type K is the one chosen by the announcement test's subset.
            _host.Execute(Company, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_CUSTTYPE) VALUES (@p0, @p1, '7 Mill Road', 'Brookfield', 'K')", customer, "Customer " + customer);
            _host.Execute(Company, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY) VALUES (@p0, 1, 'Yard', '9 Mill Road', 'Brookfield')", customer);
            _host.Execute(Company, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_TYPE) VALUES (@p0, 1, 1, 1, 6, 'YD', 'FL')", customer);
            // The invoice is added before registering because the registration form below is
            // filled with this invoice's number and amount.
            AddInvoice(customer, invoice, amount);
            var browser = new Browser(_host.PortalUrl);
            browser.Get("Login.aspx");
            // The invoice number is posted with the WT company prefix, and the amount is posted
            // with two decimals, e.g. 95.00m becomes "95.00".
            browser.Post("btnRegister", "txtNewRegiEmailAddress", email, "txtNewRegiConfirmEmailAddress", email, "txtNewRegiPW", "Tr4ctor!", "txtNewRegiPW2", "Tr4ctor!",
                "ddlReminder", "2", "txtNewRegiAnswer", "Rex", "txtAccountNumb", customer.ToString(), "txtInvoiceNumb", "WT" + invoice, "txtInvoiceAmount", amount.ToString("0.00"));
            // Login reuses the password just registered, and OpenAccountWithItsInvoice logs in
            // with the same one.
            browser.Post("btnLogin", "txtLoginEmailAddress", email, "txtLoginPassword", "Tr4ctor!");
            Assert.Equal("My Account", browser.Title);
            return browser;
        }

        private void AddInvoice(int customer, string invoice, decimal amount, int site = 0)
        {
            // The invoice is dated five days back. The site defaults to 0, the customer's own
            // billing, and is bound as @p4 although it is the last argument.
            _host.Execute(Company, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT, DM01_PBLE) VALUES (@p0, @p4, @p1, @p2, @p3, ' ')", customer, invoice, DateTime.Today.AddDays(-5), amount, site);
            // The invoice line is found by invoice number alone, so each invoice number may be
            // added only once across all tests, or the line would be copied onto every match.
            _host.Execute(Company, "INSERT INTO DM05A (DM05A_LINK, DM05A_DESC, DM05A_AMNT) SELECT DM01_ID, 'Front load 6 yd', DM01_AMOUNT FROM DM01 WHERE DM01_INVC = @p0", invoice);
        }

        [Fact]
        public void AnnouncementForTheCustomersSubsetShowsOnTheOverviewAndItsPage()
        {
            // A subset as the program saves it: every parameter, customer type K chosen, nothing else.
            _host.Execute(Company, "INSERT INTO CSUB01 (CSUB01_NAME, CSUB01_USER, CSUB01_DATE, CSUB01_OWN, CSUB01_ACTIVE) VALUES ('K customers', 'ADMIN', GETDATE(), 1, 1)");
            int subset = Convert.ToInt32(_host.Execute(Company, "SELECT CSUB01_ID FROM CSUB01 WHERE CSUB01_NAME = 'K customers'"));
            string[] parameters = ("False|1/1/2020|1/1/2020|False|1/1/2020||||||False|1/1/2020|1/1/2020|||0|0|||0|0|||0|0|||||||||||K||||False|1/1/2020|1/1/2020|False|1/1/2020|"
                + "False|1/1/2020|1/1/2020|False|1/1/2020|||||False|0|False|0|False|0|False|0|False|1/1/2020|1/1/2020|False|1/1/2020|1/1/2020|||||0|0||0|0|0|0|False|1/1/2020|1/1/2020|"
                + "False|False|False|False|0|False|0|False|0").Split('|');
            // This builds one multi-row INSERT with one row per value: (subset id, position as
            // text, value). Each row is keyed by its position in the list, so the values' order
            // matters.
            _host.Execute(Company, "INSERT INTO CSUB02 VALUES " + string.Join(", ", parameters.Select((value, i) => "(" + subset + ", '" + i + "', '" + value + "')")));
            // Dated yesterday and marked for the web. ANN02 ties the announcement to the subset,
            // not to a customer.
            _host.Execute(Company, "INSERT INTO ANN01 (ANN01_SUBJECT, ANN01_DETAIL, ANN01_WEB, ANN01_ADTE) VALUES ('Holiday pickup', 'No pickups on Monday; collected Tuesday.', 1, @p0)", DateTime.Today.AddDays(-1));
            _host.Execute(Company, "INSERT INTO ANN02 (ANN02_LINK, ANN02_SUBSETLINK) SELECT ANN01_ID, @p0 FROM ANN01 WHERE ANN01_SUBJECT = 'Holiday pickup'", subset);

            Browser browser = SignIn(1301, "shop@corner.test", "0000005101", 95.00m);
            // The customer falls in the subset, so the overview counts one announcement.
            Assert.Contains("Announcements (1)", browser.Html);
            browser.Get("Announcements.aspx");
            Assert.Contains("Holiday pickup", browser.Html);
            Assert.Contains("No pickups on Monday; collected Tuesday.", browser.Html);
            browser.Get("AccountOverview.aspx");
            // After the announcement page has been opened, the overview no longer shows the count
            // of one.
            Assert.DoesNotContain("Announcements (1)", browser.Html);
        }

        /// <summary>The Pay Now form filled with a card the gateway approves.</summary>
        private static readonly string[] Card = { "ddlCardType", "VI", "txtCardNumber", "4111111111111111", "ddlExpirationMonth", "12", "ddlExpirationYear", (DateTime.Today.Year + 1).ToString().Substring(2), "txtCVV2", "123",
            "txtFirstName", "Ada", "txtLastName", "Baker", "txtAddress", "7 Mill Road", "txtCity", "Brookfield", "ddlState", "ON", "txtZip", "K1A0B1" };

        [Fact]
        public void PayNowChargesTheCardThroughTheGatewayAndRecordsThePayment()
        {
            Browser browser = SignIn(1302, "bakery@corner.test", "0000005201", 120.00m);
            browser.Get("BillAndPayments.aspx");
            // The first btnPay on the bills page leads to the Pay Now form; the second one posts
            // that form with the card fields.
            browser.Post("btnPay");
            Assert.Equal("Pay Now", browser.Title);
            browser.Post("btnPay", Card);
            Assert.Equal("Payment Receipt", browser.Title);
            Assert.Contains("TRUE - A", browser.Html);
            // An approved charge writes a DM01P row of type P for the invoice's full 120.00.
            Assert.Equal(120.00m, _host.Execute(Company, "SELECT DM01P_AMNT FROM DM01P JOIN DM01 ON DM01_ID = DM01P_LINK WHERE DM01_INVC = '0000005201' AND DM01P_TYPE = 'P'"));

            // Over the gateway's limit the card is declined and nothing is paid.
            AddInvoice(1302, "0000005202", PortalHost.GatewayLimit + 500m);
            browser.Get("BillAndPayments.aspx");
            browser.Post("btnPay");
            browser.Post("btnPay", Card);
            Assert.Equal("Payment Declined", browser.Title);
            Assert.Contains("declined: amount over limit", browser.Html);
            // There is no DM01P row at all, so Execute returns null.
            Assert.Null(_host.Execute(Company, "SELECT DM01P_AMNT FROM DM01P JOIN DM01 ON DM01_ID = DM01P_LINK WHERE DM01_INVC = '0000005202'"));
            // Both attempts, the approved one and the declined one, are logged in CCLOG under
            // customer 1302.
            Assert.Equal(2, Convert.ToInt32(_host.Execute(Company, "SELECT COUNT(*) FROM CCLOG WHERE CCLOG_CUST = 1302")));
        }

        /// <summary>
        /// Signs in to a login that holds several accounts and opens one (company-customer-site): its balance, My Invoices
        /// and invoice PDF show its own invoice, not the other account's.
        /// </summary>
        private Browser OpenAccountWithItsInvoice(string email, string account, string balance, string invoice, string otherInvoice)
        {
            // A new Browser starts a fresh session, so logging in to a login that holds several
            // accounts stops at the account picker.
            var browser = new Browser(_host.PortalUrl);
            browser.Get("Login.aspx");
            browser.Post("btnLogin", "txtLoginEmailAddress", email, "txtLoginPassword", "Tr4ctor!");
            Assert.Equal("Select Account", browser.Title);
            // Account values read company-customer-site, e.g. WT-1306-2 for customer 1306's site
            // 2.
            browser.Post("btnGo", "ddlAccounts", account);
            Assert.Contains("<span id=\"lblBalance\">" + balance + "</span>", browser.Html);
            browser.Get("BillAndPayments.aspx");
            Assert.Contains(invoice, browser.Html);
            Assert.DoesNotContain(otherInvoice, browser.Html);
            AssertPdf(browser, "Handlers/DownloadHandler.ashx?method=generateInvoiceStream&invoiceNumber=" + invoice, invoice);
            return browser;
        }

        /// <summary>Pays the open account's invoices in full by card; its overview then shows that payment, of today, as the last.</summary>
        private static void PayAllAndSeeLastPayment(Browser browser, string lastPayment)
        {
            browser.Get("/BillAndPayments.aspx");
            browser.Post("btnPay");
            browser.Post("btnPay", Card);
            Assert.Equal("Payment Receipt", browser.Title);
            browser.Get("/AccountOverview.aspx");
            // The received date is expected as today's date in the current culture's short date
            // format.
            Assert.Contains("<span id=\"lblLastPayment\">" + lastPayment + "</span> received <span id=\"lblReceivedDate\">" + DateTime.Today.ToShortDateString() + "</span>", browser.Html);
        }

        [Fact]
        public void CustomerAccountAndALocationBilledOnItsOwnEachListPayAndPrintTheirOwnInvoices()
        {
            // The customer is billed at site 0; its depot (location 2) is billed on its own and added to the same login. Their invoice PDFs print in the company's default format (SY05).
            _host.Execute(Company, "INSERT INTO SY05 (SY05_DEFAULT) SELECT 1 WHERE NOT EXISTS (SELECT 1 FROM SY05 WHERE SY05_DEFAULT = 1)");
            _host.Execute(Company, "UPDATE SY05 SET SY05_TYPE = 'STD' WHERE SY05_DEFAULT = 1");
            Browser browser = SignIn(1306, "deli@corner.test", "0000005601", 75.00m);
            _host.Execute(Company, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY) VALUES (1306, 2, 'Depot', '88 Dock Road', 'Brookfield')");
            // Invoice 5602 for 58.20 is billed to site 2, so it belongs to account WT-1306-2, not
            // to the customer's site-0 account.
            AddInvoice(1306, "0000005602", 58.20m, 2);
            browser.Get("MyProfilePage.aspx");
            // The depot's account is added to the same login by its WT-prefixed invoice number and
            // its total.
            browser.Post("btnAddAccount", "txtInvoiceNumb", "WT0000005602", "txtInvoiceTotal", "58.20");
            Assert.Contains("Your Account has been added.", browser.Html);

            // Site 0 shows a balance of $75.00 and lists invoice 5601 only.
            browser = OpenAccountWithItsInvoice("deli@corner.test", "WT-1306-0", "$75.00", "0000005601", "0000005602");
            PayAllAndSeeLastPayment(browser, "75.00");
            // The same day one payment spread over two invoices: the last payment is its total, not one invoice's share.
            AddInvoice(1306, "0000005603", 145.75m);
            AddInvoice(1306, "0000005604", 60.40m);
            PayAllAndSeeLastPayment(browser, "206.15");
            // 75.00 + 206.15 = 281.15 paid so far, while site 2's 58.20 is still open.
            Assert.Equal(281.15m, _host.Execute(Company, "SELECT SUM(DM01P_AMNT) FROM DM01P JOIN DM01 ON DM01_ID = DM01P_LINK WHERE DM01_CUST = 1306"));
            // The site-2 account then shows and pays only its own 58.20.
            PayAllAndSeeLastPayment(OpenAccountWithItsInvoice("deli@corner.test", "WT-1306-2", "$58.20", "0000005602", "0000005601"), "58.20");
        }

        /// <summary>A closed weigh ticket of facility LF2 (in this company) for the customer, 2.5 t of concrete, with its disposal ticket LM02 not yet invoiced.</summary>
        private int AddWeighTicket(int customer, int number)
        {
            // The ticket is inbound, closed, dated two days back, and belongs to facility LF2.
            _host.Execute(Company, "INSERT INTO LF05H (LF05H_NUMB, LF05H_FCTY, LF05H_CUST, LF05H_INBOUND, LF05H_DTEI, LF05H_CLOSED) VALUES (@p0, 'LF2', @p1, 1, @p2, 1)", number, customer, DateTime.Today.AddDays(-2));
            int ticket = Convert.ToInt32(_host.Execute(Company, "SELECT LF05H_ID FROM LF05H WHERE LF05H_NUMB = @p0", number));
            // One line: 14500 in, 12000 out, billed as 2.5 TN of material CND at 38, which gives
            // 95.00.
            _host.Execute(Company, "INSERT INTO LF05D (LF05D_LINK, LF05D_MATL, LF05D_WEII, LF05D_WEIO, LF05D_BQTY, LF05D_BUOM, LF05D_RATE, LF05D_TOT) VALUES (@p0, 'CND', 14500, 12000, 2.5, 'TN', 38, 95.00)", ticket);
            // LM02 carries the same number as text and points at the line through LM02_LF05ID. It
            // is selected from LF05D by ticket, and the ticket holds exactly one line.
            _host.Execute(Company, "INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_MATL, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_CUST, LM02_SITE, LM02_OWN, LM02_LF05ID) "
                + "SELECT @p0, 'LF2', @p1, 'CND', 2.5, 'TN', 95.00, @p2, 0, 1, LF05D_ID FROM LF05D WHERE LF05D_LINK = @p3", number.ToString(), DateTime.Today.AddDays(-2), customer, ticket);
            return ticket;
        }

        /// <summary>Opens a handler's PDF, which shows each of the texts.</summary>
        private static void AssertPdf(Browser browser, string url, params string[] texts)
        {
            browser.Get(url);
            // A PDF file starts with the %PDF header.
            Assert.StartsWith("%PDF", browser.Html);
            foreach (string text in texts)
                Assert.Contains("(" + text + ")", browser.Html);
        }

        private void AddFacility()
        {
            // Two tests use facility LF2, so a later call finds the LM01 row and returns without
            // inserting again.
            if (_host.Execute(Company, "SELECT LM01_NAME FROM LM01 WHERE LM01_DSTE = 'LF2'") != null) return;
            _host.Execute(Company, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME) VALUES ('LF2', 'Ridge Transfer')");
            _host.Execute(Company, "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('CND', 'Concrete')");
            _host.Execute(Company, "INSERT INTO LM09 (LM09_FACILITY, LM09_WFACILITY, LM09_CODE) VALUES ('LF2', 'LF2', 'WT')");
        }

        [Fact]
        public void InvoiceAndWorkOrderPdfsHoldTheAccountsRows()
        {
            // The company's invoice print format (its default SY05 row).
            _host.Execute(Company, "INSERT INTO SY05 (SY05_DEFAULT) SELECT 1 WHERE NOT EXISTS (SELECT 1 FROM SY05 WHERE SY05_DEFAULT = 1)");
            // The message line set here is one of the texts the invoice PDF must show.
            _host.Execute(Company, "UPDATE SY05 SET SY05_TYPE = 'STD', SY05_MSG1 = 'Thank you for your business' WHERE SY05_DEFAULT = 1");
            Browser browser = SignIn(1303, "garage@corner.test", "0000005301", 64.00m);
            AssertPdf(browser, "Handlers/DownloadHandler.ashx?method=generateInvoiceStream&invoiceNumber=0000005301", "0000005301", "Customer 1303", "Thank you for your business");

            // A logged call-in on the yard: the work order PDF of its log id.
            _host.Execute(Company, "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('EXT', 'Extra lift')");
            // A call-in dated tomorrow with log id 9301. The page links to its work order by that
            // id, and the PDF shows its reference and the CM12 description of activity code EXT.
            _host.Execute(Company, "INSERT INTO RM03U (RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_WONU, RM03U_QTY, RM03U_ACTV, RM03U_REFN, RM03U_LOGID) VALUES (1303, 1, 1, @p0, 5533, 1, 'EXT', 'Behind the shed', 9301)", DateTime.Today.AddDays(1));
            browser.Get("/WorkOrders.aspx");
            Assert.Contains("WorkOrder.ashx?logID=9301", browser.Html);
            AssertPdf(browser, "/Handlers/WorkOrder.ashx?logID=9301", "Behind the shed", "Extra lift");
        }

        [Fact]
        public void DisposalTicketPdfIsTheFacilitysWeighTicket()
        {
            AddFacility();
            Browser browser = SignIn(1304, "mason@corner.test", "0000005401", 30.00m);
            AddWeighTicket(1304, 7301);
            browser.Get("DisposalTickets.aspx");
            Assert.Contains("Ridge Transfer", browser.Html);
            // The HTML encodes the link's & as &amp;, while the request below uses the plain &.
            Assert.Contains("Handlers/DisposalTicket.ashx?disposalFacility=LF2&amp;ticketNumber=7301", browser.Html);
            AssertPdf(browser, "Handlers/DisposalTicket.ashx?disposalFacility=LF2&ticketNumber=7301", "7301", "Ridge Transfer");
        }

        [Fact]
        public void WeighItCustomerListsTicketsWithTheirPdfAndAttachments()
        {
            AddFacility();
            // A scale-house (WeighIT) company: its customers see their weigh tickets, not disposal tickets.
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_HWR = '010' WHERE SY03_CODE = 'WT'");
            try
            {
                Browser browser = SignIn(1305, "quarry@corner.test", "0000005501", 40.00m);
                int ticket = AddWeighTicket(1305, 7401);
                // The attachment is stored as the bytes of a short ASCII text, so the handler's
                // response body can be compared as a string.
                _host.Execute(Company, "INSERT INTO IM03LF (IM03LF_TKID, IM03LF_NAME, IM03LF_FILE) VALUES (@p0, 'C:\\Scale\\load7401.txt', @p1)", ticket, System.Text.Encoding.ASCII.GetBytes("load photo 7401"));
                browser.Get("MyTickets.aspx");
                Assert.Equal("My Tickets", browser.Title);
                Assert.Contains(">7401<", browser.Html);
                Assert.Contains("Handlers/TicketAttachments.ashx?ticketId=" + ticket + "&amp;", browser.Html);
                AssertPdf(browser, "Handlers/DownloadHandler.ashx?method=generateTicketStream&ticketID=" + ticket, "7401", "Concrete");
                // The facility name goes into the query with + in place of its space.
                browser.Get("/Handlers/TicketAttachments.ashx?ticketId=" + ticket + "&ticketNumber=7401&disposalFacility=Ridge+Transfer");
                Assert.Equal("load photo 7401", browser.Html);
            }
            finally
            {
                _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_HWR = '100' WHERE SY03_CODE = 'WT'");
            }
        }
    }
}
