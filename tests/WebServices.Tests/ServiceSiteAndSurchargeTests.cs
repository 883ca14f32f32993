/*
 * Tests three customer operations on the host against company WT: creating a service from a price
 * class whose material has no rate, creating a site that has a primary contact, and listing
 * surcharges when one surcharge has several dated rates. Each test seeds its own rows under a
 * customer number (1802, 1803) or a surcharge name of its own. Results are checked by reading the
 * tables back with Query.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class ServiceSiteAndSurchargeTests
    {
        private const string Db = "MELTEREN_WT_COMP";
        private readonly HostFixture _host;

        public ServiceSiteAndSurchargeTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void PriceClassServiceWithAnUnratedMaterialIsCreatedAtRateZero()
        {
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1802, 'Oak Cafe')");
            _host.Execute(Db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (1802, 1, 'Oak Cafe')");
            _host.Execute(Db, "INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('T8', 'Tonnes', 1, 1)");
            _host.Execute(Db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE) VALUES ('M8', 'Cardboard', 1)");
            _host.Execute(Db, "INSERT INTO PC02 (PC02_ID, PC02_PCID, PC02_SERVICE, PC02_SIZE, PC02_UOM) VALUES (80, 8, 'FL', 6, 'YD')");
            // The NULL PC04_RATE is the case under test. Price-class row 80 (class 8) has material
            // M8 with no rate.
            _host.Execute(Db, "INSERT INTO PC04 (PC04_ID, PC04_PCSID, PC04_MATERIAL, PC04_RATE, PC04_UNIT) VALUES (801, 80, 'M8', NULL, 'T8')");

            // servicetypeid takes an array and here holds only PC02 row 80. The returned id is
            // customer, site and service number joined by dashes.
            Assert.Equal("1802-1-1", _host.Call("WSCustomer/WS_CreateService.asmx", "http://www.melteren.com", "CreateServByPriceClassForComp", "sLoginComp", "WT", "sLoginUser", "WEB_USER",
                "cust", "1802", "site", "1", "sdte", "2026-01-05", "priceclsid", "8", "servicetypeid", new[] { "80" }).Value);
            // Single() fails if the service wrote more than one material line for the customer.
            // The material line must exist, with its rate stored as 0.
            Assert.Equal(new object[] { 1, "M8", 0m }, _host.Query(Db, "SELECT CM09_SERV, CM09_MATL, CM09_RATE FROM CM09 WHERE CM09_CUST = 1802").Rows.Cast<DataRow>().Single().ItemArray);
        }
        [Fact]
        public void SiteCreatedWithAPrimaryContactKeepsIt()
        {
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1803, 'Ash Garage')");
            _host.Execute(Db, "INSERT INTO CC01 (CC01_CUST, CC01_FNAME, CC01_LNAME) VALUES (1803, 'Sam', 'Ash')");
            // CC01_NUM is not given in the insert, so the contact number is read back from the
            // table instead of assumed.
            string contact = System.Convert.ToString(_host.Query(Db, "SELECT CC01_NUM FROM CC01 WHERE CC01_CUST = 1803").Rows[0][0]);
            var values = new Dictionary<string, string>
            {
                ["sLoginComp"] = "WT", ["sLoginUser"] = "WEB_USER", ["cust"] = "1803", ["site"] = "1", ["name"] = "Ash Garage - Lot", ["anum"] = "5",
                ["road"] = "Ash Road", ["city"] = "Riverton", ["stat"] = "PA", ["pzip"] = "19064", ["cont"] = contact
            };
            var args = new List<object>();
            // Every name in this list is sent in this order. args alternates name and value, using
            // an empty string wherever the dictionary has no entry.
            foreach (string p in ("sLoginComp sLoginUser cust site name anum unit spfx road nesw add2 add3 add4 add5 city stat pzip phon fax cont bucd " +
                "mnam mad1 mad2 mad3 mad4 mcity mpzip mstat txju txe1 txe2 edte cred warn agre susrea susdate curr ponum adte xdte contractsigned " +
                "stim etim srep storedid wocopies cod initialterm renewterm email").Split(' '))
            {
                args.Add(p);
                args.Add(values.TryGetValue(p, out string v) ? v : "");
            }

            Assert.Equal("1803-1", _host.Call("WSCustomer/WS_CreateSite.asmx", "http://www.melteren.com", "CreateSiteForComp", args.ToArray()).Value);
            // Both values go through Convert.ToString, so the comparison does not depend on the
            // column types.
            Assert.Equal(contact, System.Convert.ToString(_host.Query(Db, "SELECT CM04_CONT FROM CM04 WHERE CM04_CUST = 1803 AND CM04_SITE = 1").Rows[0][0]));
        }

        [Fact]
        public void SurchargeListShowsOnlyTheRateInEffect()
        {
            _host.Execute(Db, "INSERT INTO SP01 (SP01_NAME, SP01_SORD) VALUES ('Fuel 1804', 1)");
            // Effective dates are relative to today, so the case is the same on any run. Rate 10
            // took effect six months ago, 12 one month ago, and 15 starts in two months.
            _host.Execute(Db, "INSERT INTO SP04 (SP04_LINK, SP04_EFFD, SP04_RATE, SP04_RATETYPE) SELECT SP01_ID, @p0, 10, 'P' FROM SP01 WHERE SP01_NAME = 'Fuel 1804'", System.DateTime.Today.AddMonths(-6));
            _host.Execute(Db, "INSERT INTO SP04 (SP04_LINK, SP04_EFFD, SP04_RATE, SP04_RATETYPE) SELECT SP01_ID, @p0, 12, 'P' FROM SP01 WHERE SP01_NAME = 'Fuel 1804'", System.DateTime.Today.AddMonths(-1));
            _host.Execute(Db, "INSERT INTO SP04 (SP04_LINK, SP04_EFFD, SP04_RATE, SP04_RATETYPE) SELECT SP01_ID, @p0, 15, 'P' FROM SP01 WHERE SP01_NAME = 'Fuel 1804'", System.DateTime.Today.AddMonths(2));

            DataTable surcharges = HostFixture.Table(_host.Call("WSCustomer/WS_Cust.asmx", "http://www.vendor.example/", "GetSurCharges", "sLoginComp", "WT"));
            // Only 12 is expected: 10 has been superseded and 15 is not yet in effect. Filtering
            // on the name skips surcharges that other tests seed.
            Assert.Equal(new[] { 12m }, surcharges.Rows.Cast<DataRow>().Where(row => (string)row["SP01_NAME"] == "Fuel 1804").Select(row => (decimal)row["SP04_RATE"]).ToArray());
        }
    }
}
