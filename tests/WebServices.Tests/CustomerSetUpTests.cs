using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class CustomerSetUpTests
    {
        private readonly HostFixture _host;

        public CustomerSetUpTests(HostFixture host)
        {
            _host = host;
        }

        private string CreateSite(string cust, string site, string name, string road, string anum, string city)
        {
            var values = new Dictionary<string, string>
            {
                ["sLoginComp"] = "WT", ["sLoginUser"] = "WEB_USER", ["cust"] = cust, ["site"] = site, ["name"] = name,
                ["anum"] = anum, ["road"] = road, ["city"] = city, ["stat"] = "PA", ["pzip"] = "19064"
            };
            var args = new List<object>();
            foreach (string p in ("sLoginComp sLoginUser cust site name anum unit spfx road nesw add2 add3 add4 add5 city stat pzip phon fax cont bucd " +
                "mnam mad1 mad2 mad3 mad4 mcity mpzip mstat txju txe1 txe2 edte cred warn agre susrea susdate curr ponum adte xdte contractsigned " +
                "stim etim srep storedid wocopies cod initialterm renewterm email").Split(' '))
            {
                args.Add(p);
                args.Add(values.TryGetValue(p, out string v) ? v : "");
            }
            return _host.Call("WSCustomer/WS_CreateSite.asmx", "http://www.melteren.com", "CreateSiteForComp", args.ToArray()).Value;
        }

        [Fact]
        public void IntegratorCreatesASiteOnAnOpenCustomerOnly()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1500, 'Birch Bakery')");
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CDTE) VALUES (1501, 'Closed Mill', '2026-01-31')");

            Assert.Equal("1500-2", CreateSite("1500", "2", "Birch Bakery - Depot", "Cedar Lane", "18", "Riverton"));
            DataRow site = _host.Query(db, "SELECT CM04_NAME, CM04_ANUM, CM04_ROAD, CM04_CITY, CM04_STAT FROM CM04 WHERE CM04_CUST = 1500 AND CM04_SITE = 2").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "Birch Bakery - Depot", 18, "Cedar Lane", "Riverton", "PA" }, site.ItemArray);

            Assert.Equal("error - Cust. 1501 is closed!", CreateSite("1501", "1", "Mill Yard", "Mill Rd", "1", "Riverton"));
            Assert.Equal(0, System.Convert.ToInt32(_host.Query(db, "SELECT COUNT(*) FROM CM04 WHERE CM04_CUST = 1501").Rows[0][0]));
        }
    }
}
