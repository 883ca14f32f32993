/*
 * Exercises the business objects against a SQL database held by the shared fixture. Each test
 * creates the tables it needs in the data database or a company database through _sql.Exec, seeds
 * rows, calls one object and checks what it returns or leaves in the tables. The objects read
 * their connection and session from static User fields. Values a test sets there, such as the
 * licence limit, the key flag or the logged-in company, stay set for the tests that follow. Three
 * tests start listeners on fixed loopback ports for geocoding, a scale camera and SMTP, and point
 * the stored settings at them. The asset transfer tables are shared and are made once through
 * AssetTransferTables.
 */
using System;
using System.Data;
using System.Linq;
using MelveZo;
using TxObjects.BinOnline;
using TxObjects.Cryptography;
using TxObjects.Scaling.Hardware;
using Xunit;

namespace TxObjects.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the fixture instance and do not run in parallel with
    /// each other. This keeps their changes to static User fields and to the shared tables from
    /// overlapping.
    /// </summary>
    [Collection("sql")]
    public class TxObjectsTests
    {
        /// <summary>
        /// xUnit makes a new instance of this class for each test but passes the same collection
        /// fixture every time.
        /// </summary>
        private readonly SqlServerFixture _sql;

        public TxObjectsTests(SqlServerFixture sql)
        {
            _sql = sql;
        }

        [Fact]
        public void Expired_date_key_refuses_address_verification()
        {
            // The licence keys live in the data database rather than in a company database. No
            // other test in this class creates TRUXSYS.
            _sql.Exec("MELTEREN_DATA", "CREATE TABLE TRUXSYS (TRUXSYS_KEY nvarchar(30) NOT NULL, TRUXSYS_VALUE nvarchar(255) NULL)");
            // Stored as TxLicense stores a date key from the licence service, for a month already past.
            string sExpired = DateKey.ConvertDateToDateKey(DateTime.Today.AddMonths(-2).ToString("MMyyyy"));
            // Stored under AVDATEKEY, beside the AVCOUNT slot counter checked below.
            _sql.Exec("MELTEREN_DATA", "INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('AVDATEKEY', '" + sExpired + "')");
            // A limit of 5 leaves free slots, so a refusal can only come from the expired date key
            // and not from the slot count.
            User.MaxAddVLicense = 5;

            Assert.False(TxAddVLinker.CheckLicense());
            // refused before the company took a licence slot
            Assert.Equal(0, new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_DATA").GetRecordCount("TRUXSYS WHERE TRUXSYS_KEY = 'AVCOUNT'"));
        }

        [Fact]
        public void Record_lock_is_refused_to_a_second_holder_until_released()
        {
            // Lock rows live in the company database, with an identity id for each row.
            _sql.Exec("MELTEREN_T7_COMP", "CREATE TABLE PRGMRECLOCK (PRGMRECLOCK_ID int IDENTITY(1,1) PRIMARY KEY, PRGMRECLOCK_TYPE nvarchar(20), PRGMRECLOCK_KEY1 nvarchar(50), PRGMRECLOCK_KEY2 nvarchar(50), " +
                "PRGMRECLOCK_OWNER nvarchar(40), PRGMRECLOCK_USER nvarchar(20), PRGMRECLOCK_TERMID nvarchar(10), PRGMRECLOCK_DATE datetime)");
            // Two objects with the same table and keys stand for two holders of one record. The
            // checks below show that a lock belongs to the object that took it, not just to the
            // keys.
            TxPrgmRecLocks first = new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.LM02, "1001", "F1");
            TxPrgmRecLocks second = new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.LM02, "1001", "F1");

            // The first holder takes the free lock.
            Assert.True(first.CheckAndSetLock());
            // CheckLock reports a lock held by someone else, so the holder gets false for its own
            // lock.
            Assert.False(first.CheckLock());
            // The second holder is refused while the first holds the same record, and its
            // CheckLock then reports the first holder's lock.
            Assert.False(second.CheckAndSetLock());
            Assert.True(second.CheckLock());
            // A lock on key 1002 does not depend on the lock on 1001.
            Assert.True(new TxPrgmRecLocks(TxPrgmRecLocks.RecordLockTable.LM02, "1002", "F1").CheckAndSetLock());

            // Releasing frees the record, so the second holder can now take it.
            first.ReleaseLock();
            Assert.True(second.CheckAndSetLock());
        }

        [Fact]
        public void Online_bin_order_is_priced_in_the_zone_of_the_address()
        {
            // Zone CITY is the rectangle from latitude 45 to 46 and longitude -76 to -75. DOWN is
            // a smaller rectangle from 45.4 to 45.5 and -75.8 to -75.6, with CITY as its parent.
            // Service 10 is a 20 yard bin with 7 free days and 10.00 a day after that. Rates 100
            // (delivery 150.00) and 101 (removal 120.00) are linked to DOWN, and rate 102
            // (delivery 175.00) only to CITY.
            _sql.Exec("MELTEREN_T7_COMP", @"
                CREATE TABLE CM03 (CM03_CUST int, CM03_DEFPC int, CM03_GENCASHACCT bit);
                CREATE TABLE ZONEH (ZONEH_CODE nvarchar(10), ZONEH_NAME nvarchar(40), ZONEH_TYPE int, ZONEH_ACTIVE bit, ZONEH_PARENT nvarchar(10));
                CREATE TABLE ZONED (ZONED_LINK nvarchar(10), ZONED_PNUM int, ZONED_VSEQ int, ZONED_VAL1 decimal(12,6), ZONED_VAL2 decimal(12,6));
                CREATE TABLE PC02 (PC02_ID int, PC02_PCID int, PC02_SERVICE nvarchar(5), PC02_SIZE decimal(8,2), PC02_UOM nvarchar(5), PC02_DEMDAYS int, PC02_DEMRATE decimal(10,2));
                CREATE TABLE PC03 (PC03_ID int, PC03_PCSID int, PC03_ACTIVITY nvarchar(5), PC03_RATE decimal(10,2));
                CREATE TABLE PC04 (PC04_ID int, PC04_PCSID int, PC04_MATERIAL nvarchar(5), PC04_RATE decimal(10,2), PC04_UNIT nvarchar(5), PC04_MINQTY decimal(10,2), PC04_MAXQTY decimal(10,2));
                CREATE TABLE PCZONE (PCZONE_ZONE nvarchar(10), PCZONE_PC03LINK int, PCZONE_PC04LINK int);
                CREATE TABLE CM12 (CM12_CODE nvarchar(5), CM12_DESC nvarchar(40), CM12_INVN nchar(1));
                INSERT INTO CM03 VALUES (900, 1, 1);
                INSERT INTO ZONEH VALUES ('CITY', 'City', 1, 1, NULL);
                INSERT INTO ZONEH VALUES ('DOWN', 'Downtown', 1, 1, 'CITY');
                INSERT INTO ZONED VALUES ('CITY', 1, 1, 45.0, -76.0), ('CITY', 1, 2, 46.0, -76.0), ('CITY', 1, 3, 46.0, -75.0), ('CITY', 1, 4, 45.0, -75.0);
                INSERT INTO ZONED VALUES ('DOWN', 1, 1, 45.4, -75.8), ('DOWN', 1, 2, 45.5, -75.8), ('DOWN', 1, 3, 45.5, -75.6), ('DOWN', 1, 4, 45.4, -75.6);
                INSERT INTO PC02 VALUES (10, 1, 'R20', 20, 'YD', 7, 10.00);
                INSERT INTO PC03 VALUES (100, 10, 'DEL', 150.00), (101, 10, 'REM', 120.00), (102, 10, 'DEL', 175.00);
                INSERT INTO PCZONE VALUES ('DOWN', 100, NULL), ('DOWN', 101, NULL), ('CITY', 102, NULL);
                INSERT INTO CM12 VALUES ('DEL', 'Delivery', 'A'), ('REM', 'Removal', 'U');");

            // A geocoding listener on loopback port 38082 answers one registered address with
            // fixed coordinates. It is disposed at the end of the block.
            using (GeocoderStandIn.Geocoder geocoder = new GeocoderStandIn.Geocoder(38082))
            {
                geocoder.Add("100 Main St, Ottawa, ON, K1A 0A1", 45.45, -75.7);
                geocoder.Start();
                TxBinOrder order = new TxBinOrder();

                // With the key flag off, the registered coordinates are not returned and the
                // latitude reads 0.
                User.bGoogleKey = false;
                Assert.Equal(0.0, order.Geocode("T7", "100 Main St", "Ottawa", "ON", "K1A 0A1").Latitude);

                // With the flag on and a key set, the lookup reaches the listener and returns
                // 45.45, -75.7.
                User.bGoogleKey = true;
                User.strGoogleAPIKey = "test-key";
                TxBinOrder.GEOCODE_RESULT location = order.Geocode("T7", "100 Main St", "Ottawa", "ON", "K1A 0A1");
                // The point 45.45, -75.7 lies inside both CITY and DOWN, and the expected zone is
                // the smaller child zone DOWN.
                string zone = order.GetZone("T7", location.Latitude, location.Longitude);
                Assert.Equal("DOWN", zone);

                // 10 days on site with 7 free: charged from day 7 to day 10, 4 days
                DataTable summary = order.GetPaymentSummary("T7", "10", "100", "101", new DateTime(2026, 3, 2), new DateTime(2026, 3, 12), 10.00M, 7, zone);
                // Rows are compared in order, as description plus the amount to two places;
                // demurrage is 4 × 10.00 = 40.00. In the next summary the stay is 3 days, under
                // the 7 free, so no demurrage row appears. Rate 102 is linked only to CITY, so the
                // removal row is the only one left.
                Assert.Equal(new[] { "Delivery:150.00", "Removal:120.00", "Demurrage (4 days @ 10.00):40.00" },
                    summary.Rows.Cast<DataRow>().Select(r => r["DESC"] + ":" + ((decimal)r["AMOUNT"]).ToString("0.00")).ToArray());

                // the City rate is not offered downtown
                Assert.Single(order.GetPaymentSummary("T7", "10", "102", "101", new DateTime(2026, 3, 2), new DateTime(2026, 3, 5), 10.00M, 7, zone).Rows);
            }
        }

        [Fact]
        public void Scale_camera_snapshot_is_taken_with_the_stored_login()
        {
            // Each scale camera row holds the camera's address, login and image settings; the test
            // reads row 7.
            _sql.Exec("MELTEREN_T7_COMP", "CREATE TABLE LF01 (LF01_ID int, LF01_DESC nvarchar(40), LF01_DEVICE int, LF01_CAMSCALE int, LF01_TERMID int, LF01_CAMURL nvarchar(200), LF01_CAMUSER nvarchar(40), " +
                "LF01_CAMPASS nvarchar(200), LF01_CAMNUM int, LF01_CAMWIDTH int, LF01_CAMHEIGHT int, LF01_CAMQUALITY int, LF01_CAMTEXT bit)");
            // The camera URL points at the listener on loopback port 38081, and the password is
            // stored encoded. The snapshot can succeed only if the camera code turns the stored
            // value back into the plain password.
            _sql.Exec("MELTEREN_T7_COMP", "INSERT INTO LF01 VALUES (7, 'Inbound', 6, 1, 1, 'http://127.0.0.1:38081/', 'scale', '" + Cryptography.Cryptography.Encode("cam-pass") + "', 1, 320, 240, 80, 1)");

            // The listener accepts only this user and plain password, for camera number 1, which
            // matches LF01_CAMNUM.
            using (AxisCameraStandIn.AxisCamera camera = new AxisCameraStandIn.AxisCamera(38081, "scale", "cam-pass", 1))
            {
                camera.Start();
                // GetCamera(7) builds the camera from the row with LF01_ID 7. GetImage returns a
                // task, and Result blocks until the image arrives.
                byte[] jpeg = Camera.GetCamera(7).GetImage("Ticket 5").Result;
                // FF D8 is the JPEG start-of-image marker, so the reply is a JPEG image.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2).ToArray());
            }
        }

        [Fact]
        public void Mail_goes_through_the_company_mail_server_with_its_stored_login()
        {
            // Mail servers are stored per company code in the data database; T7 is the company the
            // session runs as.
            _sql.Exec("MELTEREN_DATA", "CREATE TABLE MailServer (MAILSERVER_COMP nvarchar(2), MAILSERVER_ADDRESS nvarchar(100), MAILSERVER_PORT int, MAILSERVER_SSL bit, MAILSERVER_AUTH tinyint, " +
                "MAILSERVER_USERREPLY bit, MAILSERVER_USER nvarchar(100), MAILSERVER_PASS nvarchar(200))");
            // The row sets loopback port 38025, no SSL and authentication on. The password is
            // stored encoded and wrapped in three asterisks on each side. The listener accepts
            // only the plain password, so the send succeeds only if that stored form is turned
            // back into it.
            _sql.Exec("MELTEREN_DATA", "INSERT INTO MailServer VALUES ('T7', '127.0.0.1', 38025, 0, 1, 0, 'billing@hauler.test', '***" + UserPassword.EncodeUserPassword("smtp-pass") + "***')");
            // A new directory for each run, named with a GUID, so the run finds only its own
            // message.
            string outDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "txobjects_mail_" + Guid.NewGuid().ToString("N"));

            // The SMTP listener writes each message it receives as a file in outDir and accepts
            // only this login.
            using (SmtpStandIn.SmtpServer smtp = new SmtpStandIn.SmtpServer(38025, outDir, "billing@hauler.test", "smtp-pass"))
            {
                smtp.Start();
                string error = "";
                // error receives the failure text by reference and is used as the assertion
                // message, so a failed send shows why it failed.
                Assert.True(TxSendSMTP.SendNetMessage("customer@site.test", "office@hauler.test", null, "Invoice 42", "Your invoice.", null, false, ref error), error);
            }
            // Single requires exactly one message file.
            string mail = System.IO.File.ReadAllText(System.IO.Directory.GetFiles(outDir).Single());
            // The directory is removed before the checks, so a failing Contains does not leave it
            // behind.
            System.IO.Directory.Delete(outDir, true);
            // The listener records the envelope recipient as a header. From carries the stored
            // login user rather than the address given as the second argument.
            Assert.Contains("X-Envelope-To: customer@site.test", mail);
            Assert.Contains("From: billing@hauler.test", mail);
        }

        [Fact]
        public void Search_grid_layout_saved_before_a_column_was_dropped_is_not_applied()
        {
            _sql.Exec("MELTEREN_DATA", "CREATE TABLE USERPREFS (USERPREFS_USER varchar(30) NOT NULL, USERPREFS_FORM varchar(100) NOT NULL, USERPREFS_DATAGRID varchar(100) NOT NULL, " +
                "USERPREFS_COLUMN varchar(100) NOT NULL, USERPREFS_LOCATION int NULL, USERPREFS_SIZE int NULL)");
            // A grid with one table style and three columns, as the search form shows them.
            System.Windows.Forms.DataGrid grid = new System.Windows.Forms.DataGrid { Name = "dgSearchResults" };
            grid.TableStyles.Add(new System.Windows.Forms.DataGridTableStyle());
            foreach (string column in new[] { "CM03_CUST", "CM03_NAME", "CM03_PHON" })
                grid.TableStyles[0].GridColumnStyles.Add(new System.Windows.Forms.DataGridTextBoxColumn { MappingName = column });
            // The layout is saved while the customer number column is still present.
            Assert.True(TxUserPrefs.SaveTableSettings("Search Tool (H)", grid));

            // the next version of the search shows no customer number
            grid.TableStyles[0].GridColumnStyles.RemoveAt(0);
            // After the first column is removed, the saved layout names a column the grid no
            // longer has, so loading reports false.
            Assert.False(TxUserPrefs.LoadTableSettings("Search Tool (H)", grid));
            // The grid is left as it was, with the two remaining columns in their order.
            Assert.Equal(new[] { "CM03_NAME", "CM03_PHON" }, grid.TableStyles[0].GridColumnStyles.Cast<System.Windows.Forms.DataGridColumnStyle>().Select(c => c.MappingName));
        }

        /// <summary>
        /// Set once the asset transfer tables exist. It is static because xUnit makes a new
        /// instance for each test, while the tables stay in the shared data database and a second
        /// CREATE TABLE would fail.
        /// </summary>
        private static bool _assetTables;

        /// <summary>The asset transfer tables of MELTEREN_DATA, made once: company T7 is no test company.</summary>
        private void AssetTransferTables()
        {
            if (_assetTables)
                return;
            // T7 is entered in SY03 with SY03_TEST 0, so it uses the plain AT tables rather than
            // the _Test tables that a test company uses.
            _sql.Exec("MELTEREN_DATA", @"
                CREATE TABLE SY03 (SY03_CODE nvarchar(2), SY03_TEST bit);
                CREATE TABLE AT01 (AT01_VID int, AT01_CID nvarchar(10), AT01_COMP nvarchar(2), AT01_STARTDATE datetime, AT01_ENDDATE datetime,
                    AT01_STARTODOM decimal(12,2), AT01_ENDODOM decimal(12,2), AT01_STARTHOUR decimal(12,2), AT01_ENDHOUR decimal(12,2));
                CREATE TABLE AT03 (AT03_PMCODE nvarchar(10), AT03_VID int, AT03_CID nvarchar(10), AT03_ODOM decimal(12,2), AT03_HOUR decimal(12,2), AT03_PMDATE datetime, AT03_COMP nvarchar(2));
                INSERT INTO SY03 VALUES ('T7', 0);");
            // Set only after the CREATE batch has run, so a failed batch is tried again by the
            // next test.
            _assetTables = true;
        }

        [Fact]
        public void Latest_PM_of_a_container_whose_number_has_an_apostrophe_is_recorded()
        {
            AssetTransferTables();
            // The repair order names a container whose number contains an apostrophe, with 812
            // engine hours and no truck. The apostrophe is doubled inside the SQL literal.
            _sql.Exec("MELTEREN_T7_COMP", @"
                CREATE TABLE PM01 (PM01_ID int, PM01_CODE nvarchar(10), PM01_ACTIVE bit);
                CREATE TABLE RO01 (RO01_PM int, RO01_TRUK int, RO01_CONT nvarchar(10), RO01_SDTE datetime, RO01_EDTE datetime, RO01_ODOM decimal(12,2), RO01_HOUR decimal(12,2), RO01_VDATE datetime);
                INSERT INTO PM01 VALUES (1, 'LUBE', 1);
                INSERT INTO RO01 VALUES (1, NULL, 'O''NEIL 4', '2026-03-02', '2026-03-02', NULL, 812, NULL);");

            // The container number is passed with a single apostrophe, so the method has to quote
            // it itself to find the repair order and write to AT03.
            new TxAssetTransfer().UpdateLatestPMInfo("LUBE", 0, "O'NEIL 4", "T7");

            // Exactly one AT03 row carries the PM code, the container, the 812 hours from the
            // repair order and the company.
            Assert.Equal(1, new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_DATA").GetRecordCount("AT03 WHERE AT03_PMCODE = 'LUBE' AND AT03_CID = 'O''NEIL 4' AND AT03_HOUR = 812 AND AT03_COMP = 'T7'"));
        }

        [Fact]
        public void Engine_hours_above_the_transfer_periods_end_reading_are_refused()
        {
            AssetTransferTables();
            // Truck 31 was in company T7 from 5 January to 20 February, leaving with 5000 miles and 400 engine hours.
            _sql.Exec("MELTEREN_DATA", "INSERT INTO AT01 VALUES (31, NULL, 'T7', '2026-01-05', '2026-02-20', 1000, 5000, 100, 400)");
            TxAssetTransfer transfer = new TxAssetTransfer();
            DateTime reading = new DateTime(2026, 2, 1);
            // The reading date falls inside the transfer period, so the truck counts as being in
            // T7.
            Assert.True(transfer.AssetInCompany(31, "", reading, "T7", true));

            // 3000 miles lies between the period's start reading of 1000 and its end reading of
            // 5000, and 300 hours lies between 100 and 400, so both readings pass.
            Assert.True(transfer.ValidateMeterReadingsInPeriod(31, "", reading, true, 3000, true, 300));
            // 450 hours is above the period's end reading of 400 on a day before the period ended,
            // so the reading is refused.
            Assert.False(transfer.ValidateMeterReadingsInPeriod(31, "", reading, true, 3000, true, 450));
        }

        [Fact]
        public void Engine_hours_above_the_end_reading_on_the_transfer_periods_last_day_are_accepted()
        {
            AssetTransferTables();
            // Truck 32 left company T7 on 20 February with 400 engine hours; that day's reading may be taken after it left.
            _sql.Exec("MELTEREN_DATA", "INSERT INTO AT01 VALUES (32, NULL, 'T7', '2026-01-05', '2026-02-20', 1000, 5000, 100, 400)");
            TxAssetTransfer transfer = new TxAssetTransfer();
            DateTime lastDay = new DateTime(2026, 2, 20);
            Assert.True(transfer.AssetInCompany(32, "", lastDay, "T7", true));

            // On the period's last day, 450 hours passes even though it is above the end reading
            // of 400; 3000 miles is in range.
            Assert.True(transfer.ValidateMeterReadingsInPeriod(32, "", lastDay, true, 3000, true, 450));
        }

        [Fact]
        public void Odometer_of_a_truck_never_transferred_into_the_company_is_checked_against_that_companys_readings()
        {
            AssetTransferTables();
            // Company T9 gets its own database, which only this test creates.
            _sql.Exec("master", "CREATE DATABASE MELTEREN_T9_COMP");
            // Truck 33 has no AT01 row. Its ME01 meter entries give an odometer of 5000 before the
            // reading date and 6000 after it.
            _sql.Exec("MELTEREN_T9_COMP", @"
                CREATE TABLE TR01 (TR01_NUMB int, TR01_TYPE nvarchar(5), TR01_DESC nvarchar(40), TR01_REACODE nvarchar(5), TR01_MI bit, TR01_ODOMRO int, TR01_HOURRO decimal(10,2), TR01_OUOM nvarchar(5));
                CREATE TABLE CD15 (CD15_CODE nvarchar(5), CD15_REPAIR bit, CD15_TUCK bit);
                CREATE TABLE RM01 (RM01_TRUK int, RM01_ACTIVE bit);
                CREATE TABLE ME01 (ME01_ID int, ME01_DATE datetime, ME01_TRUK int, ME01_CONT nvarchar(10), ME01_ENDODOM int, ME01_ENDHOUR decimal(10,2));
                CREATE TABLE RM05 (RM05_DATE datetime, RM05_TRUK int, RM05_ODM2 int, RM05_ENDHOUR decimal(10,2));
                CREATE TABLE RO01 (RO01_SDTE datetime, RO01_TRUK int, RO01_CONT nvarchar(10), RO01_VDATE datetime, RO01_ODOM int, RO01_HOUR decimal(10,2));
                INSERT INTO TR01 VALUES (33, 'RL', 'Rear loader', NULL, 1, 0, 0, 'MI');
                INSERT INTO ME01 VALUES (1, '2026-03-01', 33, NULL, 5000, 100), (2, '2026-03-10', 33, NULL, 6000, 200);");
            // Truck 33 has no transfer record (AT01): company T9's own readings bound the reading of 5 March.
            TxAssetTransfer transfer = new TxAssetTransfer();

            // 7000 is above the 6000 read later in T9, so the odometer reading is refused. The
            // hours check is off, with 0 as the value.
            Assert.False(transfer.ValidateMeterReadingsInComp(33, "", new DateTime(2026, 3, 5), "T9", true, 7000, false, 0));
        }

        [Fact]
        public void PM_progress_of_a_test_company_is_figured_from_its_test_tables()
        {
            AssetTransferTables();
            // T8 is marked as a test company, so its readings and PM records sit in AT02_Test and
            // AT03_Test. Its last LUBE service was at 800 hours, and its latest reading is 950.
            _sql.Exec("MELTEREN_DATA", @"
                INSERT INTO SY03 VALUES ('T8', 1);
                CREATE TABLE AT02_Test (AT02_VID int, AT02_CID nvarchar(10), AT02_COMP nvarchar(2), AT02_DATE datetime, AT02_HOUR decimal(12,2), AT02_ODOM decimal(12,2));
                CREATE TABLE AT03_Test (AT03_PMCODE nvarchar(10), AT03_VID int, AT03_CID nvarchar(10), AT03_ODOM decimal(12,2), AT03_HOUR decimal(12,2), AT03_PMDATE datetime, AT03_COMP nvarchar(2),
                    AT03_PROGRESSODOM decimal(12,2), AT03_PROGRESSEHOUR decimal(12,2));
                INSERT INTO AT02_Test (AT02_CID, AT02_COMP, AT02_DATE, AT02_HOUR) VALUES ('O''HARA 9', 'T8', '2026-03-01', 950);
                INSERT INTO AT03_Test (AT03_PMCODE, AT03_CID, AT03_HOUR, AT03_PMDATE, AT03_COMP) VALUES ('LUBE', 'O''HARA 9', 800, '2026-02-01', 'T8');");
            // The method works on the logged-in company, which is held in a static field. The
            // finally block puts T7 back so later tests still run as T7.
            User.strLoggedInCompanyCode = "T8";
            try
            {
                new TxAssetTransfer().UpdateLatestPMProgressiveInfo();
            }
            finally
            {
                User.strLoggedInCompanyCode = "T7";
            }

            // Progress is the latest reading less the hours at the last PM: 950 − 800 = 150.
            Assert.Equal(1, new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_DATA").GetRecordCount("AT03_Test WHERE AT03_CID = 'O''HARA 9' AND AT03_PROGRESSEHOUR = 150"));
        }

        [Fact]
        public void Disposal_ticket_PDF_setting_never_saved_reads_as_off()
        {
            // An empty settings table: nothing has been saved for any user or company.
            _sql.Exec("MELTEREN_DATA", "CREATE TABLE DISPATCH (USERCODE varchar(30) NOT NULL, PARAMETER int NOT NULL, VALUE varchar(100) NULL, COMPCODE varchar(2) NOT NULL)");
            TxProgramSetup setup = new TxProgramSetup();
            // Both disposal ticket e-mail parameters are loaded, and neither has a row.
            setup.LoadSettings(TxProgramSetup.Parameter.EmailCreateDisposalTicketPDF, TxProgramSetup.Parameter.EmailZipDisposalTicketAttachment);

            // A parameter with no row reads as false.
            Assert.False(setup.GetBoolParameter(TxProgramSetup.Parameter.EmailCreateDisposalTicketPDF));
        }

        [Fact]
        public void Contract_note_is_kept_when_the_contract_is_saved_and_saved_again()
        {
            // LF10H_ID is an identity column, so the first save gets its id from the database.
            _sql.Exec("MELTEREN_T7_COMP", "CREATE TABLE LF10H (LF10H_ID int IDENTITY(1,1) PRIMARY KEY, LF10H_CUST int, LF10H_NAME varchar(255), LF10H_CASH varchar(255), LF10H_INBOUND varchar(255), " +
                "LF10H_NOTE varchar(255), LF10H_SDTE datetime, LF10H_EDTE datetime, LF10H_ORIG varchar(255), LF10H_WSTC varchar(255))");
            Database comp = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_T7_COMP");
            // A new inbound customer contract for customer 900, running over one year, with a
            // note.
            TxContracts contract = TxContracts.CreateNewCustContract(900, "Demolition rates", false, TxContracts.BoundType.Inbound, "Call before delivery",
                new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), TxContracts.ContractType.CustomerContract, "", "");

            // The first save inserts the row and sets contract.Id, which the checks use to find
            // the row.
            contract.SaveContract();
            Assert.Equal(1, comp.GetRecordCount("LF10H WHERE LF10H_ID = " + contract.Id + " AND LF10H_NOTE = 'Call before delivery'"));

            // The new note contains an apostrophe.
            contract.Note = "O'Neil signs the tickets";
            // Saving again updates the same row. Exactly one row with that id carries the new
            // note, with its apostrophe doubled in the query.
            contract.SaveContract();
            Assert.Equal(1, comp.GetRecordCount("LF10H WHERE LF10H_ID = " + contract.Id + " AND LF10H_NOTE = 'O''Neil signs the tickets'"));
        }

        [Fact]
        public void Logon_overlap_with_an_interval_past_the_first_other_one_is_merged_to_the_routes_truck()
        {
            // Route 5's truck is 11 in RM01. FL09 holds three logon pairs, each a start row
            // (FL09_START 1) and an end row: truck 11 from 07:00 to 09:00, truck 12 from 10:00 to
            // 12:00 and truck 11 from 11:00 to 13:00.
            _sql.Exec("MELTEREN_T7_COMP", @"
                CREATE TABLE FL09 (FL09_DATE datetime, FL09_ROUT int, FL09_DRIV int, FL09_TRUK int, FL09_ODOM int, FL09_START bit, FL09_RDATE datetime, FL09_ENGHOUR decimal(10,2), FL09_FUEL decimal(10,2), FL09_FUOM nvarchar(5));
                CREATE TABLE RM01 (RM01_NUMB int, RM01_TRUK int, RM01_DRIV int);
                CREATE TABLE TR03 (TR03_NUMB int, TR03_DATE datetime, TR03_TRUK int, TR03_DRIV int);
                CREATE TABLE RM03 (RM03_LOGID int, RM03_DATE datetime, RM03_ROUT int);
                CREATE TABLE RM03A (RM03A_LOGID int, RM03A_STIM datetime, RM03A_ETIM datetime, RM03A_SODO int, RM03A_EODO int);
                INSERT INTO RM01 VALUES (5, 11, 7);
                INSERT INTO FL09 VALUES ('2026-03-02 07:00', 5, 7, 11, 1000, 1, '2026-03-02', 0, 0, 'L'), ('2026-03-02 09:00', 5, 7, 11, 1040, 0, '2026-03-02', 0, 0, 'L');
                INSERT INTO FL09 VALUES ('2026-03-02 10:00', 5, 7, 12, 2000, 1, '2026-03-02', 0, 0, 'L'), ('2026-03-02 12:00', 5, 7, 12, 2030, 0, '2026-03-02', 0, 0, 'L');
                INSERT INTO FL09 VALUES ('2026-03-02 11:00', 5, 7, 11, 1040, 1, '2026-03-02', 0, 0, 'L'), ('2026-03-02 13:00', 5, 7, 11, 1090, 0, '2026-03-02', 0, 0, 'L');");
            // The parser plug-ins the constructor loads are not needed to mend the logon table.
            TxFleetMind fleetMind = (TxFleetMind)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TxFleetMind));

            // truck 12 (10:00-12:00) overlaps truck 11's second logon (11:00-13:00), not its first (07:00-09:00)
            fleetMind.FixFL09Overlaps(new DateTime(2026, 3, 2), 5);

            // Reads back every FL09 row in time order.
            DataView log = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_T7_COMP").GetDataView("SELECT FL09_TRUK, FL09_START, FL09_DATE FROM FL09 ORDER BY FL09_DATE", "FL09");
            // The six rows become two: a start at 07:00 and an end at 13:00, both on truck 11. The
            // truck 12 pair and the rows in between are gone.
            Assert.Equal(new[] { "11 True 07:00", "11 False 13:00" }, log.Cast<DataRowView>().Select(r => r["FL09_TRUK"] + " " + r["FL09_START"] + " " + ((DateTime)r["FL09_DATE"]).ToString("HH:mm")).ToArray());
        }
    }
}
