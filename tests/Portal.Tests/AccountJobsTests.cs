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
            _host.Execute(Company, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY, CM03_CUSTTYPE) VALUES (@p0, @p1, '7 Mill Road', 'Brookfield', 'K')", customer, "Customer " + customer);
            _host.Execute(Company, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY) VALUES (@p0, 1, 'Yard', '9 Mill Road', 'Brookfield')", customer);
            _host.Execute(Company, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_TYPE) VALUES (@p0, 1, 1, 1, 6, 'YD', 'FL')", customer);
            AddInvoice(customer, invoice, amount);
            var browser = new Browser(_host.PortalUrl);
            browser.Get("Login.aspx");
            browser.Post("btnRegister", "txtNewRegiEmailAddress", email, "txtNewRegiConfirmEmailAddress", email, "txtNewRegiPW", "Tr4ctor!", "txtNewRegiPW2", "Tr4ctor!",
                "ddlReminder", "2", "txtNewRegiAnswer", "Rex", "txtAccountNumb", customer.ToString(), "txtInvoiceNumb", "WT" + invoice, "txtInvoiceAmount", amount.ToString("0.00"));
            browser.Post("btnLogin", "txtLoginEmailAddress", email, "txtLoginPassword", "Tr4ctor!");
            Assert.Equal("My Account", browser.Title);
            return browser;
        }

        private void AddInvoice(int customer, string invoice, decimal amount)
        {
            _host.Execute(Company, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (@p0, 0, @p1, @p2, @p3)", customer, invoice, DateTime.Today.AddDays(-5), amount);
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
            _host.Execute(Company, "INSERT INTO CSUB02 VALUES " + string.Join(", ", parameters.Select((value, i) => "(" + subset + ", '" + i + "', '" + value + "')")));
            _host.Execute(Company, "INSERT INTO ANN01 (ANN01_SUBJECT, ANN01_DETAIL, ANN01_WEB, ANN01_ADTE) VALUES ('Holiday pickup', 'No pickups on Monday; collected Tuesday.', 1, @p0)", DateTime.Today.AddDays(-1));
            _host.Execute(Company, "INSERT INTO ANN02 (ANN02_LINK, ANN02_SUBSETLINK) SELECT ANN01_ID, @p0 FROM ANN01 WHERE ANN01_SUBJECT = 'Holiday pickup'", subset);

            Browser browser = SignIn(1301, "shop@corner.test", "0000005101", 95.00m);
            Assert.Contains("Announcements (1)", browser.Html);
            browser.Get("Announcements.aspx");
            Assert.Contains("Holiday pickup", browser.Html);
            Assert.Contains("No pickups on Monday; collected Tuesday.", browser.Html);
            browser.Get("AccountOverview.aspx");
            Assert.DoesNotContain("Announcements (1)", browser.Html);
        }

        [Fact]
        public void PayNowChargesTheCardThroughTheGatewayAndRecordsThePayment()
        {
            Browser browser = SignIn(1302, "bakery@corner.test", "0000005201", 120.00m);
            string year = (DateTime.Today.Year + 1).ToString();
            string[] card = { "ddlCardType", "VI", "txtCardNumber", "4111111111111111", "ddlExpirationMonth", "12", "ddlExpirationYear", year.Substring(2), "txtCVV2", "123",
                "txtFirstName", "Ada", "txtLastName", "Baker", "txtAddress", "7 Mill Road", "txtCity", "Brookfield", "ddlState", "ON", "txtZip", "K1A0B1" };
            browser.Get("BillAndPayments.aspx");
            browser.Post("btnPay");
            Assert.Equal("Pay Now", browser.Title);
            browser.Post("btnPay", card);
            Assert.Equal("Payment Receipt", browser.Title);
            Assert.Contains("TRUE - A", browser.Html);
            Assert.Equal(120.00m, _host.Execute(Company, "SELECT DM01P_AMNT FROM DM01P JOIN DM01 ON DM01_ID = DM01P_LINK WHERE DM01_INVC = '0000005201' AND DM01P_TYPE = 'P'"));

            // Over the gateway's limit the card is declined and nothing is paid.
            AddInvoice(1302, "0000005202", PortalHost.GatewayLimit + 500m);
            browser.Get("BillAndPayments.aspx");
            browser.Post("btnPay");
            browser.Post("btnPay", card);
            Assert.Equal("Payment Declined", browser.Title);
            Assert.Contains("declined: amount over limit", browser.Html);
            Assert.Null(_host.Execute(Company, "SELECT DM01P_AMNT FROM DM01P JOIN DM01 ON DM01_ID = DM01P_LINK WHERE DM01_INVC = '0000005202'"));
            Assert.Equal(2, Convert.ToInt32(_host.Execute(Company, "SELECT COUNT(*) FROM CCLOG WHERE CCLOG_CUST = 1302")));
        }
    }
}
