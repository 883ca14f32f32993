/*
 * Integration test for online bin ordering. It first checks that the service reports ordering as
 * not enabled for company WT even when web rental terms are on file. It then seeds container
 * stock, one bin out on a service and one delivery booked ahead, and checks the day-by-day count
 * of bins available.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class OnlineBinTests
    {
        private const string Asmx = "WSCustomer/WS_OnlineBin.asmx";
        private const string Ns = "http://www.melteren.com/";
        private readonly HostFixture _host;

        public OnlineBinTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void OrderIsBehindTheMapsLicenceAndBinAvailabilityCountsWhatIsOutAndBooked()
        {
            const string db = "MELTEREN_WT_COMP";
            // Rental terms marked for the web, in effect since yesterday.
            _host.Execute(db, "INSERT INTO CONTLEGALSETUP (CONTLEGALSETUP_TEXT, CONTLEGALSETUP_WEB, CONTLEGALSETUP_EFFD) VALUES ('Rental terms', 1, @p0)", DateTime.Today.AddDays(-1));
            // The reply is still "false": terms alone are not enough to enable ordering.
            Assert.Equal("false", _host.Call(Asmx, Ns, "OnlineBinEnabled", "companyCode", "WT").Value);

            // Behind that check: 4 bins of 30 yd in the yard, one out on a service, one more booked to go out in 5 days.
            _host.Execute(db, "INSERT INTO CD16I (CD16I_TYPE, CD16I_SIZE, CD16I_UOM, CD16I_QTY, CD16I_GENERIC) VALUES ('R30', 30, 'YD', 4, 1)");
            // Service type RX uses container type R30, which links the service below to the yard
            // stock.
            _host.Execute(db, "INSERT INTO RM00B (RM00B_SERV, RM00B_CONT) VALUES ('RX', 'R30')");
            // Activity DLX is marked with inventory flag 'A'; the booked call below uses it.
            _host.Execute(db, "INSERT INTO CM12 (CM12_CODE, CM12_DESC, CM12_INVN) VALUES ('DLX', 'Delivery', 'A')");
            // Customer 1900 has one R30 bin out on an RX service.
            _host.Execute(db, "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, CM05_UOM, CM05_QTY) VALUES (1900, 1, 1, 'RX', 30, 'YD', 1)");
            // One more delivery is booked for five days from today.
            _host.Execute(db, "INSERT INTO RM03U (RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_ACTV, RM03U_QTY) VALUES (1900, 1, 1, @p0, 'DLX', 1)", DateTime.Today.AddDays(5));

            DataTable days = HostFixture.Table(_host.Call(Asmx, Ns, "GetContainerAvailability", "companyCode", "WT", "containerType", "R30", "size", "30", "uom", "YD"));
            // Rows are one per day, starting today. Today and day 4 show 4 − 1 out = 3, and day 5
            // shows 3 − 1 booked = 2.
            Assert.Equal(new[] { DateTime.Today + " 3", DateTime.Today.AddDays(4) + " 3", DateTime.Today.AddDays(5) + " 2" },
                new[] { 0, 4, 5 }.Select(i => Convert.ToDateTime(days.Rows[i]["Date"]).Date + " " + Convert.ToInt32(days.Rows[i]["available"])).ToArray());
        }
    }
}
