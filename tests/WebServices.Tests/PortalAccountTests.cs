/*
 * Registers portal accounts against invoices seeded in WT's company database, then checks what
 * Login answers. Each test uses its own customer number and email address on the shared host.
 */
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class PortalAccountTests
    {
        private const string Asmx = "TxWebService/WS_OPRegistration.asmx";
        private const string Ns = "http://www.melteren.example/";
        private readonly HostFixture _host;

        public PortalAccountTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void RegisteredAccountLogsInWithItsPasswordOnly()
        {
            // The registration below names customer 1201 and sends invoice WT0000004711 for
            // 182.50, which is company code WT in front of this row's invoice number, plus this
            // row's amount.
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1201, 'Hillside Farm')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (1201, 0, '0000004711', '2026-11-02', 182.50)");

            string registered = (string)_host.Call(Asmx, Ns, "Register", "sEmailAddress", "farm@hillside.test", "sPassword", "Tr4ctor!",
                "sRemindQuestion", "2", "sAnswer", "Rex", "sAccountNum", "1201", "sInvoiceNumb", "WT0000004711", "sInvoiceAmount", "182.50",
                "sHeader", "", "sFooter", "");

            // No mail server is set up, so the welcome mail is not sent ('0'), but the account is stored.
            Assert.Equal("0", registered);
            // Login answers '1' for the right password and '0' for the same password with
            // different letter case, so the comparison is case-sensitive. It answers '2' for an
            // address with no account.
            Assert.Equal("1", (string)_host.Call(Asmx, Ns, "Login", "sEmailAddress", "farm@hillside.test", "sPassword", "Tr4ctor!"));
            Assert.Equal("0", (string)_host.Call(Asmx, Ns, "Login", "sEmailAddress", "farm@hillside.test", "sPassword", "tr4ctor!"));
            Assert.Equal("2", (string)_host.Call(Asmx, Ns, "Login", "sEmailAddress", "nobody@hillside.test", "sPassword", "Tr4ctor!"));
        }

        [Fact]
        public void AccountKeepsItsWholePasswordWhenItsEmailChanges()
        {
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1202, 'Brookside Dairy')");
            _host.Execute("MELTEREN_WT_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (1202, 0, '0000004712', '2026-11-02', 64.00)");
            Assert.Equal("0", (string)_host.Call(Asmx, Ns, "Register", "sEmailAddress", "milk@brookside.test", "sPassword", "Blue-Bin7",
                "sRemindQuestion", "2", "sAnswer", "Rex", "sAccountNum", "1202", "sInvoiceNumb", "WT0000004712", "sInvoiceAmount", "64.00",
                "sHeader", "", "sFooter", ""));

            // UpdateEmail's own answer is not checked; the test only needs the new address to log
            // in with the unchanged password.
            _host.Call(Asmx, Ns, "UpdateEmail", "sCompCode", "WT", "sOldEmail", "milk@brookside.test", "sNewEmail", "office@brookside.test", "sHeader", "", "sFooter", "");

            Assert.Equal("1", (string)_host.Call(Asmx, Ns, "Login", "sEmailAddress", "office@brookside.test", "sPassword", "Blue-Bin7"));
        }
    }
}
