/*
 * Finds every .asmx file under web/site in the repository and requests each one's WSDL from the
 * host. It collects the files whose description cannot be fetched or parsed, or lists no operation
 * under a portType. One assertion names all of them together.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class WsdlTests
    {
        private readonly HostFixture _host;

        public WsdlTests(HostFixture host)
        {
            _host = host;
        }

        /// <summary>
        /// Every .asmx of the site serves its service description with the operations of its class.
        /// </summary>
        [Fact]
        public void EveryServiceServesItsWsdl()
        {
            XNamespace wsdl = "http://schemas.xmlsoap.org/wsdl/";
            string site = Path.Combine(_host.Root, "web", "site");
            var failures = Directory.GetFiles(site, "*.asmx", SearchOption.AllDirectories)
                .Select(f => f.Substring(site.Length + 1).Replace('\\', '/'))
                .Where(asmx =>
                {
                    try
                    {
                        // Any exception, whether from the request or from parsing, counts as a
                        // missing description, just like an empty portType.
                        return !XDocument.Parse(_host.Get(asmx + "?wsdl")).Root.Elements(wsdl + "portType").Elements(wsdl + "operation").Any();
                    }
                    catch (System.Exception) { return true; }
                })
                .ToList();
            Assert.True(failures.Count == 0, "No WSDL: " + string.Join(", ", failures));
        }
    }
}
