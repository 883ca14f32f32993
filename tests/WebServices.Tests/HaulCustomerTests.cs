/*
 * Integration tests for the customer web service WS_Cust. They create a haul customer with a
 * contact, load it through TxObjects and run the credit check against posted invoices and
 * scheduled work. They also log a customer issue under the next service call number and save issue
 * images, either in the database or in an attachment folder, then fetch them back by id. The image
 * replies depend on the image ids the device already holds: an id it holds is left out of the
 * reply.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace WebServices.Tests
{
    [Collection("host")]
    public class HaulCustomerTests
    {
        private const string Asmx = "WSCustomer/WS_Cust.asmx";
        private const string Ns = "http://www.vendor.example/";
        private const string Db = "MELTEREN_WT_COMP";
        private readonly HostFixture _host;

        public HaulCustomerTests(HostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void IntegratorCreatesACustomerWithAccountTypeAndContact()
        {
            // Lookups the create call refers to by code: account type 7 and state NJ in
            // MELTEREN_DATA, and customer type CO, currency 5 and tax jurisdiction NJ in the
            // company database.
            _host.Execute("MELTEREN_DATA", "INSERT INTO ARPREFS (ARPREFS_CODE, ARPREFS_DESC) VALUES (7, 'Commercial')");
            _host.Execute("MELTEREN_DATA", "INSERT INTO SY08 (SY08_CODE, SY08_COUN) VALUES ('NJ', 1)");
            _host.Execute(Db, "INSERT INTO CD11 (CD11_CODE, CD11_DESC, CD11_ACTIVE) VALUES ('CO', 'Commercial', 1)");
            _host.Execute(Db, "INSERT INTO CD08 (CD08_CODE, CD08_DESC, CD08_ACTIVE) VALUES (5, 'Canadian dollar', 1)");
            _host.Execute(Db, "INSERT INTO CD09 (CD09_CODE, CD09_DESC, CD09_ACTIVE) VALUES ('NJ', 'New Jersey', 1)");
            // The contact is passed as a dictionary and sent as a nested element of the call.
            var contact = new Dictionary<string, string> { ["FirstName"] = "Ann", ["LastName"] = "Reyes", ["PhoneNumber"] = "6095551234", ["InvoiceSubscription"] = "true" };

            // The reply's value is the new customer number.
            int cust = int.Parse(_host.Call(Asmx, Ns, "CreateHaulCustomer", "sLoginComp", "WT", "customerName", "Cedar Print Shop", "customerType", "CO",
                "customerAddress1", "40 Elm Ave", "customerCity", "Trenton", "customerState", "NJ", "customerPostalZipCode", "08608", "customerContact", contact,
                "customerBillTo", "1", "currency", "5", "customerTaxJurisdiction", "NJ", "accountType", "7", "paymentTerms", "30", "company", "WT", "changeReason", "NC",
                "customerCreditWarning", "300", "customerCreditLimit", "500").Value);

            DataRow row = _host.Query(Db, "SELECT CM03_NAME, CM03_CITY, CM03_CONT, CM03_TXJU, CP01_ACCTTYPE, CP01_PAYTERMS, CC01_LNAME FROM CM03 JOIN CP01 ON CP01_CUST = CM03_CUST JOIN CC01 ON CC01_NUM = CM03_CONT WHERE CM03_CUST = @p0", cust).Rows.Cast<DataRow>().Single();
            // row[2] (CM03_CONT) is skipped because it is a generated contact number; the join
            // through it to CC01 already proves the contact exists.
            Assert.Equal(new object[] { "Cedar Print Shop", "Trenton", "NJ", 7, 30, "Reyes" }, new[] { row[0], row[1], row[3], row[4], row[5], row[6] });
            // With InvoiceSubscription set, exactly one EN01 row of type 1 is expected for the
            // customer's contact.
            Assert.Equal(1, System.Convert.ToInt32(_host.Query(Db, "SELECT COUNT(*) FROM EN01 WHERE EN01_LINK = @p0 AND EN01_TYPE = 1", row["CM03_CONT"]).Rows[0][0]));
            // The customer loads as the desktop and the services load one (its flags are bits).
            MelveZo.User.strServer = _host.SqlServer; MelveZo.User.strUserId = "sa"; MelveZo.User.strPassWord = "any"; MelveZo.User.bUseSSPISecurity = false;
            // The static connection settings above must be set first, because TxCustomer reads
            // them to reach the server.
            Assert.Equal(cust, new TxObjects.TxCustomer(cust, "WT").Number);

            // The credit check (type, warning, limit, owing): a warning at 400 owed in posted invoices; over the limit once
            // a scheduled call of 2 at the rate in effect on its day (125) is added.
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_CREDITLIMIT = 1 WHERE SY03_CODE = 'WT'");
            // One posted invoice of 400, dated 20 days back.
            _host.Execute(Db, "INSERT INTO DM01 (DM01_CUST, DM01_INVC, DM01_DATE, DM01_AMOUNT) VALUES (@p0, '0000009001', @p1, 400)", cust, System.DateTime.Today.AddDays(-20));
            // Joins the values of the reply's child elements with spaces, so the order of those
            // elements decides the string.
            System.Func<string> credit = () => string.Join(" ", _host.Call(Asmx, Ns, "CheckCredit", "companyCode", "WT", "userCode", "CSR", "cust", cust, "site", 0).Elements().Select(e => e.Value));
            // Type 0, warning 300, limit 500, owing 400: over the warning but not the limit.
            Assert.Equal("0 300 500 400", credit());
            // Two rates for the same activity: 125 from 30 days ago and 999 from 30 days ahead;
            // the call 7 days out falls under 125.
            _host.Execute(Db, "INSERT INTO CM19 (CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_EFFD, CM19_RATE) VALUES (@p0, 1, 1, 'EX', @p1, 125), (@p0, 1, 1, 'EX', @p2, 999)", cust, System.DateTime.Today.AddDays(-30), System.DateTime.Today.AddDays(30));
            _host.Execute(Db, "INSERT INTO RM03 (RM03_CUST, RM03_SITE, RM03_SERV, RM03_ACTV, RM03_DATE, RM03_QTY) VALUES (@p0, 1, 1, 'EX', @p1, 2)", cust, System.DateTime.Today.AddDays(7));
            // Owing becomes 400 + 2 × 125 = 650, above the limit of 500, so the type moves to 1;
            // using 999 would have given 2398.
            Assert.Equal("1 300 500 650", credit());
        }

        [Fact]
        public void CallerLogsACustomerIssueUnderTheNextCallNumberWithItsFirstNote()
        {
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1700, 'Willow Market')");
            // Sets the SERVCALL counter so the call number the service hands out can be predicted.
            _host.Execute(Db, "UPDATE SY00 SET SY00_LAST = 820 WHERE SY00_TYPE = 'SERVCALL'");

            // The reply is the call number, which is the counter's current value, 820.
            Assert.Equal("820", _host.Call(Asmx, Ns, "CreateCustomerIssue", "sLoginComp", "WT", "customerNumber", "1700", "customerName", "Willow Market",
                "callerName", "Dana", "callProblem", "Bin left on the curb", "comment", "Missed pickup", "phoneNumber", "6095550000").Value);

            Assert.Equal("1700 Missed pickup", _host.Query(Db, "SELECT SC01_CUST, SC01_CMNT FROM SC01 WHERE SC01_CALL = 820").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).Single());
            // The issue's first note is written by WEB_USER with a fixed text.
            Assert.Equal("WEB_USER The customer issue was created.", _host.Query(Db, "SELECT SC02_USER, SC02_TEXT FROM SC02 WHERE SC02_CALL = 820").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).Single());
            // After use the counter has moved on to 821.
            Assert.Equal(821, System.Convert.ToInt32(_host.Query(Db, "SELECT SY00_LAST FROM SY00 WHERE SY00_TYPE = 'SERVCALL'").Rows[0][0]));
        }

        [Fact]
        public void DeviceSavesAnIssueWithAnImageAndGetsTheImageBackUnderItsNewId()
        {
            XNamespace t = Ns;
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1701, 'Aspen Diner')");
            // With SY03_ATTACHINDB at 1, images are kept in the database.
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_ATTACHINDB = 1 WHERE SY03_CODE = 'WT'");
            // The issue is sent as an array of child elements; id 7 is the device's own number for
            // the image.
            XElement saved = _host.Call(Asmx, Ns, "SaveNewIssue", "companyCode", "WT", "issue", new[] { new XElement(t + "customerNumber", 1701), new XElement(t + "issueCreateDate", "2026-03-02 09:00"),
                new XElement(t + "userCreated", "WEB_USER"), new XElement(t + "issueType", "MISS"), new XElement(t + "urgency", "H"),
                new XElement(t + "images", new XElement(t + "CSIssueImage", new XElement(t + "id", 7), new XElement(t + "image", "/9j/4AAQSkZJRgAB"), new XElement(t + "note", "Lid photo"))) });
            // updatedID is the id the server gave the saved image, and it is the id used in every
            // later GetIssue call.
            string issue = (string)saved.Element(t + "issueNumber"), id = (string)saved.Descendants(t + "updatedID").Single();

            // A device that holds none of the issue's images gets the new one; one that holds it gets nothing to add or delete.
            XElement image = _host.Call(Asmx, Ns, "GetIssue", "issueNumber", issue, "includeImages", "true", "includeNotes", "false", "imageIDs", new string[0], "companyCode", "WT").Element(t + "images").Elements().Single();
            Assert.Equal(new[] { id, "A", "/9j/4AAQSkZJRgAB" }, new[] { "id", "action", "image" }.Select(n => (string)image.Element(t + n)));
            // Listing the image's id means nothing is sent back.
            Assert.Empty(_host.Call(Asmx, Ns, "GetIssue", "issueNumber", issue, "includeImages", "true", "includeNotes", "false", "imageIDs", new[] { id }, "companyCode", "WT").Element(t + "images").Elements());
        }

        [Fact]
        public void IssueImagesKeptInTheAttachmentFolderComeBackUnderTheirIds()
        {
            XNamespace t = Ns;
            // A fresh, uniquely named temporary folder, so files from other runs cannot be counted
            // below.
            string folder = Path.Combine(Path.GetTempPath(), "ws_attach_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            _host.Execute(Db, "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1702, 'Birch Bakery')");
            // With SY03_ATTACHINDB at 0, images go as files into the folder given in
            // SY03_DEFAULTATTACHFOLDER.
            _host.Execute("MELTEREN_DATA", "UPDATE SY03 SET SY03_ATTACHINDB = 0, SY03_DEFAULTATTACHFOLDER = @p0 WHERE SY03_CODE = 'WT'", folder);
            // Builds a blank bitmap of the given size and returns it Base64-encoded as a JPEG, so
            // the size can be checked after the round trip.
            System.Func<int, int, string> jpeg = (width, height) =>
            {
                using (var bitmap = new Bitmap(width, height))
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return System.Convert.ToBase64String(stream.ToArray());
                }
            };
            // Builds one CSIssueImage element; issueNumber is 0 for images sent with a new issue.
            System.Func<int, string, int, XElement> image = (id, data, issueNumber) =>
                new XElement(t + "CSIssueImage", new XElement(t + "id", id), new XElement(t + "issueNumber", issueNumber), new XElement(t + "image", data), new XElement(t + "note", "Photo"));
            XElement saved = _host.Call(Asmx, Ns, "SaveNewIssue", "companyCode", "WT", "issue", new[] { new XElement(t + "customerNumber", 1702), new XElement(t + "issueCreateDate", "2026-03-02 09:00"),
                new XElement(t + "userCreated", "WEB_USER"), new XElement(t + "issueType", "MISS"), new XElement(t + "urgency", "H"),
                new XElement(t + "images", image(1, jpeg(3, 2), 0), image(2, "bm90IGFuIGltYWdl", 0)) });   // the second: bytes that are no image
            string issue = (string)saved.Element(t + "issueNumber");
            string[] savedIds = saved.Descendants(t + "updatedID").Select(e => e.Value).ToArray();
            // The image whose bytes cannot be read as an image gets "-1" instead of an id.
            Assert.Equal("-1", savedIds[1]);
            // Adds a third image to the saved issue, this time carrying its real number, and takes
            // the id the server gives it.
            string addedId = _host.Call(Asmx, Ns, "UpdateIssue", "issue", new[] { new XElement(t + "issueNumber", issue), new XElement(t + "images", image(3, jpeg(5, 4), int.Parse(issue))) }, "companyCode", "WT")
                .Descendants(t + "updatedID").Single().Value;
            // The two stored images: the first one saved and the one added; the rejected image is
            // not among them.
            string[] ids = { savedIds[0], addedId };

            // Each image comes back under its id as a JPEG of its size; a device that holds both gets nothing to add or delete.
            string[] images = _host.Call(Asmx, Ns, "GetIssue", "issueNumber", issue, "includeImages", "true", "includeNotes", "false", "imageIDs", new string[0], "companyCode", "WT").Element(t + "images").Elements().Select(e =>
            {
                // Decodes each returned image so its id, action, pixel size and JPEG format can be
                // checked together in one string.
                using (var bitmap = new Bitmap(new MemoryStream(System.Convert.FromBase64String((string)e.Element(t + "image")))))
                    return e.Element(t + "id").Value + " " + e.Element(t + "action").Value + " " + bitmap.Width + "x" + bitmap.Height + " " + bitmap.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg);
            }).ToArray();
            Assert.Equal(new[] { ids[0] + " A 3x2 True", ids[1] + " A 5x4 True" }, images);
            Assert.Empty(_host.Call(Asmx, Ns, "GetIssue", "issueNumber", issue, "includeImages", "true", "includeNotes", "false", "imageIDs", ids, "companyCode", "WT").Element(t + "images").Elements());
            Assert.Equal(2, Directory.GetFiles(folder).Length);   // the bytes that are no image leave no file
            // Removes the temporary folder together with the files written into it.
            Directory.Delete(folder, true);
        }
    }
}
