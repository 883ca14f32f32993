/*
 * Integration tests for prospects. Searches by name, number and address have to return customers
 * and prospects, with their sites and prospect services, under distinct type codes. A prospect
 * created through the contract service must be able to take a site, and loading a contract for
 * renewal must give it a start date of today.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class ProspectSearchTests
    {
        private readonly HostFixture _host;

        public ProspectSearchTests(HostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// Runs the company search for WEB_USER with closed customers excluded, and flattens each
        /// row to "Type Customer Description Address".
        /// </summary>
        private string[] Search(string search)
        {
            DataTable found = HostFixture.Table(_host.Call("WSComm/WS_CustSearch.asmx", "http://www.melteren.example/", "PerformSearchForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "search", search, "closedcust", "False", "limit", "50"));
            return found.Rows.Cast<DataRow>().Select(r => r["Type"] + " " + r["Customer"] + " " + r["Description"] + " " + r["Address"]).ToArray();
        }

        [Fact]
        public void NameNumberAndAddressFindCustomersAndProspects()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1) VALUES (1850, 'Quill Stationers', '7 Harbor Rd')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD) VALUES (1850, 1, 'Quill Stationers - Store', 31, 'Wharf St')");
            _host.Execute(db, "INSERT INTO CM03P (CM03P_CUST, CM03P_NAME, CM03P_ADD1) VALUES (2850, 'Quill Printing', '9 Harbor Rd')");
            _host.Execute(db, "INSERT INTO CM04P (CM04P_CUST, CM04P_SITE, CM04P_NAME, CM04P_ANUM, CM04P_ROAD) VALUES (2850, 1, 'Quill Printing - Plant', 44, 'Wharf St')");
            _host.Execute(db, "INSERT INTO CD05 (CD05_CODE, CD05_DESC) VALUES ('RO', 'Roll-off')");
            _host.Execute(db, "INSERT INTO CM05P (CM05P_CUST, CM05P_SITE, CM05P_SERV, CM05P_TYPE, CM05P_QTY, CM05P_SIZE, CM05P_UOM) VALUES (2850, 1, 1, 'RO', 1, 30, 'YD')");

            // Results come back in this order: customer, site, prospect, prospect site, prospect
            // service. The site addresses end up as "31  Wharf St " with a double space and a
            // trailing space, and the prospect service is described as "serv - size uom - type
            // description".
            Assert.Equal(new[] { "CUST 1850 Quill Stationers 7 Harbor Rd", "SITE 1850 Quill Stationers - Store 31  Wharf St ",
                "PCUST 2850 Quill Printing 9 Harbor Rd", "PSITE 2850 Quill Printing - Plant 44  Wharf St ", "PSERV 2850 1 - 30 YD - Roll-off " }, Search("Quill"));
            // A number search matches only prospect 2850 and its site and service.
            Assert.Equal(new[] { "PCUST 2850 Quill Printing 9 Harbor Rd", "PSITE 2850 Quill Printing - Plant 44  Wharf St ", "PSERV 2850 1 - 30 YD - Roll-off " }, Search("2850"));
            // A house number plus road matches only the site with that number; the customer's own
            // "7 Harbor Rd" address does not count.
            Assert.Equal(new[] { "SITE 1850 Quill Stationers - Store 31  Wharf St " }, Search("31 Wharf"));
            Assert.Equal(new[] { "PSITE 2850 Quill Printing - Plant 44  Wharf St " }, Search("44 Wharf"));
        }

        [Fact]
        public void ProspectMadeThroughTheContractServiceTakesASite()
        {
            // The reply's value is the new prospect's id, which the next call uses.
            string prospect = _host.Call("WSCustomer/WS_Contract.asmx", "http://www.contracts.example", "CreateProspect", "sLoginComp", "WT",
                "name", "Bayview Deli", "add1", "12 Pier Rd", "city", "Springfield", "state", "IL", "pzip", "62701", "phone", "", "fax", "", "contact", "Dana", "email", "").Value;
            // customerId 0 attaches the site to the prospect only; the reply "1" is the new site
            // number.
            Assert.Equal("1", _host.Call("WSCustomer/WS_Contract.asmx", "http://www.contracts.example", "CreateProspectSiteWithoutParsedAddress", "sLoginComp", "WT", "prospectId", prospect, "customerId", "0",
                "name", "Bayview Deli dock", "add1", "12 Pier Rd", "city", "Springfield", "state", "IL", "pzip", "62701", "phone", "", "fax", "", "contact", "Dana", "email", "").Value);
        }

        [Fact]
        public void ContractTakenForRenewalStartsToday()
        {
            const string db = "MELTEREN_WT_COMP";
            // A contract started 2025-03-03 with one finalized RO line; its generated CONTH_ID is
            // read back on the next line.
            _host.Execute(db, "INSERT INTO CONTH (CONTH_NUMB, CONTH_CUST, CONTH_SITE, CONTH_TYPE, CONTH_STARTDATE, CONTH_EFFCDATE, CONTH_PRINTCOPIES, CONTH_LEGALID) VALUES ('C-1860', 1860, 1, 'N', '2025-03-03', '2025-03-03', 1, 0)");
            int contract = Convert.ToInt32(_host.Query(db, "SELECT CONTH_ID FROM CONTH WHERE CONTH_NUMB = 'C-1860'").Rows[0][0]);
            _host.Execute(db, "INSERT INTO CONTD (CONTD_LINK, CONTD_FINALIZED, CONTD_TYPE, CONTD_QTY, CONTD_SIZE, CONTD_UOM, CONTD_COWN, CONTD_COMP, CONTD_POREQ, CONTD_ACTION) VALUES (@p0, 1, 'RO', 1, 30, 'YD', 0, 0, 0, 0)", contract);

            XNamespace ns = "http://www.contracts.example";
            XElement renewal = _host.Call("WSCustomer/WS_Contract.asmx", ns.NamespaceName, "GetContract", "sLoginComp", "WT", "contractId", contract, "renew", "true");
            // With renew set to true, the start date comes back as today and not as the stored
            // 2025-03-03.
            Assert.Equal(DateTime.Today, DateTime.Parse(renewal.Element(ns + "StartDate").Value).Date);
        }
    }
}
