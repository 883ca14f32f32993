using System;
using Xunit;

namespace WebServices.Tests
{
    [Collection("metered host")]
    public class MeteringTests
    {
        private readonly MeteredHostFixture _host;

        public MeteringTests(MeteredHostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// In vendor mode the site key alone lets nobody in: a call needs a licensed transaction
        /// period of its method group (MGROUPTRANS), and none is on file.
        /// </summary>
        [Fact]
        public void VendorCallWithoutLicensedTransactionsIsRefused()
        {
            _host.Execute("MELTEREN_DATA", "CREATE TABLE MGROUPTRANS (MGROUPTRANS_ID int IDENTITY(1,1) PRIMARY KEY, MGROUPTRANS_MGROUP varchar(100), MGROUPTRANS_START varchar(100), MGROUPTRANS_END varchar(100), MGROUPTRANS_MAXTRANS varchar(100), MGROUPTRANS_CURRTRANS varchar(100), MGROUPTRANS_CLOSED bit)");

            var refused = Assert.Throws<InvalidOperationException>(() => _host.Call("WSComm/WS_CustSearch.asmx", "http://www.melteren.example/",
                "PerformSearch", "search", "Maple", "closedcust", "False", "limit", "50"));
            Assert.Contains("method group", refused.Message);
        }
    }
}
