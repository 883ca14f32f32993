/*
 * Integration test for the customer search web method when given a card number. It stores encoded
 * card numbers for two seeded customers, searches with one plain number behind a "CC:" prefix and
 * expects back only the owner's customer row and the site the card is filed under.
 */
using System.Data;
using System.Linq;
using TxObjects.Cryptography;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class CustomerSearchTests
    {
        /// <summary>
        /// Shared host from the "host" collection fixture; every test in this collection writes
        /// into the same company database through it.
        /// </summary>
        private readonly HostFixture _host;

        public CustomerSearchTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void CardNumberOnFileFindsItsCustomerAndSite()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY) VALUES (1400, 'Maple Dairy', '12 Barn Rd', 'Riverton')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY) VALUES (1400, 1, 'Maple Dairy - East Barn', '14 Barn Rd', 'Riverton')");
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY) VALUES (1401, 'Oak Creamery', '3 Mill St', 'Riverton')");
            // Card numbers go into CC02 only after CreditCard.EncodeCardNumber, so the search has
            // to match the encoded value and not the plain text; this card is filed under site 1
            // of customer 1400.
            _host.Execute(db, "INSERT INTO CC02 (CC02_CUST, CC02_SITE, CC02_NUMBER) VALUES (1400, 1, @p0)", CreditCard.EncodeCardNumber("4111111111111111"));
            // A second card on customer 1401, site 0, which the search below must not return.
            _host.Execute(db, "INSERT INTO CC02 (CC02_CUST, CC02_SITE, CC02_NUMBER) VALUES (1401, 0, @p0)", CreditCard.EncodeCardNumber("5500005555555559"));

            // The search text is "CC:" followed by the plain number; closed customers are excluded
            // and at most 50 rows are asked for.
            DataTable found = HostFixture.Table(_host.Call("WSComm/WS_CustSearch.asmx", "http://www.melteren.example/", "PerformSearchForComp",
                "sLoginComp", "WT", "sLoginUser", "WEB_USER", "search", "CC:4111111111111111", "closedcust", "False", "limit", "50"));

            // Rows are flattened to "Type Customer Description" and sorted, so the check does not
            // depend on the order the service returns them in.
            Assert.Equal(new[] { "CUST 1400 Maple Dairy", "SITE 1400 Maple Dairy - East Barn" },
                found.Rows.Cast<DataRow>().Select(r => r["Type"] + " " + r["Customer"] + " " + r["Description"]).OrderBy(s => s).ToArray());
        }
    }
}
