/*
 * Integration tests that drive desktop screens against installed databases. Each test inserts rows
 * with the fixture's Run, naming the database and the SQL. It opens a Login scope, builds the form
 * or dialog, shows it, and reads the DataView behind a grid or a label's text to check what the
 * screen loaded. All tests in the class share one fixture instance, and test parallelization is
 * off for the assembly. Each test therefore uses its own customer numbers, and shared setup
 * inserts are guarded with NOT EXISTS so they can run more than once.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalreRa.SearchDialog;
using MelveZo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalreRa.Tests
{
    /// <summary>
    /// Screens as the desktop start runs them: databases from the installer's scripts, the
    /// company logged in by the start, rows inserted by the test.
    /// </summary>
    public class DesktopTests : IClassFixture<InstalledFixture>
    {
        /// <summary>
        /// The single InstalledFixture that xUnit creates for this class and hands to every test in
        /// it.
        /// </summary>
        private readonly InstalledFixture _fx;

        /// <summary>
        /// xUnit builds a new DesktopTests for each test but passes the same fixture instance each
        /// time.
        /// </summary>
        public DesktopTests(InstalledFixture fx)
        {
            _fx = fx;
        }

        [Fact]
        public void CustomerSearch_ByNumber_ListsTheCustomerItsSiteAndService()
        {
            // The user code inserted here is the same one the note tests give their notes and
            // USERCOMP row.
            _fx.Run("MELTEREN_DATA", "INSERT INTO [USER] (USER_CODE, USER_FNAME, USER_LNAME) VALUES ('jtuser', 'Ada', 'Admin')");
            // Customer 1001 gets one site and one service, so a search on its number should yield
            // exactly three rows.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_ADD1, CM03_CITY) VALUES (1001, 'Acme Disposal', '12 Main St', 'Springfield')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME, CM04_ANUM, CM04_ROAD, CM04_CITY) VALUES (1001, 1, 'Acme Yard', 40, 'Elm Rd', 'Springfield')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (1001, 1, 1, 1, 20, 'YD')");
            // A second customer whose number does not match; the check that every row has customer
            // 1001 proves it is left out.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (1002, 'Other Hauler')");
            // Login returns a disposable scope, and every screen in these tests is built and used
            // inside it.
            using (_fx.Login())
            {
                // The search control is hosted on a plain form and shown before the search runs,
                // as it would be on screen.
                using (Form form = new Form())
                {
                    ucSearchControl search = new ucSearchControl();
                    form.Controls.Add(search);
                    form.Show();
                    search.DoSearch("1001");

                    // The grid's DataSource is a DataView with one row per matched record; the
                    // Type column says what kind of record each row is.
                    DataView results = (DataView)search.dgSearchResults.DataSource;
                    // Expected order: the customer, then its site, then the site's service. Trim
                    // allows for padded text values.
                    Assert.Equal(new[] { "CUST", "SITE", "SERV" }, results.Cast<DataRowView>().Select(r => r["Type"].ToString().Trim()));
                    Assert.All(results.Cast<DataRowView>(), r => Assert.Equal(1001, r["Customer"]));
                    Assert.Equal("Acme Disposal", results[0]["Name/Description"].ToString().Trim());
                    Assert.Equal("Acme Yard", results[1]["Name/Description"].ToString().Trim());
                    // The service row can be picked in the grid.
                    search.dgSearchResults.CurrentRowIndex = 2;
                    // Setting the current row to index 2 only sticks if the grid holds a third
                    // row, so this checks that the service row is there and can be selected.
                    Assert.Equal(2, search.dgSearchResults.CurrentRowIndex);
                }
            }
        }

        [Fact]
        public void AddressParse_FindsTheStreetTypeAndDirectionThatEndTheAddress()
        {
            // The input is mixed case but the street type comes back as the upper-case "ST".
            Assert.Equal("ST", ParseAddressHelper.GetStreetType("12 Main St", ParseAddressHelper.GetStreetList()));
            // as the search builds a site's address: number, prefix, road, direction
            Assert.Equal("NW", ParseAddressHelper.GetStreetSuffix("40  ELM RD NW", 8));
        }

        [Fact]
        public void ServiceSnapshot_ListsTheServicesCompletedCallWithItsRouteDay()
        {
            // Customer 2001 has one site, one service and one call on that service.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (2001, 'Snap Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (2001, 1, 'Snap Yard')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM05 (CM05_CUST, CM05_SITE, CM05_SERV, CM05_QTY, CM05_SIZE, CM05_UOM) VALUES (2001, 1, 1, 1, 20, 'YD')");
            // The arguments after the SQL fill @p0 and the following parameters in order. Here the
            // call is dated three days back with sequence 7, which the SEQUENCE column shows.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO SM01 (SM01_CUST, SM01_SITE, SM01_SERV, SM01_ROUT, SM01_DATE, SM01_SEQU, SM01_QTY) VALUES (2001, 1, 1, 2105, @p0, 7, 1)", System.DateTime.Today.AddDays(-3));
            // Lid type 2 is put on unit U2001, and the unit is linked to the service, so the
            // container grid can show the lid description "Flat Lid".
            _fx.Run("MELTEREN_DATA", "INSERT INTO LIDTYPE (LIDTYPE_CODE, LIDTYPE_DESC) VALUES (2, 'Flat Lid')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI01 (CI01_UNIT, CI01_LIDS) VALUES ('U2001', 2)");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CI02 (CI02_CUST, CI02_SITE, CI02_SERV, CI02_UNIT) VALUES (2001, 1, 1, 'U2001')");
            // An invoice of 120.00 with 20.00 paid: the receivables grid shows it with 100.00 owing.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01 (DM01_CUST, DM01_SITE, DM01_INVC, DM01_DATE) VALUES (2001, 1, 'INV-2001', @p0)", System.DateTime.Today.AddDays(-10));
            // INSERT ... SELECT links the 120 line to the invoice's generated ID, found by its
            // invoice number.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM05B (DM05B_LINK, DM05B_AMNT) SELECT DM01_ID, 120 FROM DM01 WHERE DM01_INVC = 'INV-2001'");
            // A 20 payment against the same invoice; 120 - 20 = 100 is the amount the receivables
            // grid should show.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO DM01P (DM01P_LINK, DM01P_TYPE, DM01P_AMNT) SELECT DM01_ID, 'P', 20 FROM DM01 WHERE DM01_INVC = 'INV-2001'");
            using (_fx.Login())
            {
                // The dialog is opened for customer 2001, site 1, service 1, matching the rows
                // inserted above.
                using (JalreRa.Service.Snapshot.dlgServiceSnapshot snapshot = new JalreRa.Service.Snapshot.dlgServiceSnapshot(2001, 1, 1))
                {
                    // The grid is found before Show and its DataSource is read after, so the
                    // activities are bound by the time Show returns.
                    DataGridView grid = (DataGridView)snapshot.Controls.Find("dgvActivities", true).Single();
                    snapshot.Show();
                    DataView activities = (DataView)grid.DataSource;
                    // Exactly one call row is expected, since only one call was inserted.
                    DataRowView call = Assert.Single(activities.Cast<DataRowView>());
                    Assert.Equal("Completed", call["callstatus"]);
                    Assert.Equal("Tuesday", call["DAY"]);
                    Assert.Equal("7", call["SEQUENCE"].ToString().Trim());
                    // No disposal ticket was inserted for the call, so the flag is false.
                    Assert.Equal(false, call["DisposalTicket"]);
                    // The receivables grid also holds a single row: the one invoice.
                    DataRowView invoice = Assert.Single(((DataView)((DataGridView)snapshot.Controls.Find("dgvReceivables", true).Single()).DataSource).Cast<DataRowView>());
                    Assert.Equal("INV-2001", invoice["DM01_INVC"].ToString().Trim());
                    Assert.Equal(100.00M, invoice["DM01_AMNT"]);
                    // The total label is formatted as currency in the current culture, so the
                    // expected text is built with the same "c" format and not written as a fixed
                    // string.
                    Assert.Equal(100.00M.ToString("c"), snapshot.Controls.Find("lblTotal", true).Single().Text);
                    DataRowView container = Assert.Single(((DataView)((DataGridView)snapshot.Controls.Find("dgvContainers", true).Single()).DataSource).Cast<DataRowView>());
                    Assert.Equal("Flat Lid", container["LID"]);
                }
            }
        }

        [Fact]
        public void CodeSearch_ListsTheTablesCodesActiveFirst()
        {
            // AA sorts first by code but is inactive; FL and CT are active.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD16 (CD16_CODE, CD16_DESC, CD16_ACTIVE) VALUES ('AA', 'Retired bin', 0), ('FL', 'Front load', 1), ('CT', 'Cart', 1)");
            using (_fx.Login())
            {
                using (JalreRa.CodeSearch.frmCodeSearch search = new JalreRa.CodeSearch.frmCodeSearch("CD16", "Container Types"))
                {
                    search.Show();
                    DataView codes = (DataView)((DataGrid)search.Controls.Find("dgSearchResults", true).Single()).DataSource;
                    // Active codes come first and in code order (CT before FL), then the inactive
                    // AA, which shows activity ranks ahead of the code.
                    Assert.Equal(new[] { "CT", "FL", "AA" }, codes.Cast<DataRowView>().Select(r => r["code"].ToString().Trim()));
                    // The label shows the title passed to the constructor.
                    Assert.Equal("Container Types", search.Controls.Find("label4", true).Single().Text);
                }
            }
        }

        [Fact]
        public void VehicleSearch_ListsTheMatchingVehiclesWithTheirType()
        {
            // One vehicle type, so every vehicle's CD13_DESC resolves to "Front Loader".
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CD13 (CD13_CODE, CD13_DESC) VALUES ('FL', 'Front Loader')");
            // Only vehicle 12 both matches "Packer" and has TR01_MI set: 14 does not match the
            // text, and 16 has TR01_MI 0.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO TR01 (TR01_NUMB, TR01_DESC, TR01_TYPE, TR01_MI, TR01_ACTIVE) VALUES (12, 'Packer 12', 'FL', 1, 1), (14, 'Pickup 14', 'FL', 1, 1), (16, 'Packer 16', 'FL', 0, 1)");
            using (_fx.Login())
            {
                using (JalreRa.SearchDialog.frmSearchVehicle search = new JalreRa.SearchDialog.frmSearchVehicle())
                {
                    search.Show();
                    // The search text is set before the button is clicked, as a user would type
                    // it.
                    search.Controls.Find("searchText", true).Single().Text = "Packer";
                    ((Button)search.Controls.Find("btnSearch", true).Single()).PerformClick();
                    DataView vehicles = (DataView)((DataGrid)search.Controls.Find("dgSearchResults", true).Single()).DataSource;
                    DataRowView vehicle = Assert.Single(vehicles.Cast<DataRowView>());
                    Assert.Equal(12, vehicle["TR01_NUMB"]);
                    Assert.Equal("Front Loader", vehicle["CD13_DESC"].ToString().Trim());
                    // The results label is compared exactly, including its trailing space.
                    Assert.Equal("1 Result(s) Found ( Generic ) On 'Packer' ", search.Controls.Find("lblResults", true).Single().Text);
                }
            }
        }

        [Fact]
        public void NoteFollowUp_Refresh_ListsOnlyTheUsersNotesDueInTheRange()
        {
            // Note types 71 and 72 are both enabled for company TX, but only 71 is on profile
            // '71'.
            _fx.Run("MELTEREN_DATA", "INSERT INTO NOTETYPES (NOTETYPES_ACTIVE, NOTETYPES_ID, NOTETYPES_NAME) VALUES (1, 71, 'Call back'), (1, 72, 'Credit')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO COMPNOTE (COMPNOTE_COMPANY, COMPNOTE_NOTETYPE) VALUES ('TX', '71'), ('TX', '72')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO PROFNOTE (PROFNOTE_PROFILE, PROFNOTE_NOTETYPE) VALUES ('71', '71')");
            // The user gets profile 71 only if no USERCOMP row exists for the user yet, so running
            // this again adds no duplicate.
            _fx.Run("MELTEREN_DATA", "INSERT INTO USERCOMP (USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE) SELECT 'jtuser', 'TX', 71 WHERE NOT EXISTS (SELECT * FROM USERCOMP WHERE USERCOMP_USER = 'jtuser')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (3001, 'Note Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (3001, 1, 'Note Yard')");
            // Due today and of the user's note type; due in five days; due today but of a type the user's profile lacks.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CN04 (CN04_CUST, CN04_SITE, CN04_DATE, CN04_USER, CN04_TYPE, CN04_SUBJ, CN04_FWUP, CN04_PURG) VALUES (3001, 1, @p0, 'jtuser', 71, 'Due today', @p1, 0)", System.DateTime.Today.AddDays(-2), System.DateTime.Today);
            // Two customer-level notes: one due five days out and one due today of type 72, which
            // the user's profile lacks.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CN03 (CN03_CUST, CN03_DATE, CN03_USER, CN03_TYPE, CN03_SUBJ, CN03_FWUP, CN03_PURG) VALUES (3001, @p0, 'jtuser', 71, 'Due later', @p1, 0), (3001, @p0, 'jtuser', 72, 'Other type', @p2, 0)", System.DateTime.Today.AddDays(-2), System.DateTime.Today.AddDays(5), System.DateTime.Today);
            using (_fx.Login())
            {
                using (JalreRa.CustomerNotes.frmCustNoteFollowUp followUp = new JalreRa.CustomerNotes.frmCustNoteFollowUp())
                {
                    // The range is left as the form sets it. The five-day note is not listed, so
                    // the form's range covers today but not five days ahead.
                    followUp.Show();
                    ((Button)followUp.Controls.Find("btnRefresh", true).Single()).PerformClick();
                    DataView notes = (DataView)((DataGrid)followUp.Controls.Find("dgNoteListing", true).Single()).DataSource;
                    DataRowView note = Assert.Single(notes.Cast<DataRowView>());
                    Assert.Equal("Due today", note["note_subj"].ToString().Trim());
                    // The site name comes from the CM04 row for the note's customer and site.
                    Assert.Equal("Note Yard", note["note_sitename"].ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Lists, on the follow-up listing, the notes of note type 73 (of the user's profile) due
        /// on the day; the test then works on the listing.
        /// </summary>
        private void OnNotesDue(System.DateTime due, System.Action<JalreRa.CustomerNotes.frmCustNoteFollowUp, DataView> job)
        {
            // Each setup insert here is guarded by NOT EXISTS, so several tests can call this
            // helper without duplicate rows.
            _fx.Run("MELTEREN_DATA", "INSERT INTO NOTETYPES (NOTETYPES_ACTIVE, NOTETYPES_ID, NOTETYPES_NAME) SELECT 1, 73, 'Reminder' WHERE NOT EXISTS (SELECT * FROM NOTETYPES WHERE NOTETYPES_ID = 73)");
            _fx.Run("MELTEREN_DATA", "INSERT INTO COMPNOTE (COMPNOTE_COMPANY, COMPNOTE_NOTETYPE) SELECT 'TX', '73' WHERE NOT EXISTS (SELECT * FROM COMPNOTE WHERE COMPNOTE_NOTETYPE = '73')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO PROFNOTE (PROFNOTE_PROFILE, PROFNOTE_NOTETYPE) SELECT '71', '73' WHERE NOT EXISTS (SELECT * FROM PROFNOTE WHERE PROFNOTE_NOTETYPE = '73')");
            _fx.Run("MELTEREN_DATA", "INSERT INTO USERCOMP (USERCOMP_USER, USERCOMP_COMPANY, USERCOMP_PROFILE) SELECT 'jtuser', 'TX', 71 WHERE NOT EXISTS (SELECT * FROM USERCOMP WHERE USERCOMP_USER = 'jtuser')");
            using (_fx.Login())
            {
                using (JalreRa.CustomerNotes.frmCustNoteFollowUp followUp = new JalreRa.CustomerNotes.frmCustNoteFollowUp())
                {
                    // The form is shown before the range pickers are set and Refresh is clicked,
                    // so the listing is loaded for the given day only.
                    followUp.Show();
                    ((DateTimePicker)followUp.Controls.Find("dtRangeFrom", true).Single()).Value = due;
                    ((DateTimePicker)followUp.Controls.Find("dtRangeTo", true).Single()).Value = due;
                    ((Button)followUp.Controls.Find("btnRefresh", true).Single()).PerformClick();
                    // The job receives the form and the listing's DataView as it is after the
                    // refresh.
                    job(followUp, (DataView)((DataGrid)followUp.Controls.Find("dgNoteListing", true).Single()).DataSource);
                }
            }
        }

        /// <summary>Deletes the listed note as the Delete button does once the user answers Yes.</summary>
        private static DataView DeleteNote(JalreRa.CustomerNotes.frmCustNoteFollowUp followUp, DataView notes, int index)
        {
            // Delete on the DataView only marks the row deleted; nothing is written until the save
            // runs.
            notes.Delete(index);
            // The private _Save is called by reflection with the view, skipping the Yes/No box. If
            // the method were renamed, GetMethod would return null and the call would throw.
            typeof(JalreRa.CustomerNotes.frmCustNoteFollowUp).GetMethod("_Save", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(followUp, new object[] { notes });
            // The grid's DataSource is read again after the save, so the result is whatever the
            // form has bound once the save finishes.
            return (DataView)((DataGrid)followUp.Controls.Find("dgNoteListing", true).Single()).DataSource;
        }

        [Fact]
        public void NoteFollowUp_Delete_KeepsTheNoteOfAnotherDate()
        {
            // Two notes alike but for the day they were written.
            System.DateTime due = System.DateTime.Today.AddDays(20);
            // The customer has no site row, so these are customer-level notes.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (3002, 'Twin Co')");
            // The two rows differ only in CN03_DATE (three days back and two days back); both fall
            // due on the same day.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CN03 (CN03_CUST, CN03_DATE, CN03_USER, CN03_TYPE, CN03_SUBJ, CN03_DATA, CN03_FWUP, CN03_PURG) VALUES (3002, @p0, 'jtuser', 73, 'Ring back', 'About the bin', @p2, 0), (3002, @p1, 'jtuser', 73, 'Ring back', 'About the bin', @p2, 0)", System.DateTime.Today.AddDays(-3), System.DateTime.Today.AddDays(-2), due);
            OnNotesDue(due, (followUp, notes) =>
            {
                // FindIndex picks out the note written three days back. If no row matched, the -1
                // index would make Delete throw.
                DataView left = DeleteNote(followUp, notes, notes.Cast<DataRowView>().ToList().FindIndex(r => (System.DateTime)r["note_date"] == System.DateTime.Today.AddDays(-3)));
                // Only the note written two days back is left, so the delete matched the note by
                // its date and not just by its matching fields.
                Assert.Equal(System.DateTime.Today.AddDays(-2), Assert.Single(left.Cast<DataRowView>())["note_date"]);
            });
        }

        [Fact]
        public void NoteFollowUp_NoteWithoutPurgeDays_IsListedAndDeleted()
        {
            // Due thirty days out, a day no other test's notes fall on.
            System.DateTime due = System.DateTime.Today.AddDays(30);
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME) VALUES (3003, 'Keep Co')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (3003, 1, 'Keep Yard')");
            // CN04_PURG is left out of the insert, so the note has no purge value.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CN04 (CN04_CUST, CN04_SITE, CN04_DATE, CN04_USER, CN04_TYPE, CN04_SUBJ, CN04_DATA, CN04_FWUP) VALUES (3003, 1, @p0, 'jtuser', 73, 'No purge', 'Kept for good', @p1)", System.DateTime.Today.AddDays(-1), due);
            OnNotesDue(due, (followUp, notes) =>
            {
                DataRowView note = Assert.Single(notes.Cast<DataRowView>());
                // With no purge value, the listing's purge date is DBNull, and the note is still
                // listed.
                Assert.Equal(System.DBNull.Value, note["note_purgedate"]);
                // Deleting the only row leaves the refreshed listing empty.
                Assert.Empty(DeleteNote(followUp, notes, 0).Cast<DataRowView>());
            });
        }

        [Fact]
        public void DisposalTicketEntry_OffersOnlyTheCompanysOwnActiveFacilities()
        {
            // Only OWN1 is both active and marked with LM01_OWN '1'; OTH1 fails the own flag and
            // OLD1 fails the active flag.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO LM01 (LM01_DSTE, LM01_NAME, LM01_ACTIVE, LM01_OWN) VALUES ('OWN1', 'Own Landfill', 1, '1'), ('OTH1', 'Other Transfer', 1, '0'), ('OLD1', 'Closed Pit', 0, '1')");
            using (_fx.Login())
            {
                using (JalreRa.DisposalTickets.dlgAddModifyDisposalTicket ticket = new JalreRa.DisposalTickets.dlgAddModifyDisposalTicket())
                {
                    // No key is stored, so the load's date check answers "Not in current date range...";
                    // without a Windows Forms context the program traces that message instead of showing a box.
                    System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
                    // The context is cleared only around Show and restored in finally, so later
                    // tests keep the context they had.
                    System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                    try { ticket.Show(); }
                    finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }
                    // The facility list is the ComboBox whose ValueMember is "DSTE". OfType looks
                    // only at the dialog's direct child controls, and Single throws if there is
                    // not exactly one.
                    DataView facilities = (DataView)ticket.Controls.OfType<ComboBox>().Single(c => c.ValueMember == "DSTE").DataSource;
                    string[] codes = facilities.Cast<DataRowView>().Select(r => r["DSTE"].ToString().Trim()).ToArray();
                    Assert.Contains("OWN1", codes);
                    Assert.DoesNotContain("OTH1", codes);
                    Assert.DoesNotContain("OLD1", codes);
                }
            }
        }

        [Fact]
        public void DisposalTicketEmail_NamesTheCustomersCityAndState()
        {
            // City and state are set on the customer row, which is where %cc draws them from in
            // this test.
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM03 (CM03_CUST, CM03_NAME, CM03_CITY, CM03_STAT) VALUES (4001, 'Mill Co', 'Springfield', 'IL')");
            _fx.Run("MELTEREN_TX_COMP", "INSERT INTO CM04 (CM04_CUST, CM04_SITE, CM04_NAME) VALUES (4001, 1, 'Mill Yard')");
            using (_fx.Login())
            {
                // as the ticket entry builds it for the ticket's customer
                TxObjects.EmailNotification.MessageTransform message = new TxObjects.EmailNotification.MessageTransform { "Ticket for %cn", "%cn, %cc: ticket %dn" };
                // Customer, site and ticket numbers are set before SubstituteData, which fills the
                // placeholders from them.
                message.Customer = 4001;
                message.Site = 1;
                message.DisposalTicketNumbers = new System.Collections.Generic.List<string> { "T-88" };

                message.SubstituteData();

                // In the second line, %cn becomes "Mill Co", %cc becomes "Springfield IL" and %dn
                // becomes "T-88".
                Assert.Equal("Mill Co, Springfield IL: ticket T-88", message[1]);
            }
        }
    }
}
