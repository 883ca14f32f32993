/*
 * Integration test for the portal's disposal ticket list. It seeds a facility, a material and four
 * tickets that differ in amount, date and customer, asks for customer 1300 with a two-month offset
 * and expects back only the one ticket that has a charge and falls inside the period, with
 * facility and material shown by name.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class DisposalTicketTests
    {
        private readonly HostFixture _host;

        public DisposalTicketTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void PortalListsTheCustomersPricedTicketsOfThePeriod()
        {
            const string db = "MELTEREN_WT_COMP";
            // System settings row with SY05_PRTZERO at 0; under it the ticket with a 0.00 amount
            // is expected to be left out.
            _host.Execute(db, "INSERT INTO SY05 (SY05_DEFAULT, SY05_PRTZERO) VALUES (1, 0)");
            _host.Execute(db, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME) VALUES ('LF1', 'County Landfill')");
            _host.Execute(db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC) VALUES ('MSW', 'Mixed waste')");
            // Maps facility LF1 to W1 for company WT.
            _host.Execute(db, "INSERT INTO LM09 (LM09_FACILITY, LM09_WFACILITY, LM09_CODE) VALUES ('LF1', 'W1', 'WT')");
            // One insert reused for every ticket: @p0 is the number, @p1 the date, @p2 the billed
            // quantity, @p3 the amount and @p4 the customer, all at site 0.
            string insert = "INSERT INTO LM02 (LM02_NUMB, LM02_DSTE, LM02_DATE, LM02_MATL, LM02_BQTY, LM02_BUOM, LM02_BAMT, LM02_CUST, LM02_SITE) VALUES (@p0, 'LF1', @p1, 'MSW', @p2, 'TON', @p3, @p4, 0)";
            // Dates are set relative to today so the window holds on any run; this ticket is 3
            // days old and well inside a 2-month offset.
            _host.Execute(db, insert, "T-900", DateTime.Today.AddDays(-3), 2.5m, 112.50m, 1300);
            _host.Execute(db, insert, "T-901", DateTime.Today.AddDays(-2), 1.0m, 0.00m, 1300);   // no charge: left out
            _host.Execute(db, insert, "T-902", DateTime.Today.AddMonths(-4), 1.0m, 45.00m, 1300); // before the period
            _host.Execute(db, insert, "T-903", DateTime.Today.AddDays(-1), 1.0m, 45.00m, 1301);   // other customer

            DataTable tickets = HostFixture.Table(_host.Call("WSDisposal/WS_DisposalTicket.asmx", "http://www.melteren.example",
                "GetDisposalTicketList", "sLoginComp", "WT", "sCust", "1300", "sSite", "0", "monthOffset", 2));

            DataRow ticket = Assert.Single(tickets.Rows.Cast<DataRow>());
            Assert.Equal("T-900", ticket["Ticket Number"]);
            Assert.Equal("County Landfill", ticket["Facility"]);
            Assert.Equal("Mixed waste", ticket["Material"]);
            Assert.Equal(112.50m, Convert.ToDecimal(ticket["Amount"]));
            // The kept ticket is expected to be flagged unbilled, and its database column names
            // the company database it came from.
            Assert.True(Convert.ToBoolean(ticket["unbilled"]));
            Assert.Equal("MELTEREN_WT_COMP", ticket["database"]);
        }
    }
}
