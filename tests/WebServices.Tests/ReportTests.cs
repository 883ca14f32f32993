/*
 * Each test creates its own company with CreateCompany, sets its SY03_HWR flags to '101', seeds
 * customers and invoices, and calls WS_Reports. The statement test reads the text strings out of
 * the returned PDF. The invoice test checks where the PDF file is written. The empty-statement
 * test expects a SOAP fault.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class ReportTests
    {
        private readonly HostFixture _host;

        public ReportTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void PortalGetsTheCustomersStatementAsAPdfOfItsOpenInvoices()
        {
            const string db = "MELTEREN_RS_COMP";
            _host.CreateCompany("RS");
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_HWR = '101' WHERE SY03_CODE = 'RS'");   // the flags the portal passes
            _host.Execute(db, "INSERT INTO CD11 (CD11_CODE) VALUES ('C')");
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (401, 'Willow Florist', 'C'), (402, 'Oak Garage', 'C')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (401, 1, 'Willow Florist')");
            DateTime d = new DateTime(2026, 6, 30);
            // Invoice 7001 of customer 401 is dated 20 days before the statement date and invoice
            // 7002 is dated 50 days before; invoice 7003 belongs to customer 402. @p0 is used for
            // two of the rows.
            _host.Execute(db, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_SSIT, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (401, 0, 0, '0000007001', @p0, 150), (401, 0, 0, '0000007002', @p1, 60), (402, 0, 0, '0000007003', @p0, 90)",
                d.AddDays(-20), d.AddDays(-50));
            // A payment of 60 against invoice 7002 matches its full amount, which leaves customer
            // 401 with only invoice 7001 open.
            _host.Execute(db, "INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_AMNT, DM01P_DATE) SELECT DM01_ID, 'P', 60, @p0 FROM DM01 WHERE DM01_INVC = '0000007002'", d.AddDays(-30));

            // The date is sent as ToShortDateString text, so its form follows the test process's
            // culture. The Result text is the PDF's bytes in Base 64.
            byte[] pdf = Convert.FromBase64String(_host.Call("WSAccounting/WS_Reports.asmx", "http://www.melteren.example", "GetStatementReport",
                "sLoginComp", "RS", "cust", "401", "site", "0", "date", d.ToShortDateString(), "companyType", "101").Value);

            var text = new List<string>();
            // Collects each literal string shown by a Tj operator, allowing backslash escapes
            // inside the parentheses, then removes those backslashes; for example, an escaped "\)"
            // comes back as ")". Text drawn by other operators is not found.
            foreach (Match m in Regex.Matches(Encoding.GetEncoding(28591).GetString(pdf), @"\(((?:\\.|[^\\)])*)\) Tj"))
                text.Add(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
            Assert.Contains("Willow Florist", text);
            Assert.Contains("0000007001", text);
            Assert.DoesNotContain("0000007002", text);   // paid off
            Assert.DoesNotContain("0000007003", text);   // another customer's
        }

        [Fact]
        public void InvoicePdfIsWrittenUnderTheServicesOwnFolderOnly()
        {
            const string db = "MELTEREN_RI_COMP";
            _host.CreateCompany("RI");
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_HWR = '101' WHERE SY03_CODE = 'RI'");
            _host.Execute(db, "INSERT INTO CD11 (CD11_CODE) VALUES ('C')");
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (411, 'Maple Dental', 'C')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (411, 1, 'Maple Dental')");
            _host.Execute(db, "INSERT INTO SY05 (SY05_DEFAULT, SY05_TYPE) VALUES (1, 'STD')");
            _host.Execute(db, "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_SSIT, DM01_INVC, DM01_DATE, DM01_AMOUNT, DM01_PBLE) VALUES (411, 0, 0, '0000007101', @p0, 75, ' ')", new DateTime(2026, 6, 10));
            _host.Execute(db, "INSERT INTO DM05A (DM05A_LINK, DM05A_DESC, DM05A_AMNT) SELECT DM01_ID, 'Front load 6 yd', DM01_AMOUNT FROM DM01 WHERE DM01_INVC = '0000007101'");

            // The service's own application folder, as the method asks for it.
            string name = _host.Call("WSAccounting/WS_Reports.asmx", "http://www.melteren.example", "generateInvoicePDF",
                "sLoginComp", "RI", "sLoginUser", "WEB_USER", "sCust", "411", "documentRoot", _host.Site + "/", "invoiceID", "7101").Value;
            // The returned name has no extension, and the file must be in the _invoices folder
            // under the site folder that was passed as documentRoot.
            Assert.True(File.Exists(Path.Combine(_host.Site, "_invoices", name + ".pdf")));

            // A folder of the server outside the service's own gets nothing.
            string elsewhere = Path.Combine(Path.GetTempPath(), "invoices_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(elsewhere);
            try
            {
                // This call may fail or succeed; either way, the check that follows is that no
                // _invoices folder appears in the outside folder.
                _host.Call("WSAccounting/WS_Reports.asmx", "http://www.melteren.example", "generateInvoicePDF",
                    "sLoginComp", "RI", "sLoginUser", "WEB_USER", "sCust", "411", "documentRoot", elsewhere + "/", "invoiceID", "7101");
            }
            catch (InvalidOperationException) { }
            // The test expects generateInvoicePDF to create no _invoices folder here.
            Assert.False(Directory.Exists(Path.Combine(elsewhere, "_invoices")));
            // Directory.Delete without recursion only removes an empty folder, so it throws if
            // anything was written here.
            Directory.Delete(elsewhere);
        }

        [Fact]
        public void StatementOfACustomerWithNothingOpenIsAnsweredNoRecords()
        {
            const string db = "MELTEREN_RN_COMP";
            _host.CreateCompany("RN");
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_HWR = '101' WHERE SY03_CODE = 'RN'");   // the flags the portal passes
            _host.Execute(db, "INSERT INTO CD11 (CD11_CODE) VALUES ('C')");
            _host.Execute(db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CUSTTYPE) VALUES (405, 'Birch Bakery', 'C')");
            _host.Execute(db, "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (405, 1, 'Birch Bakery')");

            // Customer 405 has no invoices at all, so the statement has nothing open. The service
            // answers with a fault whose text Call puts into the exception message.
            var fault = Assert.Throws<InvalidOperationException>(() => _host.Call("WSAccounting/WS_Reports.asmx", "http://www.melteren.example",
                "GetStatementReport", "sLoginComp", "RN", "cust", "405", "site", "0", "date", new DateTime(2026, 6, 30).ToShortDateString(), "companyType", "101"));
            Assert.Contains("No records found matching the given criteria", fault.Message);
        }
    }
}
