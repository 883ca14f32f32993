/*
 * Integration tests for creating customer sites and services through the customer web services.
 * CreateSite sends every parameter of CreateSiteForComp as name/value pairs and fills most of them
 * with empty strings; one test uses it to check that a site is written for an open customer and
 * refused for a closed one. The other test creates a service from a price class and follows its
 * rates into three places: TxRate and TxFacility from TxObjects, which first need the static
 * MelveZo.User connection settings, and a disposal ticket saved through the tablet's routing
 * service.
 */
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

        /// <summary>
        /// Returns the service's text reply, which is "cust-site" on success or an error message.
        /// Only the values in the dictionary are sent non-empty: the state is fixed at PA and the
        /// postal code at 19064.
        /// </summary>
        private string CreateSite(string cust, string site, string name, string road, string anum, string city)
        {
            var values = new Dictionary<string, string>
            {
                ["sLoginComp"] = "WT", ["sLoginUser"] = "WEB_USER", ["cust"] = cust, ["site"] = site, ["name"] = name,
                ["anum"] = anum, ["road"] = road, ["city"] = city, ["stat"] = "PA", ["pzip"] = "19064"
            };
            var args = new List<object>();
            // The names are sent in this order, and each one is followed by its value; any name
            // not in the dictionary, such as "unit" or "email", gets "".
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
            // Customer 1501 has a CM03_CDTE date and is the one the service should refuse as
            // closed.
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CDTE) VALUES (1501, 'Closed Mill', '2026-01-31')");

            // On success the reply joins customer and site, so customer 1500 with site 2 gives
            // "1500-2".
            Assert.Equal("1500-2", CreateSite("1500", "2", "Birch Bakery - Depot", "Cedar Lane", "18", "Riverton"));
            DataRow site = _host.Query(db, "SELECT CM04_NAME, CM04_ANUM, CM04_ROAD, CM04_CITY, CM04_STAT FROM CM04 WHERE CM04_CUST = 1500 AND CM04_SITE = 2").Rows.Cast<DataRow>().Single();
            // The "18" sent as anum comes back as the integer 18 in CM04_ANUM, and PA is the state
            // CreateSite always sends.
            Assert.Equal(new object[] { "Birch Bakery - Depot", 18, "Cedar Lane", "Riverton", "PA" }, site.ItemArray);

            Assert.Equal("error - Cust. 1501 is closed!", CreateSite("1501", "1", "Mill Yard", "Mill Rd", "1", "Riverton"));
            // A refused call must write no CM04 row for the closed customer.
            Assert.Equal(0, System.Convert.ToInt32(_host.Query(db, "SELECT COUNT(*) FROM CM04 WHERE CM04_CUST = 1501").Rows[0][0]));
        }

        [Fact]
        public void IntegratorsPriceClassServiceCarriesItsRatesToTicketEntryAndTheTablet()
        {
            const string db = "MELTEREN_WT_COMP";
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1502, 'Elm Diner')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (1502, 1, 'Elm Diner')");
            // Lookups used by the price class: activity H7 and billing unit E7, which is kept in
            // MELTEREN_DATA and not in the company database.
            _host.Execute(db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC) VALUES ('H7', 'Haul')");
            _host.Execute("MELTEREN_DATA", "INSERT INTO DEFAULTUNIT (DEFAULTUNIT_CODE, DEFAULTUNIT_DESC) VALUES ('E7', 'Each')");
            _host.Execute(db, "INSERT INTO CD04 (CD04_CODE, CD04_DESC, CD04_TYPE, CD04_ACTIVE) VALUES ('T7', 'Tons', 1, 1)");
            // Facility L7 and material M7, with a facility rate in LM05 that bills 60 per T7; the
            // service's own material rate of 55 has to win over it.
            _host.Execute(db, "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE) VALUES ('L7', 'Elm landfill', 1)");
            _host.Execute(db, "INSERT INTO LM04 (LM04_CODE, LM04_DESC, LM04_ACTIVE) VALUES ('M7', 'Food waste', 1)");
            _host.Execute(db, "INSERT INTO LM05 (LM05_ID, LM05_DSTE, LM05_MATL, LM05_COST, LM05_CUOM, LM05_BILL, LM05_BUOM, LM05_PRICETYPE, LM05_EFFD, LM05_ACTIVE) VALUES (77, 'L7', 'M7', 40, 'T7', 60, 'T7', 'F', '2026-01-01', 1)");
            // Price class 7 holds service type 70, a 30 YD RO, with an activity rate of 95.00 per
            // E7 in PC03 and a material rate of 55.00 per T7 in PC04.
            _host.Execute(db, "INSERT INTO PC02 (PC02_ID, PC02_PCID, PC02_SERVICE, PC02_SIZE, PC02_UOM) VALUES (70, 7, 'RO', 30, 'YD')");
            _host.Execute(db, "INSERT INTO PC03 (PC03_ID, PC03_PCSID, PC03_ACTIVITY, PC03_RATE, PC03_BILLUNIT) VALUES (700, 70, 'H7', 95.00, 'E7')");
            _host.Execute(db, "INSERT INTO PC04 (PC04_ID, PC04_PCSID, PC04_MATERIAL, PC04_RATE, PC04_UNIT) VALUES (701, 70, 'M7', 55.00, 'T7')");

            // The service type ids are passed as an array; the reply "1502-1-1" is customer, site
            // and new service number.
            Assert.Equal("1502-1-1", _host.Call("WSCustomer/WS_CreateService.asmx", "http://www.melteren.com", "CreateServByPriceClassForComp", "sLoginComp", "WT", "sLoginUser", "WEB_USER",
                "cust", "1502", "site", "1", "sdte", "2026-01-05", "priceclsid", "7", "servicetypeid", new[] { "70" }).Value);

            // Ticket entry's rates of the service: its activity (TxRate.Get) and its material (TxFacility.BillingRate).
            MelveZo.User.strServer = _host.SqlServer; MelveZo.User.strUserId = "sa"; MelveZo.User.strPassWord = "any"; MelveZo.User.strDataBase_COMP = db;
            // Customer, site and service 1502/1/1 with activity H7, looked up on a date after the
            // service start of 2026-01-05.
            TxObjects.TxRate.EFF haul = TxObjects.TxRate.Get(1502, 1, 1, "H7", new System.DateTime(2026, 12, 14));
            // The rate must be the price class's 95.00, and its IdentityField must be the CM19 row
            // that service creation wrote for customer 1502.
            Assert.Equal(new object[] { 95.00m, System.Convert.ToInt32(_host.Query(db, "SELECT CM19_ID FROM CM19 WHERE CM19_CUST = 1502").Rows[0][0]) }, new object[] { haul.Rate, haul.IdentityField });
            string buom = "", from = "";
            // Expected to return the service's material rate of 55.00, not the facility's 60 from
            // LM05; the two ref strings are only outputs here.
            Assert.Equal(55.00m, new TxObjects.TxFacility("L7", false).BillingRate(1502, 1, 1, "M7", new System.DateTime(2026, 12, 14), ref buom, ref from));

            // The tablet's ticket on a call of it is billed at the service's material rate and keeps that rate.
            _host.Execute(db, "INSERT INTO RM03 (RM03_LOGID, RM03_CUST, RM03_SITE, RM03_SERV, RM03_ROUT, RM03_DATE, RM03_SEQU, RM03_QTY, RM03_ACTV) VALUES (91502, 1502, 1, 1, 1007, '2026-12-14', 1, 1, 'H7')");
            // The tablet call needs the Android token. "M7~2~T7" is material, quantity and unit,
            // and the reply echoes the ticket number.
            Assert.Equal("T-1502", _host.CallAs(_host.AndroidToken(), "WSRouting/WS_Android.asmx", "http://www.routing.example", "WS_SAVEDISPOSAL", "ticketNumber", "T-1502", "facilityCode", "L7",
                "logid", "91502", "startTime", "2026-12-14 10:00 AM", "endTime", "2026-12-14 10:20 AM", "routeDate", "2026-12-14", "saveTime", "2026-12-14 10:21 AM", "route", "1007",
                "materials", new[] { "M7~2~T7" }, "companyCode", "WT", "bol", "").Value);
            // The ticket is linked to the customer's CM09 row and billed at 2 × 55.00 = 110.
            Assert.Equal(new object[] { _host.Query(db, "SELECT CM09_ID FROM CM09 WHERE CM09_CUST = 1502").Rows[0][0], 110m },
                _host.Query(db, "SELECT LM02_CM09ID, LM02_BAMT FROM LM02 WHERE LM02_NUMB = 'T-1502'").Rows[0].ItemArray);
        }
    }
}
