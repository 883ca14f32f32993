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
            var refused = Assert.Throws<InvalidOperationException>(() => _host.Call("WSComm/WS_CustSearch.asmx", "http://www.melteren.example/",
                "PerformSearch", "search", "Maple", "closedcust", "False", "limit", "50"));
            Assert.Contains("method group", refused.Message);
        }
    }
}
